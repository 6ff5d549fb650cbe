/*
 * Drives a receiver through a single SunARS object. Open licenses and connects it, BaseEvent
 * tracks the online state, and StartVote sends VoteNew, VoteMode and VoteStart with a mode number
 * and parameter string chosen by question type. KeyVote decodes each vote callback into a
 * GET_ANSWER BaseMessage and raises ReceiveEvent. ReceivedMessage, subscribed only while a vote is
 * active, turns that message into a UserAnswer for the client. Response times come from the
 * callback text for mode 5 and are otherwise measured from when StartVote succeeded.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using Microsoft.Win32;
using SunARS_OCX;

namespace TelnoRa
{
    /// <summary>
    /// Every vote type goes through one connection object, and stopping a vote is the same call
    /// whatever the question type.
    /// </summary>
    public class SunVoteW52Base : Base
    {
        private bool m_voteActive = false;
        private SunARS_OCX.SunARS m_connection;
        /// <summary>
        /// Set when StartVote succeeds; KeyVote subtracts it from the current time for modes 3, 6
        /// and 2.
        /// </summary>
        private DateTime m_startVoteTime;
        
        public event ReceiveDelegate ReceiveEvent;

        /// <summary>
        /// Creates the OCX object and subscribes its events; the base is not connected until Open
        /// is called.
        /// </summary>
        public SunVoteW52Base(Question question, System.Collections.Generic.List<User> users, String location, BaseClient client)
        {
            this.Location       = location;
            this.DeviceName     = Locale.GetString("BaseType_SunVoteW52");
            this.Question       = question;
            this.Users          = users;
            this.Client         = client;
            m_connection        = new SunARS();
            m_connection.BaseEvent  += BaseEvent;
            m_connection.KeyEvent   += KeyEvent;
            m_connection.KeyVote    += KeyVote;
        }

        /// <summary>
        /// Connection-state callback. Mode 1 sets Online from info: "1" gives true, any other
        /// number false, and non-numeric text makes Convert.ToInt32 throw. Mode 2 leaves Online
        /// unchanged; every other mode marks the base offline.
        /// </summary>
        public void BaseEvent(short ID, short iMode, string info)
        {
            Utilities.Trace(ID + " " + iMode + " " + info);
            if (iMode == 1) {
                if (Convert.ToInt32(info) == 1) {
                    Online = true;
                } else {
                    Online = false;
                }
            } else if (iMode == 2) {

            }
            else {
                Online = false;
            }
        }
        
        public void KeyEvent(short ID, short iMode, string info)
        {
            Utilities.Trace(ID + " " + iMode + " " + info);

            BaseMessage baseMessage = new BaseMessage();

            baseMessage.Address = new Address(AddressType.SUNVOTEW52, this.Location, ID.ToString());
            baseMessage.Type = BaseMessageType.GET_ANSWER;
        }

        /// <summary>
        /// Turns a vote callback into a GET_ANSWER message for keypad ID. The event is raised
        /// whatever iMode is; a mode not listed below leaves Answer and ResponseTime unset.
        /// </summary>
        public void KeyVote(short ID, short iMode, string info)
        {
            Utilities.Trace(ID + " " + iMode + " " + info);

            BaseMessage baseMessage = new BaseMessage();

            baseMessage.Address = new Address(AddressType.SUNVOTEW52, this.Location, ID.ToString());
            baseMessage.Type = BaseMessageType.GET_ANSWER;

            switch(iMode)
            {
                case 5: // Qcm, Option et QCMOrder (Simple, Moyen, Rapide)
                    // Mode 5 text holds the answer and a time in seconds separated by a comma,
                    // e.g. "B,2.5" gives answer B and 2500 ms. Text without a comma makes items[1]
                    // throw IndexOutOfRangeException.
                    string[] items = info.Trim().Split(',');
                    baseMessage.Answer = items[0];
                    using(new CEnglishScope()) {
                        baseMessage.ResponseTime = (int)(Convert.ToDouble(items[1]) * 1000);
                    }
                    break;
                case 3: // Grade, Tauxx
                    baseMessage.Answer = info.Trim();
                    // Elapsed time since the vote started, e.g. an answer 3.2 s after VoteStart
                    // gives 3200.
                    baseMessage.ResponseTime = (int) DateTime.Now.Subtract(m_startVoteTime).TotalMilliseconds;
                    break;
                case 6: // Value, Bet
                    baseMessage.Answer = info.Trim();
                    baseMessage.ResponseTime = (int) DateTime.Now.Subtract(m_startVoteTime).TotalMilliseconds;
                    break;
                case 2: // Assembly
                    baseMessage.Answer = info.Trim();
                    baseMessage.ResponseTime = (int) DateTime.Now.Subtract(m_startVoteTime).TotalMilliseconds;
                    break;
            }
                        
            ReceiveDelegate handler = ReceiveEvent;
            if (handler != null) handler(baseMessage);
        }

        /// <summary>
        /// Returns true once the calls are made; Online is set later, by BaseEvent. The port from
        /// options is passed as the first BaseConnect argument.
        /// </summary>
        public override bool Open(DeviceOptions options)
        {
            Utilities.Trace("SunVoteW52Base::Open()");
            
            m_connection.License("SUNARS_LICENSE_KEY");
            m_connection.BaseConnect(options.Port, "1");

            return true;
        }

        public override bool Close()
        {
            Utilities.Trace("SunVoteW52Base::Close()");
            
            // Disconnects by passing "close" in place of a port name.
            m_connection.BaseConnect("close", "");

            return true;
        }

        /// <summary>
        /// Starts one vote when Online and no vote is active; when offline it shows a message box
        /// and returns false without trying to reconnect. Each case builds its mode string, then
        /// calls VoteNew, VoteMode and VoteStart in that order.
        /// </summary>
        public override bool StartVote()
        {
            bool retCode=false;

            Utilities.Trace("SunVoteW52Base::StartVote()");
            if (this.Online == false)
            {
                System.Windows.Forms.MessageBox.Show(Locale.GetString("Base_NotAvailable"));
            }
            else
            {
                if (m_voteActive==false)
                {
                    this.ReceiveEvent += new ReceiveDelegate(this.ReceivedMessage);

                    Utilities.Trace("SunVoteW52Base::StartVote() Open");

                    QuestionQCM qcm;
                    string modeData;
                    int mode;
                    QuestionSortedQCM qso;
                    QuestionRank qrank;
                    QuestionValue value;
                    QuestionBet qbet;
                    QuestionGrade qgrade;
                    QuestionAssembly qass;

                    switch(this.Question.Type)
                    {
                        case QuestionType.QCM:
                            qcm = (QuestionQCM) this.Question;
                            modeData = "";
                            mode = 1;
                            // Mode 1 for letters, 2 for digits; any other display type keeps the
                            // default of 1.
                            switch (this.Question.DisplayType)
                            {
                                case DisplayType.ALPHA:
                                    mode = 1;
                                    break;
                                case DisplayType.NUMERIC:
                                    mode = 2;
                                    break;
                            }
                            modeData += mode;
                            // E.g. a numeric question with 4 answers and 1 accepted answer gives
                            // "2,4,1".
                            modeData += "," + qcm.Answers().Count + "," + qcm.AcceptedAnswersCount;
                            m_connection.VoteNew();
                            m_connection.VoteMode((short)5, modeData);
                            m_connection.VoteStart();
                            retCode = true;
                            break;
                        case QuestionType.SORTEDQCM:
                            qso = (QuestionSortedQCM) this.Question;
                            modeData = "";
                            mode = 1;
                            // Sorting uses modes 3 and 4 instead of 1 and 2; other display types
                            // fall back to 1.
                            switch (this.Question.DisplayType)
                            {
                                case DisplayType.ALPHA:
                                    mode = 3;
                                    break;
                                case DisplayType.NUMERIC:
                                    mode = 4;
                                    break;
                            }
                            modeData += mode;
                            // Answers().Count is sent twice, e.g. 5 answers shown as letters give
                            // "3,5,5".
                            modeData += "," + qso.Answers().Count + "," + qso.Answers().Count;
                            m_connection.VoteNew();
                            m_connection.VoteMode((short)5, modeData);
                            m_connection.VoteStart();
                             retCode=true;
                            break;
                        case QuestionType.RANK:
                            qrank = (QuestionRank) this.Question;
                            modeData = "";
                            mode = 1;
                            switch (this.Question.DisplayType)
                            {
                                case DisplayType.ALPHA:
                                    mode = 3;
                                    break;
                                case DisplayType.NUMERIC:
                                    mode = 4;
                                    break;
                            }
                            modeData += mode;
                            // RANK sends the same mode-5 string as SORTEDQCM.
                            modeData += "," + qrank.Answers().Count + "," + qrank.Answers().Count;
                            m_connection.VoteNew();
                            m_connection.VoteMode((short)5, modeData);
                            m_connection.VoteStart();
                             retCode=true;
                            break;
                        case QuestionType.VALUE:
                            value = (QuestionValue) this.Question;
                            using(new CEnglishScope()) {
                                // VALUE and BET send the same fixed mode-6 string; nothing from
                                // the question is used.
                                modeData = "1,0,0,9";
                                m_connection.VoteNew();
                                m_connection.VoteMode((short)6, modeData);
                                m_connection.VoteStart();
                            }
                            retCode=true;
                            break;
                        case QuestionType.BET:
                            qbet = (QuestionBet) this.Question;
                            using(new CEnglishScope()) {
                                modeData = "1,0,0,9";
                                m_connection.VoteNew();
                                m_connection.VoteMode((short)6, modeData);
                                m_connection.VoteStart();
                            }
                            retCode=true;
                            break;
                        case QuestionType.GRADE:
                            qgrade = (QuestionGrade) this.Question;
                            // Grade mode 3 takes a fixed parameter; MaxGrade is not read here.
                            modeData = "1";
                            m_connection.VoteNew();
                            m_connection.VoteMode((short) 3, modeData);
                            m_connection.VoteStart();
                            retCode=true;
                            break;
                        case QuestionType.ASSEMBLY:
                            qass = (QuestionAssembly)this.Question;
                            // Only YESNO selects "3"; every other value selects "7".
                            modeData = qass.VoteType == QuestionAssembly.EVoteType.YESNO ? "3" : "7";
                            m_connection.VoteNew();
                            m_connection.VoteMode((short) 2, modeData);
                            m_connection.VoteStart();
                            retCode=true;
                            break;
                    }

                    // Only a recognised question type records the start time and marks the vote
                    // active.
                    if (retCode==true)
                    {
                        m_startVoteTime = DateTime.Now;                        
                        m_voteActive=true;
                    }
                }
            }

            Utilities.Trace("SunVoteBase52::StartVote() Done");

            return retCode;
        }

        /// <summary>
        /// Every listed type stops the vote with the same VoteStop call. With no active vote it
        /// does nothing and still returns true.
        /// </summary>
        public override bool StopVote()
        {

            Utilities.Trace("SunVoteW52Base::StopVote()");

            if (m_voteActive == true)
            {
                switch(this.Question.Type)
                {
                    case QuestionType.QCM:
                    case QuestionType.SORTEDQCM:
                    case QuestionType.RANK:
                    case QuestionType.VALUE:
                    case QuestionType.GRADE:
                    case QuestionType.ASSEMBLY:
                    case QuestionType.BET:
                        m_connection.VoteStop();
                        break;
                }

                m_voteActive = false;
                // Unsubscribing ends delivery of KeyVote answers to ReceivedMessage; delegates
                // compare by target and method, so the new delegate matches the one added in
                // StartVote.
                this.ReceiveEvent -= new ReceiveDelegate(this.ReceivedMessage);
            }

            Utilities.Trace("SunVoteW52Base::StopVote() Done");

            return true;
        }

        public override bool SetDisplayType(DisplayType type)
        {
            return true;
        }

        /// <summary>
        /// Answers arrive through KeyVote, so this always returns an empty answer with response
        /// time 0.
        /// </summary>
        public override bool GetAnswer(Address address, ref UserAnswer answer)
        {
            string data = "";
            int responseTime = 0;

            answer.Address = address;
            answer.ResponseTime = responseTime;
            answer.SetData(data);

            return true;
        }

        public override void ReceivedAnswer(UserAnswer answer)
        {
            if (this.Client != null)
            {
                this.Client.ReceivedAnswer(answer);
            }
        }

        /// <summary>
        /// Same routing as SunVoteBase: GET_ANSWER becomes a UserAnswer with the question's display
        /// type, other types go to the client, and nothing is sent when Client is null.
        /// </summary>
        public override void ReceivedMessage(BaseMessage message)
        {
            switch(message.Type)
            {
                case BaseMessageType.GET_ANSWER:
                    UserAnswer answer = new UserAnswer();
                    
                    answer.Address = message.Address;
                    answer.SetData(message.Answer);
                    answer.ResponseTime = message.ResponseTime;
                    answer.DisplayType = this.Question.DisplayType;

                    this.ReceivedAnswer(answer);
                    break;
                default:
                    if (this.Client != null)
                    {
                        this.Client.ReceivedMessage(message);
                    }
                    break;
            }
        }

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

        /// <summary>
        /// With a null address, the same KeyCmd with id 0 is issued once for each entry in Users.
        /// Otherwise the address value, which must parse as a 16-bit integer, picks the keypad.
        /// </summary>
        public override bool Shutdown(Address address)
        {
            if (address==null)
            {
                foreach(User user in this.Users)
                {
                    m_connection.KeyCmd(0, 2, "1,1");
                }
            }
            else
            {
                m_connection.KeyCmd(Convert.ToInt16(address.Value), 2, "1,1");
            }
            return true;
        }

        public override bool Wakeup(Address address)
        {
            return true;
        }

        /// <summary>
        /// Builds the command text from the new address, e.g. value 17 gives "2,17,10", and sends
        /// it with id 0.
        /// </summary>
        public bool SetAddress(Address newAddress)
        {
            string cmd = "2,";
            cmd += newAddress.Value;
            cmd += ",10";
            m_connection.KeyCmd(0, 1, cmd);
            return true;
        }
    }
}
