using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TelnoRa
{
    /// <summary>
    /// A plain ini file: [SECTION] lines followed by key=value lines. Only the first '=' splits a
    /// line, so values may hold '=', ',', ':', ';' and spaces. Nothing is written before Save.
    /// </summary>
    public class IniFile
    {
        private string m_path;
        private List<string> m_order = new List<string>();
        private Dictionary<string, Dictionary<string, string>> m_sections = new Dictionary<string, Dictionary<string, string>>();

        public IniFile(string path)
        {
            m_path = path;
            if (File.Exists(path))
            {
                Dictionary<string, string> section = null;
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = GetSection(line.Substring(1, line.Length - 2), true);
                    }
                    else if (section != null && line.IndexOf('=') > 0)
                    {
                        int index = line.IndexOf('=');
                        section[line.Substring(0, index)] = line.Substring(index + 1);
                    }
                }
            }
        }

        private Dictionary<string, string> GetSection(string name, bool create)
        {
            Dictionary<string, string> section;
            if (!m_sections.TryGetValue(name, out section) && create)
            {
                section = new Dictionary<string, string>();
                m_sections[name] = section;
                m_order.Add(name);
            }
            return section;
        }

        /// <summary>
        /// A missing section or key gives "".
        /// </summary>
        public string GetValue(string section, string key)
        {
            Dictionary<string, string> values = GetSection(section, false);
            string value;
            if (values != null && values.TryGetValue(key, out value))
            {
                return value;
            }
            return "";
        }

        public void SetValue(string section, string key, string value)
        {
            GetSection(section, true)[key] = value;
        }

        public void RemoveSection(string section)
        {
            m_sections.Remove(section);
            m_order.Remove(section);
        }

        public void RemoveSections()
        {
            m_sections.Clear();
            m_order.Clear();
        }

        /// <summary>
        /// Creates the file's folder when it is missing.
        /// </summary>
        public void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (string name in m_order)
            {
                text.Append("[" + name + "]\n");
                foreach (KeyValuePair<string, string> pair in m_sections[name])
                {
                    text.Append(pair.Key + "=" + pair.Value + "\n");
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_path)));
            File.WriteAllText(m_path, text.ToString(), Encoding.UTF8);
        }
    }
}
