/*
 * Dialog for creating or editing a rank question. Every control and sub-dialog edits
 * m_questionTemp, a deep clone, so Cancel discards the changes. Validate copies the controls into
 * that clone, rebuilds its answers from the list view and deep-clones it again into m_question,
 * which callers read through Question. One constructor derives a new question and can seed it from
 * slide layouts; the other edits an existing question. Each list row keeps its AnswerRank in Tag,
 * so UpdateAnswers must run before the answer list is resized or indexed, or in-place label edits
 * are lost.
 */
namespace TelnoRa {
    using System;
    using System.Collections.Generic;
    
    public class QuestionRankForm : System.Windows.Forms.Form {
        
        private System.Windows.Forms.GroupBox gr_answersLook;
        
        private System.Windows.Forms.Label la_separatorType;
        
        private System.Windows.Forms.ComboBox cb_separatorType;
        
        private System.Windows.Forms.Label la_prefixType;
        
        private System.Windows.Forms.ComboBox cb_prefixType;
        
        private System.Windows.Forms.ComboBox cb_label;
        
        private System.Windows.Forms.Button bt_options;
        
        private System.Windows.Forms.ComboBox cb_theme;
        
        private System.Windows.Forms.NumericUpDown num_Answers;
        
        private System.Windows.Forms.Label la_theme;
        
        private System.Windows.Forms.Label la_label;
        
        private System.Windows.Forms.Button bt_cancel;
        
        private System.Windows.Forms.Button bt_validate;
        
        private System.Windows.Forms.ListView lv_answers;
        
        private System.Windows.Forms.ColumnHeader Label;
        
        private System.Windows.Forms.Label la_answers;
        
        /// <summary>
        /// Source of new question ids and of the theme names listed in cb_theme.
        /// </summary>
        private EzPresentation m_presentation = null;
        
        /// <summary>
        /// Result of the dialog. On Validate it is replaced by a new clone, so this form does not
        /// write to an object passed in.
        /// </summary>
        private QuestionRank m_question = null;
        
        /// <summary>
        /// Working copy edited by all the controls and by the options and answer dialogs.
        /// </summary>
        private QuestionRank m_questionTemp = null;
        
        /// <summary>
        /// Layouts in the same order as the items added to cb_label, so a selected index in
        /// cb_label indexes this list directly. May be null.
        /// </summary>
        private System.Collections.Generic.List<EzLayout> m_layouts = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gr_answersLook = new System.Windows.Forms.GroupBox();
            this.la_separatorType = new System.Windows.Forms.Label();
            this.cb_separatorType = new System.Windows.Forms.ComboBox();
            this.la_prefixType = new System.Windows.Forms.Label();
            this.cb_prefixType = new System.Windows.Forms.ComboBox();
            this.cb_label = new System.Windows.Forms.ComboBox();
            this.bt_options = new System.Windows.Forms.Button();
            this.cb_theme = new System.Windows.Forms.ComboBox();
            this.num_Answers = new System.Windows.Forms.NumericUpDown();
            this.la_theme = new System.Windows.Forms.Label();
            this.la_label = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.lv_answers = new System.Windows.Forms.ListView();
            this.Label = new System.Windows.Forms.ColumnHeader();
            this.la_answers = new System.Windows.Forms.Label();
            this.gr_answersLook.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Answers)).BeginInit();
            this.SuspendLayout();
            // 
            // gr_answersLook
            // 
            this.gr_answersLook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gr_answersLook.Controls.Add(this.la_separatorType);
            this.gr_answersLook.Controls.Add(this.cb_separatorType);
            this.gr_answersLook.Controls.Add(this.la_prefixType);
            this.gr_answersLook.Controls.Add(this.cb_prefixType);
            this.gr_answersLook.Location = new System.Drawing.Point(15, 318);
            this.gr_answersLook.Name = "gr_answersLook";
            this.gr_answersLook.Size = new System.Drawing.Size(479, 62);
            this.gr_answersLook.TabIndex = 36;
            this.gr_answersLook.TabStop = false;
            this.gr_answersLook.Text = "Answers Look";
            // 
            // la_separatorType
            // 
            this.la_separatorType.AutoSize = true;
            this.la_separatorType.Location = new System.Drawing.Point(274, 27);
            this.la_separatorType.Name = "la_separatorType";
            this.la_separatorType.Size = new System.Drawing.Size(56, 13);
            this.la_separatorType.TabIndex = 27;
            this.la_separatorType.Text = "Separator:";
            // 
            // cb_separatorType
            // 
            this.cb_separatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_separatorType.FormattingEnabled = true;
            this.cb_separatorType.Location = new System.Drawing.Point(368, 24);
            this.cb_separatorType.Name = "cb_separatorType";
            this.cb_separatorType.Size = new System.Drawing.Size(80, 21);
            this.cb_separatorType.TabIndex = 26;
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
            this.cb_prefixType.Location = new System.Drawing.Point(101, 24);
            this.cb_prefixType.Name = "cb_prefixType";
            this.cb_prefixType.Size = new System.Drawing.Size(158, 21);
            this.cb_prefixType.TabIndex = 24;
            // 
            // cb_label
            // 
            this.cb_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_label.FormattingEnabled = true;
            this.cb_label.Location = new System.Drawing.Point(79, 48);
            this.cb_label.Name = "cb_label";
            this.cb_label.Size = new System.Drawing.Size(417, 21);
            this.cb_label.TabIndex = 34;
            // 
            // bt_options
            // 
            this.bt_options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_options.AutoSize = true;
            this.bt_options.Location = new System.Drawing.Point(399, 79);
            this.bt_options.Name = "bt_options";
            this.bt_options.Size = new System.Drawing.Size(98, 23);
            this.bt_options.TabIndex = 35;
            this.bt_options.Text = "Options";
            this.bt_options.UseVisualStyleBackColor = true;
            this.bt_options.Click += new System.EventHandler(this.bt_options_Click);
            // 
            // cb_theme
            // 
            this.cb_theme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_theme.FormattingEnabled = true;
            this.cb_theme.Location = new System.Drawing.Point(79, 12);
            this.cb_theme.Name = "cb_theme";
            this.cb_theme.Size = new System.Drawing.Size(418, 21);
            this.cb_theme.TabIndex = 33;
            // 
            // num_Answers
            // 
            this.num_Answers.Location = new System.Drawing.Point(79, 82);
            this.num_Answers.Name = "num_Answers";
            this.num_Answers.Size = new System.Drawing.Size(40, 20);
            this.num_Answers.TabIndex = 32;
            this.num_Answers.ValueChanged += new System.EventHandler(this.num_Answers_ValueChanged);
            // 
            // la_theme
            // 
            this.la_theme.AutoSize = true;
            this.la_theme.Location = new System.Drawing.Point(12, 12);
            this.la_theme.Name = "la_theme";
            this.la_theme.Size = new System.Drawing.Size(43, 13);
            this.la_theme.TabIndex = 31;
            this.la_theme.Text = "Theme:";
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(12, 51);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(52, 13);
            this.la_label.TabIndex = 30;
            this.la_label.Text = "Question:";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(422, 392);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 29;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(15, 392);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 28;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // lv_answers
            // 
            this.lv_answers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_answers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Label});
            this.lv_answers.FullRowSelect = true;
            this.lv_answers.GridLines = true;
            this.lv_answers.LabelEdit = true;
            this.lv_answers.Location = new System.Drawing.Point(15, 112);
            this.lv_answers.MultiSelect = false;
            this.lv_answers.Name = "lv_answers";
            this.lv_answers.Size = new System.Drawing.Size(481, 197);
            this.lv_answers.TabIndex = 27;
            this.lv_answers.UseCompatibleStateImageBehavior = false;
            this.lv_answers.View = System.Windows.Forms.View.Details;
            this.lv_answers.DoubleClick += new System.EventHandler(this.lv_answers_DoubleClick);
            // 
            // Label
            // 
            this.Label.Text = "Label";
            this.Label.Width = 200;
            // 
            // la_answers
            // 
            this.la_answers.AutoSize = true;
            this.la_answers.Location = new System.Drawing.Point(12, 84);
            this.la_answers.Name = "la_answers";
            this.la_answers.Size = new System.Drawing.Size(50, 13);
            this.la_answers.TabIndex = 28;
            this.la_answers.Text = "Answers:";
            // 
            // QuestionRankForm
            // 
            this.AcceptButton = this.bt_validate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(507, 427);
            this.Controls.Add(this.la_answers);
            this.Controls.Add(this.gr_answersLook);
            this.Controls.Add(this.cb_label);
            this.Controls.Add(this.bt_options);
            this.Controls.Add(this.cb_theme);
            this.Controls.Add(this.num_Answers);
            this.Controls.Add(this.la_theme);
            this.Controls.Add(this.la_label);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.lv_answers);
            this.Name = "QuestionRankForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuestionRankForm";
            this.gr_answersLook.ResumeLayout(false);
            this.gr_answersLook.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Answers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the validated question after OK; before that, it is the question the dialog
        /// started from.
        /// </summary>
        public QuestionRank Question {
            get {
                return this.m_question;
            }
        }
        
        /// <summary>
        /// Replaces the designer's texts with localized ones, so it must run after
        /// InitializeComponent has created the controls.
        /// </summary>
        private void SetLocalizedStrings() {
            this.Text = Locale.GetString("QuestionRankForm_Title");
            this.la_theme.Text = Locale.GetString("QuestionForm_Theme");
            this.la_label.Text = Locale.GetString("QuestionForm_Label");
            this.la_answers.Text = Locale.GetString("QuestionRankForm_Answers");
            
            this.gr_answersLook.Text = Locale.GetString("QuestionRankForm_AnswersGroup"); 
            this.la_prefixType.Text = Locale.GetString("QuestionRankForm_PrefixType");
            this.la_separatorType.Text = Locale.GetString("QuestionRankForm_SeparatorType");
            this.lv_answers.Columns[0].Text = Locale.GetString("QuestionRankForm_AnswerLabel");
                       
            this.bt_options.Text = Locale.GetString("Options");
            this.bt_validate.Text = Locale.GetString("Validate");
            this.bt_cancel.Text = Locale.GetString("Cancel");
        }
        
        /// <summary>
        /// Builds a new question. If the last created question is also a rank question, it is
        /// deep-cloned and relabelled with the default label plus its id + 1. Otherwise the last
        /// question converts itself through CreateSimilar. Either way the new question gets a fresh
        /// id, and with no earlier question a default one is made.
        /// </summary>
        public QuestionRankForm(EzPresentation presentation, List<EzLayout> layouts) {
            this.InitializeComponent();
            this.SetLocalizedStrings();
            
            this.m_presentation = presentation;
            
            if(presentation.LastCreatedQuestion != null) {
                if(presentation.LastCreatedQuestion.Type == QuestionType.RANK) {
                    this.m_question = (QuestionRank)Utilities.DeepClone(presentation.LastCreatedQuestion);
                    this.m_question.Label = Locale.GetString("DefaultQuestionLabel") + " " + (presentation.LastCreatedQuestion.Id + 1).ToString();
                }
                else {
                    this.m_question = (QuestionRank)presentation.LastCreatedQuestion.CreateSimilar(QuestionType.RANK);
                }
                  
                this.m_question.Id = presentation.GetNewQuestionId();
            } 
            else { 
                this.m_question = new QuestionRank();
                this.m_question.Id = presentation.GetNewQuestionId();
                this.m_question.MakeDefault();
            }

            this.m_questionTemp = (QuestionRank)Utilities.DeepClone(this.m_question);
            
            // Layout 0 supplies the question text and layouts 1 onward become answers, capped at
            // MaximumAnswers. Example: 5 layouts and a cap of 10 give four answers from layouts 1
            // to 4, with indexes 0 to 3. Inherited answers are cleared only when there is more
            // than one layout.
            this.m_layouts = layouts;
            if((layouts != null) && (layouts.Count > 0)) {
                this.m_questionTemp.Label = layouts[0].Text;
                this.m_questionTemp.Layout = layouts[0];
                if(layouts.Count > 1) {
                    this.m_questionTemp.ListAnswers.Clear();
                    for(int i = 1; i <= System.Math.Min(layouts.Count - 1, QuestionRank.MaximumAnswers()); i++) {
                        AnswerRank answer = new AnswerRank(layouts[i].Text);
                        answer.Index = i -1;
                        answer.Layout = layouts[i];
                        this.m_questionTemp.ListAnswers.Add(answer);
                    }
                    // Only the first answer layout is checked for a prefix.
                    if(layouts[1].HasPrefix) {
                        this.m_questionTemp.HasPPTPrefix = true;
                    }
                }
            }
           
            this.Populate();
        }
        
        /// <summary>
        /// Edits an existing question. The form works on a deep clone and keeps the passed object
        /// as Question until Validate.
        /// </summary>
        public QuestionRankForm(EzPresentation presentation, int id, QuestionRank question, List<EzLayout> layouts) {
            this.InitializeComponent();
            this.SetLocalizedStrings();
            
            this.m_presentation = presentation;
            this.m_question = question;
            this.m_questionTemp = (QuestionRank)Utilities.DeepClone(this.m_question);
            this.m_layouts = layouts;
            
            this.Populate();
        }
        
        /// <summary>
        /// Setting num_Answers.Value raises ValueChanged when the value changes, and that handler
        /// already fills the list view. Because the view is still empty at that point, the count
        /// check in the handler skips UpdateAnswers and the answers are kept. The item order of
        /// both combos must match the index switches in bt_validate_Click.
        /// </summary>
        public void Populate() {
            this.cb_label.Text = this.m_questionTemp.Label;
            this.cb_theme.Text = this.m_questionTemp.Theme; 
            this.num_Answers.Value = this.m_questionTemp.ListAnswers.Count;
            
            this.cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_Numeric"));
            this.cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_Alpha"));
            this.cb_prefixType.Items.Add(Locale.GetString("QuestionForm_DisplayType_AlphaNumeric"));
            switch(this.m_questionTemp.DisplayType) {
                case DisplayType.NUMERIC : this.cb_prefixType.SelectedIndex = 0; break;
                case DisplayType.ALPHA: this.cb_prefixType.SelectedIndex = 1; break;
                case DisplayType.ALPHANUMERIC: this.cb_prefixType.SelectedIndex = 2; break;
            }
            
            this.cb_separatorType.Items.Add(".");
            this.cb_separatorType.Items.Add(")");
            this.cb_separatorType.Items.Add("/");
            this.cb_separatorType.Items.Add(Locale.GetString("QuestionForm_SeparatorType_Hidden"));
            switch(this.m_questionTemp.SeparatorType) {
                case SeparatorType.DOT : this.cb_separatorType.SelectedIndex = 0; break;
                case SeparatorType.PARENTHESIS: this.cb_separatorType.SelectedIndex = 1; break;
                case SeparatorType.SLASH: this.cb_separatorType.SelectedIndex = 2; break;
                case SeparatorType.OFF: this.cb_separatorType.SelectedIndex = 3; break;
            }
            
            this.PopulateAnswers();
            
            foreach(String s in this.m_presentation.Themes()) {
                this.cb_theme.Items.Add(s);
            }
            
            // Label suggestions are the layout texts in list order, which keeps cb_label indexes
            // aligned with m_layouts.
            if(this.m_layouts != null) {
                foreach(EzLayout l in this.m_layouts) {
                    this.cb_label.Items.Add(l.Text); 
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the rows from the working list, one per answer, and keeps each AnswerRank in
        /// Tag so UpdateAnswers can recover it.
        /// </summary>
        public void PopulateAnswers() {
            this.lv_answers.Items.Clear();
            for(int i = 0; i < this.m_questionTemp.ListAnswers.Count; i++) {
                AnswerRank ar = (AnswerRank)this.m_questionTemp.ListAnswers[i];
                
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(ar.Label);
                item.Tag = ar;
                this.lv_answers.Items.Add(item);
            }
        }
        
        /// <summary>
        /// Rebuilds the working list from the rows in row order. It reuses the answer objects from
        /// the tags, renumbers Index from 0, and takes each label from the row text, which the user
        /// may have edited in place.
        /// </summary>
        public void UpdateAnswers() {
            this.m_questionTemp.ListAnswers.Clear();
            
            for(int i = 0; i < this.lv_answers.Items.Count; i++) {
                AnswerRank ar = (AnswerRank)this.lv_answers.Items[i].Tag;
                ar.Index = i;
                ar.Label = this.lv_answers.Items[i].Text;
                this.m_questionTemp.ListAnswers.Add(ar);
            }
        }
        
        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler. Typed question
        /// text is kept, but the layout changes only when an item was picked from cb_label.
        /// </summary>
        private void bt_validate_Click(object sender, System.EventArgs e) {
            this.m_questionTemp.Label = this.cb_label.Text;
            this.m_questionTemp.Theme = this.cb_theme.Text;
            
            switch(this.cb_prefixType.SelectedIndex) {
                case 0: this.m_questionTemp.DisplayType = DisplayType.NUMERIC; break;
                case 1: this.m_questionTemp.DisplayType = DisplayType.ALPHA; break;
                case 2: this.m_questionTemp.DisplayType = DisplayType.ALPHANUMERIC;  break;
            }
            switch(this.cb_separatorType.SelectedIndex) {
                case 0: this.m_questionTemp.SeparatorType = SeparatorType.DOT; break;
                case 1: this.m_questionTemp.SeparatorType = SeparatorType.PARENTHESIS; break;
                case 2: this.m_questionTemp.SeparatorType = SeparatorType.SLASH; break;
                case 3: this.m_questionTemp.SeparatorType = SeparatorType.OFF; break;
            }

            if((this.m_layouts != null) && (this.cb_label.SelectedIndex >= 0)) {
                this.m_questionTemp.Layout = this.m_layouts[this.cb_label.SelectedIndex];
            }
            
            this.UpdateAnswers();
            // The result is a separate clone, so later edits to the working copy do not reach it.
            this.m_question = (QuestionRank)Utilities.DeepClone(this.m_questionTemp);
        }
        
        /// <summary>
        /// Assigning Value inside this handler raises it again. The nested call does the resize,
        /// and this call then finds the counts already equal.
        /// </summary>
        private void num_Answers_ValueChanged(object sender, System.EventArgs e) {
            if(this.num_Answers.Value < 0) this.num_Answers.Value = 0;
            if(this.num_Answers.Value > QuestionRank.MaximumAnswers()) this.num_Answers.Value = QuestionRank.MaximumAnswers();
            // Read back labels edited in place while the list view mirrors the answers.
            if(this.lv_answers.Items.Count == this.m_questionTemp.ListAnswers.Count) this.UpdateAnswers();
        
            // Shrinking drops answers from the end. Growing appends default-labelled answers
            // numbered from the old count: going from 2 to 4 adds labels ending in 3 and 4. New
            // answers get their Index only on the next UpdateAnswers.
            if(this.num_Answers.Value < this.m_questionTemp.ListAnswers.Count) {
                this.m_questionTemp.ListAnswers.RemoveRange((int)this.num_Answers.Value, this.m_questionTemp.ListAnswers.Count - (int)this.num_Answers.Value);
            }
            else if(this.num_Answers.Value > this.m_questionTemp.ListAnswers.Count) {
                int count = this.m_questionTemp.ListAnswers.Count;
                for(int i = 0;  i <  (int)this.num_Answers.Value - count; i++) {
                    this.m_questionTemp.ListAnswers.Add(new AnswerRank(Locale.GetString("DefaultAnswerLabel") + " " + (count + i + 1).ToString())); 
                }
            }
            
            this.PopulateAnswers();
        }

        /// <summary>
        /// The options dialog edits the working copy directly, and its result is not checked here.
        /// </summary>
        private void bt_options_Click(object sender, System.EventArgs e) {
            VoteOptionsForm form = new VoteOptionsForm(this.m_questionTemp);
            form.ShowDialog();
        }
        
        /// <summary>
        /// Syncs the rows into the list first, so the selected row index points at the same answer
        /// and pending label edits survive PopulateAnswers. A selected row is required, because
        /// SelectedItems[0] throws without one. On OK, the answer at that position is replaced by a
        /// deep clone of the dialog's answer and the rows are rebuilt.
        /// </summary>
        private void lv_answers_DoubleClick(object sender, System.EventArgs e) {
            this.UpdateAnswers();

            AnswerRank answer = (AnswerRank)this.m_questionTemp.ListAnswers[this.lv_answers.SelectedItems[0].Index];
            AnswerRankForm answerForm = new AnswerRankForm(answer, this.m_layouts);
            if(answerForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                this.m_questionTemp.ListAnswers[this.lv_answers.SelectedItems[0].Index] = (AnswerRank)Utilities.DeepClone(answerForm.Answer);
                this.PopulateAnswers();
            }
        }
    }
}
