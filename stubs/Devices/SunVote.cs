// Stand-in for the SunVote keypad SDK: no device; presses come from a person through KeypadInput.
using System;
using System.Diagnostics;
using Devices;

namespace SunVote
{
    public delegate void BaseOnLineEventHandler(int BaseID, int BaseState);
    public delegate void ModelInfoEventHandler(int a, int b, int c, int d, string info);
    public delegate void KeyStatusEventHandler(string BaseTag, int KeyID, string KeyValue, double KeyTime);
    public delegate void GradeKeyStatusEventHandler(string BaseTag, int KeyID, string KeyValue);

    public class BaseConnection
    {
        private readonly Owner m_owner = new Owner();
        private bool m_open;

        public event BaseOnLineEventHandler BaseOnLine;

        public int BaseID { get; private set; } = 1;

        /// <summary>Returns at once; BaseOnLine(id, 1) follows on the owner's thread, as a base answers every detection.</summary>
        public void Open(int connectType, string baseIds)
        {
            m_open = true;
            int id;
            BaseID = int.TryParse((baseIds ?? "").Split(',')[0].Trim(), out id) ? id : 1;
            m_owner.Capture();
            m_owner.Post(() =>
            {
                if (m_open)
                {
                    BaseOnLine?.Invoke(BaseID, 1);
                }
            }, Owner.AnswerDelay);
        }

        public void Close()
        {
            m_open = false;
        }
    }

    public class BaseManage
    {
        private readonly Owner m_owner = new Owner();

        public event ModelInfoEventHandler ModelInfo;

        public BaseConnection BaseConnection { get; set; }

        public void SetBasicFeature(int baseId, int a, int b, int c, int d, int e)
        {
        }

        /// <summary>ModelInfo follows on the owner's thread; its text, the serial number, is made from the base ID.</summary>
        public void GetModelInfo(int mode)
        {
            int id = BaseConnection != null ? BaseConnection.BaseID : 1;
            m_owner.Capture();
            m_owner.Post(() => ModelInfo?.Invoke(id, 0, 0, 0, "SV" + id.ToString("D8")), Owner.AnswerDelay);
        }
    }

    /// <summary>A vote: between Start and Stop, typed presses are raised through Raise on the owner's thread.</summary>
    public abstract class Transaction
    {
        private readonly Owner m_owner = new Owner();
        private bool m_started;
        private DateTime m_start;

        protected Transaction()
        {
            KeypadInput.Start();
        }

        public BaseConnection BaseConnection { get; set; }
        public int StartMode { get; set; }
        public int ModifyMode { get; set; }
        public int SecrecyMode { get; set; }

        public string Start()
        {
            m_owner.Capture();
            m_start = DateTime.Now;
            if (!m_started)
            {
                m_started = true;
                KeypadInput.CatchUp();
                KeypadInput.Pressed += Pressed;
            }
            return "0";
        }

        public void Stop()
        {
            m_started = false;
            KeypadInput.Pressed -= Pressed;
        }

        private void Pressed(int id, string keys, double seconds)
        {
            double time = double.IsNaN(seconds) ? (DateTime.Now - m_start).TotalSeconds : seconds;
            m_owner.Post(() =>
            {
                if (m_started)
                {
                    Raise(BaseConnection != null ? BaseConnection.BaseID.ToString() : "1", id, keys, time);
                }
            });
        }

        protected abstract void Raise(string baseTag, int id, string keys, double time);
    }

    /// <summary>The transactions whose presses carry a time.</summary>
    public abstract class TimedTransaction : Transaction
    {
        public event KeyStatusEventHandler KeyStatus;

        protected override void Raise(string baseTag, int id, string keys, double time)
        {
            KeyStatus?.Invoke(baseTag, id, keys, time);
        }
    }

    public class Choices : TimedTransaction
    {
        public int OptionsMode { get; set; }
        public int Options { get; set; }
        public int OptionalN { get; set; }
    }

    public class Sequence : TimedTransaction
    {
        public int OptionsMode { get; set; }
        public int OptionalCount { get; set; }
        public int OptionalN { get; set; }
    }

    public class Number : TimedTransaction
    {
        public int Min { get; set; }
        public int Max { get; set; }
    }

    public class Grade : Transaction
    {
        public event GradeKeyStatusEventHandler KeyStatus;
        public int NumericalGrade { get; set; }

        protected override void Raise(string baseTag, int id, string keys, double time)
        {
            KeyStatus?.Invoke(baseTag, id, keys);
        }
    }

    public class KeypadManage
    {
        public BaseConnection BaseConnection { get; set; }

        public void RemoteOff(int keyId)
        {
            Trace.WriteLine("SunVote stand-in: keypad " + keyId + " off");
        }

        public void SetConfig(int keyId, int mode)
        {
            Trace.WriteLine("SunVote stand-in: keypad ID set to " + keyId);
        }
    }
}
