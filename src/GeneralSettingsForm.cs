/*
 * A dialog that edits the home directory and the interface language. The constructor builds the
 * controls, applies localized captions and loads the current values. Only Validate writes the
 * values back through Utilities; Cancel closes the dialog without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
    public partial class GeneralSettingsForm : Form
    {
        #region Form Edition
        private Label la_homeDirectory;
        private TextBox st_homeDirectory;
        private Button bt_homeDirectory;
        private ComboBox cb_language;
        private Button bt_cancel;
        private Button bt_validate;
        private Label la_language;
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
            this.la_homeDirectory = new System.Windows.Forms.Label();
            this.st_homeDirectory = new System.Windows.Forms.TextBox();
            this.bt_homeDirectory = new System.Windows.Forms.Button();
            this.cb_language = new System.Windows.Forms.ComboBox();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.la_language = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // la_homeDirectory
            // 
            this.la_homeDirectory.AutoSize = true;
            this.la_homeDirectory.Location = new System.Drawing.Point(12, 31);
            this.la_homeDirectory.Name = "la_homeDirectory";
            this.la_homeDirectory.Size = new System.Drawing.Size(83, 13);
            this.la_homeDirectory.TabIndex = 0;
            this.la_homeDirectory.Text = "Home Directory:";
            // 
            // st_homeDirectory
            // 
            this.st_homeDirectory.Location = new System.Drawing.Point(143, 28);
            this.st_homeDirectory.Name = "st_homeDirectory";
            this.st_homeDirectory.Size = new System.Drawing.Size(264, 20);
            this.st_homeDirectory.TabIndex = 1;
            // 
            // bt_homeDirectory
            // 
            this.bt_homeDirectory.Location = new System.Drawing.Point(413, 27);
            this.bt_homeDirectory.Name = "bt_homeDirectory";
            this.bt_homeDirectory.Size = new System.Drawing.Size(29, 21);
            this.bt_homeDirectory.TabIndex = 2;
            this.bt_homeDirectory.Text = "...";
            this.bt_homeDirectory.UseVisualStyleBackColor = true;
            this.bt_homeDirectory.Click += new System.EventHandler(this.bt_homeDirectory_Click);
            // 
            // cb_language
            // 
            this.cb_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_language.FormattingEnabled = true;
            this.cb_language.Location = new System.Drawing.Point(143, 69);
            this.cb_language.Name = "cb_language";
            this.cb_language.Size = new System.Drawing.Size(299, 21);
            this.cb_language.TabIndex = 3;
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(367, 114);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 27;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(15, 114);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 26;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // la_language
            // 
            this.la_language.AutoSize = true;
            this.la_language.Location = new System.Drawing.Point(12, 72);
            this.la_language.Name = "la_language";
            this.la_language.Size = new System.Drawing.Size(58, 13);
            this.la_language.TabIndex = 28;
            this.la_language.Text = "Language:";
            // 
            // GeneralSettingsForm
            // 
            this.AcceptButton = this.bt_validate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(454, 149);
            this.Controls.Add(this.la_language);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.cb_language);
            this.Controls.Add(this.bt_homeDirectory);
            this.Controls.Add(this.st_homeDirectory);
            this.Controls.Add(this.la_homeDirectory);
            this.Name = "GeneralSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GeneralSettingsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
        
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Overwrites the placeholder captions set in InitializeComponent, so it must run after it.
        /// </summary>
        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("GeneralSettingsForm_Title");

            la_homeDirectory.Text = Locale.GetString("GeneralSettingsForm_HomeDirectory"); ;
            la_language.Text = Locale.GetString("GeneralSettingsForm_Language"); ;

            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }

        public GeneralSettingsForm()
        {
            InitializeComponent();
            SetLocalizedStrings();
            Populate();
        }

        public void Populate()
        {
            st_homeDirectory.Text = Utilities.GetHomeDirectory();

            // The item order is the mapping to culture codes used by bt_validate_Click: index 0 is
            // fr-FR and index 1 is en-US.
            cb_language.Items.Add("Français");
            cb_language.Items.Add("English");

            string lang = Utilities.GetLanguage();
            switch (lang)
            {
                case "fr-FR":
                    cb_language.SelectedIndex = 0;
                    break;
                case "en-US":
                    cb_language.SelectedIndex = 1;
                    break;
                // Any other language leaves no item selected.
                default:
                    break;
            }
        }

        private void bt_homeDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            // The browser starts at the saved home directory, not at the text being edited. The
            // text box changes only when the user confirms.
            fd.SelectedPath = Utilities.GetHomeDirectory();
            fd.Description = Locale.GetString("Settings_SelectHomeDirectory");

            if (fd.ShowDialog() == DialogResult.OK)
            {
                st_homeDirectory.Text = fd.SelectedPath;
            }
        }

        private void bt_validate_Click(object sender, EventArgs e)
        {
            // Saves the directory text as typed. The button's DialogResult of OK then closes the
            // dialog after this handler runs.
            Utilities.SetHomeDirectory(st_homeDirectory.Text);
            // With no item selected (index -1), the language setting is left unchanged.
            switch (cb_language.SelectedIndex)
            {
                case 0:
                    Utilities.SetLanguage("fr-FR");
                    break;
                case 1:
                    Utilities.SetLanguage("en-US");
                    break;
            }
        }

    }
}
