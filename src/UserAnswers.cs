/*
 * Holds the answers given to one question, one UserAnswer per voter address, and scores them
 * through that question. AddAnswer keeps at most one entry per address by replacing or removing
 * it. It stores deep copies, so later changes to the caller's answer do not reach the stored one.
 * The counting methods total voters, keys or weights, and Read and Write persist the set under a
 * Settings domain, linking to the question by its Id.
 */
using System;
using System.Collections.Generic;

namespace TelnoRa
{
    public class UserAnswers
    {
        public bool Voted { get; set; }
        public Question Question { get; set; }
        public List<User> Users { get; set; }
        public List<UserAnswer> Answers { get; set; }

        public UserAnswers(Question question, List<User> users, List<Group> groups)
        {
            Voted = false;
            this.Question = question;
            Users = users;
            Answers = new List<UserAnswer>();
        }

        /// <summary>
        /// Read builds from this constructor, so Question stays null when QUESTIONID is missing or
        /// unmatched. Users stays null because Read never sets it, and FindUser needs it.
        /// </summary>
        public UserAnswers()
        {
            Voted = false;
            this.Question = null;
            Users = null;
            Answers = new List<UserAnswer>();
        }

        public void ClearAnswers()
        {
            Voted = false;
            Answers.Clear();
        }

        //add or clear answer
        public void AddAnswer(UserAnswer answer)
        {
            // An answer with no keys removes the existing entry for its address, or is ignored if
            // there is none. An answer with keys replaces the matching entry in place or is added
            // at the end. The return right after Remove stops the loop before its index runs past
            // the shifted list.
            for (int i = 0; i < Answers.Count; i++)
            {
                if (Answers[i].Address == answer.Address)
                {
                    if (answer.Keys.Count > 0)
                    {
                        Answers[i] = (UserAnswer)Utilities.DeepClone(answer);
                    }
                    else
                    {
                        Answers.Remove(Answers[i]);
                    }
                    return;
                }
            }
            //not found , add
            if (answer.Keys.Count > 0)
            {
                Answers.Add((UserAnswer)Utilities.DeepClone(answer));
            }
        }

        public UserAnswer FindAnswer(User user)
        {
            foreach (UserAnswer a in Answers)
            {
                if (user.Address == a.Address) { return a; }
            }
            return null;
        }

        public User FindUser(UserAnswer answer)
        {
            foreach (User u in Users)
            {
                if (u.Address == answer.Address) { return u; }
            }
            return null;
        }

        /// <summary>
        /// Score and the helpers below all call into Question, so Question must be set first.
        /// </summary>
        public int Score(UserAnswer answer)
        {
            return Question.Score(answer);
        }

        public int Grade(UserAnswer answer)
        {
            int grade = 0;
            Question.Grade(answer, out grade);
            return grade;
        }

        public decimal Value(UserAnswer answer)
        {
            decimal value = 0;
            Question.Value(answer, out value);
            return value;
        }

        //get the whole bet value we did for this answer
        public int Bet(UserAnswer answer)
        {
            int result = 0;
            Question.Bet(answer, out result);
            return result;
        }

        public int CountForAnswerIndex(int answeridx)
        {
            //only works for QCM , an answer can have multiple votes can be same value or different
            int nbrAnswers = 0;
            // Counts keys, not voters, so one QCM voter whose two keys map to the same index adds
            // 2. Any other question type returns 0.
            if (Question.Type == QuestionType.QCM)
            {
                foreach (UserAnswer answer in Answers)
                {
                    foreach (Key key in answer.Keys)
                    {
                        if (UserAnswer.KeyToIndex(key) == answeridx)
                        {
                            nbrAnswers++;//yes found
                        }
                    }
                }
            }
            return nbrAnswers;
        }

        /// <summary>
        /// With showVotes every key counts, so voters with 2, 1 and 1 keys give 4; without it the
        /// result is 3, the number of voters.
        /// </summary>
        public int CountAnswers(bool showVotes)
        {
            if (showVotes)
            {
                int nbrTotal = 0;
                foreach (UserAnswer a in Answers)
                {
                    nbrTotal += a.Keys.Count;
                }
                return nbrTotal;
            }
            else
            {
                return Answers.Count;
            }
        }

        /// <summary>
        /// VOTES counts voters, VOTES_WEIGHT sums each answer's Weight, and ANSWERS counts keys.
        /// Any other type returns 0.
        /// </summary>
        public int CountAnswers(CounterType type)
        {
            int nbr = 0;
            switch (type)
            {
                case CounterType.VOTES:
                    nbr = Answers.Count;
                    break;
                case CounterType.VOTES_WEIGHT:
                    foreach (UserAnswer a in Answers)
                    {
                        nbr += a.Weight;
                    }
                    break;
                case CounterType.ANSWERS:
                    foreach (UserAnswer a in Answers)
                    {
                        nbr += a.Keys.Count;
                    }
                    break;
            }
            return nbr;
        }

        public QuestionAssembly.DecisionType Decision(UserAnswer answer)
        {
            QuestionAssembly.DecisionType result;
            Question.Decision(answer, out result);
            return result;
        }
        
        #region PersistenceSave
        /// <summary>
        /// Each answer is read from sub-key USERANSWER_n inside this domain, and null results are
        /// skipped. A missing COUNT gives an empty list.
        /// </summary>
        public static UserAnswers Read(EzPresentation presentation, Settings settings, string domain)
        {
            bool b;
            int i;
            UserAnswers userAnswers = new UserAnswers();
            if (settings.GetItem(domain, "QUESTIONID", out i))
            {
                int questionIdx;
                Question question;
                if (presentation.FindQuestionById(i, out question, out questionIdx))
                {
                    userAnswers.Question = question;
                }
            }
            if (settings.GetItem(domain, "VOTED", out b)) { userAnswers.Voted = b; }
            if (settings.GetItem(domain, "COUNT", out i))
            {
                for (int j = 0; j < i; j++)
                {
                    UserAnswer answer = UserAnswer.Read(settings, domain, "USERANSWER_" + j.ToString());
                    if (answer != null) { userAnswers.Answers.Add(answer); }
                }
            }
            return userAnswers;
        }

        /// <summary>
        /// The question is written by its Id, so Question must be set; Read resolves it back
        /// through FindQuestionById.
        /// </summary>
        public virtual void Write(Settings settings, string domain)
        {
            settings.SetItem(domain, "QUESTIONID", Question.Id);
            settings.SetItem(domain, "VOTED", Voted);
            settings.SetItem(domain, "COUNT", Answers.Count);
            for (int i = 0; i < Answers.Count; i++)
            {
                Answers[i].Write(settings, domain, "USERANSWER_" + i.ToString());
            }
        }
        #endregion
    }
}
