/*
 * Dialog that edits one multiple-choice answer's label, points and layout on a deep copy, so the
 * answer passed in is untouched until Validate. The constructor clones the answer, fills the
 * controls from the copy and lists the layouts' texts in the combo box. On Validate the controls
 * are written back to the copy, and a fresh clone of it becomes the Answer the caller reads after
 * the dialog closes. Cancel leaves Answer as the original object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
    public class AnswerQCMForm : Form
    {
        private System.Windows.Forms.Label la_label;
        private System.Windows.Forms.ComboBox cb_answer;
        private System.Windows.Forms.Label la_points;
        private System.Windows.Forms.NumericUpDown num_points;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        /// <summary>
        /// Holds the caller's object until Validate, then a new clone, so callers must read Answer
        /// after OK rather than keep their own reference.
        /// </summary>
        private AnswerQCM m_answer;
        private AnswerQCM m_answerTemp;
        private List<EzLayout> m_layouts;
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout; SetLocalizedStrings later replaces the English texts set here, so it
        /// must run after this method has created the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.la_label = new System.Windows.Forms.Label();
            this.cb_answer = new System.Windows.Forms.ComboBox();
            this.la_points = new System.Windows.Forms.Label();
            this.num_points = new System.Windows.Forms.NumericUpDown();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_points)).BeginInit();
            this.SuspendLayout();
            // 
            // la_label
            // 
            this.la_label.AutoEllipsis = true;
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(9, 20);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(45, 13);
            this.la_label.TabIndex = 0;
            this.la_label.Text = "Answer:";
            // 
            // cb_answer
            // 
            this.cb_answer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_answer.FormattingEnabled = true;
            this.cb_answer.Location = new System.Drawing.Point(101, 17);
            this.cb_answer.Name = "cb_answer";
            this.cb_answer.Size = new System.Drawing.Size(328, 21);
            this.cb_answer.TabIndex = 1;
            // 
            // la_points
            // 
            this.la_points.AutoEllipsis = true;
            this.la_points.AutoSize = true;
            this.la_points.Location = new System.Drawing.Point(9, 57);
            this.la_points.Name = "la_points";
            this.la_points.Size = new System.Drawing.Size(39, 13);
            this.la_points.TabIndex = 2;
            this.la_points.Text = "Points:";
            // 
            // num_points
            // 
            this.num_points.Location = new System.Drawing.Point(101, 55);
            this.num_points.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num_points.Name = "num_points";
            this.num_points.Size = new System.Drawing.Size(60, 20);
            this.num_points.TabIndex = 17;
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(354, 94);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 19;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 94);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 18;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // AnswerQCMForm
            // 
            this.AcceptButton = this.bt_validate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(441, 129);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.num_points);
            this.Controls.Add(this.la_points);
            this.Controls.Add(this.cb_answer);
            this.Controls.Add(this.la_label);
            this.Name = "AnswerQCMForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AnswerQCMForm";
            ((System.ComponentModel.ISupportInitialize)(this.num_points)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public AnswerQCM Answer 
        {
            get { return m_answer; }
        }
        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("AnswerQCMForm_Title");
            la_label.Text = Locale.GetString("AnswerForm_Answer");
            la_points.Text = Locale.GetString("AnswerForm_Points");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }
        public void Populate()
        {
            cb_answer.Text = m_answerTemp.Label;
            // The Minimum set in InitializeComponent is -100 and Maximum stays at its default of
            // 100, so a Points value outside that range makes this setter throw.
            num_points.Value = (decimal)m_answerTemp.Points;
            if (m_layouts != null)
            {
                foreach(EzLayout layout in m_layouts)
                {
                    cb_answer.Items.Add(layout.Text);
                }
            }
        }
        public AnswerQCMForm(AnswerQCM answer, List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();
            m_answer = answer;
            m_answerTemp = (AnswerQCM) Utilities.DeepClone(m_answer);
            m_layouts = layouts;
            Populate();
        }

        private void bt_validate_Click(object sender, EventArgs e)
        {
            m_answerTemp.Label = cb_answer.Text;
            m_answerTemp.Points = (int)num_points.Value;
            if (m_layouts != null && cb_answer.SelectedIndex >= 0)
            {
                // Combo row i maps to m_layouts[i] because Populate adds the items in list order
                // and nothing else; with no row selected the copy keeps its previous layout.
                m_answerTemp.Layout = m_layouts[cb_answer.SelectedIndex];
            }
            m_answer =  (AnswerQCM) Utilities.DeepClone(m_answerTemp);
        }

    }
}
