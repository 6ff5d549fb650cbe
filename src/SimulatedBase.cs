/*
 * Simulates a voting base with no hardware. Open, Close and the device calls just report success,
 * while StartVote runs a background thread that keeps producing random answers. That thread picks
 * a user, asks the current question for a random answer and raises ReceiveEvent, which StartVote
 * wires to ReceivedMessage. ReceivedMessage turns GET_ANSWER messages into UserAnswer objects for
 * the client and forwards other messages unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelnoRa
{
    public class SimulatedBase : Base
    {
        /// <summary>
        /// Written by StartVote and StopVote on the caller's thread and read on each pass of the
        /// vote loop, which ends once this is false.
        /// </summary>
        private bool m_voteActive;
        private System.Threading.Thread m_thread;

        public event ReceiveDelegate ReceiveEvent;
        public SimulatedBase(Question question, List<User> users, string location, BaseClient client)
        {
            Location = location;
            DeviceName = Locale.GetString("Base_SimulatedBase");
            Question = question;
            Users = users;
            Client = client;
            m_voteActive = false;
            m_thread = null;
        }
        public override bool Open(DeviceOptions options)
        {
            Utilities.Trace("SimulatedBase::Open()");
            Online = true;
            return true;
        }
        public override bool Close()
        {
            Utilities.Trace("SimulatedBase::Close()");
            Online = false;
            return true;
        }
        /// <summary>
        /// The handler is subscribed before the thread starts, because the thread invokes
        /// ReceiveEvent directly and that call throws on a null event. A call while a vote is
        /// already running changes nothing and still returns true.
        /// </summary>
        public override bool StartVote()
        {
            Utilities.Trace("SimulatedBase::StartVote()");
            if (! m_voteActive)
            {
                //Abonnement
                this.ReceiveEvent += new ReceiveDelegate(this.ReceivedMessage);
                m_voteActive = true;
                m_thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.VoteThread));
                //Pour le debug
                m_thread.Name = "Base";
                m_thread.SetApartmentState(System.Threading.ApartmentState.STA);
                m_thread.Start();
            }
            Utilities.Trace("SimulatedBase::StartVote() Done");
            return true;
        }
        public override bool StopVote()
        {
            Utilities.Trace("SimulatedBase::StopVote()");
            // Join waits for the current pass of the loop, at most one message plus a 10 ms sleep.
            // The handler is removed only after that, so the thread never invokes an empty event.
            if (m_voteActive)
            {
                m_voteActive = false;
                Utilities.Trace("SimulatedBase::StopVote() wait for thread");
                m_thread.Join();
                m_thread = null;
                Utilities.Trace("SimulatedBase::StopVote() wait for thread done");
                //Desabonnement
                this.ReceiveEvent -= new ReceiveDelegate(this.ReceivedMessage);
            }
            Utilities.Trace("SimulatedBase::StopVote() Done");
            return true;

        }
        public override bool SetDisplayType(DisplayType type)
        {
            return true;
        }
        /// <summary>
        /// Fills the caller's existing answer object in place with a random answer from the
        /// question, so answer must not be null.
        /// </summary>
        public override bool GetAnswer(Address address, ref UserAnswer answer)
        {
            string data = "";
            int time = 0;
            this.Question.GenerateRandomAnswer(address, ref data, ref time);
            answer.Address = address;
            answer.ResponseTime = time;
            answer.SetData(data);
            return true;
        }
        public override void ReceivedAnswer(UserAnswer answer)
        {
            if (Client != null)
            {
                Client.ReceivedAnswer(answer);
            }
        }
        /// <summary>
        /// When raised by VoteThread this runs on the vote thread, so the client's ReceivedAnswer
        /// and ReceivedMessage are called from that thread.
        /// </summary>
        public override void ReceivedMessage(BaseMessage message)
        {
            
            if (message.Type == BaseMessageType.GET_ANSWER)
            {
                UserAnswer answer = new UserAnswer();
                answer.Address = message.Address;
                answer.SetData(message.Answer);
                answer.ResponseTime = message.ResponseTime;
                answer.DisplayType = Question.DisplayType;
                ReceivedAnswer(answer);
            }
            else
            {
                if (Client != null)
                {
                    Client.ReceivedMessage(message);
                }
            }
        }
        /// <summary>
        /// Nothing is sent. This call and the display, input and power calls below report success,
        /// so callers proceed as they would with a real base.
        /// </summary>
        public override bool SendMessage(Address address, string message)
        {
           
            return true;
            
        }
        public override bool ClearDisplay(Address address)
        {
          
            return true;
            
        }
        public override bool ClearInput(Address address)
        {
           
            return true;
          
        }
        public override bool Shutdown(Address address)
        {
            return true;
            
        }
        public override bool Wakeup(Address address)
        {
            return true;
          
        }
        public void VoteThread()
        {
            // Installs Globals.ThisAddIn as this thread's COM message filter and stores the
            // previous filter in its oldMessageFilter field.
            Base.CoRegisterMessageFilter(Globals.ThisAddIn, out Globals.ThisAddIn.oldMessageFilter);
            Utilities.Trace("SimulatedBase::VoteThread()");
            while (m_voteActive)
            {
                Random rand = new Random();
                string value = "";
                int time = 0;
                BaseMessage message= new BaseMessage();
                if (Users.Count > 0)
                {
                    // The upper bound of Next is exclusive, so Count - 1 + 1 allows any index from
                    // 0 to Count - 1; with 3 users the index is 0, 1 or 2.
                    message.Address = Users[rand.Next(0, Users.Count - 1 + 1)].Address;
                    // Users at another location are skipped for this pass, so only this base's
                    // users ever answer; with no users the loop only sleeps.
                    if (message.Address.Location == Location)
                    {
                        message.Type = BaseMessageType.GET_ANSWER;
                        Question.GenerateRandomAnswer(message.Address, ref value, ref time);
                        message.Answer = value;
                        message.ResponseTime = time;
                        ReceiveEvent.Invoke(message);
                    }
                }
                // The 10 ms pause limits the loop to about 100 messages per second.
                System.Threading.Thread.Sleep(10);
            }
            Utilities.Trace("SimulatedBase::VoteThread() Done");
        }
    }
}
