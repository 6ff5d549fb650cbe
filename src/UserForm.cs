/*
 * Dialog that edits one user's name, group, address or password, weight and location. The
 * constructor stores the settings, copies the group list, deep-clones the user into m_userTemp and
 * calls Populate. Populate picks the visible fields from the authentication and vote modes and
 * fills them from the clone. Validate writes the control values straight into the User object
 * passed in, while Cancel writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
namespace TelnoRa
{
    public partial class UserForm : Form
    {
        public UserForm(EzPresentation presentation, AddressType addressType, VoteMode voteMode, String location, AuthenticationMode authenticationMode, List<Group> groups, User user)
        {
            InitializeComponent();
            SetLocalizedStrings();
            this.Presentation = presentation;
            this.User = user;
            this.m_authenticationMode = authenticationMode;
            this.m_addressType = addressType;
            this.m_location = location;
            this.m_voteMode = voteMode;
            // Copied so later changes to the caller's list do not alter the combo entries.
            this.m_listGroups = new List<Group>(groups);
            m_userTemp = (User)Utilities.DeepClone(this.User);
            Populate();
        }
        public void Populate()
        {
            // Address and password share one spot in the layout, so only one pair is shown:
            // password for DYNAMIC authentication, address otherwise.
            if (m_authenticationMode == AuthenticationMode.DYNAMIC)
            {
                la_address.Hide();
                st_address.Hide();
                la_password.Show();
                st_password.Show();
            }
            else
            {
                la_address.Show();
                st_address.Show();
                la_password.Hide();
                st_password.Hide();

            }
            // ANONYMOUS keeps the name visible but not editable.
            if (m_authenticationMode == AuthenticationMode.ANONYMOUS)
            {
                st_name.Enabled = false;
            }
            // Location fields are hidden by the designer and shown only for INTERNET voting.
            if (m_voteMode == VoteMode.INTERNET)
            {
                la_location.Show();
                st_location.Show();
            }
            st_name.Text = m_userTemp.Name;
            st_address.Text = m_userTemp.Address.Display();
            // The group is kept by name, and any typed name is accepted as well as the listed
            // ones.
            cb_groups.Text = m_userTemp.Group;
            for (int i = 0; i < m_listGroups.Count; i++)
            {
                cb_groups.Items.Add(m_listGroups[i].Name);
            }
            // The control's range is 0 to 10000, and assigning a value outside it throws
            // ArgumentOutOfRangeException.
            num_weight.Value = m_userTemp.Weight;
            st_password.Text = m_userTemp.Password;
            st_location.Text = m_userTemp.Address.Location;
        }
        /// <summary>
        /// Every field is written, including the hidden address or password, which then keeps the
        /// value Populate loaded.
        /// </summary>
        private void bt_validate_Click(object sender, EventArgs e)
        {
            this.User.Name = st_name.Text;
            this.User.Group = cb_groups.Text;
            // Location comes from the text box only in INTERNET mode; otherwise
            // Address.DEFAULT_LOCATION is used.
            this.User.Address = new Address(m_addressType, m_voteMode == VoteMode.INTERNET ? st_location.Text : Address.DEFAULT_LOCATION, st_address.Text);
            this.User.Weight = (int)num_weight.Value;
            this.User.Password = st_password.Text;
        }
        /// <summary>
        /// Clone used only to fill the controls; edits never go back into it.
        /// </summary>
        private User m_userTemp;
        private List<Group> m_listGroups;
        private AuthenticationMode m_authenticationMode;
        private AddressType m_addressType;
        private String m_location;
        private VoteMode m_voteMode;
        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("UserForm_Title");
            la_name.Text = Locale.GetString("UserForm_Name");
            la_group.Text = Locale.GetString("UserForm_Group");
            la_address.Text = Locale.GetString("UserForm_Address");
            la_password.Text = Locale.GetString("UserForm_Password");
            la_weight.Text = Locale.GetString("UserForm_Weight");
            la_location.Text = Locale.GetString("UserForm_Location");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }

        private EzPresentation m_presentation;
        private User m_user;
        public EzPresentation Presentation { get { return m_presentation; } set { m_presentation = value; } }
        public User User { get { return m_user; } set { m_user = value; } }
    }
}
