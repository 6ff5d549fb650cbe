/*
 * Serves localized strings through two static ResourceManagers: an English fallback, and one
 * chosen from Utilities.GetLanguage, where fr-FR is the only non-English case. Init must run
 * before GetString, which prefixes ids with RES_, falls back to English, and returns [[id]] when
 * nothing is found.
 */
using System;
using System.Text;
using System.Resources;

namespace TelnoRa
{
    public class Locale
    {
        //
        // Locale
        //
        public static ResourceManager m_locale;
        public static ResourceManager m_localeFallback;

        // Init language manager
        public static void Init()
        {
            m_localeFallback = new ResourceManager("TelnoRa.Locale.en_US", typeof(Locale_en_US).Assembly);

            switch (Utilities.GetLanguage())
            {
                case "en-US": m_locale = m_localeFallback; break;
                case "fr-FR": m_locale = new ResourceManager("TelnoRa.Locale.fr_FR", typeof(Locale_fr_FR).Assembly); break;
                default: m_locale = m_localeFallback; break;
            }
        }

        public static string GetString(string id)
        {
            string result = null;
            try
            {
                // Escaped \r and \n sequences in text found here become real line breaks.
                result = m_locale.GetString("RES_" + id);
                if (result == null)
                {
                    result = m_localeFallback.GetString("RES_" + id);
                }
                else
                {
                    result = result.Replace("\\r", "\r");
                    result = result.Replace("\\n", "\n");
                }
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                // A missing resource set gives "Missing" instead of an exception.
                result = "Missing";
            }
            if (result == "" || result == null)
            {
                result = "[[" + id + "]]";
            }
            return result;
        }
    }
}
