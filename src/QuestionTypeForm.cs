/*
 * Dialog that lets the user pick a kind of question to create, then opens that kind's editor form
 * and hands back what the editor produced. Each type button builds its editor with the
 * presentation, passing the layouts list only when wizard mode is on, and shows it modally. On OK
 * the editor's Question is copied into this form's Question property. Either way the handler sets
 * this form's DialogResult and closes it, so a cancelled editor also cancels this dialog. The two
 * checkboxes mirror their state into the Wizard and CreateResult properties, which the caller
 * reads afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa
{
    //Form used to choose the type of question to create


    public class QuestionTypeForm : Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disabled and unchecked by the constructor when no layouts are given. Wizard then keeps
        /// its default false, and editors receive null layouts.
        /// </summary>
        private CheckBox ch_wizardMode;
        private Label la_questionQCM;
        private Label la_questionRank;
        private Label la_questionValue;
        private Label la_questionGrade;
        private Label la_questionAssembly;
        /// <summary>
        /// Hidden in InitializeComponent, so the user cannot change CreateResult through this form.
        /// </summary>
        private CheckBox ch_createResult;
        private Label la_questionSortedQCM;
        private Button bt_questionQCM;
        private Button bt_questionSortedQCM;
        private Button bt_questionRank;
        private Button bt_questionValue;
        private Button bt_questionGrade;
        private Button bt_questionAssembly;

        /// <summary>
        /// InitializeComponent must run before SetLocalizedStrings, which writes to the controls it
        /// creates. The layout check comes after both so that it overrides the designer state of
        /// the wizard checkbox.
        /// </summary>
        public QuestionTypeForm(EzPresentation presentation, List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();
            this.Presentation = presentation;
            this.Layouts = layouts;
            if (this.Layouts == null || this.Layouts.Count == 0)
            {
                ch_wizardMode.Enabled = false;
                ch_wizardMode.Checked = false;
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized ones. ch_createResult keeps its
        /// designer text, and the buttons show images only.
        /// </summary>
        void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("QuestionTypeForm_Title");
            ch_wizardMode.Text = Locale.GetString("QuestionTypeForm_Wizard");
            la_questionQCM.Text = Locale.GetString("QuestionTypeForm_QuestionQCM");
            la_questionSortedQCM.Text = Locale.GetString("QuestionTypeForm_QuestionSortedQCM");
            la_questionRank.Text = Locale.GetString("QuestionTypeForm_QuestionRank");
            la_questionValue.Text = Locale.GetString("QuestionTypeForm_QuestionValue");
            la_questionGrade.Text = Locale.GetString("QuestionTypeForm_QuestionGrade");
            la_questionAssembly.Text = Locale.GetString("QuestionTypeForm_QuestionAssembly");
            la_questionBet.Text = Locale.GetString("QuestionTypeForm_QuestionBet");


        }

        public EzPresentation Presentation { get; set; }
        /// <summary>
        /// Null until an editor closes with OK.
        /// </summary>
        public Question Question { get; set; }
        /// <summary>
        /// Set by the checkbox handler below and read by every type button when it builds an
        /// editor.
        /// </summary>
        public bool Wizard { get; set; }
        public bool CreateResult { get; set; }
        public List<EzLayout> Layouts { get; set; }

        private void ch_wizardMode_CheckedChanged(object sender, EventArgs e)
        {
            this.Wizard = ch_wizardMode.Checked;
        }

        private void ch_createResult_CheckedChanged(object sender, EventArgs e)
        {
            this.CreateResult = ch_createResult.Checked;
        }

        /// <summary>
        /// Each type handler follows this pattern. Closing with Cancel after the editor is
        /// dismissed means the user cannot back out of one editor and pick another type in the same
        /// dialog.
        /// </summary>
        private void bt_questionQCM_Click(object sender, EventArgs e)
        {
            QuestionQCMForm questionForm = new QuestionQCMForm(Presentation, Wizard ? Layouts : null);

            if (questionForm.ShowDialog() == DialogResult.OK)
            {
                Question = questionForm.Question;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void bt_questionSortedQCM_Click(object sender, EventArgs e)
        {
            QuestionSortedQCMForm questionForm = new QuestionSortedQCMForm(Presentation, Wizard ? Layouts : null);

            if (questionForm.ShowDialog() == DialogResult.OK)
            {
                Question = questionForm.Question;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

        }

        private void bt_questionRank_Click(object sender, EventArgs e)
        {
            QuestionRankForm questionForm = new QuestionRankForm(Presentation, Wizard ? Layouts : null);

            if (questionForm.ShowDialog() == DialogResult.OK)
            {
                Question = questionForm.Question;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

        }

        private void bt_questionValue_Click(object sender, EventArgs e)
        {
            QuestionValueForm questionForm = new QuestionValueForm(Presentation, Wizard ? Layouts : null);

            if (questionForm.ShowDialog() == DialogResult.OK)
            {
                Question = questionForm.Question;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void bt_questionGrade_Click(object sender, EventArgs e)
        {
            QuestionGradeForm questionForm = new QuestionGradeForm(Presentation, Wizard ? Layouts : null);

            if (questionForm.ShowDialog() == DialogResult.OK)
            {
                Question = questionForm.Question;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void bt_questionAssembly_Click(object sender, EventArgs e)
        {
            QuestionAssemblyForm questionForm = new QuestionAssemblyForm(Presentation, Wizard ? Layouts : null);

            if (questionForm.ShowDialog() == DialogResult.OK)
            {
                Question = questionForm.Question;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionTypeForm));
            this.ch_wizardMode = new System.Windows.Forms.CheckBox();
            this.la_questionQCM = new System.Windows.Forms.Label();
            this.la_questionRank = new System.Windows.Forms.Label();
            this.la_questionValue = new System.Windows.Forms.Label();
            this.la_questionGrade = new System.Windows.Forms.Label();
            this.la_questionAssembly = new System.Windows.Forms.Label();
            this.ch_createResult = new System.Windows.Forms.CheckBox();
            this.la_questionSortedQCM = new System.Windows.Forms.Label();
            this.bt_questionQCM = new System.Windows.Forms.Button();
            this.bt_questionSortedQCM = new System.Windows.Forms.Button();
            this.bt_questionRank = new System.Windows.Forms.Button();
            this.bt_questionValue = new System.Windows.Forms.Button();
            this.bt_questionGrade = new System.Windows.Forms.Button();
            this.bt_questionAssembly = new System.Windows.Forms.Button();
            this.bt_questionBet = new System.Windows.Forms.Button();
            this.la_questionBet = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ch_wizardMode
            // 
            this.ch_wizardMode.AutoSize = true;
            this.ch_wizardMode.Location = new System.Drawing.Point(13, 10);
            this.ch_wizardMode.Name = "ch_wizardMode";
            this.ch_wizardMode.Size = new System.Drawing.Size(188, 17);
            this.ch_wizardMode.TabIndex = 1;
            this.ch_wizardMode.Text = "Make a question from current slide";
            this.ch_wizardMode.UseVisualStyleBackColor = true;
            this.ch_wizardMode.CheckedChanged += new System.EventHandler(this.ch_wizardMode_CheckedChanged);
            // 
            // la_questionQCM
            // 
            this.la_questionQCM.Location = new System.Drawing.Point(104, 43);
            this.la_questionQCM.Name = "la_questionQCM";
            this.la_questionQCM.Size = new System.Drawing.Size(281, 64);
            this.la_questionQCM.TabIndex = 5;
            this.la_questionQCM.Text = "QCM Question:\r\n...\r\n";
            // 
            // la_questionRank
            // 
            this.la_questionRank.Location = new System.Drawing.Point(104, 292);
            this.la_questionRank.Name = "la_questionRank";
            this.la_questionRank.Size = new System.Drawing.Size(281, 64);
            this.la_questionRank.TabIndex = 6;
            this.la_questionRank.Text = "Rank Question:\r\n...\r\n";
            // 
            // la_questionValue
            // 
            this.la_questionValue.Location = new System.Drawing.Point(104, 209);
            this.la_questionValue.Name = "la_questionValue";
            this.la_questionValue.Size = new System.Drawing.Size(281, 64);
            this.la_questionValue.TabIndex = 7;
            this.la_questionValue.Text = "Value Question:\r\n...";
            // 
            // la_questionGrade
            // 
            this.la_questionGrade.Location = new System.Drawing.Point(104, 375);
            this.la_questionGrade.Name = "la_questionGrade";
            this.la_questionGrade.Size = new System.Drawing.Size(281, 64);
            this.la_questionGrade.TabIndex = 8;
            this.la_questionGrade.Text = "Grade Question:\r\n...";
            // 
            // la_questionAssembly
            // 
            this.la_questionAssembly.Location = new System.Drawing.Point(104, 458);
            this.la_questionAssembly.Name = "la_questionAssembly";
            this.la_questionAssembly.Size = new System.Drawing.Size(281, 64);
            this.la_questionAssembly.TabIndex = 10;
            this.la_questionAssembly.Text = "Assembly Question:\r\n...";
            // 
            // ch_createResult
            // 
            this.ch_createResult.AutoSize = true;
            this.ch_createResult.Location = new System.Drawing.Point(243, 10);
            this.ch_createResult.Name = "ch_createResult";
            this.ch_createResult.Size = new System.Drawing.Size(120, 17);
            this.ch_createResult.TabIndex = 11;
            this.ch_createResult.Text = "Create result screen";
            this.ch_createResult.UseVisualStyleBackColor = true;
            this.ch_createResult.Visible = false;
            this.ch_createResult.CheckedChanged += new System.EventHandler(this.ch_createResult_CheckedChanged);
            // 
            // la_questionSortedQCM
            // 
            this.la_questionSortedQCM.Location = new System.Drawing.Point(104, 126);
            this.la_questionSortedQCM.Name = "la_questionSortedQCM";
            this.la_questionSortedQCM.Size = new System.Drawing.Size(281, 64);
            this.la_questionSortedQCM.TabIndex = 13;
            this.la_questionSortedQCM.Text = "Sorted QCM Question:\r\n...\r\n";
            // 
            // bt_questionQCM
            // 
            this.bt_questionQCM.Image = ((System.Drawing.Image)(resources.GetObject("bt_questionQCM.Image")));
            this.bt_questionQCM.Location = new System.Drawing.Point(13, 43);
            this.bt_questionQCM.Name = "bt_questionQCM";
            this.bt_questionQCM.Size = new System.Drawing.Size(74, 77);
            this.bt_questionQCM.TabIndex = 14;
            this.bt_questionQCM.UseVisualStyleBackColor = true;
            this.bt_questionQCM.Click += new System.EventHandler(this.bt_questionQCM_Click);
            // 
            // bt_questionSortedQCM
            // 
            this.bt_questionSortedQCM.Image = ((System.Drawing.Image)(resources.GetObject("bt_questionSortedQCM.Image")));
            this.bt_questionSortedQCM.Location = new System.Drawing.Point(12, 126);
            this.bt_questionSortedQCM.Name = "bt_questionSortedQCM";
            this.bt_questionSortedQCM.Size = new System.Drawing.Size(74, 77);
            this.bt_questionSortedQCM.TabIndex = 15;
            this.bt_questionSortedQCM.UseVisualStyleBackColor = true;
            this.bt_questionSortedQCM.Click += new System.EventHandler(this.bt_questionSortedQCM_Click);
            // 
            // bt_questionRank
            // 
            this.bt_questionRank.Image = ((System.Drawing.Image)(resources.GetObject("bt_questionRank.Image")));
            this.bt_questionRank.Location = new System.Drawing.Point(13, 292);
            this.bt_questionRank.Name = "bt_questionRank";
            this.bt_questionRank.Size = new System.Drawing.Size(74, 77);
            this.bt_questionRank.TabIndex = 16;
            this.bt_questionRank.UseVisualStyleBackColor = true;
            this.bt_questionRank.Click += new System.EventHandler(this.bt_questionRank_Click);
            // 
            // bt_questionValue
            // 
            this.bt_questionValue.Image = ((System.Drawing.Image)(resources.GetObject("bt_questionValue.Image")));
            this.bt_questionValue.Location = new System.Drawing.Point(13, 209);
            this.bt_questionValue.Name = "bt_questionValue";
            this.bt_questionValue.Size = new System.Drawing.Size(74, 77);
            this.bt_questionValue.TabIndex = 17;
            this.bt_questionValue.UseVisualStyleBackColor = true;
            this.bt_questionValue.Click += new System.EventHandler(this.bt_questionValue_Click);
            // 
            // bt_questionGrade
            // 
            this.bt_questionGrade.Image = ((System.Drawing.Image)(resources.GetObject("bt_questionGrade.Image")));
            this.bt_questionGrade.Location = new System.Drawing.Point(13, 375);
            this.bt_questionGrade.Name = "bt_questionGrade";
            this.bt_questionGrade.Size = new System.Drawing.Size(74, 77);
            this.bt_questionGrade.TabIndex = 18;
            this.bt_questionGrade.UseVisualStyleBackColor = true;
            this.bt_questionGrade.Click += new System.EventHandler(this.bt_questionGrade_Click);
            // 
            // bt_questionAssembly
            // 
            this.bt_questionAssembly.Image = ((System.Drawing.Image)(resources.GetObject("bt_questionAssembly.Image")));
            this.bt_questionAssembly.Location = new System.Drawing.Point(13, 458);
            this.bt_questionAssembly.Name = "bt_questionAssembly";
            this.bt_questionAssembly.Size = new System.Drawing.Size(74, 77);
            this.bt_questionAssembly.TabIndex = 19;
            this.bt_questionAssembly.UseVisualStyleBackColor = true;
            this.bt_questionAssembly.Click += new System.EventHandler(this.bt_questionAssembly_Click);
            // 
            // bt_questionBet
            // 
            this.bt_questionBet.Image = ((System.Drawing.Image)(resources.GetObject("bt_questionBet.Image")));
            this.bt_questionBet.Location = new System.Drawing.Point(13, 540);
            this.bt_questionBet.Name = "bt_questionBet";
            this.bt_questionBet.Size = new System.Drawing.Size(74, 77);
            this.bt_questionBet.TabIndex = 21;
            this.bt_questionBet.UseVisualStyleBackColor = true;
            this.bt_questionBet.Click += new System.EventHandler(this.bt_questionBet_Click);
            // 
            // la_questionBet
            // 
            this.la_questionBet.Location = new System.Drawing.Point(104, 540);
            this.la_questionBet.Name = "la_questionBet";
            this.la_questionBet.Size = new System.Drawing.Size(281, 64);
            this.la_questionBet.TabIndex = 20;
            this.la_questionBet.Text = "Bet Question:\r\n...\r\n";
            // 
            // QuestionTypeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 630);
            this.Controls.Add(this.bt_questionBet);
            this.Controls.Add(this.la_questionBet);
            this.Controls.Add(this.bt_questionAssembly);
            this.Controls.Add(this.bt_questionGrade);
            this.Controls.Add(this.bt_questionValue);
            this.Controls.Add(this.bt_questionRank);
            this.Controls.Add(this.bt_questionSortedQCM);
            this.Controls.Add(this.bt_questionQCM);
            this.Controls.Add(this.la_questionSortedQCM);
            this.Controls.Add(this.ch_createResult);
            this.Controls.Add(this.la_questionAssembly);
            this.Controls.Add(this.la_questionGrade);
            this.Controls.Add(this.la_questionValue);
            this.Controls.Add(this.la_questionRank);
            this.Controls.Add(this.la_questionQCM);
            this.Controls.Add(this.ch_wizardMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuestionTypeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Question Type";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        /// <summary>
        /// This handler matches the other type buttons. It opens the bet editor.
        /// </summary>
        private void bt_questionBet_Click(object sender, EventArgs e)
        {
            QuestionBetForm questionForm = new QuestionBetForm(Presentation, Wizard ? Layouts : null);

            if (questionForm.ShowDialog() == DialogResult.OK)
            {
                Question = questionForm.Question;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Declared after InitializeComponent but created and placed there like the other controls.
        /// SetLocalizedStrings sets la_questionBet's text.
        /// </summary>
        private Button bt_questionBet;
        private Label la_questionBet;
    }
}
