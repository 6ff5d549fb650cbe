/*
 * Pairs an EventType with an optional untyped parameter, so one object carries both what happened
 * and its payload; Param stays null when the caller omits it.
 */
namespace TelnoRa
{
    /// <summary>
    /// Simple Event
    /// </summary>
    public class Event
    {
        private EventType _EventType;
        private object _Param;
        public EventType EventType { get => _EventType; set => _EventType = value; }
        public object Param { get => _Param; set => _Param = value; }

        ////////////////////////////////////////////////
        // Event
        public Event(EventType eventType, object param = null)
        {
            this.EventType = eventType;
            this.Param = param;
        }
    }
}
