/*
 * Dialog that creates or edits a multiple-choice question. Both constructors put the question that
 * Question returns in m_question and deep-clone it into m_questionTemp. That working copy is what
 * Populate loads into the controls and what the answer-count, double-click and options handlers
 * change. The list view mirrors m_questionTemp.ListAnswers row for row, with each row's Tag
 * holding the answer object, and UpdateAnswers copies row text back before that list is rebuilt or
 * read. Only bt_validate_click writes the controls into the working copy and clones it back into
 * m_question, so cancelling leaves Question as the constructor built it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace TelnoRa
{
    public partial class QuestionQCMForm : Form
    {
        EzPresentation m_presentation;

        QuestionQCM m_question;
        /// <summary>
        /// Working copy edited by the dialog; it becomes m_question only on Validate.
        /// </summary>
        QuestionQCM m_questionTemp;
        /// <summary>
        /// Layouts offered as question labels. cb_label items are added in this order, so a combo
        /// index is also an index here. May be null.
        /// </summary>
        List<EzLayout> m_layouts;

        /// <summary>
        /// Builds a new question. When layouts are given, the first one supplies the question text
        /// and layout, and the rest become answers.
        /// </summary>
        public QuestionQCMForm(EzPresentation presentation, List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();
            m_presentation = presentation;

            /* Get last question to get it layout */
            if (presentation.LastCreatedQuestion != null) 
            {
                if (presentation.LastCreatedQuestion.Type == QuestionType.QCM)
                {
                    // Cloning the last QCM question carries its settings over to the new one, and
                    // only the label is reset; for example, a last Id of 4 gives the default label
                    // followed by 5.
                    m_question = (QuestionQCM)Utilities.DeepClone(presentation.LastCreatedQuestion);
                    m_question.Label = Locale.GetString("DefaultQuestionLabel") + " " + (presentation.LastCreatedQuestion.Id + 1);
                }
                else
                {
                    // A question of another type is turned into a QCM through CreateSimilar
                    // instead of being cloned.
                    m_question = (QuestionQCM)presentation.LastCreatedQuestion.CreateSimilar(QuestionType.QCM);
                }
                // Whichever source is used, the question gets a fresh id from the presentation.
                m_question.Id = presentation.GetNewQuestionId();
            }
            else
            {
                /* Create question */
                m_question         = new QuestionQCM();
                m_question.Id      = presentation.GetNewQuestionId();
                m_question.MakeDefault();
            }

            // Everything below changes only the working copy, so layout-derived text and answers
            // reach Question only after Validate.
            m_questionTemp     = (QuestionQCM)Utilities.DeepClone(m_question);
            m_layouts          = layouts;

            if (layouts != null && layouts.Count > 0)
            {
                m_questionTemp.Label  = layouts[0].Text;
                m_questionTemp.Layout = layouts[0];
                if (layouts.Count > 1)
                {
                    // With more than one layout the existing answers are replaced: layouts 1 to
                    // n-1 become answers 0 to n-2, capped at MaximumAnswers. For example, 5
                    // layouts give 4 answers indexed 0 to 3 when the cap allows.
                    m_questionTemp.ListAnswers.Clear();
                    for (int i = 1; i <= Math.Min(layouts.Count - 1, QuestionQCM.MaximumAnswers()); ++i)
                    {
                        AnswerQCM Answer = new AnswerQCM(layouts[i].Text, false, 0);
                        Answer.Index = i - 1;
                        Answer.Layout = layouts[i];
                        m_questionTemp.ListAnswers.Add(Answer);
                    }
                    // Only the first answer layout is checked for a prefix.
                    if (layouts[1].HasPrefix)
                    {
                        m_questionTemp.HasPPTPrefix = true;
                    }
                }
            }

            Populate();
        }
		
		/// <summary>
		/// Edits an existing question. The caller's object is not modified here: edits go to a
		/// clone, and after Validate, Question returns a new object.
		/// </summary>
		public QuestionQCMForm( EzPresentation presentation,
                                int id,
                                QuestionQCM question,
                                List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();
            m_presentation = presentation;

            m_question = question;

            m_questionTemp = (QuestionQCM)Utilities.DeepClone(m_question);
            m_layouts = layouts;

            Populate();
        }

        public QuestionQCM Question
        {
            get
            {
                return m_question;
            }
        }

        /// <summary>
        /// Combo items are appended without clearing, so each call adds another set; each
        /// constructor calls this once.
        /// </summary>
        public void Populate()
        {
            /* Question and theme*/
            cb_label.Text = m_questionTemp.Label;
            cb_theme.Text = m_questionTemp.Theme;
            
            /* Answers count */
            num_Answers.Value = m_questionTemp.ListAnswers.Count;
            // The answer count was set just before this line. Its handler runs while the list view
            // is still empty, and when the count is within MaximumAnswers it finds the list
            // already the right length, so it only fills the list view. The accepted count set
            // here is then clamped by its own handler to that list's length.
            num_AcceptedAnswers.Value = m_questionTemp.AcceptedAnswersCount;

            /* Answer look */
            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_Numeric"));
            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_Alpha"));
            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_AlphaNumeric"));
            // Item order fixes the mapping both ways: 0 is numeric, 1 alpha, 2 alphanumeric, and
            // bt_validate_click reads the selection back with the same indexes. A value with no
            // case leaves nothing selected.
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

            // Indexes 0 to 3 are dot, parenthesis, slash and hidden, matching bt_validate_click.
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

            /* Score Rules */
            /* Method */
            cb_scoreMethod.Items.Add(Locale.GetString("QuestionQCMForm_ScoreMethod_Cumulated"));
            // Cumulated is index 0 and all-or-nothing is index 1. Selecting an index raises
            // cb_scoreMethod_SelectedIndexChanged, which decides whether the global score can be
            // edited.
            cb_scoreMethod.Items.Add(Locale.GetString("QuestionQCMForm_ScoreMethod_AllOrNothing"));
            switch (m_questionTemp.ScoreMethod)
            {
                case ScoreMethod.ALL_OR_NOTHING:
                    cb_scoreMethod.SelectedIndex = 1;
                    break;
                case ScoreMethod.CUMULATIVE:
                    cb_scoreMethod.SelectedIndex = 0;
                    break;
            }

            /* Global Score */
            num_globalScore.Value = m_questionTemp.GlobalScore;

            /* Answers */
            PopulateAnswers();

            /* Others data */
            foreach (string str in m_presentation.Themes())
            {
                cb_theme.Items.Add(str);
            }

            if (m_layouts != null)
            {
                foreach (EzLayout layout in m_layouts)
                {
                    // Items follow the order of m_layouts, which bt_validate_click relies on to
                    // map cb_label.SelectedIndex back to a layout.
                    cb_label.Items.Add(layout.Text);
                }
            }
        }

        /// <summary>
        /// Column 0 shows the label and column 1 the points. Each Tag holds the answer object
        /// itself, so UpdateAnswers writes back into it.
        /// </summary>
        public void PopulateAnswers()
        {
            lv_answers.Items.Clear();
            for (int i = 0; i < m_questionTemp.ListAnswers.Count; ++i)
            {
                AnswerQCM Answer = (AnswerQCM)m_questionTemp.ListAnswers[i];
                var item = new ListViewItem(Answer.Label);
                item.Tag = Answer;
                item.SubItems.Add(Answer.Points.ToString());
                lv_answers.Items.Add(item);
            }
        }

        /// <summary>
        /// Rebuilds the answer list from the rows, in row order, writing into each Tag's object and
        /// renumbering Index from 0. Points text that is not a number gives 0. Because the list is
        /// cleared first, any answer without a row is dropped.
        /// </summary>
        public void UpdateAnswers()
        {
            m_questionTemp.ListAnswers.Clear();
            for (int i = 0; i < lv_answers.Items.Count; ++i)
            {
                AnswerQCM Answer = (AnswerQCM)lv_answers.Items[i].Tag;
                Answer.Index = i;
                Answer.Label = lv_answers.Items[i].Text;
                try
                {
                    Answer.Points = Convert.ToInt32(lv_answers.Items[i].SubItems[1].Text);
                }
                catch (FormatException)
                {
                    Answer.Points = 0;
                }
                m_questionTemp.ListAnswers.Add(Answer);
            }
        }

        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("QuestionQCMForm_Title");

            la_theme.Text = Locale.GetString("QuestionForm_Theme");
            la_label.Text = Locale.GetString("QuestionForm_Label");
            la_answers.Text = Locale.GetString("QuestionQCMForm_Answers");
            la_acceptedAnswers.Text = Locale.GetString("QuestionQCMForm_AcceptedAnswers");
            gr_answersLook.Text = Locale.GetString("QuestionQCMForm_AnswersGroup");
            la_prefixType.Text = Locale.GetString("QuestionQCMForm_PrefixType");
            la_separatorType.Text = Locale.GetString("QuestionQCMForm_SeparatorType");
            gr_Score.Text = Locale.GetString("QuestionQCMForm_ScoreGroup");
            la_scoreMethod.Text = Locale.GetString("QuestionQCMForm_ScoreMethod");
            la_globalScore.Text = Locale.GetString("QuestionQCMForm_GlobalScore");

            lv_answers.Columns[0].Text = Locale.GetString("QuestionQCMForm_AnswerLabel");
            lv_answers.Columns[1].Text = Locale.GetString("QuestionQCMForm_AnswerPoints");
            bt_options.Text = Locale.GetString("Options");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");

        }

        /// <summary>
        /// Since the button's DialogResult is OK, the form closes after this handler. It copies
        /// each control into the working copy, then the answers, then deep-clones the result into
        /// m_question, so Question shares no objects with the dialog.
        /// </summary>
        private void bt_validate_click(object sender, EventArgs e)
        {
            /* Theme and question */
            m_questionTemp.Label = cb_label.Text;
            m_questionTemp.Theme = cb_theme.Text;

            /* Prefix Type */
            m_questionTemp.AcceptedAnswersCount = (int)num_AcceptedAnswers.Value;
            // With nothing selected the index is -1, which matches no case and keeps the current
            // value.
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

            /* Separator Type */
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

            /* Score Rules */
            switch (cb_scoreMethod.SelectedIndex)
            {
                case 0:
                    m_questionTemp.ScoreMethod = ScoreMethod.CUMULATIVE;
                    break;
                case 1:
                    m_questionTemp.ScoreMethod = ScoreMethod.ALL_OR_NOTHING;
                    break;
            }

            /* Cumulated Score */
            m_questionTemp.GlobalScore = (int)num_globalScore.Value;

            /* Layout */
            if (m_layouts != null && cb_label.SelectedIndex >= 0)
            {
                m_questionTemp.Layout = m_layouts[cb_label.SelectedIndex];
            }
            
            /* Answers */
            UpdateAnswers();


            /* Back to main m_question */
            m_question = (QuestionQCM)Utilities.DeepClone(m_questionTemp);
        }

        /// <summary>
        /// Clamps the count to the range 0 to MaximumAnswers and lowers the accepted count to
        /// match; for example, 3 answers with 4 accepted gives 3 accepted. Assigning Value here
        /// raises this handler again with the clamped value.
        /// </summary>
        private void num_Answers_ValueChanged(object sender, EventArgs e)
        {
            if (num_Answers.Value < 0)
                num_Answers.Value = 0;
            if (num_Answers.Value > QuestionQCM.MaximumAnswers())
                num_Answers.Value = QuestionQCM.MaximumAnswers();
            num_AcceptedAnswers.Value = Math.Min(num_Answers.Value, num_AcceptedAnswers.Value);
            // Read back labels edited in place while the list view mirrors the answers.
            if (lv_answers.Items.Count == m_questionTemp.ListAnswers.Count) UpdateAnswers();
            // Shrinking drops answers from the end. Growing appends incorrect 0-point answers with
            // default labels numbered after the old count, so going from 2 to 4 adds labels ending
            // in 3 and 4; their Index is set later by UpdateAnswers.
            if (num_Answers.Value < m_questionTemp.ListAnswers.Count)
            {
                m_questionTemp.ListAnswers.RemoveRange((int)num_Answers.Value, m_questionTemp.ListAnswers.Count - (int)num_Answers.Value);
            }
            else if (num_Answers.Value > m_questionTemp.ListAnswers.Count)
            {
                int oldCount = m_questionTemp.ListAnswers.Count;
                for (int i = 0; i < (int)num_Answers.Value - oldCount; ++i)
                {
                    m_questionTemp.ListAnswers.Add(new AnswerQCM(Locale.GetString("DefaultAnswerLabel") + " " + (oldCount + i + 1), false, 0));
                }
            }
            PopulateAnswers();
        }

        /// <summary>
        /// Keeps the accepted count between 0 and both MaximumAcceptedAnswers and the current
        /// number of answers; for example, with 3 answers an entry of 4 becomes 3.
        /// </summary>
        private void num_AcceptedAnswers_ValueChanged(object sender, EventArgs e)
        {
            if (num_AcceptedAnswers.Value < 0)
                num_AcceptedAnswers.Value = 0;
            if (num_AcceptedAnswers.Value > QuestionQCM.MaximumAcceptedAnswers())
                num_AcceptedAnswers.Value = QuestionQCM.MaximumAcceptedAnswers();
            if (num_AcceptedAnswers.Value > m_questionTemp.ListAnswers.Count)
            {
                num_AcceptedAnswers.Value = m_questionTemp.ListAnswers.Count;
            }
        }

        /// <summary>
        /// UpdateAnswers runs first so that labels edited in place are kept and the list matches
        /// the rows. On OK, a deep clone of the dialog's answer replaces the selected one, so the
        /// working copy shares no object with the dialog.
        /// </summary>
        private void lv_answers_DoubleClick(object sender, EventArgs e)
        {
            UpdateAnswers();
            AnswerQCM Answer = (AnswerQCM)m_questionTemp.ListAnswers[lv_answers.SelectedItems[0].Index];
            var dialog = new AnswerQCMForm(Answer, m_layouts);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                m_questionTemp.ListAnswers[lv_answers.SelectedItems[0].Index] = (AnswerQCM)Utilities.DeepClone(dialog.Answer);
                // This code only ever sets HasPPTPrefix to true; choosing a layout without a
                // prefix does not clear it.
                if (m_questionTemp.ListAnswers[lv_answers.SelectedItems[0].Index].Layout != null && m_questionTemp.ListAnswers[lv_answers.SelectedItems[0].Index].Layout.HasPrefix)
                {
                    m_questionTemp.HasPPTPrefix = true;
                }
                PopulateAnswers();
            }
        }

        private void bt_options_Click(object sender, EventArgs e)
        {
            // The dialog gets the working copy, so anything it changes there is kept only if
            // Validate is clicked.
            var dialog = new VoteOptionsForm(m_questionTemp);
            dialog.ShowDialog();
        }

        private void cb_scoreMethod_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Cumulated disables the global score and all-or-nothing enables it; the value itself
            // is kept either way and is still saved on Validate.
            switch (cb_scoreMethod.SelectedIndex)
            {
                case 0:
                    la_globalScore.Enabled = false;
                    num_globalScore.Enabled = false;
                    break;
                case 1:
                    la_globalScore.Enabled = true;
                    num_globalScore.Enabled = true;
                    break;
            }
        }

        private void QuestionQCMForm_DragDrop(object sender, DragEventArgs e)
        {
            MessageBox.Show("hello2");
        }

        private void QuestionQCMForm_DragEnter(object sender, DragEventArgs e)
        {
            // Accepting every effect lets any dragged data be dropped on the form, which raises
            // QuestionQCMForm_DragDrop.
            e.Effect = DragDropEffects.All;
        }
    }
}
