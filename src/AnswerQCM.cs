/*
 * A serializable multiple-choice answer with a label and a point value, which reports itself good
 * or bad from those points and is saved to or loaded from a Settings domain under fixed keys.
 */
using System;

namespace TelnoRa
{
    [Serializable]
    public class AnswerQCM : Answer
    {
        private string mLabel;
        public override string Label
        {
            get { return mLabel; }
            set { mLabel = value; }
        }

        private int points;
        public int Points
        {
            get { return points; }
            set { points = value; }
        }

        /// <summary>
        /// The value comes only from Points: more than zero points means correct. The setter
        /// ignores its value, so assigning Correct changes nothing.
        /// </summary>
        public bool Correct /* Deprecated (but needed for old Tablette version */
        {
            get { return Points > 0; }
            set { }
        }

        public AnswerQCM() : base() {}

        public AnswerQCM(string label, bool correct, int points)
        {
            Label = label;
            Correct = correct;
            Points = points;
        }

        public override EAnswerType AnswerType()
        {
            // For example, Points of 2 gives GOOD, while 0 or -1 gives BAD.
            return Correct ? EAnswerType.GOOD : EAnswerType.BAD;
        }

        public void Write(Settings settings, string domain)
        {
            settings.SetItem(domain, "INDEX", Index);
            settings.SetItem(domain, "LABEL", Label);
            settings.SetItem(domain, "POINTS", Points);
            settings.SetItem(domain, "CORRECT", Correct); /* Deprecated */
        }

        /// <summary>
        /// Each key missing from the domain leaves that member at the default of a new AnswerQCM.
        /// Reading CORRECT has no effect, because its setter ignores the value.
        /// </summary>
        public static AnswerQCM Read(Settings settings, string domain)
        {
            AnswerQCM answer = new AnswerQCM();
            string label;
            int index, points;
            bool correct;
            if (settings.GetItem(domain, "INDEX", out index))
            {
                answer.Index = index;
            }
            if (settings.GetItem(domain, "LABEL", out label))
            {
                answer.Label = label;
            }
            if (settings.GetItem(domain, "POINTS", out points))
            {
                answer.Points = points;
            }
            if (settings.GetItem(domain, "CORRECT", out correct))
            {
                answer.Correct = correct;
            }
            return answer;
        }
    }
}
