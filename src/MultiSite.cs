/*
 * Links a presentation to a remote voting server over two TCP connections, all through static
 * state. DoJob walks the configured servers until one answers OK to a master connection packet,
 * then starts NotificationThread, which opens a second, data connection and sets s_state to
 * STATE_DATA_CONNECTED. From then on DoJob consumes events queued by PostEvent and turns each into
 * an outgoing packet. Meanwhile NotificationThread waits on its socket and hands node and answer
 * packets to the status form and the running vote. s_running ends both loops; Abort clears it and
 * posts QUIT, and the status form runs on its own STA thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;



namespace TelnoRa
{

    public class MultiSite
    {
        /// <summary>
        /// Session name and password sent in the connection and node packets; SetCredentials
        /// replaces them and is the only code shown that sets s_authenticated.
        /// </summary>
        public static string s_session = "dummy";
        public static string s_password = "dummy";
        public static bool s_authenticated = false;

        /// <summary>
        /// Hosts tried in list order by both connection loops; filled by Initialize.
        /// </summary>
        public static List<String> s_servers = new List<String>();
        
        /// <summary>
        /// One port shared by all servers: Initialize keeps the last port given, so "a:9000;b"
        /// connects to both hosts on 9000.
        /// </summary>
        public static int s_port = 8888;
        
        static public MultiSiteStatusForm MultiSiteStatusForm { get; set; }

        /// <summary>
        /// Created by DoJob after the control handshake; until then PostEvent drops every event.
        /// </summary>
        private static ProducerConsumer s_messageQueue;

        static public Thread s_notificationThread = null;
        static public bool s_notificationThreadActive = false;

        /// <summary>
        /// IDLE before connecting and after shutdown, CONNECTED once the control channel is
        /// accepted, DATA_CONNECTED once the data channel is accepted too. Written from both the
        /// DoJob thread and the notification thread.
        /// </summary>
        public enum StateType { STATE_IDLE, STATE_CONNECTED, STATE_DATA_CONNECTED };
        static public StateType s_state = StateType.STATE_IDLE;
        /// <summary>
        /// Run flag checked by both loops; cleared by Abort, by a lost data connection, and by
        /// DoJob's finally block.
        /// </summary>
        static public bool s_running = false;
        static public Thread s_multiSiteStatusThread = null;



        [System.Runtime.InteropServices.DllImport("ole32.dll")]
        protected static extern int CoRegisterMessageFilter(IMessageFilter lpMessageFilter, out IMessageFilter lplpMessageFilter);

        /// <summary>
        /// The registry value "Servers", beside HomeDirectory and Language, replaces the servers:
        /// hosts split by ';', an optional ":port" setting s_port, e.g. "127.0.0.1:8888".
        /// </summary>
        public static void Initialize()
        {
            // Clearing first lets a later call replace the list instead of extending it. int.Parse
            // throws FormatException on a port that is not a number, with earlier hosts already
            // added.
            s_servers.Clear();
            Microsoft.Win32.RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Dalvavio\TelnoRa");
            string servers = (myKey == null) ? null : myKey.GetValue("Servers", null) as string;
            if (myKey != null) myKey.Close();
            foreach (string server in (servers ?? "site1.example;site2.example").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = server.Trim().Split(':');
                s_servers.Add(parts[0]);
                if (parts.Length > 1) s_port = int.Parse(parts[1]);
            }
        }
        /// <summary>
        /// Stores the pair used by the next DoJob handshake and marks the session authenticated;
        /// nothing here checks the values.
        /// </summary>
        public static void SetCredentials(String session, String password)
        {

            s_session = session;
            s_password = password;
            s_authenticated = true;
        }
        public static bool IsAuthenticated()
        {

            return s_authenticated;
        }
        /// <summary>
        /// Reads one frame: a fixed-size ASCII length field, a fixed-size type code, then length -
        /// 1 body bytes. The result is null for a short read, a length that does not parse (taken
        /// as 0), a body longer than the buffer, an unknown type or a truncated body. received
        /// still counts every byte read, so a caller can tell a closed peer (0) from a malformed
        /// frame. A length of 1 yields a packet with an empty body.
        /// </summary>
        public static Packet FetchPacket(Socket sock, out int received)
        {
            Packet packet = null;
            received = 0;
            Byte[] bytes = new Byte[Packet.BUFFER_SIZE];
            int numBytes;
            // Reads repeat until each field is complete; a short read here means the peer closed
            // and the frame is dropped.
            numBytes = ReceiveAll(sock, bytes, Packet.PAYLOAD_SIZE);
            received += numBytes;
            if (numBytes == Packet.PAYLOAD_SIZE)
            {
                String lengthSt = Encoding.ASCII.GetString(bytes, 0, numBytes);
                int length;
                if (!int.TryParse(lengthSt, out length))
                {
                    length = 0;
                }

                if (length > 0 && length - 1 <= bytes.Length)
                {
                    // The type is read into the start of the same buffer, over the length digits,
                    // which have already been parsed.
                    numBytes = sock.Receive(bytes, Packet.TYPE_SIZE, SocketFlags.None);
                    received += numBytes;
                    if (numBytes == Packet.TYPE_SIZE)
                    {
                        String type = Encoding.ASCII.GetString(bytes, 0, numBytes);
                        if (type != Packet.PacketType.TYPE_UNKNOWN)
                        {

                            if (length > 1)
                            {
                                numBytes = ReceiveAll(sock, bytes, length - 1);
                                received += numBytes;

                                if (numBytes == length - 1)
                                {

                                    packet = Packet.create(length, type, Encoding.ASCII.GetString(bytes, 0, numBytes));
                                }
                            }
                            else
                            {
                                packet = Packet.create(length, type, "");
                            }
                        }
                    }
                }
            }



            return packet;
        }
        /// <summary>
        /// Blocks until size bytes are in buffer or Receive returns 0, which it does when the peer
        /// has closed; the return is the count actually read, so a value below size means the
        /// stream ended.
        /// </summary>
        private static int ReceiveAll(Socket sock, Byte[] buffer, int size)
        {
            int total = 0;
            while (total < size)
            {
                int n = sock.Receive(buffer, total, size - total, SocketFlags.None);
                if (n == 0) break;
                total += n;
            }
            return total;
        }
        /// <summary>
        /// Sends the serialized packet as ASCII in one Send call and returns that call's byte
        /// count.
        /// </summary>
        public static int SendPacket(Socket sock, Packet packet)
        {
            string serializedPacket = packet.serialize();
            Utilities.Trace("MultiSite::SendPacket Type {0}", packet.Type().ToString());
            return sock.Send(Encoding.ASCII.GetBytes(serializedPacket));
        }
        public static void PostEvent(Event evt)
        {
            Utilities.Trace("MultiSite::postEvent({0})", evt.EventType);
            if (s_messageQueue != null) s_messageQueue.Produce(evt);

        }
        /// <summary>
        /// Clearing s_running stops the loops at their next check; QUIT is also posted because
        /// DoJob may be blocked in Consume and would not see the flag until an event arrives.
        /// </summary>
        public static void Abort(EzPresentation presentation)
        {
            Utilities.Trace("MultiSite::Abort()");
            s_running = false;
            PostEvent(new Event(EventType.QUIT));
        }


        /// <summary>
        /// Runs the control connection on the calling thread and returns only after a session ends
        /// or every server has failed; the result is false on every path. Servers are tried in
        /// order until one accepts the handshake, and an exception moves on to the next one.
        /// </summary>
        public static bool DoJob(EzPresentation presentation)
        {

            bool cont = false;
            Byte[] recvbytes = new Byte[1024];
            bool connected = false;
            Utilities.Trace("MultiSite Thread started");
            Socket socket = null;
            for (int i = 0; i < s_servers.Count && !connected; i++)
            {

                try
                {



                    Utilities.Trace("MultiSite Thread connecting to {0}", s_servers[i]);
                    // Only the first resolved address is used, and the socket is created for IPv4.
                    IPHostEntry ipHost = Dns.GetHostEntry(s_servers[i]);
                    IPAddress ipAddr = ipHost.AddressList[0];
                    IPEndPoint ipEndPoint = new IPEndPoint(ipAddr, s_port);

                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    socket.Connect(ipEndPoint);
                    Utilities.Trace("MultiSite Thread connected to {0}", socket.RemoteEndPoint.ToString());

                    if (socket.Connected)
                    {
                        int received = 0;
                        // The status form is shown as soon as the TCP connection exists, before
                        // the handshake; the finally block hides it again on every outcome.
                        ShowMultiSiteStatus(true);
                        SendPacket(socket, new MasterConnectionPacket(s_session, s_password, presentation.Location, presentation.GetAvailableUsers()));


                        // Only a generic response whose message is exactly OK counts as
                        // acceptance; any other reply, or none, leaves connected false and the
                        // next server is tried.
                        Packet ack = FetchPacket(socket, out received);
                        if (ack != null && ack.Type() == Packet.PacketType.TYPE_GENERIC_RESPONSE)
                        {

                            GenericResponsePacket p = (GenericResponsePacket)ack;

                            connected = (p.message() == "OK") ? true : false;
                        }

                        if (connected)
                        {
                            s_state = StateType.STATE_CONNECTED;
                            s_running = true;

                            // The queue must exist before the notification thread starts, because
                            // that thread posts STATUS_MULTISITE as soon as its own handshake
                            // succeeds and PostEvent would drop it otherwise.
                            s_messageQueue = new ProducerConsumer();
                            StartNotificationThread(presentation);

                            Utilities.Trace("MultiSite Thread Waiting for commands");


                            // Until the notification thread reaches STATE_DATA_CONNECTED this
                            // polls every 250 ms; afterwards it blocks in Consume for each event.
                            // If the data connection never succeeds, polling continues until
                            // s_running is cleared.
                            while (s_running)
                            {
                                if (s_state == StateType.STATE_DATA_CONNECTED)
                                {
                                    Utilities.Trace("MultiSite::DoJob() waiting in Consume()");
                                    Event evt = (Event)s_messageQueue.Consume();
                                    Utilities.Trace("Consume ok\n");


                                    switch (evt.EventType)
                                    {
                                        case EventType.QUIT:
                                            s_running = false;
                                            break;
                                        case EventType.START_VOTE:
                                            {
                                                // StartVote posts START_VOTE even when the start
                                                // fails, then clears Vote; a stop can clear it too.
                                                Vote vote = presentation.Vote;
                                                if (vote == null) break;
                                                int type = (int)vote.Question.Type;
                                                int display = (int)vote.Question.DisplayType;
                                                int answers = 0;
                                                int accepted = 0;

                                                // Question types other than the three handled here
                                                // send zero answers and zero accepted answers.
                                                switch (vote.Question.Type)
                                                {

                                                    case QuestionType.QCM:
                                                        {
                                                            QuestionQCM q = (QuestionQCM)vote.Question;
                                                            answers = q.Answers().Count;
                                                            accepted = q.AcceptedAnswersCount;
                                                        }
                                                        break;
                                                    case QuestionType.SORTEDQCM:
                                                        {
                                                            QuestionSortedQCM q = (QuestionSortedQCM)vote.Question;
                                                            answers = q.Answers().Count;
                                                            accepted = q.AcceptedAnswersCount;
                                                        }
                                                        break;
                                                    case QuestionType.VALUE:
                                                        {
                                                            QuestionValue q = (QuestionValue)vote.Question;
                                                            answers = 0;
                                                            accepted = 0;
                                                        }
                                                        break;

                                                }
                                                OpenVotePacket packet = new OpenVotePacket(type, display, answers, accepted, presentation.GetAvailableUsers());
                                                SendPacket(socket, packet);
                                            }
                                            break;
                                        case EventType.STOP_VOTE:
                                            {
                                                CloseVotePacket packet = new CloseVotePacket();
                                                SendPacket(socket, packet);

                                            }

                                            break;
                                        case EventType.STATUS_MULTISITE:
                                            {
                                                // The status reply is read synchronously on this
                                                // control socket, not the data socket, and reaches
                                                // the status form only when one exists.
                                                SendPacket(socket, new StatusPacket());
                                                Packet ack2 = FetchPacket(socket, out received);
                                                if (ack2 != null && ack2.Type() == Packet.PacketType.TYPE_STATUS_RESPONSE)
                                                {
                                                    StatusResponsePacket p = (StatusResponsePacket)ack2;
                                                    if (MultiSiteStatusForm != null) MultiSiteStatusForm.CrossThreadUpdateStatus(p);
                                                }
                                            }
                                            break;
                                        // CONNECT and DISCONNECT both send this site's location
                                        // with the session credentials; the server's reply, if
                                        // any, is not read here.
                                        case EventType.CONNECT:
                                            {
                                                NodeConnectedPacket packet = new NodeConnectedPacket(s_session, s_password, presentation.Location);
                                                SendPacket(socket, packet);

                                            }
                                            break;
                                        case EventType.DISCONNECT:
                                            {
                                                NodeDisconnectedPacket packet = new NodeDisconnectedPacket(s_session, s_password, presentation.Location);
                                                SendPacket(socket, packet);

                                            }
                                            break;

                                    }

                                }
                                else
                                {
                                    Thread.Sleep(250);
                                }


                            }
                            // s_state goes back to IDLE before the join, so when the notification
                            // thread's socket closes it is not reported as a lost connection.
                            SendPacket(socket, new DisconnectionPacket());
                            s_state = StateType.STATE_IDLE;


                            Utilities.Trace("Waiting for notification thread");
                            WaitNotificationThread();
                            Utilities.Trace("Waiting for notification thread done");
                            
                        }

                        // Release the socket; the finally below closes it and the status form.
                        socket.Shutdown(SocketShutdown.Both);
                    }
                }
                catch (ArgumentNullException ane)
                {
                    Utilities.Trace("ArgumentNullException : {0}", ane.ToString());
                }
                catch (SocketException se)
                {
                    Utilities.Trace("SocketException : {0}", se.ToString());
                }
                catch (Exception e)
                {
                    Utilities.Trace("Unexpected exception : {0}", e.ToString());
                }
                finally
                {
                    // Runs after every attempt, successful or not. s_running is cleared before the
                    // join because the notification loop only ends on that flag; after the join in
                    // the success path, this second call returns at once.
                    s_running = false;
                    WaitNotificationThread();
                    if (socket != null) socket.Close();
                    ShowMultiSiteStatus(false);
                }
            }
            
            // Shown only when no server accepted the handshake; a session that later ends still
            // counts as connected.
            if (!connected)
            {
                MessageBox.Show("Connexion au serveur impossible");
            }
            Utilities.Trace("MultiSite Thread started quit");


            return cont;
        }
        /// <summary>
        /// Starts the notification thread only if none is recorded, passing the presentation as its
        /// parameter.
        /// </summary>
        public static void StartNotificationThread(EzPresentation presentation)
        {
            if (s_notificationThread == null)
            {
                s_notificationThreadActive = true;
                s_notificationThread = new Thread(new ParameterizedThreadStart(MultiSite.NotificationThread));
                s_notificationThread.Name = "Multisite Notification Thread";
                s_notificationThread.Priority = ThreadPriority.Normal;
                s_notificationThread.SetApartmentState(ApartmentState.MTA);
                s_notificationThread.Start(presentation);
            }

        }
        /// <summary>
        /// Blocks until the notification thread returns, which it does only after s_running is
        /// false; the active flag makes repeated calls return at once.
        /// </summary>
        public static void WaitNotificationThread()
        {
            if (s_notificationThreadActive)
            {
                s_notificationThreadActive = false;
                s_notificationThread.Join();
                s_notificationThread = null;

            }
        }

        /// <summary>
        /// Opens the data channel, trying the servers in the same order as DoJob. On acceptance it
        /// sets STATE_DATA_CONNECTED, which releases DoJob's polling loop, and asks for an initial
        /// status. An exception ends the attempt with that server and moves to the next.
        /// </summary>
        public static void NotificationThread(Object param)
        {
            EzPresentation presentation = (EzPresentation)param;

            Utilities.Trace("MultiSite Notification Thread started");
            Byte[] recvbytes = new Byte[1024];
            bool connected = false;
            for (int i = 0; i < s_servers.Count && !connected; i++)
            {

                try
                {

                    Utilities.Trace("MultiSite Thread connecting to {0}", s_servers[i]);
                    IPHostEntry ipHost = Dns.GetHostEntry(s_servers[i]);
                    IPAddress ipAddr = ipHost.AddressList[0];
                    IPEndPoint ipEndPoint = new IPEndPoint(ipAddr, s_port);

                    Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    socket.Connect(ipEndPoint);
                    Utilities.Trace("MultiSite Notification Thread connected to {0}", socket.RemoteEndPoint.ToString());

                    if (socket.Connected)
                    {
                        SendPacket(socket, new MasterDataConnectionPacket(s_session, s_password, presentation.Location));
                        int received = 0;

                        Packet ack = FetchPacket(socket, out received);
                        if (ack != null && ack.Type() == Packet.PacketType.TYPE_GENERIC_RESPONSE)
                        {

                            GenericResponsePacket p = (GenericResponsePacket)ack;

                            connected = (p.message() == "OK") ? true : false;
                        }


                        if (connected)
                        {
                            s_state = StateType.STATE_DATA_CONNECTED;
                            PostEvent(new Event(EventType.STATUS_MULTISITE));

                            Utilities.Trace("MultiSite Notification Thread Waiting for commands");


                            while (s_running)
                            {
                                ArrayList sockets1 = new ArrayList(2);
                                sockets1.Add(socket);



                                Utilities.Trace("Select()");
                                // Select waits at most 1,000,000 microseconds, one second, and
                                // removes the socket from the list when nothing is readable, so
                                // the loop body is skipped and s_running is checked again about
                                // once a second.
                                Socket.Select(sockets1, null, null, 1000000);
                                Utilities.Trace("Select() done");
                                foreach (Socket sock in sockets1)
                                {
                                    // Node connect and disconnect packets go to the status form
                                    // only while one exists; the casts rely on the packet type
                                    // reported by FetchPacket.
                                    if ((ack = FetchPacket(sock, out received)) != null)
                                    {
                                        if (ack.Type() == Packet.PacketType.TYPE_NODE_CONNECTED)
                                        {
                                            Utilities.Trace("HANDLING TYPE_NODE_CONNECTED");
                                            if (MultiSiteStatusForm != null) MultiSiteStatusForm.CrossThreadNodeConnected((NodeConnectedPacket)ack);

                                        }
                                        else if (ack.Type() == Packet.PacketType.TYPE_NODE_DISCONNECTED)
                                        {
                                            Utilities.Trace("HANDLING TYPE_NODE_DISCONNECTED");
                                            if (MultiSiteStatusForm != null) MultiSiteStatusForm.CrossThreadNodeDisconnected((NodeDisconnectedPacket)ack);

                                        }

                                        else if (ack.Type() == Packet.PacketType.TYPE_NEW_ANSWER)
                                        {
                                            // Answers are passed on only while a vote is active;
                                            // the address is built from a fixed prefix, the
                                            // packet's location and its device address. Exceptions
                                            // from ReceivedAnswer are swallowed so one failing
                                            // answer does not end the receive loop.
                                            NewAnswerPacket p = (NewAnswerPacket)ack;
                                            if (presentation.VoteActive)
                                            {
                                                Utilities.Trace("HANDLING TYPENEW_ANSWER");
                                                UserAnswer ansToAdd = new UserAnswer();
                                                ansToAdd.Address = Address.Read("SUNVOTE:" + p.location() + ":" + p.address().ToString());
                                                ansToAdd.RawString = p.data();
                                                ansToAdd.SetData(ansToAdd.RawString);
                                                ansToAdd.ResponseTime = p.responseTime();
                                                try
                                                {
                                                    presentation.Vote.ReceivedAnswer(ansToAdd);
                                                }
                                                catch (Exception)
                                                {
                                                }
                                                Utilities.Trace("HANDLING TYPENEW_ANSWER OK");
                                            }
                                            else
                                            {
                                                Utilities.Trace("DISCARDING TYPENEW_ANSWER");
                                            }
                                        }
                                    }

                                    // A readable socket that yields zero bytes has been closed by
                                    // the server. Unless IDLE, this posts QUIT so DoJob leaves
                                    // Consume, tells the user and stops both loops; in a normal
                                    // shutdown DoJob has already set IDLE and nothing is shown.
                                    if (received == 0 && s_state != StateType.STATE_IDLE)
                                    {
                                        PostEvent(new Event(EventType.QUIT));
                                        MessageBox.Show("La connexion au serveur a été interrompue. Veuillez relancer le diaporama.");
                                        s_running = false;
                                        break;
                                    }
                                }
                            }
                        }

                        // Release the socket.
                        socket.Shutdown(SocketShutdown.Both);
                        socket.Close();
                    }
                }
                catch (ArgumentNullException ane)
                {
                    Utilities.Trace("ArgumentNullException : {0}", ane.ToString());
                }
                catch (SocketException se)
                {
                    Utilities.Trace("SocketException : {0}", se.ToString());
                }
                catch (Exception e)
                {
                    Utilities.Trace("Unexpected exception : {0}", e.ToString());
                }
            }
            Utilities.Trace("MultiSite Notification Thread quit");

        }
        /// <summary>
        /// With true, starts the status thread unless a form already exists. With false, first
        /// waits in 10 ms steps until that thread has ended or its form has a window handle, so a
        /// close that quickly follows a show is not lost, then closes the form across threads and
        /// joins the thread.
        /// </summary>
        public static void ShowMultiSiteStatus(bool show)
        {

            Utilities.Trace("MultiSite::ShowMultiStatus({0})", show);

            if (show)
            {
                if (MultiSiteStatusForm == null)
                {
                    // Create a new thread for the status form
                    s_multiSiteStatusThread = new Thread(new ThreadStart(MultiSite.MultiSiteStatusThread));
                    s_multiSiteStatusThread.Name = "MultiSite Status Thread";
                    s_multiSiteStatusThread.SetApartmentState(ApartmentState.STA);
                    s_multiSiteStatusThread.Start();
                }
            }
            else
            {
                // Close the MultiSiteStatusForm
                while (s_multiSiteStatusThread != null && s_multiSiteStatusThread.IsAlive && (MultiSiteStatusForm == null || !MultiSiteStatusForm.IsHandleCreated))
                {
                    Thread.Sleep(10);
                }
                if (MultiSiteStatusForm != null)
                {
                    MultiSiteStatusForm.CrossThreadClose();
                    
                }
                if (s_multiSiteStatusThread != null)
                {
                    Utilities.Trace("Waiting for MultiSiteStatusThread");
                    s_multiSiteStatusThread.Join();
                    s_multiSiteStatusThread = null;
                    Utilities.Trace("Waiting for MultiSiteStatusThread done");
               }
            }
        }
        /// <summary>
        /// Runs on the STA thread started above: ShowDialog pumps this thread's messages until the
        /// form closes, and clearing the static afterwards lets the next show create a new form.
        /// </summary>
        public static void MultiSiteStatusThread()
        {
            // Create an instance of the form.
            MultiSite.MultiSiteStatusForm = new MultiSiteStatusForm();
            // A status answer that came before the form was up is lost: ask again once it shows.
            MultiSite.MultiSiteStatusForm.Shown += (sender, e) => PostEvent(new Event(EventType.STATUS_MULTISITE));
            // Start the app. 
            MultiSite.MultiSiteStatusForm.ShowDialog();

            MultiSite.MultiSiteStatusForm.Dispose();
            MultiSite.MultiSiteStatusForm = null;
        }

    }

}
