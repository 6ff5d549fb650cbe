namespace TelnoRa
{
    partial class VoteStatusForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.chart_result = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.la_question = new System.Windows.Forms.Label();
            this.lv_results = new System.Windows.Forms.ListView();
            this.column_Address = new System.Windows.Forms.ColumnHeader();
            this.column_Name = new System.Windows.Forms.ColumnHeader();
            this.column_Group = new System.Windows.Forms.ColumnHeader();
            this.column_Answer = new System.Windows.Forms.ColumnHeader();
            this.column_Weight = new System.Windows.Forms.ColumnHeader();
            this.column_ResponseTime = new System.Windows.Forms.ColumnHeader();
            this.column_Score = new System.Windows.Forms.ColumnHeader();
            this.cb_question = new System.Windows.Forms.ComboBox();
            this.ch_autoRefresh = new System.Windows.Forms.CheckBox();
            this.timer_updateResults = new System.Windows.Forms.Timer(this.components);
            this.bt_close = new System.Windows.Forms.Button();
            this.cb_displayType = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.chart_result)).BeginInit();
            this.SuspendLayout();
            // 
            // chart_result
            // 
            this.chart_result.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.AxisX.IsReversed = true;
            chartArea1.Name = "ChartArea1";
            this.chart_result.ChartAreas.Add(chartArea1);
            this.chart_result.Location = new System.Drawing.Point(15, 311);
            this.chart_result.Name = "chart_result";
            this.chart_result.Size = new System.Drawing.Size(631, 132);
            this.chart_result.TabIndex = 0;
            this.chart_result.Text = "Results";
            // 
            // la_question
            // 
            this.la_question.AutoSize = true;
            this.la_question.Location = new System.Drawing.Point(12, 29);
            this.la_question.Name = "la_question";
            this.la_question.Size = new System.Drawing.Size(52, 13);
            this.la_question.TabIndex = 1;
            this.la_question.Text = "Question:";
            // 
            // lv_results
            // 
            this.lv_results.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_results.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.column_Address,
            this.column_Name,
            this.column_Group,
            this.column_Answer,
            this.column_Weight,
            this.column_ResponseTime,
            this.column_Score});
            this.lv_results.FullRowSelect = true;
            this.lv_results.GridLines = true;
            this.lv_results.Location = new System.Drawing.Point(14, 63);
            this.lv_results.Name = "lv_results";
            this.lv_results.Size = new System.Drawing.Size(632, 232);
            this.lv_results.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lv_results.TabIndex = 2;
            this.lv_results.UseCompatibleStateImageBehavior = false;
            this.lv_results.View = System.Windows.Forms.View.Details;
            this.lv_results.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lv_results_ColumnClick);
            // 
            // column_Address
            // 
            this.column_Address.Text = "Address";
            // 
            // column_Name
            // 
            this.column_Name.Text = "Name";
            this.column_Name.Width = 87;
            // 
            // column_Group
            // 
            this.column_Group.Text = "Group";
            this.column_Group.Width = 87;
            // 
            // column_Answer
            // 
            this.column_Answer.Text = "Answer";
            this.column_Answer.Width = 97;
            // 
            // column_Weight
            // 
            this.column_Weight.Text = "Weight";
            // 
            // column_ResponseTime
            // 
            this.column_ResponseTime.Text = "Reponse Time";
            this.column_ResponseTime.Width = 87;
            // 
            // column_Score
            // 
            this.column_Score.Text = "Score";
            this.column_Score.Width = 69;
            // 
            // cb_question
            // 
            this.cb_question.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_question.FormattingEnabled = true;
            this.cb_question.Location = new System.Drawing.Point(99, 26);
            this.cb_question.Name = "cb_question";
            this.cb_question.Size = new System.Drawing.Size(218, 21);
            this.cb_question.TabIndex = 3;
            this.cb_question.SelectedIndexChanged += new System.EventHandler(this.cb_question_SelectedIndexChanged);
            // 
            // ch_autoRefresh
            // 
            this.ch_autoRefresh.AutoSize = true;
            this.ch_autoRefresh.Location = new System.Drawing.Point(472, 28);
            this.ch_autoRefresh.Name = "ch_autoRefresh";
            this.ch_autoRefresh.Size = new System.Drawing.Size(94, 17);
            this.ch_autoRefresh.TabIndex = 5;
            this.ch_autoRefresh.Text = "Monitor results";
            this.ch_autoRefresh.UseVisualStyleBackColor = true;
            this.ch_autoRefresh.CheckedChanged += new System.EventHandler(this.ch_autoRefresh_CheckedChanged);
            // 
            // timer_updateResults
            // 
            this.timer_updateResults.Tick += new System.EventHandler(this.timer_updateResults_Tick);
            // 
            // bt_close
            // 
            this.bt_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_close.Location = new System.Drawing.Point(571, 460);
            this.bt_close.Name = "bt_close";
            this.bt_close.Size = new System.Drawing.Size(75, 23);
            this.bt_close.TabIndex = 6;
            this.bt_close.Text = "Close";
            this.bt_close.UseVisualStyleBackColor = true;
            this.bt_close.Click += new System.EventHandler(this.bt_close_Click);
            // 
            // cb_displayType
            // 
            this.cb_displayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_displayType.FormattingEnabled = true;
            this.cb_displayType.Location = new System.Drawing.Point(323, 26);
            this.cb_displayType.Name = "cb_displayType";
            this.cb_displayType.Size = new System.Drawing.Size(132, 21);
            this.cb_displayType.TabIndex = 7;
            this.cb_displayType.SelectedIndexChanged += new System.EventHandler(this.cb_displayType_SelectedIndexChanged);
            // 
            // VoteStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 495);
            this.Controls.Add(this.cb_displayType);
            this.Controls.Add(this.bt_close);
            this.Controls.Add(this.ch_autoRefresh);
            this.Controls.Add(this.cb_question);
            this.Controls.Add(this.lv_results);
            this.Controls.Add(this.la_question);
            this.Controls.Add(this.chart_result);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.Name = "VoteStatusForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VoteStatusForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.chart_result)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart chart_result;
        private System.Windows.Forms.Label la_question;
        private System.Windows.Forms.ListView lv_results;
        private System.Windows.Forms.ComboBox cb_question;
        private System.Windows.Forms.ColumnHeader column_Address;
        private System.Windows.Forms.ColumnHeader column_Name;
        private System.Windows.Forms.ColumnHeader column_Group;
        private System.Windows.Forms.ColumnHeader column_Answer;
        private System.Windows.Forms.ColumnHeader column_ResponseTime;
        private System.Windows.Forms.ColumnHeader column_Score;
        private System.Windows.Forms.CheckBox ch_autoRefresh;
        private System.Windows.Forms.Timer timer_updateResults;
        private System.Windows.Forms.Button bt_close;
        private System.Windows.Forms.ComboBox cb_displayType;
        private System.Windows.Forms.ColumnHeader column_Weight;
    }
}
