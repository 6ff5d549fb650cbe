/*
 * Lets the user type the base IDs for a SunVote receiver, check whether those bases respond, and
 * open the keypad manager. The text box is tied to Options.Port: UpdateOptions fills it, and every
 * edit writes it straight back. The check opens a connection held by the control; results arrive
 * through Connection_BaseOnline, which logs one line per report and re-enables the button. Leaving
 * the control closes that connection.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
	public partial class SunVoteOptionsControl : UserControl
	{
		/// <summary>
		/// Created on the first check and reused afterwards, so the BaseOnLine handler is attached
		/// only once.
		/// </summary>
		private SunVote.BaseConnection m_connection;
		private System.Windows.Forms.Button bt_autodetect;
		private System.Windows.Forms.Button bt_configureKeypads;
		private System.Windows.Forms.Label la_baseID;
		private System.Windows.Forms.TextBox txt_baseIDs;
		private System.Windows.Forms.ListBox lv_messages;
		public DeviceOptions Options { get; set; }

		/// <summary>
		/// A state of 1 is logged as available; any other state is logged as not available.
		/// </summary>
		public void Connection_BaseOnline(int baseid, int state)
		{
			if (state == 1)
			{
				lv_messages.Items.Add(String.Format(Locale.GetString("BaseM52_Available"), baseid));
			}
			else
			{
				lv_messages.Items.Add(String.Format(Locale.GetString("BaseM52_NotAvailable"), baseid));
			}
			bt_autodetect.Enabled = true;
		}

		private void SetLocalizedStrings()
		{
			this.la_baseID.Text = Locale.GetString("DeviceOptions_BaseIDs");
			this.bt_autodetect.Text = Locale.GetString("DeviceOptionsM52_AutoDetect");
			this.bt_configureKeypads.Text = Locale.GetString("DeviceOptions_ConfigureKeypads");
		}

		//*************************                             INITIALIZE AND DISPOSE:

		public SunVoteOptionsControl()
		{
			InitializeComponent();
			SetLocalizedStrings();
		}


		/// <summary>
		/// A missing Port defaults to "1". Writing the text box raises TextChanged, which saves the
		/// same value back into Options.
		/// </summary>
		public void UpdateOptions()
		{
			if (this.Options.Port == null)
			{
				this.Options.Port = "1";
			}
			txt_baseIDs.Text = this.Options.Port;
		}

		public void SaveOptions()
		{
			this.Options.Port = txt_baseIDs.Text;
		}

		/// <summary>
		/// Saves on every keystroke, so Options.Port always matches the box.
		/// </summary>
		private void txt_baseIDs_TextChanged(object sender, EventArgs e)
		{
			SaveOptions();
		}

		/// <summary>
		/// Opens the typed base IDs on a connection of the control's own; Connection_BaseOnline
		/// reports the answer and enables the button again.
		/// </summary>
		private void bt_autodetect_Click(object sender, EventArgs e)
		{
			if (m_connection == null)
			{
				m_connection = new SunVote.BaseConnection();
				m_connection.BaseOnLine += Connection_BaseOnline;
			}
			bt_autodetect.Enabled = false;
			m_connection.Open(1, txt_baseIDs.Text);
		}

		/// <summary>
		/// The check's connection is closed when the control is left, so the base is free for the
		/// show and the keypad manager.
		/// </summary>
		private void SunVoteOptionsControl_Leave(object sender, EventArgs e)
		{
			if (m_connection != null)
			{
				m_connection.Close();
			}
			bt_autodetect.Enabled = true;
		}

		/// <summary>
		/// Passes the keypad manager the same Options object that holds the base IDs typed here,
		/// and waits until that dialog closes.
		/// </summary>
		private void bt_configureKeypads_Click(object sender, EventArgs e)
		{
			SunVoteKeypadManagerForm kForm = new SunVoteKeypadManagerForm(Options);
			kForm.ShowDialog();
		}



		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
			this.bt_autodetect = new System.Windows.Forms.Button();
			this.bt_configureKeypads = new System.Windows.Forms.Button();
			this.la_baseID = new System.Windows.Forms.Label();
			this.txt_baseIDs = new System.Windows.Forms.TextBox();
			this.lv_messages = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// bt_autodetect
			// 
			this.bt_autodetect.Location = new System.Drawing.Point(236, 19);
			this.bt_autodetect.Name = "bt_autodetect";
			this.bt_autodetect.Size = new System.Drawing.Size(194, 23);
			this.bt_autodetect.TabIndex = 7;
			this.bt_autodetect.Text = "Vérifier";
			this.bt_autodetect.UseVisualStyleBackColor = true;
			this.bt_autodetect.Click += new System.EventHandler(this.bt_autodetect_Click);
			// 
			// bt_configureKeypads
			// 
			this.bt_configureKeypads.Location = new System.Drawing.Point(20, 110);
			this.bt_configureKeypads.Name = "bt_configureKeypads";
			this.bt_configureKeypads.Size = new System.Drawing.Size(410, 23);
			this.bt_configureKeypads.TabIndex = 6;
			this.bt_configureKeypads.Text = "Configure Keypads";
			this.bt_configureKeypads.UseVisualStyleBackColor = true;
			this.bt_configureKeypads.Click += new System.EventHandler(this.bt_configureKeypads_Click);
			// 
			// la_baseID
			// 
			this.la_baseID.AutoSize = true;
			this.la_baseID.Location = new System.Drawing.Point(17, 21);
			this.la_baseID.Name = "la_baseID";
			this.la_baseID.Size = new System.Drawing.Size(48, 13);
			this.la_baseID.TabIndex = 5;
			this.la_baseID.Text = "Base ID:";
			// 
			// txt_baseIDs
			// 
			this.txt_baseIDs.Location = new System.Drawing.Point(71, 19);
			this.txt_baseIDs.Name = "txt_baseIDs";
			this.txt_baseIDs.Size = new System.Drawing.Size(144, 20);
			this.txt_baseIDs.TabIndex = 8;
			this.txt_baseIDs.Text = "1";
			this.txt_baseIDs.TextChanged += new System.EventHandler(this.txt_baseIDs_TextChanged);
			// 
			// lv_messages
			// 
			this.lv_messages.FormattingEnabled = true;
			this.lv_messages.Location = new System.Drawing.Point(20, 48);
			this.lv_messages.Name = "lv_messages";
			this.lv_messages.Size = new System.Drawing.Size(410, 56);
			this.lv_messages.TabIndex = 9;
			// 
			// SunVoteOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lv_messages);
			this.Controls.Add(this.txt_baseIDs);
			this.Controls.Add(this.bt_autodetect);
			this.Controls.Add(this.bt_configureKeypads);
			this.Controls.Add(this.la_baseID);
			this.Name = "SunVoteOptionsControl";
			this.Size = new System.Drawing.Size(441, 146);
			this.Leave += new System.EventHandler(this.SunVoteOptionsControl_Leave);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
