/*
 * Drives a keypad receiver through SDK objects created once in the constructor. Open starts the
 * port connection; the SDK's online callback sets Online, configures the base and requests model
 * info, and that reply stores the serial number and sends an OK message to the client. StartVote
 * configures and starts the transaction object that matches the question type, and it subscribes
 * ReceivedMessage to ReceiveEvent. Each key callback raises a GET_ANSWER BaseMessage, which
 * ReceivedMessage turns into a UserAnswer for the client. The expected order is construct, Open,
 * wait for Online, StartVote, StopVote, Close.
 */
using System;
using System.Text;
using SunVote;

namespace TelnoRa
{
    /// <summary>
    /// Keeps one transaction object per vote style and reuses it for every vote, so a setting left
    /// from an earlier vote persists unless this vote overwrites it.
    /// </summary>
    public class SunVoteBase : Base
    {
        /// <summary>
        /// True between a successful StartVote and the next StopVote; it blocks a second start and
        /// decides whether StopVote does anything.
        /// </summary>
        private bool m_voteActive = false;
        /// <summary>
        /// Shared by every transaction and management object; each one is given this connection
        /// before it is used.
        /// </summary>
        private SunVote.BaseConnection m_connection;
        private SunVote.BaseManage m_baseManagement;
        private SunVote.Choices m_choiceTransaction;
        private SunVote.Sequence m_sequenceTransaction;
        private SunVote.KeypadManage m_keypadTransaction;
        private SunVote.Number m_valueTransaction;
        private SunVote.Grade m_gradeTransaction;
        /// <summary>
        /// Null until the BaseModel callback has run after the base comes online; SerialNumber
        /// returns it as is.
        /// </summary>
        private string m_serialNumber = null;
        
        /// <summary>
        /// Raised by each key-status handler with a GET_ANSWER message; ReceivedMessage is
        /// subscribed only while a vote is active, so key presses outside a vote reach no handler
        /// of this class.
        /// </summary>
        public event ReceiveDelegate ReceiveEvent;

        /// <summary>
        /// Creates the SDK objects and subscribes their callbacks; the base is not opened until
        /// Open is called.
        /// </summary>
        public SunVoteBase(Question question, System.Collections.Generic.List<User> users, String location, BaseClient client)
        {
            this.Location       = location;
            this.DeviceName     = Locale.GetString("Base_SunVoteBase");
            this.Question       = question;
            this.Users          = users;
            this.Client         = client;
            m_connection            = new SunVote.BaseConnection();
            m_baseManagement        = new SunVote.BaseManage();
            m_choiceTransaction     = new SunVote.Choices();
            m_sequenceTransaction   = new SunVote.Sequence();
            m_keypadTransaction     = new SunVote.KeypadManage();
            m_valueTransaction      = new SunVote.Number();
            m_gradeTransaction      = new SunVote.Grade();
            // The keypad object gets its connection here so SetAddress can use it at any time;
            // Shutdown assigns it again.
            m_keypadTransaction.BaseConnection = m_connection;
            // Online is never set by Open itself; it changes only in this callback.
            m_connection.BaseOnLine             += Connection_BaseOnline;
            m_baseManagement.ModelInfo          += BaseModel;
            m_choiceTransaction.KeyStatus       += Choices_KeyStatus;
            m_sequenceTransaction.KeyStatus     += Sequence_KeyStatus;
            m_valueTransaction.KeyStatus        += Value_KeyStatus;
            m_gradeTransaction.KeyStatus        += Grade_KeyStatus;
        }

        /// <summary>
        /// Called by the SDK when the connection state changes. State 1 means online: only then is
        /// the management object bound to the connection, configured, and asked for model info,
        /// whose reply arrives in BaseModel. Any other state marks the base offline and, when a
        /// client is attached, sends it a KO message.
        /// </summary>
        public void Connection_BaseOnline(int baseid, int state)
        {
            if (state == 1)
            {
                // Connecté sur le port
                m_baseManagement.BaseConnection = m_connection;
                m_baseManagement.SetBasicFeature(baseid, 0, 2, 0, 0, 1);
                m_baseManagement.GetModelInfo(1); // GetModelInfo callback affichera un message lorsque la base aura répondu
                this.Online = true;
                Utilities.Trace("Base connected");
            }
            else
            {
                this.Online = false;
                Utilities.Trace("Base disconnected");
                // si une base a été déconnectée il faut le signaler
                if (this.Client != null)
                {
                    BaseMessage message = new BaseMessage();
                    message.Status = "KO";
                    message.Message = "Connexion à la base interrompue";
                    this.Client.ReceivedMessage(message);
                }
            }
        }

        /// <summary>
        /// Converts a choice-vote key press into a GET_ANSWER message; the keypad id becomes the
        /// address value and time becomes whole milliseconds, e.g. 1.5 gives 1500 and 0.25 gives
        /// 250, with any fraction of a millisecond dropped by the int cast.
        /// </summary>
        public void Choices_KeyStatus(string basetag, int id, string text, double time)
        {
            BaseMessage baseMessage = new BaseMessage();

            baseMessage.Address = new Address(AddressType.SUNVOTE, this.Location, id.ToString());
            baseMessage.Type = BaseMessageType.GET_ANSWER;
            baseMessage.Answer = text;
            baseMessage.ResponseTime = (int)(time * 1000);

            ReceiveDelegate handler = ReceiveEvent;
            if (handler != null) handler(baseMessage);
        }

        /// <summary>
        /// Same conversion as Choices_KeyStatus, used for RANK and SORTEDQCM votes; text is passed
        /// through unchanged, so the ranked order keeps the format the SDK reports.
        /// </summary>
        public void Sequence_KeyStatus(string basetag, int id, string text, double time)
        {
            BaseMessage baseMessage = new BaseMessage();

            baseMessage.Address = new Address(AddressType.SUNVOTE, this.Location, id.ToString());
            baseMessage.Type = BaseMessageType.GET_ANSWER;
            baseMessage.Answer = text;
            baseMessage.ResponseTime = (int)(time * 1000);

            ReceiveDelegate handler = ReceiveEvent;
            if (handler != null) handler(baseMessage);
        }

        /// <summary>
        /// Same conversion for VALUE and BET votes; the entered number arrives as text and is not
        /// parsed here.
        /// </summary>
        public void Value_KeyStatus(string basetag, int id, string text, double time)
        {
            BaseMessage baseMessage = new BaseMessage();

            baseMessage.Address = new Address(AddressType.SUNVOTE, this.Location, id.ToString());
            baseMessage.Type = BaseMessageType.GET_ANSWER;
            baseMessage.Answer = text;
            baseMessage.ResponseTime = (int)(time * 1000);

            ReceiveDelegate handler = ReceiveEvent;
            if (handler != null) handler(baseMessage);
        }

        /// <summary>
        /// Grade callbacks carry no time argument, so these answers always report a response time
        /// of 0.
        /// </summary>
        public void Grade_KeyStatus(string basetag, int id, string text)
        {
            BaseMessage baseMessage = new BaseMessage();

            baseMessage.Address = new Address(AddressType.SUNVOTE, this.Location, id.ToString());
            baseMessage.Type = BaseMessageType.GET_ANSWER;
            baseMessage.Answer = text;
            baseMessage.ResponseTime = 0;

            ReceiveDelegate handler = ReceiveEvent;
            if (handler != null) handler(baseMessage);
        }

        /// <summary>
        /// Reply to GetModelInfo. Only the message string is kept, as the serial number, and the
        /// client is then told the base is ready; the four integer arguments are ignored.
        /// </summary>
        public void BaseModel(int a, int b, int c, int d, string message)
        {
            m_serialNumber = message;

            // signal base is ready
            if (this.Client != null)
            {
                BaseMessage baseMessage = new BaseMessage();

                baseMessage.Message = "Connexion à la base établie";
                baseMessage.Status = "OK";

                this.Client.ReceivedMessage(baseMessage);
            }
        }

        public override string SerialNumber()
        {
            return m_serialNumber;
        }

        /// <summary>
        /// Returns true as soon as the port open is requested; success is known only when
        /// Connection_BaseOnline reports state 1. Options is stored so StartVote can retry with the
        /// same settings.
        /// </summary>
        public override bool Open(DeviceOptions options)
        {
            Utilities.Trace("SunVoteBase::Open()");

            this.Options = options;

            m_connection.Open(1, options.Port);

            return true;
        }

        public override bool Close()
        {
            Utilities.Trace("SunVoteBase::Close()");
            
            m_connection.Close();

            return true;
        }

        public override bool IsRegistered()
        {
            return true;
        }

        /// <summary>
        /// Starts one vote for the current Question when the base is online and no vote is running.
        /// When offline, a message box is shown, Open is retried and false is returned, so the
        /// caller has to call again after the base comes online. When a vote is already active, or
        /// the question type is not handled below, false is returned.
        /// </summary>
        public override bool StartVote()
        {
            bool retCode = false;
            
            Utilities.Trace("SunVoteBase::StartVote()");
            if (!this.IsRegistered())
            {
                // message d'erreur
                System.Windows.Forms.MessageBox.Show("Not registered");
            }
            if (this.Online == false)
            {
                System.Windows.Forms.MessageBox.Show(Locale.GetString("Base_NotAvailable"));
                // essayer de reconnecter
                this.Open(Options);
            }
            else
            {
                if (m_voteActive==false)
                {
                    // Subscribed before the transaction starts so that early key presses are
                    // delivered; StopVote removes it.
                    this.ReceiveEvent += new ReceiveDelegate(this.ReceivedMessage);

                    Utilities.Trace("SunVoteBase::StartVote() Open");
                    // Each cast below throws InvalidCastException if Question's runtime class does
                    // not match its Type.
                    switch(this.Question.Type)
                    {
                        case QuestionType.QCM:
                            // 4 ou 10 réponses
                            QuestionQCM qcm = (QuestionQCM)this.Question;
                            m_choiceTransaction.BaseConnection = m_connection;
                            m_choiceTransaction.StartMode = 1;
                            m_choiceTransaction.ModifyMode = 1;
                            m_choiceTransaction.SecrecyMode = 0;
                            // A display type other than ALPHA or NUMERIC leaves OptionsMode at
                            // whatever value the reused object last held.
                            switch(this.Question.DisplayType)
                            {
                                case DisplayType.ALPHA:
                                    m_choiceTransaction.OptionsMode = 0;
                                    break;
                                case DisplayType.NUMERIC:
                                    m_choiceTransaction.OptionsMode = 1;
                                    break;
                            }
                            // Keypads may choose among Answers().Count options and submit up to
                            // AcceptedAnswersCount of them, e.g. 4 options with 2 accepted.
                            m_choiceTransaction.Options = qcm.Answers().Count;
                            m_choiceTransaction.OptionalN = qcm.AcceptedAnswersCount;
                            // The string Start returns is only traced; answers come back through
                            // Choices_KeyStatus.
                            string result = m_choiceTransaction.Start();
                            Utilities.Trace("Vote result: "+ result);
                            retCode = true;
                            break;
                        case QuestionType.RANK:
                            // Choice separé par des tirets return FG-G-D
                            QuestionRank qrank = (QuestionRank)this.Question;
                            m_sequenceTransaction.BaseConnection = m_connection;
                            m_sequenceTransaction.StartMode = 1;
                            m_sequenceTransaction.ModifyMode = 1;
                            m_sequenceTransaction.SecrecyMode = 0;
                            switch(this.Question.DisplayType)
                            {
                                case DisplayType.ALPHA:
                                    m_sequenceTransaction.OptionsMode = 0;
                                    break;
                                case DisplayType.NUMERIC:
                                    m_sequenceTransaction.OptionsMode = 1;
                                    break;
                            }
                            // Both counts equal the number of answers, so the whole list is
                            // ranked; e.g. 5 answers sets both to 5.
                            m_sequenceTransaction.OptionalCount = qrank.Answers().Count;
                            m_sequenceTransaction.OptionalN = qrank.Answers().Count;
                            m_sequenceTransaction.Start();
                            retCode = true;
                            break;
                        // SORTEDQCM configures the shared sequence object exactly as RANK does.
                        case QuestionType.SORTEDQCM:
                            QuestionSortedQCM qco = (QuestionSortedQCM)this.Question;
                            m_sequenceTransaction.BaseConnection = m_connection;
                            m_sequenceTransaction.StartMode = 1;
                            m_sequenceTransaction.ModifyMode = 1;
                            m_sequenceTransaction.SecrecyMode = 0;
                            switch(this.Question.DisplayType)
                            {
                                case DisplayType.ALPHA:
                                    m_sequenceTransaction.OptionsMode = 0;
                                    break;
                                case DisplayType.NUMERIC:
                                    m_sequenceTransaction.OptionsMode = 1;
                                    break;
                            }
                            m_sequenceTransaction.OptionalCount = qco.Answers().Count;
                            m_sequenceTransaction.OptionalN = qco.Answers().Count;
                            m_sequenceTransaction.Start();
                            retCode = true;
                            break;
                        case QuestionType.VALUE:
                            // bouton lancer -> lecture des valeurs affichées
                            QuestionValue qvalue = (QuestionValue)this.Question;
                            m_valueTransaction.BaseConnection = m_connection;
                            // The range is fixed at plus or minus 99999999 whatever the question;
                            // no field of QuestionValue is read.
                            m_valueTransaction.Min = -99999999;
                            m_valueTransaction.Max = 99999999;
                            m_valueTransaction.StartMode = 1;
                            m_valueTransaction.ModifyMode = 1;
                            m_valueTransaction.SecrecyMode = 0;
                            m_valueTransaction.Start();
                            retCode = true;
                            break;
                        case QuestionType.BET:
                            // bouton lancer -> lecture des valeurs affichées
                            QuestionBet qbet = (QuestionBet)this.Question;
                            // BET configures the value object exactly as VALUE does.
                            m_valueTransaction.BaseConnection = m_connection;
                            m_valueTransaction.Min = -99999999;
                            m_valueTransaction.Max = 99999999;
                            m_valueTransaction.StartMode = 1;
                            m_valueTransaction.ModifyMode = 1;
                            m_valueTransaction.SecrecyMode = 0;
                            m_valueTransaction.Start();
                            retCode = true;
                            break;
                        case QuestionType.GRADE:
                            // bouton lancer -> feu vert sur les choix obligatoires
                            QuestionGrade qgrade = (QuestionGrade)this.Question;
                            m_gradeTransaction.BaseConnection = m_connection;
                            // MaxGrade is passed straight to the SDK as NumericalGrade.
                            m_gradeTransaction.NumericalGrade = qgrade.MaxGrade;
                            m_gradeTransaction.StartMode = 1;
                            m_gradeTransaction.ModifyMode = 1;
                            m_gradeTransaction.SecrecyMode = 0;
                            m_gradeTransaction.Start();
                            retCode = true;
                            break;
                        case QuestionType.ASSEMBLY:
                            QuestionAssembly qa = (QuestionAssembly)this.Question;
                            m_choiceTransaction.BaseConnection = m_connection;
                            m_choiceTransaction.StartMode = 1;
                            m_choiceTransaction.ModifyMode = 1;
                            m_choiceTransaction.SecrecyMode = 0;
                            switch(this.Question.DisplayType)
                            {
                                case DisplayType.ALPHA:
                                    m_choiceTransaction.OptionsMode = 0;
                                    break;
                                case DisplayType.NUMERIC:
                                    m_choiceTransaction.OptionsMode = 1;
                                    break;
                            }
                            // Assembly votes offer every answer but accept exactly one choice per
                            // keypad.
                            m_choiceTransaction.Options = qa.Answers().Count;
                            m_choiceTransaction.OptionalN = 1;
                            m_choiceTransaction.Start();
                            retCode = true;
                            break;
                    }

                    // m_voteActive is set only when a vote was started, so a failed attempt can be
                    // retried.
                    if (retCode)
                    {
                        m_voteActive = true;
                    }
                }
            }

            Utilities.Trace("SunVoteBase::StartVote() Done");

            return retCode;
        }

        /// <summary>
        /// Stops the transaction that matches the current Question.Type, so Question must not be
        /// replaced between StartVote and StopVote or a different object would be stopped. With no
        /// active vote it does nothing and still returns true.
        /// </summary>
        public override bool StopVote()
        {
            Utilities.Trace("SunVoteBase::StopVote()");

            if (m_voteActive == true)
            {
                switch(this.Question.Type)
                {
                    case QuestionType.QCM:
                        m_choiceTransaction.Stop();
                        break;
                    case QuestionType.RANK:
                        m_sequenceTransaction.Stop();
                        break;
                    case QuestionType.SORTEDQCM:
                        m_sequenceTransaction.Stop();
                        break;
                    case QuestionType.VALUE:
                        m_valueTransaction.Stop();
                        break;
                    case QuestionType.BET:
                        m_valueTransaction.Stop();
                        break;
                    case QuestionType.GRADE:
                        m_gradeTransaction.Stop();
                        break;
                    case QuestionType.ASSEMBLY:
                        m_choiceTransaction.Stop();
                        break;
                }

                m_voteActive = false;
                // Removing a new delegate works because delegates compare by target and method.
                // Afterwards, key callbacks reach no handler here unless some other subscriber was
                // added to ReceiveEvent.
                this.ReceiveEvent -= new ReceiveDelegate(this.ReceivedMessage);
            }

            Utilities.Trace("SunVoteBase::StopVote() Done");

            return true;
        }

        public override bool SetDisplayType(DisplayType type)
        {
            return true;
        }

        /// <summary>
        /// Answers are pushed through events, so polling always yields an empty answer with time 0
        /// for the given address.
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
        /// Every GET_ANSWER message becomes a UserAnswer carrying the question's display type and
        /// is passed to ReceivedAnswer; any other type goes to the client unchanged. Both paths
        /// drop the message when Client is null.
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
        /// Turns keypads off: a null address means every user in Users, otherwise only the given
        /// one. Address values must parse as integers, or Convert.ToInt32 throws FormatException.
        /// </summary>
        public override bool Shutdown(Address address)
        {
            m_keypadTransaction.BaseConnection = m_connection;
            if (address==null)
            { // toutes les adresses
                foreach(User user in this.Users)
                {
                    m_keypadTransaction.RemoteOff(Convert.ToInt32(user.Address.Value));
                }
            }
            else
            { // une adresse
                m_keypadTransaction.RemoteOff(Convert.ToInt32(address.Value));
            }
            return true;
        }

        public override bool Wakeup(Address address)
        {
            return true;
        }
 
        /// <summary>
        /// Sends the new keypad id to the SDK's SetConfig, relying on the connection the keypad
        /// object received in the constructor. A non-numeric Value throws FormatException.
        /// </summary>
        public bool SetAddress(Address newAddress)
        {
            m_keypadTransaction.SetConfig(Convert.ToInt32(newAddress.Value), 0);
            return true;
        }
    }
}
