// Keypad presses typed by a person, fed to the SunVote and SunARS stand-ins while they listen.
//
// Format: one press per line, "<keypad id> <keys> [seconds]", e.g. "7 B", "12 AC 2.5", "3 312".
// Keys are sent as typed (letters for alphabetic questions, digits for numeric ones); seconds is
// the response time, measured from the vote start when left out. Other lines are reported on
// stderr and ignored. The lines come from the file or FIFO named by TELNORA_KEYPADS (default
// "telnora-keypads" in the temp folder): append to a plain file (echo "7 B" >> file) or write to
// a FIFO made with mkfifo before the add-in starts. Lines already in the file when the add-in
// starts are skipped, and a vote start first drops the lines written before it. Tests may call
// KeypadInput.Press directly.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Devices
{
    public static class KeypadInput
    {
        /// <summary>Raised on the reader thread with (keypad id, keys, seconds or NaN).</summary>
        public static event Action<int, string, double> Pressed;

        private static Thread s_reader;
        private static long s_skip;
        private static StreamReader s_input;
        private static readonly object s_lock = new object();

        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("TELNORA_KEYPADS");
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "telnora-keypads") : path;
            }
        }

        public static void Press(int id, string keys, double seconds = double.NaN)
        {
            Pressed?.Invoke(id, keys, seconds);
        }

        /// <summary>Starts tailing FilePath once, on a background thread, from its present end (it makes an empty file if there is none).</summary>
        public static void Start()
        {
            lock (typeof(KeypadInput))
            {
                if (s_reader != null)
                {
                    return;
                }
                FileInfo file = new FileInfo(FilePath);
                if (!file.Exists)
                {
                    File.WriteAllText(file.FullName, "");
                }
                s_skip = new FileInfo(file.FullName).Length;
                s_reader = new Thread(Tail) { IsBackground = true, Name = "KeypadInput" };
                s_reader.Start();
            }
        }

        private static bool Parse(string line, out int id, out string keys, out double seconds)
        {
            string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            id = 0;
            keys = parts.Length > 1 ? parts[1] : null;
            seconds = double.NaN;
            return (parts.Length == 2 || parts.Length == 3)
                && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out id)
                && (parts.Length == 2 || double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds));
        }

        /// <summary>Handles the lines already written to a plain file, so a vote starting now does not get them.</summary>
        public static void CatchUp()
        {
            lock (s_lock)
            {
                string line;
                while (s_input != null && s_input.BaseStream.CanSeek && (line = s_input.ReadLine()) != null)
                {
                    Dispatch(line);
                }
            }
        }

        private static void Tail()
        {
            while (true)
            {
                try
                {
                    if (!File.Exists(FilePath))
                    {
                        s_skip = 0;
                        Thread.Sleep(250);
                        continue;
                    }
                    FileStream stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                    if (stream.CanSeek)
                    {
                        stream.Seek(Math.Min(s_skip, stream.Length), SeekOrigin.Begin);
                    }
                    s_skip = 0;
                    lock (s_lock)
                    {
                        s_input = new StreamReader(stream);
                    }
                    // A plain file is polled until it shrinks or goes; a FIFO is read until its writer closes it.
                    while (stream.CanSeek && stream.Length >= stream.Position && File.Exists(FilePath))
                    {
                        CatchUp();
                        Thread.Sleep(25);
                    }
                    string line;
                    while (!stream.CanSeek && (line = s_input.ReadLine()) != null)
                    {
                        lock (s_lock)
                        {
                            Dispatch(line);
                        }
                    }
                    lock (s_lock)
                    {
                        s_input.Dispose();
                        s_input = null;
                    }
                }
                catch (Exception e) when (!(e is ThreadAbortException))
                {
                    Console.Error.WriteLine("KeypadInput: " + e.Message);
                    Thread.Sleep(1000);
                }
            }
        }

        private static void Dispatch(string line)
        {
            if (line.Trim().Length == 0)
            {
                return;
            }
            if (Parse(line, out int id, out string keys, out double seconds))
            {
                Press(id, keys, seconds);
            }
            else
            {
                Console.Error.WriteLine("KeypadInput: ignored \"" + line + "\" (expected: <keypad id> <keys> [seconds])");
            }
        }
    }
}
