/*
 * Dialog that creates or edits an assembly-style question, whose answers are yes/no or
 * yes/no/abstention votes under a chosen majority rule. Each constructor fills m_question, makes a
 * deep clone of it in m_questionTemp, and calls Populate, which maps the clone's enum values to
 * combo box indices. The Options dialog and the Validate handler both write into m_questionTemp.
 * Only Validate copies it back, as a new clone, into m_question, which the Question property
 * returns. Cancel closes without that copy, so the result stays as it was built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelnoRa
{
    public partial class QuestionAssemblyForm : Form
    {
        private EzPresentation m_presentation;
        /// <summary>
        /// Result read through the Question property; Validate replaces it with a fresh clone of
        /// m_questionTemp.
        /// </summary>
        private QuestionAssembly m_question;
        /// <summary>
        /// Working copy edited by the controls and by VoteOptionsForm; it is dropped on Cancel.
        /// </summary>
        private QuestionAssembly m_questionTemp;
        /// <summary>
        /// Layouts offered as question labels; an index in cb_label's list is the same index in
        /// this list.
        /// </summary>
        private List<EzLayout> m_layouts;

        /// <summary>
        /// Builds a new question, seeded from the presentation's last created question when there
        /// is one, so its settings carry over.
        /// </summary>
        public QuestionAssemblyForm(EzPresentation presentation, List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();

            m_presentation = presentation;

            if (presentation.LastCreatedQuestion != null)
            {
                // Same type: a deep clone keeps every assembly setting and only the label is
                // reset, e.g. a last question with Id 4 gives the default label followed by 5.
                if (presentation.LastCreatedQuestion.Type == QuestionType.ASSEMBLY)
                {
                    m_question = (QuestionAssembly)Utilities.DeepClone(presentation.LastCreatedQuestion);
                    m_question.Label = Locale.GetString("DefaultQuestionLabel") + " " + (presentation.LastCreatedQuestion.Id + 1);
                }
                else
                {
                    // Other type: CreateSimilar builds an assembly question from it.
                    m_question = (QuestionAssembly)presentation.LastCreatedQuestion.CreateSimilar(QuestionType.ASSEMBLY);
                }
                // Both branches take a fresh Id, so the new question never keeps the Id of the one
                // it came from.
                m_question.Id = presentation.GetNewQuestionId();

            }
            else
            {
                m_question = new QuestionAssembly();
                m_question.Id = presentation.GetNewQuestionId();
                m_question.MakeDefault();
            }

            // From here on only the clone is edited.
            m_questionTemp = (QuestionAssembly)Utilities.DeepClone(m_question);

            m_layouts = layouts;

            // The first layout pre-fills the label and layout of the working copy only; m_question
            // keeps its own until Validate.
            if (layouts != null && layouts.Count > 0)
            {
                m_questionTemp.Label = layouts[0].Text;
                m_questionTemp.Layout = layouts[0];
            }
            Populate();
        }

        /// <summary>
        /// Edits an existing question. The object passed in is not changed by the form: Validate
        /// stores a new clone in m_question, so the caller must read Question after an OK result.
        /// </summary>
        public QuestionAssemblyForm(EzPresentation presentation, Int32 id, QuestionAssembly question, List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();

            m_presentation = presentation;
            m_question = question;
            m_questionTemp = (QuestionAssembly)Utilities.DeepClone(m_question);

            m_layouts = layouts;

            Populate();
        }

        /// <summary>
        /// Appends the combo items and selects entries from m_questionTemp; each constructor calls
        /// it once, and a second call would add every list again.
        /// </summary>
        public void Populate()
        {
            cb_label.Text = m_questionTemp.Label;
            cb_theme.Text = m_questionTemp.Theme;
            // The order items are added here must match the index switches in bt_validate_Click,
            // since the index is the only link between a list entry and an enum value.
            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_Numeric"));
            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_Alpha"));
            cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_AlphaNumeric"));
            cb_voteType.Items.Add(Locale.GetString("QuestionAssemblyForm_VoteType_YesNo"));
            cb_voteType.Items.Add(Locale.GetString("QuestionAssemblyForm_VoteType_YesNoAbstention"));
            cb_resolutionType.Items.Add(Locale.GetString("QuestionAssemblyForm_ResolutionType_Half"));
            cb_resolutionType.Items.Add(Locale.GetString("QuestionAssemblyForm_ResolutionType_TwoThirds"));
            cb_resolutionType.Items.Add(Locale.GetString("QuestionAssemblyForm_ResolutionType_Unanimity"));
            // A value with no case here leaves SelectedIndex at -1, and Validate then keeps the
            // existing value because none of its cases matches -1.
            switch (m_questionTemp.VoteType)
            {
                case QuestionAssembly.EVoteType.YESNO:
                    cb_voteType.SelectedIndex = 0;
                    break;
                case QuestionAssembly.EVoteType.YESNOABSTENTION:
                    cb_voteType.SelectedIndex = 1;
                    break;
            }
            switch (m_questionTemp.ResolutionType)
            {
                case QuestionAssembly.EResolutionType.MAJORITY_HALF:
                    cb_resolutionType.SelectedIndex = 0;
                    break;
                case QuestionAssembly.EResolutionType.MAJORITY_TWOTHIRDS:
                    cb_resolutionType.SelectedIndex = 1;
                    break;
                case QuestionAssembly.EResolutionType.MAJORITY_UNANIMITY:
                    cb_resolutionType.SelectedIndex = 2;
                    break;
            }
        	switch(m_questionTemp.DisplayType)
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
            // Index 3, the hidden entry, stands for SeparatorType.OFF.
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

            // cb_theme and cb_label are editable, so the listed themes and layout names are
            // suggestions and any typed text is accepted.
            foreach (String theme in m_presentation.Themes())
                cb_theme.Items.Add(theme);

            if (m_layouts != null)
            {
                foreach (EzLayout layout in m_layouts)
                    cb_label.Items.Add(layout.Text);
            }
        }

        /// <summary>
        /// Runs before the dialog closes with OK, which the button's DialogResult sets.
        /// </summary>
        private void bt_validate_Click(object sender, EventArgs e)
        {
            m_questionTemp.Label = cb_label.Text;
            m_questionTemp.Theme = cb_theme.Text;
            // The answer list is rebuilt on each Validate, replacing any existing answers with two
            // (yes, no) or three (yes, no, abstention) localized entries; with no selection the
            // answers are left as they were.
            switch (cb_voteType.SelectedIndex)
            {
                case 0:
                    m_questionTemp.VoteType = QuestionAssembly.EVoteType.YESNO;
                    m_questionTemp.ListAnswers.Clear();
                    m_questionTemp.ListAnswers.Add(new AnswerAssembly(Locale.GetString("QuestionAssembly_Yes")));
                    m_questionTemp.ListAnswers.Add(new AnswerAssembly(Locale.GetString("QuestionAssembly_No")));
                    break;
                case 1:
                    m_questionTemp.VoteType = QuestionAssembly.EVoteType.YESNOABSTENTION;
                    m_questionTemp.ListAnswers.Clear();
                    m_questionTemp.ListAnswers.Add(new AnswerAssembly(Locale.GetString("QuestionAssembly_Yes")));
                    m_questionTemp.ListAnswers.Add(new AnswerAssembly(Locale.GetString("QuestionAssembly_No")));
                    m_questionTemp.ListAnswers.Add(new AnswerAssembly(Locale.GetString("QuestionAssembly_Abstention")));
                    break;
            }
            switch (cb_resolutionType.SelectedIndex)
            {
                case 0:
                    m_questionTemp.ResolutionType = QuestionAssembly.EResolutionType.MAJORITY_HALF;
                    break;
                case 1:
                    m_questionTemp.ResolutionType = QuestionAssembly.EResolutionType.MAJORITY_TWOTHIRDS;
                    break;
                case 2:
                    m_questionTemp.ResolutionType = QuestionAssembly.EResolutionType.MAJORITY_UNANIMITY;
                    break;
            }
        	switch(cb_prefixType.SelectedIndex)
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
        	switch(cb_separatorType.SelectedIndex)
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
        	
            // A layout is set only when an entry from the list is selected; typed text changes the
            // label but keeps the previous layout.
            if (m_layouts != null && cb_label.SelectedIndex >= 0)
                m_questionTemp.Layout = m_layouts[cb_label.SelectedIndex];

            // Cloning again keeps m_question apart from m_questionTemp, so later edits to the
            // working copy do not reach the result.
            m_question = (QuestionAssembly)Utilities.DeepClone(m_questionTemp);
        }

        /// <summary>
        /// VoteOptionsForm gets the working copy, so its changes are kept only if Validate is
        /// clicked afterwards; its dialog result is not checked.
        /// </summary>
        private void bt_options_Click(object sender, EventArgs e)
        {
            VoteOptionsForm vof = new VoteOptionsForm(m_questionTemp);
            vof.ShowDialog();
        }

        /// <summary>
        /// Replaces the designer's texts with localized ones; each constructor calls it right after
        /// InitializeComponent and before Populate.
        /// </summary>
        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("QuestionAssemblyForm_Title");
            la_theme.Text = Locale.GetString("QuestionForm_Theme");
            la_label.Text = Locale.GetString("QuestionForm_Label");
            la_voteType.Text = Locale.GetString("QuestionAssemblyForm_VoteType");
            la_resolutionType.Text = Locale.GetString("QuestionAssemblyForm_ResolutionType");
            gr_answersLook.Text = Locale.GetString("QuestionAssemblyForm_AnswersGroup");
            la_prefixType.Text = Locale.GetString("QuestionAssemblyForm_PrefixType");
            la_separatorType.Text = Locale.GetString("QuestionAssemblyForm_SeparatorType");
            bt_options.Text = Locale.GetString("Options");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }
    }
}
