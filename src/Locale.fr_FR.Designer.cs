namespace TelnoRa {
    using global::System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Locale_fr_FR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Locale_fr_FR() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelnoRa.Locale.fr_FR", typeof(Locale_fr_FR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponses de {0} à {1} :.
        /// </summary>
        public static string RES_AnswerForm_Answer {
            get {
                return ResourceManager.GetString("RES_AnswerForm_Answer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (Affect. 1 point, Défect. -1 point, Non soumis 0 point).
        /// </summary>
        public static string RES_AnswerForm_Points {
            get {
                return ResourceManager.GetString("RES_AnswerForm_Points", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponses des votants.
        /// </summary>
        public static string RES_AnswerQCMForm_Title {
            get {
                return ResourceManager.GetString("RES_AnswerQCMForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du résultat :.
        /// </summary>
        public static string RES_AskResultNameForm_ResultName {
            get {
                return ResourceManager.GetString("RES_AskResultNameForm_ResultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choix du nom de résultat.
        /// </summary>
        public static string RES_AskResultNameForm_Title {
            get {
                return ResourceManager.GetString("RES_AskResultNameForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Anonyme.
        /// </summary>
        public static string RES_Authentication_Anonymous {
            get {
                return ResourceManager.GetString("RES_Authentication_Anonymous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dynamique.
        /// </summary>
        public static string RES_Authentication_Dynamic {
            get {
                return ResourceManager.GetString("RES_Authentication_Dynamic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statique.
        /// </summary>
        public static string RES_Authentication_Static {
            get {
                return ResourceManager.GetString("RES_Authentication_Static", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponse envoyée par {0} invalide.
        /// </summary>
        public static string RES_Base_Invalid_Answer {
            get {
                return ResourceManager.GetString("RES_Base_Invalid_Answer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La base n&apos;est pas disponible..
        /// </summary>
        public static string RES_Base_NotAvailable {
            get {
                return ResourceManager.GetString("RES_Base_NotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Base de simulation. Configurez les utilisateurs selon vos besoins..
        /// </summary>
        public static string RES_Base_SimulatedBase {
            get {
                return ResourceManager.GetString("RES_Base_SimulatedBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La base SunVote configure automatiquement les utilisateurs..
        /// </summary>
        public static string RES_Base_SunVoteBase {
            get {
                return ResourceManager.GetString("RES_Base_SunVoteBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TelnoRa.
        /// </summary>
        public static string RES_BaseType_TelnoRa {
            get {
                return ResourceManager.GetString("RES_BaseType_TelnoRa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HyperMaster.
        /// </summary>
        public static string RES_BaseType_HyperMaster {
            get {
                return ResourceManager.GetString("RES_BaseType_HyperMaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SunVote.
        /// </summary>
        public static string RES_BaseType_SunVote {
            get {
                return ResourceManager.GetString("RES_BaseType_SunVote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TCP/IP.
        /// </summary>
        public static string RES_BaseType_TCP {
            get {
                return ResourceManager.GetString("RES_BaseType_TCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string RES_Cancel {
            get {
                return ResourceManager.GetString("RES_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle réponse.
        /// </summary>
        public static string RES_DefaultAnswerLabel {
            get {
                return ResourceManager.GetString("RES_DefaultAnswerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle question.
        /// </summary>
        public static string RES_DefaultQuestionLabel {
            get {
                return ResourceManager.GetString("RES_DefaultQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Répertoire d&apos;accueil :.
        /// </summary>
        public static string RES_GeneralSettingsForm_HomeDirectory {
            get {
                return ResourceManager.GetString("RES_GeneralSettingsForm_HomeDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Langue :.
        /// </summary>
        public static string RES_GeneralSettingsForm_Language {
            get {
                return ResourceManager.GetString("RES_GeneralSettingsForm_Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options générales du plugiciel.
        /// </summary>
        public static string RES_GeneralSettingsForm_Title {
            get {
                return ResourceManager.GetString("RES_GeneralSettingsForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans nom.
        /// </summary>
        public static string RES_Group_Unnamed {
            get {
                return ResourceManager.GetString("RES_Group_Unnamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mauvaises.
        /// </summary>
        public static string RES_Histogram_Bad {
            get {
                return ResourceManager.GetString("RES_Histogram_Bad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bonnes.
        /// </summary>
        public static string RES_Histogram_Good {
            get {
                return ResourceManager.GetString("RES_Histogram_Good", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Notes.
        /// </summary>
        public static string RES_Histogram_Grade {
            get {
                return ResourceManager.GetString("RES_Histogram_Grade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Points.
        /// </summary>
        public static string RES_Histogram_Score {
            get {
                return ResourceManager.GetString("RES_Histogram_Score", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une série par :.
        /// </summary>
        public static string RES_HistogramOptions_SeriePerQuestionOrTheme {
            get {
                return ResourceManager.GetString("RES_HistogramOptions_SeriePerQuestionOrTheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une série par :.
        /// </summary>
        public static string RES_HistogramOptions_SeriePerUserOrGroup {
            get {
                return ResourceManager.GetString("RES_HistogramOptions_SeriePerUserOrGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de l&apos;histogramme.
        /// </summary>
        public static string RES_HistogramOptions_Title {
            get {
                return ResourceManager.GetString("RES_HistogramOptions_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec mauvaises réponses.
        /// </summary>
        public static string RES_HistogramOptionsControl_RepartitionType_BadAnswers {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_BadAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec bonnes et mauvaises réponses.
        /// </summary>
        public static string RES_HistogramOptionsControl_RepartitionType_GoodAndBadAnswers {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_GoodAndBadAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec bonnes réponses.
        /// </summary>
        public static string RES_HistogramOptionsControl_RepartitionType_GoodAnswers {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_GoodAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec notes.
        /// </summary>
        public static string RES_HistogramOptionsControl_RepartitionType_Grades {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_Grades", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec occurrences par réponse.
        /// </summary>
        public static string RES_HistogramOptionsControl_RepartitionType_OccurrencesPerAnswer {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_OccurrencesPerAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec occurrences par réponse triées.
        /// </summary>
        public static string RES_HistogramOptionsControl_RepartitionType_OccurrencesPerAnswerSorted {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_OccurrencesPerAnswerSorted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec scores.
        /// </summary>
        public static string RES_HistogramOptionsControl_RepartitionType_Scores {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_RepartitionType_Scores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total calculé à partir du nombre de réponses.
        /// </summary>
        public static string RES_HistogramOptionsControl_TotalType_Answers {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_TotalType_Answers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total calculé à partir du nombre de votes.
        /// </summary>
        public static string RES_HistogramOptionsControl_TotalType_Votes {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_TotalType_Votes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs absolues.
        /// </summary>
        public static string RES_HistogramOptionsControl_ValueType_Absolute {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_ValueType_Absolute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs en pourcentage.
        /// </summary>
        public static string RES_HistogramOptionsControl_ValueType_Percentage {
            get {
                return ResourceManager.GetString("RES_HistogramOptionsControl_ValueType_Percentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options.
        /// </summary>
        public static string RES_Options {
            get {
                return ResourceManager.GetString("RES_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Abstention.
        /// </summary>
        public static string RES_QuestionAssembly_Abstention {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Abstention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Abstentions.
        /// </summary>
        public static string RES_QuestionAssembly_AbstentionCount {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_AbstentionCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choix possibles.
        /// </summary>
        public static string RES_QuestionAssembly_Choices {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Choices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Décompte des votes.
        /// </summary>
        public static string RES_QuestionAssembly_Counts {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Counts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string RES_QuestionAssembly_No {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contre.
        /// </summary>
        public static string RES_QuestionAssembly_NoCount {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_NoCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résolution.
        /// </summary>
        public static string RES_QuestionAssembly_Resolution {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Resolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résolution repoussée.
        /// </summary>
        public static string RES_QuestionAssembly_ResolutionFailed {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_ResolutionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résolution adoptée.
        /// </summary>
        public static string RES_QuestionAssembly_ResolutionPassed {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_ResolutionPassed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de question.
        /// </summary>
        public static string RES_QuestionAssembly_Type {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        public static string RES_QuestionAssembly_Yes {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour.
        /// </summary>
        public static string RES_QuestionAssembly_YesCount {
            get {
                return ResourceManager.GetString("RES_QuestionAssembly_YesCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponses.
        /// </summary>
        public static string RES_QuestionAssemblyForm_AnswersGroup {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_AnswersGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enoncé de la question :.
        /// </summary>
        public static string RES_QuestionAssemblyForm_Label {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de notation :.
        /// </summary>
        public static string RES_QuestionAssemblyForm_PrefixType {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_PrefixType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Règle de résolution :.
        /// </summary>
        public static string RES_QuestionAssemblyForm_ResolutionType {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_ResolutionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à majorité simple.
        /// </summary>
        public static string RES_QuestionAssemblyForm_ResolutionType_Half {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_ResolutionType_Half", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à majorité des deux tiers.
        /// </summary>
        public static string RES_QuestionAssemblyForm_ResolutionType_TwoThirds {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_ResolutionType_TwoThirds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à unanimité.
        /// </summary>
        public static string RES_QuestionAssemblyForm_ResolutionType_Unanimity {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_ResolutionType_Unanimity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séparateur des votes : .
        /// </summary>
        public static string RES_QuestionAssemblyForm_SeparatorType {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_SeparatorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thème : .
        /// </summary>
        public static string RES_QuestionAssemblyForm_Theme {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_Theme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question de type vote.
        /// </summary>
        public static string RES_QuestionAssemblyForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alternatives de vote :.
        /// </summary>
        public static string RES_QuestionAssemblyForm_VoteType {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_VoteType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui, Non.
        /// </summary>
        public static string RES_QuestionAssemblyForm_VoteType_YesNo {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_VoteType_YesNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui, Non, Abstention.
        /// </summary>
        public static string RES_QuestionAssemblyForm_VoteType_YesNoAbstention {
            get {
                return ResourceManager.GetString("RES_QuestionAssemblyForm_VoteType_YesNoAbstention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En lettres majuscules.
        /// </summary>
        public static string RES_QuestionForm_DisplayType_Alpha {
            get {
                return ResourceManager.GetString("RES_QuestionForm_DisplayType_Alpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lettre-nombre.
        /// </summary>
        public static string RES_QuestionForm_DisplayType_AlphaNumeric {
            get {
                return ResourceManager.GetString("RES_QuestionForm_DisplayType_AlphaNumeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numériques.
        /// </summary>
        public static string RES_QuestionForm_DisplayType_Numeric {
            get {
                return ResourceManager.GetString("RES_QuestionForm_DisplayType_Numeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enoncé :.
        /// </summary>
        public static string RES_QuestionForm_Label {
            get {
                return ResourceManager.GetString("RES_QuestionForm_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caché.
        /// </summary>
        public static string RES_QuestionForm_SeparatorType_Hidden {
            get {
                return ResourceManager.GetString("RES_QuestionForm_SeparatorType_Hidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thème :.
        /// </summary>
        public static string RES_QuestionForm_Theme {
            get {
                return ResourceManager.GetString("RES_QuestionForm_Theme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question de type note.
        /// </summary>
        public static string RES_QuestionGrade_Type {
            get {
                return ResourceManager.GetString("RES_QuestionGrade_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Note la plus élevée :.
        /// </summary>
        public static string RES_QuestionGradeForm_MaxGrade {
            get {
                return ResourceManager.GetString("RES_QuestionGradeForm_MaxGrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Note la moins élevée :.
        /// </summary>
        public static string RES_QuestionGradeForm_MinGrade {
            get {
                return ResourceManager.GetString("RES_QuestionGradeForm_MinGrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question de type note.
        /// </summary>
        public static string RES_QuestionGradeForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionGradeForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher un message.
        /// </summary>
        public static string RES_QuestionOption_DisplayMessage {
            get {
                return ResourceManager.GetString("RES_QuestionOption_DisplayMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question type QCM.
        /// </summary>
        public static string RES_QuestionQCM_Type {
            get {
                return ResourceManager.GetString("RES_QuestionQCM_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponses acceptées :.
        /// </summary>
        public static string RES_QuestionQCMForm_AcceptedAnswers {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_AcceptedAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Libellé :.
        /// </summary>
        public static string RES_QuestionQCMForm_AnswerLabel {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_AnswerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Score :.
        /// </summary>
        public static string RES_QuestionQCMForm_AnswerPoints {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_AnswerPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponses possibles.
        /// </summary>
        public static string RES_QuestionQCMForm_Answers {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_Answers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponse choisie.
        /// </summary>
        public static string RES_QuestionQCMForm_AnswersGroup {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_AnswersGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total attribuable par question :.
        /// </summary>
        public static string RES_QuestionQCMForm_GlobalScore {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_GlobalScore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de notation :.
        /// </summary>
        public static string RES_QuestionQCMForm_PrefixType {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_PrefixType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pondération par réponse.
        /// </summary>
        public static string RES_QuestionQCMForm_ScoreGroup {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_ScoreGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Méthode de calcul du score :.
        /// </summary>
        public static string RES_QuestionQCMForm_ScoreMethod {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_ScoreMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout ou rien.
        /// </summary>
        public static string RES_QuestionQCMForm_ScoreMethod_AllOrNothing {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_ScoreMethod_AllOrNothing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cumulé.
        /// </summary>
        public static string RES_QuestionQCMForm_ScoreMethod_Cumulated {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_ScoreMethod_Cumulated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séparateur des votes :.
        /// </summary>
        public static string RES_QuestionQCMForm_SeparatorType {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_SeparatorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question type QCM.
        /// </summary>
        public static string RES_QuestionQCMForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionQCMForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question de type classement.
        /// </summary>
        public static string RES_QuestionRank_Type {
            get {
                return ResourceManager.GetString("RES_QuestionRank_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Libellé :.
        /// </summary>
        public static string RES_QuestionRankForm_AnswerLabel {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_AnswerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponses possibles.
        /// </summary>
        public static string RES_QuestionRankForm_Answers {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_Answers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponse choisie.
        /// </summary>
        public static string RES_QuestionRankForm_AnswersGroup {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_AnswersGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de notation :.
        /// </summary>
        public static string RES_QuestionRankForm_PrefixType {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_PrefixType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séparateur des votes :.
        /// </summary>
        public static string RES_QuestionRankForm_SeparatorType {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_SeparatorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question de type classement.
        /// </summary>
        public static string RES_QuestionRankForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionRankForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votes démocratiques.
        /// </summary>
        public static string RES_QuestionTypeForm_QuestionAssembly {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionAssembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Note.
        /// </summary>
        public static string RES_QuestionTypeForm_QuestionGrade {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionGrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Propositions acceptées.
        /// </summary>
        public static string RES_QuestionTypeForm_QuestionQCM {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionQCM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classement.
        /// </summary>
        public static string RES_QuestionTypeForm_QuestionRank {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionRank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur.
        /// </summary>
        public static string RES_QuestionTypeForm_QuestionValue {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_QuestionValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Définir le type d&apos;une question.
        /// </summary>
        public static string RES_QuestionTypeForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistant.
        /// </summary>
        public static string RES_QuestionTypeForm_Wizard {
            get {
                return ResourceManager.GetString("RES_QuestionTypeForm_Wizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question par {0} valeurs.
        /// </summary>
        public static string RES_QuestionValue_Type {
            get {
                return ResourceManager.GetString("RES_QuestionValue_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponse correcte :.
        /// </summary>
        public static string RES_QuestionValueForm_CorrectAnswer {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_CorrectAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comporte une réponse correcte.
        /// </summary>
        public static string RES_QuestionValueForm_HasCorrectAnswer {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_HasCorrectAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Borne minimum :.
        /// </summary>
        public static string RES_QuestionValueForm_LowerLimit {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_LowerLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Score si correcte :.
        /// </summary>
        public static string RES_QuestionValueForm_ScoreIfCorrect {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_ScoreIfCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Question de type valeur.
        /// </summary>
        public static string RES_QuestionValueForm_Title {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Borne maximum :.
        /// </summary>
        public static string RES_QuestionValueForm_UpperLimit {
            get {
                return ResourceManager.GetString("RES_QuestionValueForm_UpperLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string RES_Rank_Name {
            get {
                return ResourceManager.GetString("RES_Rank_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Points.
        /// </summary>
        public static string RES_Rank_Score {
            get {
                return ResourceManager.GetString("RES_Rank_Score", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à de :.
        /// </summary>
        public static string RES_RankOptions_From {
            get {
                return ResourceManager.GetString("RES_RankOptions_From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe.
        /// </summary>
        public static string RES_RankOptions_Group {
            get {
                return ResourceManager.GetString("RES_RankOptions_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classé par :.
        /// </summary>
        public static string RES_RankOptions_RankType {
            get {
                return ResourceManager.GetString("RES_RankOptions_RankType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps de réponse.
        /// </summary>
        public static string RES_RankOptions_ResponseTime {
            get {
                return ResourceManager.GetString("RES_RankOptions_ResponseTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options du classement.
        /// </summary>
        public static string RES_RankOptions_Title {
            get {
                return ResourceManager.GetString("RES_RankOptions_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à :.
        /// </summary>
        public static string RES_RankOptions_To {
            get {
                return ResourceManager.GetString("RES_RankOptions_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur.
        /// </summary>
        public static string RES_RankOptions_User {
            get {
                return ResourceManager.GetString("RES_RankOptions_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultat.
        /// </summary>
        public static string RES_Result_Label {
            get {
                return ResourceManager.GetString("RES_Result_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans nom.
        /// </summary>
        public static string RES_Result_Unnamed {
            get {
                return ResourceManager.GetString("RES_Result_Unnamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultat actuellement affiché.
        /// </summary>
        public static string RES_ResultForm_CurrentResult {
            get {
                return ResourceManager.GetString("RES_ResultForm_CurrentResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le résultat.
        /// </summary>
        public static string RES_ResultForm_DeleteResult {
            get {
                return ResourceManager.GetString("RES_ResultForm_DeleteResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau résultat.
        /// </summary>
        public static string RES_ResultForm_NewResult {
            get {
                return ResourceManager.GetString("RES_ResultForm_NewResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suivant.
        /// </summary>
        public static string RES_ResultForm_Next {
            get {
                return ResourceManager.GetString("RES_ResultForm_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Précédent.
        /// </summary>
        public static string RES_ResultForm_Previous {
            get {
                return ResourceManager.GetString("RES_ResultForm_Previous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intitulé de la question :.
        /// </summary>
        public static string RES_ResultForm_QuestionLabel {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choix des questions :.
        /// </summary>
        public static string RES_ResultForm_QuestionSelection {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes.
        /// </summary>
        public static string RES_ResultForm_QuestionSelection_All {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionSelection_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Questions.
        /// </summary>
        public static string RES_ResultForm_QuestionSelection_Questions {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionSelection_Questions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thèmes.
        /// </summary>
        public static string RES_ResultForm_QuestionSelection_Themes {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionSelection_Themes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de question :.
        /// </summary>
        public static string RES_ResultForm_QuestionType {
            get {
                return ResourceManager.GetString("RES_ResultForm_QuestionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de résultat :.
        /// </summary>
        public static string RES_ResultForm_ResultType {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Décompte théorique.
        /// </summary>
        public static string RES_ResultForm_ResultType_Assembly {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType_Assembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Histogramme.
        /// </summary>
        public static string RES_ResultForm_ResultType_Histogram {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType_Histogram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classement.
        /// </summary>
        public static string RES_ResultForm_ResultType_Rank {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType_Rank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Secteurs.
        /// </summary>
        public static string RES_ResultForm_ResultType_Sectors {
            get {
                return ResourceManager.GetString("RES_ResultForm_ResultType_Sectors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau résultat.
        /// </summary>
        public static string RES_ResultForm_Title {
            get {
                return ResourceManager.GetString("RES_ResultForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choix des utilisateurs :.
        /// </summary>
        public static string RES_ResultForm_UserSelection {
            get {
                return ResourceManager.GetString("RES_ResultForm_UserSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous.
        /// </summary>
        public static string RES_ResultForm_UserSelection_Local_All {
            get {
                return ResourceManager.GetString("RES_ResultForm_UserSelection_Local_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupes.
        /// </summary>
        public static string RES_ResultForm_UserSelection_Local_Groups {
            get {
                return ResourceManager.GetString("RES_ResultForm_UserSelection_Local_Groups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateurs.
        /// </summary>
        public static string RES_ResultForm_UserSelection_Local_Users {
            get {
                return ResourceManager.GetString("RES_ResultForm_UserSelection_Local_Users", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestionnaire d&apos;histogramme.
        /// </summary>
        public static string RES_ResultOption_Histogram {
            get {
                return ResourceManager.GetString("RES_ResultOption_Histogram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestionnaire de classement.
        /// </summary>
        public static string RES_ResultOption_Rank {
            get {
                return ResourceManager.GetString("RES_ResultOption_Rank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestionnaire de secteurs.
        /// </summary>
        public static string RES_ResultOption_Sectors {
            get {
                return ResourceManager.GetString("RES_ResultOption_Sectors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs :.
        /// </summary>
        public static string RES_ResultOptions_RepartitionType {
            get {
                return ResourceManager.GetString("RES_ResultOptions_RepartitionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total :.
        /// </summary>
        public static string RES_ResultOptions_TotalType {
            get {
                return ResourceManager.GetString("RES_ResultOptions_TotalType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de valeurs :.
        /// </summary>
        public static string RES_ResultOptions_ValueType {
            get {
                return ResourceManager.GetString("RES_ResultOptions_ValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mauvaises.
        /// </summary>
        public static string RES_Sector_Bad {
            get {
                return ResourceManager.GetString("RES_Sector_Bad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bonnes.
        /// </summary>
        public static string RES_Sector_Good {
            get {
                return ResourceManager.GetString("RES_Sector_Good", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Points.
        /// </summary>
        public static string RES_Sector_Score {
            get {
                return ResourceManager.GetString("RES_Sector_Score", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupes de données par :.
        /// </summary>
        public static string RES_SectorOptions_GroupType {
            get {
                return ResourceManager.GetString("RES_SectorOptions_GroupType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options des secteurs.
        /// </summary>
        public static string RES_SectorOptions_Title {
            get {
                return ResourceManager.GetString("RES_SectorOptions_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à questions ou thèmes.
        /// </summary>
        public static string RES_SectorOptionsControl_GroupType_QuestionsOrThemes {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_GroupType_QuestionsOrThemes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à utilisateurs ou groupes.
        /// </summary>
        public static string RES_SectorOptionsControl_GroupType_UsersOrGroups {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_GroupType_UsersOrGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec mauvaises réponses.
        /// </summary>
        public static string RES_SectorOptionsControl_RepartitionType_BadAnswers {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_BadAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec bonnes et mauvaises réponses.
        /// </summary>
        public static string RES_SectorOptionsControl_RepartitionType_GoodAndBadAnswers {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_GoodAndBadAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec bonnes réponses.
        /// </summary>
        public static string RES_SectorOptionsControl_RepartitionType_GoodAnswers {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_GoodAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec nombre de réponses.
        /// </summary>
        public static string RES_SectorOptionsControl_RepartitionType_OccurrencesPerAnswer {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_OccurrencesPerAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec scores.
        /// </summary>
        public static string RES_SectorOptionsControl_RepartitionType_Scores {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_RepartitionType_Scores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total calculé à partir du nombre de réponses.
        /// </summary>
        public static string RES_SectorOptionsControl_TotalType_Answers {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_TotalType_Answers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total calculé à partir du nombre de votes.
        /// </summary>
        public static string RES_SectorOptionsControl_TotalType_Votes {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_TotalType_Votes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs absolues.
        /// </summary>
        public static string RES_SectorOptionsControl_ValueType_Absolute {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_ValueType_Absolute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs en pourcentage.
        /// </summary>
        public static string RES_SectorOptionsControl_ValueType_Percentage {
            get {
                return ResourceManager.GetString("RES_SectorOptionsControl_ValueType_Percentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir le répertoire d&apos;accueil pour les données du plugiciel.
        /// </summary>
        public static string RES_Settings_SelectHomeDirectory {
            get {
                return ResourceManager.GetString("RES_Settings_SelectHomeDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dépouillement.
        /// </summary>
        public static string RES_Toolbar_Analysis {
            get {
                return ResourceManager.GetString("RES_Toolbar_Analysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Questions.
        /// </summary>
        public static string RES_Toolbar_Question {
            get {
                return ResourceManager.GetString("RES_Toolbar_Question", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votes démocratiques.
        /// </summary>
        public static string RES_Toolbar_QuestionAssembly {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionAssembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser la question.
        /// </summary>
        public static string RES_Toolbar_QuestionDelete {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Note.
        /// </summary>
        public static string RES_Toolbar_QuestionGrade {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionGrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de la question.
        /// </summary>
        public static string RES_Toolbar_QuestionPrefix {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Propositions.
        /// </summary>
        public static string RES_Toolbar_QuestionQCM {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionQCM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classement.
        /// </summary>
        public static string RES_Toolbar_QuestionRank {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionRank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur.
        /// </summary>
        public static string RES_Toolbar_QuestionValue {
            get {
                return ResourceManager.GetString("RES_Toolbar_QuestionValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultats.
        /// </summary>
        public static string RES_Toolbar_Result {
            get {
                return ResourceManager.GetString("RES_Toolbar_Result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options du résultat.
        /// </summary>
        public static string RES_Toolbar_ResultPrefix {
            get {
                return ResourceManager.GetString("RES_Toolbar_ResultPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options générales.
        /// </summary>
        public static string RES_Toolbar_Settings {
            get {
                return ResourceManager.GetString("RES_Toolbar_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateurs.
        /// </summary>
        public static string RES_Toolbar_Users {
            get {
                return ResourceManager.GetString("RES_Toolbar_Users", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistant.
        /// </summary>
        public static string RES_Toolbar_Wizard {
            get {
                return ResourceManager.GetString("RES_Toolbar_Wizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Anonyme.
        /// </summary>
        public static string RES_User_Anonymous {
            get {
                return ResourceManager.GetString("RES_User_Anonymous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse :.
        /// </summary>
        public static string RES_UserForm_Address {
            get {
                return ResourceManager.GetString("RES_UserForm_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe :.
        /// </summary>
        public static string RES_UserForm_Group {
            get {
                return ResourceManager.GetString("RES_UserForm_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom :.
        /// </summary>
        public static string RES_UserForm_Name {
            get {
                return ResourceManager.GetString("RES_UserForm_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe :.
        /// </summary>
        public static string RES_UserForm_Password {
            get {
                return ResourceManager.GetString("RES_UserForm_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvel utilisateur.
        /// </summary>
        public static string RES_UserForm_Title {
            get {
                return ResourceManager.GetString("RES_UserForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Poids :.
        /// </summary>
        public static string RES_UserForm_Weight {
            get {
                return ResourceManager.GetString("RES_UserForm_Weight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à de :.
        /// </summary>
        public static string RES_UserRangeForm_Count {
            get {
                return ResourceManager.GetString("RES_UserRangeForm_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Début de l&apos;adresse :.
        /// </summary>
        public static string RES_UserRangeForm_StartAddress {
            get {
                return ResourceManager.GetString("RES_UserRangeForm_StartAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle série.
        /// </summary>
        public static string RES_UserRangeForm_Title {
            get {
                return ResourceManager.GetString("RES_UserRangeForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Session sans nom.
        /// </summary>
        public static string RES_Users_Unnamed_Session {
            get {
                return ResourceManager.GetString("RES_Users_Unnamed_Session", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse :.
        /// </summary>
        public static string RES_UsersForm_Address {
            get {
                return ResourceManager.GetString("RES_UsersForm_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une série....
        /// </summary>
        public static string RES_UsersForm_AddSerie {
            get {
                return ResourceManager.GetString("RES_UsersForm_AddSerie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un utilisateur....
        /// </summary>
        public static string RES_UsersForm_AddUser {
            get {
                return ResourceManager.GetString("RES_UsersForm_AddUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode d&apos;authentification :.
        /// </summary>
        public static string RES_UsersForm_AuthenticationMode {
            get {
                return ResourceManager.GetString("RES_UsersForm_AuthenticationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration de la base de données.
        /// </summary>
        public static string RES_UsersForm_BaseConfiguration {
            get {
                return ResourceManager.GetString("RES_UsersForm_BaseConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Base utilisée :.
        /// </summary>
        public static string RES_UsersForm_BaseModel {
            get {
                return ResourceManager.GetString("RES_UsersForm_BaseModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de la base de données.
        /// </summary>
        public static string RES_UsersForm_BaseOptions {
            get {
                return ResourceManager.GetString("RES_UsersForm_BaseOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe :.
        /// </summary>
        public static string RES_UsersForm_Group {
            get {
                return ResourceManager.GetString("RES_UsersForm_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Emplacement des fichiers :.
        /// </summary>
        public static string RES_UsersForm_Location {
            get {
                return ResourceManager.GetString("RES_UsersForm_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom :.
        /// </summary>
        public static string RES_UsersForm_Name {
            get {
                return ResourceManager.GetString("RES_UsersForm_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe :.
        /// </summary>
        public static string RES_UsersForm_Password {
            get {
                return ResourceManager.GetString("RES_UsersForm_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer tous les utilisateurs.
        /// </summary>
        public static string RES_UsersForm_RemoveAllUsers {
            get {
                return ResourceManager.GetString("RES_UsersForm_RemoveAllUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer l&apos;utilisateur.
        /// </summary>
        public static string RES_UsersForm_RemoveUser {
            get {
                return ResourceManager.GetString("RES_UsersForm_RemoveUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Session :.
        /// </summary>
        public static string RES_UsersForm_Session {
            get {
                return ResourceManager.GetString("RES_UsersForm_Session", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Simulation.
        /// </summary>
        public static string RES_UsersForm_Simulate {
            get {
                return ResourceManager.GetString("RES_UsersForm_Simulate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Editeur de la base de données.
        /// </summary>
        public static string RES_UsersForm_Title {
            get {
                return ResourceManager.GetString("RES_UsersForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration des utilisateurs.
        /// </summary>
        public static string RES_UsersForm_UsersConfiguration {
            get {
                return ResourceManager.GetString("RES_UsersForm_UsersConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode de vote :.
        /// </summary>
        public static string RES_UsersForm_VoteMode {
            get {
                return ResourceManager.GetString("RES_UsersForm_VoteMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Poids :.
        /// </summary>
        public static string RES_UsersForm_Weight {
            get {
                return ResourceManager.GetString("RES_UsersForm_Weight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider.
        /// </summary>
        public static string RES_Validate {
            get {
                return ResourceManager.GetString("RES_Validate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser les réponses.
        /// </summary>
        public static string RES_Vote_ResetOrReuseAnswers {
            get {
                return ResourceManager.GetString("RES_Vote_ResetOrReuseAnswers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à via Internet.
        /// </summary>
        public static string RES_VoteMode_Internet {
            get {
                return ResourceManager.GetString("RES_VoteMode_Internet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à via le réseau local.
        /// </summary>
        public static string RES_VoteMode_Local {
            get {
                return ResourceManager.GetString("RES_VoteMode_Local", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher un :.
        /// </summary>
        public static string RES_VoteOptionsForm_CounterType {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_CounterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à compteur des votes exprimés.
        /// </summary>
        public static string RES_VoteOptionsForm_CounterType_Answers {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_CounterType_Answers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à non (le mode du vote doit être XXX ou NOSTAT).
        /// </summary>
        public static string RES_VoteOptionsForm_CounterType_Off {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_CounterType_Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à compteur des votes.
        /// </summary>
        public static string RES_VoteOptionsForm_CounterType_Votes {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_CounterType_Votes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les réponses ne sont plus acceptées à la fin du chronomètre.
        /// </summary>
        public static string RES_VoteOptionsForm_EndVoteAtTimeout {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_EndVoteAtTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message affiché avant le vote :.
        /// </summary>
        public static string RES_VoteOptionsForm_Message {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lancer le vote automatiquement à la fin du message.
        /// </summary>
        public static string RES_VoteOptionsForm_StartVoteAutomatically {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_StartVoteAutomatically", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée du chronomètre :.
        /// </summary>
        public static string RES_VoteOptionsForm_Timeout {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à horizontalement.
        /// </summary>
        public static string RES_VoteOptionsForm_TimerLayout_Horizontal {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_TimerLayout_Horizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à verticalement.
        /// </summary>
        public static string RES_VoteOptionsForm_TimerLayout_Vertical {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_TimerLayout_Vertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options du vote.
        /// </summary>
        public static string RES_VoteOptionsForm_Title {
            get {
                return ResourceManager.GetString("RES_VoteOptionsForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP :.
        /// </summary>
        public static string RES_VoteStatusForm_Address {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponse (s).
        /// </summary>
        public static string RES_VoteStatusForm_Answer {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Answer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actualisation automatique.
        /// </summary>
        public static string RES_VoteStatusForm_AutoRefresh {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_AutoRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer fenêtre.
        /// </summary>
        public static string RES_VoteStatusForm_Close {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe :.
        /// </summary>
        public static string RES_VoteStatusForm_Group {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à en attente....
        /// </summary>
        public static string RES_VoteStatusForm_Label {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom :.
        /// </summary>
        public static string RES_VoteStatusForm_Name {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps de réponse :.
        /// </summary>
        public static string RES_VoteStatusForm_ResponseTime {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_ResponseTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Score :.
        /// </summary>
        public static string RES_VoteStatusForm_Score {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Score", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etat du vote.
        /// </summary>
        public static string RES_VoteStatusForm_Title {
            get {
                return ResourceManager.GetString("RES_VoteStatusForm_Title", resourceCulture);
            }
        }
    }
}
