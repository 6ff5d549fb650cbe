/*
 * Logs vote hardware events as lines in a list view for diagnosis. Each public handler formats its
 * arguments into one line and appends it. BaseEvent only traces its arguments, and it adds a line
 * when a keypad reports it is open with an info value of 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoRa
{
    public class VoteDiagnosticForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button bt_open;
        private System.Windows.Forms.Button bt_close;
        private System.Windows.Forms.ListView lv_results;
        private System.Windows.Forms.Button bt_start;
        private System.Windows.Forms.Button bt_stop;
        private System.Windows.Forms.TextBox st_address;
        private System.Windows.Forms.Button bt_setAddress;

        public VoteDiagnosticForm()
        {
            InitializeComponent();
            lv_results.Items.Add("Hello?");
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
            this.bt_open = new System.Windows.Forms.Button();
            this.bt_close = new System.Windows.Forms.Button();
            this.lv_results = new System.Windows.Forms.ListView();
            this.bt_start = new System.Windows.Forms.Button();
            this.bt_stop = new System.Windows.Forms.Button();
            this.st_address = new System.Windows.Forms.TextBox();
            this.bt_setAddress = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_open
            // 
            this.bt_open.Location = new System.Drawing.Point(12, 12);
            this.bt_open.Name = "bt_open";
            this.bt_open.Size = new System.Drawing.Size(79, 27);
            this.bt_open.TabIndex = 0;
            this.bt_open.Text = "open";
            this.bt_open.UseVisualStyleBackColor = true;
            this.bt_open.Click += new System.EventHandler(this.bt_open_Click);
            // 
            // bt_close
            // 
            this.bt_close.Location = new System.Drawing.Point(107, 12);
            this.bt_close.Name = "bt_close";
            this.bt_close.Size = new System.Drawing.Size(75, 27);
            this.bt_close.TabIndex = 1;
            this.bt_close.Text = "close";
            this.bt_close.UseVisualStyleBackColor = true;
            this.bt_close.Click += new System.EventHandler(this.bt_close_Click);
            // 
            // lv_results
            // 
            this.lv_results.Location = new System.Drawing.Point(13, 100);
            this.lv_results.Name = "lv_results";
            this.lv_results.Size = new System.Drawing.Size(506, 189);
            this.lv_results.TabIndex = 2;
            this.lv_results.UseCompatibleStateImageBehavior = false;
            this.lv_results.View = System.Windows.Forms.View.List;
            // 
            // bt_start
            // 
            this.bt_start.Location = new System.Drawing.Point(203, 12);
            this.bt_start.Name = "bt_start";
            this.bt_start.Size = new System.Drawing.Size(75, 27);
            this.bt_start.TabIndex = 3;
            this.bt_start.Text = "start";
            this.bt_start.UseVisualStyleBackColor = true;
            this.bt_start.Click += new System.EventHandler(this.bt_start_Click);
            // 
            // bt_stop
            // 
            this.bt_stop.Location = new System.Drawing.Point(294, 12);
            this.bt_stop.Name = "bt_stop";
            this.bt_stop.Size = new System.Drawing.Size(75, 27);
            this.bt_stop.TabIndex = 4;
            this.bt_stop.Text = "stop";
            this.bt_stop.UseVisualStyleBackColor = true;
            this.bt_stop.Click += new System.EventHandler(this.bt_stop_Click);
            // 
            // st_address
            // 
            this.st_address.Location = new System.Drawing.Point(107, 61);
            this.st_address.Name = "st_address";
            this.st_address.Size = new System.Drawing.Size(75, 20);
            this.st_address.TabIndex = 5;
            // 
            // bt_setAddress
            // 
            this.bt_setAddress.Location = new System.Drawing.Point(13, 59);
            this.bt_setAddress.Name = "bt_setAddress";
            this.bt_setAddress.Size = new System.Drawing.Size(75, 23);
            this.bt_setAddress.TabIndex = 6;
            this.bt_setAddress.Text = "Set Address";
            this.bt_setAddress.UseVisualStyleBackColor = true;
            this.bt_setAddress.Click += new System.EventHandler(this.bt_setAddress_Click);
            // 
            // VoteDiagnosticForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 318);
            this.Controls.Add(this.bt_setAddress);
            this.Controls.Add(this.st_address);
            this.Controls.Add(this.bt_stop);
            this.Controls.Add(this.bt_start);
            this.Controls.Add(this.lv_results);
            this.Controls.Add(this.bt_close);
            this.Controls.Add(this.bt_open);
            this.Name = "VoteDiagnosticForm";
            this.Text = "VoteDiagnosticForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void bt_open_Click(object sender, EventArgs e)
        {
            
        }

        private void bt_close_Click(object sender, EventArgs e)
        {

        }

        private void bt_start_Click(object sender, EventArgs e)
        {
        }

        private void bt_stop_Click(object sender, EventArgs e)
        {
        }

        private void bt_setAddress_Click(object sender, EventArgs e)
        {
            string address = "2,";
            address += st_address.Text;
            address += ",10";
        }

        public void Request_KeyStatus(int id, int type, int data)
        {
            // These handlers touch lv_results directly, so callers must run on the form's UI
            // thread. Nothing in this form removes items, so the list keeps growing while events
            // arrive.
            lv_results.Items.Add(string.Format("id {0} type {1} data {2}", id, type, data));
        }

        public void Choices_KeyStatus(int id, string text, double time)
        {
            // The time is shown under the label "data", in the same slot as the other handlers'
            // third value.
            lv_results.Items.Add(string.Format("id {0} text {1} data {2}", id, text, time));
        }

        public void Signin_KeyStatus(int id, int type, string data)
        {
            lv_results.Items.Add(string.Format("id {0} type {1} data {2}", id, type, data));
        }

        public void Connection_BaseOnline(int baseid, int state)
        {
            lv_results.Items.Add(string.Format("baseid {0} state {1}", baseid, state));
        }

        public void BaseEvent(short ID, short iMode, string info)
        {
            Utilities.Trace(ID + " " + iMode + " " + info);
            // Only the opened status is handled, and the mode is compared with that enum member
            // cast to short.
            if (iMode == (short)CKeyCardControler.KeyStatus.KS_OPENNED)
            {
                // Convert.ToInt32 throws FormatException if info is not an integer string. A null
                // info converts to 0, so no line is added.
                if (Convert.ToInt32(info) == 1)
                {
                    lv_results.Items.Add("Ok");
                }
            }
        }
    }
}
