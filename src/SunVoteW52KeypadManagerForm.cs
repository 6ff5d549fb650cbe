/*
 * Assigns addresses to SunVote W52 keypads one after another, starting from 1. The constructor
 * opens a base with the device options, and closing the form closes it. Each button press sends
 * the box's number as a keypad address, then sends a shutdown to that same address, and moves the
 * box on to the next number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
	public class SunVoteW52KeypadManagerForm : Form
	{
		private DeviceOptions Options { get; set; }
		private SunVoteW52Base m_base;
		private System.Windows.Forms.Button bt_setAddress;
		private System.Windows.Forms.NumericUpDown num_address;

		#region Localization
		private void SetLocalizedStrings()
		{
			this.Text = Locale.GetString("SunVoteW52KeypadManagerForm_Title");
			this.bt_setAddress.Text = Locale.GetString("SunVoteW52KeypadManagerForm_SetAddress");
		}
		#endregion

		public SunVoteW52KeypadManagerForm(DeviceOptions options)
		{
			InitializeComponent();
			SetLocalizedStrings();

			this.Options = options;

			this.num_address.Value = 1;

			this.m_base = new SunVoteW52Base(null,null,null,null);
			this.m_base.Open(this.Options);
		}

		private void bt_setAddress_Click(object sender, EventArgs e)
		{
			// The decimal value is written as a plain number; for example, 7 becomes "7".
			Address address = new Address(AddressType.SUNVOTEW52, "", num_address.Value.ToString());
			// The address is set first, and the shutdown then goes to the same address.
			this.m_base.SetAddress(address);
			this.m_base.Shutdown(address);
			// At the maximum of 10000, the box stays where it is.
			if (this.num_address.Value < this.num_address.Maximum)
				this.num_address.Value++;
		}

		/// <summary>
		/// Closes the base that the constructor opened, once the form has closed.
		/// </summary>
		private void SunVoteW52KeypadManagerForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.m_base.Close();
		}

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bt_setAddress = new System.Windows.Forms.Button();
			this.num_address = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.num_address)).BeginInit();
			this.SuspendLayout();
			// 
			// bt_setAddress
			// 
			this.bt_setAddress.Location = new System.Drawing.Point(12, 21);
			this.bt_setAddress.Name = "bt_setAddress";
			this.bt_setAddress.Size = new System.Drawing.Size(109, 24);
			this.bt_setAddress.TabIndex = 0;
			this.bt_setAddress.Text = "Set Address";
			this.bt_setAddress.UseVisualStyleBackColor = true;
			this.bt_setAddress.Click += new System.EventHandler(this.bt_setAddress_Click);
			// 
			// num_address
			// 
			this.num_address.Location = new System.Drawing.Point(143, 25);
			this.num_address.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.num_address.Name = "num_address";
			this.num_address.Size = new System.Drawing.Size(87, 20);
			this.num_address.TabIndex = 1;
			// 
			// SunVoteW52KeypadManagerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(254, 64);
			this.Controls.Add(this.num_address);
			this.Controls.Add(this.bt_setAddress);
			this.Name = "SunVoteW52KeypadManagerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SunVoteW52KeypadManagerForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SunVoteW52KeypadManagerForm_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.num_address)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
