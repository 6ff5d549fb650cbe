/*
 * Defines a ranking question, where a voter orders some of the answers. It keeps its own answer
 * list, scores nothing and has no good or bad answer, and treats a reply as valid when every key
 * names an existing answer. For result charts, each answer's weight comes from its position in the
 * voter's key order. Random replies for simulations are drawn from the same list. Write and Read
 * store the answer count followed by each answer under a numbered sub-domain.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;



namespace TelnoRa
{   
	[Serializable()]
	public class QuestionRank : Question
	{
        private const int m_maximumAnswers = 10;
        private const int m_maximumAcceptedAnswers = 10;
      

    /// <summary>
    /// The list is created here because Read appends to it and HasAnswers counts it.
    /// </summary>
    public QuestionRank()
        {
            Type = QuestionType.RANK;
            ListAnswers = new List<Answer>();
        }

        public override string TypeLabel()
        {
            return Locale.GetString("QuestionRank_Type");
        }
        /// <summary>
        /// Both limits report ten; the accepted limit is taken from MaximumAnswers.
        /// </summary>
        public static int MaximumAnswers() { return m_maximumAnswers; }
        public static int MaximumAcceptedAnswers() { return MaximumAnswers(); }

        /// <summary>
        /// Replaces any existing answers with three default rank answers, indexes 0 to 2 and labels
        /// ending in 1 to 3.
        /// </summary>
        public override void MakeDefault()
        {
            base.MakeDefault();
            
            if (ListAnswers == null)
            {
                ListAnswers = new List<Answer>();
            }
            else
            {
                ListAnswers.Clear();
            }
            for (int i = 0; i < 3; i++)
            {

                AnswerRank tempAnswer = new AnswerRank();
                tempAnswer.Index = i;
                tempAnswer.Label = Locale.GetString("DefaultAnswerLabel") + " " + (i + 1);
                this.ListAnswers.Add(tempAnswer);
            }
        }

        /// <summary>
        /// Maps a 1-based answer index to a digit in NUMERIC display or to a letter otherwise, then
        /// appends the separator. Index 3, letters, DOT gives "C."; an index outside 1 to 10 gives
        /// only the separator, e.g. ".".
        /// </summary>
        public override string GetPrefix(int answerindex)
        {
            string prefix = "";
            switch (answerindex)
            {
                case 1: prefix = (DisplayType == DisplayType.NUMERIC) ? "1" : "A"; break;
                case 2: prefix = (DisplayType == DisplayType.NUMERIC) ? "2" : "B"; break;
                case 3: prefix = (DisplayType == DisplayType.NUMERIC) ? "3" : "C"; break;
                case 4: prefix = (DisplayType == DisplayType.NUMERIC) ? "4" : "D"; break;
                case 5: prefix = (DisplayType == DisplayType.NUMERIC) ? "5" : "E"; break;
                case 6: prefix = (DisplayType == DisplayType.NUMERIC) ? "6" : "F"; break;
                case 7: prefix = (DisplayType == DisplayType.NUMERIC) ? "7" : "G"; break;
                case 8: prefix = (DisplayType == DisplayType.NUMERIC) ? "8" : "H"; break;
                case 9: prefix = (DisplayType == DisplayType.NUMERIC) ? "9" : "I"; break;
                case 10: prefix = (DisplayType == DisplayType.NUMERIC) ? "10" : "J"; break;
                default: break;
            }
            switch (SeparatorType)
            {
                case SeparatorType.OFF: break;
                case SeparatorType.DOT: prefix += "."; break;
                case SeparatorType.PARENTHESIS: prefix += ")"; break;
                case SeparatorType.SLASH: prefix += @"/"; break;
                default: break;
            }
            return prefix;
        }

        /// <summary>
        /// Draws how many choices to make (1 to the answer count), then each choice in 1 to the
        /// count, converts them to keys and writes them as the raw string for the display type.
        /// With an empty list, rawString and responseTime keep the values passed in.
        /// </summary>
        public override void GenerateRandomAnswer(Address address, ref String rawString, ref int responseTime)
        {
            if (ListAnswers.Count > 0)
            {
                // Generate a random rank
                List<int> choices = new List<int>();
                
                System.Random rd = new System.Random(DateTime.UtcNow.Millisecond);

                int answerToAdd = rd.Next(1, ListAnswers.Count + 1);
                for (int i = 0; i < answerToAdd; i++)
                {
                    int choice = 0;
                    //Avoid choices already taken, with a limited number of retries
                    int j = 0;
                    // A choice is redrawn while it is already taken, for at most eleven draws; if
                    // every draw hits a taken value, the repeat is added.
                    do
                    {
                     
                        choice = rd.Next(1, ListAnswers.Count + 1);
                    } while (j++ < 10 && choices.Contains(choice));
                    choices.Add(choice);
                }
                List<Key> keys = new List<Key>();
                foreach (int i in choices) keys.Add(UserAnswer.IndexToKey(i));
                rawString = UserAnswer.KeysToString(keys, DisplayType);

                // Whole seconds from 0 to Timeout, stored in milliseconds: a Timeout of 20 gives
                // 0, 1000 and so on up to 20000.
                responseTime = rd.Next(0, Options.Timeout + 1) * 1000;
                
            }
        }
        
        /// <summary>
        /// Fills the given answer's raw string and response time through the overload above.
        /// </summary>
        public override void GenerateRandomAnswer(ref UserAnswer answer)
        {
            string rawString = "";
            int responseTime = 0;
            GenerateRandomAnswer(answer.Address, ref rawString, ref responseTime);
            answer.RawString = rawString;
            answer.ResponseTime = responseTime;            
        }

        public override bool HasAnswers()
        {
            return ListAnswers.Count > 0;
        }
        private List<Answer> _ListAnswers;
#pragma warning disable 109
        /// <summary>
        /// Backed by _ListAnswers; every member of this class, including the constructor, reads and
        /// writes through this property.
        /// </summary>
        new public List<Answer> ListAnswers
        {
            get { return _ListAnswers; }
            set { _ListAnswers = value; }
        }

        public override List<Answer> Answers()
        {
            return ListAnswers;
        }

        /// <summary>
        /// Ranking has no correct answer, so the maximum is 0, which in turn makes
        /// HasGoodOrBadAnswers false.
        /// </summary>
        public override int MaximumScore()
        {
            return 0;
        }

        public override bool HasGoodOrBadAnswers()
        {
            return MaximumScore() > 0;
        }

        /// <summary>
        /// Histograms are supported with no subtype (-1) or with one of the three listed
        /// repartition kinds; repartition, rank and podium results are always supported; any other
        /// type is not.
        /// </summary>
        public override bool SupportsResultType(ResultType type, int subType = -1)
        {           
            bool valid = false;
            switch (type)
            {
                case ResultType.RESULTTYPE_HISTOGRAM:
               
                if (subType != -1)
                {
                    switch ((HistogramOptions.ERepartitionType)subType)
                    {
                        case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
                        case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER_SORTED:
                        case HistogramOptions.ERepartitionType.SCORES:
                            {
                                valid = true;
                                break;
                            }
                        default:
                            valid = false;
                            break;
                    }
                }
                else
                   valid = true;
                break;
                    
                case ResultType.RESULTTYPE_REPARTITION:
                case ResultType.RESULTTYPE_RANK:
                case ResultType.RESULTTYPE_PODIUM:
                    valid = true;
                    break;
                   
                default:
                    break;
            }
            return valid;
        }


        /// <summary>
        /// Every key must map to an index from 1 to the answer count; an answer with no keys is
        /// valid.
        /// </summary>
        public override bool IsValidAnswer(UserAnswer answer)
        {
            bool isValid = true;
            foreach (Key k in answer.Keys)
            {
                int index = UserAnswer.KeyToIndex(k);
                if (index <= 0 || index > ListAnswers.Count)
                {
                    isValid = false;
                    break;
                }

            }

            return isValid;
        }
        public override int Score(UserAnswer answer)
        {
            return 0;
        }

        public override bool IsGoodAnswer(UserAnswer answer)
        {
            return false;
        }

        /// <summary>
        /// The number of answers placed in the ranking is the number of keys given.
        /// </summary>
        public override int AnswersCount(UserAnswer answer)
        {
            return answer.Keys.Count;
        }

        /// <summary>
        /// Weights a choice by its position in the key list. With 3 answers and keys for 2, 1, 3,
        /// choice 2 (position 0) gives 3, choice 1 gives 2 and choice 3 gives 1. A choice that is
        /// absent, or sits at or past the answer count, gives 0.
        /// </summary>
        public override int AnswersCountForChoice(UserAnswer answer, int index)
        {
            int rank = answer.Keys.IndexOf(UserAnswer.IndexToKey(index));
            return (rank >= 0 && rank < ListAnswers.Count) ? ListAnswers.Count - rank : 0;
        }


        /// <summary>
        /// Writes ANSWERSCOUNT and then each answer under domain_ANSWER_i; every entry must be an
        /// AnswerRank or the cast throws.
        /// </summary>
        public override void Write(Settings settings, String domain)
        {
            base.Write(settings, domain);
            settings.SetItem(domain, "ANSWERSCOUNT", ListAnswers.Count);
            for (int i = 0; i < ListAnswers.Count; i++)
            {
                AnswerRank a = (AnswerRank)ListAnswers[i];
                a.Write(settings, domain + "_ANSWER_" + i.ToString());
            }
            
        }

        

        /// <summary>
        /// Appends the stored answers to ListAnswers and returns this; when ANSWERSCOUNT is absent
        /// the list is left unchanged.
        /// </summary>
        public QuestionRank Read(Settings settings, String domain)
        {
            
            int count;
            if (settings.GetItem(domain, "ANSWERSCOUNT", out count))
            {
                for (int i = 0; i < count; i++)
                {
                    AnswerRank a = AnswerRank.Read(settings, domain + "_ANSWER_" + i.ToString());
                    ListAnswers.Add(a);
                }
            }
            return this;
        }
#pragma warning restore 109
        /// <summary>
        /// Traces each answer's label after the base output; the loop also requires every entry to
        /// be an AnswerRank.
        /// </summary>
        public override void Debug()
        {
            base.Debug();
            foreach (AnswerRank a in ListAnswers)
            {
                Utilities.Trace(" - " + a.Label);
            }            
        }
      
      

        
	}
}
