// Stand-in for the TelnoRa serial base: turns presses a person types on stdin into VOTE_EVENT frames while the add-in runs a vote.
// On one end of a pty pair it reads the add-in's VOTE_START/VOTE_STOP frames.
//
// Run: socat -d -d pty,raw,echo=0,link=<A> pty,raw,echo=0,link=<B> &   (the add-in's port is <A>)
//      mono SerialKeypads.exe <B>
// Then type "<keypad> <keys> [seconds]" or "<group>:<keypad> <keys> [seconds]", e.g. "7 B" or "2:5 AC 1.5".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SerialKeypads
{
    public static class Program
    {
        private static readonly List<byte> s_input = new List<byte>();
        private static DateTime? s_voteStart;

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: SerialKeypads <device path>");
                return 2;
            }
            TelnoRa.SerialPort port = new TelnoRa.SerialPort { PortName = args[0] };
            port.DataReceived += (sender, e) => Received(port);
            port.Open();
            Console.WriteLine("Listening on " + args[0] + "; type \"[group:]keypad keys [seconds]\" while a vote runs.");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string[] address = parts.Length > 0 ? parts[0].Split(':') : new string[0];
                int group = 0, keypad;
                double seconds = double.NaN;
                if (parts.Length < 2 || parts.Length > 3 || address.Length > 2
                    || (address.Length == 2 && !int.TryParse(address[0], out group))
                    || !int.TryParse(address[address.Length - 1], out keypad)
                    || (parts.Length == 3 && !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    || parts[1].Length > 240)
                {
                    Console.WriteLine(line.Trim().Length == 0 ? "" : "? expected: [group:]keypad keys [seconds]");
                    continue;
                }
                DateTime? start = s_voteStart;
                if (start == null)
                {
                    Console.WriteLine("no vote running: press dropped");
                    continue;
                }
                double ms = double.IsNaN(seconds) ? (DateTime.Now - start.Value).TotalMilliseconds : seconds * 1000;
                byte[] keys = Encoding.ASCII.GetBytes(parts[1]);
                List<byte> frame = new List<byte> { 0x55, 0x55, 0x55, 0x55, (byte)(10 + keys.Length), 0x19 };
                frame.AddRange(BitConverter.GetBytes((group << 16) | keypad));
                frame.AddRange(BitConverter.GetBytes((int)(ms / 10.112)));
                frame.Add((byte)keys.Length);
                frame.AddRange(keys);
                port.Write(frame.ToArray(), 0, frame.Count);
                Console.WriteLine("sent " + group + ":" + keypad + " " + parts[1] + " at " + (int)ms + " ms");
            }
            port.Close();
            return 0;
        }

        /// <summary>Collects bytes and handles each whole frame "55 55 55 55 LEN CMD ...", skipping bytes until a marker.</summary>
        private static void Received(TelnoRa.SerialPort port)
        {
            byte[] chunk = new byte[port.BytesToRead];
            s_input.AddRange(new ArraySegment<byte>(chunk, 0, port.Read(chunk, 0, chunk.Length)));
            while (s_input.Count >= 6)
            {
                if (s_input[0] != 0x55 || s_input[1] != 0x55 || s_input[2] != 0x55 || s_input[3] != 0x55)
                {
                    s_input.RemoveAt(0);
                    continue;
                }
                int length = s_input[4] + 5;
                if (s_input.Count < length)
                {
                    return;
                }
                byte[] frame = s_input.GetRange(0, length).ToArray();
                s_input.RemoveRange(0, length);
                if (frame[5] == 0x17 && length >= 22)
                {
                    s_voteStart = DateTime.Now;
                    string input = frame[11] == 1 ? "alphabetic" : frame[11] == 2 ? "numeric" : "alphanumeric";
                    Console.WriteLine("VOTE_START: " + input + ", answers " + BitConverter.ToInt32(frame, 13) + "-" + BitConverter.ToInt32(frame, 17) + ", accepted " + frame[21]);
                }
                else if (frame[5] == 0x18)
                {
                    s_voteStart = null;
                    Console.WriteLine("VOTE_STOP");
                }
                else
                {
                    Console.WriteLine("frame " + BitConverter.ToString(frame) + " ignored");
                }
            }
        }
    }
}
