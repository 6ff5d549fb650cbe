// Stand-in for the SunARS (W52) base OCX, used as a plain class: no device; presses come from a person through KeypadInput.
using System;
using System.Diagnostics;
using System.Globalization;
using Devices;

namespace SunARS_OCX
{
    public delegate void SunARSEventHandler(short ID, short iMode, string info);

    public class SunARS
    {
        private readonly Owner m_owner = new Owner();
        private bool m_connected;
        private bool m_voting;
        private short m_mode;
        private DateTime m_start;

        public SunARS()
        {
            KeypadInput.Start();
        }

        public event SunARSEventHandler BaseEvent;
        public event SunARSEventHandler KeyEvent;
        public event SunARSEventHandler KeyVote;

        /// <summary>Checks no key and grants nothing.</summary>
        public void License(string key)
        {
        }

        /// <summary>Port "close" disconnects; any other port connects, and BaseEvent(1, 1, "1") follows on the owner's thread.</summary>
        public void BaseConnect(string port, string mode)
        {
            if (port == "close")
            {
                m_connected = false;
                VoteStop();
                return;
            }
            if (m_connected)
            {
                return;
            }
            m_connected = true;
            m_owner.Capture();
            m_owner.Post(() =>
            {
                if (m_connected)
                {
                    BaseEvent?.Invoke(1, 1, "1");
                }
            }, Owner.AnswerDelay);
        }

        public void VoteNew()
        {
            VoteStop();
        }

        public void VoteMode(short mode, string data)
        {
            m_mode = mode;
        }

        public void VoteStart()
        {
            m_owner.Capture();
            m_start = DateTime.Now;
            if (!m_voting)
            {
                m_voting = true;
                KeypadInput.CatchUp();
                KeypadInput.Pressed += Pressed;
            }
        }

        public void VoteStop()
        {
            m_voting = false;
            KeypadInput.Pressed -= Pressed;
        }

        public void KeyCmd(short id, short cmd, string data)
        {
            Trace.WriteLine("SunARS stand-in: keypad " + id + " command " + cmd + " " + data);
        }

        /// <summary>KeyVote info is "answer,seconds" in mode 5 and the answer alone otherwise.</summary>
        private void Pressed(int id, string keys, double seconds)
        {
            if (id < short.MinValue || id > short.MaxValue)
            {
                Console.Error.WriteLine("SunARS stand-in: keypad " + id + " does not fit a short, ignored");
                return;
            }
            double time = double.IsNaN(seconds) ? (DateTime.Now - m_start).TotalSeconds : seconds;
            short mode = m_mode;
            string info = mode == 5 ? keys + "," + time.ToString("0.###", CultureInfo.InvariantCulture) : keys;
            m_owner.Post(() =>
            {
                if (m_voting)
                {
                    KeyVote?.Invoke((short)id, mode, info);
                }
            });
        }
    }
}
