/*
 * Defines the message record a base hands to its handlers and the base class that voting bases
 * derive from. Base keeps the question, users, location and client set by Configure. Each virtual
 * device call defaults to doing nothing and returning false, so a subclass overrides only the
 * calls its device supports. Derived bases pass received data up through ReceivedMessage and
 * ReceivedAnswer, which do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelnoRa
{
    /// <summary>
    /// Plain property bag for one event from a base. In the shown code, Answer and ResponseTime are
    /// read only when Type is GET_ANSWER; messages of other types are passed on whole.
    /// </summary>
    public class BaseMessage
    {
        private BaseMessageType m_type;
        private Address m_address;
        private string m_answer;
        private int m_responseTime;
        private string m_message;
        private string m_status;

        public BaseMessageType Type
        {
            get => m_type;
            set => m_type = value;
        }
        public Address Address
        {
            get => m_address;
            set => m_address = value;
        }
        public string Answer
        {
            get => m_answer;
            set => m_answer = value;
        }
        public int ResponseTime
        {
            get => m_responseTime;
            set => m_responseTime = value;
        }
        public string Message
        {
            get => m_message;
            set => m_message = value;
        }
        public string Status
        {
            get => m_status;
            set => m_status = value;
        }
    }

    public class Base : IBase
    {
        private DeviceOptions m_options;
        private bool m_online;
        private string m_location;
        private string m_deviceName;
        private Question m_question;
        private List<User> m_users;
        private BaseClient m_client;

        /// <summary>
        /// Registers a COM message filter for the calling thread and returns the filter it replaces
        /// through the out parameter. It is static and protected so a derived base can call it from
        /// its own worker thread, as SimulatedBase.VoteThread does.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ole32.dll", EntryPoint = "CoRegisterMessageFilter")]
        protected static extern int CoRegisterMessageFilter(IMessageFilter lpMessageFilter, out IMessageFilter lplpMessageFilter);

        public DeviceOptions Options
        {
            get => m_options;
            set => m_options = value;
        }
        public bool Online
        {
            get => m_online;
            set => m_online = value;
        }
        public string Location
        {
            get => m_location;
            set => m_location = value;
        }
        public string DeviceName
        {
            get => m_deviceName;
            set => m_deviceName = value;
        }
        public Question Question
        {
            get => m_question;
            set => m_question = value;
        }
        public List<User> Users
        {
            get => m_users;
            set => m_users = value;
        }
        public BaseClient Client
        {
            get => m_client;
            set => m_client = value;
        }

        /// <summary>
        /// Sets only these four properties; Options, Online and DeviceName keep whatever values
        /// they had.
        /// </summary>
        public void Configure(Question question, List<User> users, string location, BaseClient client)
        {
            Location = location;
            Question = question;
            Users = users;
            Client = client;
        }
        /// <summary>
        /// Default for a base with no device: nothing is opened and false is returned, as with the
        /// other bool calls below.
        /// </summary>
        public virtual bool Open(DeviceOptions options)
        {
            return false;
        }
        public virtual bool Close()
        {
            return false;
        }
        public virtual bool StartVote()
        {
            return false;
        }
        public virtual bool StopVote()
        {
            return false;
        }
        public virtual bool SetDisplayType(DisplayType type)
        {
            return false;
        }
        public virtual bool GetAnswer(Address address, ref UserAnswer answer)
        {
            return false;
        }
        /// <summary>
        /// Left empty, so a base that does not override this or ReceivedAnswer drops every message
        /// and answer.
        /// </summary>
        public virtual void ReceivedMessage(BaseMessage message)
        {
        }
        public virtual void ReceivedAnswer(UserAnswer answer)
        {
        }
        public virtual bool SendMessage(Address address, string message)
        {
            return false;
        }
        public virtual bool ClearDisplay(Address address)
        {
            return false;
        }
        public virtual bool ClearInput(Address address)
        {
            return false;
        }
        public virtual bool Shutdown(Address address)
        {
            return false;
        }
        public virtual bool Wakeup(Address address)
        {
            return false;
        }
        /// <summary>
        /// Defaults to true, unlike the other bool calls, while SerialNumber defaults to an empty
        /// string.
        /// </summary>
        public virtual bool IsRegistered()
        {
            return true;
        }
        public virtual string SerialNumber()
        {
            return "";
        }
    }
}
