/*
 * A dialog that creates a batch of users with consecutive addresses. The constructor stores the
 * caller's address, vote and authentication settings and a copy of the groups, then Populate fills
 * the controls. Clicking Validate appends the requested number of User objects to Users, after
 * which its OK DialogResult closes the form. The caller reads Users once the dialog returns. The
 * location field is shown only in INTERNET vote mode.
 */
using Microsoft.Office.Tools.Ribbon;
using SourceGrid;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoRa
{
    public class UserRange : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox cb_groups;
        private System.Windows.Forms.Label la_group;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.Label la_startAddress;
        private System.Windows.Forms.Label la_count;
        private System.Windows.Forms.TextBox st_addressFrom;
        private System.Windows.Forms.NumericUpDown num_count;
        private System.Windows.Forms.TextBox st_location;
        private System.Windows.Forms.Label la_location;

        private List<Group> m_listGroups;
        private AuthenticationMode m_authenticationMode;
        private AddressType m_addressType;
        private Address m_startAddress;
        private string m_location;
        private VoteMode m_voteMode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cb_groups = new System.Windows.Forms.ComboBox();
            this.la_group = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.la_startAddress = new System.Windows.Forms.Label();
            this.la_count = new System.Windows.Forms.Label();
            this.st_addressFrom = new System.Windows.Forms.TextBox();
            this.num_count = new System.Windows.Forms.NumericUpDown();
            this.st_location = new System.Windows.Forms.TextBox();
            this.la_location = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.num_count)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_groups
            // 
            this.cb_groups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_groups.FormattingEnabled = true;
            this.cb_groups.Location = new System.Drawing.Point(123, 54);
            this.cb_groups.Name = "cb_groups";
            this.cb_groups.Size = new System.Drawing.Size(271, 21);
            this.cb_groups.TabIndex = 22;
            // 
            // la_group
            // 
            this.la_group.AutoSize = true;
            this.la_group.Location = new System.Drawing.Point(12, 57);
            this.la_group.Name = "la_group";
            this.la_group.Size = new System.Drawing.Size(39, 13);
            this.la_group.TabIndex = 21;
            this.la_group.Text = "Group:";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(319, 125);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 20;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 125);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 19;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // la_startAddress
            // 
            this.la_startAddress.AutoSize = true;
            this.la_startAddress.Location = new System.Drawing.Point(12, 18);
            this.la_startAddress.Name = "la_startAddress";
            this.la_startAddress.Size = new System.Drawing.Size(73, 13);
            this.la_startAddress.TabIndex = 23;
            this.la_startAddress.Text = "Start Address:";
            // 
            // la_count
            // 
            this.la_count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.la_count.AutoSize = true;
            this.la_count.Location = new System.Drawing.Point(240, 18);
            this.la_count.Name = "la_count";
            this.la_count.Size = new System.Drawing.Size(38, 13);
            this.la_count.TabIndex = 24;
            this.la_count.Text = "Count:";
            // 
            // st_addressFrom
            // 
            this.st_addressFrom.Location = new System.Drawing.Point(123, 15);
            this.st_addressFrom.Name = "st_addressFrom";
            this.st_addressFrom.Size = new System.Drawing.Size(110, 20);
            this.st_addressFrom.TabIndex = 25;
            // 
            // num_count
            // 
            this.num_count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.num_count.Location = new System.Drawing.Point(321, 16);
            this.num_count.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_count.Name = "num_count";
            this.num_count.Size = new System.Drawing.Size(73, 20);
            this.num_count.TabIndex = 26;
            // 
            // st_location
            // 
            this.st_location.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.st_location.Location = new System.Drawing.Point(123, 92);
            this.st_location.Name = "st_location";
            this.st_location.Size = new System.Drawing.Size(124, 20);
            this.st_location.TabIndex = 28;
            this.st_location.Visible = false;
            // 
            // la_location
            // 
            this.la_location.AutoSize = true;
            this.la_location.Location = new System.Drawing.Point(12, 95);
            this.la_location.Name = "la_location";
            this.la_location.Size = new System.Drawing.Size(51, 13);
            this.la_location.TabIndex = 27;
            this.la_location.Text = "Location:";
            this.la_location.Visible = false;
            // 
            // UserRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 160);
            this.Controls.Add(this.st_location);
            this.Controls.Add(this.la_location);
            this.Controls.Add(this.num_count);
            this.Controls.Add(this.st_addressFrom);
            this.Controls.Add(this.la_count);
            this.Controls.Add(this.la_startAddress);
            this.Controls.Add(this.cb_groups);
            this.Controls.Add(this.la_group);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Name = "UserRange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UserRange";
            ((System.ComponentModel.ISupportInitialize)(this.num_count)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        public UserRange(EzPresentation presentation, AddressType addressType, VoteMode voteMode, string location, AuthenticationMode authenticationMode, Address startAddress, List<Group> groups)
        {
            InitializeComponent();
            SetLocalizedStrings();

            Presentation = presentation;
            // Users starts empty and is filled only by bt_validate_Click.
            Users = new List<User>();
            m_authenticationMode = authenticationMode;
            m_addressType = addressType;
            m_location = location;
            // Copies the list, so later changes to the caller's list do not affect the combo
            // contents.
            m_listGroups = new List<Group>(groups);
            m_startAddress = startAddress;
            m_voteMode = voteMode;
            Populate();
        }

        void Populate()
        {
            this.st_addressFrom.Text = this.m_startAddress.Display();
            // Default batch size of 10; the designer caps num_count at 10000, and zero is allowed.
            this.num_count.Value = new decimal(10);
            for (int i = 0; i < this.m_listGroups.Count; i++)
            {
                cb_groups.Items.Add(this.m_listGroups[i].Name);
            }
            if (m_voteMode == VoteMode.INTERNET)
            {
                this.la_location.Show();
                this.st_location.Show();
            }
        }


        EzPresentation m_presentation;
        public EzPresentation Presentation { get { return m_presentation; } set { m_presentation = value; } }

        List<User> m_users;
        public List<User> Users { get { return m_users; } set { m_users = value; } }

        void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("UserRangeForm_Title");
            la_startAddress.Text = Locale.GetString("UserRangeForm_StartAddress");
            la_count.Text = Locale.GetString("UserRangeForm_Count");
            la_group.Text = Locale.GetString("UserForm_Group");
            la_location.Text = Locale.GetString("UserForm_Location");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }

        private void bt_validate_Click(object sender, EventArgs e)
        {
            int userCount = (int)this.num_count.Value;
            Address address = new Address(m_addressType, m_location, st_addressFrom.Text);

            // cb_groups uses the default DropDown style, so a typed name that is not in the list
            // is accepted as well. Empty text assigns no group.
            string groupName = cb_groups.Text != "" ? cb_groups.Text : null;

            // A count of 0 creates no users. A count of 3 creates users for the start address and
            // for the next two values produced by ++.
            while (userCount > 0)
            {
                User u = new User();
                // The name is the anonymous or unnamed prefix followed by the displayed form of
                // the current address.
                u.Name = (m_authenticationMode == AuthenticationMode.ANONYMOUS ? Locale.GetString("User_Anonymous") : Locale.GetString("User_Unnamed")) + " " + address.Display();
                // Each user gets a new Address built from the displayed text, rather than the loop
                // variable that ++ keeps advancing. The location is the typed one in INTERNET mode
                // and DEFAULT_LOCATION otherwise.
                u.Address = new Address(m_addressType, m_voteMode == VoteMode.INTERNET ? st_location.Text : Address.DEFAULT_LOCATION, address.Display());
                if (groupName != null)
                    u.Group = groupName;
                Users.Add(u);
                address++;
                userCount--;
            }
        }
    }
}
