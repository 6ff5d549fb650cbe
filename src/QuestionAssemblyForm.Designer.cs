namespace TelnoRa
{
    partial class QuestionAssemblyForm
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
            this.gr_answersLook = new System.Windows.Forms.GroupBox();
            this.la_separatorType = new System.Windows.Forms.Label();
            this.cb_separatorType = new System.Windows.Forms.ComboBox();
            this.la_prefixType = new System.Windows.Forms.Label();
            this.cb_prefixType = new System.Windows.Forms.ComboBox();
            this.cb_label = new System.Windows.Forms.ComboBox();
            this.bt_options = new System.Windows.Forms.Button();
            this.cb_theme = new System.Windows.Forms.ComboBox();
            this.la_theme = new System.Windows.Forms.Label();
            this.la_label = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.la_voteType = new System.Windows.Forms.Label();
            this.cb_voteType = new System.Windows.Forms.ComboBox();
            this.cb_resolutionType = new System.Windows.Forms.ComboBox();
            this.la_resolutionType = new System.Windows.Forms.Label();
            this.gr_answersLook.SuspendLayout();
            this.SuspendLayout();
            // 
            // gr_answersLook
            // 
            this.gr_answersLook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_answersLook.Controls.Add(this.la_separatorType);
            this.gr_answersLook.Controls.Add(this.cb_separatorType);
            this.gr_answersLook.Controls.Add(this.la_prefixType);
            this.gr_answersLook.Controls.Add(this.cb_prefixType);
            this.gr_answersLook.Location = new System.Drawing.Point(12, 165);
            this.gr_answersLook.Name = "gr_answersLook";
            this.gr_answersLook.Size = new System.Drawing.Size(484, 64);
            this.gr_answersLook.TabIndex = 45;
            this.gr_answersLook.TabStop = false;
            this.gr_answersLook.Text = "Answers Look";
            // 
            // la_separatorType
            // 
            this.la_separatorType.AutoSize = true;
            this.la_separatorType.Location = new System.Drawing.Point(274, 27);
            this.la_separatorType.Name = "la_separatorType";
            this.la_separatorType.Size = new System.Drawing.Size(56, 13);
            this.la_separatorType.TabIndex = 27;
            this.la_separatorType.Text = "Separator:";
            // 
            // cb_separatorType
            // 
            this.cb_separatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_separatorType.FormattingEnabled = true;
            this.cb_separatorType.Location = new System.Drawing.Point(368, 24);
            this.cb_separatorType.Name = "cb_separatorType";
            this.cb_separatorType.Size = new System.Drawing.Size(80, 21);
            this.cb_separatorType.TabIndex = 26;
            // 
            // la_prefixType
            // 
            this.la_prefixType.AutoSize = true;
            this.la_prefixType.Location = new System.Drawing.Point(12, 27);
            this.la_prefixType.Name = "la_prefixType";
            this.la_prefixType.Size = new System.Drawing.Size(63, 13);
            this.la_prefixType.TabIndex = 25;
            this.la_prefixType.Text = "Prefix Type:";
            // 
            // cb_prefixType
            // 
            this.cb_prefixType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_prefixType.FormattingEnabled = true;
            this.cb_prefixType.Location = new System.Drawing.Point(101, 24);
            this.cb_prefixType.Name = "cb_prefixType";
            this.cb_prefixType.Size = new System.Drawing.Size(158, 21);
            this.cb_prefixType.TabIndex = 24;
            // 
            // cb_label
            // 
            this.cb_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_label.FormattingEnabled = true;
            this.cb_label.Location = new System.Drawing.Point(78, 48);
            this.cb_label.Name = "cb_label";
            this.cb_label.Size = new System.Drawing.Size(417, 21);
            this.cb_label.TabIndex = 43;
            // 
            // bt_options
            // 
            this.bt_options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_options.AutoSize = true;
            this.bt_options.Location = new System.Drawing.Point(395, 85);
            this.bt_options.Name = "bt_options";
            this.bt_options.Size = new System.Drawing.Size(98, 23);
            this.bt_options.TabIndex = 44;
            this.bt_options.Text = "Options";
            this.bt_options.UseVisualStyleBackColor = true;
            this.bt_options.Click += new System.EventHandler(this.bt_options_Click);
            // 
            // cb_theme
            // 
            this.cb_theme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_theme.FormattingEnabled = true;
            this.cb_theme.Location = new System.Drawing.Point(78, 12);
            this.cb_theme.Name = "cb_theme";
            this.cb_theme.Size = new System.Drawing.Size(418, 21);
            this.cb_theme.TabIndex = 42;
            // 
            // la_theme
            // 
            this.la_theme.AutoSize = true;
            this.la_theme.Location = new System.Drawing.Point(11, 12);
            this.la_theme.Name = "la_theme";
            this.la_theme.Size = new System.Drawing.Size(43, 13);
            this.la_theme.TabIndex = 41;
            this.la_theme.Text = "Theme:";
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(11, 51);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(52, 13);
            this.la_label.TabIndex = 40;
            this.la_label.Text = "Question:";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(421, 237);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 39;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(14, 237);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 38;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // la_voteType
            // 
            this.la_voteType.AutoSize = true;
            this.la_voteType.Location = new System.Drawing.Point(11, 90);
            this.la_voteType.Name = "la_voteType";
            this.la_voteType.Size = new System.Drawing.Size(37, 13);
            this.la_voteType.TabIndex = 46;
            this.la_voteType.Text = "Mode:";
            // 
            // cb_voteType
            // 
            this.cb_voteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_voteType.FormattingEnabled = true;
            this.cb_voteType.Location = new System.Drawing.Point(78, 87);
            this.cb_voteType.Name = "cb_voteType";
            this.cb_voteType.Size = new System.Drawing.Size(224, 21);
            this.cb_voteType.TabIndex = 47;
            // 
            // cb_resolutionType
            // 
            this.cb_resolutionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_resolutionType.FormattingEnabled = true;
            this.cb_resolutionType.Location = new System.Drawing.Point(78, 125);
            this.cb_resolutionType.Name = "cb_resolutionType";
            this.cb_resolutionType.Size = new System.Drawing.Size(224, 21);
            this.cb_resolutionType.TabIndex = 49;
            // 
            // la_resolutionType
            // 
            this.la_resolutionType.AutoSize = true;
            this.la_resolutionType.Location = new System.Drawing.Point(11, 128);
            this.la_resolutionType.Name = "la_resolutionType";
            this.la_resolutionType.Size = new System.Drawing.Size(60, 13);
            this.la_resolutionType.TabIndex = 48;
            this.la_resolutionType.Text = "Resolution:";
            // 
            // QuestionAssemblyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 272);
            this.Controls.Add(this.cb_resolutionType);
            this.Controls.Add(this.la_resolutionType);
            this.Controls.Add(this.cb_voteType);
            this.Controls.Add(this.la_voteType);
            this.Controls.Add(this.gr_answersLook);
            this.Controls.Add(this.cb_label);
            this.Controls.Add(this.bt_options);
            this.Controls.Add(this.cb_theme);
            this.Controls.Add(this.la_theme);
            this.Controls.Add(this.la_label);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Name = "QuestionAssemblyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuestionAssemblyForm";
            this.gr_answersLook.ResumeLayout(false);
            this.gr_answersLook.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public QuestionAssembly Question
        {
            get
            {
                return m_question;
            }
        }

        private System.Windows.Forms.GroupBox gr_answersLook;
        private System.Windows.Forms.Label la_separatorType;
        private System.Windows.Forms.ComboBox cb_separatorType;
        private System.Windows.Forms.Label la_prefixType;
        private System.Windows.Forms.ComboBox cb_prefixType;
        private System.Windows.Forms.ComboBox cb_label;
        private System.Windows.Forms.Button bt_options;
        private System.Windows.Forms.ComboBox cb_theme;
        private System.Windows.Forms.Label la_theme;
        private System.Windows.Forms.Label la_label;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;

        private System.Windows.Forms.Label la_voteType;
        private System.Windows.Forms.ComboBox cb_voteType;

        private System.Windows.Forms.ComboBox cb_resolutionType;
        private System.Windows.Forms.Label la_resolutionType;
    }
}
