/*
 * Edits one answer of a sorted multiple-choice question in a dialog. The edits go to a deep copy
 * of the answer, and only clicking Validate replaces the stored answer with a fresh copy of that
 * edited copy. The constructor fills the controls from the copy, and the Validate handler writes
 * them back. The position spinner is held between 1 and the question's answer count. The combo box
 * lists the layout texts in list order, so a selected index also indexes the layout list.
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
    public class AnswerSortedQCMForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.NumericUpDown num_position;
        private System.Windows.Forms.Label la_position;
        private System.Windows.Forms.ComboBox cb_answer;
        private System.Windows.Forms.Label la_label;

        private AnswerSortedQCM m_answer;
        private AnswerSortedQCM m_answerTemp;
        private QuestionSortedQCM m_question;
        private List<EzLayout> m_layouts;

        public AnswerSortedQCMForm(AnswerSortedQCM answer, QuestionSortedQCM question, List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();

            this.m_answer = answer;
            // Edits go to this clone, so the caller's object is left untouched if the dialog is
            // cancelled.
            m_answerTemp = (AnswerSortedQCM) Utilities.DeepClone(m_answer);
            this.m_question = question;
            this.m_layouts = layouts;

            // The fields must be assigned before Populate runs, because setting the spinner value
            // can raise ValueChanged, which reads m_question.
            Populate();
        }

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
            this.num_position = new System.Windows.Forms.NumericUpDown();
            this.la_position = new System.Windows.Forms.Label();
            this.cb_answer = new System.Windows.Forms.ComboBox();
            this.la_label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.num_position)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(357, 89);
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
            this.bt_validate.Location = new System.Drawing.Point(15, 89);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 24;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // num_position
            // 
            this.num_position.Location = new System.Drawing.Point(104, 50);
            this.num_position.Name = "num_position";
            this.num_position.Size = new System.Drawing.Size(60, 20);
            this.num_position.TabIndex = 23;
            this.num_position.ValueChanged += new System.EventHandler(this.num_position_ValueChanged);
            // 
            // la_position
            // 
            this.la_position.AutoEllipsis = true;
            this.la_position.AutoSize = true;
            this.la_position.Location = new System.Drawing.Point(12, 52);
            this.la_position.Name = "la_position";
            this.la_position.Size = new System.Drawing.Size(47, 13);
            this.la_position.TabIndex = 22;
            this.la_position.Text = "Position:";
            // 
            // cb_answer
            // 
            this.cb_answer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_answer.FormattingEnabled = true;
            this.cb_answer.Location = new System.Drawing.Point(104, 12);
            this.cb_answer.Name = "cb_answer";
            this.cb_answer.Size = new System.Drawing.Size(328, 21);
            this.cb_answer.TabIndex = 21;
            // 
            // la_label
            // 
            this.la_label.AutoEllipsis = true;
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(12, 15);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(45, 13);
            this.la_label.TabIndex = 20;
            this.la_label.Text = "Answer:";
            // 
            // AnswerSortedQCMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 124);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.num_position);
            this.Controls.Add(this.la_position);
            this.Controls.Add(this.cb_answer);
            this.Controls.Add(this.la_label);
            this.Name = "AnswerSortedQCMForm";
            this.Text = "AnswerSortedQCMForm";
            ((System.ComponentModel.ISupportInitialize)(this.num_position)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Returns the object passed to the constructor unless Validate was clicked; in that case
        /// it returns a new clone of the edited copy.
        /// </summary>
        public AnswerSortedQCM Answer
        {
            get { return m_answer; }
        }
        
        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("AnswerQCMForm_Title");
            this.la_label.Text = Locale.GetString("AnswerForm_Answer");
            this.la_position.Text = Locale.GetString("AnswerForm_Position");
            this.bt_validate.Text = Locale.GetString("Validate");
            this.bt_cancel.Text = Locale.GetString("Cancel");
        }

        public void Populate()
        {
            this.cb_answer.Text = m_answerTemp.Label;
            this.num_position.Value = m_answerTemp.CorrectPosition;

            if (m_layouts != null)
            {
                foreach (EzLayout layout in m_layouts)
                {
                    // Items are appended on each call, so calling Populate a second time lists
                    // every layout twice.
                    cb_answer.Items.Add(layout.Text);
                }
            }
        }

        private void bt_validate_Click(object sender, EventArgs e)
        {
            m_answerTemp.Label = this.cb_answer.Text;
            m_answerTemp.CorrectPosition = (int) this.num_position.Value;
            // If the user typed text without picking an item, the index is -1 and the copy keeps
            // its previous layout.
            if (m_layouts != null && cb_answer.SelectedIndex >= 0)
            {
                m_answerTemp.Layout = m_layouts[cb_answer.SelectedIndex];
            }
            m_answer = (AnswerSortedQCM)Utilities.DeepClone(m_answerTemp);
           
        }

        private void num_position_ValueChanged(object sender, EventArgs e)
        {
            if (num_position.Value < 1) num_position.Value = 1;
            // Clamps to the range 1 through the answer count, never below 1. With 4 answers an
            // entry of 7 becomes 4, and with no answers any value becomes 1.
            num_position.Value = Math.Min(Math.Max(1, m_question.Answers().Count), num_position.Value);
        }
    }
}
