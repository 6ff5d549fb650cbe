/*
 * A panel that edits the SectorOptions of a pie result through four drop-down lists. Populate
 * builds the repartition list from the enum, keeping only the values that every related question
 * of Result supports for RESULTTYPE_PIE. The other three lists are filled with fixed two-item
 * sets. UpdateResultOptions repopulates the lists and then selects the stored options, while
 * SaveResultOptions maps the current selections back onto the options object. Because
 * SaveResultOptions reads m_availableRepartitions, it should run after UpdateResultOptions or
 * Populate. Choosing a repartition enables or disables the total and group lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Office.Tools.Ribbon;
using System.Text.RegularExpressions;

namespace TelnoRa
{
    public class SectorOptionsControl
        : UserControl
    {
        /// <summary>
        /// Parallel to cb_repartitionType.Items: entry i is the enum value shown at combo index i.
        /// Every index conversion relies on this alignment.
        /// </summary>
        private List<SectorOptions.ERepartitionType> m_availableRepartitions;

        private System.Windows.Forms.GroupBox gr_sector;
        private System.Windows.Forms.ComboBox cb_repartitionType;
        private System.Windows.Forms.Label la_repartitionType;
        private System.Windows.Forms.ComboBox cb_totalType;
        private System.Windows.Forms.Label la_totalType;
        private System.Windows.Forms.ComboBox cb_valueType;
        private System.Windows.Forms.Label la_valueType;
        private System.Windows.Forms.ComboBox cb_groupType;
        private System.Windows.Forms.Label la_groupBy;

        /// <summary>
        /// Read by Populate; while it is null, no repartition type is offered and that list stays
        /// empty.
        /// </summary>
        public Result Result { set; get; }

        /// <summary>
        /// Replaces the English designer texts, so it must run after InitializeComponent.
        /// </summary>
        void SetLocalizedStrings()
        {
            gr_sector.Text = Locale.GetString("SectorOptions_Title");
            la_repartitionType.Text = Locale.GetString("ResultOptions_RepartitionType");
            la_valueType.Text = Locale.GetString("ResultOptions_ValueType");
            la_totalType.Text = Locale.GetString("ResultOptions_TotalType");
            la_groupBy.Text = Locale.GetString("SectorOptions_GroupType");
        }

        private System.ComponentModel.IContainer components = null;

        public SectorOptionsControl()
        {
            InitializeComponent();
            SetLocalizedStrings();
            m_availableRepartitions = new List<SectorOptions.ERepartitionType>();
        }

        /// <summary>
        /// Values without a dedicated locale key fall back to the enum member name.
        /// </summary>
        public string LabelForRepartitionType(SectorOptions.ERepartitionType type)
        {
            switch (type)
            {
                case SectorOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
                    return Locale.GetString("SectorOptionsControl_RepartitionType_OccurrencesPerAnswer");
                case SectorOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS:
                    return Locale.GetString("SectorOptionsControl_RepartitionType_GoodAndBadAnswers");
                case SectorOptions.ERepartitionType.GOOD_ANSWERS:
                    return Locale.GetString("SectorOptionsControl_RepartitionType_GoodAnswers");
                case SectorOptions.ERepartitionType.BAD_ANSWERS:
                    return Locale.GetString("SectorOptionsControl_RepartitionType_BadAnswers");
                case SectorOptions.ERepartitionType.SCORES:
                    return Locale.GetString("SectorOptionsControl_RepartitionType_Scores");
                default:
                    return type.ToString();
            }
        }

        public void Populate()
        {
            // Both lists are cleared together so their indexes stay aligned.
            cb_repartitionType.Items.Clear();
            m_availableRepartitions.Clear();

            if (Result != null)
            {
                List<Question> questions = Result.RelatedQuestions();
                // Enum.GetValues returns the members ordered by underlying value, and that order
                // becomes the order of the list.
                foreach (SectorOptions.ERepartitionType type in Enum.GetValues(typeof(SectorOptions.ERepartitionType)))
                {
                    // The flag starts true only when there are questions, so a result with no
                    // questions offers nothing. It is then ANDed over every question: with two
                    // questions where only one supports SCORES, SCORES is dropped.
                    bool supported = questions.Count > 0;
                    foreach (Question q in Result.RelatedQuestions())
                    {
                        // The repartition enum is passed to the question as a plain int subtype of
                        // the pie result type.
                        supported &= q.SupportsResultType(ResultType.RESULTTYPE_PIE, (int)type);
                    }

                    if (supported)
                    {
                        m_availableRepartitions.Add(type);
                    }
                }
            }

            foreach (SectorOptions.ERepartitionType type in m_availableRepartitions)
            {
                cb_repartitionType.Items.Add(
                    LabelForRepartitionType(type));
            }

            // Item order is significant: indexes 0 and 1 are mapped to enum values in both
            // UpdateResultOptions and SaveResultOptions, so reordering these Adds means changing
            // both switches.
            cb_valueType.Items.Clear();
            cb_valueType.Items.Add(Locale.GetString("SectorOptionsControl_ValueType_Absolute"));
            cb_valueType.Items.Add(Locale.GetString("SectorOptionsControl_ValueType_Percentage"));

            cb_totalType.Items.Clear();
            cb_totalType.Items.Add(Locale.GetString("SectorOptionsControl_TotalType_Votes"));
            cb_totalType.Items.Add(Locale.GetString("SectorOptionsControl_TotalType_Answers"));

            cb_groupType.Items.Clear();
            cb_groupType.Items.Add(Locale.GetString("SectorOptionsControl_GroupType_QuestionsOrThemes"));
            cb_groupType.Items.Add(Locale.GetString("SectorOptionsControl_GroupType_UsersOrGroups"));
        }

        public void UpdateResultOptions(ResultOptions options)
        {
            // The cast throws InvalidCastException when any other ResultOptions subtype is passed
            // in.
            SectorOptions sectorOptions = (SectorOptions)options;

            // Repopulating first rebuilds the lists for the current Result and clears the old
            // selections before the stored values are applied.
            Populate();

            // If the stored type is no longer supported, the first available one is selected
            // instead. If none are available, the list keeps no selection. Setting SelectedIndex
            // raises SelectedIndexChanged, which updates which lists are enabled.
            int index = m_availableRepartitions.IndexOf(sectorOptions.RepartitionType);
            if (index != -1)
            {
                cb_repartitionType.SelectedIndex = index;
            }
            else if (m_availableRepartitions.Count > 0)
            {
                cb_repartitionType.SelectedIndex = 0;
            }

            // A value outside the two cases leaves the list with no selection, since Populate has
            // just cleared its items.
            switch (sectorOptions.ValueType)
            {
                case SectorOptions.EValueType.VALUE:
                    cb_valueType.SelectedIndex = 0;
                    break;
                case SectorOptions.EValueType.PERCENTAGE:
                    cb_valueType.SelectedIndex = 1;
                    break;
            }

            switch (sectorOptions.TotalType)
            {
                case SectorOptions.ETotalType.VOICES:
                    cb_totalType.SelectedIndex = 0;
                    break;
                case SectorOptions.ETotalType.ANSWERS:
                    cb_totalType.SelectedIndex = 1;
                    break;
            }

            switch (sectorOptions.GroupType)
            {
                case SectorOptions.EGroupType.QUESTIONS_OR_THEMES:
                    cb_groupType.SelectedIndex = 0;
                    break;
                case SectorOptions.EGroupType.USERS_OR_GROUPS:
                    cb_groupType.SelectedIndex = 1;
                    break;
            }

        }

        public void SaveResultOptions(ResultOptions options)
        {
            SectorOptions sectorOptions = (SectorOptions)options;

            int repartitionIndex = cb_repartitionType.SelectedIndex;
            // With no selection (-1), RepartitionType keeps its previous value instead of throwing
            // on the list index.
            if (repartitionIndex >= 0 && repartitionIndex < m_availableRepartitions.Count)
            {
                sectorOptions.RepartitionType = m_availableRepartitions[cb_repartitionType.SelectedIndex];
            }

            // SelectedIndex -1 matches no case, so the corresponding field stays unchanged; the
            // same applies to the two switches below.
            switch (cb_valueType.SelectedIndex)
            {
                case 0:
                    sectorOptions.ValueType = SectorOptions.EValueType.VALUE;
                    break;
                case 1:
                    sectorOptions.ValueType = SectorOptions.EValueType.PERCENTAGE;
                    break;
            }

            switch (cb_totalType.SelectedIndex)
            {
                case 0:
                    sectorOptions.TotalType = SectorOptions.ETotalType.VOICES;
                    break;
                case 1:
                    sectorOptions.TotalType = SectorOptions.ETotalType.ANSWERS;
                    break;
            }

            switch (cb_groupType.SelectedIndex)
            {
                case 0:
                    sectorOptions.GroupType = SectorOptions.EGroupType.QUESTIONS_OR_THEMES;
                    break;
                case 1:
                    sectorOptions.GroupType = SectorOptions.EGroupType.USERS_OR_GROUPS;
                    break;
            }
        }

        /// <summary>
        /// Value type is always enabled. Occurrences per answer and good-and-bad answers disable
        /// grouping, and scores disables the total mode. Any other enum value leaves every Enabled
        /// state as it was.
        /// </summary>
        private void cb_repartitionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing items in Populate can raise this event with index -1; nothing to update then.
            int selectedIndex = cb_repartitionType.SelectedIndex;
            if (selectedIndex < 0 || selectedIndex >= m_availableRepartitions.Count)
            {
                return;
            }
            switch (m_availableRepartitions[selectedIndex])
            {
                case SectorOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
                case SectorOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS:
                    cb_totalType.Enabled = true;
                    cb_valueType.Enabled = true;
                    cb_groupType.Enabled = false;
                    break;
                case SectorOptions.ERepartitionType.GOOD_ANSWERS:
                case SectorOptions.ERepartitionType.BAD_ANSWERS:
                    cb_totalType.Enabled = true;
                    cb_valueType.Enabled = true;
                    cb_groupType.Enabled = true;
                    break;
                case SectorOptions.ERepartitionType.SCORES:
                    cb_totalType.Enabled = false;
                    cb_valueType.Enabled = true;
                    cb_groupType.Enabled = true;
                    break;
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; cb_repartitionType_SelectedIndexChanged is the only event handler wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.gr_sector = new System.Windows.Forms.GroupBox();
            this.cb_groupType = new System.Windows.Forms.ComboBox();
            this.la_groupBy = new System.Windows.Forms.Label();
            this.cb_totalType = new System.Windows.Forms.ComboBox();
            this.la_totalType = new System.Windows.Forms.Label();
            this.cb_valueType = new System.Windows.Forms.ComboBox();
            this.la_valueType = new System.Windows.Forms.Label();
            this.cb_repartitionType = new System.Windows.Forms.ComboBox();
            this.la_repartitionType = new System.Windows.Forms.Label();
            this.gr_sector.SuspendLayout();
            this.SuspendLayout();
            // 
            // gr_sector
            // 
            this.gr_sector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_sector.Controls.Add(this.cb_groupType);
            this.gr_sector.Controls.Add(this.la_groupBy);
            this.gr_sector.Controls.Add(this.cb_totalType);
            this.gr_sector.Controls.Add(this.la_totalType);
            this.gr_sector.Controls.Add(this.cb_valueType);
            this.gr_sector.Controls.Add(this.la_valueType);
            this.gr_sector.Controls.Add(this.cb_repartitionType);
            this.gr_sector.Controls.Add(this.la_repartitionType);
            this.gr_sector.Location = new System.Drawing.Point(3, 3);
            this.gr_sector.Name = "gr_sector";
            this.gr_sector.Size = new System.Drawing.Size(525, 167);
            this.gr_sector.TabIndex = 6;
            this.gr_sector.TabStop = false;
            this.gr_sector.Text = "Pie Options";
            // 
            // cb_groupType
            // 
            this.cb_groupType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_groupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_groupType.FormattingEnabled = true;
            this.cb_groupType.Location = new System.Drawing.Point(126, 132);
            this.cb_groupType.Name = "cb_groupType";
            this.cb_groupType.Size = new System.Drawing.Size(386, 21);
            this.cb_groupType.TabIndex = 15;
            // 
            // la_groupBy
            // 
            this.la_groupBy.AutoSize = true;
            this.la_groupBy.Location = new System.Drawing.Point(6, 135);
            this.la_groupBy.Name = "la_groupBy";
            this.la_groupBy.Size = new System.Drawing.Size(53, 13);
            this.la_groupBy.TabIndex = 14;
            this.la_groupBy.Text = "Group by:";
            // 
            // cb_totalType
            // 
            this.cb_totalType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_totalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_totalType.FormattingEnabled = true;
            this.cb_totalType.Location = new System.Drawing.Point(126, 96);
            this.cb_totalType.Name = "cb_totalType";
            this.cb_totalType.Size = new System.Drawing.Size(386, 21);
            this.cb_totalType.TabIndex = 13;
            // 
            // la_totalType
            // 
            this.la_totalType.AutoSize = true;
            this.la_totalType.Location = new System.Drawing.Point(6, 103);
            this.la_totalType.Name = "la_totalType";
            this.la_totalType.Size = new System.Drawing.Size(64, 13);
            this.la_totalType.TabIndex = 12;
            this.la_totalType.Text = "Total Mode:";
            // 
            // cb_valueType
            // 
            this.cb_valueType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_valueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_valueType.FormattingEnabled = true;
            this.cb_valueType.Location = new System.Drawing.Point(126, 60);
            this.cb_valueType.Name = "cb_valueType";
            this.cb_valueType.Size = new System.Drawing.Size(386, 21);
            this.cb_valueType.TabIndex = 11;
            // 
            // la_valueType
            // 
            this.la_valueType.AutoSize = true;
            this.la_valueType.Location = new System.Drawing.Point(6, 63);
            this.la_valueType.Name = "la_valueType";
            this.la_valueType.Size = new System.Drawing.Size(64, 13);
            this.la_valueType.TabIndex = 10;
            this.la_valueType.Text = "Value Type:";
            // 
            // cb_repartitionType
            // 
            this.cb_repartitionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_repartitionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_repartitionType.FormattingEnabled = true;
            this.cb_repartitionType.Location = new System.Drawing.Point(126, 24);
            this.cb_repartitionType.Name = "cb_repartitionType";
            this.cb_repartitionType.Size = new System.Drawing.Size(386, 21);
            this.cb_repartitionType.TabIndex = 1;
            this.cb_repartitionType.SelectedIndexChanged += new System.EventHandler(this.cb_repartitionType_SelectedIndexChanged);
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
            // SectorOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gr_sector);
            this.Name = "SectorOptionsControl";
            this.Size = new System.Drawing.Size(531, 173);
            this.gr_sector.ResumeLayout(false);
            this.gr_sector.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
