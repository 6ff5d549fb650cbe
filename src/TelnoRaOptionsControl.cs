/*
 * A device-options panel with a COM-port list and buttons for autodetecting and configuring
 * keypads. The constructor builds the controls, applies localized labels and fills the port list.
 * Options must be assigned before UpdateOptions, SaveOptions or any port selection, because each
 * of them reads Options.Port or writes it. UpdateOptions copies the stored port into the list, and
 * every selection change saves it back at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace TelnoRa
{
	public class TelnoRaOptionsControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button bt_autodetect;
		private System.Windows.Forms.Button bt_configureKeypads;
		private System.Windows.Forms.Label la_port;
		private System.Windows.Forms.ComboBox cb_ports;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// This stays null until the Options property is assigned.
		/// </summary>
		private DeviceOptions options;

		public TelnoRaOptionsControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			SetLocalizedStrings();

			Populate();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bt_autodetect = new System.Windows.Forms.Button();
            this.bt_configureKeypads = new System.Windows.Forms.Button();
            this.la_port = new System.Windows.Forms.Label();
            this.cb_ports = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // bt_autodetect
            // 
            this.bt_autodetect.Location = new System.Drawing.Point(234, 14);
            this.bt_autodetect.Name = "bt_autodetect";
            this.bt_autodetect.Size = new System.Drawing.Size(194, 23);
            this.bt_autodetect.TabIndex = 7;
            this.bt_autodetect.Text = "AutoDetect";
            this.bt_autodetect.UseVisualStyleBackColor = true;
            this.bt_autodetect.Click += new System.EventHandler(this.bt_autodetect_Click);
            // 
            // bt_configureKeypads
            // 
            this.bt_configureKeypads.Location = new System.Drawing.Point(18, 52);
            this.bt_configureKeypads.Name = "bt_configureKeypads";
            this.bt_configureKeypads.Size = new System.Drawing.Size(410, 23);
            this.bt_configureKeypads.TabIndex = 6;
            this.bt_configureKeypads.Text = "Configure Keypads";
            this.bt_configureKeypads.UseVisualStyleBackColor = true;
            this.bt_configureKeypads.Click += new System.EventHandler(this.bt_configureKeypads_Click);
            // 
            // la_port
            // 
            this.la_port.AutoSize = true;
            this.la_port.Location = new System.Drawing.Point(15, 19);
            this.la_port.Name = "la_port";
            this.la_port.Size = new System.Drawing.Size(56, 13);
            this.la_port.TabIndex = 5;
            this.la_port.Text = "COM Port:";
            // 
            // cb_ports
            // 
            this.cb_ports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ports.FormattingEnabled = true;
            this.cb_ports.Location = new System.Drawing.Point(110, 16);
            this.cb_ports.Name = "cb_ports";
            this.cb_ports.Size = new System.Drawing.Size(102, 21);
            this.cb_ports.TabIndex = 4;
            this.cb_ports.SelectedIndexChanged += new System.EventHandler(this.cb_ports_SelectedIndexChanged);
            // 
            // TelnoRaOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bt_autodetect);
            this.Controls.Add(this.bt_configureKeypads);
            this.Controls.Add(this.la_port);
            this.Controls.Add(this.cb_ports);
            this.Name = "TelnoRaOptionsControl";
            this.Size = new System.Drawing.Size(442, 89);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public DeviceOptions Options
		{
			get { return options; }
			set { options = value; }
		}


		private void SetLocalizedStrings()
		{
			la_port.Text = Locale.GetString("DeviceOptions_Port");
			bt_autodetect.Text = Locale.GetString("DeviceOptions_AutoDetect");
			bt_configureKeypads.Text = Locale.GetString("DeviceOptions_ConfigureKeypads");
        }

        private void Populate()
        {
            cb_ports.Items.Clear();

            // The bounds are inclusive, so the list holds 30 entries, COM1 through COM30, and no
            // higher port can be picked from it.
            for (int i = 1; i <= 30; i++)
                cb_ports.Items.Add("COM" + i);
        }

		public void UpdateOptions()
		{
			cb_ports.Text = Options.Port;
		}

		public void SaveOptions()
		{
			Options.Port = cb_ports.Text;
		}

		private void cb_ports_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SaveOptions();
		}

		private void bt_configureKeypads_Click(object sender, System.EventArgs e)
		{
		}

		private void bt_autodetect_Click(object sender, System.EventArgs e)
		{
		}
	}
}
