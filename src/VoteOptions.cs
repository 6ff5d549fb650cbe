/*
 * Serializable set of vote settings. The constructor sets the defaults: a VOTES counter shown as
 * DONE, no vote indicator, Timeout 30, a vertical timer, no automatic start, no end at timeout,
 * votes hidden and not secret.
 */
namespace TelnoRa
{
    using System;

    [Serializable()]
    public class VoteOptions
    {
        public CounterType CounterType { get; set; }
        public CounterDisplayType CounterDisplayType { get; set;  }
        public bool VoteIndicator { get; set; }
        public int Timeout { get; set; }
        public TimerLayout TimerLayout { get; set; }
        public bool StartVoteAutomatically { get; set; }
        public bool EndVoteAtTimeout { get; set;  }
        public string DisplayMessage { get; set; }
        public bool Secret { get; set; }
        public bool ShowVotes { get; set; }

        public VoteOptions()
        {
            this.CounterType = CounterType.VOTES;
            this.VoteIndicator = false;
            this.CounterDisplayType = CounterDisplayType.DONE;
            this.Timeout = 30;
            this.TimerLayout = TimerLayout.VERTICAL;
            this.StartVoteAutomatically = false;
            this.EndVoteAtTimeout = false;
            // The default message is looked up in Locale when the object is built, so it keeps the
            // language that was current at that moment.
            this.DisplayMessage = Locale.GetString("QuestionOption_DisplayMessage");
            this.ShowVotes = false;
            this.Secret = false;
        }
    }
}
