/*
 * Defines serializable question and result-option models and stores them in a Settings object
 * under a domain key. ResultOptions.Read and Question.Read both work as factories. Each reads an
 * integer TYPE, builds the matching subclass, then calls that subclass's own non-virtual Read to
 * load its extra keys and return itself. Write runs the other way: every override calls base.Write
 * first, so TYPE and the shared keys are always stored. Question holds the shared fields and
 * neutral virtual answers (false, 0, null) that subclasses replace. QuestionBet is a question
 * whose answer is a bet from 1 to MaxBetValue on another question, found by id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SourceGrid;
using System.Windows.Forms;

namespace TelnoRa
{
	/// <summary>
	/// Options for a ranking result: which places to show (defaults 1 to 5), whether to show
	/// response time, and whether users or groups are ranked.
	/// </summary>
	[Serializable()]
	public class RankOptions : ResultOptions
	{
		/// <summary>
		/// No check in the shown code keeps RangeFrom at or below RangeTo.
		/// </summary>
		private int rangeFrom;
		public int RangeFrom
		{
			get { return rangeFrom; }
			set { rangeFrom = value; }
		}
		private int rangeTo;
		public int RangeTo
		{
			get { return rangeTo; }
			set { rangeTo = value; }
		}
		private bool showResponseTime;
		public bool ShowResponseTime
		{
			get { return showResponseTime; }
			set { showResponseTime = value; }
		}
		/// <summary>
		/// Stored as its integer under RANKTYPE, so member order matters: USERS is 0 and GROUPS is
		/// 1.
		/// </summary>
		public enum ERankType
		{
			USERS,
			GROUPS
		}
		private ERankType rankType;
		public ERankType RankType
		{
			get { return rankType; }
			set { rankType = value; }
		}

		public RankOptions()
			: base()
		{
			// Replaces the HISTOGRAM type set by the base constructor, so the second switch in
			// ResultOptions.Read dispatches to the Read below.
			ResultType = ResultType.RESULTTYPE_RANK;
			RankType = ERankType.USERS;
			RangeFrom = 1;
			RangeTo = 5;
			ShowResponseTime = true;
		}

		public override object Clone()
		{
			Utilities.Trace("RankOptions::Clone()");
			// Every field here is a value type, so the MemberwiseClone copy shares no state with
			// the source.
			RankOptions clone = (RankOptions)base.MemberwiseClone();
			clone.RangeFrom = RangeFrom;
			clone.RangeTo = RangeTo;
			clone.ShowResponseTime = ShowResponseTime;
			clone.RankType = RankType;
			return clone;
		}

		public override string DefaultLabel()
		{
			return Locale.GetString("ResultOption_Rank"); // locale
		}

		/// <summary>
		/// Hides the static factory. ResultOptions.Read calls it on a freshly built instance, so
		/// any missing key keeps the constructor default, e.g. RangeTo stays 5. It returns this so
		/// the factory can assign the result.
		/// </summary>
		public new ResultOptions Read(Settings settings, string domain)
		{
			int intval;
			if (settings.GetItem(domain, "RANGEFROM", out intval))
			{
				RangeFrom = intval;
			}
			if (settings.GetItem(domain, "RANGETO", out intval))
			{
				RangeTo = intval;
			}
			bool boolval;
			if (settings.GetItem(domain, "SHOWRESPONSETIME", out boolval))
			{
				ShowResponseTime = boolval;
			}
			if (settings.GetItem(domain, "RANKTYPE", out intval))
			{
				// The stored integer is cast without a range check. An unknown value becomes an
				// unnamed ERankType.
				RankType = (ERankType)intval;
			}
			return this;
		}

		public override void Write(Settings settings, string domain)
		{
			// The base call stores TYPE, which ResultOptions.Read needs to rebuild a RankOptions.
			base.Write(settings, domain);

			settings.SetItem(domain, "RANGEFROM", RangeFrom);
			settings.SetItem(domain, "RANGETO", RangeTo);
			settings.SetItem(domain, "SHOWRESPONSETIME", ShowResponseTime);
			settings.SetItem(domain, "RANKTYPE", (int)RankType);
		}
	}

	/// <summary>
	/// Base for all result display options. It stores only the result type and clones shallowly.
	/// </summary>
	[Serializable()]
	public class ResultOptions : ICloneable
	{
		private ResultType resultType;
		public ResultType ResultType
		{
			get { return resultType; }
			set { resultType = value; }
		}

		public ResultOptions()
		{
			ResultType = ResultType.RESULTTYPE_HISTOGRAM;
		}

		public virtual object Clone()
		{
			Utilities.Trace("ResultOptions::Clone()");
			ResultOptions clone = (ResultOptions)base.MemberwiseClone();
			return clone;
		}

		/// <summary>
		/// Subclasses return a localized label. The base returns an empty string.
		/// </summary>
		public virtual string DefaultLabel()
		{
			return "";
		}

		/// <summary>
		/// Two-stage factory. A missing TYPE key or an unlisted type gives null. Otherwise it
		/// returns a new subclass instance filled from the domain's keys.
		/// </summary>
		public static ResultOptions Read(Settings settings, string domain)
		{
			int type;
			ResultOptions op = null;
			if (settings.GetItem(domain, "TYPE", out type))
			{
				switch ((ResultType)type)
				{
					case ResultType.RESULTTYPE_HISTOGRAM:
						op = new HistogramOptions();
						break;
					case ResultType.RESULTTYPE_PIE:
						op = new SectorOptions();
						break;
					case ResultType.RESULTTYPE_ASSEMBLY:
						op = new AssemblyOptions();
						break;
					case ResultType.RESULTTYPE_RANK:
						op = new RankOptions();
						break;
					case ResultType.RESULTTYPE_PODIUM:
						op = new PodiumOptions();
						break;
					default:
						Utilities.Trace("Unknown Result Type");
						break;
				}
			}
			if (op != null)
			{
				// Assembly options have no case here. They come back with constructor defaults
				// after an "Unknown Result Type" trace.
				switch (op.ResultType)
				{
					case ResultType.RESULTTYPE_HISTOGRAM:
						op = ((HistogramOptions)op).Read(settings, domain);
						break;
					case ResultType.RESULTTYPE_PIE:
						op = ((SectorOptions)op).Read(settings, domain);
						break;
					case ResultType.RESULTTYPE_RANK:
						op = ((RankOptions)op).Read(settings, domain);
						break;
					case ResultType.RESULTTYPE_PODIUM:
						op = ((PodiumOptions)op).Read(settings, domain);
						break;
					default:
						Utilities.Trace("Unknown Result Type");
						break;
				}
			}
			return op;
		}

		/// <summary>
		/// The first step of every override. Subclasses add their own keys after it.
		/// </summary>
		public virtual void Write(Settings settings, string domain)
		{   // Write with specialized types
			settings.SetItem(domain, "TYPE", (int)ResultType);
		}
	}

	/// <summary>
	/// Common data for one question on a slide: id, type, label, display and prefix settings, and
	/// vote options. Also holds the persistence code shared by all question types.
	/// </summary>
	[Serializable()]
	public class Question
	{
		private int id;
		public int Id
		{
			get { return id; }
			set { id = value; }
		}
		private int slideId;
		public int SlideId
		{
			get { return slideId; }
			set { slideId = value; }
		}
		/// <summary>
		/// A plain field that Write and Read do not persist.
		/// </summary>
		public int SlideIndex = 0;
		private QuestionType type;
		public QuestionType Type
		{
			get { return type; }
			set { type = value; }
		}
		private bool enabled;
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
		private string label;
		public string Label
		{
			get { return label; }
			set { label = value; }
		}
		private string theme;
		public string Theme
		{
			get { return theme; }
			set { theme = value; }
		}
		private DisplayType displayType;
		public DisplayType DisplayType
		{
			get { return displayType; }
			set { displayType = value; }
		}
		private SeparatorType separatorType;
		public SeparatorType SeparatorType
		{
			get { return separatorType; }
			set { separatorType = value; }
		}
		private bool showPrefix;
		public bool ShowPrefix
		{
			get { return showPrefix; }
			set { showPrefix = value; }
		}
		private bool hasPPTPrefix;
		public bool HasPPTPrefix
		{
			get { return hasPPTPrefix; }
			set { hasPPTPrefix = value; }
		}
		private VoteOptions options;
		public VoteOptions Options
		{
			get { return options; }
			set { options = value; }
		}
		private EzLayout layout;
		public EzLayout Layout
		{
			get { return layout; }
			set { layout = value; }
		}

		public Question()
		{
			Id = 0;
			SlideId = 0;
			Type = QuestionType.QCM;
			Enabled = true;
			// Id is still 0 here, so the label is the localized default followed directly by "1"
			// with no space. MakeDefault adds a space and uses Id itself.
			Label = Locale.GetString("DefaultQuestionLabel") + (Id + 1).ToString();
			Theme = "";
			DisplayType = DisplayType.NUMERIC;
			SeparatorType = SeparatorType.PARENTHESIS;
			ShowPrefix = true;
			HasPPTPrefix = false;
			Options = new VoteOptions();
		}

		public virtual void MakeDefault()
		{   // Default parameters for this question...
			// With Id 5 the label becomes the localized default, a space, then "5".
			Label = Locale.GetString("DefaultQuestionLabel") + " " + Id.ToString();
			Theme = "";
		}

		/// <summary>
		/// Base version leaves rawString and responseTime unchanged.
		/// </summary>
		public virtual void GenerateRandomAnswer(Address address, ref string rawString, ref int responseTime)
		{   // dummy default implementation
			// does nothing
		}

		public virtual void GenerateRandomAnswer(ref UserAnswer answer)
		{
			// dummy default implementation
			// does nothing
		}

		/// <summary>
		/// Builds a blank question of the given type that keeps this question's display settings
		/// and a deep copy of its options. Unlisted types return null.
		/// </summary>
		public Question CreateSimilar(QuestionType type)
		{   // create a similar question of another type
			Question question = null;
			switch (type)
			{
				case QuestionType.QCM:
					question = new QuestionQCM();
					break;
				case QuestionType.RANK:
					question = new QuestionRank();
					break;
				case QuestionType.SORTEDQCM:
					question = new QuestionSortedQCM();
					break;
				case QuestionType.GRADE:
					question = new QuestionGrade();
					break;
				case QuestionType.PROFILE:
					question = new QuestionProfile();
					break;
				case QuestionType.VALUE:
					question = new QuestionValue();
					break;
				case QuestionType.SIGNIN:
					question = new QuestionSignIn();
					break;
				case QuestionType.ASSEMBLY:
					question = new QuestionAssembly();
					break;
				case QuestionType.BET:
					question = new QuestionBet();
					break;
				default:
					break;
			}
			if (question != null)
			{
				// Common parameters
				// Id, SimulVotes and Randomize are specific
				question.Id = this.Id + 1;
				question.MakeDefault();
				question.Id = 0;
				question.SlideId = 0;
				question.Theme = this.Theme;
				question.Enabled = this.Enabled;
				question.DisplayType = this.DisplayType;
				question.SeparatorType = this.SeparatorType;
				question.ShowPrefix = this.ShowPrefix;
				question.HasPPTPrefix = false; // not this.HasPrefix
				// The deep clone lets the new question's options change without touching this
				// question's options.
				question.Options = (VoteOptions)Utilities.DeepClone(this.Options);
			}
			return question;
		}

		public virtual string TypeLabel()
		{
			return "";
		}

		public virtual bool HasTimeout()
		{
			// A timeout of zero or less means no timeout.
			return (Options.Timeout > 0);
		}

		public virtual bool HasScore()
		{
			// The base MaximumScore returns 0, so a question has a score only when a subclass
			// reports a non-zero maximum.
			return (MaximumScore() != 0);
		}

		public virtual bool HasAnswers()
		{
			return false;
		}

		public virtual List<Answer> Answers()
		{
			return null;
		}

		public virtual string GetPrefix(int answerindex)
		{
			return null;
		}

		public virtual bool HasGoodOrBadAnswers()
		{
			return false;
		}

		public virtual int MaximumScore()
		{
			return 0;
		}

		/// <summary>
		/// A subType of -1 asks whether any subtype of the result type is supported.
		/// </summary>
		public virtual bool SupportsResultType(ResultType type, int subType = -1)
		{
			return false;
		}

		public virtual bool IsValidAnswer(UserAnswer answer)
		{   // to be overriden !
			return false;
		}

		public virtual int Score(UserAnswer answer)
		{
			return 0;
		}

		public virtual bool IsGoodAnswer(UserAnswer answer)
		{
			return false;
		}

		public virtual int AnswersCount(UserAnswer answer)
		{
			return 0;
		}

		public virtual int AnswersCountForChoice(UserAnswer answer, int index)
		{
			return 0;
		}

		/// <summary>
		/// Value, Bet, Grade and Decision follow a try pattern. The base returns false with a
		/// neutral out value for types that carry no such value.
		/// </summary>
		public virtual bool Value(UserAnswer answer, out decimal value)
		{
			value = 0;
			return false;
		}

		public virtual bool Bet(UserAnswer answer, out int bet)
		{
			bet = 0;
			return false;
		}

		public virtual bool Grade(UserAnswer answer, out int grade)
		{
			grade = 0;
			return false;
		}

		public virtual bool Decision(UserAnswer answer, out QuestionAssembly.DecisionType decision)
		{
			decision = QuestionAssembly.DecisionType.IGNORE;
			return false;
		}

		/// <summary>
		/// Scans the presentation's questions in order, skipping this one, and returns the first
		/// BET question whose QuestionIdToBetOn equals this Id, or null. Because MakeDefault sets
		/// QuestionIdToBetOn to 0, a default bet matches any question whose Id is 0.
		/// </summary>
		public virtual QuestionBet GetBetQuestion(EzPresentation presentation)
		{   // Find corresponding QuestionBet
			QuestionBet ret = null;
			foreach (Question question in presentation.Questions)
			{
				if (question != this)
				{
					if (question.Type == QuestionType.BET)
					{
						QuestionBet q = (QuestionBet)question;
						if (q.QuestionIdToBetOn == this.Id)
						{
							// Found corresponding QuestionBet
							ret = q;
							break;
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Flattens Options into OPTIONS_-prefixed keys, so Options must not be null. Enums are
		/// stored as integers, so their member order is part of the stored format.
		/// </summary>
		public virtual void Write(Settings settings, string domain)
		{   // specialized Write must be called to save specific parameters
			settings.SetItem(domain, "ID", Id);
			settings.SetItem(domain, "SLIDEID", SlideId);
			settings.SetItem(domain, "TYPE", (int)Type);
			settings.SetItem(domain, "ENABLED", Enabled);
			settings.SetItem(domain, "LABEL", Label);
			settings.SetItem(domain, "THEME", Theme);
			settings.SetItem(domain, "DISPLAYTYPE", (int)DisplayType);
			settings.SetItem(domain, "SEPARATORTYPE", (int)SeparatorType);
			settings.SetItem(domain, "SHOWPREFIX", ShowPrefix);
			settings.SetItem(domain, "PPTPREFIX", HasPPTPrefix);
			settings.SetItem(domain, "OPTIONS_TIMEOUT", Options.Timeout);
			settings.SetItem(domain, "OPTIONS_TIMERLAYOUT", (int)Options.TimerLayout);
			settings.SetItem(domain, "OPTIONS_VOTEINDICATOR", Options.VoteIndicator);
			settings.SetItem(domain, "OPTIONS_COUNTERTYPE", (int)Options.CounterType);
			settings.SetItem(domain, "OPTIONS_COUNTERDISPLAYTYPE", (int)Options.CounterDisplayType);
			settings.SetItem(domain, "OPTIONS_SHOWVOTES", Options.ShowVotes);
			settings.SetItem(domain, "OPTIONS_STARTVOTE", Options.StartVoteAutomatically);
			settings.SetItem(domain, "OPTIONS_ENDVOTE", Options.EndVoteAtTimeout);
			settings.SetItem(domain, "OPTIONS_DISPLAYMESSAGE", Options.DisplayMessage);
			settings.SetItem(domain, "OPTIONS_SECRET", Options.Secret);
		}

		/// <summary>
		/// Factory mirror of Write. Each key is optional: a missing key leaves the constructor
		/// value, not the MakeDefault value. An unknown or missing TYPE returns null.
		/// </summary>
		public static Question Read(Settings settings, string domain)
		{
			int type;
			Question question = null;
			if (settings.GetItem(domain, "TYPE", out type))
			{
				switch ((QuestionType)type)
				{
					case QuestionType.QCM:
						question = new QuestionQCM();
						break;
					case QuestionType.SORTEDQCM:
						question = new QuestionSortedQCM();
						break;
					case QuestionType.RANK:
						question = new QuestionRank();
						break;
					case QuestionType.VALUE:
						question = new QuestionValue();
						break;
					case QuestionType.GRADE:
						question = new QuestionGrade();
						break;
					case QuestionType.ASSEMBLY:
						question = new QuestionAssembly();
						break;
					case QuestionType.BET:
						question = new QuestionBet();
						break;
					default:
						// Unknown question type
						Utilities.Trace("Unknown Question Type");
						break;
				}
			}

			if (question != null)
			{
				int ivalue;
				bool bvalue;
				string svalue;
				if (settings.GetItem(domain, "ID", out ivalue))
				{
					question.Id = ivalue;
				}
				if (settings.GetItem(domain, "SLIDEID", out ivalue))
				{
					question.SlideId = ivalue;
				}
				if (settings.GetItem(domain, "ENABLED", out bvalue))
				{
					question.Enabled = bvalue;
				}
				if (settings.GetItem(domain, "LABEL", out svalue))
				{
					question.Label = svalue;
				}
				if (settings.GetItem(domain, "THEME", out svalue))
				{
					question.Theme = svalue;
				}
				if (settings.GetItem(domain, "DISPLAYTYPE", out ivalue))
				{
					question.DisplayType = (DisplayType)ivalue;
				}
				if (settings.GetItem(domain, "SEPARATORTYPE", out ivalue))
				{
					question.SeparatorType = (SeparatorType)ivalue;
				}
				if (settings.GetItem(domain, "SHOWPREFIX", out bvalue))
				{
					question.ShowPrefix = bvalue;
				}
				if (settings.GetItem(domain, "PPTPREFIX", out bvalue))
				{
					question.HasPPTPrefix = bvalue;
				}
				if (settings.GetItem(domain, "OPTIONS_TIMEOUT", out ivalue))
				{
					question.Options.Timeout = ivalue;
				}
				if (settings.GetItem(domain, "OPTIONS_TIMERLAYOUT", out ivalue))
				{
					question.Options.TimerLayout = (TimerLayout)ivalue;
				}
				if (settings.GetItem(domain, "OPTIONS_VOTEINDICATOR", out bvalue))
				{
					question.Options.VoteIndicator = bvalue;
				}
				if (settings.GetItem(domain, "OPTIONS_COUNTERTYPE", out ivalue))
				{
					question.Options.CounterType = (CounterType)ivalue;
				}
				if (settings.GetItem(domain, "OPTIONS_COUNTERDISPLAYTYPE", out ivalue))
				{
					question.Options.CounterDisplayType = (CounterDisplayType)ivalue;
				}
				if (settings.GetItem(domain, "OPTIONS_SHOWVOTES", out bvalue))
				{
					question.Options.ShowVotes = bvalue;
				}
				if (settings.GetItem(domain, "OPTIONS_STARTVOTE", out bvalue))
				{
					question.Options.StartVoteAutomatically = bvalue;
				}
				if (settings.GetItem(domain, "OPTIONS_ENDVOTE", out bvalue))
				{
					question.Options.EndVoteAtTimeout = bvalue;
				}
				if (settings.GetItem(domain, "OPTIONS_DISPLAYMESSAGE", out svalue))
				{
					question.Options.DisplayMessage = svalue;
				}
				if (settings.GetItem(domain, "OPTIONS_SECRET", out bvalue))
				{
					question.Options.Secret = bvalue;
				}

				// read spefic parameters
				switch (question.Type)
				{
					case QuestionType.QCM:
						question = ((QuestionQCM)question).Read(settings, domain);
						break;
					case QuestionType.SORTEDQCM:
						question = ((QuestionSortedQCM)question).Read(settings, domain);
						break;
					case QuestionType.RANK:
						question = ((QuestionRank)question).Read(settings, domain);
						break;
					case QuestionType.GRADE:
						question = ((QuestionGrade)question).Read(settings, domain);
						break;
					case QuestionType.VALUE:
						question = ((QuestionValue)question).Read(settings, domain);
						break;
					case QuestionType.ASSEMBLY:
						question = ((QuestionAssembly)question).Read(settings, domain);
						break;
					case QuestionType.BET:
						question = ((QuestionBet)question).Read(settings, domain);
						break;
					default:
						// Unknown question type
						Utilities.Trace("Unknown Question Type");
						break;
				}
			}

			return question;
		}

		public virtual void Debug()
		{
			Utilities.Trace(Label);
		}
	}


	/// <summary>
	/// A question whose answer is a bet value from 1 to MaxBetValue, linked to the question it bets
	/// on by QuestionIdToBetOn.
	/// </summary>
	[Serializable()]
	public class QuestionBet : Question
	{
		private int questionIdToBetOn;
		public int QuestionIdToBetOn
		{
			get { return questionIdToBetOn; }
			set { questionIdToBetOn = value; }
		}
		private int maxBetValue;
		public int MaxBetValue
		{
			get { return maxBetValue; }
			set { maxBetValue = value; }
		}

		/// <summary>
		/// MaxBetValue stays 0 until MakeDefault or Read sets it. Read does not call MakeDefault,
		/// so a stored bet without MAXBETVALUE keeps 0.
		/// </summary>
		public QuestionBet()
		{
			Type = QuestionType.BET;
		}

		public override string TypeLabel()
		{
			return Locale.GetString("QuestionBet_Type"); // locale
		}

		public override void MakeDefault()
		{   // Default parameters for this question...
			base.MakeDefault();
			DisplayType = DisplayType.NUMERIC;
			QuestionIdToBetOn = 0;
			MaxBetValue = 3;
		}

		public override void GenerateRandomAnswer(Address address, ref string rawString, ref int responseTime)
		{
			// Seeded with the current millisecond, so the seed is between 0 and 999.
			Random r = new Random(DateTime.UtcNow.Millisecond);
			List<Key> keys = new List<Key>();
			// Next's upper bound is exclusive, so with MaxBetValue 3 the bet is 1, 2 or 3.
			keys.Add(UserAnswer.IndexToKey(r.Next(1, MaxBetValue + 1)));
			rawString = UserAnswer.KeysToString(keys, DisplayType);
			// Response time in milliseconds, in whole seconds up to the timeout. Timeout 20 gives
			// 0 to 20000 in steps of 1000. Timeout 0 always gives 0.
			responseTime = r.Next(0, Options.Timeout + 1) * 1000;
		}

		public override void GenerateRandomAnswer(ref UserAnswer answer)
		{
			string rawString = "";
			int responseTime = 0;
			// Delegates to the raw-string overload, then copies its results into the answer.
			GenerateRandomAnswer(answer.Address, ref rawString, ref responseTime);
			answer.RawString = rawString;
			answer.ResponseTime = responseTime;
		}

		/// <summary>
		/// Histograms qualify for any subtype (-1) or only the occurrences-per-answer split. Pie,
		/// rank and podium always qualify. Every other result type is refused.
		/// </summary>
		public override bool SupportsResultType(ResultType type, int subType = -1)
		{
			bool ret = false;
			switch (type)
			{
				case ResultType.RESULTTYPE_HISTOGRAM:
					if (subType == -1)
					{
						// Any subType
						ret = true;
					}
					else
					{
						switch ((HistogramOptions.ERepartitionType)subType)
						{
							case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
								ret = true;
								break;
						}
					}
					break;
				case ResultType.RESULTTYPE_PIE:
				case ResultType.RESULTTYPE_RANK:
				case ResultType.RESULTTYPE_PODIUM:
					ret = true;
					break;
				default:
					break;
			}
			return ret;
		}

		public override bool Bet(UserAnswer answer, out int value)
		{
			bool bok;
			using (new CEnglishScope())
			{
				try
				{
					// "3" gives 3 and true. Text such as "x", or a number too large for an int,
					// throws and gives 0 and false. Convert.ToInt32 turns a null string into 0
					// without throwing.
					value = Convert.ToInt32(answer.RawString);
					bok = true;  // cool
				}
				catch (Exception)
				{
					value = 0;
					bok = false;
				}
			}
			return bok;
		}

		public override bool IsValidAnswer(UserAnswer answer)
		{
			// Every key must map to an index from 1 to MaxBetValue. With MaxBetValue 3, index 4
			// fails. An answer with no keys counts as valid.
			bool valid = true;
			foreach (Key key in answer.Keys)
			{
				int index = UserAnswer.KeyToIndex(key);
				if ((index <= 0) || (index > MaxBetValue))
				{
					valid = false;
					break;
				}
			}
			return valid;
		}

		public override void Write(Settings settings, string domain)
		{
			// The base call stores TYPE and the shared keys, which Question.Read needs before it
			// reaches the Read below.
			base.Write(settings, domain);
			settings.SetItem(domain, "QUESTIONTOBETON", QuestionIdToBetOn);
			settings.SetItem(domain, "MAXBETVALUE", MaxBetValue);
		}
		/// <summary>
		/// Called by Question.Read after the shared keys are loaded. Missing keys leave the current
		/// values, and it returns this.
		/// </summary>
		public QuestionBet Read(Settings settings, string domain)
		{
			int intval;
			if (settings.GetItem(domain, "QUESTIONTOBETON", out intval))
			{
				QuestionIdToBetOn = intval;
			}
			if (settings.GetItem(domain, "MAXBETVALUE", out intval))
			{
				MaxBetValue = intval;
			}
			return this;
		}

		public override void Debug()
		{
			// Prints the label first, then the bet-specific values.
			base.Debug();
			Utilities.Trace(" QuestionToBetOn " + QuestionIdToBetOn);
			Utilities.Trace(" MaxBetValue " + MaxBetValue);
		}
	}
}
