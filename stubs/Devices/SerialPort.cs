// Stand-in for System.IO.Ports.SerialPort in namespace TelnoRa (shadowing it in TelnoRaBase.cs): a plain-file port that raises DataReceived itself.
// Mono's port fails TIOCMGET on a pty and never raises DataReceived, so this opens the device (e.g. a socat pty)
// without modem ioctls and raises DataReceived from its own reader thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace TelnoRa
{
    public class SerialPort
    {
        private static readonly SerialDataReceivedEventArgs s_chars = (SerialDataReceivedEventArgs)typeof(SerialDataReceivedEventArgs)
            .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialData) }, null)
            .Invoke(new object[] { SerialData.Chars });

        private readonly Queue<byte> m_input = new Queue<byte>();
        private int m_fd = -1;
        private Thread m_reader;
        private string m_portName = "COM1";

        public event SerialDataReceivedEventHandler DataReceived;

        /// <summary>A path, or a bare name such as COM3 looked up in TELNORA_SERIAL_DIR (default: the temp folder).</summary>
        public string PortName
        {
            get { return m_portName; }
            set { m_portName = value ?? throw new ArgumentNullException("PortName"); }
        }

        /// <summary>
        /// BaudRate, DataBits and StopBits are only stored and never applied to the device, as are
        /// Parity, DtrEnable and RtsEnable. They start at 0, with StopBits as StopBits.None, where
        /// the real class starts at 9600 baud, 8 data bits and StopBits.One.
        /// </summary>
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public int ReadTimeout { get; set; } = -1;
        /// <summary>
        /// WriteTimeout is never used: Write blocks until the device takes every byte and never
        /// throws TimeoutException, unlike the real class.
        /// </summary>
        public int WriteTimeout { get; set; } = -1;
        public bool DtrEnable { get; set; }
        public bool RtsEnable { get; set; }

        public int BytesToRead
        {
            // The real class throws InvalidOperationException when the port is closed; this gives
            // the queued count instead, which is 0 after Close.
            get { lock (m_input) { return m_input.Count; } }
        }

        public void Open()
        {
            if (m_fd >= 0)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            string path = m_portName;
            if (path.IndexOf('/') < 0)
            {
                string dir = Environment.GetEnvironmentVariable("TELNORA_SERIAL_DIR");
                path = Path.Combine(string.IsNullOrEmpty(dir) ? Path.GetTempPath() : dir, path);
            }
            int fd = open(path, O_RDWR | O_NOCTTY);
            if (fd < 0)
            {
                throw new IOException("Cannot open " + path + " (errno " + Marshal.GetLastWin32Error() + ")");
            }
            m_fd = fd;
            m_reader = new Thread(() => ReadLoop(fd)) { IsBackground = true, Name = "SerialPort " + m_portName };
            m_reader.Start();
        }

        public void Close()
        {
            int fd = m_fd;
            if (fd < 0)
            {
                return;
            }
            m_fd = -1;
            m_reader.Join();
            close(fd);
            lock (m_input)
            {
                m_input.Clear();
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (m_fd < 0)
            {
                throw new InvalidOperationException("The port is closed.");
            }
            while (count > 0)
            {
                byte[] part = new byte[count];
                Array.Copy(buffer, offset, part, 0, count);
                int n = (int)write(m_fd, part, (IntPtr)count);
                if (n < 0)
                {
                    throw new IOException("Write failed (errno " + Marshal.GetLastWin32Error() + ")");
                }
                offset += n;
                count -= n;
            }
        }

        /// <summary>Waits up to ReadTimeout for at least one byte, then returns what is there, up to count.</summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            // There is no open check here. The real class throws InvalidOperationException on a
            // closed port, while this waits for ReadTimeout and then throws TimeoutException, or
            // waits forever at the default -1.
            lock (m_input)
            {
                while (m_input.Count == 0 && count > 0)
                {
                    if (!Monitor.Wait(m_input, ReadTimeout))
                    {
                        throw new TimeoutException();
                    }
                }
                int n = Math.Min(count, m_input.Count);
                for (int i = 0; i < n; i++)
                {
                    buffer[offset + i] = m_input.Dequeue();
                }
                return n;
            }
        }

        private void ReadLoop(int fd)
        {
            byte[] chunk = new byte[4096];
            PollFd[] poll1 = { new PollFd { fd = fd, events = POLLIN } };
            while (m_fd == fd)
            {
                poll1[0].revents = 0;
                if (poll(poll1, (UIntPtr)1, 100) <= 0)
                {
                    continue;
                }
                int n = (poll1[0].revents & POLLIN) != 0 ? (int)read(fd, chunk, (IntPtr)chunk.Length) : -1;
                if (n <= 0)
                {
                    Thread.Sleep(100);  // the other end is closed (EIO, hang-up): wait for it
                    continue;
                }
                lock (m_input)
                {
                    for (int i = 0; i < n; i++)
                    {
                        m_input.Enqueue(chunk[i]);
                    }
                    Monitor.PulseAll(m_input);
                }
                DataReceived?.Invoke(this, s_chars);
            }
        }

        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);

        [DllImport("libc")]
        private static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, [Out] byte[] buffer, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, UIntPtr count, int timeout);
    }
}
