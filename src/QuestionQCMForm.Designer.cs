namespace TelnoRa
{
    public partial class QuestionQCMForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.la_theme = new System.Windows.Forms.Label();
            this.la_label = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.lv_answers = new System.Windows.Forms.ListView();
            this.Label = new System.Windows.Forms.ColumnHeader();
            this.Points = new System.Windows.Forms.ColumnHeader();
            this.la_acceptedAnswers = new System.Windows.Forms.Label();
            this.num_AcceptedAnswers = new System.Windows.Forms.NumericUpDown();
            this.num_Answers = new System.Windows.Forms.NumericUpDown();
            this.la_answers = new System.Windows.Forms.Label();
            this.cb_theme = new System.Windows.Forms.ComboBox();
            this.cb_label = new System.Windows.Forms.ComboBox();
            this.bt_options = new System.Windows.Forms.Button();
            this.cb_prefixType = new System.Windows.Forms.ComboBox();
            this.la_prefixType = new System.Windows.Forms.Label();
            this.gr_answersLook = new System.Windows.Forms.GroupBox();
            this.la_separatorType = new System.Windows.Forms.Label();
            this.cb_separatorType = new System.Windows.Forms.ComboBox();
            this.gr_Score = new System.Windows.Forms.GroupBox();
            this.num_globalScore = new System.Windows.Forms.NumericUpDown();
            this.la_globalScore = new System.Windows.Forms.Label();
            this.la_scoreMethod = new System.Windows.Forms.Label();
            this.cb_scoreMethod = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.num_AcceptedAnswers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Answers)).BeginInit();
            this.gr_answersLook.SuspendLayout();
            this.gr_Score.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_globalScore)).BeginInit();
            this.SuspendLayout();
            // 
            // la_theme
            // 
            this.la_theme.AutoSize = true;
            this.la_theme.Location = new System.Drawing.Point(9, 23);
            this.la_theme.Name = "la_theme";
            this.la_theme.Size = new System.Drawing.Size(43, 13);
            this.la_theme.TabIndex = 13;
            this.la_theme.Text = "Theme:";
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(9, 59);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(52, 13);
            this.la_label.TabIndex = 11;
            this.la_label.Text = "Question:";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(418, 465);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 10;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 465);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 9;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_click);
            // 
            // lv_answers
            // 
            this.lv_answers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_answers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Label,
            this.Points});
            this.lv_answers.FullRowSelect = true;
            this.lv_answers.GridLines = true;
            this.lv_answers.LabelEdit = true;
            this.lv_answers.Location = new System.Drawing.Point(12, 120);
            this.lv_answers.MultiSelect = false;
            this.lv_answers.Name = "lv_answers";
            this.lv_answers.Size = new System.Drawing.Size(481, 197);
            this.lv_answers.TabIndex = 7;
            this.lv_answers.UseCompatibleStateImageBehavior = false;
            this.lv_answers.View = System.Windows.Forms.View.Details;
            this.lv_answers.DoubleClick += new System.EventHandler(this.lv_answers_DoubleClick);
            // 
            // Label
            // 
            this.Label.Text = "Label";
            this.Label.Width = 200;
            // 
            // Points
            // 
            this.Points.Text = "Points";
            this.Points.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Points.Width = 64;
            // 
            // la_acceptedAnswers
            // 
            this.la_acceptedAnswers.AutoEllipsis = true;
            this.la_acceptedAnswers.AutoSize = true;
            this.la_acceptedAnswers.Location = new System.Drawing.Point(125, 92);
            this.la_acceptedAnswers.Name = "la_acceptedAnswers";
            this.la_acceptedAnswers.Size = new System.Drawing.Size(99, 13);
            this.la_acceptedAnswers.TabIndex = 14;
            this.la_acceptedAnswers.Text = "Accepted Answers:";
            // 
            // num_AcceptedAnswers
            // 
            this.num_AcceptedAnswers.Location = new System.Drawing.Point(254, 90);
            this.num_AcceptedAnswers.Name = "num_AcceptedAnswers";
            this.num_AcceptedAnswers.Size = new System.Drawing.Size(40, 20);
            this.num_AcceptedAnswers.TabIndex = 16;
            this.num_AcceptedAnswers.ValueChanged += new System.EventHandler(this.num_AcceptedAnswers_ValueChanged);
            // 
            // num_Answers
            // 
            this.num_Answers.Location = new System.Drawing.Point(79, 90);
            this.num_Answers.Name = "num_Answers";
            this.num_Answers.Size = new System.Drawing.Size(40, 20);
            this.num_Answers.TabIndex = 18;
            this.num_Answers.ValueChanged += new System.EventHandler(this.num_Answers_ValueChanged);
            // 
            // la_answers
            // 
            this.la_answers.AutoSize = true;
            this.la_answers.Location = new System.Drawing.Point(9, 92);
            this.la_answers.Name = "la_answers";
            this.la_answers.Size = new System.Drawing.Size(50, 13);
            this.la_answers.TabIndex = 17;
            this.la_answers.Text = "Answers:";
            // 
            // cb_theme
            // 
            this.cb_theme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_theme.FormattingEnabled = true;
            this.cb_theme.Location = new System.Drawing.Point(79, 20);
            this.cb_theme.Name = "cb_theme";
            this.cb_theme.Size = new System.Drawing.Size(414, 21);
            this.cb_theme.TabIndex = 21;
            // 
            // cb_label
            // 
            this.cb_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_label.FormattingEnabled = true;
            this.cb_label.Location = new System.Drawing.Point(79, 56);
            this.cb_label.Name = "cb_label";
            this.cb_label.Size = new System.Drawing.Size(414, 21);
            this.cb_label.TabIndex = 22;
            // 
            // bt_options
            // 
            this.bt_options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_options.AutoSize = true;
            this.bt_options.Location = new System.Drawing.Point(396, 87);
            this.bt_options.Name = "bt_options";
            this.bt_options.Size = new System.Drawing.Size(98, 23);
            this.bt_options.TabIndex = 23;
            this.bt_options.Text = "Options";
            this.bt_options.UseVisualStyleBackColor = true;
            this.bt_options.Click += new System.EventHandler(this.bt_options_Click);
            // 
            // cb_prefixType
            // 
            this.cb_prefixType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_prefixType.FormattingEnabled = true;
            this.cb_prefixType.Location = new System.Drawing.Point(103, 24);
            this.cb_prefixType.Name = "cb_prefixType";
            this.cb_prefixType.Size = new System.Drawing.Size(156, 21);
            this.cb_prefixType.TabIndex = 24;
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
            // gr_answersLook
            // 
            this.gr_answersLook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_answersLook.Controls.Add(this.la_separatorType);
            this.gr_answersLook.Controls.Add(this.cb_separatorType);
            this.gr_answersLook.Controls.Add(this.la_prefixType);
            this.gr_answersLook.Controls.Add(this.cb_prefixType);
            this.gr_answersLook.Location = new System.Drawing.Point(12, 323);
            this.gr_answersLook.Name = "gr_answersLook";
            this.gr_answersLook.Size = new System.Drawing.Size(479, 62);
            this.gr_answersLook.TabIndex = 26;
            this.gr_answersLook.TabStop = false;
            this.gr_answersLook.Text = "Answers Look";
            // 
            // la_separatorType
            // 
            this.la_separatorType.AutoSize = true;
            this.la_separatorType.Location = new System.Drawing.Point(281, 27);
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
            // gr_Score
            // 
            this.gr_Score.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_Score.Controls.Add(this.num_globalScore);
            this.gr_Score.Controls.Add(this.la_globalScore);
            this.gr_Score.Controls.Add(this.la_scoreMethod);
            this.gr_Score.Controls.Add(this.cb_scoreMethod);
            this.gr_Score.Location = new System.Drawing.Point(12, 391);
            this.gr_Score.Name = "gr_Score";
            this.gr_Score.Size = new System.Drawing.Size(479, 62);
            this.gr_Score.TabIndex = 28;
            this.gr_Score.TabStop = false;
            this.gr_Score.Text = "Score Rules";
            // 
            // num_globalScore
            // 
            this.num_globalScore.Location = new System.Drawing.Point(368, 24);
            this.num_globalScore.Name = "num_globalScore";
            this.num_globalScore.Size = new System.Drawing.Size(40, 20);
            this.num_globalScore.TabIndex = 27;
            // 
            // la_globalScore
            // 
            this.la_globalScore.AutoSize = true;
            this.la_globalScore.Location = new System.Drawing.Point(281, 27);
            this.la_globalScore.Name = "la_globalScore";
            this.la_globalScore.Size = new System.Drawing.Size(71, 13);
            this.la_globalScore.TabIndex = 26;
            this.la_globalScore.Text = "Global Score:";
            // 
            // la_scoreMethod
            // 
            this.la_scoreMethod.AutoSize = true;
            this.la_scoreMethod.Location = new System.Drawing.Point(12, 27);
            this.la_scoreMethod.Name = "la_scoreMethod";
            this.la_scoreMethod.Size = new System.Drawing.Size(63, 13);
            this.la_scoreMethod.TabIndex = 25;
            this.la_scoreMethod.Text = "Score Rule:";
            // 
            // cb_scoreMethod
            // 
            this.cb_scoreMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_scoreMethod.FormattingEnabled = true;
            this.cb_scoreMethod.Location = new System.Drawing.Point(103, 24);
            this.cb_scoreMethod.Name = "cb_scoreMethod";
            this.cb_scoreMethod.Size = new System.Drawing.Size(156, 21);
            this.cb_scoreMethod.TabIndex = 24;
            this.cb_scoreMethod.SelectedIndexChanged += new System.EventHandler(this.cb_scoreMethod_SelectedIndexChanged);
            // 
            // QuestionQCMForm
            // 
            this.AcceptButton = this.bt_validate;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(506, 500);
            this.Controls.Add(this.gr_Score);
            this.Controls.Add(this.gr_answersLook);
            this.Controls.Add(this.bt_options);
            this.Controls.Add(this.cb_label);
            this.Controls.Add(this.cb_theme);
            this.Controls.Add(this.num_Answers);
            this.Controls.Add(this.la_answers);
            this.Controls.Add(this.num_AcceptedAnswers);
            this.Controls.Add(this.la_acceptedAnswers);
            this.Controls.Add(this.la_theme);
            this.Controls.Add(this.la_label);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.lv_answers);
            this.Name = "QuestionQCMForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Question QCM";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.QuestionQCMForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.QuestionQCMForm_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.num_AcceptedAnswers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Answers)).EndInit();
            this.gr_answersLook.ResumeLayout(false);
            this.gr_answersLook.PerformLayout();
            this.gr_Score.ResumeLayout(false);
            this.gr_Score.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_globalScore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label la_theme;
        private System.Windows.Forms.Label la_label;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.ListView lv_answers;
        private System.Windows.Forms.ColumnHeader Label;
        private System.Windows.Forms.ColumnHeader Points;
        private System.Windows.Forms.Label la_acceptedAnswers;
        private System.Windows.Forms.NumericUpDown num_AcceptedAnswers;
        private System.Windows.Forms.NumericUpDown num_Answers;
        private System.Windows.Forms.Label la_answers;
        private System.Windows.Forms.ComboBox cb_theme;
        private System.Windows.Forms.ComboBox cb_label;
        private System.Windows.Forms.Button bt_options;
        private System.Windows.Forms.ComboBox cb_prefixType;
        private System.Windows.Forms.Label la_prefixType;
        private System.Windows.Forms.GroupBox gr_answersLook;
        private System.Windows.Forms.Label la_separatorType;
        private System.Windows.Forms.ComboBox cb_separatorType;
        private System.Windows.Forms.GroupBox gr_Score;
        private System.Windows.Forms.Label la_scoreMethod;
        private System.Windows.Forms.ComboBox cb_scoreMethod;
        private System.Windows.Forms.NumericUpDown num_globalScore;
        private System.Windows.Forms.Label la_globalScore;
    }
}
