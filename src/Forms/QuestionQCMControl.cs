/*
 * Declares the layout of an editor panel for a multiple-choice question. It holds the theme and
 * question text boxes, the answer count and accepted-answer count, an editable two-column answer
 * list, and groups for how answers look and how they are scored. The control only builds and
 * positions these child controls. It reads and writes no question data and attaches no event
 * handlers, so any filling and reading of its fields must be added on top of the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoRa.Forms
{
    public class QuestionQCMControl : UserControl
    {
        System.Windows.Forms.Label la_separatorType;
        System.Windows.Forms.Label la_scoreMethod;
        System.Windows.Forms.ComboBox cb_separatorType;
        System.Windows.Forms.GroupBox gr_answersLook;
        System.Windows.Forms.Label la_prefixType;
        System.Windows.Forms.ComboBox cb_prefixType;
        System.Windows.Forms.GroupBox gr_Score;
        System.Windows.Forms.NumericUpDown num_globalScore;
        System.Windows.Forms.Label la_globalScore;
        System.Windows.Forms.ComboBox cb_scoreMethod;
        System.Windows.Forms.Button bt_options;
        System.Windows.Forms.ComboBox cb_label;
        System.Windows.Forms.ComboBox cb_theme;
        /// <summary>
        /// Column header for the answer text. It and Points are added to lv_answers in that order,
        /// so Label is the first column and Points the second.
        /// </summary>
        System.Windows.Forms.ColumnHeader Label;
        System.Windows.Forms.Label la_label;
        System.Windows.Forms.ListView lv_answers;
        System.Windows.Forms.ColumnHeader Points;
        System.Windows.Forms.NumericUpDown num_Answers;
        System.Windows.Forms.Label la_answers;
        System.Windows.Forms.NumericUpDown num_AcceptedAnswers;
        System.Windows.Forms.Label la_acceptedAnswers;
        System.Windows.Forms.Label la_theme;
        private System.ComponentModel.IContainer components = null;

        public QuestionQCMControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer component container before the base control cleans up its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on both group boxes and on the control itself, and the three numeric
        /// fields are put between BeginInit and EndInit. This lets every property be set before any
        /// layout pass or value check runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.la_separatorType = new System.Windows.Forms.Label();
            this.la_scoreMethod = new System.Windows.Forms.Label();
            this.cb_separatorType = new System.Windows.Forms.ComboBox();
            this.gr_answersLook = new System.Windows.Forms.GroupBox();
            this.la_prefixType = new System.Windows.Forms.Label();
            this.cb_prefixType = new System.Windows.Forms.ComboBox();
            this.gr_Score = new System.Windows.Forms.GroupBox();
            this.num_globalScore = new System.Windows.Forms.NumericUpDown();
            this.la_globalScore = new System.Windows.Forms.Label();
            this.cb_scoreMethod = new System.Windows.Forms.ComboBox();
            this.bt_options = new System.Windows.Forms.Button();
            this.cb_label = new System.Windows.Forms.ComboBox();
            this.cb_theme = new System.Windows.Forms.ComboBox();
            this.Label = new System.Windows.Forms.ColumnHeader();
            this.la_label = new System.Windows.Forms.Label();
            this.lv_answers = new System.Windows.Forms.ListView();
            this.Points = new System.Windows.Forms.ColumnHeader();
            this.num_Answers = new System.Windows.Forms.NumericUpDown();
            this.la_answers = new System.Windows.Forms.Label();
            this.num_AcceptedAnswers = new System.Windows.Forms.NumericUpDown();
            this.la_acceptedAnswers = new System.Windows.Forms.Label();
            this.la_theme = new System.Windows.Forms.Label();
            this.gr_answersLook.SuspendLayout();
            this.gr_Score.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_globalScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Answers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AcceptedAnswers)).BeginInit();
            this.SuspendLayout();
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
            // la_scoreMethod
            // 
            this.la_scoreMethod.AutoSize = true;
            this.la_scoreMethod.Location = new System.Drawing.Point(12, 27);
            this.la_scoreMethod.Name = "la_scoreMethod";
            this.la_scoreMethod.Size = new System.Drawing.Size(63, 13);
            this.la_scoreMethod.TabIndex = 25;
            this.la_scoreMethod.Text = "Score Rule:";
            // 
            // cb_separatorType
            // 
            this.cb_separatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_separatorType.FormattingEnabled = true;
            this.cb_separatorType.Location = new System.Drawing.Point(343, 24);
            this.cb_separatorType.Name = "cb_separatorType";
            this.cb_separatorType.Size = new System.Drawing.Size(65, 21);
            this.cb_separatorType.TabIndex = 26;
            // 
            // gr_answersLook
            // 
            this.gr_answersLook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.gr_answersLook.Controls.Add(this.la_separatorType);
            this.gr_answersLook.Controls.Add(this.cb_separatorType);
            this.gr_answersLook.Controls.Add(this.la_prefixType);
            this.gr_answersLook.Controls.Add(this.cb_prefixType);
            this.gr_answersLook.Location = new System.Drawing.Point(10, 304);
            this.gr_answersLook.Name = "gr_answersLook";
            this.gr_answersLook.Size = new System.Drawing.Size(465, 62);
            this.gr_answersLook.TabIndex = 39;
            this.gr_answersLook.TabStop = false;
            this.gr_answersLook.Text = "Answers Look";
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
            // cb_prefixType
            // 
            this.cb_prefixType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_prefixType.FormattingEnabled = true;
            this.cb_prefixType.Location = new System.Drawing.Point(91, 24);
            this.cb_prefixType.Name = "cb_prefixType";
            this.cb_prefixType.Size = new System.Drawing.Size(168, 21);
            this.cb_prefixType.TabIndex = 24;
            // 
            // gr_Score
            // 
            this.gr_Score.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.gr_Score.Controls.Add(this.num_globalScore);
            this.gr_Score.Controls.Add(this.la_globalScore);
            this.gr_Score.Controls.Add(this.la_scoreMethod);
            this.gr_Score.Controls.Add(this.cb_scoreMethod);
            this.gr_Score.Location = new System.Drawing.Point(10, 372);
            this.gr_Score.Name = "gr_Score";
            this.gr_Score.Size = new System.Drawing.Size(465, 59);
            this.gr_Score.TabIndex = 40;
            this.gr_Score.TabStop = false;
            this.gr_Score.Text = "Score Rules";
            // 
            // num_globalScore
            // 
            this.num_globalScore.Location = new System.Drawing.Point(368, 25);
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
            // cb_scoreMethod
            // 
            this.cb_scoreMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_scoreMethod.FormattingEnabled = true;
            this.cb_scoreMethod.Location = new System.Drawing.Point(91, 24);
            this.cb_scoreMethod.Name = "cb_scoreMethod";
            this.cb_scoreMethod.Size = new System.Drawing.Size(168, 21);
            this.cb_scoreMethod.TabIndex = 24;
            // 
            // bt_options
            // 
            this.bt_options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_options.AutoSize = true;
            this.bt_options.Location = new System.Drawing.Point(376, 68);
            this.bt_options.Name = "bt_options";
            this.bt_options.Size = new System.Drawing.Size(98, 23);
            this.bt_options.TabIndex = 38;
            this.bt_options.Text = "Options";
            this.bt_options.UseVisualStyleBackColor = true;
            // 
            // cb_label
            // 
            this.cb_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.cb_label.FormattingEnabled = true;
            this.cb_label.Location = new System.Drawing.Point(61, 37);
            this.cb_label.Name = "cb_label";
            this.cb_label.Size = new System.Drawing.Size(413, 21);
            this.cb_label.TabIndex = 37;
            // 
            // cb_theme
            // 
            this.cb_theme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.cb_theme.FormattingEnabled = true;
            this.cb_theme.Location = new System.Drawing.Point(61, 1);
            this.cb_theme.Name = "cb_theme";
            this.cb_theme.Size = new System.Drawing.Size(413, 21);
            this.cb_theme.TabIndex = 36;
            // 
            // Label
            // 
            this.Label.Text = "Label";
            this.Label.Width = 200;
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(3, 40);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(52, 13);
            this.la_label.TabIndex = 30;
            this.la_label.Text = "Question:";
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
            this.lv_answers.Location = new System.Drawing.Point(10, 101);
            this.lv_answers.MultiSelect = false;
            this.lv_answers.Name = "lv_answers";
            this.lv_answers.Size = new System.Drawing.Size(464, 197);
            this.lv_answers.TabIndex = 29;
            this.lv_answers.UseCompatibleStateImageBehavior = false;
            this.lv_answers.View = System.Windows.Forms.View.Details;
            // 
            // Points
            // 
            this.Points.Text = "Points";
            this.Points.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Points.Width = 64;
            // 
            // num_Answers
            // 
            this.num_Answers.Location = new System.Drawing.Point(61, 71);
            this.num_Answers.Name = "num_Answers";
            this.num_Answers.Size = new System.Drawing.Size(40, 20);
            this.num_Answers.TabIndex = 35;
            // 
            // la_answers
            // 
            this.la_answers.AutoSize = true;
            this.la_answers.Location = new System.Drawing.Point(5, 73);
            this.la_answers.Name = "la_answers";
            this.la_answers.Size = new System.Drawing.Size(50, 13);
            this.la_answers.TabIndex = 34;
            this.la_answers.Text = "Answers:";
            // 
            // num_AcceptedAnswers
            // 
            this.num_AcceptedAnswers.Location = new System.Drawing.Point(223, 71);
            this.num_AcceptedAnswers.Name = "num_AcceptedAnswers";
            this.num_AcceptedAnswers.Size = new System.Drawing.Size(40, 20);
            this.num_AcceptedAnswers.TabIndex = 33;
            // 
            // la_acceptedAnswers
            // 
            this.la_acceptedAnswers.AutoSize = true;
            this.la_acceptedAnswers.Location = new System.Drawing.Point(118, 73);
            this.la_acceptedAnswers.Name = "la_acceptedAnswers";
            this.la_acceptedAnswers.Size = new System.Drawing.Size(99, 13);
            this.la_acceptedAnswers.TabIndex = 32;
            this.la_acceptedAnswers.Text = "Accepted Answers:";
            // 
            // la_theme
            // 
            this.la_theme.AutoSize = true;
            this.la_theme.Location = new System.Drawing.Point(12, 4);
            this.la_theme.Name = "la_theme";
            this.la_theme.Size = new System.Drawing.Size(43, 13);
            this.la_theme.TabIndex = 31;
            this.la_theme.Text = "Theme:";
            // 
            // QuestionQCMControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gr_answersLook);
            this.Controls.Add(this.gr_Score);
            this.Controls.Add(this.bt_options);
            this.Controls.Add(this.cb_label);
            this.Controls.Add(this.cb_theme);
            this.Controls.Add(this.la_label);
            this.Controls.Add(this.lv_answers);
            this.Controls.Add(this.num_Answers);
            this.Controls.Add(this.la_answers);
            this.Controls.Add(this.num_AcceptedAnswers);
            this.Controls.Add(this.la_acceptedAnswers);
            this.Controls.Add(this.la_theme);
            this.Name = "QuestionQCMControl";
            this.Size = new System.Drawing.Size(482, 434);
            this.gr_answersLook.ResumeLayout(false);
            this.gr_answersLook.PerformLayout();
            this.gr_Score.ResumeLayout(false);
            this.gr_Score.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_globalScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Answers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AcceptedAnswers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
