namespace TelnoRa {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Locale_en_US {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Locale_en_US() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelnoRa.Locale.en_US", typeof(Locale_en_US).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   La culture de thread actuelle du gestionnaire de ressource actuel, outrepasse la
        ///   propriété CurrentUICulture du thread actuelle pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource strongly typed.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string RES_AnswerForm_Answer {
            get {
                return ResourceManager.GetString("RES_AnswerForm_Answer", resourceCulture);
            }
        }

        public static string RES_AnswerForm_Points {
            get {
                return ResourceManager.GetString("RES_AnswerForm_Points", resourceCulture);
            }
        }

        public static string RES_AnswerQCMForm_Title {
            get {
                return ResourceManager.GetString("RES_AnswerQCMForm_Title", resourceCulture);
            }
        }

        public static string RES_AskResultNameForm_ResultName {
            get {
                return ResourceManager.GetString("RES_AskResultNameForm_ResultName", resourceCulture);
            }
        }

        public static string RES_AskResultNameForm_Title {
            get {
                return ResourceManager.GetString("RES_AskResultNameForm_Title", resourceCulture);
            }
        }

        public static string RES_Authentication_Anonymous {
            get {
                return ResourceManager.GetString("RES_Authentication_Anonymous", resourceCulture);
            }
        }

        public static string RES_Authentication_Dynamic {
            get {
                return ResourceManager.GetString("RES_Authentication_Dynamic", resourceCulture);
            }
        }

        public static string RES_Authentication_Static {
            get {
                return ResourceManager.GetString("RES_Authentication_Static", resourceCulture);
            }
        }

        public static string RES_Base_Invalid_Answer {
            get {
                return ResourceManager.GetString("RES_Base_Invalid_Answer", resourceCulture);
            }
        }

        public static string RES_Base_NotAvailable {
            get {
                return ResourceManager.GetString("RES_Base_NotAvailable", resourceCulture);
            }
        }

        public static string RES_Base_SimulatedBase {
            get {
                return ResourceManager.GetString("RES_Base_SimulatedBase", resourceCulture);
            }
        }

        public static string RES_Base_SunVoteBase {
            get {
                return ResourceManager.GetString("RES_Base_SunVoteBase", resourceCulture);
            }
        }

        public static string RES_BaseType_TelnoRa {
            get {
                return ResourceManager.GetString("RES_BaseType_TelnoRa", resourceCulture);
            }
        }

        public static string RES_BaseType_HyperMaster {
            get {
                return ResourceManager.GetString("RES_BaseType_HyperMaster", resourceCulture);
            }
        }

        public static string RES_BaseType_SunVote {
            get {
                return ResourceManager.GetString("RES_BaseType_SunVote", resourceCulture);
            }
        }

        public static string RES_BaseType_TCP {
            get {
                return ResourceManager.GetString("RES_BaseType_TCP", resourceCulture);
            }
        }

        public static string RES_Cancel {
            get {
                return ResourceManager.GetString("RES_Cancel", resourceCulture);
            }
        }

        public static string RES_DefaultAnswerLabel {
            get {
                return ResourceManager.GetString("RES_DefaultAnswerLabel", resourceCulture);
            }
        }

        public static string RES_DefaultQuestionLabel {
            get {
                return ResourceManager.GetString("RES_DefaultQuestionLabel", resourceCulture);
            }
        }

        public static string RES_GeneralSettingsForm_HomeDirectory {
            get {
                return ResourceManager.GetString("RES_GeneralSettingsForm_HomeDirectory", resourceCulture);
            }
        }

        public static string RES_GeneralSettingsForm_Language {
            get {
                return ResourceManager.GetString("RES_GeneralSettingsForm_Language", resourceCulture);
            }
        }

        public static string RES_GeneralSettingsForm_Title {
            get {
                return ResourceManager.GetString("RES_GeneralSettingsForm_Title", resourceCulture);
            }
        }

        public static string RES_Group_Unnamed {
            get {
                return ResourceManager.GetString("RES_Group_Unnamed", resourceCulture);
            }
        }

        public static string RES_Histogram_Bad {
            get {
                return ResourceManager.GetString("RES_Histogram_Bad", resourceCulture);
            }
        }

        public static string RES_Histogram_Good {
            get {
                return ResourceManager.GetString("RES_Histogram_Good", resourceCulture);
            }
        }

        public static string RES_Histogram_Grade {
            get {
                return ResourceManager.GetString("RES_Histogram_Grade", resourceCulture);
            }
        }

        public static string RES_Histogram_Score {
            get {
                return ResourceManager.GetString("RES_Histogram_Score", resourceCulture);
            }
        }

        public static string RES_HistogramOptions_SeriePerQuestionOrTheme {
            get {
                return ResourceManager.GetString("RES_HistogramOptions_SeriePerQuestionOrTheme", resourceCulture);
            }
        }

        public static string RES_HistogramOptions_SeriePerUserOrGroup {
            get {
                return ResourceManager.GetString("RES_HistogramOptions_SeriePerUserOrGroup", resourceCulture);
            }
        }

        public static string RES_HistogramOptions_Title {
            get {
                return ResourceManager.GetString("RES_HistogramOptions_Title", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_RepartitionType_BadAnswers {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_BadAnswers", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_RepartitionType_GoodAndBadAnswers {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_GoodAndBadAnswers", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_RepartitionType_GoodAnswers {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_GoodAnswers", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_RepartitionType_Grades {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_Grades", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_RepartitionType_OccurrencesPerAnswer {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_OccurrencesPerAnswer", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_RepartitionType_OccurrencesPerAnswerSorted {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_OccurrencesPerAnswerSorted", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_RepartitionType_Scores {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_Scores", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_TotalType_Answers {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_TotalType_Answers", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_TotalType_Votes {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_TotalType_Votes", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_ValueType_Absolute {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_ValueType_Absolute", resourceCulture);
            }
        }

        public static string RES_HistogramOptionsControl_ValueType_Percentage {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_ValueType_Percentage", resourceCulture);
            }
        }

        public static string RES_Options {
            get {
                return ResourceManager.GetString("RES_Options", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_Abstention {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Abstention", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_AbstentionCount {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_AbstentionCount", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_Choices {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Choices", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_Counts {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Counts", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_No {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_No", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_NoCount {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_NoCount", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_Resolution {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Resolution", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_ResolutionFailed {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_ResolutionFailed", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_ResolutionPassed {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_ResolutionPassed", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_Type {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Type", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_Yes {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Yes", resourceCulture);
            }
        }

        public static string RES_QuestionAssembly_YesCount {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_YesCount", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_AnswersGroup {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_AnswersGroup", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_Label {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_Label", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_PrefixType {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_PrefixType", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_ResolutionType {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_ResolutionType", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_ResolutionType_Half {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_ResolutionType_Half", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_ResolutionType_TwoThirds {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_ResolutionType_TwoThirds", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_ResolutionType_Unanimity {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_ResolutionType_Unanimity", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_SeparatorType {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_SeparatorType", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_Theme {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_Theme", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_Title", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_VoteType {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_VoteType", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_VoteType_YesNo {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_VoteType_YesNo", resourceCulture);
            }
        }

        public static string RES_QuestionAssemblyForm_VoteType_YesNoAbstention {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_VoteType_YesNoAbstention", resourceCulture);
            }
        }

        public static string RES_QuestionForm_DisplayType_Alpha {
            get {
                return ResourceManager.GetString("RES_QuestionForm_DisplayType_Alpha", resourceCulture);
            }
        }

        public static string RES_QuestionForm_DisplayType_AlphaNumeric {
            get {
                return ResourceManager.GetString("RES_QuestionForm_DisplayType_AlphaNumeric", resourceCulture);
            }
        }

        public static string RES_QuestionForm_DisplayType_Numeric {
            get {
                return ResourceManager.GetString("RES_QuestionForm_DisplayType_Numeric", resourceCulture);
            }
        }

        public static string RES_QuestionForm_Label {
            get {
                return ResourceManager.GetString("RES_QuestionForm_Label", resourceCulture);
            }
        }

        public static string RES_QuestionForm_SeparatorType_Hidden {
            get {
                return ResourceManager.GetString("RES_QuestionForm_SeparatorType_Hidden", resourceCulture);
            }
        }

        public static string RES_QuestionForm_Theme {
            get {
                return ResourceManager.GetString("RES_QuestionForm_Theme", resourceCulture);
            }
        }

        public static string RES_QuestionGrade_Type {
            get {
                return ResourceManager.GetString("RES_QuestionGrade_Type", resourceCulture);
            }
        }

        public static string RES_QuestionGradeForm_MaxGrade {
            get {
                return ResourceManager.GetString("RES_QuestionGradeForm_MaxGrade", resourceCulture);
            }
        }

        public static string RES_QuestionGradeForm_MinGrade {
            get {
                return ResourceManager.GetString("RES_QuestionGradeForm_MinGrade", resourceCulture);
            }
        }

        public static string RES_QuestionGradeForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionGradeForm_Title", resourceCulture);
            }
        }

        public static string RES_QuestionOption_DisplayMessage {
            get {
                return ResourceManager.GetString("RES_QuestionOption_DisplayMessage", resourceCulture);
            }
        }

        public static string RES_QuestionQCM_Type {
            get {
                return ResourceManager.GetString("RES_QuestionQCM_Type", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_AcceptedAnswers {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_AcceptedAnswers", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_AnswerLabel {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_AnswerLabel", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_AnswerPoints {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_AnswerPoints", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_Answers {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_Answers", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_AnswersGroup {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_AnswersGroup", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_GlobalScore {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_GlobalScore", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_PrefixType {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_PrefixType", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_ScoreGroup {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_ScoreGroup", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_ScoreMethod {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_ScoreMethod", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_ScoreMethod_AllOrNothing {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_ScoreMethod_AllOrNothing", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_ScoreMethod_Cumulated {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_ScoreMethod_Cumulated", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_SeparatorType {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_SeparatorType", resourceCulture);
            }
        }

        public static string RES_QuestionQCMForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_Title", resourceCulture);
            }
        }

        public static string RES_QuestionRank_Type {
            get {
                return ResourceManager.GetString("RES_QuestionRank_Type", resourceCulture);
            }
        }

        public static string RES_QuestionRankForm_AnswerLabel {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_AnswerLabel", resourceCulture);
            }
        }

        public static string RES_QuestionRankForm_Answers {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_Answers", resourceCulture);
            }
        }

        public static string RES_QuestionRankForm_AnswersGroup {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_AnswersGroup", resourceCulture);
            }
        }

        public static string RES_QuestionRankForm_PrefixType {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_PrefixType", resourceCulture);
            }
        }

        public static string RES_QuestionRankForm_SeparatorType {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_SeparatorType", resourceCulture);
            }
        }

        public static string RES_QuestionRankForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_Title", resourceCulture);
            }
        }

        public static string RES_QuestionTypeForm_QuestionAssembly {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionAssembly", resourceCulture);
            }
        }

        public static string RES_QuestionTypeForm_QuestionGrade {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionGrade", resourceCulture);
            }
        }

        public static string RES_QuestionTypeForm_QuestionQCM {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionQCM", resourceCulture);
            }
        }

        public static string RES_QuestionTypeForm_QuestionRank {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionRank", resourceCulture);
            }
        }

        public static string RES_QuestionTypeForm_QuestionValue {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionValue", resourceCulture);
            }
        }

        public static string RES_QuestionTypeForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_Title", resourceCulture);
            }
        }

        public static string RES_QuestionTypeForm_Wizard {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_Wizard", resourceCulture);
            }
        }

        public static string RES_QuestionValue_Type {
            get {
                return ResourceManager.GetString("RES_QuestionValue_Type", resourceCulture);
            }
        }

        public static string RES_QuestionValueForm_CorrectAnswer {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_CorrectAnswer", resourceCulture);
            }
        }

        public static string RES_QuestionValueForm_HasCorrectAnswer {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_HasCorrectAnswer", resourceCulture);
            }
        }

        public static string RES_QuestionValueForm_LowerLimit {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_LowerLimit", resourceCulture);
            }
        }

        public static string RES_QuestionValueForm_ScoreIfCorrect {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_ScoreIfCorrect", resourceCulture);
            }
        }

        public static string RES_QuestionValueForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_Title", resourceCulture);
            }
        }

        public static string RES_QuestionValueForm_UpperLimit {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_UpperLimit", resourceCulture);
            }
        }

        public static string RES_Rank_Name {
            get {
                return ResourceManager.GetString("RES_Rank_Name", resourceCulture);
            }
        }

        public static string RES_Rank_Score {
            get {
                return ResourceManager.GetString("RES_Rank_Score", resourceCulture);
            }
        }

        public static string RES_RankOptions_From {
            get {
                return ResourceManager.GetString("RES_RankOptions_From", resourceCulture);
            }
        }

        public static string RES_RankOptions_Group {
            get {
                return ResourceManager.GetString("RES_RankOptions_Group", resourceCulture);
            }
        }

        public static string RES_RankOptions_RankType {
            get {
                return ResourceManager.GetString("RES_RankOptions_RankType", resourceCulture);
            }
        }

        public static string RES_RankOptions_ResponseTime {
            get {
                return ResourceManager.GetString("RES_RankOptions_ResponseTime", resourceCulture);
            }
        }

        public static string RES_RankOptions_Title {
            get {
                return ResourceManager.GetString("RES_RankOptions_Title", resourceCulture);
            }
        }

        public static string RES_RankOptions_To {
            get {
                return ResourceManager.GetString("RES_RankOptions_To", resourceCulture);
            }
        }

        public static string RES_RankOptions_User {
            get {
                return ResourceManager.GetString("RES_RankOptions_User", resourceCulture);
            }
        }

        public static string RES_Result_Label {
            get {
                return ResourceManager.GetString("RES_Result_Label", resourceCulture);
            }
        }

        public static string RES_Result_Unnamed {
            get {
                return ResourceManager.GetString("RES_Result_Unnamed", resourceCulture);
            }
        }

        public static string RES_ResultForm_CurrentResult {
            get {
                return ResourceManager.GetString("RES_ResultForm_CurrentResult", resourceCulture);
            }
        }

        public static string RES_ResultForm_DeleteResult {
            get {
                return ResourceManager.GetString("RES_ResultForm_DeleteResult", resourceCulture);
            }
        }

        public static string RES_ResultForm_NewResult {
            get {
                return ResourceManager.GetString("RES_ResultForm_NewResult", resourceCulture);
            }
        }

        public static string RES_ResultForm_Next {
            get {
                return ResourceManager.GetString("RES_ResultForm_Next", resourceCulture);
            }
        }

        public static string RES_ResultForm_Previous {
            get {
                return ResourceManager.GetString("RES_ResultForm_Previous", resourceCulture);
            }
        }

        public static string RES_ResultForm_QuestionLabel {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionLabel", resourceCulture);
            }
        }

        public static string RES_ResultForm_QuestionSelection {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionSelection", resourceCulture);
            }
        }

        public static string RES_ResultForm_QuestionSelection_All {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionSelection_All", resourceCulture);
            }
        }

        public static string RES_ResultForm_QuestionSelection_Questions {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionSelection_Questions", resourceCulture);
            }
        }

        public static string RES_ResultForm_QuestionSelection_Themes {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionSelection_Themes", resourceCulture);
            }
        }

        public static string RES_ResultForm_QuestionType {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionType", resourceCulture);
            }
        }

        public static string RES_ResultForm_ResultType {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType", resourceCulture);
            }
        }

        public static string RES_ResultForm_ResultType_Assembly {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType_Assembly", resourceCulture);
            }
        }

        public static string RES_ResultForm_ResultType_Histogram {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType_Histogram", resourceCulture);
            }
        }

        public static string RES_ResultForm_ResultType_Rank {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType_Rank", resourceCulture);
            }
        }

        public static string RES_ResultForm_ResultType_Sectors {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType_Sectors", resourceCulture);
            }
        }

        public static string RES_ResultForm_Title {
            get {
                return ResourceManager.GetString("RES_ResultForm_Title", resourceCulture);
            }
        }

        public static string RES_ResultForm_UserSelection {
            get {
                return ResourceManager.GetString("RES_ResultForm_UserSelection", resourceCulture);
            }
        }

        public static string RES_ResultForm_UserSelection_Local_All {
            get {
                return ResourceManager.GetString("RES_ResultForm_UserSelection_Local_All", resourceCulture);
            }
        }

        public static string RES_ResultForm_UserSelection_Local_Groups {
            get {
                return ResourceManager.GetString("RES_ResultForm_UserSelection_Local_Groups", resourceCulture);
            }
        }

        public static string RES_ResultForm_UserSelection_Local_Users {
            get {
                return ResourceManager.GetString("RES_ResultForm_UserSelection_Local_Users", resourceCulture);
            }
        }

        public static string RES_ResultOption_Histogram {
            get {
                return ResourceManager.GetString("RES_ResultOption_Histogram", resourceCulture);
            }
        }

        public static string RES_ResultOption_Rank {
            get {
                return ResourceManager.GetString("RES_ResultOption_Rank", resourceCulture);
            }
        }

        public static string RES_ResultOption_Sectors {
            get {
                return ResourceManager.GetString("RES_ResultOption_Sectors", resourceCulture);
            }
        }

        public static string RES_ResultOptions_RepartitionType {
            get {
                return ResourceManager.GetString("RES_ResultOptions_RepartitionType", resourceCulture);
            }
        }

        public static string RES_ResultOptions_TotalType {
            get {
                return ResourceManager.GetString("RES_ResultOptions_TotalType", resourceCulture);
            }
        }

        public static string RES_ResultOptions_ValueType {
            get {
                return ResourceManager.GetString("RES_ResultOptions_ValueType", resourceCulture);
            }
        }

        public static string RES_Sector_Bad {
            get {
                return ResourceManager.GetString("RES_Sector_Bad", resourceCulture);
            }
        }

        public static string RES_Sector_Good {
            get {
                return ResourceManager.GetString("RES_Sector_Good", resourceCulture);
            }
        }

        public static string RES_Sector_Score {
            get {
                return ResourceManager.GetString("RES_Sector_Score", resourceCulture);
            }
        }

        public static string RES_SectorOptions_GroupType {
            get {
                return ResourceManager.GetString("RES_SectorOptions_GroupType", resourceCulture);
            }
        }

        public static string RES_SectorOptions_Title {
            get {
                return ResourceManager.GetString("RES_SectorOptions_Title", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_GroupType_QuestionsOrThemes {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_GroupType_QuestionsOrThemes", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_GroupType_UsersOrGroups {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_GroupType_UsersOrGroups", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_RepartitionType_BadAnswers {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_BadAnswers", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_RepartitionType_GoodAndBadAnswers {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_GoodAndBadAnswers", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_RepartitionType_GoodAnswers {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_GoodAnswers", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_RepartitionType_OccurrencesPerAnswer {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_OccurrencesPerAnswer", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_RepartitionType_Scores {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_Scores", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_TotalType_Answers {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_TotalType_Answers", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_TotalType_Votes {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_TotalType_Votes", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_ValueType_Absolute {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_ValueType_Absolute", resourceCulture);
            }
        }

        public static string RES_SectorOptionsControl_ValueType_Percentage {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_ValueType_Percentage", resourceCulture);
            }
        }

        public static string RES_Settings_SelectHomeDirectory {
            get {
                return ResourceManager.GetString("RES_Settings_SelectHomeDirectory", resourceCulture);
            }
        }

        public static string RES_Toolbar_Analysis {
            get {
                return ResourceManager.GetString("RES_Toolbar_Analysis", resourceCulture);
            }
        }

        public static string RES_Toolbar_Question {
            get {
                return ResourceManager.GetString("RES_Toolbar_Question", resourceCulture);
            }
        }

        public static string RES_Toolbar_QuestionAssembly {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionAssembly", resourceCulture);
            }
        }

        public static string RES_Toolbar_QuestionDelete {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionDelete", resourceCulture);
            }
        }

        public static string RES_Toolbar_QuestionGrade {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionGrade", resourceCulture);
            }
        }

        public static string RES_Toolbar_QuestionPrefix {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionPrefix", resourceCulture);
            }
        }

        public static string RES_Toolbar_QuestionQCM {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionQCM", resourceCulture);
            }
        }

        public static string RES_Toolbar_QuestionRank {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionRank", resourceCulture);
            }
        }

        public static string RES_Toolbar_QuestionValue {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionValue", resourceCulture);
            }
        }

        public static string RES_Toolbar_Result {
            get {
                return ResourceManager.GetString("RES_Toolbar_Result", resourceCulture);
            }
        }

        public static string RES_Toolbar_ResultPrefix {
            get {
                return ResourceManager.GetString("RES_Toolbar_ResultPrefix", resourceCulture);
            }
        }

        public static string RES_Toolbar_Settings {
            get {
                return ResourceManager.GetString("RES_Toolbar_Settings", resourceCulture);
            }
        }

        public static string RES_Toolbar_Users {
            get {
                return ResourceManager.GetString("RES_Toolbar_Users", resourceCulture);
            }
        }

        public static string RES_Toolbar_Wizard {
            get {
                return ResourceManager.GetString("RES_Toolbar_Wizard", resourceCulture);
            }
        }

        public static string RES_User_Anonymous {
            get {
                return ResourceManager.GetString("RES_User_Anonymous", resourceCulture);
            }
        }

        public static string RES_UserForm_Address {
            get {
                return ResourceManager.GetString("RES_UserForm_Address", resourceCulture);
            }
        }

        public static string RES_UserForm_Group {
            get {
                return ResourceManager.GetString("RES_UserForm_Group", resourceCulture);
            }
        }

        public static string RES_UserForm_Name {
            get {
                return ResourceManager.GetString("RES_UserForm_Name", resourceCulture);
            }
        }

        public static string RES_UserForm_Password {
            get {
                return ResourceManager.GetString("RES_UserForm_Password", resourceCulture);
            }
        }

        public static string RES_UserForm_Title {
            get {
                return ResourceManager.GetString("RES_UserForm_Title", resourceCulture);
            }
        }

        public static string RES_UserForm_Weight {
            get {
                return ResourceManager.GetString("RES_UserForm_Weight", resourceCulture);
            }
        }

        public static string RES_UserRangeForm_Count {
            get {
                return ResourceManager.GetString("RES_UserRangeForm_Count", resourceCulture);
            }
        }

        public static string RES_UserRangeForm_StartAddress {
            get {
                return ResourceManager.GetString("RES_UserRangeForm_StartAddress", resourceCulture);
            }
        }

        public static string RES_UserRangeForm_Title {
            get {
                return ResourceManager.GetString("RES_UserRangeForm_Title", resourceCulture);
            }
        }

        public static string RES_Users_Unnamed_Session {
            get {
                return ResourceManager.GetString("RES_Users_Unnamed_Session", resourceCulture);
            }
        }

        public static string RES_UsersForm_Address {
            get {
                return ResourceManager.GetString("RES_UsersForm_Address", resourceCulture);
            }
        }

        public static string RES_UsersForm_AddSerie {
            get {
                return ResourceManager.GetString("RES_UsersForm_AddSerie", resourceCulture);
            }
        }

        public static string RES_UsersForm_AddUser {
            get {
                return ResourceManager.GetString("RES_UsersForm_AddUser", resourceCulture);
            }
        }

        public static string RES_UsersForm_AuthenticationMode {
            get {
                return ResourceManager.GetString("RES_UsersForm_AuthenticationMode", resourceCulture);
            }
        }

        public static string RES_UsersForm_BaseConfiguration {
            get {
                return ResourceManager.GetString("RES_UsersForm_BaseConfiguration", resourceCulture);
            }
        }

        public static string RES_UsersForm_BaseModel {
            get {
                return ResourceManager.GetString("RES_UsersForm_BaseModel", resourceCulture);
            }
        }

        public static string RES_UsersForm_BaseOptions {
            get {
                return ResourceManager.GetString("RES_UsersForm_BaseOptions", resourceCulture);
            }
        }

        public static string RES_UsersForm_Group {
            get {
                return ResourceManager.GetString("RES_UsersForm_Group", resourceCulture);
            }
        }

        public static string RES_UsersForm_Location {
            get {
                return ResourceManager.GetString("RES_UsersForm_Location", resourceCulture);
            }
        }

        public static string RES_UsersForm_Name {
            get {
                return ResourceManager.GetString("RES_UsersForm_Name", resourceCulture);
            }
        }

        public static string RES_UsersForm_Password {
            get {
                return ResourceManager.GetString("RES_UsersForm_Password", resourceCulture);
            }
        }

        public static string RES_UsersForm_RemoveAllUsers {
            get {
                return ResourceManager.GetString("RES_UsersForm_RemoveAllUsers", resourceCulture);
            }
        }

        public static string RES_UsersForm_RemoveUser {
            get {
                return ResourceManager.GetString("RES_UsersForm_RemoveUser", resourceCulture);
            }
        }

        public static string RES_UsersForm_Session {
            get {
                return ResourceManager.GetString("RES_UsersForm_Session", resourceCulture);
            }
        }

        public static string RES_UsersForm_Simulate {
            get {
                return ResourceManager.GetString("RES_UsersForm_Simulate", resourceCulture);
            }
        }

        public static string RES_UsersForm_Title {
            get {
                return ResourceManager.GetString("RES_UsersForm_Title", resourceCulture);
            }
        }

        public static string RES_UsersForm_UsersConfiguration {
            get {
                return ResourceManager.GetString("RES_UsersForm_UsersConfiguration", resourceCulture);
            }
        }

        public static string RES_UsersForm_VoteMode {
            get {
                return ResourceManager.GetString("RES_UsersForm_VoteMode", resourceCulture);
            }
        }

        public static string RES_UsersForm_Weight {
            get {
                return ResourceManager.GetString("RES_UsersForm_Weight", resourceCulture);
            }
        }

        public static string RES_Validate {
            get {
                return ResourceManager.GetString("RES_Validate", resourceCulture);
            }
        }

        public static string RES_Vote_ResetOrReuseAnswers {
            get {
                return ResourceManager.GetString("RES_Vote_ResetOrReuseAnswers", resourceCulture);
            }
        }

        public static string RES_VoteMode_Internet {
            get {
                return ResourceManager.GetString("RES_VoteMode_Internet", resourceCulture);
            }
        }

        public static string RES_VoteMode_Local {
            get {
                return ResourceManager.GetString("RES_VoteMode_Local", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_CounterType {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_CounterType", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_CounterType_Answers {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_CounterType_Answers", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_CounterType_Off {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_CounterType_Off", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_CounterType_Votes {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_CounterType_Votes", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_EndVoteAtTimeout {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_EndVoteAtTimeout", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_Message {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_Message", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_StartVoteAutomatically {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_StartVoteAutomatically", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_Timeout {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_Timeout", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_TimerLayout_Horizontal {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_TimerLayout_Horizontal", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_TimerLayout_Vertical {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_TimerLayout_Vertical", resourceCulture);
            }
        }

        public static string RES_VoteOptionsForm_Title {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_Title", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_Address {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Address", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_Answer {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Answer", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_AutoRefresh {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_AutoRefresh", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_Close {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Close", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_Group {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Group", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_Label {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Label", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_Name {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Name", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_ResponseTime {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_ResponseTime", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_Score {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Score", resourceCulture);
            }
        }

        public static string RES_VoteStatusForm_Title {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Title", resourceCulture);
            }
        }
    }
}
