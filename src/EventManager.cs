/*
 * Polls the keyboard for fixed shortcut keys and turns each press into a queued event, which a
 * dedicated STA thread takes off a static queue and dispatches to the presentation, the multisite
 * status or two status windows. Start creates that event thread. The event thread registers a COM
 * message filter, starts the keyboard polling thread, then loops until it sees QUIT. The vote
 * status and response grid windows each run modally on their own STA thread, and the event thread
 * closes and joins them on its way out. Stop posts QUIT and waits for the event thread to finish;
 * it does nothing if Start was never called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace TelnoRa {
    public class EventManager {
        /// <summary>
        /// Static, so every EventManager instance posts to and consumes from the same queue; only
        /// the first constructor creates it.
        /// </summary>
        private static ProducerConsumer m_messageQueue = null;
        /// <summary>
        /// Written by the event thread and read by the keyboard thread, whose polling loop runs
        /// only while this is true.
        /// </summary>
        bool m_running = false;
        Thread m_eventManagerThread;
        Thread m_keyboardThread;
        Thread m_statusThread;
        Thread m_responseThread;
        /// <summary>
        /// Filled once by the constructor and scanned in list order by the keyboard thread.
        /// </summary>
        List<Shortcut> m_shortcuts;

        private VoteStatusForm m_voteStatusForm;
        private ResultStatusForm m_resultStatusForm;
        private EzPresentation m_presentation;

        public VoteStatusForm VoteStatusForm
        {
            get { return m_voteStatusForm; }
            set { m_voteStatusForm = value; }
        }

        public ResultStatusForm ResultStatusForm
        {
            get { return m_resultStatusForm; }
            set { m_resultStatusForm = value; }
        }

        private EzPresentation Presentation
        {
            get { return m_presentation; }
            set { m_presentation = value; }
        }

        /// <summary>
        /// Flags, so Down and Toggled can be combined in one value.
        /// </summary>
        [Flags]
        private enum KeyStates
        {
            None = 0,
            Down = 1,
            Toggled = 2
        }

        /// <summary>
        /// Registers a COM message filter for the calling thread only; the event thread uses it at
        /// its start.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int CoRegisterMessageFilter(
          IMessageFilter lpMessageFilter,
          out IMessageFilter lplpMessageFilter);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern short GetKeyState(int keyCode);

        [DllImport("user32.dll", ExactSpelling = true)]
        private static extern short GetAsyncKeyState(int vKey);


        /// <summary>
        /// The high bit of the asynchronous key state marks the key as down (value negative), and
        /// the low bit of the thread's key state marks it as toggled. For example, 0x8001 (-32767)
        /// gives Down | Toggled.
        /// </summary>
        private static KeyStates GetKeyState(Keys key) {
            KeyStates state = KeyStates.None;
            short keyState = GetKeyState((int)key);
            if (GetAsyncKeyState((int)key) < 0) state |= KeyStates.Down;
            if (Convert.ToBoolean(keyState & 1)) state |= KeyStates.Toggled;
            return state;
        }


        public static bool IsKeyDown(Keys key) {
            // Masks out Toggled, so a Down | Toggled state (3) still counts as down.
            return KeyStates.Down == (GetKeyState(key) & KeyStates.Down);
        }
        public static bool IsKeyToggled(Keys key) {
            return KeyStates.Toggled == (GetKeyState(key) & KeyStates.Toggled);
        }

        public EventManager(EzPresentation presentation) {
            Presentation = presentation;
            m_shortcuts = new List<Shortcut>();

            // Later instances reuse the existing queue, so events still queued stay visible to
            // them.
            if (m_messageQueue == null) {
                m_messageQueue = new ProducerConsumer();
            }
            // Runs after the list is created, because InitializeShortcuts adds to m_shortcuts.
            this.InitializeShortcuts();
        }

        public void Start() {
            Utilities.Trace("EventManager::Start()");
            m_eventManagerThread = new Thread(new ThreadStart(EventManagerThread));
            m_eventManagerThread.Name = "EventManager";
            // STA because the thread registers a COM message filter, which is kept per thread.
            m_eventManagerThread.SetApartmentState(ApartmentState.STA);
            m_eventManagerThread.Start();
        }
        public void Stop() {
            if (m_eventManagerThread != null) {
                Utilities.Trace("EventManager::Stop()");
                // QUIT goes through the queue, so events already posted are handled before the
                // loop ends. Join then waits for the thread's cleanup, which includes joining the
                // keyboard thread and closing both windows.
                this.PostEvent(new Event(EventType.QUIT, null));
                m_eventManagerThread.Join();
                m_eventManagerThread = null;
                Utilities.Trace("EventManager::Stop() Done");
            }
        }

        public void PostEvent(Event evt) {
            Utilities.Trace("EventManager::postEvent({0})", evt.EventType);
            m_messageQueue.Produce(evt);
        }


        public void EventManagerThread() {
            // create a new Message filter registered in thread local storage
            IMessageFilter oldMessageFilter;
            // The filter must be registered on this thread because the registration belongs to the
            // calling thread.
            CoRegisterMessageFilter(Globals.ThisAddIn, out oldMessageFilter);


            Utilities.Trace("EventManagerThread::EventManagerThread()");
            // Set before the keyboard thread starts so that its while loop sees true on its first
            // check.
            m_running = true;
            m_keyboardThread = new Thread(new ThreadStart(KeyboardThread));
            m_keyboardThread.Name = "Keyboard";
            m_keyboardThread.SetApartmentState(ApartmentState.STA);
            m_keyboardThread.Start();

            while (m_running) {
                // The queue holds plain objects, so each item is cast back to Event.
                Event evt = (Event)m_messageQueue.Consume();
                switch (evt.EventType) {
                    case EventType.QUIT:
                        // The loop exits after this case, and any events still queued stay
                        // unhandled.
                        m_running = false;
                        break;
                    case EventType.START_VOTE:
                        Presentation.StartVote();
                        break;
                    case EventType.STOP_VOTE:
                        Presentation.StopVote();
                        break;
                    case EventType.STATUS_VOTE:
                        // Opens the vote status window only when none is open, so a repeated X
                        // press while it is shown does nothing.
                        ShowStatus(true);
                        break;
                    case EventType.TOGGLE_VALUE:
                        Presentation.ToggleValue();
                        break;
                    case EventType.RESPONSE_GRID:
                        ShowResponseGrid(true);
                        break;
                 

                    case EventType.STATUS_MULTISITE:
                        MultiSite.ShowMultiSiteStatus(true);
                        // Shows the multisite status and forwards the same event type to
                        // MultiSite.
                        MultiSite.PostEvent(new Event(EventType.STATUS_MULTISITE, null));
                        break;
                   
                }
            }
            Utilities.Trace("EventManagerThread::EventManagerThread() Wait for KeyboardThread end");
            // The keyboard thread leaves its loop the next time it checks m_running, after at most
            // one pass of polling and sleeping.
            m_keyboardThread.Join();
            m_keyboardThread = null;
            Utilities.Trace("EventManagerThread::EventManagerThread() Wait for StatusThread end");

            // Closes any open windows and joins their threads, so no form thread outlives the
            // event thread.
            ShowStatus(false);
            ShowResponseGrid(false);
            Utilities.Trace("EventManagerThread::EventManagerThread() Done");
        }

        public void InitializeShortcuts() {
            m_shortcuts.Add(new Shortcut(Keys.Q, new Event(EventType.START_VOTE, null)));
            m_shortcuts.Add(new Shortcut(Keys.W, new Event(EventType.STOP_VOTE, null)));
            // Left Ctrl and Left Shift duplicate Q and W, so each vote action has two keys.
            m_shortcuts.Add(new Shortcut(Keys.LControlKey, new Event(EventType.START_VOTE, null)));
            m_shortcuts.Add(new Shortcut(Keys.LShiftKey, new Event(EventType.STOP_VOTE, null)));
            m_shortcuts.Add(new Shortcut(Keys.X, new Event(EventType.STATUS_VOTE, null)));
            m_shortcuts.Add(new Shortcut(Keys.D, new Event(EventType.TOGGLE_VALUE, null)));
            m_shortcuts.Add(new Shortcut(Keys.G, new Event(EventType.RESPONSE_GRID, null)));
            m_shortcuts.Add(new Shortcut(Keys.R, new Event(EventType.STATUS_MULTISITE, null)));

        }

        /// <summary>
        /// Both forms live on their own threads, so the update goes through their cross-thread
        /// methods and is skipped for a form that is not open.
        /// </summary>
        public void NotifyQuestionChange() {
           
            if (this.VoteStatusForm != null) {
                this.VoteStatusForm.CrossThreadUpdateQuestion();
            }
            if (this.ResultStatusForm != null) {
                this.ResultStatusForm.CrossThreadUpdateQuestion();
            }

        }

        public void ShowStatus(bool show)
        {
            if (show)
            {
                if (this.VoteStatusForm == null)
                {
                    m_statusThread = new Thread(new ThreadStart(StatusThread));
                    m_statusThread.Name = "Status";
                    m_statusThread.SetApartmentState(ApartmentState.STA);
                    m_statusThread.Start();
                }
            }
            else
            {
                if (this.VoteStatusForm != null)
                {
                    // Closing the form ends ShowDialog on the status thread, which then disposes
                    // the form and clears the property, so the Join below returns.
                    this.VoteStatusForm.CrossThreadClose();
                }
                if (m_statusThread != null)
                {
                    m_statusThread.Join();
                    m_statusThread = null;
                }
            }
        }

        /// <summary>
        /// ShowDialog runs a modal message loop on this thread, so the thread lives exactly as long
        /// as the form; clearing the property afterwards lets ShowStatus(true) open a new one.
        /// </summary>
        public void StatusThread() {
            this.VoteStatusForm = new VoteStatusForm(Presentation);
            this.VoteStatusForm.ShowDialog();
            this.VoteStatusForm.Dispose();
            this.VoteStatusForm = null;
        }

        public void ShowResponseGrid(bool show)
        {
            if (show)
            {
                if (this.ResultStatusForm == null)
                {
                    // Same pattern as ShowStatus, with its own thread and the ResultStatusForm
                    // property as the "is open" check.
                    m_responseThread = new Thread(new ThreadStart(ResponseGridThread));
                    m_responseThread.Name = "Response";
                    m_responseThread.SetApartmentState(ApartmentState.STA);
                    m_responseThread.Start();
                }
            }
            else
            {
                if (this.ResultStatusForm != null)
                {
                    this.ResultStatusForm.CrossThreadClose();

                }
                if (m_responseThread != null)
                {
                    m_responseThread.Join();
                    m_responseThread = null;
                }
            }
        }

        public void ResponseGridThread()
        {
            // Mirrors StatusThread: the thread lasts as long as the modal form, then clears the
            // property.
            this.ResultStatusForm = new ResultStatusForm(Presentation);
            this.ResultStatusForm.ShowDialog();
            this.ResultStatusForm.Dispose();
            this.ResultStatusForm = null;
        }



        /// <summary>
        /// Checks every shortcut about every 10 ms. A detected key posts its event and then sleeps
        /// for 500 ms, so a held key repeats. For example, holding Q for 1.2 s posts START_VOTE at
        /// roughly 0, 510 and 1020 ms, three times in all.
        /// </summary>
        public void KeyboardThread() {
            while ( m_running ) {
                foreach (Shortcut shortcut in m_shortcuts) {
                    if (EventManager.IsKeyDown(shortcut.Key)) {
                        Utilities.Trace("KeyDown({0})", shortcut.Key);
                        // Posts the Event object stored in the shortcut, so the same instance is
                        // queued on every press.
                        PostEvent(shortcut.Event);
                        Thread.Sleep(500);
                    }
                }
                Thread.Sleep(10);
            }
        }
    }
}
