namespace TelnoRa
{
	partial class MultiSiteLoginForm
	{
		private System.ComponentModel.IContainer components = null;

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
			this.st_password = new System.Windows.Forms.TextBox();
			this.st_session = new System.Windows.Forms.TextBox();
			this.la_session = new System.Windows.Forms.Label();
			this.la_password = new System.Windows.Forms.Label();
			this.bt_cancel = new System.Windows.Forms.Button();
			this.bt_validate = new System.Windows.Forms.Button();
			this.la_server = new System.Windows.Forms.Label();
			this.cb_server = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// st_password
			// 
			this.st_password.Location = new System.Drawing.Point(123, 51);
			this.st_password.Name = "st_password";
			this.st_password.PasswordChar = '*';
			this.st_password.Size = new System.Drawing.Size(245, 20);
			this.st_password.TabIndex = 1;
			this.st_password.UseSystemPasswordChar = true;
			this.st_password.Visible = false;
			this.st_password.TextChanged += new System.EventHandler(this.st_password_TextChanged);
			// 
			// st_session
			// 
			this.st_session.Location = new System.Drawing.Point(123, 12);
			this.st_session.Name = "st_session";
			this.st_session.Size = new System.Drawing.Size(245, 20);
			this.st_session.TabIndex = 0;
			this.st_session.TextChanged += new System.EventHandler(this.st_session_TextChanged);
			// 
			// la_session
			// 
			this.la_session.AutoSize = true;
			this.la_session.Location = new System.Drawing.Point(12, 15);
			this.la_session.Name = "la_session";
			this.la_session.Size = new System.Drawing.Size(47, 13);
			this.la_session.TabIndex = 3;
			this.la_session.Text = "Session:";
			// 
			// la_password
			// 
			this.la_password.AutoSize = true;
			this.la_password.Location = new System.Drawing.Point(12, 54);
			this.la_password.Name = "la_password";
			this.la_password.Size = new System.Drawing.Size(56, 13);
			this.la_password.TabIndex = 4;
			this.la_password.Text = "Password:";
			this.la_password.Visible = false;
			// 
			// bt_cancel
			// 
			this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bt_cancel.AutoSize = true;
			this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bt_cancel.Location = new System.Drawing.Point(293, 46);
			this.bt_cancel.Name = "bt_cancel";
			this.bt_cancel.Size = new System.Drawing.Size(75, 23);
			this.bt_cancel.TabIndex = 3;
			this.bt_cancel.Text = "Cancel";
			this.bt_cancel.UseVisualStyleBackColor = true;
			// 
			// bt_validate
			// 
			this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bt_validate.AutoSize = true;
			this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bt_validate.Location = new System.Drawing.Point(12, 46);
			this.bt_validate.Name = "bt_validate";
			this.bt_validate.Size = new System.Drawing.Size(75, 23);
			this.bt_validate.TabIndex = 2;
			this.bt_validate.Text = "Validate";
			this.bt_validate.UseVisualStyleBackColor = true;
			this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
			// 
			// la_server
			// 
			this.la_server.AutoSize = true;
			this.la_server.Location = new System.Drawing.Point(12, 46);
			this.la_server.Name = "la_server";
			this.la_server.Size = new System.Drawing.Size(50, 13);
			this.la_server.TabIndex = 5;
			this.la_server.Text = "Serveur :";
			this.la_server.Visible = false;
			// 
			// cb_server
			// 
			this.cb_server.FormattingEnabled = true;
			this.cb_server.Location = new System.Drawing.Point(123, 43);
			this.cb_server.Name = "cb_server";
			this.cb_server.Size = new System.Drawing.Size(245, 21);
			this.cb_server.TabIndex = 6;
			this.cb_server.Visible = false;
			// 
			// MultiSiteLoginForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(380, 81);
			this.Controls.Add(this.cb_server);
			this.Controls.Add(this.la_server);
			this.Controls.Add(this.bt_cancel);
			this.Controls.Add(this.bt_validate);
			this.Controls.Add(this.la_password);
			this.Controls.Add(this.la_session);
			this.Controls.Add(this.st_session);
			this.Controls.Add(this.st_password);
			this.Name = "MultiSiteLoginForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MultiSiteLoginForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox st_password;
		private System.Windows.Forms.TextBox st_session;
		private System.Windows.Forms.Label la_session;
		private System.Windows.Forms.Label la_password;
		private System.Windows.Forms.Button bt_cancel;
		private System.Windows.Forms.Button bt_validate;
		private System.Windows.Forms.Label la_server;
		private System.Windows.Forms.ComboBox cb_server;
	}
}
