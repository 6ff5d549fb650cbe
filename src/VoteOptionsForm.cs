/*
 * A dialog that edits a Question's Options. The constructor copies the current option values into
 * the controls, and the Validate click handler writes the control values back into that same
 * Options object. Cancel skips the handler, so the options stay unchanged. The combo boxes get
 * their items in a fixed order, so the index mappings in Populate and bt_validate_Click must be
 * kept in step.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa {
    public partial class VoteOptionsForm : Form {

        public Question Question { get; set; }

        /// <summary>
        /// The order matters. InitializeComponent creates the controls that the next calls touch,
        /// and Question must be assigned before Populate, which dereferences it.
        /// </summary>
        public VoteOptionsForm(Question question) {
            InitializeComponent();
            SetLocalizedStrings();
            this.Question = question;
            Populate();
        }

        private void SetLocalizedStrings() {
            this.Text = Locale.GetString("VoteOptionsForm_Title");
            this.la_displayMessage.Text = Locale.GetString("VoteOptionsForm_Message");
            this.la_counterType.Text = Locale.GetString("VoteOptionsForm_CounterType");
            this.ch_startVote.Text = Locale.GetString("VoteOptionsForm_StartVoteAutomatically");
            this.ch_endVoteAtTimeout.Text = Locale.GetString("VoteOptionsForm_EndVoteAtTimeout");
            this.ch_timeout.Text = Locale.GetString("VoteOptionsForm_Timeout");
            this.ch_voteIndicator.Text = Locale.GetString("VoteOptionsForm_VoteIndicator");
            this.bt_validate.Text = Locale.GetString("Validate");
            this.bt_cancel.Text = Locale.GetString("Cancel");
        }

        /// <summary>
        /// Fills the combo boxes and then selects the entry matching the stored option. Any
        /// unlisted CounterType falls back to index 0 (Off).
        /// </summary>
        private void Populate() {
            this.st_message.Text = this.Question.Options.DisplayMessage;
            this.cb_counterType.Items.Add(Locale.GetString("VoteOptionsForm_CounterType_Off"));
            this.cb_counterType.Items.Add(Locale.GetString("VoteOptionsForm_CounterType_Votes"));
            this.cb_counterType.Items.Add(Locale.GetString("VoteOptionsForm_CounterType_Answers"));
            this.cb_counterType.Items.Add(Locale.GetString("VoteOptionsForm_CounterType_Votes_Weight"));
            // Each case index matches the position of the item added above. For example,
            // VOTES_WEIGHT selects index 3, the fourth item added.
            switch(this.Question.Options.CounterType) {
                case CounterType.OFF :
                    this.cb_counterType.SelectedIndex = 0;
                    break;
                case CounterType.VOTES :
                    this.cb_counterType.SelectedIndex = 1;
                    break;
                case CounterType.ANSWERS :
                    this.cb_counterType.SelectedIndex = 2;
                    break;
                case CounterType.VOTES_WEIGHT :
                    this.cb_counterType.SelectedIndex = 3;
                    break;
                default:
                    this.cb_counterType.SelectedIndex = 0;
                    break;
            }
            // The spinner is enabled only when a timeout exists. Its value is copied only in that
            // case; otherwise it keeps its designer default. The stored timeout must lie within
            // the spinner's range (maximum 10000), or setting Value throws.
            this.ch_timeout.Checked = this.Question.HasTimeout();
            this.num_timeout.Enabled = this.Question.HasTimeout();
            if (this.Question.HasTimeout()) {
                this.num_timeout.Value = this.Question.Options.Timeout;
            }

            this.cb_timerLayout.Items.Add(Locale.GetString("VoteOptionsForm_TimerLayout_Vertical"));
            this.cb_timerLayout.Items.Add(Locale.GetString("VoteOptionsForm_TimerLayout_Horizontal"));
            // This switch has no default. An unlisted layout leaves SelectedIndex at -1, which
            // bt_validate_Click saves as VERTICAL.
            switch(this.Question.Options.TimerLayout) {
                case TimerLayout.VERTICAL:
                    this.cb_timerLayout.SelectedIndex = 0;
                    break;
                case TimerLayout.HORIZONTAL:
                    this.cb_timerLayout.SelectedIndex = 1;
                    break;
            }
            this.ch_startVote.Checked = this.Question.Options.StartVoteAutomatically;
            this.ch_endVoteAtTimeout.Checked = this.Question.Options.EndVoteAtTimeout;
            this.ch_voteIndicator.Checked = this.Question.Options.VoteIndicator;
        }

        /// <summary>
        /// Keeps the spinner usable only while the timeout box is ticked.
        /// </summary>
        private void ch_timeout_CheckedChanged(object sender, EventArgs e) {
            this.num_timeout.Enabled = this.ch_timeout.Checked;
        }

        /// <summary>
        /// Runs before the OK DialogResult closes the form. It changes the Options object in place
        /// rather than returning a copy.
        /// </summary>
        private void bt_validate_Click(object sender, EventArgs e) {
            this.Question.Options.DisplayMessage = this.st_message.Text;
            switch (this.cb_counterType.SelectedIndex) {
                case 0:
                    this.Question.Options.CounterType = CounterType.OFF;
                    break;
                case 1:
                    this.Question.Options.CounterType = CounterType.VOTES;
                    break;
                case 2:
                    this.Question.Options.CounterType = CounterType.ANSWERS;
                    break;
                case 3:
                    this.Question.Options.CounterType = CounterType.VOTES_WEIGHT;
                    break;
                default:
                    this.Question.Options.CounterType = CounterType.OFF;
                    break;
            }

            switch (this.cb_timerLayout.SelectedIndex) {
                case 0:
                    this.Question.Options.TimerLayout = TimerLayout.VERTICAL;
                    break;
                case 1:
                    this.Question.Options.TimerLayout = TimerLayout.HORIZONTAL;
                    break;
                default:
                    this.Question.Options.TimerLayout = TimerLayout.VERTICAL;
                    break;
            }

            // The decimal cast to int drops any fraction. An unticked box stores 0 whatever the
            // spinner shows, so 30 in the spinner with the box unticked saves 0.
            this.Question.Options.Timeout = (int)(this.ch_timeout.Checked ? this.num_timeout.Value : 0);
            this.Question.Options.StartVoteAutomatically = this.ch_startVote.Checked;
            this.Question.Options.EndVoteAtTimeout = this.ch_endVoteAtTimeout.Checked;
            this.Question.Options.VoteIndicator = this.ch_voteIndicator.Checked;
        }
    }
}
