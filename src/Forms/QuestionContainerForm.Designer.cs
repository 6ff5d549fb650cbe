namespace TelnoRa.Forms
{
	partial class QuestionContainerForm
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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.cb_questionType = new System.Windows.Forms.ComboBox();
            this.la_questionType = new System.Windows.Forms.Label();
            this.panel_question = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(419, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 12;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 486);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 11;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            // 
            // cb_questionType
            // 
            this.cb_questionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_questionType.FormattingEnabled = true;
            this.cb_questionType.Location = new System.Drawing.Point(113, 12);
            this.cb_questionType.Name = "cb_questionType";
            this.cb_questionType.Size = new System.Drawing.Size(381, 21);
            this.cb_questionType.TabIndex = 13;
            // 
            // la_questionType
            // 
            this.la_questionType.AutoSize = true;
            this.la_questionType.Location = new System.Drawing.Point(12, 15);
            this.la_questionType.Name = "la_questionType";
            this.la_questionType.Size = new System.Drawing.Size(79, 13);
            this.la_questionType.TabIndex = 14;
            this.la_questionType.Text = "Question Type:";
            // 
            // panel_question
            // 
            this.panel_question.Location = new System.Drawing.Point(12, 46);
            this.panel_question.Name = "panel_question";
            this.panel_question.Size = new System.Drawing.Size(482, 434);
            this.panel_question.TabIndex = 15;
            // 
            // QuestionContainerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 521);
            this.Controls.Add(this.panel_question);
            this.Controls.Add(this.la_questionType);
            this.Controls.Add(this.cb_questionType);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Name = "QuestionContainerForm";
            this.Text = "QuestionContainerForm";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.ComboBox cb_questionType;
        private System.Windows.Forms.Label la_questionType;
        private System.Windows.Forms.Panel panel_question;
    }
}
