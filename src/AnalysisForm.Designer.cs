namespace TelnoRa {
    partial class AnalysisForm {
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
            la_result = new System.Windows.Forms.Label();
            cb_result = new System.Windows.Forms.ComboBox();
            tr_reportType = new System.Windows.Forms.TreeView();
            panel_options = new System.Windows.Forms.Panel();
            st_resultDate = new System.Windows.Forms.TextBox();
            fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            grid_results = new SourceGrid.Grid();
            bt_exportToCSV = new System.Windows.Forms.Button();
            bt_exportToHTML = new System.Windows.Forms.Button();
            bt_print = new System.Windows.Forms.Button();
            bt_delete = new System.Windows.Forms.Button();
            bt_fusion = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)fileSystemWatcher1).BeginInit();
            SuspendLayout();
            // 
            // la_result
            // 
            la_result.AutoSize = true;
            la_result.Location = new System.Drawing.Point(12, 18);
            la_result.Name = "la_result";
            la_result.Size = new System.Drawing.Size(40, 13);
            la_result.TabIndex = 0;
            la_result.Text = "Result:";
            // 
            // cb_result
            // 
            cb_result.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_result.FormattingEnabled = true;
            cb_result.Location = new System.Drawing.Point(88, 15);
            cb_result.Name = "cb_result";
            cb_result.Size = new System.Drawing.Size(193, 21);
            cb_result.TabIndex = 2;
            cb_result.SelectedIndexChanged += new System.EventHandler(cb_result_SelectedIndexChanged);
            // 
            // tr_reportType
            // 
            tr_reportType.Location = new System.Drawing.Point(12, 53);
            tr_reportType.Name = "tr_reportType";
            tr_reportType.Size = new System.Drawing.Size(198, 217);
            tr_reportType.TabIndex = 3;
            tr_reportType.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tr_reportType_AfterSelect);
            // 
            // panel_options
            // 
            panel_options.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            panel_options.Location = new System.Drawing.Point(12, 290);
            panel_options.Name = "panel_options";
            panel_options.Size = new System.Drawing.Size(198, 211);
            panel_options.TabIndex = 4;
            // 
            // st_resultDate
            // 
            st_resultDate.Location = new System.Drawing.Point(328, 15);
            st_resultDate.Name = "st_resultDate";
            st_resultDate.ReadOnly = true;
            st_resultDate.Size = new System.Drawing.Size(231, 20);
            st_resultDate.TabIndex = 7;
            // 
            // fileSystemWatcher1
            // 
            fileSystemWatcher1.EnableRaisingEvents = true;
            fileSystemWatcher1.SynchronizingObject = this;
            // 
            // grid_results
            // 
            grid_results.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            grid_results.EnableSort = true;
            grid_results.Location = new System.Drawing.Point(226, 53);
            grid_results.Name = "grid_results";
            grid_results.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            grid_results.SelectionMode = SourceGrid.GridSelectionMode.Cell;
            grid_results.Size = new System.Drawing.Size(450, 408);
            grid_results.TabIndex = 8;
            grid_results.TabStop = true;
            grid_results.ToolTipText = "";
            // 
            // bt_exportToCSV
            // 
            bt_exportToCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            bt_exportToCSV.Location = new System.Drawing.Point(226, 478);
            bt_exportToCSV.Name = "bt_exportToCSV";
            bt_exportToCSV.Size = new System.Drawing.Size(128, 23);
            bt_exportToCSV.TabIndex = 9;
            bt_exportToCSV.Text = "Export To CSV";
            bt_exportToCSV.UseVisualStyleBackColor = true;
            bt_exportToCSV.Click += new System.EventHandler(bt_exportToCSV_Click);
            // 
            // bt_exportToHTML
            // 
            bt_exportToHTML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            bt_exportToHTML.Location = new System.Drawing.Point(386, 478);
            bt_exportToHTML.Name = "bt_exportToHTML";
            bt_exportToHTML.Size = new System.Drawing.Size(128, 23);
            bt_exportToHTML.TabIndex = 10;
            bt_exportToHTML.Text = "Export To HTML";
            bt_exportToHTML.UseVisualStyleBackColor = true;
            bt_exportToHTML.Click += new System.EventHandler(bt_exportToHTML_Click);
            // 
            // bt_print
            // 
            bt_print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            bt_print.Location = new System.Drawing.Point(548, 478);
            bt_print.Name = "bt_print";
            bt_print.Size = new System.Drawing.Size(128, 23);
            bt_print.TabIndex = 11;
            bt_print.Text = "Print";
            bt_print.UseVisualStyleBackColor = true;
            bt_print.Click += new System.EventHandler(bt_print_Click);
            // 
            // bt_delete
            // 
            bt_delete.Location = new System.Drawing.Point(288, 14);
            bt_delete.Name = "bt_delete";
            bt_delete.Size = new System.Drawing.Size(31, 22);
            bt_delete.TabIndex = 12;
            bt_delete.Text = "-";
            bt_delete.UseVisualStyleBackColor = true;
            bt_delete.Click += new System.EventHandler(bt_delete_Click);
            // 
            // bt_fusion
            // 
            bt_fusion.Location = new System.Drawing.Point(601, 12);
            bt_fusion.Name = "bt_fusion";
            bt_fusion.Size = new System.Drawing.Size(75, 23);
            bt_fusion.TabIndex = 13;
            bt_fusion.Text = "Fusion";
            bt_fusion.UseVisualStyleBackColor = true;
            bt_fusion.Visible = false;
            bt_fusion.Click += new System.EventHandler(bt_fusion_Click);
            // 
            // AnalysisForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(689, 513);
            Controls.Add(bt_fusion);
            Controls.Add(bt_delete);
            Controls.Add(bt_print);
            Controls.Add(bt_exportToHTML);
            Controls.Add(bt_exportToCSV);
            Controls.Add(grid_results);
            Controls.Add(st_resultDate);
            Controls.Add(panel_options);
            Controls.Add(tr_reportType);
            Controls.Add(cb_result);
            Controls.Add(la_result);
            Name = "AnalysisForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "AnalysisForm";
            ((System.ComponentModel.ISupportInitialize)fileSystemWatcher1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label la_result;
        private System.Windows.Forms.ComboBox cb_result;
        private System.Windows.Forms.TreeView tr_reportType;
        private System.Windows.Forms.Panel panel_options;
        private System.Windows.Forms.TextBox st_resultDate;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private SourceGrid.Grid grid_results;
        private System.Windows.Forms.Button bt_print;
        private System.Windows.Forms.Button bt_exportToHTML;
        private System.Windows.Forms.Button bt_exportToCSV;
        private System.Windows.Forms.Button bt_delete;
        private System.Windows.Forms.Button bt_fusion;
    }
}
