/*
 * Runs a Windows Forms dialog that creates or edits a sorted multiple-choice question for an
 * EzPresentation. Each constructor sets m_question, puts a DeepClone of it in m_questionTemp, and
 * calls Populate to fill the controls. All edits, including those made through the answer and
 * options subdialogs, go to m_questionTemp. The answer list view and m_questionTemp.ListAnswers
 * are kept in step by PopulateAnswers (list to view) and UpdateAnswers (view to list). Only the
 * Validate click writes the controls back and replaces m_question with a clone of m_questionTemp,
 * so Cancel leaves Question as it was when the form opened.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualStudio.Tools.Applications;

using Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa
{
    public class QuestionSortedQCMForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox gr_answersLook;
        private System.Windows.Forms.Label la_separatorType;
        private System.Windows.Forms.ComboBox cb_separatorType;
        private System.Windows.Forms.Label la_prefixType;
        private System.Windows.Forms.ComboBox cb_prefixType;
        private System.Windows.Forms.Button bt_options;
        private System.Windows.Forms.Label la_globalScore;
        private System.Windows.Forms.NumericUpDown num_globalScore;
        private System.Windows.Forms.GroupBox gr_Score;
        private System.Windows.Forms.ComboBox cb_label;
        private System.Windows.Forms.ComboBox cb_theme;
        private System.Windows.Forms.Label la_answers;
        private System.Windows.Forms.Label la_label;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        /// <summary>
        /// Column 0 shows the answer label and column 1 its position; each row's Tag holds the
        /// AnswerSortedQCM it was built from.
        /// </summary>
        private System.Windows.Forms.ListView lv_answers;
        private System.Windows.Forms.ColumnHeader Label;
        private System.Windows.Forms.ColumnHeader Position;
        private System.Windows.Forms.NumericUpDown num_Answers;
        private System.Windows.Forms.Label la_acceptedAnswers;
        private System.Windows.Forms.NumericUpDown num_AcceptedAnswers;
        private System.Windows.Forms.Label la_theme;

        // The presentation owning the form
        private EzPresentation m_presentation;

        // The question created by this form
        private QuestionSortedQCM m_question;

        // The question created by this form, not validated
        private QuestionSortedQCM m_questionTemp;

        // The layouts in the current slide
        private List<EzLayout> m_layouts;

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.gr_answersLook = new System.Windows.Forms.GroupBox();
            this.la_separatorType = new System.Windows.Forms.Label();
            this.cb_separatorType = new System.Windows.Forms.ComboBox();
            this.la_prefixType = new System.Windows.Forms.Label();
            this.cb_prefixType = new System.Windows.Forms.ComboBox();
            this.bt_options = new System.Windows.Forms.Button();
            this.la_globalScore = new System.Windows.Forms.Label();
            this.num_globalScore = new System.Windows.Forms.NumericUpDown();
            this.gr_Score = new System.Windows.Forms.GroupBox();
            this.cb_label = new System.Windows.Forms.ComboBox();
            this.cb_theme = new System.Windows.Forms.ComboBox();
            this.la_answers = new System.Windows.Forms.Label();
            this.la_label = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.lv_answers = new System.Windows.Forms.ListView();
            this.Label = new System.Windows.Forms.ColumnHeader();
            this.Position = new System.Windows.Forms.ColumnHeader();
            this.num_Answers = new System.Windows.Forms.NumericUpDown();
            this.la_acceptedAnswers = new System.Windows.Forms.Label();
            this.num_AcceptedAnswers = new System.Windows.Forms.NumericUpDown();
            this.la_theme = new System.Windows.Forms.Label();
            this.gr_answersLook.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_globalScore)).BeginInit();
            this.gr_Score.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Answers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AcceptedAnswers)).BeginInit();
            this.SuspendLayout();
            // 
            // gr_answersLook
            // 
            this.gr_answersLook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_answersLook.Controls.Add(this.la_separatorType);
            this.gr_answersLook.Controls.Add(this.cb_separatorType);
            this.gr_answersLook.Controls.Add(this.la_prefixType);
            this.gr_answersLook.Controls.Add(this.cb_prefixType);
            this.gr_answersLook.Location = new System.Drawing.Point(20, 332);
            this.gr_answersLook.Name = "gr_answersLook";
            this.gr_answersLook.Size = new System.Drawing.Size(493, 62);
            this.gr_answersLook.TabIndex = 41;
            this.gr_answersLook.TabStop = false;
            this.gr_answersLook.Text = "Answers Look";
            // 
            // la_separatorType
            // 
            this.la_separatorType.AutoSize = true;
            this.la_separatorType.Location = new System.Drawing.Point(281, 27);
            this.la_separatorType.Name = "la_separatorType";
            this.la_separatorType.Size = new System.Drawing.Size(56, 13);
            this.la_separatorType.TabIndex = 27;
            this.la_separatorType.Text = "Separator:";
            // 
            // cb_separatorType
            // 
            this.cb_separatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_separatorType.FormattingEnabled = true;
            this.cb_separatorType.Location = new System.Drawing.Point(368, 24);
            this.cb_separatorType.Name = "cb_separatorType";
            this.cb_separatorType.Size = new System.Drawing.Size(80, 21);
            this.cb_separatorType.TabIndex = 26;
            // 
            // la_prefixType
            // 
            this.la_prefixType.AutoSize = true;
            this.la_prefixType.Location = new System.Drawing.Point(12, 27);
            this.la_prefixType.Name = "la_prefixType";
            this.la_prefixType.Size = new System.Drawing.Size(63, 13);
            this.la_prefixType.TabIndex = 25;
            this.la_prefixType.Text = "Prefix Type:";
            // 
            // cb_prefixType
            // 
            this.cb_prefixType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_prefixType.FormattingEnabled = true;
            this.cb_prefixType.Location = new System.Drawing.Point(103, 24);
            this.cb_prefixType.Name = "cb_prefixType";
            this.cb_prefixType.Size = new System.Drawing.Size(156, 21);
            this.cb_prefixType.TabIndex = 24;
            // 
            // bt_options
            // 
            this.bt_options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_options.AutoSize = true;
            this.bt_options.Location = new System.Drawing.Point(417, 81);
            this.bt_options.Name = "bt_options";
            this.bt_options.Size = new System.Drawing.Size(98, 23);
            this.bt_options.TabIndex = 40;
            this.bt_options.Text = "Options";
            this.bt_options.UseVisualStyleBackColor = true;
            this.bt_options.Click += new System.EventHandler(this.bt_options_Click);
            // 
            // la_globalScore
            // 
            this.la_globalScore.AutoSize = true;
            this.la_globalScore.Location = new System.Drawing.Point(12, 29);
            this.la_globalScore.Name = "la_globalScore";
            this.la_globalScore.Size = new System.Drawing.Size(71, 13);
            this.la_globalScore.TabIndex = 26;
            this.la_globalScore.Text = "Global Score:";
            // 
            // num_globalScore
            // 
            this.num_globalScore.Location = new System.Drawing.Point(99, 26);
            this.num_globalScore.Name = "num_globalScore";
            this.num_globalScore.Size = new System.Drawing.Size(40, 20);
            this.num_globalScore.TabIndex = 27;
            // 
            // gr_Score
            // 
            this.gr_Score.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_Score.Controls.Add(this.num_globalScore);
            this.gr_Score.Controls.Add(this.la_globalScore);
            this.gr_Score.Location = new System.Drawing.Point(20, 401);
            this.gr_Score.Name = "gr_Score";
            this.gr_Score.Size = new System.Drawing.Size(493, 62);
            this.gr_Score.TabIndex = 42;
            this.gr_Score.TabStop = false;
            this.gr_Score.Text = "Score Rules";
            // 
            // cb_label
            // 
            this.cb_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_label.FormattingEnabled = true;
            this.cb_label.Location = new System.Drawing.Point(87, 50);
            this.cb_label.Name = "cb_label";
            this.cb_label.Size = new System.Drawing.Size(428, 21);
            this.cb_label.TabIndex = 39;
            // 
            // cb_theme
            // 
            this.cb_theme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_theme.FormattingEnabled = true;
            this.cb_theme.Location = new System.Drawing.Point(87, 14);
            this.cb_theme.Name = "cb_theme";
            this.cb_theme.Size = new System.Drawing.Size(428, 21);
            this.cb_theme.TabIndex = 38;
            // 
            // la_answers
            // 
            this.la_answers.AutoSize = true;
            this.la_answers.Location = new System.Drawing.Point(17, 86);
            this.la_answers.Name = "la_answers";
            this.la_answers.Size = new System.Drawing.Size(50, 13);
            this.la_answers.TabIndex = 36;
            this.la_answers.Text = "Answers:";
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(17, 53);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(52, 13);
            this.la_label.TabIndex = 32;
            this.la_label.Text = "Question:";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(438, 469);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 31;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(20, 471);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 30;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_click);
            // 
            // lv_answers
            // 
            this.lv_answers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_answers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Label,
            this.Position});
            this.lv_answers.FullRowSelect = true;
            this.lv_answers.GridLines = true;
            this.lv_answers.LabelEdit = true;
            this.lv_answers.Location = new System.Drawing.Point(20, 114);
            this.lv_answers.MultiSelect = false;
            this.lv_answers.Name = "lv_answers";
            this.lv_answers.Size = new System.Drawing.Size(495, 200);
            this.lv_answers.TabIndex = 29;
            this.lv_answers.UseCompatibleStateImageBehavior = false;
            this.lv_answers.View = System.Windows.Forms.View.Details;
            this.lv_answers.DoubleClick += new System.EventHandler(this.lv_answers_DoubleClick);
            // 
            // Label
            // 
            this.Label.Text = "Label";
            this.Label.Width = 200;
            // 
            // Position
            // 
            this.Position.Text = "Position";
            this.Position.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Position.Width = 64;
            // 
            // num_Answers
            // 
            this.num_Answers.Location = new System.Drawing.Point(87, 84);
            this.num_Answers.Name = "num_Answers";
            this.num_Answers.Size = new System.Drawing.Size(40, 20);
            this.num_Answers.TabIndex = 37;
            this.num_Answers.ValueChanged += new System.EventHandler(this.num_Answers_ValueChanged);
            // 
            // la_acceptedAnswers
            // 
            this.la_acceptedAnswers.AutoEllipsis = true;
            this.la_acceptedAnswers.AutoSize = true;
            this.la_acceptedAnswers.Location = new System.Drawing.Point(133, 86);
            this.la_acceptedAnswers.Name = "la_acceptedAnswers";
            this.la_acceptedAnswers.Size = new System.Drawing.Size(99, 13);
            this.la_acceptedAnswers.TabIndex = 34;
            this.la_acceptedAnswers.Text = "Accepted Answers:";
            // 
            // num_AcceptedAnswers
            // 
            this.num_AcceptedAnswers.Location = new System.Drawing.Point(262, 84);
            this.num_AcceptedAnswers.Name = "num_AcceptedAnswers";
            this.num_AcceptedAnswers.Size = new System.Drawing.Size(40, 20);
            this.num_AcceptedAnswers.TabIndex = 35;
            this.num_AcceptedAnswers.ValueChanged += new System.EventHandler(this.num_AcceptedAnswers_ValueChanged);
            // 
            // la_theme
            // 
            this.la_theme.AutoSize = true;
            this.la_theme.Location = new System.Drawing.Point(17, 17);
            this.la_theme.Name = "la_theme";
            this.la_theme.Size = new System.Drawing.Size(43, 13);
            this.la_theme.TabIndex = 33;
            this.la_theme.Text = "Theme:";
            // 
            // QuestionSortedQCMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 502);
            this.Controls.Add(this.gr_answersLook);
            this.Controls.Add(this.bt_options);
            this.Controls.Add(this.gr_Score);
            this.Controls.Add(this.cb_label);
            this.Controls.Add(this.cb_theme);
            this.Controls.Add(this.la_answers);
            this.Controls.Add(this.la_label);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.lv_answers);
            this.Controls.Add(this.num_Answers);
            this.Controls.Add(this.la_acceptedAnswers);
            this.Controls.Add(this.num_AcceptedAnswers);
            this.Controls.Add(this.la_theme);
            this.Name = "QuestionSortedQCMForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuestionSortedQCMForm";
            this.gr_answersLook.ResumeLayout(false);
            this.gr_answersLook.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_globalScore)).EndInit();
            this.gr_Score.ResumeLayout(false);
            this.gr_Score.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Answers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AcceptedAnswers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The constructor to call when a new question is created
        /// </summary>
        public QuestionSortedQCMForm(EzPresentation presentation, List<EzLayout> layouts)
        {
            // InitializeComponent must run first because SetLocalizedStrings and Populate write
            // into the controls it creates.
            InitializeComponent();
            SetLocalizedStrings();

            m_presentation = presentation;
            // A new question is seeded from the presentation's last created question when there is
            // one, so settings carry over from one question to the next.
            if (presentation.LastCreatedQuestion != null)
            {
                if (presentation.LastCreatedQuestion.Type == QuestionType.SORTEDQCM)
                {
                    // Same type: the clone keeps every setting, and the label is reset to the
                    // default label plus the last Id + 1, e.g. last Id 4 gives "<default label>
                    // 5".
                    m_question = (QuestionSortedQCM)Utilities.DeepClone(presentation.LastCreatedQuestion);
                    m_question.Label = Locale.GetString("DefaultQuestionLabel") + " " + (presentation.LastCreatedQuestion.Id + 1).ToString();
                }
                else
                {
                    // Create the question from the last created vote.
                    m_question = (QuestionSortedQCM) presentation.LastCreatedQuestion.CreateSimilar(QuestionType.SORTEDQCM);
                }
                // The Id always comes from the presentation, replacing whatever Id the cloned or
                // converted question carried.
                m_question.Id = presentation.GetNewQuestionId();
            }
            else
            {
                m_question = new QuestionSortedQCM();
                m_question.Id = presentation.GetNewQuestionId();
                // With no earlier question, defaults are applied after the Id is set.
                m_question.MakeDefault();
            }
            // Creates a temporal object to be able to cancel changes
            m_questionTemp = (QuestionSortedQCM) Utilities.DeepClone(m_question);


            //Override the question label and answers labels if presentation layouts are specified
            //and create a shape locator for each one of them
            m_layouts = layouts;
            // Layout 0 supplies the question text and layouts 1 onward supply the answers; these
            // overrides touch only m_questionTemp, so a cancelled dialog keeps m_question without
            // them.
            if (layouts != null && layouts.Count > 0)
            {
                m_questionTemp.Label = layouts[0].Text;
                m_questionTemp.Layout = layouts[0];

                if (layouts.Count > 1)
                {
                    // Existing answers are dropped only when at least one answer layout exists.
                    m_questionTemp.ListAnswers.Clear();

                    int i;
                    AnswerSortedQCM answer;

                    // At most MaximumAnswers answers are built, e.g. 6 layouts with a maximum of 4
                    // give i = 1..4 from layouts[1..4], and layouts[5] is ignored; i is passed as
                    // the second argument while Index is zero-based.
                    for (i = 1; i <= Math.Min(layouts.Count - 1, QuestionSortedQCM.MaximumAnswers()); i++)
                    {
                        answer = new AnswerSortedQCM(layouts[i].Text, i);
                        answer.Index = i - 1;
                        answer.Layout = layouts[i];
                        m_questionTemp.ListAnswers.Add(answer);
                    }

                    // Only the first answer layout's HasPrefix is checked, and the flag is only
                    // ever set to true here.
                    if (layouts[1].HasPrefix)
                    {
                        m_questionTemp.HasPPTPrefix = true;
                    }
                }
            }

            Populate();
        }

        /// <summary>
        /// The constructor to call when the question has to be edited
        /// </summary>
        public QuestionSortedQCMForm(EzPresentation presentation, int id, QuestionSortedQCM question, List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();

            m_presentation = presentation;
            // The caller's object is kept as m_question, so Question returns it unchanged unless
            // Validate replaces it.
            m_question = question;
            // Creates a temporal object to be able to cancel changes
            m_questionTemp = (QuestionSortedQCM) Utilities.DeepClone(m_question);

            // Layouts are not applied to the question here; they only fill the label dropdown and
            // feed the answer subdialog and Validate's layout choice.
            m_layouts = layouts;

            Populate();
        }

        /// <summary>
        /// The access to the created question
        /// </summary>
        public QuestionSortedQCM Question
        {
            // Before Validate this returns the question set by the constructor; after Validate it
            // returns the clone of m_questionTemp.
            get { return m_question; }
        }

        #region Other methods

		/// <summary>
		/// Applies the selected language
		/// </summary>
		private void SetLocalizedStrings()
		{
            this.Text = Locale.GetString("QuestionSortedQCMForm_Title");
            la_theme.Text = Locale.GetString("QuestionForm_Theme");
            la_label.Text = Locale.GetString("QuestionForm_Label");
            la_answers.Text = Locale.GetString("QuestionSortedQCMForm_Answers");
            la_acceptedAnswers.Text = Locale.GetString("QuestionSortedQCMForm_AcceptedAnswers");
            gr_answersLook.Text = Locale.GetString("QuestionSortedQCMForm_AnswersGroup");
            la_prefixType.Text = Locale.GetString("QuestionSortedQCMForm_PrefixType");
            la_separatorType.Text = Locale.GetString("QuestionSortedQCMForm_SeparatorType");
            gr_Score.Text = Locale.GetString("QuestionSortedQCMForm_ScoreGroup");
            la_globalScore.Text = Locale.GetString("QuestionSortedQCMForm_GlobalScore");
            // Columns are addressed by index, so this relies on the designer order Label then
            // Position.
            lv_answers.Columns[0].Text = Locale.GetString("QuestionSortedQCMForm_AnswerLabel");
            lv_answers.Columns[1].Text = Locale.GetString("QuestionSortedQCMForm_AnswerPosition");
			
            bt_options.Text = Locale.GetString("Options");
            bt_validate.Text = Locale.GetString("Validate");
			bt_cancel.Text = Locale.GetString("Cancel");
		}

        /// <summary>
        /// Populating method for the form with question parameters
        /// </summary>
        public void Populate()
        {
            cb_label.Text = m_questionTemp.Label;
            cb_theme.Text = m_questionTemp.Theme;

            // Setting this can raise num_Answers_ValueChanged, which then finds the count
            // unchanged and only rebuilds the list view; it is set before the accepted count so
            // that count is clamped against the answer list.
            num_Answers.Value = m_questionTemp.ListAnswers.Count;
            num_AcceptedAnswers.Value = m_questionTemp.AcceptedAnswersCount;

            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_Numeric"));
            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_Alpha"));
            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_AlphaNumeric"));
            // The combo indices 0 to 2 must match the mapping in bt_validate_click; an unlisted
            // value leaves SelectedIndex at -1, and Validate then keeps the existing DisplayType.
            switch (m_questionTemp.DisplayType)
            {
                case DisplayType.NUMERIC:
                    cb_prefixType.SelectedIndex = 0;
                    break;
                case DisplayType.ALPHA:
                    cb_prefixType.SelectedIndex = 1;
                    break;
                case DisplayType.ALPHANUMERIC:
                    cb_prefixType.SelectedIndex = 2;
                    break;
            }

            // Items are added in the same order that bt_validate_click maps indices 0 to 3 back to
            // SeparatorType.
            cb_separatorType.Items.Add(".");
            cb_separatorType.Items.Add(")");
            cb_separatorType.Items.Add("/");
            cb_separatorType.Items.Add(Locale.GetString("QuestionForm_SeparatorType_Hidden"));
            switch (m_questionTemp.SeparatorType)
            {
                case SeparatorType.DOT:
                    cb_separatorType.SelectedIndex = 0;
                    break;
                case SeparatorType.PARENTHESIS:
                    cb_separatorType.SelectedIndex = 1;
                    break;
                case SeparatorType.SLASH:
                    cb_separatorType.SelectedIndex = 2;
                    break;
                case SeparatorType.OFF:
                    cb_separatorType.SelectedIndex = 3;
                    break;
            }

            num_globalScore.Value = m_questionTemp.GlobalScore;

            // PopulateAnswers clears the list view first, so running it again after the
            // ValueChanged handler does not duplicate rows.
            PopulateAnswers();

            foreach (string si in m_presentation.Themes())
            {
                cb_theme.Items.Add(si);
            }
            
            // Initialize the labels with the elements contained in the template
            if (m_layouts != null)
            {
                // Labels are added in m_layouts order, so a selected index in cb_label is also the
                // index of its layout in bt_validate_click.
                foreach (EzLayout currentItem in m_layouts)
                {
                    cb_label.Items.Add(currentItem.Text);
                }
            }
        }

        /// <summary>
        /// Populating method for the form with answers parameters
        /// </summary>
        public void PopulateAnswers()
        {
            ListViewItem lvi;
            // Rebuilds the view from the list, one row per answer in list order, storing the
            // answer object itself in Tag so UpdateAnswers can recover it.
            lv_answers.Items.Clear();
            for (int i=0; i<m_questionTemp.ListAnswers.Count; i++)
            {
                AnswerSortedQCM answer = (AnswerSortedQCM) m_questionTemp.ListAnswers[i];
                lvi = new ListViewItem(answer.Label);
                lvi.Tag = answer;
                lvi.SubItems.Add(answer.CorrectPosition.ToString());
                lv_answers.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Updating method for the form with answers parameters
        /// </summary>
        public void UpdateAnswers()
        {
            // Rebuilds ListAnswers in list view row order from the Tag objects, so every row must
            // have been created by PopulateAnswers; Index is renumbered from 0 and the row's
            // possibly edited label is read back.
            m_questionTemp.ListAnswers.Clear();
            for (int i = 0; i < lv_answers.Items.Count; i++)
            {
                AnswerSortedQCM answer = (AnswerSortedQCM) lv_answers.Items[i].Tag;
                answer.Index = i;
                answer.Label = lv_answers.Items[i].Text;
                try
                {
                    // A position that is not an integer, e.g. "abc", is stored as 0.
                    answer.CorrectPosition = Convert.ToInt32(lv_answers.Items[i].SubItems[1].Text);
                }
                catch (FormatException) 
                {
                    answer.CorrectPosition = 0;                    
                }
                m_questionTemp.ListAnswers.Add(answer);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Eventhandler for validation button
        /// </summary>
        private void bt_validate_click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so the form closes after this handler has copied
            // every control into m_questionTemp.
            m_questionTemp.Label = cb_label.Text;
            m_questionTemp.Theme = cb_theme.Text;
            m_questionTemp.AcceptedAnswersCount = (int) num_AcceptedAnswers.Value;

            switch (cb_prefixType.SelectedIndex)
            {
                case 0:
                    m_questionTemp.DisplayType = DisplayType.NUMERIC;
                    break;
                case 1:
                    m_questionTemp.DisplayType = DisplayType.ALPHA;
                    break;
                case 2:
                    m_questionTemp.DisplayType = DisplayType.ALPHANUMERIC;
                    break;
            }
            switch (cb_separatorType.SelectedIndex)
            {
                case 0:
                    m_questionTemp.SeparatorType = SeparatorType.DOT;
                    break;
                case 1:
                    m_questionTemp.SeparatorType = SeparatorType.PARENTHESIS;
                    break;
                case 2:
                    m_questionTemp.SeparatorType = SeparatorType.SLASH;
                    break;
                case 3:
                    m_questionTemp.SeparatorType = SeparatorType.OFF;
                    break;
            }

            m_questionTemp.GlobalScore = (int) num_globalScore.Value;

            // A layout is attached only when a dropdown entry is selected; typed text keeps the
            // existing layout.
            if (m_layouts != null && cb_label.SelectedIndex >= 0)
            {
                m_questionTemp.Layout = m_layouts[cb_label.SelectedIndex];
            }

            // UpdateAnswers reads the list view before the clone, so in-place label edits are part
            // of the result.
            UpdateAnswers();
            // m_question is replaced only here; Cancel never reaches this line.
            m_question = (QuestionSortedQCM) Utilities.DeepClone(m_questionTemp);
        }

        /// <summary>
        /// Eventhandler for Answer Count
        /// </summary>
        private void num_Answers_ValueChanged(object sender, EventArgs e)
        {
            // Clamps the count to MaximumAnswers; assigning Value raises this handler again, and
            // that run finds the value in range.
            if (num_Answers.Value < 0) num_Answers.Value = 0;
            if (num_Answers.Value > QuestionSortedQCM.MaximumAnswers()) num_Answers.Value = QuestionSortedQCM.MaximumAnswers();

            // Update accepted answers if it is necessary
            num_AcceptedAnswers.Value = Math.Min(num_Answers.Value, num_AcceptedAnswers.Value);

            // Read back labels edited in place while the list view mirrors the answers.
            if (lv_answers.Items.Count == m_questionTemp.ListAnswers.Count) UpdateAnswers();

            // Shrinking removes answers from the end, e.g. 5 answers and value 3 give
            // RemoveRange(3, 2).
            if (num_Answers.Value < m_questionTemp.ListAnswers.Count)
            {
                m_questionTemp.ListAnswers.RemoveRange((int)num_Answers.Value, m_questionTemp.ListAnswers.Count - (int)num_Answers.Value);
            }
            else if (num_Answers.Value > m_questionTemp.ListAnswers.Count)
            {
                // Growing appends default answers numbered after the existing ones, e.g. 2 answers
                // and value 4 add "<default answer label> 3" and "4", passing 3 and 4 as the
                // second argument.
                int oldValue = m_questionTemp.ListAnswers.Count;

                for (int i = 0; i < (int)num_Answers.Value - oldValue; i++)
                {
                    m_questionTemp.ListAnswers.Add(new AnswerSortedQCM(Locale.GetString("DefaultAnswerLabel") + " " + (oldValue + i + 1).ToString(), (oldValue + i + 1)));
                }
            }
            // Redraws the list so it matches the resized ListAnswers.
            PopulateAnswers();
        }

        /// <summary>
        /// Eventhandler for AcceptedAnswers value change
        /// </summary>
        private void num_AcceptedAnswers_ValueChanged(object sender, EventArgs e)
        {
            // Clamps the accepted count to MaximumAcceptedAnswers and to the current number of
            // answers, e.g. 3 answers and value 5 give 3; each assignment re-enters the handler
            // once more.
            if (num_AcceptedAnswers.Value < 0) num_AcceptedAnswers.Value = 0;
            if (num_AcceptedAnswers.Value > QuestionSortedQCM.MaximumAcceptedAnswers()) num_AcceptedAnswers.Value = QuestionSortedQCM.MaximumAcceptedAnswers();
            if (num_AcceptedAnswers.Value > m_questionTemp.ListAnswers.Count)
            {
                num_AcceptedAnswers.Value = m_questionTemp.ListAnswers.Count;
            }
        }

        /// <summary>
        /// Eventhandler for label list double click
        /// </summary>
        /// <param name="sender">button</param>
        /// <param name="e">EventArgs</param>
        private void lv_answers_DoubleClick(object sender, EventArgs e)
        {
            // Saves in-place edits first, and because UpdateAnswers rebuilds ListAnswers in row
            // order, the selected row index is also the answer's list index; a selected row is
            // needed.
            UpdateAnswers();
            AnswerSortedQCM answer = (AnswerSortedQCM)m_questionTemp.ListAnswers[lv_answers.SelectedItems[0].Index];
            // The subdialog gets the answer, the temporary question and the slide layouts.
            AnswerSortedQCMForm f = new AnswerSortedQCMForm(answer, m_questionTemp, m_layouts);
            if (f.ShowDialog() == DialogResult.OK)
            {
                // On OK the list entry is replaced by a clone of the subdialog's answer.
                m_questionTemp.ListAnswers[lv_answers.SelectedItems[0].Index] = (AnswerSortedQCM)Utilities.DeepClone(f.Answer);
                // A prefixed layout on the edited answer sets HasPPTPrefix; nothing here sets it
                // back to false.
                if (m_questionTemp.ListAnswers[lv_answers.SelectedItems[0].Index].Layout != null
                    && m_questionTemp.ListAnswers[lv_answers.SelectedItems[0].Index].Layout.HasPrefix)
                {
                    m_questionTemp.HasPPTPrefix = true;
                }
                // Refreshes the rows so they show the edited label and position.
                PopulateAnswers();
            }
        }

        private void bt_options_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked; whatever VoteOptionsForm does to m_questionTemp is
            // kept or dropped along with the rest of this form's edits on Validate or Cancel.
            VoteOptionsForm f = new VoteOptionsForm(m_questionTemp);
            f.ShowDialog();
        }

        #endregion
    }
}
