namespace TelnoRa
{
    partial class SunVoteW52OptionsControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_ports = new System.Windows.Forms.ComboBox();
            this.la_port = new System.Windows.Forms.Label();
            this.bt_configureKeypads = new System.Windows.Forms.Button();
            this.bt_autodetect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cb_ports
            // 
            this.cb_ports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ports.FormattingEnabled = true;
            this.cb_ports.Location = new System.Drawing.Point(112, 18);
            this.cb_ports.Name = "cb_ports";
            this.cb_ports.Size = new System.Drawing.Size(102, 21);
            this.cb_ports.TabIndex = 0;
            this.cb_ports.SelectedIndexChanged += new System.EventHandler(this.cb_ports_SelectedIndexChanged);
            // 
            // la_port
            // 
            this.la_port.AutoSize = true;
            this.la_port.Location = new System.Drawing.Point(17, 21);
            this.la_port.Name = "la_port";
            this.la_port.Size = new System.Drawing.Size(56, 13);
            this.la_port.TabIndex = 1;
            this.la_port.Text = "COM Port:";
            // 
            // bt_configureKeypads
            // 
            this.bt_configureKeypads.Location = new System.Drawing.Point(20, 54);
            this.bt_configureKeypads.Name = "bt_configureKeypads";
            this.bt_configureKeypads.Size = new System.Drawing.Size(410, 23);
            this.bt_configureKeypads.TabIndex = 2;
            this.bt_configureKeypads.Text = "Configure Keypads";
            this.bt_configureKeypads.UseVisualStyleBackColor = true;
            this.bt_configureKeypads.Click += new System.EventHandler(this.bt_configureKeypads_Click);
            // 
            // bt_autodetect
            // 
            this.bt_autodetect.Location = new System.Drawing.Point(236, 16);
            this.bt_autodetect.Name = "bt_autodetect";
            this.bt_autodetect.Size = new System.Drawing.Size(194, 23);
            this.bt_autodetect.TabIndex = 3;
            this.bt_autodetect.Text = "AutoDetect";
            this.bt_autodetect.UseVisualStyleBackColor = true;
            this.bt_autodetect.Click += new System.EventHandler(this.bt_autodetect_Click);
            // 
            // SunVoteW52OptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bt_autodetect);
            this.Controls.Add(this.bt_configureKeypads);
            this.Controls.Add(this.la_port);
            this.Controls.Add(this.cb_ports);
            this.Name = "SunVoteW52OptionsControl";
            this.Size = new System.Drawing.Size(442, 89);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cb_ports;
        private System.Windows.Forms.Label la_port;
        private System.Windows.Forms.Button bt_configureKeypads;
        private System.Windows.Forms.Button bt_autodetect;
    }
}
