/*
 * Multiple-choice question that holds the choices, how many a respondent may pick and a scoring
 * mode, then validates, scores and judges keyed answers. Keys map to 1-based choice indexes, and
 * Score and IsGoodAnswer run IsValidAnswer first, so their index - 1 lookups stay inside
 * ListAnswers. When GuessDelay is set, the choices are ignored and only the response time decides
 * validity, score and correctness. Write and Read persist the settings and each AnswerQCM under
 * keys derived from the domain, and Read appends loaded choices to the existing list.
 */
using System;
using System.Collections.Generic;

namespace TelnoRa
{
	[Serializable]
	public class QuestionQCM : Question
	{
		/// <summary>
		/// Ten matches the ten prefixes GetPrefix can produce; these limits are only exposed
		/// through the static accessors below.
		/// </summary>
		const int m_maximumAnswers = 10;
		const int m_maximumAcceptedAnswers = 10;
        /// <summary>
        /// Only the first this-many keys of an answer count in cumulative scoring, in cumulative
        /// IsGoodAnswer and in AnswersCountForChoice, and MaximumScore sums this many of the best
        /// point values.
        /// </summary>
        private int _AcceptedAnswersCount;
        private List<Answer> _ListAnswers;
        private ScoreMethod _ScoreMethod;
        private int _GlobalScore;
        /// <summary>
        /// When true, the question becomes a timing guess judged by GuessedDelay.
        /// </summary>
        private bool _GuessDelay;

        public int AcceptedAnswersCount { get => _AcceptedAnswersCount; set => _AcceptedAnswersCount = value; }
        public List<Answer> ListAnswers { get => _ListAnswers; set => _ListAnswers = value; }
        public ScoreMethod ScoreMethod { get => _ScoreMethod; set => _ScoreMethod = value; }
        public int GlobalScore { get => _GlobalScore; set => _GlobalScore = value; }
        public bool GuessDelay { get => _GuessDelay; set => _GuessDelay = value; }

        ////////////////////////////////////////////////
        // QuestionQCM
        public QuestionQCM()
		{
			Type = QuestionType.QCM;
			// A fresh question allows a single pick, scores cumulatively and has no choices;
			// MakeDefault fills in three.
			AcceptedAnswersCount = 1;
			ListAnswers = new List<Answer>();
			ScoreMethod = ScoreMethod.CUMULATIVE;
			GlobalScore = 0;
            GuessDelay = false;
        }

		////////////////////////////////////////////////
		// TypeLabel
		public override string TypeLabel()
		{
			return Locale.GetString("QuestionQCM_Type");
		}

		////////////////////////////////////////////////
		// MaximumAnswers
		public static int MaximumAnswers()
		{
			return m_maximumAnswers;
		}

		////////////////////////////////////////////////
		// MaximumAcceptedAnswers
		public static int MaximumAcceptedAnswers()
		{
			return m_maximumAcceptedAnswers;
		}

		////////////////////////////////////////////////
		// MakeDefault
		public override void MakeDefault()
		{
			base.MakeDefault();

			AcceptedAnswersCount = 1;
			// Handles both a null list and a filled one, so afterwards the list always holds
			// exactly three choices.
			if (ListAnswers == null)
			{
				ListAnswers = new List<Answer>();
			}
			else
			{
				ListAnswers.Clear();
			}

			// Builds choices with Index 0 to 2, labels ending in 1 to 3, and points 1, 0 and 0, so
			// only the first choice is worth anything.
			for (int i = 0; i < 3; ++i)
			{
				AnswerQCM answer = new AnswerQCM();
				answer.Index = i;
				answer.Label = Locale.GetString("DefaultAnswerLabel") + " " + (i + 1).ToString();
				answer.Points = (i == 0 ? 1 : 0);
				ListAnswers.Add(answer);
			}
		}

		////////////////////////////////////////////////
		// GetPrefix
		public override string GetPrefix(int answerindex)
		{
			// Indexes are 1-based; a value outside 1..10 leaves the text empty, so only the
			// separator, if any, is returned. For example, index 3 with a non-numeric display and
			// DOT gives "C.".
			string text = "";
			switch (answerindex)
			{
				case 1:	text = (DisplayType == DisplayType.NUMERIC) ? "1" : "A"; break;
				case 2: text = (DisplayType == DisplayType.NUMERIC) ? "2" : "B"; break;
				case 3: text = (DisplayType == DisplayType.NUMERIC) ? "3" : "C"; break;
				case 4: text = (DisplayType == DisplayType.NUMERIC) ? "4" : "D"; break;
				case 5: text = (DisplayType == DisplayType.NUMERIC) ? "5" : "E"; break;
				case 6: text = (DisplayType == DisplayType.NUMERIC) ? "6" : "F"; break;
				case 7: text = (DisplayType == DisplayType.NUMERIC) ? "7" : "G"; break;
				case 8: text = (DisplayType == DisplayType.NUMERIC) ? "8" : "H"; break;
				case 9: text = (DisplayType == DisplayType.NUMERIC) ? "9" : "I"; break;
				case 10: text = (DisplayType == DisplayType.NUMERIC) ? "10" : "J"; break;
			}
			switch (SeparatorType)
			{
				case SeparatorType.OFF:
					break;
				case SeparatorType.DOT:
					text += ".";
					break;
				case SeparatorType.PARENTHESIS:
					text += ")";
					break;
				case SeparatorType.SLASH:
					text += "/";
					break;
			}
			return text;
		}

		////////////////////////////////////////////////
		// GenerateRandomAnswer
		public override void GenerateRandomAnswer(Address address, ref string rawString, ref int responseTime)
		{
			// With no choices, the ref arguments are left as the caller passed them.
			if (ListAnswers.Count > 0)
			{
				List<int> tempIndexes = new List<int>();
				// Seeding with the current millisecond means two calls in the same millisecond
				// produce the same picks.
				Random r = new Random(DateTime.UtcNow.Millisecond);
				// Next's upper bound is exclusive, so between 1 and AcceptedAnswersCount choices
				// are picked.
				int count = r.Next(1, AcceptedAnswersCount + 1);
				for (int i = 0; i < count; ++i)
				{
					int index = 0;
					int loop = 0;
					// Redraws up to 11 times to avoid a repeat; if every draw collides, the
					// repeated index is still added.
					do
					{
						index = r.Next(1, ListAnswers.Count+1);
						loop++;
					}
					while (loop <= 10 && tempIndexes.Contains(index));

					tempIndexes.Add(index);
				}

				List<Key> keys = new List<Key>();
				foreach (int i in tempIndexes)
				{
					keys.Add(UserAnswer.IndexToKey(i));
				}
				rawString = UserAnswer.KeysToString(keys, DisplayType);
				// Draws whole seconds from 0 to Options.Timeout and converts them to milliseconds;
				// for example, a Timeout of 30 gives a multiple of 1000 up to 30000.
				responseTime = r.Next(0, Options.Timeout + 1) * 1000;
			}
		}

		////////////////////////////////////////////////
		// GenerateRandomAnswer
		public override void GenerateRandomAnswer(ref UserAnswer answer)
		{
			// Starts from empty and zero, so an answer to a question without choices ends up
			// blanked.
			string rawString = "";
			int responseTime = 0;
			GenerateRandomAnswer(answer.Address, ref rawString, ref responseTime);
			answer.RawString = rawString;
			answer.ResponseTime = responseTime;
		}

		////////////////////////////////////////////////
		// HasAnswers
		public override bool HasAnswers()
		{
			return ListAnswers.Count > 0;
		}

		////////////////////////////////////////////////
		// Answers
		public override List<Answer> Answers()
		{
			return ListAnswers;
		}

		////////////////////////////////////////////////
		// MaximumScore
		public override int MaximumScore()
		{
			// Any ScoreMethod other than the two handled yields 0.
			int ret = 0;
			if (ScoreMethod == ScoreMethod.ALL_OR_NOTHING)
			{
				ret = GlobalScore;
			}
			else if (ScoreMethod == ScoreMethod.CUMULATIVE)
			{
				// Each entry must be an AnswerQCM or the foreach cast throws. For example, points
				// {3, -1, 2, 5} with 2 accepted sort to {5, 3, 2, -1} and give 8.
				List<int> temp = new List<int>();
				foreach (AnswerQCM ansQCM in ListAnswers)
				{
					temp.Add(ansQCM.Points);
				}
				temp.Sort();
				temp.Reverse();
				for (int i = 0; i < AcceptedAnswersCount && i < temp.Count; ++i)
				{
					ret += temp[i];
				}
			}
			return ret;
		}

		////////////////////////////////////////////////
		// HasGoodOrBadAnswers
		public override bool HasGoodOrBadAnswers()
		{
			// A question whose best reachable score is 0 or negative counts as having no right or
			// wrong answers.
			return MaximumScore() > 0;
		}

		////////////////////////////////////////////////
		// SupportsResultType
		public override bool SupportsResultType(ResultType type, int subType = -1)
		{
			// A subType of -1 means any histogram; otherwise only GRADES and unknown repartition
			// types are refused. Result types not listed return false.
			bool ret = false;
			switch(type)
			{
				case ResultType.RESULTTYPE_HISTOGRAM:
					if (subType == -1)
						ret = true;
					else
					{
						switch((HistogramOptions.ERepartitionType)subType)
						{
							case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
							case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER_SORTED:
							case HistogramOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS:
							case HistogramOptions.ERepartitionType.GOOD_ANSWERS:
							case HistogramOptions.ERepartitionType.BAD_ANSWERS:
							case HistogramOptions.ERepartitionType.SCORES:
								ret = true;
								break;
							case HistogramOptions.ERepartitionType.GRADES:
							default:
								ret = false;
								break;
						}
					}
					break;
				case ResultType.RESULTTYPE_PIE:
				case ResultType.RESULTTYPE_REPARTITION:
				case ResultType.RESULTTYPE_RANK:
				case ResultType.RESULTTYPE_PODIUM:
					ret = true;
					break;
			}
			return ret;
		}
		
		////////////////////////////////////////////////
		// IsValidAnswer
		public override bool IsValidAnswer(UserAnswer answer)
		{
            // In guess mode any keys are accepted, even none, because only timing matters.
            if(GuessDelay)
            {
                return true;
            }

            // An empty key list is valid, but a single key mapping outside 1..ListAnswers.Count
            // rejects the whole answer.
            bool ret = true;
			foreach(Key k in answer.Keys)
			{
				int curindex = UserAnswer.KeyToIndex(k);
				if (curindex <= 0 || curindex > ListAnswers.Count)
				{
					ret = false;
					break;
				}
			}
			return ret;
		}

		////////////////////////////////////////////////
		// Score
		public override int Score(UserAnswer answer)
		{
			int ret = 0;
            // Guess mode awards GlobalScore or nothing on timing alone, whatever ScoreMethod says.
            if (GuessDelay)
            {
                if (GuessedDelay(answer))
                {
                    return GlobalScore;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // After validation every key maps inside the list, so the index - 1 lookups below
                // stay in range.
                if (!IsValidAnswer(answer))
                    return 0;

                if (ScoreMethod == ScoreMethod.ALL_OR_NOTHING)
			    {
				    if (IsGoodAnswer(answer))
				    {
					    ret = GlobalScore;
				    }
			    }
			    else if (ScoreMethod == ScoreMethod.CUMULATIVE)
			    {
				    // Correct choices add their points and negative-point choices always subtract.
				    // For example, picking (correct, 3), (wrong, -2) and (wrong, 1) with 3
				    // accepted gives 1.
				    int count = Math.Min(answer.Keys.Count, AcceptedAnswersCount);
				    for (int i = 0; i < count; ++i)
				    {
					    int index = UserAnswer.KeyToIndex(answer.Keys[i]);
					    AnswerQCM ansQcm = (AnswerQCM)ListAnswers[index - 1];
					    if (ansQcm.Correct || ansQcm.Points < 0)
					    {
						    ret += ansQcm.Points;
					    }
				    }
			    }
			    return ret;
            }
		}

		////////////////////////////////////////////////
		// IsGoodAnswer
		public override bool IsGoodAnswer(UserAnswer answer)
		{
			bool ret = false;
            if (GuessDelay)
            {
                return GuessedDelay(answer);
            }

            if (!IsValidAnswer(answer))
				return false;

			if (ScoreMethod == ScoreMethod.ALL_OR_NOTHING)
			{
				// The number of keys must equal the count of choices whose AnswerType is GOOD, and
				// every picked choice must be Correct; an empty answer never counts.
				int count = answer.Keys.Count;
				int shouldCount = 0;
				for (int ind = 0; ind < ListAnswers.Count; ++ind)
				{
					AnswerQCM answerQCM = (AnswerQCM)ListAnswers[ind];
					if (answerQCM.AnswerType() == Answer.EAnswerType.GOOD)
					{
						shouldCount++;
					}
				}
				if (answer.Keys.Count == shouldCount)
				{
					ret = (count > 0);
					for (int ind = 0; ind < count; ++ind)
					{
						int index = UserAnswer.KeyToIndex(answer.Keys[ind]);
						AnswerQCM ansQCM = (AnswerQCM)ListAnswers[index - 1];
						if (!ansQCM.Correct)
						{
							ret = false;
							break;
						}
					}
				}
			}
			else if (ScoreMethod == ScoreMethod.CUMULATIVE)
			{
				// In cumulative mode, one Correct choice among the first AcceptedAnswersCount keys
				// is enough; any other ScoreMethod returns false.
				int count = Math.Min(answer.Keys.Count, AcceptedAnswersCount);
				for (int ind = 0; ind < count; ++ind)
				{
					int index = UserAnswer.KeyToIndex(answer.Keys[ind]);
					AnswerQCM ansQCM = (AnswerQCM)ListAnswers[index - 1];
					if (ansQCM.Correct)
					{
						ret = true;
						break;
					}
				}
			}
			return ret;
		}

		////////////////////////////////////////////////
		// AnswersCount
		public override int AnswersCount(UserAnswer answer)
		{
			// Counts every key, including any beyond AcceptedAnswersCount.
			return answer.Keys.Count;
        }

        ////////////////////////////////////////////////
        // GuessedDelay
        public bool GuessedDelay(UserAnswer answer)
        {
            // The target is 132000 ms with a 6000 ms margin, so response times from 126000 to
            // 138000 ms inclusive count as guessed.
            int targetMs = 2 * 60 * 1000 + 12 * 1000;
            int marginMs = 6 * 1000;
            if(answer.ResponseTime >= (targetMs - marginMs) && answer.ResponseTime <= (targetMs + marginMs))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        ////////////////////////////////////////////////
        // AnswersCountForChoice
        public override int AnswersCountForChoice(UserAnswer answer, int index)
		{
			// IndexOf finds the first occurrence of the key, so the choice counts only if it falls
			// within the first AcceptedAnswersCount keys.
			int ind = answer.Keys.IndexOf(UserAnswer.IndexToKey(index));
			return (ind >= 0 && ind < AcceptedAnswersCount) ? 1 : 0;
		}
		
		////////////////////////////////////////////////
		// Write
		public override void Write(Settings settings, string domain)
		{
			base.Write(settings, domain);

			// These key names must match the ones Read looks up. Each choice goes under domain +
			// "_ANSWER_" + position, for example "Q1_ANSWER_0".
			settings.SetItem(domain, "SCOREMETHOD", (int)ScoreMethod);
			// ANSWERSCOUNT tells Read how many answer sub-domains to load.
			settings.SetItem(domain, "ANSWERSCOUNT", ListAnswers.Count);
			settings.SetItem(domain, "ACCEPTEDANSWERSCOUNT", AcceptedAnswersCount);
			settings.SetItem(domain, "GLOBALSCORE", GlobalScore);
            settings.SetItem(domain, "GUESSDELAY", GuessDelay);
            for (int i = 0; i < ListAnswers.Count; ++i)
			{
				AnswerQCM ansQCM = (AnswerQCM)ListAnswers[i];
				ansQCM.Write(settings, domain + "_ANSWER_" + i.ToString());
			}
		}

		/// <summary>
		/// A key missing from settings leaves the current value unchanged. Loaded choices are
		/// appended rather than replacing the list, and the method returns this.
		/// </summary>
		public QuestionQCM Read(Settings settings, string domain)
		{
			int tempI;
            bool tempB;
			if (settings.GetItem(domain, "SCOREMETHOD", out tempI))
			{
				ScoreMethod = (ScoreMethod)tempI;
			}
			if (settings.GetItem(domain, "ACCEPTEDANSWERSCOUNT", out tempI))
			{
				AcceptedAnswersCount = tempI;
			}
			if (settings.GetItem(domain, "GLOBALSCORE", out tempI))
			{
				GlobalScore = tempI;
			}
			if (settings.GetItem(domain, "ANSWERSCOUNT", out tempI))
			{
				for (int i = 0; i < tempI; ++i)
				{
					AnswerQCM ansQCM = AnswerQCM.Read(settings, domain + "_ANSWER_" + i.ToString());
					ListAnswers.Add(ansQCM);
				}
			}
            if(settings.GetItem(domain, "GUESSDELAY", out tempB))
            {
                GuessDelay = tempB;
            }
            return this;
        }

		////////////////////////////////////////////////
		// Debug
		public override void Debug()
		{
			// Logs the base details, then one " - label" line per choice.
			base.Debug();
			foreach(AnswerQCM answerQCM in ListAnswers)
			{
				Utilities.Trace(" - " + answerQCM.Label);
			}
		}
	}
}
