// Stand-in for the multi-site relay server: relays the internet-vote packets of Packet.cs between a master site and other sites, and lets a person act as another site (--site).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Relay
{
    /// <summary>
    /// Relay: Relay.exe [port]. Person site: Relay.exe --site LOCATION [--session S] [--password P]
    /// [--host H] [--port N]. A packet is six ASCII digits giving the length of type + body, the
    /// type letter, then the body. The first packet of a connection gives its role: A master
    /// command, B master data, C slave command, D slave data, each with body session;password;location;...
    /// </summary>
    class Program
    {
        class Session
        {
            public string Name, Master;
            public Socket MasterCommand, MasterData;
            public List<string> Slaves = new List<string>();
            public Dictionary<string, Socket> SlaveData = new Dictionary<string, Socket>();
        }
        static readonly Dictionary<string, Session> s_sessions = new Dictionary<string, Session>();
        static readonly object s_lock = new object();

        static void Main(string[] args)
        {
            string site = null, session = "", password = "1111111111", host = "127.0.0.1";
            int port = 8888;
            for (int i = 0; i < args.Length; i++)
                switch (args[i])
                {
                    case "--site": site = args[++i]; break;
                    case "--session": session = args[++i]; break;
                    case "--password": password = args[++i]; break;
                    case "--host": host = args[++i]; break;
                    case "--port": port = int.Parse(args[++i]); break;
                    default: port = int.Parse(args[i]); break;
                }
            if (site != null)
            {
                RunSite(host, port, session + ";" + password + ";" + site + ";", site);
                return;
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Relay listening on 127.0.0.1:{0}", port);
            while (true)
            {
                Socket sock = listener.AcceptSocket();
                new Thread(() => Serve(sock)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One thread per connection. Connections are grouped by session and password; an empty
        /// session joins the first session of that password that has a master.
        /// </summary>
        static void Serve(Socket sock)
        {
            string p = Read(sock), session, location;
            string[] f = p == null ? new string[0] : p.Substring(1).Split(';');
            char role = f.Length < 3 ? ' ' : p[0];
            if ("ABCD".IndexOf(role) < 0)
            {
                sock.Close();
                return;
            }
            Session g;
            lock (s_lock)
            {
                session = f[0] != "" ? f[0] : s_sessions.Values.Where(x => x.Master != null && x.Name.EndsWith(";" + f[1])).Select(x => x.Name.Split(';')[0]).FirstOrDefault() ?? "";
                location = f[2];
                string key = session + ";" + f[1];
                if (!s_sessions.TryGetValue(key, out g)) s_sessions[key] = g = new Session { Name = key };
                if (role == 'A') { g.Master = location; g.MasterCommand = sock; }
                if (role == 'B') g.MasterData = sock;
                if (role == 'C') g.Slaves.Add(location);
                if (role == 'D') g.SlaveData[location] = sock;
                Send(sock, "FOK");
                if (role == 'C' && g.MasterData != null) Send(g.MasterData, "O" + key + ";" + location + ";");
            }
            Console.WriteLine("{0} {1} logged in to session {2}", role, location, session);
            // E ends the loop; the peer closes its other connection itself.
            while ((p = Read(sock)) != null)
                lock (s_lock)
                {
                    Console.WriteLine("{0} {1}: {2}", role, location, p);
                    if (p[0] == 'E') break;
                    if (p[0] == 'G') Send(sock, "H" + g.Master + ";" + string.Join("|", g.Slaves));
                    if ((p[0] == 'L' || p[0] == 'M') && role == 'A') foreach (Socket d in g.SlaveData.Values) Send(d, p);
                    if (p[0] == 'N' && role != 'A' && g.MasterData != null) Send(g.MasterData, p);
                }
            lock (s_lock)
            {
                if (role == 'A' && g.MasterCommand == sock) { g.Master = null; g.MasterCommand = null; foreach (Socket d in g.SlaveData.Values) Send(d, "P" + g.Name + ";" + location + ";"); }
                if (role == 'B' && g.MasterData == sock) g.MasterData = null;
                if (role == 'C' && g.Slaves.Remove(location) && g.MasterData != null) Send(g.MasterData, "P" + g.Name + ";" + location + ";");
                if (role == 'D' && g.SlaveData.ContainsKey(location) && g.SlaveData[location] == sock) g.SlaveData.Remove(location);
            }
            Console.WriteLine("{0} {1} left session {2}", role, location, session);
            sock.Close();
        }

        /// <summary>
        /// A person acting as another site: logs in as slave (C then D), prints the votes opened
        /// and closed, and sends an N packet for each line "keypad keys [seconds]" typed while a
        /// vote is open. "quit" or the end of input leaves.
        /// </summary>
        static void RunSite(string host, int port, string login, string location)
        {
            Socket command = Connect(host, port, "C" + login), data = Connect(host, port, "D" + login);
            if (command == null || data == null)
            {
                Console.WriteLine("Cannot log in to the relay at {0}:{1}", host, port);
                return;
            }
            Send(command, "G");
            string[] h = (Read(command) ?? "H;").Substring(1).Split(';');
            Console.WriteLine(h[0] == "" ? "Logged in as {1}; no master in this session yet" : "Logged in as {1}; master {0}, sites {2}", h[0], location, h.Length > 1 ? h[1] : "");
            Stopwatch open = null;
            bool quitting = false;
            string[] types = { "QCM", "SORTEDQCM", "RANK", "VALUE", "GRADE", "PROFILE", "SIGNIN", "ASSEMBLY", "BET" };
            new Thread(() =>
            {
                try
                {
                    string p;
                    while ((p = Read(data)) != null)
                    {
                        string[] f = p.Substring(1).Split(';');
                        if (p[0] == 'L' && f.Length > 4)
                        {
                            int type = int.Parse(f[0]);
                            string keypads = string.Join(" ", f[4].Split('|').Where(u => u.EndsWith(":" + location)).Select(u => u.Split(':')[0]));
                            Console.WriteLine("Vote opened: {0}, {1}, {2} answers, {3} accepted; keypads here: {4}", type < types.Length ? types[type] : f[0], new[] { "NUMERIC", "ALPHA", "ALPHANUMERIC" }[int.Parse(f[1]) % 3], f[2], f[3], keypads);
                            open = Stopwatch.StartNew();
                        }
                        if (p[0] == 'M') { open = null; Console.WriteLine("Vote closed"); }
                        if (p[0] == 'P' && f.Length > 2) Console.WriteLine("Site {0} left", f[2]);
                    }
                }
                catch (Exception) { }
                if (!quitting) { Console.WriteLine("The relay closed the connection"); Environment.Exit(1); }
            }) { IsBackground = true }.Start();
            Console.WriteLine("Type: <keypad> <keys> [seconds], or quit");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                int keypad;
                double seconds = 0;
                Stopwatch vote = open;
                if (w.Length < 2 || !int.TryParse(w[0], out keypad) || w[1].IndexOfAny(new[] { ';', '|', ':' }) >= 0 || (w.Length > 2 && !double.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)))
                    Console.WriteLine("Type: <keypad> <keys> [seconds], or quit");
                else if (vote == null)
                    Console.WriteLine("No vote open");
                else
                    Send(command, "N" + keypad + ";" + location + ";" + w[1] + ";" + (int)(w.Length > 2 ? seconds * 1000 : vote.ElapsedMilliseconds));
            }
            quitting = true;
            Send(command, "E");
            command.Close();
            data.Close();
        }

        static Socket Connect(string host, int port, string login)
        {
            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try { sock.Connect(host, port); }
            catch (SocketException) { return null; }
            Send(sock, login);
            return Read(sock) == "FOK" ? sock : null;
        }

        /// <summary>
        /// Each packet goes out in one write, since the add-in reads a frame with single Receive
        /// calls. A dead peer is ignored here; its own thread sees the close.
        /// </summary>
        static void Send(Socket sock, string packet)
        {
            try { sock.Send(Encoding.ASCII.GetBytes(packet.Length.ToString("D6") + packet)); }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the type letter and body, or null when the peer closed or the length is bad or the socket fails.
        /// </summary>
        static string Read(Socket sock)
        {
            try
            {
                byte[] head = ReadExact(sock, 6);
                int length;
                if (head == null || !int.TryParse(Encoding.ASCII.GetString(head), out length) || length < 1) return null;
                byte[] body = ReadExact(sock, length);
                return body == null ? null : Encoding.ASCII.GetString(body);
            }
            catch (Exception) { return null; }
        }

        static byte[] ReadExact(Socket sock, int count)
        {
            byte[] bytes = new byte[count];
            for (int got = 0, n; got < count; got += n)
                if ((n = sock.Receive(bytes, got, count - got, SocketFlags.None)) == 0) return null;
            return bytes;
        }
    }
}
