/*
 * Provides static helpers for tracing to the debugger or a log file, for per-user settings kept in
 * the registry, and for paths built under a home directory read from that registry. Every
 * directory and file helper starts from GetHomeDirectory, so changing the HomeDirectory value
 * moves logs, images, users and results together. Session and result files are named by an MD5
 * hash of their names. The listing methods therefore open each .prefs file through Settings to
 * recover the readable name. The remaining helpers clone objects by binary serialization, check
 * the thread culture, shorten and parse answer labels, and send simple HTTP requests.
 */
using System;


using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using System.Security.Cryptography;
using System.IO;

using SourceGrid;

namespace TelnoRa
{
	internal class Utilities
	{
        /// <summary>
        /// Tracing is on and goes to the debugger. Setting debugMode to FILE sends each trace line
        /// to Debug.log in the home directory instead. Both Trace overloads read these fields on
        /// every call.
        /// </summary>
        private static bool trace = true;
        private enum DebugMode { FILE, DEBUGGER };
        private static DebugMode debugMode = DebugMode.DEBUGGER;

        /// <summary>
        /// Orders files newest first: a file written later compares as smaller. GetResults uses
        /// this so result names come back with the latest result first.
        /// </summary>
        public class FileInfoDateComparer : IComparer<FileInfo>
        {
            public int Compare(FileInfo x, FileInfo y)
            {
                if (x.LastWriteTime < y.LastWriteTime)
                    return 1;
                else if (x.LastWriteTime > y.LastWriteTime)
                    return -1;
                else
                    return 0;
            }
        }

        public static void Trace(object obj)
        {
            if (trace)
            {
                switch (debugMode)
                {
                    case DebugMode.DEBUGGER:
                        // Debug.WriteLine is conditional on the DEBUG symbol, so in builds without
                        // it the DEBUGGER mode prints nothing.
                        System.Diagnostics.Debug.WriteLine(obj);
                        break;
                    case DebugMode.FILE:
                        {
                            // The log is opened in append mode and closed on every call, and the
                            // home directory is looked up in the registry each time. ASCII
                            // encoding writes any non-ASCII character as '?'.
                            StreamWriter file = new StreamWriter(GetHomeDirectory() + "\\Debug.log", true, System.Text.Encoding.ASCII);
                            file.WriteLine(obj);
                            file.Flush();
                            file.Close();
                            break;
                        }
                    default:
                        break;
                }
            }
        }
        public static void Trace(string format, params object[] arguments)
        {
            if (trace)
            {
                switch (debugMode)
                {
                    case DebugMode.DEBUGGER:
                        // Formatting happens only while tracing is on.
                        System.Diagnostics.Debug.WriteLine(string.Format(format, arguments));
                        break;
                    case DebugMode.FILE:
                        {
                            StreamWriter file = new StreamWriter(GetHomeDirectory() + "\\Debug.log", true, System.Text.Encoding.ASCII);
                            file.WriteLine(string.Format(format, arguments));
                            file.Flush();
                            file.Close();
                            break;
                        }

                    default:
                        break;
                }
            }
        }
        
		/// <summary>
		/// Returns only whether the process started; it does not wait for exit. Standard output is
		/// redirected and drained in the background; the process object is disposed once it exits.
		/// </summary>
		public static bool RunProgram(string program, string arguments)
		{
			System.Diagnostics.Process proc = new System.Diagnostics.Process();
		    proc.StartInfo.FileName = program;
		    proc.StartInfo.Arguments = arguments;
		    // Shell execute must be off for standard output to be redirected.
		    proc.StartInfo.UseShellExecute = false;
		    proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.RedirectStandardOutput = true;
		    bool started = proc.Start();
		    if (started)
		    {
		        // No OutputDataReceived handler is attached, so output lines are read and
		        // discarded. Reading them keeps the child from blocking on a full pipe.
		        proc.BeginOutputReadLine();
		        proc.Exited += delegate { proc.Dispose(); };
		        // Exited is raised only once EnableRaisingEvents is true. The handler is attached
		        // first, so the process object is disposed when the child ends.
		        proc.EnableRaisingEvents = true;
		    }
		    else
		    {
		        proc.Dispose();
		    }
		    return started;
		}

		/// <summary>
		/// All registry helpers share this key under HKEY_CURRENT_USER. CreateSubKey creates the
		/// key if it is absent, so even the Get methods create it on first use.
		/// </summary>
		static private string s_key = @"Software\Dalvavio\TelnoRa";
		public static void SetLanguage(string language)
		{
			RegistryKey myKey;
			myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(s_key);
			if (myKey != null)
			{
				myKey.SetValue("Language", language);
				myKey.Close();
			}
		}
		public static string GetLanguage()
		{
			// Falls back to the current culture name, for example "en-US", when no Language value
			// has been stored.
			string language = CultureInfo.CurrentCulture.Name;
			RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(s_key);
			if (myKey != null)
			{
				language = myKey.GetValue("Language", language).ToString();
				myKey.Close();
			}
			return language;
		}
		public static void SetHomeDirectory(string path)
		{
			RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(s_key);
			if (myKey != null)
			{
				myKey.SetValue("HomeDirectory", path);
				myKey.Close();
			}
		}
		public static string GetHomeDirectory()
		{
			// Defaults to C:\TelnoRa with no trailing backslash; the directory helpers below
			// append a backslash and a folder name to it.
			string s = "C:\\TelnoRa";
			RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(s_key);
			if (myKey != null)
			{
				s = myKey.GetValue("HomeDirectory", s).ToString();
				myKey.Close();
			}
			return s;
		}
        public static string GetImageDirectory()
        {
            // The trailing backslash lets callers append a file name directly, as GetUsersFilename
            // does.
            return GetHomeDirectory() + "\\Images\\";
        }
        public static string GetUsersDirectory()
        {
            return GetHomeDirectory() + "\\Users\\";
        }
        /// <summary>
        /// Session names come from the GENERAL/SESSION_NAME item inside each .prefs file, because
        /// the file name holds only a hash; files without that item are skipped. When the home
        /// directory exists but Users does not, Users is created and an empty list is returned.
        /// When the home directory is missing, nothing is created.
        /// </summary>
        public static List<string> GetUsersSessions()
        {
            List<string> sessions = new List<string>();

            DirectoryInfo di = new DirectoryInfo(Utilities.GetHomeDirectory());
			if (di.Exists)
			{
                di = new DirectoryInfo(GetUsersDirectory());
                if (di != null)
                {
                    if (di.Exists)
                    {
                        FileInfo[] sessionFiles = di.GetFiles("*.prefs");
                        foreach (FileInfo sessionFile in sessionFiles)
                        {
                            Settings settings = new Settings(sessionFile.FullName);
                            string name;
                            if (settings.GetItem("GENERAL", "SESSION_NAME", out name))
                            {
                                sessions.Add(name);
                            }
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(di.FullName);
                    }

                }
            }
            return sessions;
        }
        public static string GetUsersFilename(string sessionName)
        {
            // Hashing gives a fixed-length file name for any session name: "Users-", then 32 hex
            // digits, then ".prefs". The same name always maps to the same file.
            return GetUsersDirectory() + "Users-" + GetMD5Hash(sessionName) + ".prefs";
        }
        public static string GetResultsDirectory(string presentationName)
        {
            return GetHomeDirectory() + "\\Results\\" + presentationName + "\\";
        }

        public static string GetResultsFilename(string presentationName, string resultName)
        {
            // Uses the same scheme as GetUsersFilename, but inside the presentation's own Results
            // folder; the presentation name goes into the path unhashed.
            return GetResultsDirectory(presentationName) + "Results-" + GetMD5Hash(resultName) + ".prefs";
        }
        /// <summary>
        /// Returns the GENERAL/NAME item of every .prefs result file, newest first by last write
        /// time. When the presentation's Results folder is missing, it is created and an empty list
        /// is returned.
        /// </summary>
        public static List<string> GetResults(string presentationName)
        {
            List<string> results = new List<string>();
            DirectoryInfo di = new DirectoryInfo(Utilities.GetHomeDirectory());
			if (di != null && di.Exists)
			{
                di = new DirectoryInfo(GetResultsDirectory(presentationName));
                if (di != null)
                {
                    if (di.Exists)
                    {
                        FileInfo[] resultFiles = di.GetFiles("*.prefs");
                        List<FileInfo> resultFilesSorted = new List<FileInfo>();
                        foreach (FileInfo resultFile in resultFiles)
                        {
                            resultFilesSorted.Add(resultFile);
                        }
                        resultFilesSorted.Sort(new FileInfoDateComparer());
                        foreach (FileInfo resultFile in resultFilesSorted)
                        {
                            Settings settings = new Settings(resultFile.FullName);
                            string name;
                            if (settings.GetItem("GENERAL", "NAME", out name))
                            {
                                results.Add(name);
                            }
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(di.FullName);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Copies the full object graph by binary serialization, so every type in it must be marked
        /// Serializable. The result is a separate object that the caller casts back.
        /// </summary>
        public static object DeepClone(object obj)
        {
            object retval = null;
            using (MemoryStream ms = new MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, obj);
                // Rewinding is needed because Serialize leaves the position at the end of the
                // stream.
                ms.Position = 0;
                retval = bf.Deserialize(ms);
            }
            return retval;
        }
        
		/// <summary>
		/// Hashes the ASCII bytes and writes each of the 16 hash bytes as two uppercase hex digits,
		/// giving 32 characters.
		/// </summary>
		public static string GetMD5Hash(string s)
		{
			MD5 md5 = MD5.Create();
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(s);
			byte[] ar = md5.ComputeHash(bytes);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < ar.Length; i++)
			{
				sb.Append(ar[i].ToString("X2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Only warns when the thread culture differs from en-US; it does not change the culture,
		/// which CEnglishScope does for the length of a using block.
		/// </summary>
		public static void CheckOfficeLanguage()
		{
			if (Thread.CurrentThread.CurrentCulture.LCID != new CultureInfo("en-US").LCID)
			{
				MessageBox.Show("Your current Microsoft Windows regional settings do not match the settings required by the macros in this document. Macros in this document might not run or might return incorrect data. Do not change your regional settings. Contact your administrator for more information.");
			}
		}

		/// <summary>
		/// Adds "..." only when text is cut, so a truncated result is size plus three characters
		/// long: ("Hello world", 5) gives "Hello...". A negative size makes Substring throw.
		/// </summary>
		public static string Truncate(string text, int size)
		{
			if (text.Length <= size)
			{
				return text;
			}
			return text.Substring(0, Math.Min(text.Length, size)) + "...";
		}

		/// <summary>
		/// hasPrefix is true when a letter or digit in the first two characters is followed by a
		/// separator; the label is then returned from that separator on.
		/// </summary>
		public static string FindAnswer(string label, out bool hasPrefix)
		{
			bool bHasPrefix = false;
			int indexWord = 0;
			int indexSeparator = 0;
			char[] alphanumChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J' };
			char[] separatorChars = new char[] { '.', '/', ')', '-' };
			// Candidates are tried in order, 0 to 9 then A to J. IndexOf finds only each
			// character's first occurrence, so matching is case-sensitive and only counts a
			// candidate in the first two positions.
			foreach (char cWord in alphanumChars)
			{
				indexWord = label.IndexOf(cWord);

				if (indexWord >= 0 && indexWord <= 1)
				{
					foreach (char cSeparator in separatorChars)
					{
						indexSeparator = label.IndexOf(cSeparator);
						// The first occurrence of a separator must sit right after the candidate.
						// For "B) Paris", 'B' is at 0 and ')' at 1, so the result is ") Paris",
						// which still starts with the separator. For "1 - yes", the '-' is at 2,
						// so the label comes back unchanged.
						if (indexSeparator >= 0 && indexSeparator == indexWord + 1)
						{
							bHasPrefix = true;
							break;
						}
					}
				}
				if (bHasPrefix)
				{
					break;
				}
			}
			hasPrefix = bHasPrefix;
			if (bHasPrefix)
			{
				return label.Substring(indexSeparator);
			}
			else
			{
				return label;
			}
		}

        /// <summary>
        /// Returns the response body only for status 200. Any exception, including the WebException
        /// that GetResponse throws for error statuses, leaves the body empty and puts its message
        /// in error. An empty error means no exception occurred.
        /// </summary>
        public static string HTTPRequest(string URL, string method, string postData, out string error)
        {
            string HTTPResponse = "";
            error = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)WebRequest.Create(URL);
                req.Accept = "*/*";
                req.AllowAutoRedirect = true;
                req.UserAgent = "TelnoRa/1.0";
                req.Timeout = 60000; // 60s
                req.Method = method;
                // Only an exact "POST" sends a body. postData must already be form-encoded; it is
                // sent as ASCII, with its byte count as the content length.
                if (req.Method == "POST")
                {
                    req.ContentType = "application/x-www-form-urlencoded";
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    byte[] postBytes = encoding.GetBytes(postData);
                    req.ContentLength = postBytes.Length;
                    System.IO.Stream oPostDataStream = req.GetRequestStream();
                    oPostDataStream.Write(postBytes, 0, postBytes.Length);
                    oPostDataStream.Close();
                }
                System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)req.GetResponse();
                if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    System.IO.Stream respStream = resp.GetResponseStream();
                    System.IO.StreamReader reader = new System.IO.StreamReader(respStream);
                    HTTPResponse = reader.ReadToEnd();
                }
                resp.Close();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return HTTPResponse;
        }
	}
}
