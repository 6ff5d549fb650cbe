/*
 * Declares the shared vocabulary between a voting base and the code that drives it. It holds
 * keypad key codes, event and vote-mode enums, a delegate for delivering messages, the IBase
 * contract for opening, voting on and addressing keypads, and the BaseClient contract that
 * receives answers and messages back.
 */
using System;
using System.Windows.Forms;

namespace TelnoRa
{
    public enum BaseMessageType
    {
        GET_ANSWER
    }

    public enum Key
    {
        /// <summary>
        /// Each digit key carries its own numeric value, so casting KEY_0 to KEY_9 to an integer
        /// yields the digit itself.
        /// </summary>
        KEY_0     = 0,
        KEY_1     = 1,
        KEY_2     = 2,
        KEY_3     = 3,
        KEY_4     = 4,
        KEY_5     = 5,
        KEY_6     = 6,
        KEY_7     = 7,
        KEY_8     = 8,
        KEY_9     = 9,
        KEY_SEPARATOR = 10,
        KEY_TRASHCAN  = 11,
        KEY_PREV      = 12,
        KEY_NEXT      = 13,
        KEY_INVALID   = 14
    }

    public delegate void ReceiveDelegate( BaseMessage message );

    public enum EventType
    {
        QUIT,
        START_VOTE,
        STOP_VOTE,
        STATUS_VOTE,
        TOGGLE_VALUE,
        RESPONSE_GRID,
        CONNECT,
        DISCONNECT,
        STATUS_MULTISITE
    }

    public enum VoteMode
    {
        LOCAL = 0,
        INTERNET
    }

    public interface IBase
    {
        Boolean Open( DeviceOptions options );
        Boolean Close();
        Boolean StartVote();
        Boolean StopVote();
        Boolean SetDisplayType( DisplayType type );
        /// <summary>
        /// GetAnswer hands its data back through the ref UserAnswer rather than its return value,
        /// so callers must pass an assigned variable.
        /// </summary>
        Boolean GetAnswer( Address address, ref UserAnswer answer );
        void ReceivedMessage( BaseMessage message );
        void ReceivedAnswer( UserAnswer answer );
        Boolean SendMessage( Address address, String message );
        Boolean ClearDisplay( Address address );
        Boolean ClearInput( Address address );
        Boolean Shutdown( Address address );
        Boolean Wakeup( Address address );
        Boolean IsRegistered();
        String SerialNumber();
    }

    public interface BaseClient
    {
        void ReceivedAnswer( UserAnswer answer );
        void ReceivedMessage( BaseMessage message );
    }
}
