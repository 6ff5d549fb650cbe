/*
 * A dialog for editing one or more results tied to a presentation. The user picks a result in an
 * editable combo box, then moves through three pages with their tabs hidden: questions or themes,
 * then users or groups, then a result type with its options panel. The constructor clones the
 * given result into m_resultTemp and builds m_listResults from the given ids, or from the clone
 * alone when the ids are null. It then fills the controls through the Update* methods. The Save*
 * methods copy control state back into m_resultTemp before the form switches to another result,
 * creates one, or closes with Validate. Each creation, switch or deletion is recorded in
 * ResultEditionStates for the caller to read.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace TelnoRa
{
    public class ResultForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.Label la_currentResult;
        /// <summary>
        /// Left editable, unlike the other combo boxes, so its text doubles as the editor for the
        /// shown result's label.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_currentResult;
        private System.Windows.Forms.Button bt_newResult;
        private System.Windows.Forms.Button bt_deleteResult;
        /// <summary>
        /// Project TabControl with HideTabs set, so the pages are reached only through the Next and
        /// Previous buttons.
        /// </summary>
        private TabControl tabControl;

        private System.Windows.Forms.TabPage tab_questions;
        private System.Windows.Forms.TabPage tab_audience;
        private System.Windows.Forms.TabPage tab_resultType;
        private System.Windows.Forms.TabPage tabPage1;

        private System.Windows.Forms.ListView lv_questionSelection;
        private System.Windows.Forms.Button bt_questionsToUsers;
        private System.Windows.Forms.ComboBox cb_questionSelection;
        private System.Windows.Forms.Label la_questionSelection;
        private System.Windows.Forms.ColumnHeader column_Label;
        private System.Windows.Forms.ColumnHeader column_Type;

        private System.Windows.Forms.Button bt_usersToResultType;
        private System.Windows.Forms.ComboBox cb_userSelection;
        private System.Windows.Forms.Label la_userSelection;
        private System.Windows.Forms.ListView lv_userSelection;
        private System.Windows.Forms.Button bt_usersToQuestions;

        private System.Windows.Forms.Button bt_resultTypeToUsers;
        private System.Windows.Forms.Label la_resultType;
        private System.Windows.Forms.ComboBox cb_resultType;
        /// <summary>
        /// Holds at most one options control at a time; ShowOptions disposes the old one before
        /// adding the next.
        /// </summary>
        private System.Windows.Forms.Panel panel_result;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Ids of the results to edit. Null means the dialog edits a single new result, the clone,
        /// and marks it ADDED.
        /// </summary>
        private List<int> m_listResultsId;
        /// <summary>
        /// Kept in the same order as the cb_currentResult items, because the selection handler
        /// indexes this list with the combo index.
        /// </summary>
        private List<Result> m_listResults;
        /// <summary>
        /// Item i of cb_resultType names type i of this list, so a combo index converts directly to
        /// a ResultType.
        /// </summary>
        private List<ResultType> m_listResultTypes;
        /// <summary>
        /// The result the controls currently show and the Save* methods write into; ClearResult
        /// sets it to null.
        /// </summary>
        private Result m_resultTemp;

        /// <summary>
        /// Holds the options control shown in panel_result through its Control property, and moves
        /// option values between that control and a result.
        /// </summary>
        private ResultOptionsForm m_optionsForm;

        private Result m_Result;
        private List<ResultEditionState> m_listResultEditionStates;
        private EzPresentation m_Presentation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Builds the control tree with layout suspended. SetLocalizedStrings later replaces most
        /// texts set here. Validate and Cancel carry DialogResult OK and Cancel and act as the
        /// Accept and Cancel buttons, so either one closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.la_currentResult = new System.Windows.Forms.Label();
            this.cb_currentResult = new System.Windows.Forms.ComboBox();
            this.bt_newResult = new System.Windows.Forms.Button();
            this.bt_deleteResult = new System.Windows.Forms.Button();
            this.tabControl = new TabControl();
            this.tab_questions = new System.Windows.Forms.TabPage();
            this.bt_questionsToUsers = new System.Windows.Forms.Button();
            this.cb_questionSelection = new System.Windows.Forms.ComboBox();
            this.la_questionSelection = new System.Windows.Forms.Label();
            this.lv_questionSelection = new System.Windows.Forms.ListView();
            this.column_Label = new System.Windows.Forms.ColumnHeader();
            this.column_Type = new System.Windows.Forms.ColumnHeader();
            this.tab_audience = new System.Windows.Forms.TabPage();
            this.bt_usersToQuestions = new System.Windows.Forms.Button();
            this.bt_usersToResultType = new System.Windows.Forms.Button();
            this.cb_userSelection = new System.Windows.Forms.ComboBox();
            this.la_userSelection = new System.Windows.Forms.Label();
            this.lv_userSelection = new System.Windows.Forms.ListView();
            this.tab_resultType = new System.Windows.Forms.TabPage();
            this.bt_resultTypeToUsers = new System.Windows.Forms.Button();
            this.panel_result = new System.Windows.Forms.Panel();
            this.la_resultType = new System.Windows.Forms.Label();
            this.cb_resultType = new System.Windows.Forms.ComboBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabControl.SuspendLayout();
            this.tab_questions.SuspendLayout();
            this.tab_audience.SuspendLayout();
            this.tab_resultType.SuspendLayout();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(619, 445);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 21;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(11, 445);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 20;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // la_currentResult
            // 
            this.la_currentResult.AutoSize = true;
            this.la_currentResult.Location = new System.Drawing.Point(8, 9);
            this.la_currentResult.Name = "la_currentResult";
            this.la_currentResult.Size = new System.Drawing.Size(77, 13);
            this.la_currentResult.TabIndex = 22;
            this.la_currentResult.Text = "Current Result:";
            // 
            // cb_currentResult
            // 
            this.cb_currentResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_currentResult.FormattingEnabled = true;
            this.cb_currentResult.Location = new System.Drawing.Point(152, 6);
            this.cb_currentResult.Name = "cb_currentResult";
            this.cb_currentResult.Size = new System.Drawing.Size(352, 21);
            this.cb_currentResult.TabIndex = 23;
            this.cb_currentResult.SelectedIndexChanged += new System.EventHandler(this.cb_currentResult_SelectedIndexChanged);
            this.cb_currentResult.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cb_currentResult_KeyPress);
            // 
            // bt_newResult
            // 
            this.bt_newResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_newResult.AutoSize = true;
            this.bt_newResult.Location = new System.Drawing.Point(510, 4);
            this.bt_newResult.Name = "bt_newResult";
            this.bt_newResult.Size = new System.Drawing.Size(90, 23);
            this.bt_newResult.TabIndex = 24;
            this.bt_newResult.Text = "New";
            this.bt_newResult.UseVisualStyleBackColor = true;
            this.bt_newResult.Click += new System.EventHandler(this.bt_newResult_Click);
            // 
            // bt_deleteResult
            // 
            this.bt_deleteResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_deleteResult.AutoSize = true;
            this.bt_deleteResult.Location = new System.Drawing.Point(606, 4);
            this.bt_deleteResult.Name = "bt_deleteResult";
            this.bt_deleteResult.Size = new System.Drawing.Size(90, 23);
            this.bt_deleteResult.TabIndex = 25;
            this.bt_deleteResult.Text = "Delete";
            this.bt_deleteResult.UseVisualStyleBackColor = true;
            this.bt_deleteResult.Click += new System.EventHandler(this.bt_deleteResult_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tab_questions);
            this.tabControl.Controls.Add(this.tab_audience);
            this.tabControl.Controls.Add(this.tab_resultType);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.HideTabs = true;
            this.tabControl.ItemSize = new System.Drawing.Size(58, 18);
            this.tabControl.Location = new System.Drawing.Point(11, 33);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(683, 392);
            this.tabControl.TabIndex = 0;
            // 
            // tab_questions
            // 
            this.tab_questions.BackColor = System.Drawing.SystemColors.Control;
            this.tab_questions.Controls.Add(this.bt_questionsToUsers);
            this.tab_questions.Controls.Add(this.cb_questionSelection);
            this.tab_questions.Controls.Add(this.la_questionSelection);
            this.tab_questions.Controls.Add(this.lv_questionSelection);
            this.tab_questions.Location = new System.Drawing.Point(0, 0);
            this.tab_questions.Name = "tab_questions";
            this.tab_questions.Padding = new System.Windows.Forms.Padding(3);
            this.tab_questions.Size = new System.Drawing.Size(683, 392);
            this.tab_questions.TabIndex = 0;
            this.tab_questions.Text = "Questions";
            // 
            // bt_questionsToUsers
            // 
            this.bt_questionsToUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_questionsToUsers.AutoSize = true;
            this.bt_questionsToUsers.Location = new System.Drawing.Point(581, 324);
            this.bt_questionsToUsers.Name = "bt_questionsToUsers";
            this.bt_questionsToUsers.Size = new System.Drawing.Size(75, 23);
            this.bt_questionsToUsers.TabIndex = 3;
            this.bt_questionsToUsers.Text = "Next";
            this.bt_questionsToUsers.UseVisualStyleBackColor = true;
            this.bt_questionsToUsers.Click += new System.EventHandler(this.bt_questionsToUsers_Click);
            // 
            // cb_questionSelection
            // 
            this.cb_questionSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_questionSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_questionSelection.FormattingEnabled = true;
            this.cb_questionSelection.Location = new System.Drawing.Point(161, 17);
            this.cb_questionSelection.Name = "cb_questionSelection";
            this.cb_questionSelection.Size = new System.Drawing.Size(495, 21);
            this.cb_questionSelection.TabIndex = 2;
            this.cb_questionSelection.SelectedIndexChanged += new System.EventHandler(this.cb_questionSelection_SelectedIndexChanged);
            // 
            // la_questionSelection
            // 
            this.la_questionSelection.AutoSize = true;
            this.la_questionSelection.Location = new System.Drawing.Point(18, 20);
            this.la_questionSelection.Name = "la_questionSelection";
            this.la_questionSelection.Size = new System.Drawing.Size(74, 13);
            this.la_questionSelection.TabIndex = 1;
            this.la_questionSelection.Text = "Result Scope:";
            // 
            // lv_questionSelection
            // 
            this.lv_questionSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_questionSelection.CheckBoxes = true;
            this.lv_questionSelection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.column_Label,
            this.column_Type});
            this.lv_questionSelection.FullRowSelect = true;
            this.lv_questionSelection.Location = new System.Drawing.Point(21, 59);
            this.lv_questionSelection.Name = "lv_questionSelection";
            this.lv_questionSelection.Size = new System.Drawing.Size(635, 250);
            this.lv_questionSelection.TabIndex = 0;
            this.lv_questionSelection.UseCompatibleStateImageBehavior = false;
            this.lv_questionSelection.View = System.Windows.Forms.View.Details;
            // 
            // column_Label
            // 
            this.column_Label.Text = "Label";
            this.column_Label.Width = 459;
            // 
            // column_Type
            // 
            this.column_Type.Text = "Type";
            this.column_Type.Width = 157;
            // 
            // tab_audience
            // 
            this.tab_audience.BackColor = System.Drawing.SystemColors.Control;
            this.tab_audience.Controls.Add(this.bt_usersToQuestions);
            this.tab_audience.Controls.Add(this.bt_usersToResultType);
            this.tab_audience.Controls.Add(this.cb_userSelection);
            this.tab_audience.Controls.Add(this.la_userSelection);
            this.tab_audience.Controls.Add(this.lv_userSelection);
            this.tab_audience.Location = new System.Drawing.Point(0, 0);
            this.tab_audience.Name = "tab_audience";
            this.tab_audience.Padding = new System.Windows.Forms.Padding(3);
            this.tab_audience.Size = new System.Drawing.Size(683, 392);
            this.tab_audience.TabIndex = 1;
            this.tab_audience.Text = "Audience";
            // 
            // bt_usersToQuestions
            // 
            this.bt_usersToQuestions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_usersToQuestions.AutoSize = true;
            this.bt_usersToQuestions.Location = new System.Drawing.Point(21, 324);
            this.bt_usersToQuestions.Name = "bt_usersToQuestions";
            this.bt_usersToQuestions.Size = new System.Drawing.Size(75, 23);
            this.bt_usersToQuestions.TabIndex = 6;
            this.bt_usersToQuestions.Text = "Previous";
            this.bt_usersToQuestions.UseVisualStyleBackColor = true;
            this.bt_usersToQuestions.Click += new System.EventHandler(this.bt_usersToQuestions_Click);
            // 
            // bt_usersToResultType
            // 
            this.bt_usersToResultType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_usersToResultType.AutoSize = true;
            this.bt_usersToResultType.Location = new System.Drawing.Point(581, 324);
            this.bt_usersToResultType.Name = "bt_usersToResultType";
            this.bt_usersToResultType.Size = new System.Drawing.Size(75, 23);
            this.bt_usersToResultType.TabIndex = 5;
            this.bt_usersToResultType.Text = "Next";
            this.bt_usersToResultType.UseVisualStyleBackColor = true;
            this.bt_usersToResultType.Click += new System.EventHandler(this.bt_usersToResultType_Click);
            // 
            // cb_userSelection
            // 
            this.cb_userSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_userSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_userSelection.FormattingEnabled = true;
            this.cb_userSelection.Location = new System.Drawing.Point(161, 17);
            this.cb_userSelection.Name = "cb_userSelection";
            this.cb_userSelection.Size = new System.Drawing.Size(495, 21);
            this.cb_userSelection.TabIndex = 4;
            this.cb_userSelection.SelectedIndexChanged += new System.EventHandler(this.cb_userSelection_SelectedIndexChanged);
            // 
            // la_userSelection
            // 
            this.la_userSelection.AutoSize = true;
            this.la_userSelection.Location = new System.Drawing.Point(18, 20);
            this.la_userSelection.Name = "la_userSelection";
            this.la_userSelection.Size = new System.Drawing.Size(41, 13);
            this.la_userSelection.TabIndex = 3;
            this.la_userSelection.Text = "Target:";
            // 
            // lv_userSelection
            // 
            this.lv_userSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_userSelection.CheckBoxes = true;
            this.lv_userSelection.FullRowSelect = true;
            this.lv_userSelection.Location = new System.Drawing.Point(21, 59);
            this.lv_userSelection.Name = "lv_userSelection";
            this.lv_userSelection.Size = new System.Drawing.Size(635, 250);
            this.lv_userSelection.TabIndex = 0;
            this.lv_userSelection.UseCompatibleStateImageBehavior = false;
            this.lv_userSelection.View = System.Windows.Forms.View.List;
            // 
            // tab_resultType
            // 
            this.tab_resultType.BackColor = System.Drawing.SystemColors.Control;
            this.tab_resultType.Controls.Add(this.bt_resultTypeToUsers);
            this.tab_resultType.Controls.Add(this.panel_result);
            this.tab_resultType.Controls.Add(this.la_resultType);
            this.tab_resultType.Controls.Add(this.cb_resultType);
            this.tab_resultType.Location = new System.Drawing.Point(0, 0);
            this.tab_resultType.Name = "tab_resultType";
            this.tab_resultType.Padding = new System.Windows.Forms.Padding(3);
            this.tab_resultType.Size = new System.Drawing.Size(683, 392);
            this.tab_resultType.TabIndex = 2;
            this.tab_resultType.Text = "Result Type";
            // 
            // bt_resultTypeToUsers
            // 
            this.bt_resultTypeToUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_resultTypeToUsers.AutoSize = true;
            this.bt_resultTypeToUsers.Location = new System.Drawing.Point(21, 324);
            this.bt_resultTypeToUsers.Name = "bt_resultTypeToUsers";
            this.bt_resultTypeToUsers.Size = new System.Drawing.Size(75, 23);
            this.bt_resultTypeToUsers.TabIndex = 8;
            this.bt_resultTypeToUsers.Text = "Previous";
            this.bt_resultTypeToUsers.UseVisualStyleBackColor = true;
            this.bt_resultTypeToUsers.Click += new System.EventHandler(this.bt_resultTypeToUsers_Click);
            // 
            // panel_result
            // 
            this.panel_result.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_result.Location = new System.Drawing.Point(21, 59);
            this.panel_result.Name = "panel_result";
            this.panel_result.Size = new System.Drawing.Size(635, 250);
            this.panel_result.TabIndex = 2;
            // 
            // la_resultType
            // 
            this.la_resultType.AutoSize = true;
            this.la_resultType.Location = new System.Drawing.Point(18, 20);
            this.la_resultType.Name = "la_resultType";
            this.la_resultType.Size = new System.Drawing.Size(67, 13);
            this.la_resultType.TabIndex = 1;
            this.la_resultType.Text = "Result Type:";
            // 
            // cb_resultType
            // 
            this.cb_resultType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_resultType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_resultType.FormattingEnabled = true;
            this.cb_resultType.Location = new System.Drawing.Point(147, 17);
            this.cb_resultType.Name = "cb_resultType";
            this.cb_resultType.Size = new System.Drawing.Size(509, 21);
            this.cb_resultType.TabIndex = 0;
            this.cb_resultType.SelectedIndexChanged += new System.EventHandler(this.cb_resultType_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(683, 392);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ResultForm
            // 
            this.AcceptButton = this.bt_validate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(705, 480);
            this.Controls.Add(this.bt_deleteResult);
            this.Controls.Add(this.bt_newResult);
            this.Controls.Add(this.cb_currentResult);
            this.Controls.Add(this.la_currentResult);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.tabControl);
            this.Name = "ResultForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ResultForm";
            this.tabControl.ResumeLayout(false);
            this.tab_questions.ResumeLayout(false);
            this.tab_questions.PerformLayout();
            this.tab_audience.ResumeLayout(false);
            this.tab_audience.PerformLayout();
            this.tab_resultType.ResumeLayout(false);
            this.tab_resultType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds the result given to the constructor; edits go to m_resultTemp, which starts as a
        /// clone of it, and to the entries of m_listResults.
        /// </summary>
        public Result Result
        {
            get { return m_Result; }
            set { m_Result = value;  }
        }

        /// <summary>
        /// Filled only through SetResultEditionState, which keeps at most one entry per result Id.
        /// </summary>
        public List<ResultEditionState> ResultEditionStates
        {
            get { return m_listResultEditionStates; }
            set { m_listResultEditionStates = value; }
        }

        private EzPresentation Presentation
        {
            get { return m_Presentation; }
            set { m_Presentation = value; }
        }

        /// <summary>
        /// Runs after InitializeComponent so these texts replace the designer ones; columns 0 and 1
        /// are the label and type columns added there.
        /// </summary>
        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("ResultForm_Title");

            bt_newResult.Text = Locale.GetString("ResultForm_NewResult");
            bt_deleteResult.Text = Locale.GetString("ResultForm_DeleteResult");
            bt_questionsToUsers.Text = Locale.GetString("ResultForm_Next");
            bt_usersToResultType.Text = Locale.GetString("ResultForm_Next");
            bt_usersToQuestions.Text = Locale.GetString("ResultForm_Previous");
            bt_resultTypeToUsers.Text = Locale.GetString("ResultForm_Previous");

            la_currentResult.Text = Locale.GetString("ResultForm_CurrentResult");
            la_questionSelection.Text = Locale.GetString("ResultForm_QuestionSelection");
            la_userSelection.Text = Locale.GetString("ResultForm_UserSelection");
            la_resultType.Text = Locale.GetString("ResultForm_ResultType");

            lv_questionSelection.Columns[0].Text = Locale.GetString("ResultForm_QuestionLabel");
            lv_questionSelection.Columns[1].Text = Locale.GetString("ResultForm_QuestionType");

            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");
        }

        /// <summary>
        /// ResultEditionStates must exist before SetResultEditionState is called, and m_optionsForm
        /// must exist before Populate, because ShowOptions uses it without a null check.
        /// </summary>
        public ResultForm(EzPresentation presentation, Result result, List<int> resultsId)
        {
            InitializeComponent();
            SetLocalizedStrings();

            Presentation = presentation;
            Result = result;
            ResultEditionStates = new List<ResultEditionState>();

            m_listResultsId = resultsId;
            m_listResults = new List<Result>();
            m_listResultTypes = new List<ResultType>();
            m_resultTemp = (Result) result.Clone ();

            m_optionsForm = new ResultOptionsForm();

            // For a new result, ADDED then MODIFIED leaves the entry ADDED, since
            // SetResultEditionState never downgrades ADDED to MODIFIED. An existing result ends up
            // MODIFIED.
            if (resultsId == null) {
                SetResultEditionState (m_resultTemp, ResultEditionState.EState.ADDED);
            }

            SetResultEditionState (m_resultTemp, ResultEditionState.EState.MODIFIED);

            Populate();
        }

        /// <summary>
        /// The combo items are added in the order that the Save* methods and selection handlers map
        /// to indexes 0, 1 and 2, and they must exist before UpdateResult sets SelectedIndex on
        /// them.
        /// </summary>
        private void Populate()
        {
            cb_questionSelection.Items.Clear();
            cb_questionSelection.Items.Add(Locale.GetString("ResultForm_QuestionSelection_Questions"));
            cb_questionSelection.Items.Add(Locale.GetString("ResultForm_QuestionSelection_Themes"));
            cb_questionSelection.Items.Add(Locale.GetString("ResultForm_QuestionSelection_All"));

            cb_userSelection.Items.Clear();
            cb_userSelection.Items.Add (Locale.GetString("ResultForm_UserSelection_Local_Users"));
            cb_userSelection.Items.Add(Locale.GetString("ResultForm_UserSelection_Local_Groups"));
            cb_userSelection.Items.Add(Locale.GetString("ResultForm_UserSelection_Local_All"));

            CreateResultList ();
            UpdateResultTypes ();
            UpdateResultSelection (m_resultTemp);
            UpdateResult (m_resultTemp);
        }

        /// <summary>
        /// Looks up an existing entry by result Id and points it at the given object. An ADDED
        /// entry stays ADDED on MODIFIED and becomes UNMODIFIED on REMOVED, so a result created and
        /// deleted in one session nets to no change. Any other entry just takes the new state, and
        /// an unknown Id gets a new entry.
        /// </summary>
        public void SetResultEditionState (Result result, ResultEditionState.EState state)
        {
            ResultEditionState similar_state = ResultEditionStates.Find (r => r.Result.Id == result.Id);

            if (similar_state != null) {
                similar_state.Result = result;

                if (similar_state.State == ResultEditionState.EState.ADDED) {
                    switch (state) {
                        case ResultEditionState.EState.MODIFIED:
                            similar_state.State = ResultEditionState.EState.ADDED;
                        break;
                        case ResultEditionState.EState.REMOVED:
                            similar_state.State = ResultEditionState.EState.UNMODIFIED;
                        break;
                    }
                }
                else {
                    similar_state.State = state;
                }
            } 
            else {
                ResultEditionStates.Add (new ResultEditionState (result, state));
            }
        }

        private void CreateResultList()
        {
            m_listResults.Clear();

            if (m_listResultsId != null) {
                int slide_index;
                Result result;

                foreach (int resultId in m_listResultsId) {
                    // Ids that FindResultById cannot resolve are skipped, so the list can be
                    // shorter than m_listResultsId.
                    if (Presentation.FindResultById(resultId, out result, out slide_index)) {
                        m_listResults.Add(result);
                    }
                }
            } 
            else {
                m_listResults.Add(m_resultTemp);
            }
        }

        /// <summary>
        /// Offers a type only if every related question supports it. With no related questions both
        /// lists stay empty, no options control is created, and Validate stays disabled.
        /// </summary>
        private void UpdateResultTypes()
        {
            if (m_resultTemp == null) {
                return;
            }

            m_listResultTypes.Clear();
            cb_resultType.Items.Clear();

            List<Question> questions = m_resultTemp.RelatedQuestions();

            if (questions.Count == 0) return;

            bool supported = true;
            int resultTypeIndex;

            // Each type starts from true and is ANDed over all questions. If one question of three
            // rejects the histogram, the histogram is not listed; the remaining types are tested
            // the same way.
            foreach (Question q in questions) {
                supported &= q.SupportsResultType (ResultType.RESULTTYPE_HISTOGRAM, -1);
            }

            if (supported) {
                m_listResultTypes.Add (ResultType.RESULTTYPE_HISTOGRAM);
                cb_resultType.Items.Add (Locale.GetString ("ResultForm_ResultType_Histogram"));
            }

            supported = true;

            foreach (Question q in questions) {
                supported &= q.SupportsResultType (ResultType.RESULTTYPE_PIE, -1);
            }

            if (supported) {
                m_listResultTypes.Add (ResultType.RESULTTYPE_PIE);
                cb_resultType.Items.Add (Locale.GetString ("ResultForm_ResultType_Sectors"));
            }

            supported = true;

            foreach (Question q in questions) {
                supported &= q.SupportsResultType (ResultType.RESULTTYPE_RANK, -1);
            }

            if (supported) {
                m_listResultTypes.Add (ResultType.RESULTTYPE_RANK);
                cb_resultType.Items.Add (Locale.GetString ("ResultForm_ResultType_Rank"));
            }

            supported = true;

            foreach (Question q in questions) {
                supported &= q.SupportsResultType (ResultType.RESULTTYPE_PODIUM, -1);
            }

            if (supported) {
                m_listResultTypes.Add (ResultType.RESULTTYPE_PODIUM);
                cb_resultType.Items.Add (Locale.GetString ("ResultForm_ResultType_Podium"));
            }

            supported = true;

            foreach (Question q in questions) {
                supported &= q.SupportsResultType (ResultType.RESULTTYPE_ASSEMBLY, -1);
            }

            if (supported) {
                m_listResultTypes.Add (ResultType.RESULTTYPE_ASSEMBLY);
                cb_resultType.Items.Add (Locale.GetString ("ResultForm_ResultType_Assembly"));
            }

            // Items.Clear reset the index to -1, so selecting the stored type raises
            // cb_resultType_SelectedIndexChanged, which builds its options control.
            if (m_resultTemp.ResultOptions != null) {
                resultTypeIndex = m_listResultTypes.IndexOf (m_resultTemp.ResultOptions.ResultType);
                if (resultTypeIndex != -1) {
                    cb_resultType.SelectedIndex = resultTypeIndex;
                }
            }
        }

        /// <summary>
        /// Rebuilds the combo labels from m_listResults and selects the entry whose Id matches
        /// currentResult.
        /// </summary>
        private void UpdateResultSelection (Result currentResult)
        {
            int resultIndex = -1;
            int i = 0;

            cb_currentResult.Items.Clear();

            foreach (Result result in m_listResults) {
                cb_currentResult.Items.Add (result.GetLabel());

                if (currentResult.Id == result.Id) {
                    resultIndex = i;
                }

                i++;
            }

            if (resultIndex != -1) {
                // The handler is detached so selecting here does not save the current state and
                // switch results again.
                cb_currentResult.SelectedIndexChanged -= cb_currentResult_SelectedIndexChanged;
                cb_currentResult.SelectedIndex = resultIndex;
                cb_currentResult.Text = m_listResults [resultIndex].GetLabel();
                cb_currentResult.SelectedIndexChanged += cb_currentResult_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Setting SelectedIndex raises cb_questionSelection_SelectedIndexChanged, which writes the
        /// same type back and calls this method again. In that nested call the index is already
        /// current, so it does not recurse further.
        /// </summary>
        private void UpdateQuestionSelection (Result result)
        {
            if (result == null) {
                return;
            }

            switch (result.QuestionRepartitionType) {
                case QuestionRepartitionType.REPARTITION_QUESTION:
                    cb_questionSelection.SelectedIndex = 0;
                    break;
                case QuestionRepartitionType.REPARTITION_THEME:
                    cb_questionSelection.SelectedIndex = 1;
                    break;
                case QuestionRepartitionType.REPARTITION_TOTAL:
                    cb_questionSelection.SelectedIndex = 2;
                    break;
            }

            lv_questionSelection.Items.Clear();

            switch (result.QuestionRepartitionType) {
                case QuestionRepartitionType.REPARTITION_TOTAL:
                case QuestionRepartitionType.REPARTITION_QUESTION:
                {
                    List<Question> questions = new List<Question>();
                    Microsoft.Office.Interop.PowerPoint.Slide questionSlide;

                    // Only questions whose slide still exists are listed. Their SlideIndex is
                    // refreshed from the slide before sorting, and a COMException drops the
                    // question.
                    foreach (Question question in Presentation.Questions) {
                        try {
                            questionSlide = Presentation.Presentation.Slides.FindBySlideID (question.SlideId);

                            if (questionSlide != null) {
                                question.SlideIndex = questionSlide.SlideIndex;
                                questions.Add (question);
                            }
                        }
                        catch (System.Runtime.InteropServices.COMException) {
                            //NB : exception may occur if current slide does not exist
                        }
                    }

                    questions.Sort (new QuestionComparer());

                    foreach (Question question in questions) {
                        ListViewItem item = new ListViewItem (question.Label);
                        // The Tag carries the Question so SaveQuestionSelection can read it back;
                        // theme items get no Tag.
                        item.Tag = question;

                        item.SubItems.Add (question.TypeLabel());

                        // In TOTAL mode every question is shown checked. Otherwise a question is
                        // checked when its Id appears in result.Questions.
                        if (result.QuestionRepartitionType == QuestionRepartitionType.REPARTITION_TOTAL)
                            item.Checked = true;
                        else
                            item.Checked = (result.Questions.Find (q => q.Id == question.Id) != null);

                        lv_questionSelection.Items.Add (item);
                    }
                }
                return;

                case QuestionRepartitionType.REPARTITION_THEME:
                break;

                default:
                return;
            }

            // Theme mode lists Presentation.Themes() by name, checked when the name is in
            // result.Themes.
            foreach (string theme in Presentation.Themes()) {
                ListViewItem item = new ListViewItem (theme);
                item.Checked = (result.Themes.Find (s => s == theme) != null);

                lv_questionSelection.Items.Add (item);
            }
        }

        /// <summary>
        /// Mirrors UpdateQuestionSelection for the audience page, listing result.AvailableUsers
        /// individually, or as groups in group mode.
        /// </summary>
        private void UpdateUserSelection (Result result)
        {
            if (result == null) {
                return;
            }

            switch (result.UserRepartitionType) {
                case UserRepartitionType.REPARTITION_USER:
                    cb_userSelection.SelectedIndex = 0;
                    break;
                case UserRepartitionType.REPARTITION_GROUP:
                    cb_userSelection.SelectedIndex = 1;
                    break;
                case UserRepartitionType.REPARTITION_TOTAL:
                    cb_userSelection.SelectedIndex = 2;
                    break;
            }

            lv_userSelection.Items.Clear();

            switch (result.UserRepartitionType) {
                case UserRepartitionType.REPARTITION_TOTAL:
                case UserRepartitionType.REPARTITION_USER:
                {
                    foreach (User user in result.AvailableUsers) {
                        ListViewItem item = new ListViewItem (user.Name);
                        item.Tag = user;

                        if (result.UserRepartitionType == UserRepartitionType.REPARTITION_TOTAL) {
                            item.Checked = true;
                        } else {
                            item.Checked = (result.Users.Find (u => u.Id == user.Id) != null);
                        }

                        lv_userSelection.Items.Add (item);
                    }
                }
                return;

                case UserRepartitionType.REPARTITION_GROUP:
                break;

                default:
                return;
            }

            // Groups are the distinct non-empty user.Group names, in order of first appearance.
            // Users in A, B, A and no group give the items A and B.
            List<Group> groups = new List<Group>();

            foreach (User user in result.AvailableUsers) {
                if (user.Group != "" && (groups.Find (g => g.Name == user.Group) == null)) {
                    groups.Add (new Group (user.Group));
                }
            }

            foreach (Group group in groups) {
                ListViewItem item = new ListViewItem (group.Name);
                item.Checked = (result.Groups.Find (g => g.Name == group.Name) != null);

                lv_userSelection.Items.Add (item);
            }
        }

        /// <summary>
        /// Re-selects the result's stored type if it is among the offered types; otherwise the
        /// combo is left as UpdateResultTypes set it.
        /// </summary>
        private void UpdateResultType (Result result)
        {
            if (result.ResultOptions != null) {
                int resultTypeIndex = m_listResultTypes.IndexOf (result.ResultOptions.ResultType);

                if (resultTypeIndex != -1) {
                    cb_resultType.SelectedIndex = resultTypeIndex;
                }
            }
        }

        /// <summary>
        /// Passes m_resultTemp, not the argument, to the options form. When the label is empty, the
        /// combo shows GetLabel's text.
        /// </summary>
        private void UpdateResultOptions (Result result)
        {
            if (result == null) {
                return;
            }

            if (m_optionsForm != null) {
                m_optionsForm.UpdateResultOptions (m_resultTemp);
            }

            if (m_resultTemp.Label == null || m_resultTemp.Label == "")
            {
                int ind = cb_currentResult.SelectedIndex;
                cb_currentResult.SelectedIndexChanged -= cb_currentResult_SelectedIndexChanged;
                // Writing Text on the editable combo can change SelectedIndex, so the index is
                // saved before and restored after, with the handler detached.
                cb_currentResult.Text = m_resultTemp.GetLabel ();
                //Could be modified by the effect of the line above
                cb_currentResult.SelectedIndex = ind;
                cb_currentResult.SelectedIndexChanged += cb_currentResult_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Validate starts disabled and is enabled again only when ShowOptions creates an options
        /// control.
        /// </summary>
        private void UpdateResult (Result result)
        {
            bt_validate.Enabled = false;

            if (result == null) {
                return;
            }

            UpdateQuestionSelection (result);
            UpdateUserSelection (result);
            UpdateResultTypes ();
            UpdateResultType (result);
            UpdateResultOptions (result);
        }

        private void SaveResultSelection()
        {
            if (m_resultTemp == null) {
                return;
            }
            // A label equal to DefaultLabel is stored as empty, so the result keeps showing its
            // default label rather than a fixed copy of it.
            if (cb_currentResult.Text != m_resultTemp.DefaultLabel()) {
                m_resultTemp.Label = cb_currentResult.Text;
            }
            else {
                m_resultTemp.Label = "";
            }
        }

        /// <summary>
        /// Rewrites m_resultTemp's question scope from the page. It relies on the list having been
        /// built for the current mode, so question items carry a Question Tag.
        /// </summary>
        private void SaveQuestionSelection()
        {
            if (m_resultTemp == null) {
                return;
            }

            // With no selection (index -1) the stored repartition type is kept.
            switch (cb_questionSelection.SelectedIndex) {
                case 0:
                    m_resultTemp.QuestionRepartitionType = QuestionRepartitionType.REPARTITION_QUESTION;
                break;
                case 1:
                    m_resultTemp.QuestionRepartitionType = QuestionRepartitionType.REPARTITION_THEME;
                break;
                case 2:
                    m_resultTemp.QuestionRepartitionType = QuestionRepartitionType.REPARTITION_TOTAL;
                break;
            }

            // Both lists are cleared, so only the branch for the current mode refills one and the
            // other stays empty.
            m_resultTemp.Questions.Clear();
            m_resultTemp.Themes.Clear();

            switch (m_resultTemp.QuestionRepartitionType) {
                case QuestionRepartitionType.REPARTITION_TOTAL:
                case QuestionRepartitionType.REPARTITION_QUESTION:

                for (int i = 0; i < lv_questionSelection.Items.Count; i++) {
                    // In TOTAL mode every item is taken whatever its check state, matching how
                    // UpdateQuestionSelection shows them all checked.
                    if (lv_questionSelection.Items [i].Checked || m_resultTemp.QuestionRepartitionType == QuestionRepartitionType.REPARTITION_TOTAL) {
                        m_resultTemp.Questions.Add ((Question)lv_questionSelection.Items [i].Tag);
                    }
                }
                return;

                case QuestionRepartitionType.REPARTITION_THEME:
                break;

                default:
                return;
            }

            for (int i = 0; i < lv_questionSelection.Items.Count; i++) {
                if (lv_questionSelection.Items [i].Checked) {
                    m_resultTemp.Themes.Add (lv_questionSelection.Items [i].Text);
                }
            }
        }

        /// <summary>
        /// Same scheme as SaveQuestionSelection; group mode rebuilds Group objects from the item
        /// texts.
        /// </summary>
        private void SaveUserSelection()
        {
            if (m_resultTemp == null) {
                return;
            }

            switch (cb_userSelection.SelectedIndex) {
                case 0:
                    m_resultTemp.UserRepartitionType = UserRepartitionType.REPARTITION_USER;
                break;
                case 1:
                    m_resultTemp.UserRepartitionType = UserRepartitionType.REPARTITION_GROUP;
                break;
                case 2:
                    m_resultTemp.UserRepartitionType = UserRepartitionType.REPARTITION_TOTAL;
                break;
            }

            m_resultTemp.Users.Clear();
            m_resultTemp.Groups.Clear();

            switch (m_resultTemp.UserRepartitionType) {
                case UserRepartitionType.REPARTITION_TOTAL:
                case UserRepartitionType.REPARTITION_USER:

                for (int i = 0; i < lv_userSelection.Items.Count; i++) {
                    if (lv_userSelection.Items [i].Checked || m_resultTemp.UserRepartitionType == UserRepartitionType.REPARTITION_TOTAL) {
                        m_resultTemp.Users.Add ((User)lv_userSelection.Items [i].Tag);
                    }
                }
                return;

                case UserRepartitionType.REPARTITION_GROUP:
                break;

                default:
                return;
            }

            for (int i = 0; i < lv_userSelection.Items.Count; i++) {
                if (lv_userSelection.Items [i].Checked) {
                    m_resultTemp.Groups.Add (new Group (lv_userSelection.Items[i].Text));
                }
            }
        }

        /// <summary>
        /// Runs only when an options control is shown. An out-of-range type index falls back to
        /// HISTOGRAM.
        /// </summary>
        private void SaveResultOptions()
        {
            if (m_resultTemp == null) {
                return;
            }

            if (m_optionsForm != null && m_optionsForm.Control != null) {
                ResultType type = ResultType.RESULTTYPE_HISTOGRAM;

                if (cb_resultType.SelectedIndex >= 0 && cb_resultType.SelectedIndex < m_listResultTypes.Count) {
                    type = m_listResultTypes [cb_resultType.SelectedIndex];
                }

                m_optionsForm.SaveResultOptions (type, m_resultTemp.ResultOptions);
            }
        }

        /// <summary>
        /// The label is saved first; all four steps read the controls and write into m_resultTemp.
        /// </summary>
        private void SaveResult()
        {
            SaveResultSelection ();
            SaveQuestionSelection ();
            SaveUserSelection ();
            SaveResultOptions ();
        }

        /// <summary>
        /// Used when the last result is deleted: empties every list and disposes the options
        /// control, leaving no current result.
        /// </summary>
        private void ClearResult ()
        {
            cb_currentResult.Text = "";
            cb_currentResult.Items.Clear ();
            lv_questionSelection.Items.Clear ();
            lv_userSelection.Items.Clear ();
            cb_resultType.Items.Clear();

            if (panel_result.Controls.Count > 0) {
                //Required to dispose callback function to content changes before deleting panel_result
                System.Windows.Forms.Control toClear = panel_result.Controls [0];
                panel_result.Controls.Remove (toClear);
                toClear.Dispose ();
                toClear = null;
            }

            m_resultTemp = null;
        }

        /// <summary>
        /// Keeps the existing options only when their type matches. Switching from pie to rank
        /// drops the pie options and starts from new RankOptions.
        /// </summary>
        private void ShowOptions (ResultType type)
        {
            System.Windows.Forms.Control optionsControl = null;

            if (m_resultTemp.ResultOptions != null && m_resultTemp.ResultOptions.ResultType != type) {
                m_resultTemp.ResultOptions = null;
            }

            if (panel_result.Controls.Count > 0) {
                //Required to dispose callback function to content changes before deleting panel_result
                optionsControl = panel_result.Controls [0];
                panel_result.Controls.Remove (optionsControl);
                optionsControl.Dispose ();
                optionsControl = null;
            }

            switch (type) {
                case ResultType.RESULTTYPE_HISTOGRAM:
                    optionsControl = new HistogramOptionsControl();
                    if (m_resultTemp.ResultOptions == null) {
                        m_resultTemp.ResultOptions = new HistogramOptions();
                    }
                break;
                case ResultType.RESULTTYPE_PIE:
                    optionsControl = new SectorOptionsControl();
                    if (m_resultTemp.ResultOptions == null) {
                        m_resultTemp.ResultOptions = new SectorOptions();
                    }
                break;
                case ResultType.RESULTTYPE_ASSEMBLY:
                    optionsControl = new AssemblyOptionsControl();
                    if (m_resultTemp.ResultOptions == null) {
                        m_resultTemp.ResultOptions = new AssemblyOptions();
                    }
                break;
                case ResultType.RESULTTYPE_RANK:
                    optionsControl = new RankOptionsControl();
                    if (m_resultTemp.ResultOptions == null) {
                        m_resultTemp.ResultOptions = new RankOptions();
                    }
                break;
                case ResultType.RESULTTYPE_PODIUM:
                    optionsControl = new PodiumOptionsControl();
                    if (m_resultTemp.ResultOptions == null) {
                        m_resultTemp.ResultOptions = new PodiumOptions();
                    }
                break;
            }

            // The control is anchored, sized to the panel, then docked to fill it. Validate is
            // enabled only here, so a result without a shown options control cannot be validated.
            if (optionsControl != null) {
                optionsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
                panel_result.Controls.Add(optionsControl);
                optionsControl.Parent = panel_result;
                optionsControl.Size = panel_result.ClientSize;
                optionsControl.Dock = DockStyle.Fill;
                
                bt_validate.Enabled = true;
            }

            // Also runs when no control was created, setting Control to null so SaveResultOptions
            // skips saving.
            m_optionsForm.Control = optionsControl;
        }

        /// <summary>
        /// Saves questions, users and options of the shown result before switching; the label is
        /// kept up to date by cb_currentResult_KeyPress instead. The newly shown result is marked
        /// MODIFIED.
        /// </summary>
        private void cb_currentResult_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cb_currentResult.SelectedIndex >=0) {
                SaveQuestionSelection ();
                SaveUserSelection ();
                SaveResultOptions ();
                m_resultTemp = m_listResults [cb_currentResult.SelectedIndex];
                SetResultEditionState (m_resultTemp, ResultEditionState.EState.MODIFIED);
                UpdateResult (m_resultTemp);
            }
        }

        /// <summary>
        /// Changing the scope rebuilds the list from the result's saved Questions or Themes, so
        /// unsaved checks made in the previous mode are dropped.
        /// </summary>
        private void cb_questionSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (cb_questionSelection.SelectedIndex) {
                case 0:
                    m_resultTemp.QuestionRepartitionType = QuestionRepartitionType.REPARTITION_QUESTION;
                break;
                case 1:
                    m_resultTemp.QuestionRepartitionType = QuestionRepartitionType.REPARTITION_THEME;
                break;
                case 2:
                    m_resultTemp.QuestionRepartitionType = QuestionRepartitionType.REPARTITION_TOTAL;
                break;
            }

            UpdateQuestionSelection (m_resultTemp);
        }

        /// <summary>
        /// Same as the question-scope handler, for users and groups.
        /// </summary>
        private void cb_userSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (cb_userSelection.SelectedIndex) {
                case 0:
                    m_resultTemp.UserRepartitionType = UserRepartitionType.REPARTITION_USER;
                break;
                case 1:
                    m_resultTemp.UserRepartitionType = UserRepartitionType.REPARTITION_GROUP;
                break;
                case 2:
                    m_resultTemp.UserRepartitionType = UserRepartitionType.REPARTITION_TOTAL;
                break;
            }

            UpdateUserSelection (m_resultTemp);
        }

        /// <summary>
        /// Falls back to HISTOGRAM when nothing valid is selected, then shows that type's options
        /// control and loads m_resultTemp's options into it.
        /// </summary>
        private void cb_resultType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ResultType type = ResultType.RESULTTYPE_HISTOGRAM;

            if (cb_resultType.SelectedIndex >= 0 && cb_resultType.SelectedIndex < m_listResultTypes.Count) {
                type = m_listResultTypes [cb_resultType.SelectedIndex];
            }

            ShowOptions (type);
            UpdateResultOptions (m_resultTemp);
        }

        /// <summary>
        /// UpdateResultTypes reads m_resultTemp.RelatedQuestions(), so the checked questions are
        /// saved first to let the offered types follow the new selection.
        /// </summary>
        private void bt_questionsToUsers_Click(object sender, System.EventArgs e)
        {
            SaveQuestionSelection();
            UpdateResultTypes();

            tabControl.SelectedTab = tab_audience;
        }

        private void bt_usersToQuestions_Click(object sender, System.EventArgs e)
        {
            tabControl.SelectedTab = tab_questions;
        }

        /// <summary>
        /// Unlike the first Next button, this one saves nothing; the audience choices are read from
        /// the controls later by SaveUserSelection.
        /// </summary>
        private void bt_usersToResultType_Click(object sender, System.EventArgs e)
        {
            tabControl.SelectedTab = tab_resultType;
        }

        private void bt_resultTypeToUsers_Click(object sender, System.EventArgs e)
        {
            tabControl.SelectedTab = tab_audience;
        }

        private void bt_validate_Click(object sender, System.EventArgs e)
        {
            // Saves only the result currently shown; others were saved when leaving them through
            // New or the result list.
            SaveResult();
        }

        /// <summary>
        /// Gives the new result an Id above every existing one. With Ids 3 and 7 and a starting Id
        /// of 0, the Id becomes 4, then 8.
        /// </summary>
        private void bt_newResult_Click(object sender, System.EventArgs e)
        {
            Result result = new Result (Presentation);

            foreach (Result r in m_listResults) {
                if (result.Id <= r.Id) {
                    result.Id = r.Id + 1;
                }
            }

            m_listResults.Add (result);

            // Saves the result still shown before m_resultTemp is switched, because SaveResult
            // reads the controls into m_resultTemp.
            SaveResult();
            
            m_resultTemp = result;
            UpdateResultSelection (m_resultTemp);
            UpdateResult (m_resultTemp);

            // Marked ADDED last, so no MODIFIED entry is created for it first.
            SetResultEditionState (m_resultTemp, ResultEditionState.EState.ADDED);
        }

        /// <summary>
        /// Does nothing if the shown result's Id is not in the list. A deleted ADDED result becomes
        /// UNMODIFIED, any other becomes REMOVED.
        /// </summary>
        private void bt_deleteResult_Click(object sender, System.EventArgs e)
        {
            int index = -1;

            for (int i = 0; i < m_listResults.Count; i++) {
                if (m_listResults [i].Id == m_resultTemp.Id) {
                    index = i;
                    break;
                }
            }

            if (index >= 0) {
                SetResultEditionState (m_resultTemp, ResultEditionState.EState.REMOVED);

                m_listResults.RemoveAt (index);

                if (m_listResults.Count > 0) {
                    // The next result takes the deleted one's position, or the last one if the
                    // deleted result was last. Deleting index 2 of three shows index 1.
                    m_resultTemp = m_listResults [Math.Min (index, m_listResults.Count - 1)];
                    UpdateResultSelection (m_resultTemp);
                    UpdateResult (m_resultTemp);
                } else {
                    ClearResult();
                }
            }
        }

        /// <summary>
        /// Copies the combo text into the label on each key press, so typed labels are kept even
        /// though the selection handler does not save the label.
        /// </summary>
        private void cb_currentResult_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (m_resultTemp != null) {
                m_resultTemp.Label = cb_currentResult.Text;
            }
        }
    }
}
