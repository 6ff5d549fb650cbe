/*
 * Modal dialog that edits an AnswerRank's label and layout. The constructor builds and translates
 * the controls, keeps the result of Utilities.DeepClone as a working object and fills the combo
 * box. Validate writes the combo text and the selected layout into that working object, then
 * exposes another DeepClone of it through Answer.
 */
namespace TelnoRa
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;

    public class AnswerRankForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.ComboBox cb_answer;
        private System.Windows.Forms.Label la_label;
        /// <summary>
        /// Answer returns this. It holds the object passed to the constructor until Validate is
        /// clicked, then the DeepClone of the edited working object, so Cancel leaves it untouched.
        /// </summary>
        private AnswerRank m_answer;
        private AnswerRank m_answerTemp;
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

        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.cb_answer = new System.Windows.Forms.ComboBox();
            this.la_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(354, 49);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 25;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 49);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 24;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // cb_answer
            // 
            this.cb_answer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_answer.FormattingEnabled = true;
            this.cb_answer.Location = new System.Drawing.Point(101, 14);
            this.cb_answer.Name = "cb_answer";
            this.cb_answer.Size = new System.Drawing.Size(328, 21);
            this.cb_answer.TabIndex = 21;
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(9, 17);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(45, 13);
            this.la_label.TabIndex = 20;
            this.la_label.Text = "Answer:";
            // 
            // AnswerRankForm
            // 
            this.AcceptButton = this.bt_validate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(441, 87);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.cb_answer);
            this.Controls.Add(this.la_label);
            this.Name = "AnswerRankForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AnswerRankForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public AnswerRank Answer
        {
            get
            {
                return m_answer;
            }
        }

        /**
          Called in constructor to translate the form.
        */
        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("AnswerForm_Answer");
            la_label.Text = Locale.GetString("AnswerForm_Answer");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }

        /// <summary>
        /// Item positions in cb_answer must match the order of m_layouts, because bt_validate_Click
        /// maps SelectedIndex straight back into m_layouts. A null layouts list leaves the list
        /// empty but still shows the current label.
        /// </summary>
        public void Populate()
        {
            cb_answer.Text = m_answerTemp.Label;
            if (m_layouts != null)
            {
                foreach (EzLayout layout in m_layouts)
                {
                    cb_answer.Items.Add(layout.Text);
                }
            }
        }

        public AnswerRankForm(AnswerRank answer, List<EzLayout> layouts)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            SetLocalizedStrings();

            m_answer = answer;
            m_answerTemp = (AnswerRank)Utilities.DeepClone(m_answer);
            m_layouts = layouts;

            Populate();
        }

        private void bt_validate_Click(object sender, EventArgs e)
        {
            // Text typed freely gives SelectedIndex -1, so the label changes but Layout keeps its
            // earlier value.
            m_answerTemp.Label = cb_answer.Text;
            if (m_layouts != null)
            {
                if (cb_answer.SelectedIndex >= 0)
                {
                    m_answerTemp.Layout = m_layouts[cb_answer.SelectedIndex];
                }
            }
            m_answer = (AnswerRank)Utilities.DeepClone(m_answerTemp);
        }
    }
}
