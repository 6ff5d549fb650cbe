/*
 * Models a rank answer that holds only a label and always reports a neutral answer type. It saves
 * and restores its index and label as INDEX and LABEL keys under one Settings domain.
 */
using System;

namespace TelnoRa
{
    [Serializable]
    public class AnswerRank : Answer
    {
        private string m_label;
        public override string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        public AnswerRank()
        {
        }

        public AnswerRank(string label)
        {
            Label = label;
        }

        public override EAnswerType AnswerType()
        {
            return EAnswerType.NEUTRAL;
        }

        #region PersistenceSave
        public void Write(Settings settings, string domain)
        {
            settings.SetItem(domain, "INDEX", Index);
            settings.SetItem(domain, "LABEL", Label);
        }

        public static AnswerRank Read(Settings settings, string domain)
        {
            AnswerRank a = new AnswerRank();

            string s = "";
            int i = 0;

            // An empty stored INDEX makes the int GetItem return false, so Index keeps its
            // default.
            if (settings.GetItem(domain, "INDEX", out i)) { a.Index = i; }
            if (settings.GetItem(domain, "LABEL", out s)) { a.Label = s; }

            return a;
        }
        #endregion
    }
}
