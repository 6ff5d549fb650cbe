/*
 * Models a question where the respondent must pick answers in a set order. Each AnswerSortedQCM
 * carries the 1-based position it must occupy, and QuestionSortedQCM scores a response
 * all-or-nothing against those positions. A response arrives as a UserAnswer whose Keys map to
 * 1-based answer indexes through UserAnswer.KeyToIndex. IsValidAnswer bounds those indexes by
 * ListAnswers, and Score, IsGoodAnswer and the per-choice counts build on that mapping. Write and
 * Read persist the question and each answer to Settings under the question domain plus an
 * _ANSWER_n suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
    /// <summary>
    /// QuestionSortedQCM QCManswers class.
    /// </summary>
    [System.Serializable]
    public class AnswerSortedQCM : Answer
    {
        string label;
        /// <summary>
        /// 1-based slot this answer must hold in the respondent's sequence. Score compares it with
        /// the key's place in the response plus one.
        /// </summary>
        int correctposition;

        /// <summary>
        /// QCM Label.
        /// </summary>
        public override string Label { get { return this.label; } set { this.label = value; } }
        /// <summary>
        /// Correct Position.
        /// </summary>
        public int CorrectPosition { get { return this.correctposition; } set { this.correctposition = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AnswerSortedQCM()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="label">QCM Label.</param>
        /// <param name="correctposition">Correct Position.</param>
        public AnswerSortedQCM(string label, int correctposition)
        {
            this.Label = label;
            this.CorrectPosition = correctposition;
        }

        /// <summary>
        /// Write to file.
        /// </summary>
        /// <param name="settings">Settings.</param>
        /// <param name="domain">Domain.</param>
        public void Write(Settings settings, string domain)
        {
            // Read below looks up these same three key names, so a rename must be made in both
            // places.
            settings.SetItem(domain, "INDEX", this.Index);
            settings.SetItem(domain, "LABEL", this.Label);
            settings.SetItem(domain, "CORRECTPOSITION", this.CorrectPosition);
        }

        /// <summary>
        /// Read from file.
        /// </summary>
        /// <param name="settings">Settings.</param>
        /// <param name="domain">Domain.</param>
        public static AnswerSortedQCM Read(Settings settings, string domain)
        {
            AnswerSortedQCM answer = new AnswerSortedQCM();
            string s;
            int i;

            // A missing key leaves the default. An absent CORRECTPOSITION stays 0, which no place
            // in Score (always 1 or more) can match, so such an answer can never be part of a
            // full-score response.
            if (settings.GetItem(domain, "INDEX", out i))
            {
                answer.Index = i;
            }
            if (settings.GetItem(domain, "LABEL", out s))
            {
                answer.Label = s;
            }
            if (settings.GetItem(domain, "CORRECTPOSITION", out i))
            {
                answer.CorrectPosition = i;
            }
            return answer;
        }
    }

    /// <summary>
    /// QuestionSortedQCM QCMquestion class.
    /// </summary>
    [System.Serializable]
    public class QuestionSortedQCM : Question
    {
        /// <summary>
        /// Ten is also the highest index GetPrefix can label. These caps are only reported by
        /// MaximumAnswers and MaximumAcceptedAnswers; this class does not apply them to ListAnswers
        /// or AcceptedAnswersCount.
        /// </summary>
        private const int m_maximumAnswers = 10;
        private const int m_maximumAcceptedAnswers = 10;

        /// <summary>
        /// Number of leading keys Score checks. A response with fewer keys scores 0, and keys
        /// beyond this count are ignored.
        /// </summary>
        int acceptedanswerscount;
        /// <summary>
        /// Typed as Answer, but Write, Score and Debug cast entries to AnswerSortedQCM, so an entry
        /// of another type makes those casts throw InvalidCastException.
        /// </summary>
        List<Answer> listanswers;
        /// <summary>
        /// Points granted by Score only when every checked position is right. MaximumScore reports
        /// this value, so a value of 0 makes HasGoodOrBadAnswers false.
        /// </summary>
        int globalscore;

        /// <summary>
        /// Accepted QCM Count.
        /// </summary>
        public int AcceptedAnswersCount { get { return this.acceptedanswerscount; } set { this.acceptedanswerscount = value; } }
        /// <summary>
        /// QCM answers.
        /// </summary>
        public List<Answer> ListAnswers { get { return this.listanswers; } set { this.listanswers = value; } }
        /// <summary>
        /// QCM global score.
        /// </summary>
        public int GlobalScore { get { return this.globalscore; } set { this.globalscore = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public QuestionSortedQCM()
        {
            // The list starts empty and stays so until MakeDefault or Read fills it.
            this.Type = QuestionType.SORTEDQCM;

            this.AcceptedAnswersCount = 1;
            this.ListAnswers = new List<Answer>();
            this.GlobalScore = 0;
        }

        /// <summary>
        /// Type of question (Label).
        /// </summary>
        public override string TypeLabel()
        {
            return Locale.GetString("QuestionSortedQCM_Type");
        }

        /// <summary>
        /// Max of QCM answers allowed.
        /// </summary>
        public static int MaximumAnswers()
        {
            return m_maximumAnswers;
        }

        /// <summary>
        /// Max of accepted QCM answers allowed.
        /// </summary>
        public static int MaximumAcceptedAnswers()
        {
            return m_maximumAcceptedAnswers;
        }

        /// <summary>
        /// Set default values.
        /// </summary>
        public override void MakeDefault()
        {
            // Base defaults are applied first. An existing list is cleared rather than replaced,
            // so other holders of that list object see the new contents.
            base.MakeDefault();

            this.AcceptedAnswersCount = 1;
            if (this.ListAnswers == null)
            {
                this.ListAnswers = new List<Answer>();
            }
            else
            {
                this.ListAnswers.Clear();
            }
            // Seeds three answers whose CorrectPosition follows their order. Index 0 gets position
            // 1 and label suffix 1, and index 2 gets position 3 and suffix 3, so keys chosen in
            // listed order score full marks.
            for (int index = 0; index < 3; index++)
            {
                AnswerSortedQCM answer = new AnswerSortedQCM();
                answer.Index = index;
                answer.Label = Locale.GetString("DefaultAnswerLabel") + " " + (index + 1).ToString();
                answer.CorrectPosition = index + 1;
                this.ListAnswers.Add(answer);
            }
        }

        /// <summary>
        /// Get prefix of answer given its index.
        /// </summary>
        /// <param name="answerindex">Answer index.</param>
        public override string GetPrefix(int answerindex)
        {
            // answerindex is 1-based. With a non-NUMERIC display and PARENTHESIS, index 3 gives
            // "C)"; with NUMERIC and SLASH it gives "3/". Values outside 1 to 10 leave the prefix
            // empty before the separator is added, so index 11 with DOT yields just ".".
            string prefix = "";
            switch (answerindex)
            {
                case 1:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "1" : "A";
                    break;
                case 2:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "2" : "B";
                    break;
                case 3:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "3" : "C";
                    break;
                case 4:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "4" : "D";
                    break;
                case 5:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "5" : "E";
                    break;
                case 6:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "6" : "F";
                    break;
                case 7:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "7" : "G";
                    break;
                case 8:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "8" : "H";
                    break;
                case 9:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "9" : "I";
                    break;
                case 10:
                    prefix = this.DisplayType == DisplayType.NUMERIC ? "10" : "J";
                    break;
            }
            // OFF, and any separator value not listed, adds nothing.
            switch (this.SeparatorType)
            {
                case SeparatorType.OFF:
                    break;
                case SeparatorType.DOT:
                    prefix += ".";
                    break;
                case SeparatorType.PARENTHESIS:
                    prefix += ")";
                    break;
                case SeparatorType.SLASH:
                    prefix += "/";
                    break;
            }
            return prefix;
        }

        /// <summary>
        /// Generate random QCM answer.
        /// </summary>
        public override void GenerateRandomAnswer(Address address, ref string rawString, ref int responseTime)
        {
            // With no answers, rawString and responseTime are left as the caller passed them.
            if (this.ListAnswers.Count > 0)
            {
                List<int> listrandom = new List<int>();
                // The seed is only the current millisecond value, so calls that read the same
                // value produce the same sequence of picks.
                Random rand = new Random(DateTime.UtcNow.Millisecond);
                int r;
                int a;
                int m;
                const int limit = 10;

                // here : + 1 as it can be " 1 answer / 1 "
                int maxanswers = rand.Next(1, this.AcceptedAnswersCount + 1);

                // Because Next's upper bound is exclusive, maxanswers lies between 1 and
                // AcceptedAnswersCount, and each pick lies between 1 and ListAnswers.Count. A
                // repeat is redrawn for up to eleven draws in all, after which the last draw is
                // kept even if already picked. For example, with three accepted answers and four
                // choices, one to three picks of 1 to 4 are made.
                for (a = 0; a < maxanswers; a++)
                {
                    r = 0;
                    m = 0;
                    do
                    {
                        r = rand.Next(1, this.ListAnswers.Count + 1);
                    } while (m++ < limit && listrandom.Contains(r));
                    listrandom.Add(r);
                }

                // The picks are passed to KeysToString in draw order, and that order is what Score
                // compares with CorrectPosition.
                List<Key> listkeys = new List<Key>();
                foreach (int index in listrandom)
                {
                    listkeys.Add(UserAnswer.IndexToKey(index));
                }
                rawString = UserAnswer.KeysToString(listkeys, this.DisplayType);
                // A whole number of seconds from 0 to Options.Timeout inclusive, multiplied by
                // 1000.
                responseTime = rand.Next(0, Options.Timeout + 1) * 1000;
            }
        }

        /// <summary>
        /// Generate random QCM answer.
        /// </summary>
        public override void GenerateRandomAnswer(ref UserAnswer answer)
        {
            // These start values are copied onto the answer unchanged when the list is empty,
            // giving an empty RawString and a ResponseTime of 0.
            string rawString = "";
            int responseTime = 0;

            this.GenerateRandomAnswer(answer.Address, ref rawString, ref responseTime);

            answer.RawString = rawString;
            answer.ResponseTime = responseTime;
        }

        /// <summary>
        /// QCM has answers ?
        /// </summary>
        public override bool HasAnswers()
        {
            return this.ListAnswers.Count > 0;
        }

        /// <summary>
        /// Returns answers.
        /// </summary>
        public override List<Answer> Answers()
        {
            return this.ListAnswers;
        }

        /// <summary>
        /// Maximum score for this question.
        /// </summary>
        public override int MaximumScore()
        {
            return this.GlobalScore;
        }

        /// <summary>
        /// Question has good or bad answers ? (As opposed to opinion answers)
        /// </summary>
        public override bool HasGoodOrBadAnswers()
        {
            return this.MaximumScore() > 0;
        }

        /// <summary>
        /// Check for result type support.
        /// </summary>
        public override bool SupportsResultType(ResultType type, int subType = -1)
        {
            // A subType of -1 asks only whether histograms are supported at all. Any other value
            // is cast to a repartition type, and only GRADES and values not listed are refused.
            // Result types not listed here return false.
            bool support = false;
            switch (type)
            {
                case ResultType.RESULTTYPE_HISTOGRAM:
                    if (subType == -1)
                    {
                        support = true;
                        break;
                    }
                    switch ((HistogramOptions.ERepartitionType)subType)
                    {
                        case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
                        case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER_SORTED:
                        case HistogramOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS:
                        case HistogramOptions.ERepartitionType.GOOD_ANSWERS:
                        case HistogramOptions.ERepartitionType.BAD_ANSWERS:
                        case HistogramOptions.ERepartitionType.SCORES:
                            support = true;
                            break;
                        case HistogramOptions.ERepartitionType.GRADES:
                        default:
                            support = false;
                            break;
                    }
                    break;
                case ResultType.RESULTTYPE_PIE:
                case ResultType.RESULTTYPE_REPARTITION:
                case ResultType.RESULTTYPE_RANK:
                case ResultType.RESULTTYPE_PODIUM:
                    support = true;
                    break;
            }
            return support;
        }

        /// <summary>
        /// Is answer valid ?
        /// </summary>
        /// <param name="answer">Answer.</param>
        public override bool IsValidAnswer(UserAnswer answer)
        {
            // Valid indexes ?
            bool validindexes = true;
            // Every key must map to a 1-based index within ListAnswers, so with three answers an
            // index of 0 or 4 fails. An empty key list counts as valid.
            foreach (Key key in answer.Keys)
            {
                int index = UserAnswer.KeyToIndex(key);
                if (index <= 0 || index > this.ListAnswers.Count)
                {
                    validindexes = false;
                    break;
                }
            }
            return validindexes;
        }

        /// <summary>
        /// Return score given an answer.
        /// </summary>
        /// <param name="answer">The answer.</param>
        public override int Score(UserAnswer answer)
        {
            // Stays true only if every checked key lands on an answer whose CorrectPosition equals
            // that key's 1-based place.
            bool allgood = true;

            // Check if valid or if all good
            if (!this.IsValidAnswer(answer))
                return 0;

            // Compute score
            int min = Math.Min(answer.Keys.Count, this.AcceptedAnswersCount);
            // An empty response, or an AcceptedAnswersCount of 0, scores 0.
            if (min == 0)
                return 0;

            // Reached only when the response has fewer keys than AcceptedAnswersCount.
            if (min != this.AcceptedAnswersCount)
                return 0;

            // With AcceptedAnswersCount 2 and keys for indexes 3 then 1, answer 3 needs
            // CorrectPosition 1 and answer 1 needs CorrectPosition 2 to earn GlobalScore. Indexing
            // with index - 1 stays in range because IsValidAnswer has already bounded every index
            // to 1 through Count.
            for (int i = 0; i < min; i++)
            {
                int index = UserAnswer.KeyToIndex(answer.Keys[i]);
                AnswerSortedQCM answerq = (AnswerSortedQCM)(this.ListAnswers[index - 1]);
                if ((i + 1) != answerq.CorrectPosition)
                {
                    allgood = false;
                    break;
                }
            }
            return allgood ? this.GlobalScore : 0;
        }

        /// <summary>
        /// Is the given answer a good one ?
        /// </summary>
        /// <param name="answer">Answer.</param>
        public override bool IsGoodAnswer(UserAnswer answer)
        {
            // Check if valid or if good at all
            if (!this.IsValidAnswer(answer))
                return false;

            // Score repeats the validity check. An answer is good only when it earns a positive
            // score, so with GlobalScore 0 no answer is good.
            return this.Score(answer) > 0;
        }

        /// <summary>
        /// How many answers did the user give to the question.
        /// </summary>
        /// <param name="answer">Answer given.</param>
        public override int AnswersCount(UserAnswer answer)
        {
            // Counts every key, including any past AcceptedAnswersCount that Score ignores.
            return answer.Keys.Count;
        }

        /// <summary>
        /// How many times did the user click on the given answer for the question.
        /// </summary>
        /// <param name="answer">Answer given.</param>
        /// <param name="index">Answer index.</param>
        public override int AnswersCountForChoice(UserAnswer answer, int index)
        {
            // Returns 1 only when the choice first appears within the leading AcceptedAnswersCount
            // keys, the part Score inspects. With two accepted and keys for 4, 1, 2, choice 1
            // gives 1, and choice 2 gives 0 because it sits at position 2.
            int position = answer.Keys.IndexOf(UserAnswer.IndexToKey(index));
            return (position < 0 || position >= this.AcceptedAnswersCount) ? 0 : 1;
        }

        /// <summary>
        /// Write Question to file.
        /// </summary>
        /// <param name="settings">Settings.</param>
        /// <param name="domain">Domain.</param>
        public override void Write(Settings settings, string domain)
        {
            // ANSWERSCOUNT tells Read how many _ANSWER_n domains to load. Here n is the list
            // position, not Answer.Index.
            base.Write(settings, domain);

            settings.SetItem(domain, "ANSWERSCOUNT", this.ListAnswers.Count);
            settings.SetItem(domain, "ACCEPTEDANSWERSCOUNT", this.AcceptedAnswersCount);
            settings.SetItem(domain, "GLOBALSCORE", this.GlobalScore);

            for (int index = 0; index < this.ListAnswers.Count; index++)
            {
                AnswerSortedQCM answer = (AnswerSortedQCM)(this.ListAnswers[index]);
                answer.Write(settings, domain + "_ANSWER_" + index.ToString());
            }
        }

        /// <summary>
        /// Read Question from file.
        /// </summary>
        /// <param name="settings">Settings.</param>
        /// <param name="domain">Domain.</param>
        public QuestionSortedQCM Read(Settings settings, string domain)
        {
            // Fills this instance in place and returns it. Answers are appended, so any answers
            // already in ListAnswers stay ahead of the loaded ones.
            int i;

            if (settings.GetItem(domain, "ACCEPTEDANSWERSCOUNT", out i))
            {
                this.AcceptedAnswersCount = i;
            }
            if (settings.GetItem(domain, "GLOBALSCORE", out i))
            {
                this.GlobalScore = i;
            }

            int count;
            // Without ANSWERSCOUNT, or with a count of 0 or less, no answers are loaded.
            if (settings.GetItem(domain, "ANSWERSCOUNT", out count))
            {
                for (int index = 0; index < count; index++)
                {
                    AnswerSortedQCM answer = AnswerSortedQCM.Read(settings, domain + "_ANSWER_" + index.ToString());
                    this.ListAnswers.Add(answer);
                }
            }
            return this;
        }

        /// <summary>
        /// Debug trace.
        /// </summary>
        public override void Debug()
        {
            // Adds one trace line per answer label after the base trace.
            base.Debug();
            foreach (AnswerSortedQCM answer in this.ListAnswers)
            {
                Utilities.Trace(" - " + answer.Label);
            }
        }
    }
}
