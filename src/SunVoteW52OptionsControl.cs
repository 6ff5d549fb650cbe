using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SunARS_OCX;

namespace TelnoRa
{
    public partial class SunVoteW52OptionsControl : UserControl
    {
        private bool m_online;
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
            // The list offers COM1 through COM30, and the drop-down style allows only these.
            for (int i = 1; i <= 30; ++i)
            {
                cb_ports.Items.Add("COM" + i.ToString());
            }
        }

        public void UpdateOptions()
        {
            // Options must be assigned first. Selecting the stored port can raise
            // SelectedIndexChanged, which saves the same value back.
            cb_ports.Text = this.Options.Port;
        }

        public void SaveOptions()
        {
            Options.Port = cb_ports.Text;
        }

        /// <summary>
        /// Each selection is written into Options immediately, with no separate apply step.
        /// </summary>
        private void cb_ports_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SaveOptions();
        }

        private void bt_configureKeypads_Click(object sender, EventArgs e)
        {
            // Passes the same DeviceOptions instance, so the dialog sees the currently selected
            // port.
            SunVoteW52KeypadManagerForm sksf = new SunVoteW52KeypadManagerForm(Options);
            sksf.ShowDialog();
        }
    }
}
