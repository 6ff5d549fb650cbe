// Stand-in for the DevAge helpers that come with SourceGrid: alignment, the drawing context, the shell opener and the error dialog.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevAge.Drawing
{
    /// <summary>Rows of three: top, middle, bottom; each left, center, right.</summary>
    public enum ContentAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>The Graphics a view draws on.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }
    }
}

namespace DevAge.Shell
{
    public static class Utilities
    {
        /// <summary>
        /// Opens the file in its default program: the shell on Windows, else xdg-open when installed, else nothing.
        /// xdg-open gets the path with '/' separators: only Mono's own file calls map the add-in's '\' ones.
        /// </summary>
        public static void OpenFile(string path)
        {
            if ( Environment.OSVersion.Platform == PlatformID.Win32NT )
            {
                Process.Start(path)?.Dispose();
                return;
            }
            string opener = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator)
                .Where(dir => dir.Length > 0).Select(dir => Path.Combine(dir, "xdg-open")).FirstOrDefault(File.Exists);
            if ( opener != null )
                Process.Start(new ProcessStartInfo(opener, "\"" + path.Replace('\\', '/') + "\"") { UseShellExecute = false })?.Dispose();
        }
    }
}

namespace DevAge.Windows.Forms
{
    public static class ErrorDialog
    {
        public static void Show(IWin32Window owner, Exception exception, string caption)
        {
            MessageBox.Show(owner, exception.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
