namespace TelnoRa {
    partial class VoteOptionsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.num_timeout = new System.Windows.Forms.NumericUpDown();
            this.ch_timeout = new System.Windows.Forms.CheckBox();
            this.ch_startVote = new System.Windows.Forms.CheckBox();
            this.ch_endVoteAtTimeout = new System.Windows.Forms.CheckBox();
            this.la_displayMessage = new System.Windows.Forms.Label();
            this.st_message = new System.Windows.Forms.TextBox();
            this.la_counterType = new System.Windows.Forms.Label();
            this.cb_counterType = new System.Windows.Forms.ComboBox();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.cb_timerLayout = new System.Windows.Forms.ComboBox();
            this.ch_voteIndicator = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.num_timeout)).BeginInit();
            this.SuspendLayout();
            // 
            // num_timeout
            // 
            this.num_timeout.Location = new System.Drawing.Point(133, 95);
            this.num_timeout.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_timeout.Name = "num_timeout";
            this.num_timeout.Size = new System.Drawing.Size(61, 20);
            this.num_timeout.TabIndex = 20;
            // 
            // ch_timeout
            // 
            this.ch_timeout.AutoSize = true;
            this.ch_timeout.Location = new System.Drawing.Point(15, 96);
            this.ch_timeout.Name = "ch_timeout";
            this.ch_timeout.Size = new System.Drawing.Size(64, 17);
            this.ch_timeout.TabIndex = 21;
            this.ch_timeout.Text = "Timeout";
            this.ch_timeout.UseVisualStyleBackColor = true;
            this.ch_timeout.CheckedChanged += new System.EventHandler(this.ch_timeout_CheckedChanged);
            // 
            // ch_startVote
            // 
            this.ch_startVote.AutoSize = true;
            this.ch_startVote.Location = new System.Drawing.Point(15, 137);
            this.ch_startVote.Name = "ch_startVote";
            this.ch_startVote.Size = new System.Drawing.Size(136, 17);
            this.ch_startVote.TabIndex = 22;
            this.ch_startVote.Text = "Start vote automatically";
            this.ch_startVote.UseVisualStyleBackColor = true;
            // 
            // ch_endVoteAtTimeout
            // 
            this.ch_endVoteAtTimeout.AutoSize = true;
            this.ch_endVoteAtTimeout.Location = new System.Drawing.Point(15, 178);
            this.ch_endVoteAtTimeout.Name = "ch_endVoteAtTimeout";
            this.ch_endVoteAtTimeout.Size = new System.Drawing.Size(118, 17);
            this.ch_endVoteAtTimeout.TabIndex = 23;
            this.ch_endVoteAtTimeout.Text = "End vote at timeout";
            this.ch_endVoteAtTimeout.UseVisualStyleBackColor = true;
            // 
            // la_displayMessage
            // 
            this.la_displayMessage.AutoSize = true;
            this.la_displayMessage.Location = new System.Drawing.Point(12, 59);
            this.la_displayMessage.Name = "la_displayMessage";
            this.la_displayMessage.Size = new System.Drawing.Size(90, 13);
            this.la_displayMessage.TabIndex = 24;
            this.la_displayMessage.Text = "Display Message:";
            // 
            // st_message
            // 
            this.st_message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.st_message.Location = new System.Drawing.Point(136, 56);
            this.st_message.Name = "st_message";
            this.st_message.Size = new System.Drawing.Size(277, 20);
            this.st_message.TabIndex = 25;
            // 
            // la_counterType
            // 
            this.la_counterType.AutoSize = true;
            this.la_counterType.Location = new System.Drawing.Point(12, 22);
            this.la_counterType.Name = "la_counterType";
            this.la_counterType.Size = new System.Drawing.Size(74, 13);
            this.la_counterType.TabIndex = 26;
            this.la_counterType.Text = "Counter Type:";
            // 
            // cb_counterType
            // 
            this.cb_counterType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_counterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_counterType.FormattingEnabled = true;
            this.cb_counterType.Location = new System.Drawing.Point(136, 19);
            this.cb_counterType.Name = "cb_counterType";
            this.cb_counterType.Size = new System.Drawing.Size(277, 21);
            this.cb_counterType.TabIndex = 27;
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(338, 264);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 29;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(15, 264);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(71, 23);
            this.bt_validate.TabIndex = 28;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // cb_timerLayout
            // 
            this.cb_timerLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_timerLayout.FormattingEnabled = true;
            this.cb_timerLayout.Location = new System.Drawing.Point(210, 94);
            this.cb_timerLayout.Name = "cb_timerLayout";
            this.cb_timerLayout.Size = new System.Drawing.Size(202, 21);
            this.cb_timerLayout.TabIndex = 30;
            // 
            // ch_voteIndicator
            // 
            this.ch_voteIndicator.AutoSize = true;
            this.ch_voteIndicator.Location = new System.Drawing.Point(15, 221);
            this.ch_voteIndicator.Name = "ch_voteIndicator";
            this.ch_voteIndicator.Size = new System.Drawing.Size(122, 17);
            this.ch_voteIndicator.TabIndex = 31;
            this.ch_voteIndicator.Text = "Show Vote Indicator";
            this.ch_voteIndicator.UseVisualStyleBackColor = true;
            // 
            // VoteOptionsForm
            // 
            this.AcceptButton = this.bt_validate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(426, 299);
            this.Controls.Add(this.ch_voteIndicator);
            this.Controls.Add(this.cb_timerLayout);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.cb_counterType);
            this.Controls.Add(this.la_counterType);
            this.Controls.Add(this.st_message);
            this.Controls.Add(this.la_displayMessage);
            this.Controls.Add(this.ch_endVoteAtTimeout);
            this.Controls.Add(this.ch_startVote);
            this.Controls.Add(this.ch_timeout);
            this.Controls.Add(this.num_timeout);
            this.MaximizeBox = false;
            this.Name = "VoteOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VoteOptionsForm";
            ((System.ComponentModel.ISupportInitialize)(this.num_timeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown num_timeout;
        private System.Windows.Forms.CheckBox ch_timeout;
        private System.Windows.Forms.CheckBox ch_startVote;
        private System.Windows.Forms.CheckBox ch_endVoteAtTimeout;
        private System.Windows.Forms.Label la_displayMessage;
        private System.Windows.Forms.TextBox st_message;
        private System.Windows.Forms.Label la_counterType;
        private System.Windows.Forms.ComboBox cb_counterType;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.ComboBox cb_timerLayout;
        private System.Windows.Forms.CheckBox ch_voteIndicator;
    }
}
