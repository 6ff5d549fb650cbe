/*
 * Drives a voting device over a serial port. It opens the port at 38400 baud with 8 data bits, no
 * parity and one stop bit, builds binary frames from the message structs and writes them. During a
 * vote it parses incoming bytes back into frames. Every frame starts with four 0x55 bytes, a
 * payload byte and a command byte, and is payload + 5 bytes long in total. StartVote attaches
 * SerialPort_DataReceived and ReceivedMessage; complete frames go to ProcessMessage, which raises
 * ReceiveEvent, and ReceivedMessage turns vote events into UserAnswer objects for Client. StopVote
 * detaches both, and writes happen only while Online is true.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using System.Collections.Generic;
using System.Text;

namespace TelnoRa
{
    public class TelnoRaBase : Base
    {
        /// <summary>
        /// Raised from ProcessMessage once for each accepted vote-event frame. StartVote subscribes
        /// ReceivedMessage, and StopVote, or a start with a non-QCM question, removes it again.
        /// </summary>
        public event ReceiveDelegate                ReceiveEvent;
        /// <summary>
        /// Placed in the upper 16 bits of every addressed frame. For example, Group 2 with device
        /// number 7 gives 0x00020007.
        /// </summary>
        public byte                                 Group;

        /// <summary>
        /// Keeps StartVote from starting twice and StopVote from sending a stop without a start.
        /// </summary>
        private bool                                m_voteActive;
        private SerialPort                          m_connection;
        private DateTime                            m_startVoteTime;

        /// <summary>
        /// Created on the first DataReceived call and kept across votes, so the bytes of an
        /// unfinished frame survive a StopVote and a later StartVote.
        /// </summary>
        private byte[]                   m_message_buffer;
        private int                      m_message_buffer_length;
        /// <summary>
        /// Counts the valid bytes from index 0; the frame being parsed always starts at index 0.
        /// </summary>
        private int                      m_message_write_index;

        /// <summary>
        /// Tracks parser progress for the frame at the front of the buffer. m_message holds the
        /// header fields read so far.
        /// </summary>
        private message_state            m_message_state;
        private EzMessage                m_message;

        /// <summary>
        /// Each state means every field up to the named one is buffered: marker at 0-3, payload
        /// byte at 4, command at 5, and the whole frame once payload + 5 bytes are present.
        /// </summary>
        private enum message_state
        {
            HAVE_NOTHING,
            HAVE_SOF,
            HAVE_PAYLOAD,
            HAVE_COMMAND,
            HAVE_MESSAGE,
        }

        /// <summary>
        /// Sent and read as a single command byte, so only values up to 255 fit on the wire.
        /// </summary>
        public enum EzCommandType
        {
            CMD_RALLYE_UPLOAD        = 1,
            CMD_RALLYE_UPLOAD_STATUS = 2,
            CMD_RALLYE_DOWNLOAD      = 3,
            CMD_SET_MODE             = 4,
            CMD_SET_GROUP            = 5,
            CMD_RALLYE_DELETE        = 6,
            CMD_SET_NAME             = 7,

            CMD_VOTE_START         = 23,
            CMD_VOTE_STOP          = 24,
            CMD_VOTE_EVENT         = 25,
        };
        public enum EzConstants
        {
            /// <summary>
            /// Written with BitConverter.GetBytes, this value yields four 0x55 bytes in either byte
            /// order, which is the marker the parser looks for.
            /// </summary>
            SOF = 0x55555555,
        }
        public enum EzMode
        {
            MODE_VOTE = 0x01,
            MODE_RALLYE = 0x02,
            MODE_CONTROLLER = 0x04
        };
        public enum EzRallyeDeleteMode
        {
            DELETE_QUESTIONS = 0x01,
            DELETE_ADDRESS = 0x02,
            DELETE_ALL = 0x03
        };
        public enum EzValidationType
        {
            LOCKED = 0x01,
            FREE = 0x02
        }
        public enum EzNavigationType
        {
            SEQUENTIAL = 0x01,
            FREE = 0x02
        }
        public enum EzQuestionType
        {
            QCM = 0x01,
            RANK = 0x02,
            ASSEMBLY = 0x03,
            GRADE = 0x04,
            VALUE = 0x05,
            TEXT = 0x06,
        }
        public enum EzInputType
        {
            ALPHA = 0x01,
            NUMERIC = 0x02,
            ALPHANUMERIC = 0x03,
            TEXT = 0x04
        }
        /// <summary>
        /// Header without an address, used by the group frame. header_payload counts the command
        /// byte and everything after it, so a frame is header_payload + 5 bytes long.
        /// </summary>
        public struct EzBMessage
        {
            public int                      sof;
            public byte                     header_payload;
            public EzCommandType            command;
        };
        /// <summary>
        /// Addressed header: 4 marker bytes, the payload byte, the command byte, then a 4-byte
        /// address, which makes 10 bytes before the body.
        /// </summary>
        public struct EzMessage
        {
            public int                      sof;
            public byte                     header_payload;
            public EzCommandType            command;
            public int                      address;
        };
        public struct SetGroupMessage
        {
            public EzBMessage               header;
            public byte                     group;
        };  
        public struct SetModeMessage
        {
            public EzMessage                header;
            public EzMode                   mode;
        };
        public struct SetNameMessage
        {
            public EzMessage                header;
            public byte                     first_name_length;
            public byte                     last_name_length;
            public string                   data;
        };
        public struct RallyeDeleteMessage
        {
            public EzMessage                header;
            public EzRallyeDeleteMode       mode;
        };
        public struct RallyeUploadMessage
        {
            public RallyeUploadHeaderMessage                 header;
            public List<RallyeUploadQuestionPartMessage>     questions;
        };
        public struct RallyeUploadHeaderMessage
        {
            public EzMessage                header;
            public byte                     questions_count;
            public EzValidationType         validation_type;
            public EzNavigationType         navigation_type;
        };
        public struct RallyeUploadQuestionPartMessage
        {
            public int                      sof;
            public byte                     question_payload;
            public EzQuestionType           type;
            public EzInputType              input_type;
            public byte                     index;
            public int                      min_value;
            public int                      max_value;
            public byte                     accepted_answers;
            public byte                     length;
            public string                   label;
        };
        public struct RallyeDownloadMessage
        {
            public EzMessage                header;
        };
        public struct RallyeDownloadAnswerHeaderMessage
        {
            public int                      sof;
            public byte                     header_payload;
            public EzCommandType            command;
            public int                      address;
            public byte                     questions_count;
        };
        public struct RallyeDownloadAnswerQuestionPartMessage
        {
            public int                      sof;
            public byte                     header_payload;
            public byte                     question_index;
            public byte                     length;
            public string                   data;
        };
        public struct VoteStartMessage
        {
            public EzMessage                header;
            public EzValidationType         validation_type;
            public EzQuestionType           question_type;
            public EzInputType              input_type;
            public int                      min_value;
            public int                      max_value;
            public byte                     accepted_answers;
        };
        public struct VoteStopMessage
        {
            public EzMessage                header;
        };
        /// <summary>
        /// Received layout: marker at 0-3, payload at 4, command at 5, address at 6-9, raw time at
        /// 10-13, text length at 14, and ASCII text from 15.
        /// </summary>
        public struct VoteEventMessage
        {
            public EzMessage                header;
            public int                      response_time;
            public byte                     length;
            public string                   data;
        };

        /// <summary>
        /// Only sets fields and creates an unopened SerialPort. The port name and line settings are
        /// applied in Open.
        /// </summary>
        public TelnoRaBase(Question question, List<User> users, String location, BaseClient client)
        {
            this.Location       = location;
            this.DeviceName     = Locale.GetString("Base_TelnoRaBase");
            this.Question       = question;
            this.Users          = users;
            this.Client         = client;
            this.Group          = 0;
            this.m_connection   = new SerialPort();
            this.m_voteActive   = false;
        }

        /// <summary>
        /// Returns true even when the port failed to open, so callers must check Online. Only
        /// IOException and UnauthorizedAccessException are caught; opening a port that is already
        /// open throws InvalidOperationException, which reaches the caller.
        /// </summary>
        public override bool Open(DeviceOptions options)
        {
            Utilities.Trace("TelnoRaBase::Open()");

            try
            {
                this.m_connection.PortName                          = options.Port;
                this.m_connection.BaudRate                          = 38400;
                this.m_connection.Parity                            = Parity.None;
                this.m_connection.DataBits                          = 8;
                this.m_connection.StopBits                          = StopBits.One;
                // Timeouts are in milliseconds. A write blocked for longer than 2000 ms throws
                // TimeoutException.
                m_connection.ReadTimeout                            = 10000;
                m_connection.WriteTimeout                           = 2000;
                m_connection.DtrEnable                              = true;
                m_connection.RtsEnable                              = true;

                m_connection.Open();
                this.Online = true;
            }
            catch (IOException)
            {
                this.Online = false;
            }
            catch (UnauthorizedAccessException)
            {
                this.Online = false;
            }

            return true;
        }
        /// <summary>
        /// Sets Online to false whether or not closing succeeds, and returns true in every case.
        /// </summary>
        public override bool Close()
        {
            Utilities.Trace("TelnoRaBase::Close()");

            try
            {
                m_connection.Close();
                this.Online = false;
            }
            catch (IOException)
            {
                this.Online = false;
            }

            return true;
        }

        /// <summary>
        /// Grows the array by the length of sequence and copies sequence onto the new tail. The ref
        /// is needed because Array.Resize replaces the caller's array with a new one.
        /// </summary>
        void Concatenate(ref byte[] buffer, byte[] sequence)
        {
            System.Array.Resize(ref buffer, buffer.Length + sequence.Length);
            Array.Copy(sequence, 0, buffer, buffer.Length - sequence.Length, sequence.Length);
        }

        /// <summary>
        /// Builds a 7-byte frame: marker, payload 2, command and group byte. The payload of 2
        /// covers the command byte and the group byte.
        /// </summary>
        void SetGroup(byte group)
        {
            SetGroupMessage m;

            m                            = new SetGroupMessage();
            m.header.sof                 = (int)EzConstants.SOF;
            m.header.header_payload      = 2;
            m.header.command             = EzCommandType.CMD_SET_GROUP;

            m.group                      = group;

            byte[] buffer            = new byte[0];

            Concatenate(ref buffer,  BitConverter.GetBytes(m.header.sof));
            Concatenate(ref buffer,  new Byte[] { m.header.header_payload });
            Concatenate(ref buffer,  new Byte[] { (Byte)m.header.command });
            Concatenate(ref buffer,  new Byte[] { m.group });

            // Only IOException is caught here, so a TimeoutException from Write reaches the
            // caller.
            try
            {
                if (this.Online)
                {
                    m_connection.Write(buffer, 0, buffer.Length);
                }
            }
            catch (IOException)
            {

            }
        }
        void SetName(Address address, string firstname, string lastname)
        {
            SetNameMessage m;

            m                            = new SetNameMessage();

            // ASCII encoding turns each character outside ASCII into '?', so each byte count
            // equals the name's character count.
            byte[] first_name            = System.Text.Encoding.ASCII.GetBytes(firstname);
            byte[] last_name             = System.Text.Encoding.ASCII.GetBytes(lastname);

            m.header.sof                 = (int)EzConstants.SOF;
            // The 7 covers the command byte, 4 address bytes and the two length bytes. With names
            // "Ann" and "Lee" the payload is 13 and the frame is 18 bytes. The byte cast wraps, so
            // names totalling 250 bytes give 257, which is written as 1.
            m.header.header_payload      = (byte)(7 + first_name.Length + last_name.Length);
            // Group 1 and an address value of 42 give 65536 + 42 = 65578.
            m.header.address             = ((this.Group) << 16) + Convert.ToInt32(address.Value);
            m.header.command             = EzCommandType.CMD_SET_NAME;

            m.first_name_length          = (byte)first_name.Length;
            m.last_name_length           = (byte)last_name.Length;

            byte[] buffer = new byte[0];

            Concatenate(ref buffer, BitConverter.GetBytes(m.header.sof));
            Concatenate(ref buffer, new Byte[] { m.header.header_payload });
            Concatenate(ref buffer, new Byte[] { (Byte)m.header.command });
            Concatenate(ref buffer, BitConverter.GetBytes(m.header.address));
            Concatenate(ref buffer, new Byte[] { m.first_name_length });
            Concatenate(ref buffer, new Byte[] { m.last_name_length });
            Concatenate(ref buffer, first_name);
            Concatenate(ref buffer, last_name);

            try
            {
                if (this.Online)
                {
                    m_connection.Write(buffer, 0, buffer.Length);
                }
            }
            catch (IOException)
            {

            }
        }

        /// <summary>
        /// Called by the parser once a full frame sits at index 0 of m_message_buffer. Only vote
        /// events produce output; frames with other commands are consumed with no effect.
        /// </summary>
        private void ProcessMessage()
        {
            switch (this.m_message.command)
            {
                case EzCommandType.CMD_RALLYE_UPLOAD:
                    break;
                case EzCommandType.CMD_RALLYE_UPLOAD_STATUS:
                    break;
                case EzCommandType.CMD_SET_MODE:
                    break;
                case EzCommandType.CMD_SET_GROUP:
                    break;
                case EzCommandType.CMD_RALLYE_DELETE:
                    break;
                case EzCommandType.CMD_SET_NAME:
                    break;
                case EzCommandType.CMD_VOTE_EVENT:
                    VoteEventMessage response     = new VoteEventMessage();

                    // Fields are read at fixed offsets in the machine's byte order, the same order
                    // BitConverter.GetBytes uses for outgoing frames.
                    response.header.sof                = BitConverter.ToInt32(m_message_buffer, 0);
                    response.header.header_payload     = m_message_buffer[4];
                    response.header.command            = (EzCommandType)m_message_buffer[5];
                    response.header.address            = BitConverter.ToInt32(m_message_buffer, 6);
                    // The raw value is scaled by 10.112 and truncated, so a raw value of 100 gives
                    // 1011.
                    response.response_time      = (int)(BitConverter.ToInt32(m_message_buffer, 10) * 10.112);
                    response.length             = m_message_buffer[14];

                    // Drops a frame whose declared text would run past the frame's end. With
                    // payload 12 the frame is 17 bytes, so a length of 3 needs 18 bytes and is
                    // rejected without raising anything.
                    if (15 + response.length > this.m_message.header_payload + 5)
                    {
                        break;
                    }

                    byte[] data = new byte[response.length];
                    for (int j = 0; j < data.Length; j++)
                    {
                        data[j] = m_message_buffer[15+j];
                    }
                    // ASCII decoding turns bytes above 127 into '?'.
                    response.data = System.Text.Encoding.ASCII.GetString(data);

                    BaseMessage message     = new BaseMessage();

                    // The address text is the upper 16 bits, a colon, then the lower 16 bits, so
                    // 0x00010007 becomes "1:7".
                    message.Address         = new Address(AddressType.TELNORA,
                                                    this.Location,
                                                    ((((response.header.address & 0xffff0000) >> 16).ToString()) + ":" + (response.header.address & 0x0000ffff).ToString()));
                    message.Type            = BaseMessageType.GET_ANSWER;
                    message.Answer          = response.data;
                    message.ResponseTime    = response.response_time;

                    // Nothing is raised if no handler is attached at this moment.
                    ReceiveDelegate handler = this.ReceiveEvent;
                    if (handler != null)
                    {
                        handler(message);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, so ProcessMessage, the
        /// ReceiveEvent handlers and the Client calls they reach all run there.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only character data is handled; end-of-file notifications are ignored.
            if (e.EventType != SerialData.Chars)
            { return; }

            SerialPort  port = (SerialPort)sender;

            if (this.m_message_buffer == null)
            {
                this.m_message_buffer      = new byte[256];
                this.m_message_buffer_length = this.m_message_buffer.Length;
                this.m_message_write_index = 0;

                this.m_message_state       = message_state.HAVE_NOTHING;
                this.m_message             = new EzMessage();
            }

            // Bytes are read only up to the end of the buffer; the rest stays in the port and is
            // read at the end of this method, once the frames before it have made room.
            int bytes_space_left_at_end = m_message_buffer_length - m_message_write_index;
            int bytes_to_read_at_end    = Math.Min(port.BytesToRead, bytes_space_left_at_end);

            int bytes_read_at_end = port.Read(this.m_message_buffer, m_message_write_index, bytes_to_read_at_end);
            m_message_write_index += bytes_read_at_end;

            /* a command may have been sent several times, retry until fully processed */
            bool retry = true;
            // Advances the state machine as far as the buffered bytes allow. Each case sets retry
            // only when it made progress or has more bytes to test, so the loop stops when more
            // input is needed.
            while (retry)
            {
                retry = false;
                switch (this.m_message_state)
                {
                    case message_state.HAVE_NOTHING:            
                        // A frame is only accepted if the marker is at index 0; if the first four
                        // bytes are not all 0x55, the state stays HAVE_NOTHING and the first byte
                        // is discarded.
                        if (m_message_write_index >= 4)
                        {
                            if (        m_message_buffer[0] == 0x55 
                                    &&  m_message_buffer[1] == 0x55
                                    &&  m_message_buffer[2] == 0x55
                                    &&  m_message_buffer[3] == 0x55)
                            {
                                this.m_message_state    = message_state.HAVE_SOF;
                                this.m_message.sof      = (int)EzConstants.SOF;
                            }
                            else
                            {
                                // Shifts the buffer left by one byte and clears the freed last
                                // slot, so the marker search moves forward one byte per pass. With
                                // bytes 00 55 55 55 55, the next pass finds the marker at index 0.
                                Array.Copy(m_message_buffer, 1, m_message_buffer, 0, m_message_write_index - 1);
                                m_message_write_index--;
                                m_message_buffer[m_message_write_index] = 0;
                            }
                        }
                        // Loops again while at least four bytes remain to test. With fewer, it
                        // waits for the next DataReceived call.
                        retry = (this.m_message_state != message_state.HAVE_NOTHING) || (m_message_write_index >= 4);
                        break;
                    case message_state.HAVE_SOF:
                        if (m_message_write_index >= 5)
                        {
                            // The buffer holds 256 bytes, so payload + 5 must stay below 256:
                            // payload 250 (a 255-byte frame) is accepted and 251 is dropped.
                            // Dropping empties the whole buffer, including any bytes after this
                            // frame.
                            if (m_message_buffer[4] + 5 >= m_message_buffer_length)
                            {
                                /* frame cannot fit in the internal buffer, drop it */
                                this.m_message_state    = message_state.HAVE_NOTHING;
                                m_message_write_index   = 0;
                            }
                            else
                            {
                                this.m_message_state            = message_state.HAVE_PAYLOAD;
                                this.m_message.header_payload   = m_message_buffer[4];
                            }
                        }
                        retry = (this.m_message_state != message_state.HAVE_SOF);
                        break;
                    case message_state.HAVE_PAYLOAD:
                        if (m_message_write_index >= 6)
                        {
                            this.m_message_state    = message_state.HAVE_COMMAND;
                            this.m_message.command  = (EzCommandType)m_message_buffer[5];
                        }
                        retry = (this.m_message_state != message_state.HAVE_PAYLOAD);
                        break;
                    case message_state.HAVE_COMMAND:
                        // Waits until the whole frame of header_payload + 5 bytes is buffered;
                        // with payload 12 that is 17 bytes.
                        if (m_message_write_index >= (m_message.header_payload + 5))
                        {
                            this.m_message_state    = message_state.HAVE_MESSAGE;
                        }
                        retry = (this.m_message_state != message_state.HAVE_COMMAND);
                        break;
                    case message_state.HAVE_MESSAGE:
                        // ProcessMessage reads the frame at index 0, so it must run before the
                        // bytes are shifted below.
                        ProcessMessage();
                        /* if new data is to be processed, delete the old one */
                        if (m_message_write_index >= (m_message.header_payload + 5))
                        {
                            int message_length = m_message.header_payload + 5;
                            int number_of_bytes_remaining = m_message_write_index - (m_message.header_payload + 5);
                            int i;
                            for (i = 0; i < number_of_bytes_remaining; i++)
                            {
                                m_message_buffer[i] = m_message_buffer[m_message.header_payload + 5 + i];
                            }
                            for (; i < m_message_buffer_length; i++)
                            {
                                m_message_buffer[i] = 0;
                            }
                            m_message_write_index -= m_message.header_payload + 5;
                        }
                        this.m_message_state = message_state.HAVE_NOTHING;
                        // Leftover bytes may start another frame, so parsing restarts from
                        // HAVE_NOTHING while any remain.
                        retry = (m_message_write_index > 0);
                        break;
                    default:
                        break;
                }
            }
            /* more bytes are waiting: read them into the room left by the processed frames */
            if (bytes_to_read_at_end > 0 && port.BytesToRead > 0)
            {
                SerialPort_DataReceived(sender, e);
            }
        }

        /// <summary>
        /// Returns true only for QCM questions; for other question types nothing is sent and
        /// ReceivedMessage is detached again.
        /// </summary>
        public override bool StartVote()
        {
            bool sent = false;

            Utilities.Trace("TelnoRaBase::StartVote()");

            // If the port is not open, a message box is shown and false is returned. If a vote is
            // already active, false is returned and nothing is sent.
            if (!this.Online)
            {
                System.Windows.Forms.MessageBox.Show(Locale.GetString("Base_NotAvailable"));
            }
            else if (!this.m_voteActive)
            {
                // Each successful start adds one subscription and StopVote removes one, so a
                // single handler stays attached between them.
                this.ReceiveEvent += new ReceiveDelegate(ReceivedMessage);

                Utilities.Trace("TelnoRaBase::StartVote() Open");
                switch (this.Question.Type)
                {
                    case QuestionType.QCM:
                        {
                            QuestionQCM     question        = (QuestionQCM)this.Question;
                            EzInputType     ez_input_type   = EzInputType.NUMERIC;
                            // Display types other than the three listed keep NUMERIC.
                            switch (this.Question.DisplayType)
                            {
                                case DisplayType.ALPHA:
                                    ez_input_type = EzInputType.ALPHA;
                                    break;
                                case DisplayType.NUMERIC:
                                    ez_input_type = EzInputType.NUMERIC;
                                    break;
                                case DisplayType.ALPHANUMERIC:
                                    ez_input_type = EzInputType.ALPHANUMERIC;
                                    break;
                            }
                            EzValidationType    ez_validation_type  = EzValidationType.FREE;
                            EzQuestionType      ez_question_type    = EzQuestionType.QCM;
                            byte                ez_accepted_answers = (byte)question.AcceptedAnswersCount;
                            // Answers range from 1 to the number of choices, so a question with 4
                            // answers gives min 1 and max 4.
                            int                 ez_min_value        = 1;
                            int                 ez_max_value        = question.Answers().Count;

                            byte[]              frame               = new byte[0];
                            VoteStartMessage    message;

                            message                         = new VoteStartMessage();
                            message.header.sof              = (int)EzConstants.SOF;
                            // Seventeen bytes follow the payload byte: command 1, address 4, three
                            // type bytes, min 4, max 4 and the accepted count 1, which makes a
                            // 22-byte frame.
                            message.header.header_payload   = 17;
                            message.header.command          = EzCommandType.CMD_VOTE_START;
                            // Group goes in the upper 16 bits with 0xFFFF below, so Group 0 gives
                            // 0x0000FFFF.
                            message.header.address          = (this.Group << 16) + 0xFFFF;
                            message.validation_type         = ez_validation_type;
                            message.input_type              = ez_input_type;
                            message.question_type           = ez_question_type;
                            message.min_value               = ez_min_value;
                            message.max_value               = ez_max_value;
                            message.accepted_answers        = ez_accepted_answers;

                            Concatenate(ref frame, BitConverter.GetBytes(message.header.sof));
                            Concatenate(ref frame, new Byte[] { message.header.header_payload });
                            Concatenate(ref frame, new Byte[] { (Byte)message.header.command });
                            Concatenate(ref frame, BitConverter.GetBytes(message.header.address));
                            Concatenate(ref frame, new Byte[] { (Byte)message.validation_type });
                            Concatenate(ref frame, new Byte[] { (Byte)message.input_type });
                            Concatenate(ref frame, new Byte[] { (Byte)message.question_type });
                            Concatenate(ref frame, BitConverter.GetBytes(message.min_value));
                            Concatenate(ref frame, BitConverter.GetBytes(message.max_value));
                            Concatenate(ref frame, new Byte[] { message.accepted_answers });

                            // The parser is attached only here, so incoming bytes are not read or
                            // parsed outside an active vote.
                            m_connection.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);

                            try
                            {
                                if (this.Online)
                                {
                                    m_connection.Write(frame, 0, frame.Length);
                                }
                            }
                            catch (TimeoutException)
                            {

                            }
                            catch (IOException)
                            {

                            }

                            // Write exceptions are caught and ignored, so the vote counts as
                            // started whenever a QCM frame was built.
                            sent = true;
                            break;
                        }
                }

                if (sent == true)
                {
                    this.m_startVoteTime   = DateTime.Now;
                    this.m_voteActive      = true;
                }
                else
                {
                    this.ReceiveEvent -= new ReceiveDelegate(ReceivedMessage);
                }
            }
            Utilities.Trace("TelnoRaBase::StartVote() Done");

            return sent;
        }
        public override bool StopVote()
        {
            Utilities.Trace("TelnoRaBase::StopVote()");

            if (this.m_voteActive)
            {
                byte[]              frame = new byte[0];
                VoteStopMessage     message;
            
                // Both handlers are removed before the stop frame is written, so frames arriving
                // after this point are neither parsed nor reported.
                m_connection.DataReceived -= new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                this.ReceiveEvent -= new ReceiveDelegate(ReceivedMessage);
            
                message                         = new VoteStopMessage();
                message.header.sof              = (int)EzConstants.SOF;
                // The payload of 5 is the command byte plus 4 address bytes, which makes a 10-byte
                // frame.
                message.header.header_payload   = 5;
                message.header.command          = EzCommandType.CMD_VOTE_STOP;
                message.header.address          = (this.Group << 16) + 0xFFFF;
            
                Concatenate(ref frame,  BitConverter.GetBytes(message.header.sof));
                Concatenate(ref frame,  new Byte[] { message.header.header_payload });
                Concatenate(ref frame,  new Byte[] { (Byte)message.header.command });
                Concatenate(ref frame,  BitConverter.GetBytes(message.header.address));
            
                try
                {
                    if (this.Online)
                    {
                        m_connection.Write(frame, 0, frame.Length);
                    }
                }
                catch (TimeoutException)
                {
            
                }
                catch (IOException)
                {
            
                }
            
                // Cleared even when Online is false and nothing was written, which lets StartVote
                // run again.
                this.m_voteActive = false;
            }
            Utilities.Trace("TelnoRaBase::StopVote() Done");

            return true;
        }

        public override bool SetDisplayType(DisplayType type)
        {
            return true;
        }

        /// <summary>
        /// Does not query the device. It fills answer with the given address, no data and a
        /// response time of zero, and returns true.
        /// </summary>
        public override bool GetAnswer(Address address, ref UserAnswer answer)
        {
            string  data;
            int     time;

            data = "";
            time = 0;

            answer.Address      = address;
            answer.ResponseTime = time;
            answer.SetData(data);

            return true;
        }
        /// <summary>
        /// Forwards to Client only when one is set, so with the null client passed by
        /// Bases.Initialize the answer goes nowhere.
        /// </summary>
        public override void ReceivedAnswer(UserAnswer answer)
        {
            if (this.Client != null)
            {
                this.Client.ReceivedAnswer(answer);
            }
        }
        /// <summary>
        /// Vote answers become a UserAnswer that carries the current Question's DisplayType, so
        /// Question must be non-null while a vote runs. Other message types go straight to Client
        /// when one is set.
        /// </summary>
        public override void ReceivedMessage(BaseMessage message)
        {
            switch (message.Type)
            {
                case BaseMessageType.GET_ANSWER:
                    UserAnswer answer           = new UserAnswer();
                    answer.Address              = message.Address;
                    answer.SetData(message.Answer);
                    answer.ResponseTime         = message.ResponseTime;
                    answer.DisplayType          = this.Question.DisplayType;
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
        public override bool Shutdown(Address address)
        {
            if (address == null)
            {
                foreach (User user in Users)
                {
                }
            }
            return true;
        }
        public override bool Wakeup(Address address)
        {
            return true;
        }

        public bool SetAddress(Address newAddress)
        {
            return true;
        }
    }
}
