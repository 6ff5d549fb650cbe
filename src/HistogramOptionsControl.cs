/*
 * User control that edits a HistogramOptions for the Result it is given. Populate offers only the
 * distribution types that every question of the result supports, keeping them in a list whose
 * indexes match the combo box rows, and fills the fixed value and total lists. UpdateResultOptions
 * repopulates and copies options into the controls, whose change events then enable or disable
 * dependent controls and keep the two series boxes exclusive for some types. SaveResultOptions
 * writes the controls back. Result must be set before UpdateResultOptions, or no distribution type
 * is offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
    public class HistogramOptionsControl : UserControl
    {
        /// <summary>
        /// Parallel to cb_repartitionType's items: row i shows the label of element i, and every
        /// handler maps the selected row back through this list rather than casting the index to
        /// the enum.
        /// </summary>
        private List<HistogramOptions.ERepartitionType> m_availableRepartitions;
        private System.Windows.Forms.Label la_repartitionType;
        private System.Windows.Forms.ComboBox cb_repartitionType;
        private System.Windows.Forms.CheckBox ch_seriePerUserOrGroup;
        private System.Windows.Forms.GroupBox gr_histogram;
        private System.Windows.Forms.ComboBox cb_valueType;
        private System.Windows.Forms.Label la_valueType;
        private System.Windows.Forms.CheckBox ch_seriePerQuestionOrTheme;
        private System.Windows.Forms.ComboBox cb_totalType;
        private System.Windows.Forms.Label la_totalType;
        private System.Windows.Forms.CheckBox ch_showColoursForGoodAndBadAnswers;
        /// <summary>
        /// Source of the related questions that decide which distribution types are offered; null
        /// leaves the list empty.
        /// </summary>
        private Result m_result;
        private System.ComponentModel.IContainer components = null;

        public Result Result 
        {
            get { return m_result; }
            set { m_result = value; }
        }
        private void SetLocalizedStrings()
        {
            gr_histogram.Text = Locale.GetString("HistogramOptions_Title");
            la_repartitionType.Text = Locale.GetString("ResultOptions_RepartitionType");
            la_totalType.Text = Locale.GetString("ResultOptions_TotalType");
            la_valueType.Text = Locale.GetString("ResultOptions_ValueType");
            ch_seriePerQuestionOrTheme.Text = Locale.GetString("HistogramOptions_SeriePerQuestionOrTheme");
            ch_seriePerUserOrGroup.Text = Locale.GetString("HistogramOptions_SeriePerUserOrGroup");
            ch_showColoursForGoodAndBadAnswers.Text = Locale.GetString("HistogramOptions_ShowColoursForGoodAndBadAnswers");
        }
        public HistogramOptionsControl()
        {
            InitializeComponent();
            SetLocalizedStrings();
            m_availableRepartitions = new List<HistogramOptions.ERepartitionType>();
        }
        /// <summary>
        /// Localized combo text for a distribution type; a value with no case falls back to its
        /// ToString.
        /// </summary>
        public string LabelForRepartitionType(HistogramOptions.ERepartitionType type)
        {
            switch (type)
            {
                case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER: return Locale.GetString("HistogramOptionsControl_RepartitionType_OccurrencesPerAnswer");
                case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER_SORTED: return Locale.GetString("HistogramOptionsControl_RepartitionType_OccurrencesPerAnswerSorted");
                case HistogramOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS: return Locale.GetString("HistogramOptionsControl_RepartitionType_GoodAndBadAnswers");
                case HistogramOptions.ERepartitionType.GOOD_ANSWERS: return Locale.GetString("HistogramOptionsControl_RepartitionType_GoodAnswers");
                case HistogramOptions.ERepartitionType.BAD_ANSWERS: return Locale.GetString("HistogramOptionsControl_RepartitionType_BadAnswers");
                case HistogramOptions.ERepartitionType.SCORES: return Locale.GetString("HistogramOptionsControl_RepartitionType_Scores");
                case HistogramOptions.ERepartitionType.GRADES: return Locale.GetString("HistogramOptionsControl_RepartitionType_Grades");
                default: return type.ToString();
            }
        }
        /// <summary>
        /// Clears both the list and the combo box before refilling, so repeated calls don't
        /// duplicate rows; clearing the items also resets the selection to -1.
        /// </summary>
        public void Populate()
        {
            cb_repartitionType.Items.Clear();
            m_availableRepartitions.Clear();
            if (this.Result!=null)
            {
                List<Question> relatedQuestions = this.Result.RelatedQuestions();
                foreach (HistogramOptions.ERepartitionType type in Enum.GetValues(typeof(HistogramOptions.ERepartitionType)))
                {
                    // Starting from Count > 0 makes a result with no questions support nothing,
                    // and the &= drops a type as soon as one question rejects it. For example, if
                    // the questions all support only GRADES and SCORES, the list is [GRADES,
                    // SCORES] in enum order, so row 0 is GRADES.
                    bool supported = relatedQuestions.Count > 0;
                    foreach (Question question in this.Result.RelatedQuestions())
                    {
                        supported &= question.SupportsResultType (ResultType.RESULTTYPE_HISTOGRAM, (int) type);
                    }
                    if (supported)
                    {
                        m_availableRepartitions.Add(type);
                    }
                }
            }
            foreach(HistogramOptions.ERepartitionType type in m_availableRepartitions)
            {
                cb_repartitionType.Items.Add(LabelForRepartitionType(type));
            }
            // Row order here must match the index switches in UpdateResultOptions and
            // SaveResultOptions: row 0 is VALUE and 1 PERCENTAGE, and for totals row 0 is VOICES
            // and 1 ANSWERS.
            cb_valueType.Items.Clear();
            cb_valueType.Items.Add(Locale.GetString("HistogramOptionsControl_ValueType_Absolute"));
            cb_valueType.Items.Add(Locale.GetString("HistogramOptionsControl_ValueType_Percentage"));
            cb_totalType.Items.Clear();
            cb_totalType.Items.Add(Locale.GetString("HistogramOptionsControl_TotalType_Votes"));
            cb_totalType.Items.Add(Locale.GetString("HistogramOptionsControl_TotalType_Answers"));
        }
        /// <summary>
        /// The cast throws for options of another type. Populate runs first so the available list
        /// reflects the current Result before the stored type is looked up.
        /// </summary>
        public void UpdateResultOptions(ResultOptions options)
        {
            HistogramOptions histogramOptions = (HistogramOptions)options;
            Populate();
            int indexForRepartitionType =  m_availableRepartitions.IndexOf(histogramOptions.RepartitionType);
            // Falls back to the first offered type when the current questions don't support the
            // stored one; with no types offered the selection stays at -1. Setting SelectedIndex
            // raises SelectedIndexChanged, which sets the enabled state of the other controls.
            if (indexForRepartitionType != -1)
            {
                cb_repartitionType.SelectedIndex =  indexForRepartitionType;
            }
            else if (m_availableRepartitions.Count>0)
            {
                cb_repartitionType.SelectedIndex =  0;
            }
            // An enum value with no case leaves the combo at -1, since Populate cleared it.
            switch (histogramOptions.ValueType)
            {
                case HistogramOptions.EValueType.VALUE: cb_valueType.SelectedIndex =  0; break;
                case HistogramOptions.EValueType.PERCENTAGE: cb_valueType.SelectedIndex =  1; break;
            }
            switch (histogramOptions.TotalType)
            {
                case HistogramOptions.ETotalType.VOICES: cb_totalType.SelectedIndex =  0; break;
                case HistogramOptions.ETotalType.ANSWERS: cb_totalType.SelectedIndex =  1; break;
            }
            // The question box is set before the user box, and each CheckedChanged may clear the
            // other. For SORTED, SCORES or GRADES with both flags true, the question box is
            // checked first, then checking the user box clears it, so the user flag wins.
            ch_seriePerQuestionOrTheme.Checked =  histogramOptions.SeriePerQuestionOrTheme;
            ch_seriePerUserOrGroup.Checked =  histogramOptions.SeriePerUserOrGroup;
            ch_showColoursForGoodAndBadAnswers.Checked = histogramOptions.ShowColoursForGoodAndBadAnswers;
        }
        /// <summary>
        /// Casts like UpdateResultOptions. A field whose combo has no valid selection keeps its
        /// value in options; the three checkboxes are always written, disabled or not, because
        /// disabling a control does not change Checked.
        /// </summary>
        public void SaveResultOptions(ResultOptions options)
        {
            HistogramOptions histogramOptions = (HistogramOptions)options;
            int selectedIndexForRepartition = cb_repartitionType.SelectedIndex;
            if (selectedIndexForRepartition >= 0 && selectedIndexForRepartition < m_availableRepartitions.Count)
            {
                histogramOptions.RepartitionType = m_availableRepartitions[cb_repartitionType.SelectedIndex];
            }
            switch (cb_valueType.SelectedIndex)
            {
                case 0: histogramOptions.ValueType = HistogramOptions.EValueType.VALUE; break;
                case 1: histogramOptions.ValueType = HistogramOptions.EValueType.PERCENTAGE; break;
            }
            switch (cb_totalType.SelectedIndex)
            {
                case 0: histogramOptions.TotalType = HistogramOptions.ETotalType.VOICES; break;
                case 1: histogramOptions.TotalType = HistogramOptions.ETotalType.ANSWERS; break;
            }
            histogramOptions.SeriePerUserOrGroup = ch_seriePerUserOrGroup.Checked;
            histogramOptions.SeriePerQuestionOrTheme = ch_seriePerQuestionOrTheme.Checked;
            histogramOptions.ShowColoursForGoodAndBadAnswers = ch_showColoursForGoodAndBadAnswers.Checked;
        }

        /// <summary>
        /// Runs on every selection change, including the -1 after Populate clears the items, hence
        /// the bounds guard. Only Enabled changes; checked boxes and combo values stay as they are.
        /// For example, GRADES disables both combo boxes and the colour box but leaves both series
        /// boxes usable.
        /// </summary>
        private void cb_repartitionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_repartitionType.SelectedIndex < 0 || cb_repartitionType.SelectedIndex >= m_availableRepartitions.Count) return;
            switch (m_availableRepartitions[cb_repartitionType.SelectedIndex])
            {
                case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
                    cb_totalType.Enabled = true;
                    cb_valueType.Enabled = true;
                    ch_seriePerQuestionOrTheme.Enabled = true;
                    ch_seriePerUserOrGroup.Enabled = true;
                    ch_showColoursForGoodAndBadAnswers.Enabled = true;
                    break;
                case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER_SORTED:
                    cb_totalType.Enabled = true;
                    cb_valueType.Enabled = true;
                    ch_seriePerQuestionOrTheme.Enabled = false;
                    ch_seriePerUserOrGroup.Enabled = false;
                    ch_showColoursForGoodAndBadAnswers.Enabled = false;
                    break;
                case HistogramOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS:
                case HistogramOptions.ERepartitionType.GOOD_ANSWERS:
                case HistogramOptions.ERepartitionType.BAD_ANSWERS:
                    cb_totalType.Enabled = true;
                    cb_valueType.Enabled = true;
                    ch_seriePerQuestionOrTheme.Enabled = true;
                    ch_seriePerUserOrGroup.Enabled = true;
                    ch_showColoursForGoodAndBadAnswers.Enabled = false;
                    break;
                case HistogramOptions.ERepartitionType.SCORES:
                    cb_totalType.Enabled = false;
                    cb_valueType.Enabled = true;
                    ch_seriePerQuestionOrTheme.Enabled = true;
                    ch_seriePerUserOrGroup.Enabled = true;
                    ch_showColoursForGoodAndBadAnswers.Enabled = false;
                    break;
                case HistogramOptions.ERepartitionType.GRADES:
                    cb_totalType.Enabled = false;
                    cb_valueType.Enabled = false;
                    ch_seriePerQuestionOrTheme.Enabled = true;
                    ch_seriePerUserOrGroup.Enabled = true;
                    ch_showColoursForGoodAndBadAnswers.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// For OCCURRENCES_PER_ANSWER_SORTED, SCORES and GRADES, checking this box clears the
        /// user-or-group box, so at most one series split is active for those types. Clearing the
        /// other box raises its handler, but that handler acts only when its box is checked, so no
        /// loop follows.
        /// </summary>
        private void ch_seriePerQuestionOrTheme_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_repartitionType.SelectedIndex < 0 || cb_repartitionType.SelectedIndex >= m_availableRepartitions.Count) return;
            if (   (m_availableRepartitions[cb_repartitionType.SelectedIndex] != HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER)
                && (m_availableRepartitions[cb_repartitionType.SelectedIndex] != HistogramOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS)
                && (m_availableRepartitions[cb_repartitionType.SelectedIndex] != HistogramOptions.ERepartitionType.GOOD_ANSWERS)
                && (m_availableRepartitions[cb_repartitionType.SelectedIndex] != HistogramOptions.ERepartitionType.BAD_ANSWERS)
            )
            {
                if (ch_seriePerQuestionOrTheme.Checked)
                {
                    ch_seriePerUserOrGroup.Checked = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the question-or-theme handler: for the same three types, checking this box
        /// clears the other one. The check runs only when a box changes, not when the distribution
        /// type changes.
        /// </summary>
        private void ch_seriePerUserOrGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_repartitionType.SelectedIndex < 0 || cb_repartitionType.SelectedIndex >= m_availableRepartitions.Count) return;
            if (   (m_availableRepartitions[cb_repartitionType.SelectedIndex] != HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER)
                && (m_availableRepartitions[cb_repartitionType.SelectedIndex] != HistogramOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS)
                && (m_availableRepartitions[cb_repartitionType.SelectedIndex] != HistogramOptions.ERepartitionType.GOOD_ANSWERS)
                && (m_availableRepartitions[cb_repartitionType.SelectedIndex] != HistogramOptions.ERepartitionType.BAD_ANSWERS)
            )
            {
                if (ch_seriePerUserOrGroup.Checked)
                {
                    ch_seriePerQuestionOrTheme.Checked = false;
                }
            }

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; SetLocalizedStrings replaces the English texts set here, and the combo
        /// boxes use DropDownList so only offered rows can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.la_repartitionType = new System.Windows.Forms.Label();
            this.cb_repartitionType = new System.Windows.Forms.ComboBox();
            this.ch_seriePerUserOrGroup = new System.Windows.Forms.CheckBox();
            this.gr_histogram = new System.Windows.Forms.GroupBox();
            this.cb_totalType = new System.Windows.Forms.ComboBox();
            this.la_totalType = new System.Windows.Forms.Label();
            this.ch_seriePerQuestionOrTheme = new System.Windows.Forms.CheckBox();
            this.cb_valueType = new System.Windows.Forms.ComboBox();
            this.la_valueType = new System.Windows.Forms.Label();
            this.ch_showColoursForGoodAndBadAnswers = new System.Windows.Forms.CheckBox();
            this.gr_histogram.SuspendLayout();
            this.SuspendLayout();
            // 
            // la_repartitionType
            // 
            this.la_repartitionType.AutoSize = true;
            this.la_repartitionType.Location = new System.Drawing.Point(6, 27);
            this.la_repartitionType.Name = "la_repartitionType";
            this.la_repartitionType.Size = new System.Drawing.Size(88, 13);
            this.la_repartitionType.TabIndex = 0;
            this.la_repartitionType.Text = "Repartition Type:";
            // 
            // cb_repartitionType
            // 
            this.cb_repartitionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_repartitionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_repartitionType.FormattingEnabled = true;
            this.cb_repartitionType.Location = new System.Drawing.Point(122, 24);
            this.cb_repartitionType.Name = "cb_repartitionType";
            this.cb_repartitionType.Size = new System.Drawing.Size(392, 21);
            this.cb_repartitionType.TabIndex = 1;
            this.cb_repartitionType.SelectedIndexChanged += new System.EventHandler(this.cb_repartitionType_SelectedIndexChanged);
            // 
            // ch_seriePerUserOrGroup
            // 
            this.ch_seriePerUserOrGroup.AutoSize = true;
            this.ch_seriePerUserOrGroup.Location = new System.Drawing.Point(6, 180);
            this.ch_seriePerUserOrGroup.Name = "ch_seriePerUserOrGroup";
            this.ch_seriePerUserOrGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ch_seriePerUserOrGroup.Size = new System.Drawing.Size(241, 17);
            this.ch_seriePerUserOrGroup.TabIndex = 2;
            this.ch_seriePerUserOrGroup.Text = "Create a serie for each selected user or group";
            this.ch_seriePerUserOrGroup.UseVisualStyleBackColor = true;
            this.ch_seriePerUserOrGroup.CheckedChanged += new System.EventHandler(this.ch_seriePerUserOrGroup_CheckedChanged);
            // 
            // gr_histogram
            // 
            this.gr_histogram.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_histogram.Controls.Add(this.ch_showColoursForGoodAndBadAnswers);
            this.gr_histogram.Controls.Add(this.cb_totalType);
            this.gr_histogram.Controls.Add(this.la_totalType);
            this.gr_histogram.Controls.Add(this.ch_seriePerQuestionOrTheme);
            this.gr_histogram.Controls.Add(this.cb_valueType);
            this.gr_histogram.Controls.Add(this.la_valueType);
            this.gr_histogram.Controls.Add(this.cb_repartitionType);
            this.gr_histogram.Controls.Add(this.ch_seriePerUserOrGroup);
            this.gr_histogram.Controls.Add(this.la_repartitionType);
            this.gr_histogram.Location = new System.Drawing.Point(3, 3);
            this.gr_histogram.Name = "gr_histogram";
            this.gr_histogram.Size = new System.Drawing.Size(529, 242);
            this.gr_histogram.TabIndex = 5;
            this.gr_histogram.TabStop = false;
            this.gr_histogram.Text = "Histogram Options";
            // 
            // cb_totalType
            // 
            this.cb_totalType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_totalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_totalType.FormattingEnabled = true;
            this.cb_totalType.Location = new System.Drawing.Point(122, 104);
            this.cb_totalType.Name = "cb_totalType";
            this.cb_totalType.Size = new System.Drawing.Size(392, 21);
            this.cb_totalType.TabIndex = 9;
            // 
            // la_totalType
            // 
            this.la_totalType.AutoSize = true;
            this.la_totalType.Location = new System.Drawing.Point(6, 107);
            this.la_totalType.Name = "la_totalType";
            this.la_totalType.Size = new System.Drawing.Size(64, 13);
            this.la_totalType.TabIndex = 8;
            this.la_totalType.Text = "Total Mode:";
            // 
            // ch_seriePerQuestionOrTheme
            // 
            this.ch_seriePerQuestionOrTheme.AutoSize = true;
            this.ch_seriePerQuestionOrTheme.Location = new System.Drawing.Point(6, 149);
            this.ch_seriePerQuestionOrTheme.Name = "ch_seriePerQuestionOrTheme";
            this.ch_seriePerQuestionOrTheme.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ch_seriePerQuestionOrTheme.Size = new System.Drawing.Size(263, 17);
            this.ch_seriePerQuestionOrTheme.TabIndex = 7;
            this.ch_seriePerQuestionOrTheme.Text = "Create a serie for each selected question or theme";
            this.ch_seriePerQuestionOrTheme.UseVisualStyleBackColor = true;
            this.ch_seriePerQuestionOrTheme.CheckedChanged += new System.EventHandler(this.ch_seriePerQuestionOrTheme_CheckedChanged);
            // 
            // cb_valueType
            // 
            this.cb_valueType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_valueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_valueType.FormattingEnabled = true;
            this.cb_valueType.Location = new System.Drawing.Point(122, 64);
            this.cb_valueType.Name = "cb_valueType";
            this.cb_valueType.Size = new System.Drawing.Size(392, 21);
            this.cb_valueType.TabIndex = 4;
            // 
            // la_valueType
            // 
            this.la_valueType.AutoSize = true;
            this.la_valueType.Location = new System.Drawing.Point(6, 67);
            this.la_valueType.Name = "la_valueType";
            this.la_valueType.Size = new System.Drawing.Size(64, 13);
            this.la_valueType.TabIndex = 3;
            this.la_valueType.Text = "Value Type:";
            // 
            // ch_showColoursForGoodAndBadAnswers
            // 
            this.ch_showColoursForGoodAndBadAnswers.AutoSize = true;
            this.ch_showColoursForGoodAndBadAnswers.Location = new System.Drawing.Point(6, 208);
            this.ch_showColoursForGoodAndBadAnswers.Name = "ch_showColoursForGoodAndBadAnswers";
            this.ch_showColoursForGoodAndBadAnswers.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ch_showColoursForGoodAndBadAnswers.Size = new System.Drawing.Size(216, 17);
            this.ch_showColoursForGoodAndBadAnswers.TabIndex = 10;
            this.ch_showColoursForGoodAndBadAnswers.Text = "Show colours for good and bad answers";
            this.ch_showColoursForGoodAndBadAnswers.UseVisualStyleBackColor = true;
            // 
            // HistogramOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gr_histogram);
            this.Name = "HistogramOptionsControl";
            this.Size = new System.Drawing.Size(532, 245);
            this.gr_histogram.ResumeLayout(false);
            this.gr_histogram.PerformLayout();
            this.ResumeLayout(false);
        }

  }
}
