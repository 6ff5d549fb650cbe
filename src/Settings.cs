/*
 * Stores string settings either as tags on a PowerPoint presentation or in an INI file, depending
 * on which constructor built the object. Typed getters and setters (bool, int, decimal, int and
 * string lists) are built on one string get/set pair. Presentation tags are named
 * EZ_SETTING_<domain>_<attribute> and are set at once, while INI values wait in IniFile until
 * Save. Write clears the store and then saves general data, users, questions and results in that
 * order, and Read loads the same four parts. Users and per-run answers go to separate INI files
 * named from the session, presentation and results names.
 */
using System;
using System.Collections.Generic;
using PPt = Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa
{
    public class Settings
    {
        /// <summary>
        /// Each constructor sets one of these two fields and nulls the other, and every method
        /// checks the presentation first.
        /// </summary>
        private PPt.Presentation m_presentation;
        private IniFile m_iniFile;

        public Settings(PPt.Presentation presentation)
        {
            m_presentation = presentation;
            m_iniFile = null;
        }

        public Settings(string inifile)
        {
            m_presentation = null;
            m_iniFile = new IniFile(inifile);
        }

        /// <summary>
        /// Only the INI backend buffers writes; presentation tags were already set by each SetItem,
        /// so the result is always true.
        /// </summary>
        public bool Save()
        {
            if (m_iniFile != null)
            {
                m_iniFile.Save();
            }
            //else we did all at once
            return true;
        }

        /// <summary>
        /// Always returns true, even when the tag or key is absent, so the typed overloads treat
        /// empty text as missing. With neither backend set, value stays empty. For domain GENERAL
        /// and attribute SESSION_NAME, the tag read is EZ_SETTING_GENERAL_SESSION_NAME.
        /// </summary>
        public bool GetItem(string domain, string attribute, out string value)
        {
            bool success = true;
            value = "";
            if (m_presentation != null)
            {
                string tag = "EZ_SETTING_" + domain + "_" + attribute;
                value = PowerPointHelpers.ValueForTag(m_presentation.Tags, tag);
            }
            else if (m_iniFile != null)
            {
                value = m_iniFile.GetValue(domain, attribute);
            }
            return success;
        }

        //void return, we want to write all we can without troubles
        public void SetItem(string domain, string attribute, string value)
        {
            // Null is stored as empty text, which the typed getters then read as missing.
            if (value == null) { value = ""; }
            if (m_presentation != null)
            {
                string tag = "EZ_SETTING_" + domain + "_" + attribute;
                PowerPointHelpers.SetValueForTag(m_presentation.Tags, tag, value);
            }
            else if (m_iniFile != null)
            {
                m_iniFile.SetValue(domain, attribute, value);
            }
        }

        /// <summary>
        /// Empty text returns false with value false. Non-empty text must parse as an integer, and
        /// any non-zero number means true, so "2" reads as true. Non-integer text makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public bool GetItem(string domain, string attribute, out bool value)
        {
            bool gotIt = false;
            value = false;
            string ret;
            if (GetItem(domain, attribute, out ret))
            {
                if (ret.Length > 0)
                {
                    value = (Convert.ToInt32(ret) != 0);
                    gotIt = true;
                }
            }
            return gotIt;
        }

        /// <summary>
        /// Empty text returns false with value 0, and non-integer text throws from Convert.ToInt32.
        /// </summary>
        public bool GetItem(string domain, string attribute, out int value)
        {
            bool gotIt = false;
            value = 0;
            string ret;
            if (GetItem(domain, attribute, out ret))
            {
                if (ret.Length > 0)
                {
                    value = Convert.ToInt32(ret);
                    gotIt = true;
                }
            }
            return gotIt;
        }
        /// <summary>
        /// Parse errors are caught here, so bad text returns false with value 0 instead of
        /// throwing. Both this parse and the decimal ToString in SetItem use the current culture.
        /// </summary>
        public bool GetItem(string domain, string attribute, out decimal value)
        {
            bool gotIt = false;
            value = 0;
            string ret;
            if (GetItem(domain, attribute, out ret))
            {
                if (ret.Length > 0)
                {
                    try
                    {
                        value = Convert.ToDecimal(ret);
                        gotIt = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return gotIt;
        }
        
        /// <summary>
        /// Returns true even for empty text, which gives an empty list. Empty items are skipped, so
        /// "3,,5" gives [3, 5], and a non-integer item throws.
        /// </summary>
        public bool GetItem(string domain, string attribute, out List<int> values)
        {
            bool gotIt = false;
            values = new List<int>();
            string ret;
            if (GetItem(domain, attribute, out ret))
            {
                string[] strValues = ret.Split(',');
                for (int i = 0; i < strValues.Length; i++)
                {
                    if (strValues[i].Length > 0)
                    {
                        values.Add(Convert.ToInt32(strValues[i]));
                    }
                }
                gotIt = true;
            }
            return gotIt;
        }

        /// <summary>
        /// Empty items are kept here: empty text gives a list holding one empty string, and "a,,b"
        /// gives three items.
        /// </summary>
        public bool GetItem(string domain, string attribute, out List<string> values)
        {
            bool gotIt = false;
            values = new List<string>();
            string ret;
            if (GetItem(domain, attribute, out ret))
            {
                string[] strValues = ret.Split(',');
                for (int i = 0; i < strValues.Length; i++)
                {
                    values.Add(strValues[i]);
                }
                gotIt = true;
            }
            return gotIt;
        }

        public void SetItem(string domain, string attribute, int value)
        {
            SetItem(domain, attribute, value.ToString());
        }
        /// <summary>
        /// A bool is stored as 1 or 0, matching the non-zero test in the bool getter.
        /// </summary>
        public void SetItem(string domain, string attribute, bool value)
        {
            SetItem(domain, attribute, value ? (1).ToString() : (0).ToString());
        }
        public void SetItem(string domain, string attribute, decimal value)
        {
            SetItem(domain, attribute, value.ToString());
        }

        /// <summary>
        /// Items are joined with commas and nothing is escaped, so ["a","b"] is stored as "a,b". An
        /// item that contains a comma comes back as two items.
        /// </summary>
        public void SetItem(string domain, string attribute, List<string> values)
        {
            string tag = domain + "_" + attribute;
            string strValues = "";
            for (int i = 0; i < values.Count; i++)
            {
                strValues += values[i];
                if (i < values.Count - 1)
                {
                    strValues += ",";
                }
            }
            SetItem(domain, attribute, strValues);
        }

        public void SetItem(string domain, string attribute, List<int> values)
        {
            string tag = domain + "_" + attribute;
            string strValues = "";
            for (int i = 0; i < values.Count; i++)
            {
                strValues += values[i].ToString();
                if (i < values.Count - 1)
                {
                    strValues += ",";
                }
            }
            SetItem(domain, attribute, strValues);
        }

        /// <summary>
        /// The loop walks the tags from the last index down because each Delete shifts later
        /// indexes. Walking upward would skip the tag after each one deleted. Only tags with the
        /// EZ_SETTING_ prefix are removed.
        /// </summary>
        public void Clear()
        {
            if (m_presentation != null)
            {
                //delete our own tags
                for (int i = m_presentation.Tags.Count; i >= 1; i--)
                {
                    if (m_presentation.Tags.Name(i).StartsWith("EZ_SETTING_"))
                    {
                        m_presentation.Tags.Delete(m_presentation.Tags.Name(i));
                    }
                }
            }
            else if (m_iniFile != null)
            {
                m_iniFile.RemoveSections();
            }
        }

        /// <summary>
        /// The trailing underscore keeps domain QUESTION_1 from matching QUESTION_10 tags. Domain
        /// QUESTION, however, also clears every QUESTION_n domain.
        /// </summary>
        public void Clear(string domain)
        {
            if (m_presentation != null)
            {
                //delete our tags in domain
                for (int i = m_presentation.Tags.Count; i >= 1; i--)
                {
                    if (m_presentation.Tags.Name(i).StartsWith("EZ_SETTING_" + domain + "_"))
                    {
                        m_presentation.Tags.Delete(m_presentation.Tags.Name(i));
                    }
                }
            }
            else if (m_iniFile != null)
            {
                m_iniFile.RemoveSection(domain);
            }
        }

        /// <summary>
        /// &amp;= does not short-circuit, so all four readers run even after one fails. The result
        /// is true only if all four succeed.
        /// </summary>
        public bool Read(EzPresentation presentation)
        {
            bool ret = true;
            ret &= ReadGeneral(ref presentation);
            ret &= ReadUsers(ref presentation);
            ret &= ReadQuestions(ref presentation);
            ret &= ReadResults(ref presentation);
            return ret;
        }

        /// <summary>
        /// Clearing first removes entries such as QUESTION_n beyond the new counts, which would
        /// otherwise be left behind.
        /// </summary>
        public void Write(EzPresentation presentation)
        {
            Clear();
            WriteGeneral(presentation);
            WriteUsers(presentation);
            WriteQuestions(presentation);
            WriteResults(presentation);
        }

        //General session settings
        public void WriteGeneral(EzPresentation presentation)
        {
            SetItem("GENERAL", "SESSION_NAME", presentation.SessionName);
        }
        public bool ReadGeneral(ref EzPresentation presentation)
        {
            bool ret = true;
            string s;
            // An empty value means missing: the default session name stays.
            if ((ret &= GetItem("GENERAL", "SESSION_NAME", out s)) && s.Length > 0)
            {
                presentation.SessionName = s;
            }
            return ret;
        }

        #region UserPersistence
        //Users
        public void WriteUsers(EzPresentation presentation)
        {
            // The static overload writes to its own users file named from the session name, not to
            // this store, so Clear and Save here do not affect it.
            WriteUsers(presentation.SessionName, presentation.AuthenticationMode, presentation.VoteMode, presentation.Location, presentation.DeviceType, presentation.DeviceOptions, presentation.Simulated, presentation.SerialNumber, presentation.GetAvailableUsers());
        }

        /// <summary>
        /// Users are cleared first, so a failed read leaves the list empty. The other user fields
        /// are replaced only when every key was read, and UpdateGroupList runs in both cases.
        /// </summary>
        public bool ReadUsers(ref EzPresentation presentation)
        {
            bool ret = true;
            Settings s = new Settings(Utilities.GetUsersFilename(presentation.SessionName));
            presentation.Users.Clear();
            List<User> users = presentation.Users;
            AuthenticationMode authenticationMode;
            VoteMode voteMode;
            string location;
            DeviceType deviceType;
            DeviceOptions deviceOptions;
            bool simulated;
            string serialNumber;
            
            //read users from file
            if (ret &= ReadUsers(presentation.SessionName, out users, out authenticationMode, out voteMode, out location, out deviceType, out deviceOptions, out simulated, out serialNumber))
            {
                presentation.AuthenticationMode = authenticationMode;
                presentation.VoteMode = voteMode;
                presentation.Location = location;
                presentation.DeviceType = deviceType;
                presentation.DeviceOptions = deviceOptions;
                presentation.Simulated = simulated;
                presentation.SerialNumber = serialNumber;
                presentation.Users = new List<User>(users);
            }
            presentation.UpdateGroupList();
            return ret;
        }

        /// <summary>
        /// Each key folds into ret with &amp;=, so once one key fails, every later if is false even
        /// when its key exists. Only int and bool keys can fail, since string reads always succeed.
        /// For example, a missing AUTHENTICATION leaves VOTE_MODE, DEVICETYPE, SIMULATED and
        /// USER_COUNT unread, so those keep their defaults and no users load.
        /// </summary>
        public static bool ReadUsers(string sessionName, out List<User> users, out AuthenticationMode authenticationMode, out VoteMode voteMode, out string location, out DeviceType deviceType, out DeviceOptions deviceOptions, out bool simulated, out string serialNumber)
        {
            bool ret = true;
            Settings s = new Settings(Utilities.GetUsersFilename(sessionName));
            User.ResetID();
            users = new List<User>();
            authenticationMode = AuthenticationMode.ANONYMOUS;
            voteMode = VoteMode.LOCAL;
            location = Address.DEFAULT_LOCATION;
            deviceType = DeviceType.TELNORA;
            deviceOptions = new DeviceOptions();
            simulated = false;
            serialNumber = "";

            int i;
            bool b;
            string h;
            if (ret &= s.GetItem("GENERAL", "AUTHENTICATION", out i)) { authenticationMode = (AuthenticationMode)i; }
            if (ret &= s.GetItem("GENERAL", "VOTE_MODE", out i)) { voteMode = (VoteMode)i; }
            if (ret &= s.GetItem("GENERAL", "LOCATION", out h)) { location = h; }
            if (ret &= s.GetItem("GENERAL", "DEVICETYPE", out i)) { deviceType = (DeviceType)i; }
            if (ret &= s.GetItem("GENERAL", "DEVICEOPTIONS", out h)) { deviceOptions.Port = h; }
            if (ret &= s.GetItem("GENERAL", "SIMULATED", out b)) { simulated = b; }
            if (ret &= s.GetItem("GENERAL", "SERIALNUMBER", out h)) { serialNumber = h; }
            if (ret &= s.GetItem("GENERAL", "USER_COUNT", out i))
            {
                // USER_n domains start at 0. Nulls from User.Read are dropped, so the list can be
                // shorter than USER_COUNT.
                for (int j = 0; j < i; j++)
                {
                    User u = User.Read(s, "USER_" + j.ToString());
                    if (u != null)
                    {
                        users.Add(u);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes the same key names that ReadUsers expects and saves the file once, after all
        /// users are written.
        /// </summary>
        public static void WriteUsers(string sessionName, AuthenticationMode authenticationMode, VoteMode voteMode, string location, DeviceType deviceType, DeviceOptions deviceOptions, bool simulated, string serialNumber, List<User> users)
        {
            Settings s = new Settings(Utilities.GetUsersFilename(sessionName));
            s.SetItem("GENERAL", "SESSION_NAME", sessionName);
            s.SetItem("GENERAL", "AUTHENTICATION", (int)authenticationMode);
            s.SetItem("GENERAL", "VOTE_MODE", (int)voteMode);
            s.SetItem("GENERAL", "LOCATION", location);
            s.SetItem("GENERAL", "DEVICETYPE", (int)deviceType);
            s.SetItem("GENERAL", "DEVICEOPTIONS", deviceOptions.Port);
            s.SetItem("GENERAL", "SIMULATED", simulated);
            s.SetItem("GENERAL", "SERIALNUMBER", serialNumber);
            s.SetItem("GENERAL", "USER_COUNT", users.Count);
            for (int i = 0; i < users.Count; i++)
            {
                users[i].Write(s, "USER_" + i.ToString());
            }
            s.Save();
        }
        #endregion

        #region QuestionPersistence
        //Questions
        public void WriteQuestions(EzPresentation presentation)
        {
            int nbr = presentation.Questions.Count;
            SetItem("GENERAL", "QUESTION_COUNT", nbr);
            for (int i = 0; i < nbr; i++)
            {
                presentation.Questions[i].Write(this, "QUESTION_" + i.ToString());
            }
        }

        /// <summary>
        /// A missing QUESTION_COUNT leaves nbr at 0, so nothing is read. The result is always true,
        /// and loaded questions are added after any already in the list.
        /// </summary>
        public bool ReadQuestions(ref EzPresentation presentation)
        {
            int nbr = 0;
            GetItem("GENERAL", "QUESTION_COUNT", out nbr);
            for (int i = 0; i < nbr; i++)
            {
                Question q = Question.Read(this, "QUESTION_" + i.ToString());
                if (q != null) { presentation.Questions.Add(q); }
            }
            return true;
        }
        #endregion

        #region ResultPersistence
        //Results
        public void WriteResults(EzPresentation presentation)
        {
            int nbr = presentation.Results.Count;
            SetItem("GENERAL", "RESULT_COUNT", nbr);
            for (int i = 0; i < nbr; i++)
            {
                presentation.Results[i].Write(this, "RESULT_" + i.ToString());
            }
        }

        /// <summary>
        /// As with questions, results are added after any already in the list, and a missing
        /// RESULT_COUNT reads none.
        /// </summary>
        public bool ReadResults(ref EzPresentation presentation)
        {
            bool ret = true;
            int nbr = 0;
            GetItem("GENERAL", "RESULT_COUNT", out nbr);
            for (int i = 0; i < nbr; i++)
            {
                Result r = Result.Read(presentation, this, "RESULT_" + i.ToString());
                if (r != null) { presentation.Results.Add(r); }
            }
            return ret;
        }
        #endregion

        #region UserAnswerPersistence
        //UserAnwsers
        public static bool ReadUserAnswers(EzPresentation presentation, string presentationName, string resultsName, out string sessionName, out string resultsDate, out List<UserAnswers> useranswers)
        {
            // Returns true only when COUNT is present. sessionName and resultsDate are filled
            // either way and are empty when absent.
            Settings s = new Settings(Utilities.GetResultsFilename(presentationName, resultsName));
            bool ret = false;
            int i = 0;
            resultsDate = "";
            useranswers = new List<UserAnswers>();
            s.GetItem("GENERAL", "SESSIONNAME", out sessionName);
            s.GetItem("GENERAL", "DATE", out resultsDate);
            if (s.GetItem("GENERAL", "COUNT", out i))
            {
                for (int j = 0; j < i; j++)
                {
                    UserAnswers ua = UserAnswers.Read(presentation, s, "USERANSWERS_" + j.ToString());
                    if (ua != null) { useranswers.Add(ua); }
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Entries go under USERANSWERS_0, USERANSWERS_1 and so on, and the file is saved once at
        /// the end.
        /// </summary>
        public static void WriteUserAnswers(string presentationName, string sessionName, string resultsName, string resultsDate, List<UserAnswers> useranswers)
        {
            Settings s = new Settings(Utilities.GetResultsFilename(presentationName, resultsName));
            s.SetItem("GENERAL", "NAME", resultsName);
            s.SetItem("GENERAL", "SESSIONNAME", sessionName);
            s.SetItem("GENERAL", "DATE", resultsDate);
            s.SetItem("GENERAL", "COUNT", useranswers.Count);
            for (int i = 0; i < useranswers.Count; i++)
            {
                useranswers[i].Write(s, "USERANSWERS_" + i.ToString());
            }
            s.Save();
        }
        #endregion
    }
}
