/*
 * Edits the ranking settings of a result: which of two rank types to sort by, a from/to range of
 * ranks, and whether response times are shown. UpdateResultOptions copies a RankOptions object
 * into the controls, and SaveResultOptions copies the controls back with the range corrected.
 * While the user types, the two ValueChanged handlers clamp the boxes to the user count, which
 * they read through Result, so Result must be set before either box changes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
	public class RankOptionsControl : UserControl
	{
		private System.Windows.Forms.GroupBox gr_rank;
		private System.Windows.Forms.Label la_to;
		private System.Windows.Forms.Label la_from;
		private System.Windows.Forms.ComboBox cb_rankType;
		private System.Windows.Forms.Label la_rankType;
		private System.Windows.Forms.CheckBox ch_responseTime;
		private System.Windows.Forms.NumericUpDown num_to;
		private System.Windows.Forms.NumericUpDown num_from;

		/// <summary>
		/// Read only by the range handlers, which cap both boxes at the presentation's user count.
		/// </summary>
		public Result Result { get; set; }

		private void SetLocalizedStrings()
		{
			this.gr_rank.Text = Locale.GetString("RankOptions_Title");
			this.la_from.Text = Locale.GetString("RankOptions_From");
			this.la_to.Text = Locale.GetString("RankOptions_To");
			this.la_rankType.Text = Locale.GetString("RankOptions_RankType");
			this.ch_responseTime.Text = Locale.GetString("RankOptions_ResponseTime");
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
			this.gr_rank = new System.Windows.Forms.GroupBox();
			this.ch_responseTime = new System.Windows.Forms.CheckBox();
			this.num_to = new System.Windows.Forms.NumericUpDown();
			this.num_from = new System.Windows.Forms.NumericUpDown();
			this.la_to = new System.Windows.Forms.Label();
			this.la_from = new System.Windows.Forms.Label();
			this.cb_rankType = new System.Windows.Forms.ComboBox();
			this.la_rankType = new System.Windows.Forms.Label();
			this.gr_rank.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_to)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_from)).BeginInit();
			this.SuspendLayout();
			// 
			// gr_rank
			// 
			this.gr_rank.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gr_rank.Controls.Add(this.ch_responseTime);
			this.gr_rank.Controls.Add(this.num_to);
			this.gr_rank.Controls.Add(this.num_from);
			this.gr_rank.Controls.Add(this.la_to);
			this.gr_rank.Controls.Add(this.la_from);
			this.gr_rank.Controls.Add(this.cb_rankType);
			this.gr_rank.Controls.Add(this.la_rankType);
			this.gr_rank.Location = new System.Drawing.Point(3, 5);
			this.gr_rank.Name = "gr_rank";
			this.gr_rank.Size = new System.Drawing.Size(522, 162);
			this.gr_rank.TabIndex = 7;
			this.gr_rank.TabStop = false;
			this.gr_rank.Text = "Rank Options";
			// 
			// ch_responseTime
			// 
			this.ch_responseTime.AutoSize = true;
			this.ch_responseTime.Location = new System.Drawing.Point(9, 102);
			this.ch_responseTime.Name = "ch_responseTime";
			this.ch_responseTime.Size = new System.Drawing.Size(121, 17);
			this.ch_responseTime.TabIndex = 15;
			this.ch_responseTime.Text = "Show response time";
			this.ch_responseTime.UseVisualStyleBackColor = true;
			// 
			// num_to
			// 
			this.num_to.Location = new System.Drawing.Point(258, 61);
			this.num_to.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.num_to.Name = "num_to";
			this.num_to.Size = new System.Drawing.Size(46, 20);
			this.num_to.TabIndex = 14;
			this.num_to.ValueChanged += new System.EventHandler(this.num_to_ValueChanged);
			// 
			// num_from
			// 
			this.num_from.Location = new System.Drawing.Point(126, 61);
			this.num_from.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.num_from.Name = "num_from";
			this.num_from.Size = new System.Drawing.Size(46, 20);
			this.num_from.TabIndex = 13;
			this.num_from.ValueChanged += new System.EventHandler(this.num_from_ValueChanged);
			// 
			// la_to
			// 
			this.la_to.AutoSize = true;
			this.la_to.Location = new System.Drawing.Point(193, 63);
			this.la_to.Name = "la_to";
			this.la_to.Size = new System.Drawing.Size(23, 13);
			this.la_to.TabIndex = 12;
			this.la_to.Text = "To:";
			// 
			// la_from
			// 
			this.la_from.AutoSize = true;
			this.la_from.Location = new System.Drawing.Point(6, 63);
			this.la_from.Name = "la_from";
			this.la_from.Size = new System.Drawing.Size(33, 13);
			this.la_from.TabIndex = 10;
			this.la_from.Text = "From:";
			// 
			// cb_rankType
			// 
			this.cb_rankType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cb_rankType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_rankType.FormattingEnabled = true;
			this.cb_rankType.Location = new System.Drawing.Point(126, 24);
			this.cb_rankType.Name = "cb_rankType";
			this.cb_rankType.Size = new System.Drawing.Size(383, 21);
			this.cb_rankType.TabIndex = 1;
			// 
			// la_rankType
			// 
			this.la_rankType.AutoSize = true;
			this.la_rankType.Location = new System.Drawing.Point(6, 27);
			this.la_rankType.Name = "la_rankType";
			this.la_rankType.Size = new System.Drawing.Size(44, 13);
			this.la_rankType.TabIndex = 0;
			this.la_rankType.Text = "Sort By:";
			// 
			// RankOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gr_rank);
			this.Name = "RankOptionsControl";
			this.Size = new System.Drawing.Size(525, 167);
			this.gr_rank.ResumeLayout(false);
			this.gr_rank.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_to)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_from)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion





		#region Initialize and Dispose:
		public RankOptionsControl()
		{
			InitializeComponent();
			SetLocalizedStrings();
		}
		#endregion



		/// <summary>
		/// Refills the list so that index 0 is user ranking and index 1 is group ranking; the
		/// switches in UpdateResultOptions and SaveResultOptions rely on that order.
		/// </summary>
		public void Populate()
		{
			this.cb_rankType.Items.Clear();
			this.cb_rankType.Items.Add(Locale.GetString("RankOptions_User"));
			this.cb_rankType.Items.Add(Locale.GetString("RankOptions_Group"));
		}

		public void UpdateResultOptions(ResultOptions options)
		{
			RankOptions rOptions = (RankOptions)options;

			Populate();

			// Any other rank type leaves no item selected, because Populate has just cleared the
			// list.
			switch (rOptions.RankType)
			{
				case RankOptions.ERankType.USERS:
					this.cb_rankType.SelectedIndex = 0;
					break;
				case RankOptions.ERankType.GROUPS:
					this.cb_rankType.SelectedIndex = 1;
					break;
			}

			// From is set before To, so num_to_ValueChanged clamps To against the new From. Each
			// value must lie within 0 to 10000, or NumericUpDown throws.
			num_from.Value = rOptions.RangeFrom;
			num_to.Value = rOptions.RangeTo;
			ch_responseTime.Checked = rOptions.ShowResponseTime;
		}

		public void SaveResultOptions(ResultOptions options)
		{
			RankOptions rOptions = (RankOptions)options;

			// With nothing selected (index -1), RankType keeps its old value.
			switch (cb_rankType.SelectedIndex)
			{
				case 0:
					rOptions.RankType = RankOptions.ERankType.USERS;
					break;
				case 1:
					rOptions.RankType = RankOptions.ERankType.GROUPS;
					break;
			}
			rOptions.RangeFrom = (int)num_from.Value;
			rOptions.RangeTo = (int)num_to.Value;

			if (rOptions.RangeFrom < 1)
			{
				rOptions.RangeFrom = 1;
			}

			// The From handler never moves To, so From can end up above To; for example, From 8
			// and To 3 are saved as 8 and 13.
			if (rOptions.RangeTo < rOptions.RangeFrom)
			{
				rOptions.RangeTo = rOptions.RangeFrom + 5;
			}

			rOptions.ShowResponseTime = ch_responseTime.Checked;
		}

		/// <summary>
		/// Keeps To at least 1, at least From, and at most the user count (or 1 if that is
		/// smaller); with 12 users and From 5, typing 20 gives 12. Each assignment raises this
		/// event again, which then finds nothing left to change.
		/// </summary>
		private void num_to_ValueChanged(object sender, EventArgs e)
		{
			if (num_to.Value < 1) num_to.Value = 1;
			if (num_to.Value < num_from.Value) num_to.Value = num_from.Value;
			if (num_to.Value > Math.Max(1, this.Result.Presentation.Users.Count)) num_to.Value = Math.Max(1, this.Result.Presentation.Users.Count);
		}

		/// <summary>
		/// Keeps From between 1 and the user count (or 1 if that is smaller); unlike To, it is not
		/// compared with the other box.
		/// </summary>
		private void num_from_ValueChanged(object sender, EventArgs e)
		{
			if (num_from.Value < 1) num_from.Value = 1;
			if (num_from.Value > Math.Max(1, this.Result.Presentation.Users.Count)) num_from.Value = Math.Max(1, this.Result.Presentation.Users.Count);
		}
	}
}
