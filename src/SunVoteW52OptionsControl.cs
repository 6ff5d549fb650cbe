/*
 * Options panel for a serial SunVote base that lists COM1 to COM30, copies the selected port into
 * Options.Port and opens the keypad configuration dialog. Auto-detection runs as an event-driven
 * loop: a click resets the state, TryPort connects to the port at m_comIndex, and each
 * connection-state event closes that attempt, then either selects the port if it reported online
 * or moves on to the next one. The button stays disabled until a port is found or the list runs
 * out.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SunARS_OCX;

namespace TelnoRa
{
    public partial class SunVoteW52OptionsControl : UserControl
    {
        /// <summary>
        /// Set once a port reports online; later events are ignored until the next auto-detect
        /// click resets it.
        /// </summary>
        private bool m_online;
        /// <summary>
        /// Position in cb_ports of the port currently being tried.
        /// </summary>
        private int m_comIndex;
        private SunARS m_connection;
        DeviceOptions _Options;
        public DeviceOptions Options { get => _Options; set => _Options = value; }

        private void SetLocalizedStrings()
        {
            la_port.Text = Locale.GetString("DeviceOptions_Port");
            bt_autodetect.Text = Locale.GetString("DeviceOptions_AutoDetect");
            bt_configureKeypads.Text = Locale.GetString("DeviceOptions_ConfigureKeypads");
        }

        public SunVoteW52OptionsControl()
        {
            InitializeComponent();
            SetLocalizedStrings();
            Populate();
        }

        private void Populate()
        {
            cb_ports.Items.Clear();
            for (int i = 1; i <= 30; ++i)
            {
                cb_ports.Items.Add("COM" + i.ToString());
            }
        }

        public void UpdateOptions()
        {
            // Options must be assigned before this method or SaveOptions runs.
            cb_ports.Text = this.Options.Port;
        }

        public void SaveOptions()
        {
            Options.Port = cb_ports.Text;
        }

        private void cb_ports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection, including the one made by auto-detect, is written straight into
            // Options.
            this.SaveOptions();
        }

        /// <summary>
        /// Tries the ports of the list in turn; the first one whose base answers online is
        /// selected.
        /// </summary>
        private void bt_autodetect_Click(object sender, EventArgs e)
        {
            // The connection is created on the first click and reused, so its BaseEvent handler is
            // attached only once.
            if (m_connection == null)
            {
                m_connection = new SunARS();
                m_connection.BaseEvent += Connection_BaseEvent;
            }
            bt_autodetect.Enabled = false;
            m_online = false;
            m_comIndex = 0;
            TryPort();
        }

        private void TryPort()
        {
            if (m_comIndex < cb_ports.Items.Count)
            {
                m_connection.License("SUNARS_LICENSE_KEY");
                // The result arrives later through Connection_BaseEvent, which continues the loop.
                m_connection.BaseConnect(cb_ports.Items[m_comIndex].ToString(), "1");
            }
            else
            {
                bt_autodetect.Enabled = true;
            }
        }

        /// <summary>
        /// iMode 1 carries the connection state of the port being tried: info "1" means online.
        /// </summary>
        private void Connection_BaseEvent(short ID, short iMode, string info)
        {
            if (iMode != 1 || m_online)
            {
                return;
            }
            // Each attempt is closed before success is reported or the next port is tried. For
            // example, if COM1 and COM2 report offline and COM3 online, m_comIndex ends at 2.
            m_connection.BaseConnect("close", "");
            m_online = (info == "1");
            if (m_online)
            {
                // Setting SelectedIndex fires cb_ports_SelectedIndexChanged, which saves the found
                // port into Options.
                cb_ports.SelectedIndex = m_comIndex;
                bt_autodetect.Enabled = true;
            }
            else
            {
                m_comIndex++;
                TryPort();
            }
        }

        private void bt_configureKeypads_Click(object sender, EventArgs e)
        {
            // The dialog gets the same Options object, so it sees the current port.
            SunVoteW52KeypadManagerForm sksf = new SunVoteW52KeypadManagerForm(Options);
            sksf.ShowDialog();
        }
    }
}
