/*
 * Shows and edits podium result options: how entries are grouped, a step count, and whether
 * response times are shown. UpdateResultOptions loads the options into the controls, and
 * SaveResultOptions writes them back. Both methods cast the given ResultOptions to PodiumOptions
 * and rely on the two combo entries that Populate adds in a fixed order.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
    public class PodiumOptionsControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox ch_responseTime;
        private System.Windows.Forms.NumericUpDown num_steps;
        private System.Windows.Forms.Label la_steps;
        private System.Windows.Forms.GroupBox gr_podium;
        private System.Windows.Forms.ComboBox cb_podiumType;
        private System.Windows.Forms.Label la_podiumType;

        private Result m_result;

        public PodiumOptionsControl()
        {
            InitializeComponent();

            SetLocalizedStrings();
        }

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
            this.ch_responseTime = new System.Windows.Forms.CheckBox();
            this.num_steps = new System.Windows.Forms.NumericUpDown();
            this.la_steps = new System.Windows.Forms.Label();
            this.gr_podium = new System.Windows.Forms.GroupBox();
            this.cb_podiumType = new System.Windows.Forms.ComboBox();
            this.la_podiumType = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.num_steps)).BeginInit();
            this.gr_podium.SuspendLayout();
            this.SuspendLayout();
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
            // num_steps
            // 
            this.num_steps.Location = new System.Drawing.Point(126, 61);
            this.num_steps.Name = "num_steps";
            this.num_steps.Size = new System.Drawing.Size(46, 20);
            this.num_steps.TabIndex = 13;
            // 
            // la_steps
            // 
            this.la_steps.AutoSize = true;
            this.la_steps.Location = new System.Drawing.Point(6, 63);
            this.la_steps.Name = "la_steps";
            this.la_steps.Size = new System.Drawing.Size(37, 13);
            this.la_steps.TabIndex = 10;
            this.la_steps.Text = "Steps:";
            // 
            // gr_podium
            // 
            this.gr_podium.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_podium.Controls.Add(this.ch_responseTime);
            this.gr_podium.Controls.Add(this.num_steps);
            this.gr_podium.Controls.Add(this.la_steps);
            this.gr_podium.Controls.Add(this.cb_podiumType);
            this.gr_podium.Controls.Add(this.la_podiumType);
            this.gr_podium.Location = new System.Drawing.Point(0, 0);
            this.gr_podium.Name = "gr_podium";
            this.gr_podium.Size = new System.Drawing.Size(522, 162);
            this.gr_podium.TabIndex = 8;
            this.gr_podium.TabStop = false;
            this.gr_podium.Text = "Podium Options";
            // 
            // cb_podiumType
            // 
            this.cb_podiumType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_podiumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_podiumType.FormattingEnabled = true;
            this.cb_podiumType.Location = new System.Drawing.Point(126, 24);
            this.cb_podiumType.Name = "cb_podiumType";
            this.cb_podiumType.Size = new System.Drawing.Size(383, 21);
            this.cb_podiumType.TabIndex = 1;
            // 
            // la_podiumType
            // 
            this.la_podiumType.AutoSize = true;
            this.la_podiumType.Location = new System.Drawing.Point(6, 27);
            this.la_podiumType.Name = "la_podiumType";
            this.la_podiumType.Size = new System.Drawing.Size(44, 13);
            this.la_podiumType.TabIndex = 0;
            this.la_podiumType.Text = "Sort By:";
            // 
            // PodiumOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gr_podium);
            this.Name = "PodiumOptionsControl";
            this.Size = new System.Drawing.Size(522, 162);
            ((System.ComponentModel.ISupportInitialize)(this.num_steps)).EndInit();
            this.gr_podium.ResumeLayout(false);
            this.gr_podium.PerformLayout();
            this.ResumeLayout(false);
        }

        public Result Result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        private void SetLocalizedStrings()
        {
            this.gr_podium.Text = Locale.GetString("PodiumOptions_Title");
            this.la_steps.Text = Locale.GetString("PodiumOptions_Steps");
            this.la_podiumType.Text = Locale.GetString("PodiumOptions_PodiumType");
            this.ch_responseTime.Text = Locale.GetString("PodiumOptions_ResponseTime");
        }

        public void Populate()
        {
            // The list is cleared first so repeated calls keep exactly two entries. Index 0 stands
            // for users and index 1 for groups, the mapping used by both load and save.
            cb_podiumType.Items.Clear();
            cb_podiumType.Items.Add(Locale.GetString("PodiumOptions_User"));
            cb_podiumType.Items.Add(Locale.GetString("PodiumOptions_Group"));
        }

        public void UpdateResultOptions(ResultOptions options)
        {
            PodiumOptions p = (PodiumOptions)options;

            // Refilling the list resets the selection, so a podium type other than the two handled
            // below leaves nothing selected.
            Populate();
            switch (p.PodiumType)
            {
                case PodiumOptions.EPodiumType.USERS:
                    cb_podiumType.SelectedIndex = 0;
                    break;
                case PodiumOptions.EPodiumType.GROUPS:
                    cb_podiumType.SelectedIndex = 1;
                    break;
                default:
                    break;
            }
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its Minimum and
            // Maximum, which are left at their defaults here.
            this.num_steps.Value = p.Steps;
            this.ch_responseTime.Checked = p.ShowResponseTime;
        }

        public void SaveResultOptions(ResultOptions options)
        {
            PodiumOptions p = (PodiumOptions)options;

            // With no selection (index -1) the stored podium type is left as it was.
            switch (cb_podiumType.SelectedIndex)
            {
                case 0:
                    p.PodiumType = PodiumOptions.EPodiumType.USERS;
                    break;
                case 1:
                    p.PodiumType = PodiumOptions.EPodiumType.GROUPS;
                    break;
            }
            p.Steps = (int)this.num_steps.Value;
            // Steps below 3 are raised to 3, so a spinner value of 0 or 2 is saved as 3.
            if (p.Steps < 3)
            {
                p.Steps = 3;
            }
            p.ShowResponseTime = this.ch_responseTime.Checked;
        }
    }
}
