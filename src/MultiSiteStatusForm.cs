/*
 * Shows a small semi-transparent, always-on-top tool window with one green box for the master node
 * and one green box per slave node, each labelled with the text it is given. Connection callbacks
 * can arrive on other threads, so each CrossThread method re-enters itself on the UI thread
 * through Invoke. There, connect and disconnect post a STATUS_MULTISITE event to MultiSite, and a
 * status response rebuilds the boxes through UpdateStatus. The constructor places the window at
 * the top of the leftmost screen.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TelnoRa
{
	public class MultiSiteStatusForm : Form
	{
		private Label la_master;
		private Label la_slaves;

		/// <summary>
		/// Slave boxes currently shown; UpdateStatus removes every entry from the form before
		/// building replacements.
		/// </summary>
		NodeLed[] Leds = new NodeLed[1];
		/// <summary>
		/// Master box currently shown; null until the first UpdateStatus.
		/// </summary>
		NodeLed LedMaster = null;

		private EzPresentation presentation;
		public EzPresentation Presentation
		{
			get { return presentation; }
			set { presentation = value; }
		}
		private Question question;
		public Question Question
		{
			get { return question; }
			set { question = value; }
		}

		private void SetLocalizedStrings()
		{
			Text = "MultiSite";
		}

		// Sets window position
		private void PlaceTopLeft()
		{
			// Rescue most left screen
			Screen[] ScreensInfo = Screen.AllScreens;
			// Screen.AllScreens always has at least one entry. If two screens share the smallest
			// left edge, the earlier one is kept.
			Screen leftMost = ScreensInfo[0];
			foreach (Screen screen in ScreensInfo)
			{
				if (screen.WorkingArea.Left < leftMost.WorkingArea.Left)
					leftMost = screen;
			}
			Left = leftMost.WorkingArea.Left;
			// Zero is the top of the virtual desktop, not the chosen screen's working-area top.
			Top = 0;
		}

		private delegate void NodeConnectedCallback(NodeConnectedPacket p);
		public void CrossThreadNodeConnected(NodeConnectedPacket p)
		{
			// Invoke is synchronous, so the network thread waits until the UI thread has posted
			// the event. The packet itself is not read.
			if (this.InvokeRequired)
			{
				NodeConnectedCallback callback = new NodeConnectedCallback(CrossThreadNodeConnected);
				this.Invoke(callback, new object[] { p });
			}
			else
			{
				Event e = new Event(EventType.STATUS_MULTISITE, null);
				MultiSite.PostEvent(e);
			}
		}

		private delegate void NodeDisconnectedCallback(NodeDisconnectedPacket p);
		public void CrossThreadNodeDisconnected(NodeDisconnectedPacket p)
		{
			if (this.InvokeRequired)
			{
				NodeDisconnectedCallback callback = new NodeDisconnectedCallback(CrossThreadNodeDisconnected);
				this.Invoke(callback, new object[] { p });
			}
			else
			{
				Event e = new Event(EventType.STATUS_MULTISITE, null);
				MultiSite.PostEvent(e);
			}
		}

		private delegate void UpdateStatusCallback(StatusResponsePacket p);
		public void CrossThreadUpdateStatus(StatusResponsePacket p)
		{
			if (this.InvokeRequired)
			{
				UpdateStatusCallback callback = new UpdateStatusCallback(CrossThreadUpdateStatus);
				this.Invoke(callback, new object[] { p });
			}
			else
			{
				UpdateStatus(p.masterLocation(), p.slavesLocations());
			}
		}

		public MultiSiteStatusForm()
		{
			InitializeComponent();
			SetLocalizedStrings();
			// Left and Top are only honoured because InitializeComponent set StartPosition to
			// Manual, so this call must come after it.
			PlaceTopLeft();
		}

		private void InitializeComponent()
		{
			this.la_master = new System.Windows.Forms.Label();
			this.la_slaves = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// la_master
			// 
			this.la_master.AutoSize = true;
			this.la_master.Location = new System.Drawing.Point(11, 9);
			this.la_master.Name = "la_master";
			this.la_master.Size = new System.Drawing.Size(50, 13);
			this.la_master.TabIndex = 0;
			this.la_master.Text = "Noeuds :";
			// 
			// la_slaves
			// 
			this.la_slaves.AutoSize = true;
			this.la_slaves.Location = new System.Drawing.Point(155, 9);
			this.la_slaves.Name = "la_slaves";
			this.la_slaves.Size = new System.Drawing.Size(10, 13);
			this.la_slaves.TabIndex = 1;
			this.la_slaves.Text = " ";
			// 
			// MultiSiteStatusForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(279, 32);
			this.Controls.Add(this.la_slaves);
			this.Controls.Add(this.la_master);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.Name = "MultiSiteStatusForm";
			this.Opacity = 0.75D;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MultiSiteStatusForm";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components = null;

		public void CrossThreadClose()
		{
			if (this.InvokeRequired)
				this.Invoke((MethodInvoker)delegate { this.CrossThreadClose(); });
			else
				this.Close();
		}

		public void UpdateStatus(string master, List<string> slaves)
		{
			// slaves must not be null.
			int nslaves = slaves.Count;

			int LedSX = 60; // labels size.X
			int LedSY = 20; // labels size.Y

			SuspendLayout();
			if (LedMaster != null)
				this.Controls.Remove(LedMaster);
			LedMaster = new NodeLed();
			LedMaster.BorderStyle = BorderStyle.Fixed3D;
			LedMaster.TextAlign = ContentAlignment.MiddleCenter;
			LedMaster.BackColor = Color.Green;
			LedMaster.ForeColor = Color.White;
			LedMaster.Text = master;
			LedMaster.Size = new Size(LedSX, LedSY);
			// The master box sits 5 pixels right of the master label. With the designer values X
			// 11 and width 50 it lands at X 66, though AutoSize can change that width.
			LedMaster.Location = new Point(la_master.Location.X + la_master.Size.Width + 5, 5);
			this.Controls.Add(LedMaster);

			// Change LEDs for slaves
			for (int i = 0; i < Leds.Length; i++)
			{
				this.Controls.Remove(Leds[i]);
			}

			// With no slaves the old array is kept but its boxes are already off the form. The
			// next call removes them again harmlessly.
			if (nslaves > 0)
			{
				Leds = new NodeLed[nslaves];
				for (int i = 0; i < nslaves; i++)
				{
					Leds[i] = new NodeLed();
					Leds[i].BorderStyle = BorderStyle.Fixed3D;
					// Boxes are laid out 60 pixels apart, the same as their width, so they touch.
					// With la_slaves at X 155 and width 10, box 0 is at 180 and box 1 at 240.
					Leds[i].Location = new Point(la_slaves.Location.X + la_slaves.Size.Width + 5 + 10 + i * (LedSX), 5);
					Leds[i].TextAlign = ContentAlignment.MiddleCenter;
					Leds[i].BackColor = Color.Green;
					Leds[i].ForeColor = Color.White;
					Leds[i].Text = slaves[i];
					Leds[i].Size = new Size(LedSX, LedSY);
					this.Controls.Add(Leds[i]);
				}
			}
			// Pairs with the SuspendLayout above, so all removals and additions are laid out once.
			ResumeLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A Label that also carries a connection status and a location string.
	/// </summary>
	internal class NodeLed : Label
	{
		public enum StatusType
		{
			NOT_CONNECTED,
			CONNECTED,
		};
		public StatusType m_status = StatusType.NOT_CONNECTED;
		public string m_location = null;
	}
}
