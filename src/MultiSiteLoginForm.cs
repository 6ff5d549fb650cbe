/*
 * Shows a dialog that asks for a session name and a password, with OK and Cancel results. Clicking
 * the OK button copies the typed text into Session and Password. The OK button is enabled only
 * while the session box is non-empty.
 */
using System;
using System.Windows.Forms;

namespace TelnoRa
{
    public partial class MultiSiteLoginForm : Form
    {
		private string m_session;
		private string m_password;

		public string Session
		{
			get { return(m_session); }
			set { m_session = value; }
		}
		public string Password
		{
			get { return(m_password); }
			set { m_password = value; }
		}

		void SetLocalizedStrings()
		{
			this.Text = Locale.GetString("MultiSiteLoginForm_Title");
			la_session.Text		= Locale.GetString("MultiSiteLoginForm_Session");
			la_password.Text	= Locale.GetString("MultiSiteLoginForm_Password");
			bt_validate.Text	= Locale.GetString("Validate");
			bt_cancel.Text		= Locale.GetString("Cancel");
		}

		public MultiSiteLoginForm()
        {
            InitializeComponent();

			SetLocalizedStrings();

			// MultiSite.s_servers needs at least one entry, because setting SelectedIndex to 0 on
			// an empty combo box throws.
			for (int i = 0; i < MultiSite.s_servers.Count; i++)
			{
				cb_server.Items.Add(MultiSite.s_servers[i]);
			}

			cb_server.SelectedIndex = 0;
		}

		private void bt_validate_Click(object sender, EventArgs e)
		{
			Session		= st_session.Text;
			Password	= st_password.Text;
		}

		public bool ValidateCredentials()
		{
			// Only the session length is checked, so an empty password still passes.
			return(st_session.Text.Length > 0);
		}

		private void st_session_TextChanged(object sender, EventArgs e)
		{
			bt_validate.Enabled = ValidateCredentials();
		}

		private void st_password_TextChanged(object sender, EventArgs e)
		{
			bt_validate.Enabled = ValidateCredentials();
		}
	}
}
