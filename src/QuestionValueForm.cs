/*
 * A dialog for creating or editing a value-type question, which keeps every edit on a working
 * copy, m_questionTemp, and leaves the question exposed by Question alone until Validate. A
 * constructor sets m_question, deep-clones it into m_questionTemp, and calls Populate to fill the
 * controls. The options dialog and the Validate handler both write into the working copy. Validate
 * parses the three numbers, then replaces m_question with a deep clone of the working copy. Cancel
 * skips that step, so Question keeps whatever the constructor set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
    public partial class QuestionValueForm : Form
    {
        private EzPresentation m_presentation;

        private QuestionValue m_question;

        /// <summary>
        /// Working copy that the controls and VoteOptionsForm edit; it reaches m_question only in
        /// bt_validate_Click.
        /// </summary>
        private QuestionValue m_questionTemp;
        private List<EzLayout> m_layouts;

        /// <summary>
        /// Callers read the result here after the dialog closes, because Validate assigns a new
        /// object rather than changing the one passed in.
        /// </summary>
        public QuestionValue Question
        {
            get { return m_question; }
        }

        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("QuestionValueForm_Title");
            la_theme.Text = Locale.GetString("QuestionForm_Theme");
            la_label.Text = Locale.GetString("QuestionForm_Label");
            ch_hasCorrectAnswer.Text = Locale.GetString("QuestionValueForm_HasCorrectAnswer");
            la_correctAnswer.Text = Locale.GetString("QuestionValueForm_CorrectAnswer");
            la_scoreIfCorrect.Text = Locale.GetString("QuestionValueForm_ScoreIfCorrect");
            la_rangeLowerLimit.Text = Locale.GetString("QuestionValueForm_LowerLimit");
            la_rangeUpperLimit.Text = Locale.GetString("QuestionValueForm_UpperLimit");
            bt_options.Text = Locale.GetString("Options");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }

        /// <summary>
        /// Form use for making a new Question.
        /// </summary>
        /// <param name="presentation">Reference to question presentation.</param>
        /// <param name="layouts">Reference to the slide's layouts.</param>
        public QuestionValueForm(EzPresentation presentation, List<EzLayout> layouts)
        {
            InitializeComponent();
            this.SetLocalizedStrings();
            m_presentation = presentation;

            // Prepare question default.
            if (presentation.LastCreatedQuestion != null)
            {
                if (presentation.LastCreatedQuestion.Type == QuestionType.VALUE)
                {
                    m_question = (QuestionValue)Utilities.DeepClone(presentation.LastCreatedQuestion);
                    m_question.Label = Locale.GetString("DefaultQuestionLabel") + " " + (presentation.LastCreatedQuestion.Id + 1).ToString();
                }
                else
                {
                    m_question = (QuestionValue)presentation.LastCreatedQuestion.CreateSimilar(QuestionType.VALUE);
                }

                // Both branches replace any Id carried over from the previous question with a
                // fresh one.
                m_question.Id = presentation.GetNewQuestionId();
            }
            else
            {
                m_question = new QuestionValue();
                m_question.Id = presentation.GetNewQuestionId();
                m_question.MakeDefault();
            }

            // The clone is taken before the layout override below, so the first layout's text and
            // layout reach only the working copy, and only Validate makes them part of Question.
            m_questionTemp = (QuestionValue)Utilities.DeepClone(m_question);

            m_layouts = layouts;

            if (layouts != null && layouts.Count > 0)
            {
                m_questionTemp.Label = layouts[0].Text;
                m_questionTemp.Layout = layouts[0];
            }

            Populate();
        }

        public QuestionValueForm(EzPresentation presentation, int id, QuestionValue question, List<EzLayout> layouts)
        {
            InitializeComponent();
            this.SetLocalizedStrings();
            m_presentation = presentation;
            m_question = question;
            m_questionTemp = (QuestionValue)Utilities.DeepClone(m_question);

            m_layouts = layouts;
            
            Populate();
        }

        /// <summary>
        /// Set Checked before the score and answer fields so the CheckedChanged handler can enable
        /// or disable them.
        /// </summary>
        public void Populate()
        {
            cb_label.Text = m_questionTemp.Label;
            cb_theme.Text = m_questionTemp.Theme;

            ch_hasCorrectAnswer.Checked = m_questionTemp.HasCorrectAnswer;
            // The designer sets no Minimum or Maximum on these spinners, so they keep the default
            // range of 0 to 100. Setting Value to a stored score outside that range throws.
            num_scoreIfCorrect.Value = (decimal)m_questionTemp.ScoreIfCorrect;
            num_scoreIfInRange.Value = (decimal)m_questionTemp.ScoreIfInRange;

            st_correctAnswer.Text = m_questionTemp.CorrectAnswer.ToString();
            st_rangeLowerLimit.Text = m_questionTemp.RangeLowerLimit.ToString();
            st_rangeUpperLimit.Text = m_questionTemp.RangeUpperLimit.ToString();

            List<string> themes = m_presentation.Themes();

            // Items are appended without clearing, so each further call adds the same themes and
            // layout texts again.
            foreach (string theme in themes)
            {
                cb_theme.Items.Add(theme);
            }

            if (m_layouts != null)
            {
                foreach (EzLayout layout in m_layouts)
                {
                    cb_label.Items.Add(layout.Text);
                }
            }
        }

        private void bt_options_Click(object sender, EventArgs e)
        {
            // The options dialog edits m_questionTemp in place, so Cancel on this form still
            // discards those changes.
            VoteOptionsForm optionsForm = new VoteOptionsForm(m_questionTemp);
            optionsForm.ShowDialog();
        }

        private void ch_hasCorrectAnswer_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = ch_hasCorrectAnswer.Checked;

            st_correctAnswer.Enabled = enable;
            st_rangeLowerLimit.Enabled = enable;
            st_rangeUpperLimit.Enabled = enable;
            num_scoreIfCorrect.Enabled = enable;
            num_scoreIfInRange.Enabled = enable;
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes once this handler has copied the
        /// controls back.
        /// </summary>
        private void bt_validate_Click(object sender, EventArgs e)
        {
            m_questionTemp.Label = cb_label.Text;
            m_questionTemp.Theme = cb_theme.Text;

            m_questionTemp.HasCorrectAnswer = ch_hasCorrectAnswer.Checked;
            // The spinners show whole numbers by default, so the int cast does not drop a
            // fraction.
            m_questionTemp.ScoreIfCorrect = (int)num_scoreIfCorrect.Value;
            m_questionTemp.ScoreIfInRange = (int)num_scoreIfInRange.Value;

            try
            {
                // Convert.ToDecimal parses with the current culture. Empty or non-numeric text,
                // such as "abc", throws, and the value falls back to 0. The two range limits below
                // work the same way.
                m_questionTemp.CorrectAnswer = Convert.ToDecimal(st_correctAnswer.Text);
            }
            catch (Exception)
            {
                m_questionTemp.CorrectAnswer = 0;
            }
            try
            {
                m_questionTemp.RangeLowerLimit = Convert.ToDecimal(st_rangeLowerLimit.Text);
            }
            catch (Exception)
            {
                m_questionTemp.RangeLowerLimit = 0;
            }
            try
            {
                m_questionTemp.RangeUpperLimit = Convert.ToDecimal(st_rangeUpperLimit.Text);
            }
            catch (Exception)
            {
                m_questionTemp.RangeUpperLimit = 0;
            }

            m_question = (QuestionValue)Utilities.DeepClone(m_questionTemp);
        }
    }
}
