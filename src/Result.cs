using System;
using System.Collections.Generic;
using System.Text;

namespace TelnoRa
{
    [Serializable]
    public class Result : ICloneable
    {
        //
        // Members
        //

        public List<Question> Questions;
        public List<string> Themes;
        public List<User> Users;
        public List<Group> Groups;
        public List<User> AvailableUsers;
        public List<UserAnswers> Answers;
        private EzPresentation presentation;
        private int id;
        private int slideId;
        private string label;

        /// <summary>	The result options. </summary>
        private ResultOptions resultOptions;

        /// <summary>	Type of the user repartition. </summary>
        private UserRepartitionType userRepartitionType;

        /// <summary>	Type of the question repartition. </summary>
        private QuestionRepartitionType questionRepartitionType;

        /// <summary>	True to use, false to ignore the weight. </summary>
        private bool useWeight;

        /// <summary>
        /// Gets or sets the presentation.
        /// </summary>
        /// <value>
        /// The presentation.
        /// </value>
        public EzPresentation Presentation
        {
            get
            {
                return presentation;   
            }
            set
            {
                presentation = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the result.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets the identifier of the slide that contains the result.
        /// </summary>
        /// <value>
        /// The zero-based identifier of the slide.
        /// </value>
        public int SlideId
        {
            get
            {
                return slideId;
            }
            set
            {
                slideId = value;
            }
        }

        /// <summary>
        /// Gets or sets the optional name of the result. If null or empty string the name is automatically generated from the questions and users.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
                // ne pas appeler Presentation.Write() car on peut etre dans le constructeur de la result en train de copier une result deja existante (dans Result.Clone).
                // si la presentation est modifie pendant ce temps la, l'appel à Presentation.Write() n'écire pas la result courante, celle que sera utilisée pour l'execution du retul
                // on se retrouve avec une decorréltaion entre la feuille presentation et le result utilisé pour l'execution
                // le Presentation.Write() se fait à la sauvegarde du doc donc on peut attendre ce moment pour le faire
            }
        }

        /// <summary>
        /// Gets or sets the result options.
        /// </summary>
        /// <value>
        /// The result options.
        /// </value>
        public ResultOptions ResultOptions
        {
            get
            {
                return resultOptions;
            }
            set
            {
                resultOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the user repartition.
        /// </summary>
        /// <value>
        /// The type of the user repartition.
        /// </value>
        public UserRepartitionType UserRepartitionType
        {
            get
            {
                return userRepartitionType;
            }
            set
            {
                userRepartitionType = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the question repartition.
        /// </summary>
        /// <value>
        /// The type of the question repartition.
        /// </value>
        public QuestionRepartitionType QuestionRepartitionType
        {
            get
            {
                return questionRepartitionType;
            }
            set
            {
                questionRepartitionType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the user weight. Weight reflects the user number of subscriptions to the account
        /// </summary>
        /// <value>
        /// true if to use, false if not.
        /// </value>
        public bool UseWeight
        {
            get
            {
                return useWeight;
            }
            set
            {
                useWeight = value;
            }
        }
        //
        // Constructor
        //
        public Result(EzPresentation presentation)
        {
            Presentation = presentation;

            // This overload assigns a fresh id and binds the result to the slide that is current
            // at construction time, if any (none while a presentation loads).
            Id = Presentation.GetNewResultId();
            Microsoft.Office.Interop.PowerPoint.Slide slide = Presentation.GetCurrentSlide();
            SlideId = (slide != null) ? slide.SlideID : 0;

            Label = null;
            ResultOptions = null;
            UserRepartitionType = UserRepartitionType.REPARTITION_TOTAL;
            QuestionRepartitionType = QuestionRepartitionType.REPARTITION_QUESTION;
            UseWeight = true;

            Questions = new List<Question>();
            Themes = new List<string>();
            Users = new List<User>();
            Groups = new List<Group>();
            // AvailableUsers is a copy of the presentation's user list taken at construction.
            // Users added to the presentation later are not seen by this result.
            AvailableUsers = new List<User>(Presentation.GetAvailableUsers());
            Answers = new List<UserAnswers>();
        }

        /// <summary>
        /// This overload never sets Id or SlideId, so both keep their default of 0 unless the
        /// caller assigns them.
        /// </summary>
        public Result(EzPresentation presentation, List<UserAnswers> answers)
        {
            Presentation = presentation;

            Label = null;
            ResultOptions = null;
            UserRepartitionType = UserRepartitionType.REPARTITION_TOTAL;
            QuestionRepartitionType = QuestionRepartitionType.REPARTITION_QUESTION;
            UseWeight = true;

            Questions = new List<Question>();
            Themes = new List<string>();
            Users = new List<User>();
            Groups = new List<Group>();
            AvailableUsers = new List<User>(Presentation.GetAvailableUsers());
            // The list is copied, but the UserAnswers objects are shared with the caller.
            Answers = new List<UserAnswers>(answers);
        }

        //
        // ICloneable
        //

        /// <summary>	Creates a new object that is a copy of the current instance. </summary>
        /// <returns>	A copy of this object. </returns>
        public object Clone()
        {
            Utilities.Trace("Result::Clone()");

            // MemberwiseClone leaves the clone sharing Presentation and the same Answers list
            // instance with this result. Only the lists below are replaced.
            Result result = (Result)this.MemberwiseClone();
            // ResultOptions is cloned so that changing the copy's options does not change the
            // original.
            result.ResultOptions = ResultOptions != null ? (ResultOptions)ResultOptions.Clone() : null;
            // These are new lists, but the Question, User and Group objects inside them are the
            // same instances as in the original.
            result.Questions = new List<Question>(this.Questions);
            result.Themes = new List<string>(this.Themes);
            result.Users = new List<User>(this.Users);
            result.Groups = new List<Group>(this.Groups);
            result.AvailableUsers = new List<User>(this.AvailableUsers);

            return result;
        }

        /// <summary>	Default label. </summary>
        public string DefaultLabel()
        {
            // Precedence: a single question names the result by its label. Otherwise a single
            // theme names it. Otherwise the localized pattern is filled with the id and the
            // options' label, or with an empty string when there are no options.
            if (Questions.Count == 1)
            {
                return Questions[0].Label;
            }
            else if (Themes.Count == 1)
            {
                return Themes[0];
            }
            else
            {
                if (this.ResultOptions != null)
                {
                    return String.Format(Locale.GetString("Result_Label"), this.Id, this.ResultOptions.DefaultLabel());
                }
                else
                {
                    return String.Format(Locale.GetString("Result_Label"), this.Id, "");
                }
            }
        }

        /// <summary>	Gets the label. </summary>
        /// <returns>	The label. </returns>
        public string GetLabel()
        {
            // A null or empty Label both fall back to the generated label.
            if ((null == Label) || (Label == ""))
            {
                return DefaultLabel();
            }
            return Label;
        }

        /// <summary>	Related questions. </summary>
        public List<Question> RelatedQuestions()
        {
            List<Question> questions = new List<Question>();

            switch (QuestionRepartitionType)
            {
                // REPARTITION_TOTAL and REPARTITION_QUESTION both use exactly the chosen Questions
                // list.
                case QuestionRepartitionType.REPARTITION_TOTAL:
                case QuestionRepartitionType.REPARTITION_QUESTION:
                    questions = new List<Question>(Questions);
                    break;
                // In theme mode, questions are taken from the whole presentation, whatever is in
                // Questions. A theme listed twice adds its questions twice.
                case QuestionRepartitionType.REPARTITION_THEME:
                    List<Question> questionForTheme = new List<Question>();
                    foreach (String theme in Themes)
                    {
                        questionForTheme = QuestionsWithTheme(theme);
                        questions.AddRange(questionForTheme);
                    }
                    break;
            }
            return questions;
        }

        /// <summary>	Related users. </summary>
        public List<User> RelatedUsers()
        {
            List<User> users = new List<User>();

            switch (UserRepartitionType)
            {
                // In total mode, every available user is included, regardless of Users or Groups.
                case UserRepartitionType.REPARTITION_TOTAL:
                    users = new List<User>(AvailableUsers);
                    break;
                case UserRepartitionType.REPARTITION_USER:
                    users = new List<User>(Users);
                    break;
                // Users are gathered by group name from AvailableUsers. A group listed twice adds
                // its users twice, and a user whose group is not listed is left out.
                case UserRepartitionType.REPARTITION_GROUP:
                    List<User> userForGroup = new List<User>();
                    foreach (Group group in Groups)
                    {
                        userForGroup = UsersFromGroup(group);
                        users.AddRange(userForGroup);
                    }
                    break;
            }

            return users;
        }

        /// <summary>	Related groups. </summary>
        public List<Group> RelatedGroups()
        {
            List<Group> groups = new List<Group>();
            List<User> users = new List<User>();
            switch (UserRepartitionType)
            {
                // Groups are derived from the users' group names. Users with an empty group name
                // are skipped, and each name is added only once.
                case UserRepartitionType.REPARTITION_TOTAL:
                    users = new List<User>(AvailableUsers);
                    foreach (User user in users)
                    {
                        if (user.Group != "" && groups.Find(g => g.Name == user.Group) == null)
                        {
                            groups.Add(new Group(user.Group));
                        }
                    }
                    break;
                case UserRepartitionType.REPARTITION_USER:
                    users = new List<User>(Users);
                    foreach (User user in users)
                    {
                        if (user.Group != "" && groups.Find(g => g.Name == user.Group) == null)
                        {
                            groups.Add(new Group(user.Group));
                        }
                    }
                    break;
                case UserRepartitionType.REPARTITION_GROUP:
                    List<User> userForGroup = new List<User>();
                    foreach (Group group in Groups)
                    {
                        userForGroup = UsersFromGroup(group);
                        users.AddRange(userForGroup);
                    }
                    // In group mode, the Groups list itself is returned rather than a copy.
                    // Changes the caller makes to it change this result.
                    groups = Groups;
                    break;
            }
            return groups;
        }

        /// <summary>	Questions with theme. </summary>
        /// <param name="theme">	The theme. </param>
        public List<Question> QuestionsWithTheme(String theme)
        {
            List<Question> result = new List<Question>();
            // This searches all presentation questions, not only the ones selected in this result.
            // The comparison is an exact, case-sensitive string match.
            foreach (Question question in Presentation.Questions)
            {
                if (question.Theme == theme)
                {
                    result.Add(question);
                }
            }
            return result;
        }

        /// <summary>	Users from group. </summary>
        /// <param name="group">	The group. </param>
        public List<User> UsersFromGroup(Group group)
        {
            List<User> result = new List<User>();
            // Membership is by exact group name among AvailableUsers only.
            foreach (User u in AvailableUsers)
            {
                if (u.Group == group.Name)
                {
                    result.Add(u);
                }
            }

            return result;
        }

        public User FindUser(UserAnswer useranswer)
        {
            User result = null;

            foreach (User u in AvailableUsers)
            {
                // Users are matched by address, and the first match wins. The result is null when
                // no available user has that address.
                if (u.Address == useranswer.Address)
                {
                    result = u;
                    break;
                }
            }

            return result;
        }

        public bool IsSelected(UserAnswer useranswer)
        {
            bool result = false;

            User user = FindUser(useranswer);

            switch (UserRepartitionType)
            {
                // In total mode every answer is selected, even one whose address matches no
                // available user.
                case UserRepartitionType.REPARTITION_TOTAL:
                    result = true;
                    break;
                case UserRepartitionType.REPARTITION_GROUP:
                    result = (user != null && Groups.Find(g => g.Name == user.Group) != null);
                    break;
                case UserRepartitionType.REPARTITION_USER:
                    result = (user != null && Users.Find(u => u.Address == user.Address) != null);
                    break;
            }

            return result;
        }

        //
        // functions
        //

        public String Answer(Question question, User user)
        {
            String result = "";
            UserAnswers answers = AnswersForQuestion(question);
            if (answers == null)
            {
                return result;
            }
            UserAnswer answer = answers.FindAnswer(user);
            if (answer == null)
            {
                return result;
            }
            if (IsSelected(answer))
            {
                result = answer.RawString;
            }

            return result;
        }

        public UserAnswers AnswersForQuestion(Question question)
        {
            foreach (UserAnswers userAnswers in Answers)
            {
                // Only voted entries are considered, and they are matched by question Id rather
                // than by reference. The first match is returned. When none matches, the result is
                // null, and every counting method treats that as zero.
                if (userAnswers.Voted && userAnswers.Question != null && userAnswers.Question.Id == question.Id)
                {
                    return userAnswers;
                }
            }

            return null;
        }

        /// <summary>	Gets The number of votes available for given question </summary>
        /// <param name="question">	The question. </param>
        /// <returns>	Votes count. </returns>
        public Int32 VotesCount(Question question)
        {
            int result = 0;

            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return result;
            }
            foreach (UserAnswer useranswer in userAnswers.Answers)
            {
                if (IsSelected(useranswer))
                {
                    // With UseWeight each vote counts as its weight; otherwise it counts as 1. For
                    // example, a vote of weight 3 adds 3.
                    result += UseWeight ? useranswer.Weight : 1;
                }
            }

            return result;
        }

        /// <summary>	Gets the number of answers to the question. </summary>
        /// <param name="question">	The question. </param>
        /// <returns>	The answers count. </returns>
        public Int32 AnswersCount(Question question)
        {
            int result = 0;

            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return result;
            }
            foreach (UserAnswer useranswer in userAnswers.Answers)
            {
                if (IsSelected(useranswer))
                {
                    // The number of answers in one response is multiplied by the weight. For
                    // example, 2 choices ticked at weight 3 adds 6.
                    result += question.AnswersCount(useranswer) * (UseWeight ? useranswer.Weight : 1);
                }
            }
            return result;
        }

        /// <summary>	Gets the number of answers for the question and the user. </summary>
        /// <param name="question">	The question. </param>
        /// <param name="user">	   	The user. </param>
        /// <returns>	The answers count. </returns>
        public Int32 AnswersCount(Question question, User user)
        {
            int result = 0;

            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return result;
            }
            UserAnswer useranswer = userAnswers.FindAnswer(user);
            if (useranswer == null)
            {
                return result;
            }
            if (IsSelected(useranswer))
            {
                result = question.AnswersCount(useranswer) * (UseWeight ? useranswer.Weight : 1);
            }

            return result;
        }

        /// <summary>	Gets number of answers to the question for all aggregated users from a group/summary. </summary>
        /// <param name="question">	The question. </param>
        /// <param name="group">   	The group. </param>
        /// <returns>	The answers count. </returns>
        public Int32 AnswersCount(Question question, Group group)
        {
            int result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                // Group totals are sums over the group's available users. Users without an answer
                // add 0.
                result += AnswersCount(question, user);
            }

            return result;
        }

        /// <summary>	Gets the number of answers for a given question and choice. </summary>
        /// <param name="question">	The question. </param>
        /// <param name="index">   	Zero-based index of the question choice. </param>
        /// <returns>	The answers count. </returns>
        public Int32 AnswersCountForChoice(Question question, int index)
        {
            int result = 0;

            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return result;
            }

            foreach (UserAnswer useranswer in userAnswers.Answers)
            {
                if (IsSelected(useranswer))
                {
                    // Each selected response adds its count for this choice index, scaled by
                    // weight when UseWeight is set.
                    result += question.AnswersCountForChoice(useranswer, index) * (UseWeight ? useranswer.Weight : 1);
                }
            }

            return result;
        }

        /// <summary>	Gets the number of answers for a given theme and choice. </summary>
        /// <param name="theme">	The theme. </param>
        /// <param name="index">   	Zero-based index of the question choice. </param>
        /// <returns>	The answers count. </returns>
        public Int32 AnswersCountForChoice(String theme, int index)
        {
            // This sums over every presentation question with the theme, so the same choice index
            // must make sense for all of them.
            int result = 0;
            List<Question> questions = QuestionsWithTheme(theme);
            foreach (Question question in questions)
            {
                result += AnswersCountForChoice(question, index);
            }

            return result;
        }

        /// <summary>	Gets the number of answers for a given user, question and choice. </summary>
        /// <param name="question">	The question. </param>
        /// <param name="index">   	Zero-based index of the question choice. </param>
        /// <param name="user">	   	The user. </param>
        /// <returns>	the number of answers. </returns>
        public Int32 AnswersCountForChoice(Question question, int index, User user)
        {
            int result = 0;

            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return result;
            }
            UserAnswer useranswer = userAnswers.FindAnswer(user);
            if (useranswer == null)
            {
                return result;
            }
            if (IsSelected(useranswer))
            {
                result = question.AnswersCountForChoice(useranswer, index) * (UseWeight ? useranswer.Weight : 1);
            }

            return result;
        }

        /// <summary>	Gets the number of answers for a given group, question and choice. </summary>
        /// <param name="question">	The question. </param>
        /// <param name="index">   	Zero-based index of the question choice. </param>
        /// <param name="group">   	The group. </param>
        /// <returns>	The answers count. </returns>
        public Int32 AnswersCountForChoice(Question question, int index, Group group)
        {
            int result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                result += AnswersCountForChoice(question, index, user);
            }

            return result;
        }

        /// <summary>	Gets the number of good answers for a given question. </summary>
        /// <param name="question">	The question. </param>
        /// <returns>	Number of good answers. </returns>
        public Int32 GoodAnswers(Question question)
        {
            int result = 0;

            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return result;
            }

            foreach (UserAnswer useranswer in userAnswers.Answers)
            {
                if (IsSelected(useranswer))
                {
                    // A good answer adds its weight, or 1; a bad answer adds 0.
                    result += (question.IsGoodAnswer(useranswer) ? 1 : 0) * (UseWeight ? useranswer.Weight : 1);
                }
            }

            return result;
        }

        /// <summary>	Gets wether the user answer is a good one for the question</summary>
        /// <param name="question">	The question. </param>
        /// <param name="user">   	The user. </param>
        /// <returns>	Number of good answers. </returns>
        public Int32 GoodAnswers(Question question, User user)
        {
            // Unlike the question-wide count, this per-user overload does not check IsSelected.
            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return 0;
            }
            UserAnswer useranswer = userAnswers.FindAnswer(user);
            if (useranswer != null)
            {
                return (question.IsGoodAnswer(useranswer) ? 1 : 0) * (UseWeight ? useranswer.Weight : 1);
            }

            return 0;
        }

        /// <summary> Gets wether all the user answers are good ones for the group</summary>
        /// <param name="question">	The question. </param>
        /// <param name="group">  	Group. </param>
        /// <returns>	Number of good answers. </returns>
        public Int32 GoodAnswers(Question question, Group group)
        {
            int result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                result += GoodAnswers(question, user);
            }

            return result;
        }

        /// <summary>	Gets the number of bad answers for a given question. </summary>
        /// <param name="question">	The question. </param>
        /// <returns>	Number of bad answers. </returns>
        public Int32 BadAnswers(Question question)
        {
            int result = 0;

            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return result;
            }

            foreach (UserAnswer useranswer in userAnswers.Answers)
            {
                if (IsSelected(useranswer))
                {
                    // This mirrors GoodAnswers. Good plus bad equals VotesCount for the same
                    // question.
                    result += (question.IsGoodAnswer(useranswer) ? 0 : 1) * (UseWeight ? useranswer.Weight : 1);
                }
            }

            return result;
        }

        /// <summary>	Gets wether the user answer is a bad one for the question</summary>
        /// <param name="question">	The question. </param>
        /// <param name="user">   	The user. </param>
        /// <returns>	Number of bad answers. </returns>
        public Int32 BadAnswers(Question question, User user)
        {
            // Like GoodAnswers(question, user), this per-user overload does not check IsSelected.
            UserAnswers userAnswers = AnswersForQuestion(question);
            if (userAnswers == null)
            {
                return 0;
            }
            UserAnswer useranswer = userAnswers.FindAnswer(user);
            if (useranswer != null)
            {
                return (question.IsGoodAnswer(useranswer) ? 0 : 1) * (UseWeight ? useranswer.Weight : 1);
            }

            return 0;
        }

        /// <summary> Gets wether all user answers are bad ones for the group</summary>
        /// <param name="question">	The question. </param>
        /// <param name="group">  	Group. </param>
        /// <returns>	Number of bad answers. </returns>
        public Int32 BadAnswers(Question question, Group group)
        {
            int result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                result += BadAnswers(question, user);
            }

            return result;
        }

        /// <summary>	Gets The result score on all related questions. </summary>
        public Int32 Score()
        {
            int result = 0;
            List<Question> questions = RelatedQuestions();

            // The total score follows the repartition type through RelatedQuestions, so in theme
            // mode it covers the themed questions.
            foreach (Question question in questions)
            {
                result += Score(question);
            }

            return result;
        }

        /// <summary>	Gets the theme score. </summary>
        /// <param name="theme">	The theme. </param>
        public Int32 Score(string theme)
        {
            int result = 0;
            List<Question> questions = QuestionsWithTheme(theme);

            foreach (Question question in questions)
            {
                result += Score(question);
            }

            return result;
        }

        /// <summary>	Gets the question score. </summary>
        /// <param name="question">	The question. </param>
        public Int32 Score(Question question)
        {
            int result = 0;

            UserAnswers answers = AnswersForQuestion(question);

            if (answers == null)
            {
                return result;
            }

            foreach (UserAnswer answer in answers.Answers)
            {
                if (IsSelected(answer))
                {
                    // The score of each selected answer is multiplied by its weight when UseWeight
                    // is set.
                    result += answers.Score(answer) * (UseWeight ? answer.Weight : 1);
                }
            }

            return result;
        }

        public Int32 Score(string theme, User user)
        {
            int result = 0;
            List<Question> questions = QuestionsWithTheme(theme);

            foreach (Question question in questions)
            {
                result += Score(question, user);
            }

            return result;
        }

        public Int32 Score(Question question, User user)
        {
            UserAnswers answers = AnswersForQuestion(question);
            if (answers == null)
            {
                return 0;
            }

            // The per-user path does not check IsSelected, so it scores the user even when
            // repartition would exclude them.
            UserAnswer answer = answers.FindAnswer(user);
            if (answer != null)
            {

                //Questions with value don't have score for themselves, but can have a bet (note : wrong if in case of grade will score on "None" answer = 0
                QuestionBet betQuestion = question.GetBetQuestion(Presentation);

                if (betQuestion != null)
                {
                    // The stake taken from the bet question is capped at that question's
                    // MaxBetValue.
                    int bet = Math.Min(Bet(betQuestion, user), betQuestion.MaxBetValue);

                    if (question.HasScore())
                    {
                        int score = 0;
                        int sign = 0;

                        if (answers.Score(answer) > 0)
                        {
                            sign = 1;
                            score = answers.Score(answer);
                        }
                        else
                        {
                            sign = -1;
                            score = question.MaximumScore();
                        }


                        return sign * bet * score * (UseWeight ? answer.Weight : 1);
                    }
                }
                else
                {
                    // Without a bet question, the user's plain score is used, weighted like the
                    // question-wide total.
                    return answers.Score(answer) * (UseWeight ? answer.Weight : 1);
                }
            }
            else
            {
                //Questions with value don't have score for themselves, but can have a bet (note : wrong if in case of grade will score on "None" answer = 0
                QuestionBet betQuestion = question.GetBetQuestion(Presentation);

                if (betQuestion != null)
                {
                    int bet = Math.Min(Bet(betQuestion, user), betQuestion.MaxBetValue);

                    if (question.HasScore())
                    {
                        int sign = -1;
                        int score = question.MaximumScore();

                        return sign * bet * score * (UseWeight ? user.Weight : 1);
                    }
                }

                return 0;
            }

            return 0;
        }

        public Int32 Score(User user)
        {
            int result = 0;
            List<Question> questions = RelatedQuestions();

            foreach (Question question in questions)
            {
                result += Score(question, user);
            }

            return result;
        }

        public Int32 Score(Question question, Group group)
        {
            int result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                result += Score(question, user);
            }

            return result;
        }

        public Int32 Score(string theme, Group group)
        {
            int result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                result += Score(theme, user);
            }

            return result;
        }

        public Int32 Score(Group group)
        {
            int result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                result += Score(user);
            }

            return result;
        }

        public double Value(Question question)
        {
            double result = 0;

            if (question.Type == QuestionType.VALUE)
            {
                // The sum is kept as a decimal and converted to double only for the division.
                decimal sum = new decimal(0);
                int count = 0;
                UserAnswers answers = AnswersForQuestion(question);
                if (answers != null)
                {
                    foreach (UserAnswer answer in answers.Answers)
                    {
                        if (IsSelected(answer))
                        {
                            sum += answers.Value(answer);
                            count++;
                        }
                    }
                }

                if (count > 0)
                {
                    // This is a plain mean over the selected answers and ignores UseWeight, unlike
                    // Grade. For example, values 1, 2 and 2 give 5 / 3, which rounds to 1.67. With
                    // no selected answers the result stays 0.
                    result = (double)sum / count;
                }
            }

            return Math.Round(result, 2);
        }

        public double Value(Question question, User user)
        {
            UserAnswers answers = AnswersForQuestion(question);
            if (answers != null)
            {
                UserAnswer answer = answers.FindAnswer(user);
                if (answer != null)
                {
                    // The raw value is returned without weight, consistent with the unweighted
                    // average in Value(question).
                    return (double)answers.Value(answer);
                }
            }

            return 0;
        }

        public Int32 Bet(Question question, User user)
        {
            UserAnswers answers = AnswersForQuestion(question);
            if (answers != null)
            {
                UserAnswer answer = answers.FindAnswer(user);
                if (answer != null)
                {
                    // When there is no answer for the question or the user, the bet is 0, and a
                    // bet-based score is then 0 too.
                    return answers.Bet(answer);
                }
            }

            return 0;
        }

        public double Grade(Question question)
        {
            double result = 0;

            if (question.Type == QuestionType.GRADE)
            {
                QuestionGrade questionGrade = (QuestionGrade)question;

                double sum = 0;
                double wSum = 0;

                UserAnswers answers = AnswersForQuestion(question);
                if (answers != null)
                {
                    foreach (UserAnswer answer in answers.Answers)
                    {
                        if (IsSelected(answer))
                        {
                            // Each grade counts as many times as its weight. For weights 2 and 1
                            // with grades 4 and 1, sum = 9 and wSum = 3.
                            sum += answers.Grade(answer) * (UseWeight ? answer.Weight : 1);
                            wSum += (UseWeight ? answer.Weight : 1);
                        }
                    }
                }

                if (wSum > 0)
                {
                    // A weighted mean: 9 / 3 = 3 in the example above. When no answer is selected,
                    // wSum stays 0 and the result is 0 rather than a division by zero.
                    result = sum / wSum;
                }
            }

            return Math.Round(result, 2);
        }

        public double Grade(Question question, User user)
        {
            UserAnswers answers = AnswersForQuestion(question);
            if (answers != null)
            {
                UserAnswer answer = answers.FindAnswer(user);
                if (answer != null)
                {
                    // The per-user grade is multiplied by the weight and is not divided by it. The
                    // group overload therefore gives a weighted sum, not an average.
                    return answers.Grade(answer) * (UseWeight ? answer.Weight : 1);
                }
            }

            return 0;
        }

        public double Grade(Question question, Group group)
        {
            double result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                // This sums per-user grades. Divide by the group's total weight if an average is
                // needed.
                result += Grade(question, user);
            }

            return result;
        }

        public QuestionAssembly.DecisionType Decision(Question question, User user)
        {
            UserAnswers answers = AnswersForQuestion(question);
            if (answers != null)
            {
                UserAnswer answer = answers.FindAnswer(user);
                if (answer != null)
                {
                    return answers.Decision(answer);
                }
            }

            // A missing answer is reported as IGNORE rather than as a decision.
            return QuestionAssembly.DecisionType.IGNORE;
        }

        public bool ResolutionAdopted(Question question)
        {
            bool result = false;

            // Only assembly questions can be adopted. Any other question type returns false.
            if (question.Type == QuestionType.ASSEMBLY)
            {
                QuestionAssembly questionAssembly = (QuestionAssembly)question;
                // Choice index 1 is counted as "pour" and index 2 as "contre". The counts come
                // from AnswersCountForChoice, so they are already weighted when UseWeight is set.
                int pour = AnswersCountForChoice(questionAssembly, 1);
                int contre = AnswersCountForChoice(questionAssembly, 2);
                // Choice 3 only counts toward the voters for the YESNOABSTENTION vote type. For
                // other vote types, "reserve" stays 0 and "votants" is just pour + contre.
                int reserve = (questionAssembly.VoteType == QuestionAssembly.EVoteType.YESNOABSTENTION) ? AnswersCountForChoice(questionAssembly, 3) : 0;
                int votants = pour + contre + reserve;

                switch (questionAssembly.ResolutionType)
                {
                    case QuestionAssembly.EResolutionType.MAJORITY_HALF:
                        // The integer division rounds down before adding one. With 10 counted
                        // votes the threshold is 6, and with 9 it is 5. With no votes the
                        // threshold is 1, so nothing is adopted.
                        result = (pour >= (votants / 2 + 1));
                        break;
                    case QuestionAssembly.EResolutionType.MAJORITY_TWOTHIRDS:
                        // The two-thirds threshold is rounded up and never drops below 1. With 9
                        // votes it is 6, and with 10 votes 20/3 gives 7. With no votes the
                        // threshold is 1, so nothing is adopted.
                        result = (pour >= Math.Max(1, (2 * votants + 2) / 3));
                        break;
                    case QuestionAssembly.EResolutionType.MAJORITY_UNANIMITY:
                        // Unanimity compares the "pour" count with all counted votes, abstentions
                        // included. With no counted votes, 0 == 0 holds.
                        result = (pour == votants);
                        break;
                }
            }

            return result;
        }

        public int ResponseTime(Question question, User user)
        {
            UserAnswers answers = AnswersForQuestion(question);
            if (answers != null)
            {
                UserAnswer answer = answers.FindAnswer(user);
                if (answer != null)
                {
                    // When there is no answer the time is 0, so it cannot be told apart from an
                    // instant answer.
                    return answer.ResponseTime;
                }
            }

            return 0;
        }

        public Int32 ResponseTime(Question question, Group group)
        {
            int result = 0;

            List<User> users = UsersFromGroup(group);
            foreach (User user in users)
            {
                // This is a sum over the group's users, not an average. Users without an answer
                // add 0.
                result += ResponseTime(question, user);
            }

            return result;
        }

        public void ResetAnswers()
        {
            Answers.Clear();
        }

        public void GenerateRandomAnswers()
        {
            List<Question> questions = RelatedQuestions();
            List<User> users = RelatedUsers();

            // Existing answers, including real votes, are discarded before generating new ones.
            Answers.Clear();

            foreach (Question question in questions)
            {
                // One UserAnswers is built per related question, covering exactly the related
                // users.
                UserAnswers answers = new UserAnswers(question, users, Groups);

                foreach (User user in users)
                {
                    UserAnswer answer = new UserAnswer();
                    answer.Address = user.Address;
                    question.GenerateRandomAnswer(ref answer);
                    // SetData is called on the freshly generated RawString so the parsed data
                    // matches the text.
                    answer.SetData(answer.RawString);

                    answers.AddAnswer(answer);
                }
                // Voted must be set, otherwise AnswersForQuestion skips this entry and every count
                // stays 0.
                answers.Voted = true;
                Answers.Add(answers);
            }
        }

        public static Result Read(EzPresentation presentation, Settings settings, string domain)
        {
            // Starting from a new Result keeps the constructor defaults, including a fresh Id and
            // the current slide, for any key that is missing.
            Result result = new Result(presentation);

            int id;
            if (settings.GetItem(domain, "ID", out id))
            {
                result.Id = id;
            }

            if (settings.GetItem(domain, "SLIDEID", out id))
            {
                result.SlideId = id;
            }

            string label;
            if (settings.GetItem(domain, "LABEL", out label))
            {
                result.Label = label;
            }

            result.ResultOptions = TelnoRa.ResultOptions.Read(settings, domain);

            if (settings.GetItem(domain, "USERREPARTITIONTYPE", out id))
            {
                // The stored integer is cast to the enum without any range check.
                result.UserRepartitionType = (UserRepartitionType)id;
            }

            if (settings.GetItem(domain, "QUESTIONREPARTITIONTYPE", out id))
            {
                result.QuestionRepartitionType = (QuestionRepartitionType)id;
            }

            List<int> list;
            if (settings.GetItem(domain, "QUESTIONS", out list))
            {
                // Ids with no matching presentation question are dropped silently. An id stored
                // twice adds the question twice.
                foreach (int n in list)
                {
                    id = n;
                    foreach (Question q in result.Presentation.Questions)
                    {
                        if (id == q.Id)
                        {
                            result.Questions.Add(q);
                        }
                    }
                }
            }

            List<string> arrayList;
            if (settings.GetItem(domain, "THEMES", out arrayList))
            {
                foreach (string s in arrayList)
                {
                    // Empty theme and group names are dropped on read. Write drops empty group
                    // names but stores Themes as they are.
                    if (s != "")
                    {
                        result.Themes.Add(s);
                    }
                }
            }

            if (settings.GetItem(domain, "USERS", out list))
            {
                foreach (int n in list)
                {
                    id = n;
                    // Users are resolved against AvailableUsers by Id, so users that are no longer
                    // available are dropped.
                    foreach (User u in result.AvailableUsers)
                    {
                        if (id == u.Id)
                        {
                            result.Users.Add(u);
                        }
                    }
                }
            }

            if (settings.GetItem(domain, "GROUPS", out arrayList))
            {
                foreach (string s in arrayList)
                {
                    if (s != "")
                    {
                        result.Groups.Add(new Group(s));
                    }
                }
            }

            return result;
        }

        public void Write(Settings settings, string domain)
        {
            // This requires ResultOptions to be set, because it is called on the instance.
            ResultOptions.Write(settings, domain);

            settings.SetItem(domain, "ID", Id);
            settings.SetItem(domain, "SLIDEID", SlideId);
            settings.SetItem(domain, "LABEL", Label);
            settings.SetItem(domain, "USERREPARTITIONTYPE", (int)UserRepartitionType);
            settings.SetItem(domain, "QUESTIONREPARTITIONTYPE", (int)QuestionRepartitionType);

            List<int> list;

            // Questions and users are stored by Id and resolved again by Read.
            list = new List<int>();
            foreach (Question q in Questions)
            {
                Utilities.Trace("Result.Write({0} Question {1})", domain, q.Label);
                list.Add(q.Id);
            }
            settings.SetItem(domain, "QUESTIONS", list);

            settings.SetItem(domain, "THEMES", Themes);

            list = new List<int>();
            foreach (User u in Users)
            {
                Utilities.Trace("Result.Write({0} User {1} {2} )", domain, u.Id, u.Address.Write());
                list.Add(u.Id);
            }
            settings.SetItem(domain, "USERS", list);

            List<string> arrayList = new List<string>();
            foreach (Group g in Groups)
            {
                if (g.Name != "")
                {
                    Utilities.Trace("Result.Write({0} Group {1})", domain, g.Name);
                    arrayList.Add(g.Name);
                }
            }
            settings.SetItem(domain, "GROUPS", arrayList);

        }

        /// <summary>	Toggles this. </summary>
        public void Toggle()
        {
            // Each case casts ResultOptions to the options class for its result type. Any other
            // result type is left unchanged.
            switch (ResultOptions.ResultType)
            {
                case ResultType.RESULTTYPE_HISTOGRAM:
                    HistogramOptions histogramOptions = (HistogramOptions)ResultOptions;
                    if (histogramOptions.ValueType == HistogramOptions.EValueType.VALUE)
                    {
                        histogramOptions.ValueType = HistogramOptions.EValueType.PERCENTAGE;
                    }
                    else
                    {
                        histogramOptions.ValueType = HistogramOptions.EValueType.VALUE;
                    }
                    break;
                case ResultType.RESULTTYPE_PIE:
                    SectorOptions sectorOptions = (SectorOptions)ResultOptions;
                    if (sectorOptions.ValueType == SectorOptions.EValueType.VALUE)
                    {
                        sectorOptions.ValueType = SectorOptions.EValueType.PERCENTAGE;
                    }
                    else
                    {
                        sectorOptions.ValueType = SectorOptions.EValueType.VALUE;
                    }
                    break;
                case ResultType.RESULTTYPE_RANK:
                    RankOptions rankOptions = (RankOptions)ResultOptions;
                    if (rankOptions.RankType == RankOptions.ERankType.GROUPS)
                    {
                        rankOptions.RankType = RankOptions.ERankType.USERS;
                    }
                    else
                    {
                        rankOptions.RankType = RankOptions.ERankType.GROUPS;
                    }
                    break;

                case ResultType.RESULTTYPE_PODIUM:
                    PodiumOptions podiumOptions = (PodiumOptions)ResultOptions;
                    if (podiumOptions.PodiumType == PodiumOptions.EPodiumType.GROUPS)
                    {
                        podiumOptions.PodiumType = PodiumOptions.EPodiumType.USERS;
                    }
                    else
                    {
                        podiumOptions.PodiumType = PodiumOptions.EPodiumType.GROUPS;
                    }
                    break;
            }
        }

    }
}
