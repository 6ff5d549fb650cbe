/*
 * Pairs a keyboard Keys value with the Event raised for it; both properties stay settable after
 * construction.
 */
using System.Windows.Forms;

namespace TelnoRa
{
    class Shortcut
    {
        private Keys _Key;
        private Event _Event;
        public Keys Key { get => _Key; set => _Key = value; }
        public Event Event { get => _Event; set => _Event = value; }

        ////////////////////////////////////////////////
        // Shortcut
        public Shortcut(Keys key, Event ev)
        {
            Key = key;
            Event = ev;
        }
    }
}
