/*
 * Dialog that creates or edits a bet question, one that points at another question of the
 * presentation and carries a maximum bet value. Each constructor fills m_question and then edits
 * only a deep clone, m_questionTemp. Populate copies that clone into the controls. Validate writes
 * the controls back into the clone and replaces m_question with a fresh deep clone of it. Cancel
 * does nothing, so m_question keeps whatever it held before the dialog opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoRa
{
    public class QuestionBetForm : Form
    {
        /// <summary>
        /// Supplies the question list, the theme names and new question ids.
        /// </summary>
        EzPresentation m_presentation;
        QuestionBet m_question = null;
        /// <summary>
        /// Working copy bound to the controls, so edits never touch m_question before validation.
        /// </summary>
        QuestionBet m_questionTemp = null;
        /// <summary>
        /// Layouts offered as label choices. The index of an item in cb_label is its index in this
        /// list.
        /// </summary>
        List<EzLayout> m_layouts;

        /// <summary>
        /// Returns the question as last committed. After Cancel it is the prepared default in
        /// creation mode, or the passed-in object in edit mode.
        /// </summary>
        public QuestionBet Question
        {
            get
            {
                return m_question;
            }
        }

        System.Windows.Forms.NumericUpDown num_maxBetValue;
        System.Windows.Forms.Label la_maxBetValue;
        System.Windows.Forms.ComboBox cb_label;
        System.Windows.Forms.ComboBox cb_theme;
        System.Windows.Forms.Label la_theme;
        System.Windows.Forms.Label la_label;
        System.Windows.Forms.Button bt_cancel;
        System.Windows.Forms.Button bt_validate;
        System.Windows.Forms.ComboBox cb_questionToBetOn;
        System.Windows.Forms.Label la_questionToBetOn;
        System.Windows.Forms.Button bt_options;

        private void SetLocalizedStrings()
        {
            // Form
            this.Text = Locale.GetString("QuestionBetForm_Title");
            la_theme.Text = Locale.GetString("QuestionForm_Theme");
            la_label.Text = Locale.GetString("QuestionForm_Label");
            la_questionToBetOn.Text = Locale.GetString("QuestionBetForm_QuestionToBetOn");
            la_maxBetValue.Text = Locale.GetString("QuestionBetForm_MaxBetValue");

            // Controls
            bt_options.Text = Locale.GetString("Options");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creation mode builds a new question from the presentation's last created question, or
        /// from defaults when there is none.
        /// </summary>
        public QuestionBetForm(EzPresentation presentation, List<EzLayout> layouts)
        {
            this.InitializeComponent();

            // Localize
            this.SetLocalizedStrings();

            m_presentation = presentation;

            // Pull last created question (or use default values if it doesn't exist)
            if (presentation.LastCreatedQuestion != null)
            {
                if (presentation.LastCreatedQuestion.Type == QuestionType.BET)
                {
                    // When the last question was already a bet, its settings are copied through a
                    // deep clone, so the new question shares no objects with it.
                    m_question = (QuestionBet)Utilities.DeepClone(presentation.LastCreatedQuestion);
                    // Numbers the label after the last question. For example, a last Id of 4 gives
                    // the default label followed by " 5".
                    m_question.Label = Locale.GetString("DefaultQuestionLabel") + " " + (presentation.LastCreatedQuestion.Id + 1);
                }
                else
                    m_question = (QuestionBet)presentation.LastCreatedQuestion.CreateSimilar(QuestionType.BET);
                // Both branches overwrite any copied Id with a fresh one from the presentation.
                m_question.Id = presentation.GetNewQuestionId();
            }
            else
            {
                m_question = new QuestionBet();
                m_question.Id = presentation.GetNewQuestionId();
                m_question.MakeDefault();
            }

            m_questionTemp = (QuestionBet)Utilities.DeepClone(m_question);

            m_layouts = layouts;

            // Set the default layout (if possible)
            if (layouts != null && layouts.Count > 0)
            {
                // The first layout overrides the label and layout on the working copy only.
                // m_question still has the cloned values until Validate.
                m_questionTemp.Label = layouts[0].Text;
                m_questionTemp.Layout = layouts[0];
            }

            // Fill form
            Populate();
        }

        /// <summary>
        /// Edit mode works on a clone of the given question, so the caller's object is replaced
        /// only if Validate is pressed.
        /// </summary>
        public QuestionBetForm(EzPresentation presentation, int id, QuestionBet question, List<EzLayout> layouts)
        {
            this.InitializeComponent();

            // Localize
            this.SetLocalizedStrings();

            m_presentation = presentation;
            m_question = question;
            m_questionTemp = (QuestionBet)Utilities.DeepClone(m_question);

            m_layouts = layouts;

            // Fill form
            Populate();
        }

        /// <summary>
        /// Adds items to the combo lists without clearing them. Each constructor calls it once.
        /// </summary>
        public void Populate()
        {

            // General
            cb_label.Text = m_questionTemp.Label;
            cb_theme.Text = m_questionTemp.Theme;

            // Fill QuestionToBetOn
            foreach (Question question in m_presentation.Questions)
            {
                // Only questions that are not bets are listed, in presentation order. The combo
                // index therefore counts only those questions.
                if (question.Type != QuestionType.BET)
                {
                    this.cb_questionToBetOn.Items.Add(question.Label);
                }
            }
            // Finds the combo index of the current target by counting non-bet questions. For
            // example, with questions of Id 1 (choice), 2 (bet) and 5 (choice) and a target of 5,
            // index 1 is chosen. If no Id matches, nothing is selected.
            int i = 0;
            foreach (Question question in m_presentation.Questions)
            {
                if (question.Type != QuestionType.BET)
                {
                    if (question.Id == this.m_questionTemp.QuestionIdToBetOn)
                    {
                        this.cb_questionToBetOn.SelectedIndex = i;
                        break;
                    }
                    i++;
                }
            }
            // Max bet value
            this.num_maxBetValue.Value = this.m_questionTemp.MaxBetValue;

            // Themes
            foreach (string theme in m_presentation.Themes())
            {
                cb_theme.Items.Add(theme);
            }


            // If a layout is to be displayed
            if (m_layouts != null)
            {
                foreach (EzLayout l in m_layouts)
                {
                    cb_label.Items.Add(l.Text);
                }
            }
        }

        /// <summary>
        /// Runs before the dialog closes, because the button's DialogResult is OK.
        /// </summary>
        private void bt_validate_Click(object sender, EventArgs e)
        {

            m_questionTemp.Label = cb_label.Text;
            m_questionTemp.Theme = cb_theme.Text;

            // Uses the same non-bet counting as Populate to turn the selected index back into a
            // question Id. If nothing is selected, the loop never matches and the previous target
            // is kept.
            int i = 0;
            foreach (Question question in m_presentation.Questions)
            {
                if (question.Type != QuestionType.BET)
                {
                    if (this.cb_questionToBetOn.SelectedIndex == i)
                    {
                        this.m_questionTemp.QuestionIdToBetOn = question.Id;
                        break;
                    }
                    i++;
                }
            }
            m_questionTemp.MaxBetValue = (int)num_maxBetValue.Value;

            // A label typed by hand has no selected index, so the layout stays unchanged in that
            // case.
            if (m_layouts != null && cb_label.SelectedIndex >= 0)
            {
                m_questionTemp.Layout = m_layouts[cb_label.SelectedIndex];
            }

            // Commits a separate deep clone, so later edits to the working copy do not reach
            // Question.
            m_question = (QuestionBet)Utilities.DeepClone(m_questionTemp);
        }

        private void bt_options_Click(object sender, EventArgs e)
        {
            // Options edit the working copy, not m_question.
            VoteOptionsForm voteOptionsForm = new VoteOptionsForm(m_questionTemp);
            voteOptionsForm.ShowDialog();
        }

        /// <summary>
        /// Closing is handled by the button's DialogResult of Cancel. Because the handler does
        /// nothing, the working copy is discarded.
        /// </summary>
        void bt_cancel_Click(object sender, EventArgs e)
        {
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
            this.num_maxBetValue = new System.Windows.Forms.NumericUpDown();
            this.la_maxBetValue = new System.Windows.Forms.Label();
            this.cb_label = new System.Windows.Forms.ComboBox();
            this.cb_theme = new System.Windows.Forms.ComboBox();
            this.la_theme = new System.Windows.Forms.Label();
            this.la_label = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.cb_questionToBetOn = new System.Windows.Forms.ComboBox();
            this.la_questionToBetOn = new System.Windows.Forms.Label();
            this.bt_options = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_maxBetValue)).BeginInit();
            this.SuspendLayout();
            // 
            // num_maxBetValue
            // 
            this.num_maxBetValue.Location = new System.Drawing.Point(115, 119);
            this.num_maxBetValue.Name = "num_maxBetValue";
            this.num_maxBetValue.Size = new System.Drawing.Size(41, 20);
            this.num_maxBetValue.TabIndex = 40;
            // 
            // la_maxBetValue
            // 
            this.la_maxBetValue.AutoSize = true;
            this.la_maxBetValue.Location = new System.Drawing.Point(9, 121);
            this.la_maxBetValue.Name = "la_maxBetValue";
            this.la_maxBetValue.Size = new System.Drawing.Size(79, 13);
            this.la_maxBetValue.TabIndex = 39;
            this.la_maxBetValue.Text = "Max Bet Value:";
            // 
            // cb_label
            // 
            this.cb_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_label.FormattingEnabled = true;
            this.cb_label.Location = new System.Drawing.Point(76, 48);
            this.cb_label.Name = "cb_label";
            this.cb_label.Size = new System.Drawing.Size(417, 21);
            this.cb_label.TabIndex = 38;
            // 
            // cb_theme
            // 
            this.cb_theme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_theme.FormattingEnabled = true;
            this.cb_theme.Location = new System.Drawing.Point(76, 12);
            this.cb_theme.Name = "cb_theme";
            this.cb_theme.Size = new System.Drawing.Size(418, 21);
            this.cb_theme.TabIndex = 37;
            // 
            // la_theme
            // 
            this.la_theme.AutoSize = true;
            this.la_theme.Location = new System.Drawing.Point(9, 15);
            this.la_theme.Name = "la_theme";
            this.la_theme.Size = new System.Drawing.Size(43, 13);
            this.la_theme.TabIndex = 36;
            this.la_theme.Text = "Theme:";
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(9, 51);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(52, 13);
            this.la_label.TabIndex = 35;
            this.la_label.Text = "Question:";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(418, 160);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 42;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 160);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 41;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            this.cb_questionToBetOn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_questionToBetOn.FormattingEnabled = true;
            this.cb_questionToBetOn.Location = new System.Drawing.Point(115, 87);
            this.cb_questionToBetOn.Name = "cb_questionToBetOn";
            this.cb_questionToBetOn.Size = new System.Drawing.Size(378, 21);
            this.cb_questionToBetOn.TabIndex = 44;
            this.la_questionToBetOn.AutoSize = true;
            this.la_questionToBetOn.Location = new System.Drawing.Point(9, 90);
            this.la_questionToBetOn.Name = "la_questionToBetOn";
            this.la_questionToBetOn.Size = new System.Drawing.Size(97, 13);
            this.la_questionToBetOn.TabIndex = 43;
            this.la_questionToBetOn.Text = "Question to bet on:";
            this.bt_options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_options.AutoSize = true;
            this.bt_options.Location = new System.Drawing.Point(396, 116);
            this.bt_options.Name = "bt_options";
            this.bt_options.Size = new System.Drawing.Size(98, 23);
            this.bt_options.TabIndex = 45;
            this.bt_options.Text = "Options";
            this.bt_options.UseVisualStyleBackColor = true;
            this.bt_options.Click += new System.EventHandler(this.bt_options_Click);
            // 
            // QuestionBetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 195);
            this.Controls.Add(this.bt_options);
            this.Controls.Add(this.cb_questionToBetOn);
            this.Controls.Add(this.la_questionToBetOn);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.num_maxBetValue);
            this.Controls.Add(this.la_maxBetValue);
            this.Controls.Add(this.cb_label);
            this.Controls.Add(this.cb_theme);
            this.Controls.Add(this.la_theme);
            this.Controls.Add(this.la_label);
            this.Name = "QuestionBetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuestionBetForm";
            ((System.ComponentModel.ISupportInitialize)(this.num_maxBetValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
