/*
 * Defines an answer record holding a label and a string value, and an empty serializable question
 * subtype. The answer stores its fields to a Settings object under one domain and restores them
 * from it. Write stores Index, Label and Value under the INDEX, LABEL and VALUE keys, and Read
 * looks up the same keys. The key names in the two methods must stay in step for a saved answer to
 * load back unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TelnoRa
{
    #region Answer
    /// <summary>
    /// QuestionProfile QCManswers class.
    /// </summary>
    [System.Serializable]
    public class AnswerProfile : Answer
    {
        string label;
        string value;

        /// <summary>
        /// QCM Label.
        /// </summary>
        public override string Label { get { return this.label; } set { this.label = value; } }
        /// <summary>
        /// Value.
        /// </summary>
        public string Value { get { return this.value; } set { this.value = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AnswerProfile()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="label">QCM Label.</param>
        /// <param name="value">Value.</param>
        public AnswerProfile(string label, string value)
        {
            this.Label = label;
            this.Value = value;
        }

        /// <summary>
        /// Write to file.
        /// </summary>
        /// <param name="settings">Settings.</param>
        /// <param name="domain">Domain.</param>
        public void Write(Settings settings, string domain)
        {
            // Index comes from the Answer base class. All three keys share the given domain, so
            // answers are kept apart only by the domain string the caller passes in.
            settings.SetItem(domain, "INDEX", this.Index);
            settings.SetItem(domain, "LABEL", this.Label);
            settings.SetItem(domain, "VALUE", this.Value);
        }

        /// <summary>
        /// Read from file.
        /// </summary>
        /// <param name="settings">Settings.</param>
        /// <param name="domain">Domain.</param>
        public static AnswerProfile Read(Settings settings, string domain)
        {
            AnswerProfile answer = new AnswerProfile();
            string s;
            int i;

            // Each key is applied only when GetItem reports it found. A missing key leaves that
            // field as the freshly constructed instance had it.
            if (settings.GetItem(domain, "INDEX", out i))
            {
                answer.Index = i;
            }
            if (settings.GetItem(domain, "LABEL", out s))
            {
                answer.Label = s;
            }
            if (settings.GetItem(domain, "VALUE", out s))
            {
                answer.Value = s;
            }
            return answer;
        }
    }
    #endregion

    #region Question
    /// <summary>
    /// Adds no members over Question, so every field and behaviour is the inherited one.
    /// </summary>
    [System.Serializable]
    class QuestionProfile : Question
    {
        public QuestionProfile()
        {

        }
    }
    #endregion
}
