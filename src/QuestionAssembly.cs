/*
 * Models an assembly vote whose answers are labelled choices, by default yes, no and abstention,
 * and turns a voter's key presses into a decision. QuestionAssembly holds the AnswerAssembly list
 * plus a resolution type and a vote type. MakeDefault adds the three answers in the order Decision
 * reads them back: key 1 yes, key 2 no, key 3 abstention. It never scores, so every scoring query
 * gives zero or false. Write and Read persist the question to Settings, with each answer in a
 * sub-domain built from the question's domain and the answer's position, so Read needs the domain
 * used by Write.
 */
namespace TelnoRa {
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Base answer record holding a position index, a text label and an optional slide layout.
    /// AnswerType reports NEUTRAL unless a subclass overrides it.
    /// </summary>
    [Serializable]
    public class Answer {
        
        private int _Index;
        private string _Label;
        private EzLayout _Layout;
        
        public int Index {
            get {
                return this._Index;
            }
            set {
                this._Index = value;
            }
        }
        
        public virtual string Label {
            get {
                return this._Label;
            }
            set {
                this._Label = value;
            }
        }
        
        public EzLayout Layout {
            get {
                return this._Layout;
            }
            set {
                this._Layout = value;
            }
        }
        
        /// <summary>
        /// Subclasses override this to mark an answer as good or bad; the base class gives NEUTRAL.
        /// </summary>
        public virtual Answer.EAnswerType AnswerType() {
            return Answer.EAnswerType.NEUTRAL;
        }

        public enum EAnswerType {
            NEUTRAL = 0, 
    
            GOOD = 1, 
    
            BAD = 2, 
        }
    }
    
    /// <summary>
    /// Answer choice for assembly votes. It is always NEUTRAL and can save and load its index and
    /// label through Settings.
    /// </summary>
    [Serializable]
    public class AnswerAssembly : Answer {
        
        /// <summary>
        /// The Label override reads and writes this field rather than the base class field, so the
        /// base _Label stays unset on AnswerAssembly instances.
        /// </summary>
        private string _Label;
        
        public override string Label {
            get {
                return this._Label;
            }
            set {
                this._Label = value;
            }
        }
        
        public AnswerAssembly() {
        }
        
        public AnswerAssembly(string label) {
            this.Label = label;
        }
        
        public override Answer.EAnswerType AnswerType() {
            return Answer.EAnswerType.NEUTRAL;
        }
        
        /// <summary>
        /// Stores the index under INDEX and the label under LABEL. QuestionAssembly.Write passes a
        /// separate sub-domain for each answer, so the keys do not collide.
        /// </summary>
        public void Write(Settings settings, string domain) {
            settings.SetItem(domain, "INDEX", this.Index);
            settings.SetItem(domain, "LABEL", this.Label);
        }
        
        /// <summary>
        /// Builds a fresh answer and fills only the keys that are present; a missing INDEX leaves 0
        /// and a missing LABEL leaves the label null.
        /// </summary>
        public static AnswerAssembly Read(Settings settings, string domain) {
            AnswerAssembly answer = new AnswerAssembly();
            string valueString = "";
            int valueInt = 0;
            
            if(settings.GetItem(domain, "INDEX",  out valueInt)) {
                answer.Index = valueInt;
            }
            if(settings.GetItem(domain, "LABEL", out valueString)) {
                answer.Label = valueString;
            }
            
            return answer;
        }
    }
    
    [Serializable]
    public class QuestionAssembly : Question {
        
        /// <summary>
        /// Answer choices in display order; ListAnswers[i] is chosen by pressing the key for index
        /// i + 1.
        /// </summary>
        private List<Answer> _ListAnswers;
        
        private EResolutionType _ResolutionType;
        
        private EVoteType _VoteType;
        
        public List<Answer> ListAnswers {
            get {
                return this._ListAnswers;
            }
            set {
                this._ListAnswers = value;
            }
        }
        
        public EResolutionType ResolutionType {
            get {
                return this._ResolutionType;
            }
            set {
                this._ResolutionType = value;
            }
        }
        
        public EVoteType VoteType {
            get {
                return this._VoteType;
            }
            set {
                this._VoteType = value;
            }
        }
        
        /// <summary>
        /// Starts with an empty list so Read can append to it; the three default answers come only
        /// from MakeDefault.
        /// </summary>
        public QuestionAssembly() {
            this.Type = QuestionType.ASSEMBLY;
            this.ListAnswers = new List<Answer>();
        }
        
        public override string TypeLabel() {
            return Locale.GetString("QuestionAssembly_Type");
        }
        
        /// <summary>
        /// Clears an existing list rather than replacing it, then sets majority-half resolution and
        /// the three-choice vote type. The Add order puts yes at key 1, no at key 2 and abstention
        /// at key 3, which is the mapping Decision uses.
        /// </summary>
        public override void MakeDefault() {
            base.MakeDefault();

            if(this.ListAnswers == null) {
                this.ListAnswers = new List<Answer>();
            }
            else {
                this.ListAnswers.Clear();
            }
            this.ResolutionType = EResolutionType.MAJORITY_HALF;
            this.VoteType = EVoteType.YESNOABSTENTION;
            this.ListAnswers.Add(new AnswerAssembly(Locale.GetString("QuestionAssembly_Yes")));
            this.ListAnswers.Add(new AnswerAssembly(Locale.GetString("QuestionAssembly_No")));
            this.ListAnswers.Add(new AnswerAssembly(Locale.GetString("QuestionAssembly_Abstention")));
        }
        
        /// <summary>
        /// Builds the prefix shown before answer number answerindex, counted from 1 up to 10.
        /// NUMERIC gives the digit and any other display type gives the letter, followed by the
        /// separator. Example: index 3, a non-numeric display and PARENTHESIS give "C)". Index 11
        /// gives only the separator, and OFF or any unlisted separator adds nothing.
        /// </summary>
        public override string GetPrefix(int answerindex) {
            String str = "";
            
            switch(answerindex) {
                case 1: str = (this.DisplayType == DisplayType.NUMERIC ? "1" : "A"); break;
                case 2: str = (this.DisplayType == DisplayType.NUMERIC ? "2" : "B"); break;
                case 3: str = (this.DisplayType == DisplayType.NUMERIC ? "3" : "C"); break;
                case 4: str = (this.DisplayType == DisplayType.NUMERIC ? "4" : "D"); break;
                case 5: str = (this.DisplayType == DisplayType.NUMERIC ? "5" : "E"); break;
                case 6: str = (this.DisplayType == DisplayType.NUMERIC ? "6" : "F"); break;
                case 7: str = (this.DisplayType == DisplayType.NUMERIC ? "7" : "G"); break;
                case 8: str = (this.DisplayType == DisplayType.NUMERIC ? "8" : "H"); break;
                case 9: str = (this.DisplayType == DisplayType.NUMERIC ? "9" : "I"); break;
                case 10: str = (this.DisplayType == DisplayType.NUMERIC ? "10" : "J"); break;
            }
            
            switch(this.SeparatorType) {
                case SeparatorType.DOT: str += "."; break;
                case SeparatorType.PARENTHESIS: str += ")"; break;
                case SeparatorType.SLASH: str += "/"; break;
            }
            
            return str;
        }
        
        /// <summary>
        /// Simulates one vote, but only when there are answers; with none, both ref values are left
        /// as they were. It picks a single key for an index in 1..Count, because Next excludes its
        /// upper bound, so Count 3 yields 1, 2 or 3. The key is rendered with the question's
        /// display type. The response time is a whole number of seconds from 0 to Options.Timeout,
        /// converted to milliseconds.
        /// </summary>
        public override void GenerateRandomAnswer(Address address, ref string rawString, ref int responseTime) {
            if(this.ListAnswers.Count > 0) {
                List<int> list = new List<int>();
                // Seeded from the current millisecond (0 to 999), so two calls in the same
                // millisecond produce the same choice.
                Random random = new Random(System.DateTime.UtcNow.Millisecond);
                int ret = random.Next(1, this.ListAnswers.Count + 1);
                
                List<Key> keys = new List<Key>();
                keys.Add(UserAnswer.IndexToKey(random.Next(1, this.ListAnswers.Count + 1)));
                rawString = UserAnswer.KeysToString(keys, this.DisplayType);
                responseTime = random.Next(0, Options.Timeout + 1) * 1000;            
            }
        }
        
        /// <summary>
        /// Fills the given UserAnswer in place through the overload above, using that answer's own
        /// address.
        /// </summary>
        public override void GenerateRandomAnswer(ref UserAnswer answer) {
            string rawString = "";
            int responseTime = 0;
            this.GenerateRandomAnswer(answer.Address, ref rawString, ref responseTime);
            answer.RawString = rawString;
            answer.ResponseTime = responseTime;
        }
        
        public override bool HasAnswers() {
            return this.ListAnswers.Count > 0;
        }
        
        public override List<Answer> Answers() {
            return this.ListAnswers;
        }
        
        public override int MaximumScore() {
            return 0;
        }
        
        /// <summary>
        /// Always false for this type, because MaximumScore returns 0.
        /// </summary>
        public override bool HasGoodOrBadAnswers() {
            return (this.MaximumScore() > 0);
        }
        
        /// <summary>
        /// Histograms are supported with no subtype, or with the per-answer occurrence or score
        /// repartitions. Pie, podium and assembly results are supported. Plot and any unlisted type
        /// return false.
        /// </summary>
        public override bool SupportsResultType(ResultType type, int subType = -1) {
            bool ret = false;
            
            switch(type) {
                case ResultType.RESULTTYPE_HISTOGRAM:
                    if(subType != -1) {
                        switch((HistogramOptions.ERepartitionType)subType) { 
                            case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
                            case HistogramOptions.ERepartitionType.SCORES:
                                ret = true;
                                break;
                            
                            default: ret = false; 
                                break;
                        }
                    }
                    else {
                        ret = true;
                    }
                    break;
                case ResultType.RESULTTYPE_PIE:
                case ResultType.RESULTTYPE_PODIUM:
                case ResultType.RESULTTYPE_ASSEMBLY:
                    ret = true;
                    break;
                case ResultType.RESULTTYPE_PLOT:
                    break;
            }
            
            return ret;
        }
        
        /// <summary>
        /// An answer is valid only if every pressed key maps to an index from 1 to Count. An answer
        /// with no keys counts as valid.
        /// </summary>
        public override bool IsValidAnswer(UserAnswer answer) {
            bool ret = true;
            foreach(Key key in answer.Keys) {
                int keynum = UserAnswer.KeyToIndex(key);
                if((keynum <= 0) || (keynum > this.ListAnswers.Count)) {
                    ret = false;
                    break;
                }
            }
            return ret;
        }
        
        public override int Score(UserAnswer answer) {
            return 0;
        }
        
        public override bool IsGoodAnswer(UserAnswer answer) {
            return false;
        }
        
        /// <summary>
        /// Counts the keys pressed, duplicates included.
        /// </summary>
        public override int AnswersCount(UserAnswer answer) {
            return answer.Keys.Count;
        }
        
        /// <summary>
        /// Looks up the key for index among the voter's pressed keys. Returns 1 when the key is
        /// found at a position below the answer count, otherwise 0. The position tested is the
        /// key's place in the voter's key list, not the answer index.
        /// </summary>
        public override int AnswersCountForChoice(UserAnswer answer, int index) {
            int position = answer.Keys.IndexOf(UserAnswer.IndexToKey(index));
            return ((position >= 0) && (position < this.ListAnswers.Count) ? 1: 0);
        }
        
        /// <summary>
        /// Reads only the first key: 1 gives YES, 2 NO and 3 ABSTENTION. Any other index leaves YES
        /// and still returns true. Only an answer with no keys returns false, with value set to
        /// YES. This method never produces IGNORE.
        /// </summary>
        public override bool Decision(UserAnswer answer, out DecisionType value) {
            bool ret = false;
            value = DecisionType.YES;
            if(answer.Keys.Count > 0) {
                switch(UserAnswer.KeyToIndex(answer.Keys[0])) {
                    case 1: 
                        value = DecisionType.YES; 
                        break;
                    case 2: 
                        value = DecisionType.NO; 
                        break;
                    case 3: 
                        value = DecisionType.ABSTENTION; 
                        break;
                }
                ret = true;
            }
            return ret;
        }
        
        /// <summary>
        /// Each entry is cast to AnswerAssembly, so a list holding a plain Answer throws
        /// InvalidCastException. Answer i is written under domain + "_ANSWER_" + i, for example
        /// "Q1_ANSWER_0". ANSWERSCOUNT tells Read how many sub-domains to load.
        /// </summary>
        public override void Write(Settings settings, string domain) {
            base.Write(settings, domain);
            settings.SetItem(domain, "ANSWERSCOUNT", this.ListAnswers.Count);
            settings.SetItem(domain, "RESOLUTIONTYPE", (int)this.ResolutionType);
            settings.SetItem(domain, "VOTETYPE", (int)this.VoteType);
            for(int i = 0; i < this.ListAnswers.Count; i++) {
                AnswerAssembly answer = ((AnswerAssembly)this.ListAnswers[i]);
                answer.Write(settings, domain + "_ANSWER_" + i.ToString());
            }
        }
        
        /// <summary>
        /// Appends the loaded answers to the current list without clearing it, so any answers
        /// already present stay in front of them. Resolution and vote types keep their current
        /// values when their keys are missing. Returns this.
        /// </summary>
        public QuestionAssembly Read(Settings settings, string domain) {
            int valueInt = 0;
            if(settings.GetItem(domain, "ANSWERSCOUNT",  out valueInt)) {
                for(int i = 0; i < valueInt; i++) {
                    AnswerAssembly answer = AnswerAssembly.Read(settings, domain + "_ANSWER_" + i.ToString());
                    this.ListAnswers.Add(answer);
                }
            }
            
            if(settings.GetItem(domain, "RESOLUTIONTYPE",  out valueInt)) {
                this.ResolutionType = (EResolutionType)valueInt;
            }
            if(settings.GetItem(domain, "VOTETYPE",  out valueInt)) {
                this.VoteType= (EVoteType)valueInt;
            }
            return this;
        }
        
        /// <summary>
        /// Traces each answer label and then the resolution type. The foreach cast requires every
        /// entry to be an AnswerAssembly.
        /// </summary>
        public override void Debug() {
            base.Debug();
            foreach(AnswerAssembly answer in this.ListAnswers) {
                Utilities.Trace(" - " + answer.Label);
            }
            Utilities.Trace(" Resolution " + this.ResolutionType);
        }

        /// <summary>
        /// Outcome that Decision derives from a vote's first key.
        /// </summary>
        public enum DecisionType {
            YES = 0, 
    
            NO = 1, 
    
            ABSTENTION = 2, 
    
            IGNORE = 3, 
        }

        /// <summary>
        /// Written to Settings as ints, like EVoteType, so changing these numbers changes how
        /// stored questions load.
        /// </summary>
        public enum EResolutionType {
            MAJORITY_HALF = 0, 
    
            MAJORITY_TWOTHIRDS = 1, 
    
            MAJORITY_UNANIMITY = 2, 
        }
        
        public enum EVoteType {
            YESNO = 0,

            YESNOABSTENTION = 1,
        }
    }
}
