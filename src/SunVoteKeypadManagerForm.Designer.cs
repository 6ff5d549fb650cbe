namespace TelnoRa
{
    partial class SunVoteKeypadManagerForm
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
            this.num_address = new System.Windows.Forms.NumericUpDown();
            this.bt_setAddress = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_address)).BeginInit();
            this.SuspendLayout();
            // 
            // num_address
            // 
            this.num_address.Location = new System.Drawing.Point(143, 16);
            this.num_address.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_address.Name = "num_address";
            this.num_address.Size = new System.Drawing.Size(87, 20);
            this.num_address.TabIndex = 3;
            // 
            // bt_setAddress
            // 
            this.bt_setAddress.Location = new System.Drawing.Point(12, 12);
            this.bt_setAddress.Name = "bt_setAddress";
            this.bt_setAddress.Size = new System.Drawing.Size(109, 24);
            this.bt_setAddress.TabIndex = 2;
            this.bt_setAddress.Text = "Set Address";
            this.bt_setAddress.UseVisualStyleBackColor = true;
            this.bt_setAddress.Click += new System.EventHandler(this.bt_setAddress_Click);
            // 
            // SunVoteKeypadManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 51);
            this.Controls.Add(this.num_address);
            this.Controls.Add(this.bt_setAddress);
            this.Name = "SunVoteKeypadManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SunVoteKeypadManagerForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SunVoteKeypadManagerForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.num_address)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown num_address;
        private System.Windows.Forms.Button bt_setAddress;
    }
}
