/*
 * Shows a small, semi-transparent, always-on-top window with one coloured tile per available user:
 * red until that user has answered the current question, and green once an answer is found. The
 * constructor lays the tiles out in rows and starts a timer whose ticks poll the presentation's
 * answers for the question. The public methods can be called from other threads; they marshal
 * themselves onto the UI thread with Invoke. The tile at index i belongs to the user at index i of
 * GetAvailableUsers, so that list must keep its order while the window is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace TelnoRa
{
	public class ResultStatusForm : Form
	{
		public EzPresentation Presentation { get; set; }
		public Question Question { get; set; }
		private Timer timer_update_results;

		private void SetLocalizedStrings()
		{
			Text = "Réponses";
		}

		/// <summary>
		/// Picks the screen whose working area reaches furthest right (the first one on a tie) and
		/// puts the window's lower-right corner on that area's lower-right corner. It runs after
		/// sizing, so it uses the final Width and Height.
		/// </summary>
		void PlaceLowerRight()
		{
			Screen rightmost = Screen.AllScreens[0];
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.Right > rightmost.WorkingArea.Right) rightmost = screen;
			}

			this.Left = rightmost.WorkingArea.Right - this.Width;
			this.Top = rightmost.WorkingArea.Bottom - this.Height;
		}

		/// <summary>
		/// Replaced in the constructor when there are users; with none, it stays a single empty
		/// slot and the timer is never started.
		/// </summary>
		private Led[] Leds = new Led[1];



		//*************************                             INITIALIZE AND DISPOSE:
		public ResultStatusForm(EzPresentation presentation)
		{
			InitializeComponent();
			this.SetLocalizedStrings();
			this.Presentation = presentation;
			this.Question = presentation.LastVotedQuestion;

			this.SuspendLayout();

			// Get User Count
			int ledwidth = 30;
			int ledheight = 20;
			int maxwidth = 800;
			int userCount = this.Presentation.GetAvailableUsers().Count();

			// With no users, the window keeps its designer size and shows no tiles.
			if (userCount > 0)
			{
				// Determine Max Number of Leds per Row
				int maxLedsPerRow = maxwidth / ledwidth;
				// A row holds at most 800 / 30 = 26 tiles; fewer users shrink the row to fit, e.g.
				// 10 users give 10 * 30 + 20 = 320 and a window width of 340.
				if (userCount < maxLedsPerRow)
				{
					maxLedsPerRow = userCount;
					maxwidth = userCount * ledwidth + 20;
				}

				// Determine Number of Rows
				int numRows = (userCount / maxLedsPerRow + ((userCount % maxLedsPerRow == 0) ? 0 : 1));
				this.Leds = new Led[numRows * maxLedsPerRow];

				this.Width = maxwidth + 20;
				this.Height = ledheight * numRows + 60;

				for (int i = 0; i < numRows * maxLedsPerRow; i++)
				{
					int numRow = i / maxLedsPerRow;
					int numCol = i % maxLedsPerRow;
					Leds[i] = new Led();
					Leds[i].BackColor = System.Drawing.SystemColors.ActiveCaption;
					Leds[i].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
					Leds[i].Location = new System.Drawing.Point(10 + numCol * ledwidth, 10 + numRow * ledheight);
					Leds[i].Name = "1";
					Leds[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
					Leds[i].ForeColor = System.Drawing.Color.White;
					Leds[i].Size = new System.Drawing.Size(ledwidth, ledheight);
					Leds[i].TabIndex = 2;
					Leds[i].TabStop = false;
					Controls.Add(Leds[i]);
				}

				// Only the first userCount tiles get a user, the red colour, the address as text,
				// and a tooltip with the user's display name for the question.
				for (int i = 0; i < userCount; i++)
				{
					Leds[i].BackColor = Color.Red;
					Leds[i].Text = this.Presentation.GetAvailableUsers()[i].Address.Display();
					Leds[i].m_user = this.Presentation.GetAvailableUsers()[i];

					System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
					string text = Leds[i].m_user.DisplayName(Question);
					toolTip1.SetToolTip(this.Leds[i], text);
				}

				// Replaces the designer's 1000 ms interval, so answers are polled twice a second.
				this.timer_update_results.Interval = 500;
				this.timer_update_results.Start();
			}

			this.ResumeLayout();

			//Place in lower right corner
            PlaceLowerRight();

		}

		public void CrossThreadClose()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.CrossThreadClose));
			}
			else
			{
				Close();
			}
		}

		/// <summary>
		/// Follows the presentation to its latest voted question and turns every tile red again, so
		/// answers to the previous question no longer show as green.
		/// </summary>
		public void CrossThreadUpdateQuestion()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(CrossThreadUpdateQuestion));
			}
			else
			{
				this.Question = Presentation.LastVotedQuestion;
				ClearUsersResults();
			}
		}

		/// <summary>
		/// Only the colour is reset; m_status keeps its last value until the next poll.
		/// </summary>
		public void ClearUsersResults()
		{
			int userCount = this.Presentation.GetAvailableUsers().Count();
			for (int i = 0; i < userCount; i++)
			{
				Leds[i].BackColor = Color.Red;
			}
		}

		public void UpdateUsersResults()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(UpdateUsersResults));
			}
			else
			{
				// A null result means no answers are stored for the question, and the tiles are
				// left as they are.
				UserAnswers answers = this.Presentation.FindUserAnswersForQuestion(this.Question);
				if (answers != null)
				{
					// Holds the lock on the answers object for the whole walk over its answers.
					lock (answers)
					{
						foreach (UserAnswer answer in answers.Answers)
						{
							User user = answers.FindUser(answer);
							// Finds the tile by comparing the answer's user with each available
							// user using ==. A match sets ANSWERED and green; a tile whose user
							// has no answer is never touched here and so stays red.
							for (int i = 0; i < this.Presentation.GetAvailableUsers().Count(); i++)
							{
								if (this.Presentation.GetAvailableUsers()[i] == user)
								{
									this.Leds[i].m_status = (user == null) ? Led.ResponseStatusType.NOT_ANSWERED : Led.ResponseStatusType.ANSWERED;
									this.Leds[i].BackColor = (this.Leds[i].m_status == Led.ResponseStatusType.ANSWERED) ? Color.Green : Color.Red;
								}
							}
						}
					}
				}
			}

		}

		void timer_update_results_Tick(object sender, EventArgs e)
		{
			this.UpdateUsersResults();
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
			this.components = new System.ComponentModel.Container();
			this.timer_update_results = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timer_update_results
			// 
			this.timer_update_results.Interval = 1000;
			this.timer_update_results.Tick += new System.EventHandler(this.timer_update_results_Tick);
			// 
			// ResultStatusForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(324, 94);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.Name = "ResultStatusForm";
			this.Opacity = 0.75D;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ResultStatusForm";
			this.TopMost = true;
			this.ResumeLayout(false);

		}

		#endregion
	}

	/// <summary>
	/// A label used as one tile of the status window, holding the user it stands for and whether
	/// that user has answered.
	/// </summary>
	class Led : System.Windows.Forms.Label
	{
		public enum ResponseStatusType
		{
			NOT_ANSWERED,
			ANSWERED,
		}

		public ResponseStatusType m_status = ResponseStatusType.NOT_ANSWERED;
		public User m_user = null;

		// ********************************** Initialize and Dispose:
		public Led()
		{ }
		// ********************************** END -- Initialize and Dispose:
	}


}
