/*
 * Dialog that assigns SunVote keypad addresses one at a time. It opens a SunVoteBase with the
 * given device options when constructed and closes it when the form closes, so the base stays open
 * for the dialog's whole life. Each click sends the number in the box as an address, calls
 * Shutdown for that address, then advances the box for the next keypad.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
    public partial class SunVoteKeypadManagerForm : Form
    {
        SunVoteBase m_base;
        DeviceOptions _Options;
        private DeviceOptions Options { get => _Options; set => _Options = value; }

        public SunVoteKeypadManagerForm(DeviceOptions options)
        {
            InitializeComponent();
            SetLocalizedStrings();

            Options = options;
            num_address.Value = 1;

            m_base = new SunVoteBase(null, null, null, null);
            m_base.Open(Options);
        }

        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("SunVoteKeypadManagerForm_Title");
            bt_setAddress.Text = Locale.GetString("SunVoteKeypadManagerForm_SetAddress");
        }

        private void bt_setAddress_Click(object sender, EventArgs e)
        {
            // The address text is the box's decimal value, for example "5".
            Address address = new Address(AddressType.SUNVOTE, "", num_address.Value.ToString());
            m_base.SetAddress(address);
            m_base.Shutdown(address);
            // At the maximum of 10000, the box stays where it is.
            if (num_address.Value < num_address.Maximum)
                num_address.Value++;
        }

        private void SunVoteKeypadManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_base.Close();
        }
    }
}
