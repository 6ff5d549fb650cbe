namespace TelnoRa
{
    partial class UserForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.la_name = new System.Windows.Forms.Label();
            this.st_name = new System.Windows.Forms.TextBox();
            this.la_group = new System.Windows.Forms.Label();
            this.cb_groups = new System.Windows.Forms.ComboBox();
            this.st_address = new System.Windows.Forms.TextBox();
            this.la_address = new System.Windows.Forms.Label();
            this.num_weight = new System.Windows.Forms.NumericUpDown();
            this.la_weight = new System.Windows.Forms.Label();
            this.st_password = new System.Windows.Forms.TextBox();
            this.la_password = new System.Windows.Forms.Label();
            this.st_location = new System.Windows.Forms.TextBox();
            this.la_location = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.num_weight)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(342, 151);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 14;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 151);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 13;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // la_name
            // 
            this.la_name.AutoSize = true;
            this.la_name.Location = new System.Drawing.Point(9, 17);
            this.la_name.Name = "la_name";
            this.la_name.Size = new System.Drawing.Size(38, 13);
            this.la_name.TabIndex = 15;
            this.la_name.Text = "Name:";
            // 
            // st_name
            // 
            this.st_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.st_name.Location = new System.Drawing.Point(116, 14);
            this.st_name.Name = "st_name";
            this.st_name.Size = new System.Drawing.Size(301, 20);
            this.st_name.TabIndex = 16;
            // 
            // la_group
            // 
            this.la_group.AutoSize = true;
            this.la_group.Location = new System.Drawing.Point(9, 51);
            this.la_group.Name = "la_group";
            this.la_group.Size = new System.Drawing.Size(39, 13);
            this.la_group.TabIndex = 17;
            this.la_group.Text = "Group:";
            // 
            // cb_groups
            // 
            this.cb_groups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_groups.FormattingEnabled = true;
            this.cb_groups.Location = new System.Drawing.Point(116, 48);
            this.cb_groups.Name = "cb_groups";
            this.cb_groups.Size = new System.Drawing.Size(301, 21);
            this.cb_groups.TabIndex = 18;
            // 
            // st_address
            // 
            this.st_address.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.st_address.Location = new System.Drawing.Point(116, 84);
            this.st_address.Name = "st_address";
            this.st_address.Size = new System.Drawing.Size(301, 20);
            this.st_address.TabIndex = 20;
            // 
            // la_address
            // 
            this.la_address.AutoSize = true;
            this.la_address.Location = new System.Drawing.Point(9, 87);
            this.la_address.Name = "la_address";
            this.la_address.Size = new System.Drawing.Size(48, 13);
            this.la_address.TabIndex = 19;
            this.la_address.Text = "Address:";
            // 
            // num_weight
            // 
            this.num_weight.Location = new System.Drawing.Point(116, 119);
            this.num_weight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_weight.Name = "num_weight";
            this.num_weight.Size = new System.Drawing.Size(57, 20);
            this.num_weight.TabIndex = 21;
            // 
            // la_weight
            // 
            this.la_weight.AutoSize = true;
            this.la_weight.Location = new System.Drawing.Point(9, 121);
            this.la_weight.Name = "la_weight";
            this.la_weight.Size = new System.Drawing.Size(44, 13);
            this.la_weight.TabIndex = 22;
            this.la_weight.Text = "Weight:";
            // 
            // st_password
            // 
            this.st_password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.st_password.Location = new System.Drawing.Point(116, 84);
            this.st_password.Name = "st_password";
            this.st_password.Size = new System.Drawing.Size(301, 20);
            this.st_password.TabIndex = 24;
            this.st_password.Visible = false;
            // 
            // la_password
            // 
            this.la_password.AutoSize = true;
            this.la_password.Location = new System.Drawing.Point(9, 87);
            this.la_password.Name = "la_password";
            this.la_password.Size = new System.Drawing.Size(56, 13);
            this.la_password.TabIndex = 23;
            this.la_password.Text = "Password:";
            this.la_password.Visible = false;
            // 
            // st_location
            // 
            this.st_location.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.st_location.Location = new System.Drawing.Point(294, 119);
            this.st_location.Name = "st_location";
            this.st_location.Size = new System.Drawing.Size(124, 20);
            this.st_location.TabIndex = 26;
            this.st_location.Visible = false;
            // 
            // la_location
            // 
            this.la_location.AutoSize = true;
            this.la_location.Location = new System.Drawing.Point(192, 122);
            this.la_location.Name = "la_location";
            this.la_location.Size = new System.Drawing.Size(51, 13);
            this.la_location.TabIndex = 25;
            this.la_location.Text = "Location:";
            this.la_location.Visible = false;
            // 
            // UserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 187);
            this.Controls.Add(this.st_location);
            this.Controls.Add(this.la_location);
            this.Controls.Add(this.st_password);
            this.Controls.Add(this.la_password);
            this.Controls.Add(this.la_weight);
            this.Controls.Add(this.num_weight);
            this.Controls.Add(this.st_address);
            this.Controls.Add(this.la_address);
            this.Controls.Add(this.cb_groups);
            this.Controls.Add(this.la_group);
            this.Controls.Add(this.st_name);
            this.Controls.Add(this.la_name);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Name = "UserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UserForm";
            ((System.ComponentModel.ISupportInitialize)(this.num_weight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.Label la_name;
        private System.Windows.Forms.TextBox st_name;
        private System.Windows.Forms.Label la_group;
        private System.Windows.Forms.ComboBox cb_groups;
        private System.Windows.Forms.TextBox st_address;
        private System.Windows.Forms.Label la_address;
        private System.Windows.Forms.NumericUpDown num_weight;
        private System.Windows.Forms.Label la_weight;
        private System.Windows.Forms.TextBox st_password;
        private System.Windows.Forms.Label la_password;
        private System.Windows.Forms.TextBox st_location;
        private System.Windows.Forms.Label la_location;
    }
}
