using System;
using System.Threading;
using System.Globalization;

using Microsoft.Win32;
using System.Windows.Forms;

using SourceGrid;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Security.Cryptography;
using Microsoft.Office.Interop.Word;
using System.Web;
using System.Runtime.Serialization.Json;

using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace TelnoRa
{
    // Class to temporarily set the current culture to English
    internal class CEnglishScope : IDisposable
    {
        /// <summary>
        /// Changes only the current thread's formatting culture, not its UI culture. Scopes must be
        /// disposed in reverse order of creation, or an inner Dispose restores the wrong culture.
        /// </summary>
        internal CEnglishScope()
        {
            // Save the current culture (in case it isn't English)
            oldCI = Thread.CurrentThread.CurrentCulture;

            // Set English culture
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        // Call this from a Using block.
        // The Dispose function runs at the end of the using block.
        public void Dispose()
        {
            // Use the Dispose function to restore the original culture at this point.
            Thread.CurrentThread.CurrentCulture = oldCI;

            // Null out the reference
            oldCI = null;
        }

        // A reference to the old CultureInfo
        private CultureInfo oldCI;
    }
}
