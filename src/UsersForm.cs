/*
 * A dialog that edits a working copy of a presentation's session: its users, authentication and
 * vote mode, location, base device type, device options and simulation flag. The constructor
 * copies the presentation's values into the m_*Temp fields and Populate fills the controls from
 * them; event handlers then change those fields. PopulateUsers draws m_listUsersTemp into
 * lv_users, UpdateUserList reads the rows back, and UpdateGroupList rebuilds group names after
 * either. Picking another session reloads every field through Settings.ReadUsers, and Validate
 * copies the fields onto the presentation and saves them with Settings.WriteUsers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace TelnoRa
{
    public class UsersForm : Form
    {
        #region Localisation

        /// <summary>
        /// Must run after InitializeComponent, because it writes into controls created there.
        /// Column indices 0 to 4 follow the designer's order of name, group, address, location and
        /// weight.
        /// </summary>
        private void SetLocalizedStrings()
        {
            Text = Locale.GetString("UsersForm_Title");
            la_session.Text = Locale.GetString("UsersForm_Session");
            la_voteMode.Text = Locale.GetString("UsersForm_VoteMode");
            la_location.Text = Locale.GetString("UsersForm_Location");
            la_authmode.Text = Locale.GetString("UsersForm_AuthenticationMode");
            bt_adduser.Text = Locale.GetString("UsersForm_AddUser");
            bt_addserie.Text = Locale.GetString("UsersForm_AddSerie");
            bt_remove.Text = Locale.GetString("UsersForm_RemoveUser");
            bt_removeall.Text = Locale.GetString("UsersForm_RemoveAllUsers");
            bt_import.Text = Locale.GetString("UsersForm_Import");
            la_baseType.Text = Locale.GetString("UsersForm_BaseModel");
            gr_baseOptions.Text = Locale.GetString("UsersForm_BaseOptions");
            ch_simulate.Text = Locale.GetString("UsersForm_Simulate");
            tab_users.Text = Locale.GetString("UsersForm_UsersConfiguration");
            tab_base.Text = Locale.GetString("UsersForm_BaseConfiguration");
            lv_users.Columns[0].Text = Locale.GetString("UsersForm_Name");
            lv_users.Columns[1].Text = Locale.GetString("UsersForm_Group");
            lv_users.Columns[2].Text = Locale.GetString("UsersForm_Address");
            lv_users.Columns[3].Text = Locale.GetString("UsersForm_Location2");
            lv_users.Columns[4].Text = Locale.GetString("UsersForm_Weight");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }

        #endregion

        /// <summary>
        /// Working user list whose order matches the rows of lv_users, because PopulateUsers adds
        /// one row per user in list order; lv_users_DoubleClick depends on that to write back by
        /// row index.
        /// </summary>
        private List<User> m_listUsersTemp;
        /// <summary>
        /// Distinct group names taken from m_listUsersTemp by UpdateGroupList, handed to UserForm
        /// and UserRange as choices.
        /// </summary>
        private List<Group> m_listGroups;
        private AuthenticationMode m_authenticationModeTemp;
        private VoteMode m_voteModeTemp;
        private bool m_simulatedTemp;
        private string m_serialNumberTemp;
        /// <summary>
        /// Not read from the presentation; UpdateAddressType derives it from the device type, and
        /// every address built in this form uses it.
        /// </summary>
        private AddressType m_addressTypeTemp;
        private DeviceType m_deviceTypeTemp;
        private DeviceOptions m_deviceOptionsTemp;
        private string m_locationTemp;
        private string m_sessionNameTemp;
        private Label la_session;
        private ComboBox cb_sessions;
        private ComboBox cb_authmodes;
        private Label la_authmode;
        private EzPresentation m_presentation;
        private ListView lv_users;
        private Button bt_cancel;
        private Button bt_validate;
        private Button bt_adduser;
        private Button bt_remove;
        private ColumnHeader column_name;
        private ColumnHeader column_group;
        private ColumnHeader column_id;
        private Button bt_removeall;
        private Button bt_addserie;
        private ColumnHeader column_weight;
        private Label la_location;
        private TextBox st_location;
        private ComboBox cb_voteMode;
        private Label la_voteMode;
        private TabControl tabctrl;
        private TabPage tab_users;
        private TabPage tab_base;
        private GroupBox gr_baseOptions;
        private CheckBox ch_simulate;
        private ComboBox cb_baseType;
        private Label la_baseType;
        private Button bt_newSession;
        private Button bt_deleteSession;
        private Panel panel_deviceOptions;
        private ColumnHeader column_location;
        private Button bt_import;
        private TextBox str_serialNumber;
        private Label txt_serialNumber;

        /// <summary>
        /// The presentation whose settings are loaded in the constructor and overwritten in
        /// bt_validate_Click.
        /// </summary>
        public EzPresentation Presentation
        {
            set { m_presentation = value; }
            get { return m_presentation; }
        }

        /// <summary>
        /// The order matters: controls must exist before they are localized, and every temp field
        /// plus the address type must be set before Populate reads them.
        /// </summary>
        public UsersForm(EzPresentation presentation)
        {
            InitializeComponent();

            SetLocalizedStrings();

            Presentation = presentation;

            m_authenticationModeTemp = Presentation.AuthenticationMode;
            m_voteModeTemp = Presentation.VoteMode;
            m_locationTemp = Presentation.Location;
            m_sessionNameTemp = Presentation.SessionName;
            // A new list, so adding or removing users here leaves the presentation's own list
            // unchanged until Validate.
            m_listUsersTemp = new List<User>(Presentation.GetAvailableUsers());

            m_deviceTypeTemp = Presentation.DeviceType;
            m_deviceOptionsTemp = Presentation.DeviceOptions;
            m_simulatedTemp = Presentation.Simulated;
            m_serialNumberTemp = Presentation.SerialNumber;

            UpdateAddressType(m_deviceTypeTemp);
            UpdateDeviceOptions(m_deviceTypeTemp);

            Populate();
        }

        /// <summary>
        /// Maps each device type to the matching address type; TELNORA and any value not listed
        /// both give AddressType.TELNORA.
        /// </summary>
        private void UpdateAddressType(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.SUNVOTE:
                    m_addressTypeTemp = AddressType.SUNVOTE;
                    break;
                case DeviceType.SUNVOTEW52:
                    m_addressTypeTemp = AddressType.SUNVOTEW52;
                    break;
                case DeviceType.TCP:
                    m_addressTypeTemp = AddressType.TCP;
                    break;
                case DeviceType.HM6000:
                    m_addressTypeTemp = AddressType.HM6000;
                    break;
                case DeviceType.TELNORA:
                default:
                    m_addressTypeTemp = AddressType.TELNORA;
                    break;
            }
        }

        /// <summary>
        /// Swaps the options editor inside panel_deviceOptions. At most one child is kept there, so
        /// removing and disposing Controls[0] clears the old one first.
        /// </summary>
        private void UpdateDeviceOptions(DeviceType deviceType)
        {
            Control ctrl = null;
            if (panel_deviceOptions.Controls.Count > 0)
            {
                ctrl = panel_deviceOptions.Controls[0];
                panel_deviceOptions.Controls.Remove(ctrl);
                ctrl.Dispose();
                ctrl = null;
            }

            // Only TELNORA, SUNVOTE and SUNVOTEW52 have an editor; for HM6000, TCP or anything
            // else the panel stays empty. Each editor is given m_deviceOptionsTemp before
            // UpdateOptions is called.
            switch (deviceType)
            {
                case DeviceType.SUNVOTEW52:
                    ctrl = new SunVoteW52OptionsControl();
                    ((SunVoteW52OptionsControl)ctrl).Options = m_deviceOptionsTemp;
                    ((SunVoteW52OptionsControl)ctrl).UpdateOptions();
                    break;
                case DeviceType.SUNVOTE:
                    ctrl = new SunVoteOptionsControl();
                    ((SunVoteOptionsControl)ctrl).Options = m_deviceOptionsTemp;
                    ((SunVoteOptionsControl)ctrl).UpdateOptions();
                    break;
                case DeviceType.TELNORA:
                    ctrl = new TelnoRaOptionsControl();
                    ((TelnoRaOptionsControl)ctrl).Options = m_deviceOptionsTemp;
                    ((TelnoRaOptionsControl)ctrl).UpdateOptions();
                    break;
                default:
                    break;
            }

            if (ctrl != null)
            {
                ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                panel_deviceOptions.Controls.Add(ctrl);
                ctrl.Parent = panel_deviceOptions;
                ctrl.Size = panel_deviceOptions.ClientSize;
                // Docking with Fill keeps the editor sized to the panel when the form is resized.
                ctrl.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Collects the distinct non-empty group names in order of first appearance. Example: users
        /// with groups "A", "", "B", "A" give the groups A and B.
        /// </summary>
        private void UpdateGroupList()
        {
            m_listGroups = new List<Group>();
            foreach (User user in m_listUsersTemp)
            {
                if (user.Group != "" && m_listGroups.Find(g => g.Name == user.Group) == null)
                {
                    Group group = new Group();
                    group.Name = user.Group;
                    m_listGroups.Add(group);
                }
            }
        }

        /// <summary>
        /// PopulateVoteModes must come before PopulateLocation, which reads
        /// cb_voteMode.SelectedIndex; PopulateLocation also calls PopulateUsers, so the rows are
        /// drawn twice. Setting SelectedIndex on the combos can also trigger their
        /// SelectedIndexChanged handlers.
        /// </summary>
        private void Populate()
        {
            PopulateSessionNames();
            PopulateAuthentication();
            PopulateVoteModes();
            PopulateLocation();
            PopulateUsers();
            UpdateGroupList();
            PopulateBase();
        }

        /// <summary>
        /// Item 0 is local and item 1 internet. Any other mode leaves the combo with no selection
        /// after Clear, so PopulateLocation then changes nothing.
        /// </summary>
        private void PopulateVoteModes()
        {
            cb_voteMode.Items.Clear();
            cb_voteMode.Items.Add(Locale.GetString("VoteMode_Local"));
            cb_voteMode.Items.Add(Locale.GetString("VoteMode_Internet"));
            switch (m_voteModeTemp)
            {
                case VoteMode.LOCAL:
                    cb_voteMode.SelectedIndex = 0;
                    break;
                case VoteMode.INTERNET:
                    cb_voteMode.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// Local mode hides the location editor and forces DEFAULT_LOCATION; internet mode shows it
        /// and keeps the current location. In both cases m_voteModeTemp is set from the combo.
        /// Writing st_location.Text fires st_location_TextChanged, which stores the same value
        /// back.
        /// </summary>
        private void PopulateLocation()
        {
            if (cb_voteMode.SelectedIndex == 0)
            {
                la_location.Hide();
                st_location.Hide();
                m_locationTemp = Address.DEFAULT_LOCATION;
                m_voteModeTemp = VoteMode.LOCAL;
            }
            else if (cb_voteMode.SelectedIndex == 1)
            {
                la_location.Show();
                st_location.Show();
                m_voteModeTemp = VoteMode.INTERNET;
            }
            st_location.Text = m_locationTemp;
            PopulateUsers();
        }

        /// <summary>
        /// The combo is editable, so its text can be a name that has no saved file. Setting it to
        /// m_sessionNameTemp cannot trigger a reload, because cb_sessions_SelectedIndexChanged
        /// ignores text equal to that field.
        /// </summary>
        private void PopulateSessionNames()
        {
            List<string> list = Utilities.GetUsersSessions();

            cb_sessions.Items.Clear();
            foreach (string name in list)
                cb_sessions.Items.Add(name);
            cb_sessions.Text = m_sessionNameTemp;
        }

        private void PopulateAuthentication()
        {
            cb_authmodes.Items.Clear();
            cb_authmodes.Items.Add(Locale.GetString("Authentication_Anonymous"));
            cb_authmodes.Items.Add(Locale.GetString("Authentication_Static"));
            // Depends on the enum's numeric value matching the item order: anonymous is at 0 and
            // static at 1.
            cb_authmodes.SelectedIndex = (int)m_authenticationModeTemp;
        }

        /// <summary>
        /// The location column is hidden by giving it zero width in local mode. Each row's Tag
        /// keeps its User, and the subitem order written here is the order UpdateUserList reads
        /// back.
        /// </summary>
        private void PopulateUsers()
        {
            lv_users.Items.Clear();

            if (m_voteModeTemp == VoteMode.INTERNET)
            {
                lv_users.Columns[3].Width = 64;
            }
            else
            {
                lv_users.Columns[3].Width = 0;
            }

            for (int i = 0; i < m_listUsersTemp.Count; i++)
            {
                User user = m_listUsersTemp[i];
                ListViewItem item = new ListViewItem(user.Name);
                item.SubItems.Add(user.Group);
                item.SubItems.Add(user.Address.Display());
                item.SubItems.Add(user.Address.Location);
                item.SubItems.Add(user.Weight.ToString());
                item.Tag = user;
                lv_users.Items.Add(item);
            }
        }

        private void PopulateBase()
        {
            cb_baseType.Items.Clear();
            cb_baseType.Items.Add(Locale.GetString("BaseType_TelnoRa"));
            cb_baseType.Items.Add(Locale.GetString("BaseType_SunVote"));
            cb_baseType.Items.Add(Locale.GetString("BaseType_SunVoteW52"));

            // HM6000 and TCP have no item in the combo above, so nothing is selected for them.
            switch (m_deviceTypeTemp)
            {
                case DeviceType.TELNORA:
                    cb_baseType.SelectedIndex = 0;
                    break;
                case DeviceType.SUNVOTEW52:
                    cb_baseType.SelectedIndex = 2;
                    break;
                case DeviceType.SUNVOTE:
                    cb_baseType.SelectedIndex = 1;
                    break;
                case DeviceType.HM6000:
                    cb_baseType.SelectedIndex = -1;
                    break;
                case DeviceType.TCP:
                    cb_baseType.SelectedIndex = -1;
                    break;
            }

            // The serial number box is created hidden, but it still shows the stored value.
            ch_simulate.Checked = m_simulatedTemp;
            str_serialNumber.Text = m_serialNumberTemp;
        }

        /// <summary>
        /// Reverse of PopulateUsers: each row's Tag user gets the cell texts back, and its address
        /// is rebuilt with the current m_addressTypeTemp, so a changed base type reaches existing
        /// users here. A weight cell that is not an integer makes Convert.ToInt32 throw.
        /// </summary>
        private void UpdateUserList()
        {
            m_listUsersTemp.Clear();
            for (int i = 0; i < lv_users.Items.Count; i++)
            {
                User user = (User)lv_users.Items[i].Tag;
                user.Name = lv_users.Items[i].Text;
                user.Group = lv_users.Items[i].SubItems[1].Text;
                user.Address = new Address(m_addressTypeTemp, lv_users.Items[i].SubItems[3].Text, lv_users.Items[i].SubItems[2].Text);
                user.Weight = Convert.ToInt32(lv_users.Items[i].SubItems[4].Text);

                m_listUsersTemp.Add(user);
            }

            UpdateGroupList();
        }

        /// <summary>
        /// Acts only when the text differs from the loaded session. When Settings.ReadUsers returns
        /// true its out arguments overwrite every temp field and the controls are refreshed. When
        /// it returns false nothing is redrawn, but the new name is still recorded.
        /// </summary>
        private void cb_sessions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_sessions.Text != m_sessionNameTemp)
            {
                if (Settings.ReadUsers(cb_sessions.Text, out m_listUsersTemp, out m_authenticationModeTemp, out m_voteModeTemp, out m_locationTemp, out m_deviceTypeTemp, out m_deviceOptionsTemp, out m_simulatedTemp, out m_serialNumberTemp))
                {
                    // The address type and options editor follow the new device type only through
                    // cb_baseType_SelectedIndexChanged, which runs when PopulateBase changes the
                    // combo's index.
                    PopulateBase();
                    PopulateAuthentication();
                    PopulateVoteModes();
                    PopulateLocation();
                    PopulateUsers();
                    UpdateGroupList();
                }
                m_sessionNameTemp = cb_sessions.Text;
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK, so the dialog closes after this handler.
        /// </summary>
        private void bt_validate_Click(object sender, EventArgs e)
        {
            Presentation.SessionName = cb_sessions.Text;
            Presentation.AuthenticationMode = m_authenticationModeTemp;
            // With no selected vote mode the presentation keeps its previous mode.
            switch (cb_voteMode.SelectedIndex)
            {
                case 0:
                    Presentation.VoteMode = VoteMode.LOCAL;
                    break;
                case 1:
                    Presentation.VoteMode = VoteMode.INTERNET;
                    break;
            }
            Presentation.Location = m_locationTemp;
            // Syncs the list from the rows before it is copied, so the users saved match what is
            // displayed.
            UpdateUserList();
            Presentation.Users = new List<User>(m_listUsersTemp);
            Presentation.DeviceType = m_deviceTypeTemp;
            Presentation.DeviceOptions = m_deviceOptionsTemp;
            // Read from the checkbox, not from m_simulatedTemp, and SerialNumber is not assigned,
            // so the presentation's own value is what gets saved.
            Presentation.Simulated = ch_simulate.Checked;
            Settings.WriteUsers(Presentation.SessionName, Presentation.AuthenticationMode, Presentation.VoteMode, Presentation.Location, Presentation.DeviceType, Presentation.DeviceOptions, Presentation.Simulated, Presentation.SerialNumber, Presentation.GetAvailableUsers());
        }

        /// <summary>
        /// Resyncs m_listUsersTemp when an in-place name edit of a row ends.
        /// </summary>
        private void lv_users_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            UpdateUserList();
        }

        /// <summary>
        /// Seeds the new user from a deep clone of the last row with its address advanced by one;
        /// with no rows it starts from a fresh address for the current type and location.
        /// </summary>
        private void bt_adduser_Click(object sender, EventArgs e)
        {
            User user;
            if (lv_users.Items.Count > 0)
            {
                user = (User)Utilities.DeepClone(lv_users.Items[lv_users.Items.Count - 1].Tag);
                user.Address++;
            }
            else { 
                user = new User();
                user.Address = new Address(m_addressTypeTemp, m_locationTemp);
            }
            // Default name is a localized prefix plus the count plus one; with 3 users it ends in
            // " 4".
            user.Name = (m_authenticationModeTemp == AuthenticationMode.ANONYMOUS ? Locale.GetString("User_Anonymous") : Locale.GetString("User_Unnamed")) + " " + (m_listUsersTemp.Count + 1).ToString();
            if (m_authenticationModeTemp == AuthenticationMode.DYNAMIC)
            {
                user.Address.Invalidate();
            }

            UserForm form = new UserForm(Presentation, m_addressTypeTemp, m_voteModeTemp, m_locationTemp, m_authenticationModeTemp, m_listGroups, user);
            // Cancelling the dialog leaves the list unchanged; on OK a deep clone of the edited
            // user is appended and the view and groups are refreshed.
            if (form.ShowDialog() == DialogResult.OK)
            {
                user.Id = User.UniqueID();
                m_listUsersTemp.Add((User)Utilities.DeepClone(form.User));
                PopulateUsers();
                UpdateGroupList();
            }
        }

        /// <summary>
        /// Builds the first address for the series from a Clone of the last row's address advanced
        /// by one, or from a fresh address when the list is empty, and lets UserRange produce the
        /// users.
        /// </summary>
        private void bt_addserie_Click(object sender, EventArgs e)
        {
            Address address;
            User user;
            if (lv_users.Items.Count > 0)
            {
                user = (User)lv_users.Items[lv_users.Items.Count - 1].Tag;
                address = (Address)user.Address.Clone();
                address++;
            }
            else
            {
                address = new Address(m_addressTypeTemp, m_locationTemp);
            }

            UserRange form = new UserRange(Presentation, m_addressTypeTemp, m_voteModeTemp, m_locationTemp, m_authenticationModeTemp, address, m_listGroups);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Each returned user gets an id from User.UniqueID and is stored as a deep clone,
                // appended after the existing users.
                foreach (User eachUser in form.Users)
                {
                    eachUser.Id = User.UniqueID();
                    m_listUsersTemp.Add((User)Utilities.DeepClone(eachUser));
                }
                PopulateUsers();
                UpdateGroupList();
            }
        }

        /// <summary>
        /// After removal the selection moves to the same row index, or to the last row if that
        /// index is gone. Example: removing row 4 of 5 leaves 4 rows and selects row 3. The
        /// designer sets MultiSelect to false, so at most one row is selected.
        /// </summary>
        private void bt_remove_Click(object sender, EventArgs e)
        {
            if (lv_users.SelectedItems.Count > 0)
            {
                int index = lv_users.SelectedItems[0].Index;
                for (int i = 0; i < lv_users.SelectedItems.Count; i++)
                {
                    lv_users.SelectedItems[i].Remove();
                }
                if (lv_users.Items.Count > 0)
                {
                    int newSelIndex = index < lv_users.Items.Count ? index : lv_users.Items.Count - 1;
                    lv_users.Focus();
                    lv_users.Items[newSelIndex].Selected = true;
                }
                UpdateUserList();
            }
        }

        /// <summary>
        /// User.ResetID is called, the view is emptied, and UpdateUserList then clears
        /// m_listUsersTemp and the groups from the empty view.
        /// </summary>
        private void bt_removeall_Click(object sender, EventArgs e)
        {
            User.ResetID();
            lv_users.Items.Clear();
            UpdateUserList();
        }

        /// <summary>
        /// UserForm edits the row's User; on OK a deep clone replaces the list entry at the row's
        /// index, which relies on rows and list being in the same order.
        /// </summary>
        private void lv_users_DoubleClick(object sender, EventArgs e)
        {
            if (lv_users.SelectedItems.Count > 0)
            {
                User user = (User)lv_users.SelectedItems[0].Tag;
                UserForm form = new UserForm(Presentation, m_addressTypeTemp, m_voteModeTemp, m_locationTemp, m_authenticationModeTemp, m_listGroups, user);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    m_listUsersTemp[lv_users.SelectedItems[0].Index] = (User)Utilities.DeepClone(form.User);
                    PopulateUsers();
                    UpdateGroupList();
                }
            }
        }

        /// <summary>
        /// Index 2 maps to DYNAMIC and relabels the address column as password; indices 0 and 1
        /// keep the address caption.
        /// </summary>
        private void cb_authmodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cb_authmodes.SelectedIndex)
            {
                case 0:
                    m_authenticationModeTemp = AuthenticationMode.ANONYMOUS;
                    lv_users.Columns[2].Text = Locale.GetString("UsersForm_Address");
                    break;
                case 1:
                    m_authenticationModeTemp = AuthenticationMode.STATIC;
                    lv_users.Columns[2].Text = Locale.GetString("UsersForm_Address");
                    break;
                case 2:
                    m_authenticationModeTemp = AuthenticationMode.DYNAMIC;
                    lv_users.Columns[2].Text = Locale.GetString("UsersForm_Password");
                    break;
            }
        }

        /// <summary>
        /// Reapplies location visibility and redraws the rows, which also shows or hides the
        /// location column.
        /// </summary>
        private void cb_voteMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateLocation();
        }

        /// <summary>
        /// Keeps m_locationTemp in step with the box, including when PopulateLocation sets the
        /// text.
        /// </summary>
        private void st_location_TextChanged(object sender, EventArgs e)
        {
            m_locationTemp = st_location.Text;
        }

        /// <summary>
        /// Maps the combo index to a device type, then rebuilds the options editor and the address
        /// type. Existing users keep their addresses until UpdateUserList rebuilds them with the
        /// new type.
        /// </summary>
        private void cb_baseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cb_baseType.SelectedIndex)
            {
                case 0:
                    m_deviceTypeTemp = DeviceType.TELNORA;
                    break;
                case 1:
                    m_deviceTypeTemp = DeviceType.SUNVOTE;
                    break;
                case 2:
                    m_deviceTypeTemp = DeviceType.SUNVOTEW52;
                    break;
                case 3:
                    m_deviceTypeTemp = DeviceType.HM6000;
                    break;
                case 4:
                    m_deviceTypeTemp = DeviceType.TCP;
                    break;
            }
            UpdateDeviceOptions(m_deviceTypeTemp);
            UpdateAddressType(m_deviceTypeTemp);
        }

        /// <summary>
        /// Resets the user ids, names the session with the localized default and empties the users;
        /// nothing is written until Validate.
        /// </summary>
        private void bt_newSession_Click(object sender, EventArgs e)
        {
            User.ResetID();
            cb_sessions.Text = Locale.GetString("Users_Unnamed_Session");
            lv_users.Items.Clear();
            UpdateUserList();
        }

        /// <summary>
        /// Deletes the file for the session named in the combo (File.Delete does nothing when the
        /// file is absent), then repopulates every control from the current temp fields. Selecting
        /// the first remaining session loads it when its name differs from m_sessionNameTemp.
        /// </summary>
        private void bt_deleteSession_Click(object sender, EventArgs e)
        {
            User.ResetID();
            File.Delete(Utilities.GetUsersFilename(cb_sessions.Text));
            Populate();
            if (cb_sessions.Items.Count > 0)
            {
                cb_sessions.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Appends users read from a text file with one user per line as name;address;group;weight.
        /// A row with an empty name is skipped; a missing group becomes empty and a missing weight
        /// becomes 1.
        /// </summary>
        private void bt_import_Click(object sender, EventArgs e)
        {
            FileDialog dlg = new OpenFileDialog();
            dlg.Title = Locale.GetString("UsersForm_Import");
            dlg.Filter = "CSV Files (*.csv)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string filename = dlg.FileName;
                try
                {
                    // Open the text file using a stream reader.
                    Encoding ansi = Encoding.GetEncoding(1252 /* Code Page de l'ANSI, peut varier suivant les machines*/);
                    FileStream fileStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    System.IO.StreamReader sr = new StreamReader(fileStream, ansi);
                    string fileContent = sr.ReadToEnd();
                    // Splitting on CR and on LF gives an empty string between the two characters
                    // of each CRLF pair, which the row != "" test skips.
                    string[] rows = fileContent.Split(new char[] { '\r', '\n' });
                    // Starts from a fresh address and advances only when a row has no address of
                    // its own. Example: rows "Ann", "Bob;X", "Cid" give Ann this address and Cid
                    // the next one.
                    Address addr = new Address(m_addressTypeTemp, m_locationTemp);
                    int defaultWeight = 1;
                    string defaultGroup = "";
                    for (int i = 0; i < rows.Length; i++)
                    {
                        string row = rows[i];
                        string[] fields = row.Split(';');
                        User tmpUser = new User();
                        if (row != "" && fields.Length > 0)
                        {
                            if (fields[0].Length > 0)
                            {
                                tmpUser.Name = Encoding.Default.GetString(Encoding.Convert(ansi, Encoding.Default, ansi.GetBytes(fields[0])));
                                // An empty address field falls back to the generated address.
                                if (fields.Length > 1 && fields[1].Length > 0)
                                {
                                    // Address.Read parses the address text of the second field,
                                    // and the user stores a Clone of the result.
                                    Address tmpAddr = Address.Read(fields[1]);
                                    tmpUser.Address = (Address)tmpAddr.Clone();
                                }
                                else
                                {
                                    tmpUser.Address = (Address)addr.Clone();
                                    addr++;
                                }
                                if (fields.Length > 2)
                                {
                                    tmpUser.Group = fields[2];
                                }
                                else
                                {
                                    tmpUser.Group = defaultGroup;
                                }
                                if (fields.Length > 3)
                                {
                                    // A non-numeric weight throws, and the catch then drops the
                                    // rest of the import and says so.
                                    tmpUser.Weight = Convert.ToInt32(fields[3]);
                                }
                                else
                                {
                                    tmpUser.Weight = defaultWeight;
                                }
                                // Every imported user gets a new id before it is appended after
                                // the users already in the list.
                                tmpUser.Id = User.UniqueID();
                                m_listUsersTemp.Add(tmpUser);
                            }
                        }
                    }
                    // Users added before a failure remain in m_listUsersTemp; the catch shows them
                    // too.
                    PopulateUsers();
                    UpdateGroupList();
                    // Closing the reader also closes fileStream.
                    sr.Close();
                }
                catch (Exception ex)
                {
                    PopulateUsers();
                    UpdateGroupList();
                    MessageBox.Show(ex.Message, "TelnoRa");
                }
            }
        }

        /// <summary>
        /// Shows the path of each dropped file in a message box; nothing is imported.
        /// </summary>
        private void lv_users_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string tmp in files)
            {
                MessageBox.Show(tmp);
            }
        }

        /// <summary>
        /// Accepts only file drops; any other data leaves the effect at its default, so no drop
        /// happens.
        /// </summary>
        private void lv_users_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Designer layout and event wiring. The column order set here fixes the subitem indices
        /// that SetLocalizedStrings, PopulateUsers and UpdateUserList use. lv_users allows editing
        /// of the name label and a single selection, and the serial number label and box start
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.la_session = new System.Windows.Forms.Label();
            this.cb_sessions = new System.Windows.Forms.ComboBox();
            this.cb_authmodes = new System.Windows.Forms.ComboBox();
            this.la_authmode = new System.Windows.Forms.Label();
            this.lv_users = new System.Windows.Forms.ListView();
            this.column_name = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.column_group = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.column_id = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.column_location = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.column_weight = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.bt_adduser = new System.Windows.Forms.Button();
            this.bt_remove = new System.Windows.Forms.Button();
            this.bt_removeall = new System.Windows.Forms.Button();
            this.bt_addserie = new System.Windows.Forms.Button();
            this.la_location = new System.Windows.Forms.Label();
            this.st_location = new System.Windows.Forms.TextBox();
            this.cb_voteMode = new System.Windows.Forms.ComboBox();
            this.la_voteMode = new System.Windows.Forms.Label();
            this.tabctrl = new TabControl();
            this.tab_users = new System.Windows.Forms.TabPage();
            this.bt_import = new System.Windows.Forms.Button();
            this.bt_deleteSession = new System.Windows.Forms.Button();
            this.bt_newSession = new System.Windows.Forms.Button();
            this.tab_base = new System.Windows.Forms.TabPage();
            this.gr_baseOptions = new System.Windows.Forms.GroupBox();
            this.panel_deviceOptions = new System.Windows.Forms.Panel();
            this.ch_simulate = new System.Windows.Forms.CheckBox();
            this.cb_baseType = new System.Windows.Forms.ComboBox();
            this.la_baseType = new System.Windows.Forms.Label();
            this.txt_serialNumber = new System.Windows.Forms.Label();
            this.str_serialNumber = new System.Windows.Forms.TextBox();
            this.tabctrl.SuspendLayout();
            this.tab_users.SuspendLayout();
            this.tab_base.SuspendLayout();
            this.gr_baseOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // la_session
            // 
            this.la_session.AutoSize = true;
            this.la_session.Location = new System.Drawing.Point(13, 20);
            this.la_session.Name = "la_session";
            this.la_session.Size = new System.Drawing.Size(78, 13);
            this.la_session.TabIndex = 0;
            this.la_session.Text = "Session Name:";
            // 
            // cb_sessions
            // 
            this.cb_sessions.FormattingEnabled = true;
            this.cb_sessions.Location = new System.Drawing.Point(142, 17);
            this.cb_sessions.Name = "cb_sessions";
            this.cb_sessions.Size = new System.Drawing.Size(170, 21);
            this.cb_sessions.TabIndex = 1;
            this.cb_sessions.SelectedIndexChanged += new System.EventHandler(this.cb_sessions_SelectedIndexChanged);
            // 
            // cb_authmodes
            // 
            this.cb_authmodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_authmodes.FormattingEnabled = true;
            this.cb_authmodes.Location = new System.Drawing.Point(142, 52);
            this.cb_authmodes.Name = "cb_authmodes";
            this.cb_authmodes.Size = new System.Drawing.Size(242, 21);
            this.cb_authmodes.TabIndex = 3;
            this.cb_authmodes.SelectedIndexChanged += new System.EventHandler(this.cb_authmodes_SelectedIndexChanged);
            // 
            // la_authmode
            // 
            this.la_authmode.AutoSize = true;
            this.la_authmode.Location = new System.Drawing.Point(13, 55);
            this.la_authmode.Name = "la_authmode";
            this.la_authmode.Size = new System.Drawing.Size(108, 13);
            this.la_authmode.TabIndex = 2;
            this.la_authmode.Text = "Authentication Mode:";
            // 
            // lv_users
            // 
            this.lv_users.AllowDrop = true;
            this.lv_users.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_users.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.column_name,
            this.column_group,
            this.column_id,
            this.column_location,
            this.column_weight});
            this.lv_users.FullRowSelect = true;
            this.lv_users.GridLines = true;
            this.lv_users.LabelEdit = true;
            this.lv_users.Location = new System.Drawing.Point(16, 91);
            this.lv_users.MultiSelect = false;
            this.lv_users.Name = "lv_users";
            this.lv_users.Size = new System.Drawing.Size(492, 247);
            this.lv_users.TabIndex = 8;
            this.lv_users.UseCompatibleStateImageBehavior = false;
            this.lv_users.View = System.Windows.Forms.View.Details;
            this.lv_users.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lv_users_AfterLabelEdit);
            this.lv_users.DragDrop += new System.Windows.Forms.DragEventHandler(this.lv_users_DragDrop);
            this.lv_users.DragEnter += new System.Windows.Forms.DragEventHandler(this.lv_users_DragEnter);
            this.lv_users.DoubleClick += new System.EventHandler(this.lv_users_DoubleClick);
            // 
            // column_name
            // 
            this.column_name.Text = "Name";
            this.column_name.Width = 180;
            // 
            // column_group
            // 
            this.column_group.Text = "Group";
            // 
            // column_id
            // 
            this.column_id.Text = "Id";
            this.column_id.Width = 64;
            // 
            // column_location
            // 
            this.column_location.Text = "Location";
            this.column_location.Width = 64;
            // 
            // column_weight
            // 
            this.column_weight.Text = "Weight";
            this.column_weight.Width = 64;
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(580, 399);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 12;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 399);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 11;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // bt_adduser
            // 
            this.bt_adduser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_adduser.Location = new System.Drawing.Point(524, 91);
            this.bt_adduser.Name = "bt_adduser";
            this.bt_adduser.Size = new System.Drawing.Size(98, 23);
            this.bt_adduser.TabIndex = 13;
            this.bt_adduser.Text = "Add";
            this.bt_adduser.UseVisualStyleBackColor = true;
            this.bt_adduser.Click += new System.EventHandler(this.bt_adduser_Click);
            // 
            // bt_remove
            // 
            this.bt_remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_remove.Location = new System.Drawing.Point(524, 149);
            this.bt_remove.Name = "bt_remove";
            this.bt_remove.Size = new System.Drawing.Size(98, 23);
            this.bt_remove.TabIndex = 14;
            this.bt_remove.Text = "Remove";
            this.bt_remove.UseVisualStyleBackColor = true;
            this.bt_remove.Click += new System.EventHandler(this.bt_remove_Click);
            // 
            // bt_removeall
            // 
            this.bt_removeall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_removeall.Location = new System.Drawing.Point(524, 178);
            this.bt_removeall.Name = "bt_removeall";
            this.bt_removeall.Size = new System.Drawing.Size(98, 23);
            this.bt_removeall.TabIndex = 15;
            this.bt_removeall.Text = "Clear";
            this.bt_removeall.UseVisualStyleBackColor = true;
            this.bt_removeall.Click += new System.EventHandler(this.bt_removeall_Click);
            // 
            // bt_addserie
            // 
            this.bt_addserie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_addserie.Location = new System.Drawing.Point(524, 120);
            this.bt_addserie.Name = "bt_addserie";
            this.bt_addserie.Size = new System.Drawing.Size(98, 23);
            this.bt_addserie.TabIndex = 16;
            this.bt_addserie.Text = "Add a Serie";
            this.bt_addserie.UseVisualStyleBackColor = true;
            this.bt_addserie.Click += new System.EventHandler(this.bt_addserie_Click);
            // 
            // la_location
            // 
            this.la_location.AutoSize = true;
            this.la_location.Location = new System.Drawing.Point(399, 56);
            this.la_location.Name = "la_location";
            this.la_location.Size = new System.Drawing.Size(51, 13);
            this.la_location.TabIndex = 17;
            this.la_location.Text = "Location:";
            // 
            // st_location
            // 
            this.st_location.Location = new System.Drawing.Point(482, 53);
            this.st_location.Name = "st_location";
            this.st_location.Size = new System.Drawing.Size(140, 20);
            this.st_location.TabIndex = 18;
            this.st_location.TextChanged += new System.EventHandler(this.st_location_TextChanged);
            // 
            // cb_voteMode
            // 
            this.cb_voteMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_voteMode.FormattingEnabled = true;
            this.cb_voteMode.Location = new System.Drawing.Point(482, 17);
            this.cb_voteMode.Name = "cb_voteMode";
            this.cb_voteMode.Size = new System.Drawing.Size(140, 21);
            this.cb_voteMode.TabIndex = 19;
            this.cb_voteMode.SelectedIndexChanged += new System.EventHandler(this.cb_voteMode_SelectedIndexChanged);
            // 
            // la_voteMode
            // 
            this.la_voteMode.AutoSize = true;
            this.la_voteMode.Location = new System.Drawing.Point(399, 20);
            this.la_voteMode.Name = "la_voteMode";
            this.la_voteMode.Size = new System.Drawing.Size(37, 13);
            this.la_voteMode.TabIndex = 20;
            this.la_voteMode.Text = "Mode:";
            // 
            // tabctrl
            // 
            this.tabctrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabctrl.Controls.Add(this.tab_users);
            this.tabctrl.Controls.Add(this.tab_base);
            this.tabctrl.Location = new System.Drawing.Point(12, 12);
            this.tabctrl.Name = "tabctrl";
            this.tabctrl.SelectedIndex = 0;
            this.tabctrl.Size = new System.Drawing.Size(643, 381);
            this.tabctrl.TabIndex = 21;
            // 
            // tab_users
            // 
            this.tab_users.BackColor = System.Drawing.SystemColors.Control;
            this.tab_users.Controls.Add(this.bt_import);
            this.tab_users.Controls.Add(this.bt_deleteSession);
            this.tab_users.Controls.Add(this.bt_newSession);
            this.tab_users.Controls.Add(this.lv_users);
            this.tab_users.Controls.Add(this.la_voteMode);
            this.tab_users.Controls.Add(this.la_session);
            this.tab_users.Controls.Add(this.cb_voteMode);
            this.tab_users.Controls.Add(this.cb_sessions);
            this.tab_users.Controls.Add(this.st_location);
            this.tab_users.Controls.Add(this.la_authmode);
            this.tab_users.Controls.Add(this.la_location);
            this.tab_users.Controls.Add(this.cb_authmodes);
            this.tab_users.Controls.Add(this.bt_addserie);
            this.tab_users.Controls.Add(this.bt_adduser);
            this.tab_users.Controls.Add(this.bt_removeall);
            this.tab_users.Controls.Add(this.bt_remove);
            this.tab_users.Location = new System.Drawing.Point(4, 22);
            this.tab_users.Name = "tab_users";
            this.tab_users.Padding = new System.Windows.Forms.Padding(3);
            this.tab_users.Size = new System.Drawing.Size(635, 355);
            this.tab_users.TabIndex = 0;
            this.tab_users.Text = "Users Configuration";
            // 
            // bt_import
            // 
            this.bt_import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_import.Location = new System.Drawing.Point(524, 228);
            this.bt_import.Name = "bt_import";
            this.bt_import.Size = new System.Drawing.Size(98, 23);
            this.bt_import.TabIndex = 23;
            this.bt_import.Text = "Import";
            this.bt_import.UseVisualStyleBackColor = true;
            this.bt_import.Click += new System.EventHandler(this.bt_import_Click);
            // 
            // bt_deleteSession
            // 
            this.bt_deleteSession.Location = new System.Drawing.Point(354, 17);
            this.bt_deleteSession.Name = "bt_deleteSession";
            this.bt_deleteSession.Size = new System.Drawing.Size(30, 21);
            this.bt_deleteSession.TabIndex = 22;
            this.bt_deleteSession.Text = "-";
            this.bt_deleteSession.UseVisualStyleBackColor = true;
            this.bt_deleteSession.Click += new System.EventHandler(this.bt_deleteSession_Click);
            // 
            // bt_newSession
            // 
            this.bt_newSession.Location = new System.Drawing.Point(318, 17);
            this.bt_newSession.Name = "bt_newSession";
            this.bt_newSession.Size = new System.Drawing.Size(30, 21);
            this.bt_newSession.TabIndex = 21;
            this.bt_newSession.Text = "+";
            this.bt_newSession.UseVisualStyleBackColor = true;
            this.bt_newSession.Click += new System.EventHandler(this.bt_newSession_Click);
            // 
            // tab_base
            // 
            this.tab_base.BackColor = System.Drawing.SystemColors.Control;
            this.tab_base.Controls.Add(this.str_serialNumber);
            this.tab_base.Controls.Add(this.txt_serialNumber);
            this.tab_base.Controls.Add(this.gr_baseOptions);
            this.tab_base.Controls.Add(this.ch_simulate);
            this.tab_base.Controls.Add(this.cb_baseType);
            this.tab_base.Controls.Add(this.la_baseType);
            this.tab_base.Location = new System.Drawing.Point(4, 22);
            this.tab_base.Name = "tab_base";
            this.tab_base.Padding = new System.Windows.Forms.Padding(3);
            this.tab_base.Size = new System.Drawing.Size(635, 355);
            this.tab_base.TabIndex = 1;
            this.tab_base.Text = "Base Configuration";
            // 
            // gr_baseOptions
            // 
            this.gr_baseOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_baseOptions.Controls.Add(this.panel_deviceOptions);
            this.gr_baseOptions.Location = new System.Drawing.Point(16, 66);
            this.gr_baseOptions.Name = "gr_baseOptions";
            this.gr_baseOptions.Size = new System.Drawing.Size(602, 270);
            this.gr_baseOptions.TabIndex = 3;
            this.gr_baseOptions.TabStop = false;
            this.gr_baseOptions.Text = "Options";
            // 
            // panel_deviceOptions
            // 
            this.panel_deviceOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_deviceOptions.Location = new System.Drawing.Point(17, 31);
            this.panel_deviceOptions.Name = "panel_deviceOptions";
            this.panel_deviceOptions.Size = new System.Drawing.Size(567, 222);
            this.panel_deviceOptions.TabIndex = 0;
            // 
            // ch_simulate
            // 
            this.ch_simulate.AutoSize = true;
            this.ch_simulate.Location = new System.Drawing.Point(362, 18);
            this.ch_simulate.Name = "ch_simulate";
            this.ch_simulate.Size = new System.Drawing.Size(66, 17);
            this.ch_simulate.TabIndex = 2;
            this.ch_simulate.Text = "Simulate";
            this.ch_simulate.UseVisualStyleBackColor = true;
            // 
            // cb_baseType
            // 
            this.cb_baseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_baseType.FormattingEnabled = true;
            this.cb_baseType.Location = new System.Drawing.Point(148, 16);
            this.cb_baseType.Name = "cb_baseType";
            this.cb_baseType.Size = new System.Drawing.Size(199, 21);
            this.cb_baseType.TabIndex = 1;
            this.cb_baseType.SelectedIndexChanged += new System.EventHandler(this.cb_baseType_SelectedIndexChanged);
            // 
            // la_baseType
            // 
            this.la_baseType.AutoSize = true;
            this.la_baseType.Location = new System.Drawing.Point(13, 20);
            this.la_baseType.Name = "la_baseType";
            this.la_baseType.Size = new System.Drawing.Size(66, 13);
            this.la_baseType.TabIndex = 0;
            this.la_baseType.Text = "Base Model:";
            // 
            // txt_serialNumber
            // 
            this.txt_serialNumber.AutoSize = true;
            this.txt_serialNumber.Location = new System.Drawing.Point(434, 19);
            this.txt_serialNumber.Name = "txt_serialNumber";
            this.txt_serialNumber.Size = new System.Drawing.Size(65, 13);
            this.txt_serialNumber.TabIndex = 4;
            this.txt_serialNumber.Text = "N° de série :";
            this.txt_serialNumber.Visible = false;
            // 
            // str_serialNumber
            // 
            this.str_serialNumber.Location = new System.Drawing.Point(505, 17);
            this.str_serialNumber.Name = "str_serialNumber";
            this.str_serialNumber.Size = new System.Drawing.Size(113, 20);
            this.str_serialNumber.TabIndex = 5;
            this.str_serialNumber.Visible = false;
            // 
            // UsersForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 434);
            this.Controls.Add(this.tabctrl);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Name = "UsersForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UsersForm";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.UsersForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.UsersForm_DragEnter);
            this.DragLeave += new System.EventHandler(this.UsersForm_DragLeave);
            this.tabctrl.ResumeLayout(false);
            this.tab_users.ResumeLayout(false);
            this.tab_users.PerformLayout();
            this.tab_base.ResumeLayout(false);
            this.tab_base.PerformLayout();
            this.gr_baseOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Form-level drag handlers, each showing a fixed message; DragEnter also accepts any
        /// dragged data with every effect.
        /// </summary>
        void UsersForm_DragLeave(object sender, EventArgs e)
        {
            MessageBox.Show("hello2");
        }

        void UsersForm_DragDrop(object sender, DragEventArgs e)
        {
            MessageBox.Show("hello1");
        }

        void UsersForm_DragEnter(object sender, DragEventArgs e)
        {
            MessageBox.Show("hello3");
            e.Effect = DragDropEffects.All;
        }

        #region Designer
        /// <summary>
        /// Stays null unless designer components are added; Dispose releases it only when disposing
        /// is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

}
