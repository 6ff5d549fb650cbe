namespace TelnoRa
{
    partial class QuestionValueForm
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
            if( disposing && (components != null) ) {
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
            this.bt_options = new System.Windows.Forms.Button();
            this.cb_label = new System.Windows.Forms.ComboBox();
            this.cb_theme = new System.Windows.Forms.ComboBox();
            this.la_theme = new System.Windows.Forms.Label();
            this.la_label = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.la_correctAnswer = new System.Windows.Forms.Label();
            this.st_rangeLowerLimit = new System.Windows.Forms.TextBox();
            this.ch_hasCorrectAnswer = new System.Windows.Forms.CheckBox();
            this.num_scoreIfCorrect = new System.Windows.Forms.NumericUpDown();
            this.st_correctAnswer = new System.Windows.Forms.TextBox();
            this.la_rangeLowerLimit = new System.Windows.Forms.Label();
            this.st_rangeUpperLimit = new System.Windows.Forms.TextBox();
            this.la_rangeUpperLimit = new System.Windows.Forms.Label();
            this.num_scoreIfInRange = new System.Windows.Forms.NumericUpDown();
            this.la_scoreIfCorrect = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.num_scoreIfCorrect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_scoreIfInRange)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_options
            // 
            this.bt_options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_options.AutoSize = true;
            this.bt_options.Location = new System.Drawing.Point(399, 83);
            this.bt_options.Name = "bt_options";
            this.bt_options.Size = new System.Drawing.Size(98, 23);
            this.bt_options.TabIndex = 30;
            this.bt_options.Text = "Options";
            this.bt_options.UseVisualStyleBackColor = true;
            this.bt_options.Click += new System.EventHandler(this.bt_options_Click);
            // 
            // cb_label
            // 
            this.cb_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_label.FormattingEnabled = true;
            this.cb_label.Location = new System.Drawing.Point(79, 52);
            this.cb_label.Name = "cb_label";
            this.cb_label.Size = new System.Drawing.Size(417, 21);
            this.cb_label.TabIndex = 29;
            // 
            // cb_theme
            // 
            this.cb_theme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_theme.FormattingEnabled = true;
            this.cb_theme.Location = new System.Drawing.Point(79, 16);
            this.cb_theme.Name = "cb_theme";
            this.cb_theme.Size = new System.Drawing.Size(418, 21);
            this.cb_theme.TabIndex = 28;
            // 
            // la_theme
            // 
            this.la_theme.AutoSize = true;
            this.la_theme.Location = new System.Drawing.Point(12, 19);
            this.la_theme.Name = "la_theme";
            this.la_theme.Size = new System.Drawing.Size(43, 13);
            this.la_theme.TabIndex = 27;
            this.la_theme.Text = "Theme:";
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(12, 55);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(52, 13);
            this.la_label.TabIndex = 26;
            this.la_label.Text = "Question:";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(421, 206);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 25;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(15, 206);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 24;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // la_correctAnswer
            // 
            this.la_correctAnswer.AutoSize = true;
            this.la_correctAnswer.Location = new System.Drawing.Point(12, 120);
            this.la_correctAnswer.Name = "la_correctAnswer";
            this.la_correctAnswer.Size = new System.Drawing.Size(82, 13);
            this.la_correctAnswer.TabIndex = 31;
            this.la_correctAnswer.Text = "Correct Answer:";
            // 
            // st_rangeLowerLimit
            // 
            this.st_rangeLowerLimit.Location = new System.Drawing.Point(189, 156);
            this.st_rangeLowerLimit.Name = "st_rangeLowerLimit";
            this.st_rangeLowerLimit.Size = new System.Drawing.Size(60, 20);
            this.st_rangeLowerLimit.TabIndex = 32;
            // 
            // ch_hasCorrectAnswer
            // 
            this.ch_hasCorrectAnswer.AutoSize = true;
            this.ch_hasCorrectAnswer.Location = new System.Drawing.Point(15, 87);
            this.ch_hasCorrectAnswer.Name = "ch_hasCorrectAnswer";
            this.ch_hasCorrectAnswer.Size = new System.Drawing.Size(127, 17);
            this.ch_hasCorrectAnswer.TabIndex = 33;
            this.ch_hasCorrectAnswer.Text = "Has a correct answer";
            this.ch_hasCorrectAnswer.UseVisualStyleBackColor = true;
            this.ch_hasCorrectAnswer.CheckedChanged += new System.EventHandler(this.ch_hasCorrectAnswer_CheckedChanged);
            // 
            // num_scoreIfCorrect
            // 
            this.num_scoreIfCorrect.Location = new System.Drawing.Point(367, 116);
            this.num_scoreIfCorrect.Name = "num_scoreIfCorrect";
            this.num_scoreIfCorrect.Size = new System.Drawing.Size(41, 20);
            this.num_scoreIfCorrect.TabIndex = 34;
            // 
            // st_correctAnswer
            // 
            this.st_correctAnswer.Location = new System.Drawing.Point(189, 116);
            this.st_correctAnswer.Name = "st_correctAnswer";
            this.st_correctAnswer.Size = new System.Drawing.Size(60, 20);
            this.st_correctAnswer.TabIndex = 36;
            // 
            // la_rangeLowerLimit
            // 
            this.la_rangeLowerLimit.AutoSize = true;
            this.la_rangeLowerLimit.Location = new System.Drawing.Point(12, 159);
            this.la_rangeLowerLimit.Name = "la_rangeLowerLimit";
            this.la_rangeLowerLimit.Size = new System.Drawing.Size(142, 13);
            this.la_rangeLowerLimit.TabIndex = 35;
            this.la_rangeLowerLimit.Text = "Score for Answers in Range:";
            // 
            // st_rangeUpperLimit
            // 
            this.st_rangeUpperLimit.Location = new System.Drawing.Point(295, 156);
            this.st_rangeUpperLimit.Name = "st_rangeUpperLimit";
            this.st_rangeUpperLimit.Size = new System.Drawing.Size(60, 20);
            this.st_rangeUpperLimit.TabIndex = 38;
            // 
            // la_rangeUpperLimit
            // 
            this.la_rangeUpperLimit.AutoSize = true;
            this.la_rangeUpperLimit.Location = new System.Drawing.Point(255, 159);
            this.la_rangeUpperLimit.Name = "la_rangeUpperLimit";
            this.la_rangeUpperLimit.Size = new System.Drawing.Size(19, 13);
            this.la_rangeUpperLimit.TabIndex = 37;
            this.la_rangeUpperLimit.Text = "to:";
            // 
            // num_scoreIfInRange
            // 
            this.num_scoreIfInRange.Location = new System.Drawing.Point(367, 156);
            this.num_scoreIfInRange.Name = "num_scoreIfInRange";
            this.num_scoreIfInRange.Size = new System.Drawing.Size(41, 20);
            this.num_scoreIfInRange.TabIndex = 39;
            // 
            // la_scoreIfCorrect
            // 
            this.la_scoreIfCorrect.AutoSize = true;
            this.la_scoreIfCorrect.Location = new System.Drawing.Point(308, 119);
            this.la_scoreIfCorrect.Name = "la_scoreIfCorrect";
            this.la_scoreIfCorrect.Size = new System.Drawing.Size(38, 13);
            this.la_scoreIfCorrect.TabIndex = 40;
            this.la_scoreIfCorrect.Text = "Score:";
            // 
            // QuestionValueForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 245);
            this.Controls.Add(this.la_scoreIfCorrect);
            this.Controls.Add(this.num_scoreIfInRange);
            this.Controls.Add(this.st_rangeUpperLimit);
            this.Controls.Add(this.la_rangeUpperLimit);
            this.Controls.Add(this.st_correctAnswer);
            this.Controls.Add(this.la_rangeLowerLimit);
            this.Controls.Add(this.num_scoreIfCorrect);
            this.Controls.Add(this.ch_hasCorrectAnswer);
            this.Controls.Add(this.st_rangeLowerLimit);
            this.Controls.Add(this.la_correctAnswer);
            this.Controls.Add(this.bt_options);
            this.Controls.Add(this.cb_label);
            this.Controls.Add(this.cb_theme);
            this.Controls.Add(this.la_theme);
            this.Controls.Add(this.la_label);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Name = "QuestionValueForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuestionValueForm";
            ((System.ComponentModel.ISupportInitialize)(this.num_scoreIfCorrect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_scoreIfInRange)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bt_options;
        private System.Windows.Forms.ComboBox cb_label;
        private System.Windows.Forms.ComboBox cb_theme;
        private System.Windows.Forms.Label la_theme;
        private System.Windows.Forms.Label la_label;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.Label la_correctAnswer;
        private System.Windows.Forms.TextBox st_rangeLowerLimit;
        private System.Windows.Forms.CheckBox ch_hasCorrectAnswer;
        private System.Windows.Forms.NumericUpDown num_scoreIfCorrect;
        private System.Windows.Forms.TextBox st_correctAnswer;
        private System.Windows.Forms.Label la_rangeLowerLimit;
        private System.Windows.Forms.TextBox st_rangeUpperLimit;
        private System.Windows.Forms.Label la_rangeUpperLimit;
        private System.Windows.Forms.NumericUpDown num_scoreIfInRange;
        private System.Windows.Forms.Label la_scoreIfCorrect;
    }
}
