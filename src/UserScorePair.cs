/*
 * Holds a user's name, score and response time, and orders these entries for ranking.
 */
using System.Collections.Generic;

namespace TelnoRa
{
    public class UserScorePair
    {
        private string _name;
        private double _score;
        private int _responseTime;

        public string Name
        {
            set
            {
                _name = value;
            }
            get
            {
                return _name;
            }
        }

        public double Score
        {
            set
            {
                _score = value;
            }
            get
            {
                return _score;
            }
        }

        public int ResponseTime
        {
            set
            {
                _responseTime = value;
            }
            get
            {
                return _responseTime;
            }
        }
    }

    public class UserScoreComparer : IComparer<UserScorePair>
    {
        /// <summary>
        /// Sorts by higher score first and breaks ties with the shorter response time. For example,
        /// scores 8 and 5 return -1, so 8 comes first. With equal scores, times 900 and 1200 put
        /// 900 first. Equal score and time return 0.
        /// </summary>
        public int Compare(UserScorePair x, UserScorePair y)
        {
            if (x.Score < y.Score)
                return 1;
            else if (x.Score > y.Score)
                return -1;
            else
            {
                if (x.ResponseTime < y.ResponseTime)
                {
                    return -1;
                }
                else if (x.ResponseTime > y.ResponseTime)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
