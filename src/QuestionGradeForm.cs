/*
 * Dialog that creates or edits a grade question with a theme, a label and a minimal and maximal
 * grade. Both constructors work on a deep copy, m_questionTemp, which Populate shows in the
 * controls and the Options dialog may change. The Validate handler copies the controls back into
 * that copy and replaces m_question with a fresh deep copy, read afterwards through Question.
 * Cancel never touches m_question, so the caller gets back the question the dialog started with.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace TelnoRa
{    
    /// <summary>
    /// Fenetre (dialogue) d'edition d'une question de type note
    /// </summary>
    public class QuestionGradeForm : System.Windows.Forms.Form
    {
        #region Variables d'instance
        
        //Objets graphiques
        private System.Windows.Forms.NumericUpDown num_maxGrade;
        private System.Windows.Forms.Label la_maxGrade;
        private System.Windows.Forms.Label la_minGrade;
        private System.Windows.Forms.Button bt_options;
        private System.Windows.Forms.ComboBox cb_label;
        private System.Windows.Forms.ComboBox cb_theme;
        private System.Windows.Forms.Label la_theme;
        private System.Windows.Forms.Label la_label;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_validate;
        private System.Windows.Forms.NumericUpDown num_minGrade;
        
        //Presentation courante
        private EzPresentation m_presentation;
        //Question a editer
        private QuestionGrade m_question;
        //Question temporaire utilisee pour l'edition
        private QuestionGrade m_questionTemp;
        //Liste des layouts
        private List<EzLayout> m_layouts;

        //Le conteneur de composants
        private System.ComponentModel.IContainer components = null;
        
        #endregion

        #region Constructeurs et destructeurs

        /// <summary>
        /// Constructeur approprie a l'ajout d'une question
        /// </summary>
        /// <param name="presentation">Presentation associee</param>
        /// <param name="layouts">Liste de layouts</param>
        public QuestionGradeForm(EzPresentation presentation, List<EzLayout> layouts)
        {
            // SetLocalizedStrings writes to controls that InitializeComponent creates, so this
            // order is required.
            InitializeComponent();
            SetLocalizedStrings();

            m_presentation = presentation;

            // A new question copies the last created one when that one is also a grade question,
            // relabelled with its Id plus one (Id 4 gives the default label followed by 5).
            // Otherwise it is built from the last question with CreateSimilar. In both cases it
            // then gets a fresh Id from the presentation.
            if (presentation.LastCreatedQuestion != null)
            {
                if (presentation.LastCreatedQuestion.Type == QuestionType.GRADE)
                {
                    //Si la derniere question cree est de type note: deep copy
                    m_question = (QuestionGrade)Utilities.DeepClone(presentation.LastCreatedQuestion);
                    //Incrementation du label
                    m_question.Label = Locale.GetString("DefaultQuestionLabel") + " " + (presentation.LastCreatedQuestion.Id + 1).ToString();
                }
                else
                {
                    //Sinon: parametres par defaut
                    m_question = (QuestionGrade)presentation.LastCreatedQuestion.CreateSimilar(QuestionType.GRADE);
                }

                //Nouvel Id
                m_question.Id = presentation.GetNewQuestionId();
            }
            else
            {
                //Creation d'une nouvelle question
                m_question = new QuestionGrade();
                // With no previous question, a blank question gets its Id before MakeDefault is
                // called on it.
                m_question.Id = presentation.GetNewQuestionId();
                m_question.MakeDefault();
            }

            //Creation d'une question temporaire
            m_questionTemp = (QuestionGrade)Utilities.DeepClone(m_question);
            m_layouts = layouts;
            // When layouts are given, the first one supplies the label and the layout, but only on
            // the temporary copy; they reach m_question only if the user validates.
            if (layouts != null && layouts.Count > 0)
            {
                m_questionTemp.Label = layouts[0].Text;
                m_questionTemp.Layout = layouts[0];
            }

            Populate();
        }

        /// <summary>
        /// Constructeur approprie a la modification d'une question
        /// </summary>
        /// <param name="presentation">Presentation associee</param>
        /// <param name="id">Id de la question a editer</param>
        /// <param name="question">Question a editer</param>
        /// <param name="layouts">Liste de layouts</param>
        public QuestionGradeForm(EzPresentation presentation, int id, QuestionGrade question, List<EzLayout> layouts)
        {
            InitializeComponent();
            SetLocalizedStrings();

            m_presentation = presentation;
            // The caller's object is kept as is. Validating replaces this reference with a new
            // deep copy instead of changing the object, so the caller must read Question to get
            // the edited result.
            m_question = question;

            //Creation d'une question temporaire
            m_questionTemp = (QuestionGrade)Utilities.DeepClone(m_question);
            m_layouts = layouts;

            Populate();
        }

        //Cleanup any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {                
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Code genere par le Concepteur Windows Form

        /// <summary>
        /// Description de l'interface graphique
        /// </summary>
        private void InitializeComponent()
        {
            this.num_maxGrade = new System.Windows.Forms.NumericUpDown();
            this.la_maxGrade = new System.Windows.Forms.Label();
            this.la_minGrade = new System.Windows.Forms.Label();
            this.bt_options = new System.Windows.Forms.Button();
            this.cb_label = new System.Windows.Forms.ComboBox();
            this.cb_theme = new System.Windows.Forms.ComboBox();
            this.la_theme = new System.Windows.Forms.Label();
            this.la_label = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_validate = new System.Windows.Forms.Button();
            this.num_minGrade = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.num_maxGrade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_minGrade)).BeginInit();
            this.SuspendLayout();
            // 
            // num_maxGrade
            // 
            this.num_maxGrade.Location = new System.Drawing.Point(132, 124);
            this.num_maxGrade.Name = "num_maxGrade";
            this.num_maxGrade.Size = new System.Drawing.Size(38, 20);
            this.num_maxGrade.TabIndex = 56;
            // 
            // la_maxGrade
            // 
            this.la_maxGrade.AutoSize = true;
            this.la_maxGrade.Location = new System.Drawing.Point(9, 126);
            this.la_maxGrade.Name = "la_maxGrade";
            this.la_maxGrade.Size = new System.Drawing.Size(80, 13);
            this.la_maxGrade.TabIndex = 54;
            this.la_maxGrade.Text = "Maximal Grade:";
            // 
            // la_minGrade
            // 
            this.la_minGrade.AutoSize = true;
            this.la_minGrade.Location = new System.Drawing.Point(9, 88);
            this.la_minGrade.Name = "la_minGrade";
            this.la_minGrade.Size = new System.Drawing.Size(77, 13);
            this.la_minGrade.TabIndex = 52;
            this.la_minGrade.Text = "Minimal Grade:";
            // 
            // bt_options
            // 
            this.bt_options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_options.AutoSize = true;
            this.bt_options.Location = new System.Drawing.Point(390, 86);
            this.bt_options.Name = "bt_options";
            this.bt_options.Size = new System.Drawing.Size(98, 23);
            this.bt_options.TabIndex = 47;
            this.bt_options.Text = "Options";
            this.bt_options.UseVisualStyleBackColor = true;
            this.bt_options.Click += new System.EventHandler(this.bt_options_Click);
            // 
            // cb_label
            // 
            this.cb_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_label.FormattingEnabled = true;
            this.cb_label.Location = new System.Drawing.Point(79, 52);
            this.cb_label.Name = "cb_label";
            this.cb_label.Size = new System.Drawing.Size(409, 21);
            this.cb_label.TabIndex = 46;
            // 
            // cb_theme
            // 
            this.cb_theme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_theme.FormattingEnabled = true;
            this.cb_theme.Location = new System.Drawing.Point(79, 16);
            this.cb_theme.Name = "cb_theme";
            this.cb_theme.Size = new System.Drawing.Size(410, 21);
            this.cb_theme.TabIndex = 45;
            // 
            // la_theme
            // 
            this.la_theme.AutoSize = true;
            this.la_theme.Location = new System.Drawing.Point(9, 19);
            this.la_theme.Name = "la_theme";
            this.la_theme.Size = new System.Drawing.Size(43, 13);
            this.la_theme.TabIndex = 44;
            this.la_theme.Text = "Theme:";
            // 
            // la_label
            // 
            this.la_label.AutoSize = true;
            this.la_label.Location = new System.Drawing.Point(9, 55);
            this.la_label.Name = "la_label";
            this.la_label.Size = new System.Drawing.Size(52, 13);
            this.la_label.TabIndex = 43;
            this.la_label.Text = "Question:";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.AutoSize = true;
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(413, 158);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 42;
            this.bt_cancel.Text = "Cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_validate
            // 
            this.bt_validate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_validate.AutoSize = true;
            this.bt_validate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_validate.Location = new System.Drawing.Point(12, 158);
            this.bt_validate.Name = "bt_validate";
            this.bt_validate.Size = new System.Drawing.Size(75, 23);
            this.bt_validate.TabIndex = 41;
            this.bt_validate.Text = "Validate";
            this.bt_validate.UseVisualStyleBackColor = true;
            this.bt_validate.Click += new System.EventHandler(this.bt_validate_Click);
            // 
            // num_minGrade
            // 
            this.num_minGrade.Location = new System.Drawing.Point(132, 86);
            this.num_minGrade.Name = "num_minGrade";
            this.num_minGrade.Size = new System.Drawing.Size(38, 20);
            this.num_minGrade.TabIndex = 57;
            // 
            // QuestionGradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 197);
            this.Controls.Add(this.num_minGrade);
            this.Controls.Add(this.num_maxGrade);
            this.Controls.Add(this.la_maxGrade);
            this.Controls.Add(this.la_minGrade);
            this.Controls.Add(this.bt_options);
            this.Controls.Add(this.cb_label);
            this.Controls.Add(this.cb_theme);
            this.Controls.Add(this.la_theme);
            this.Controls.Add(this.la_label);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_validate);
            this.Name = "QuestionGradeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuestionGradeForm";
            ((System.ComponentModel.ISupportInitialize)(this.num_maxGrade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_minGrade)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
      
        #endregion
        #region Accesseurs
        /// <summary>
        /// La question creee ou modifiee
        /// </summary>
        public QuestionGrade Question
        {   
            // Before validation this is the question built or passed in; after validation it is a
            // deep copy of the temporary question.
            get { return m_question; }
        }

        /// <summary>
        /// Replaces the English texts set in InitializeComponent with the strings from Locale.
        /// </summary>
        private void SetLocalizedStrings()
        {
            this.Text = Locale.GetString("QuestionGradeForm_Title");
            la_theme.Text = Locale.GetString("QuestionForm_Theme");
            la_label.Text = Locale.GetString("QuestionForm_Label");
            la_minGrade.Text = Locale.GetString("QuestionGradeForm_MinGrade");
            la_maxGrade.Text = Locale.GetString("QuestionGradeForm_MaxGrade");
            bt_options.Text = Locale.GetString("Options");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");

        }

        #endregion

        #region Methodes privees

        /// <summary>
        /// Charge les parametres dans l'IHM
        /// </summary>
        public void Populate()
        {
            cb_label.Text = m_questionTemp.Label;
            cb_theme.Text = m_questionTemp.Theme;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
            // Maximum, which the designer leaves at the defaults of 0 and 100, so both grades must
            // lie in that range.
            num_minGrade.Value = m_questionTemp.MinGrade;
            num_maxGrade.Value = m_questionTemp.MaxGrade;
            // Items are appended without clearing the lists, so each call to this public method
            // adds the themes and layout labels again.
            foreach (string te in m_presentation.Themes())
            {
                cb_theme.Items.Add(te);
            }

            // A null layout list leaves the label list empty.
            if (m_layouts != null)
            {
                foreach (EzLayout layout in m_layouts)
                {
                    cb_label.Items.Add(layout.Text);
                }
            }
        }        

        /// <summary>
        /// Handler de l'evenement sur le bouton Options
        /// </summary>
        private void bt_options_Click(object sender, System.EventArgs e)
        {
            // The dialog gets the temporary copy and its result is ignored. Whatever it changes
            // stays on that copy even if the user then cancels, and only Validate carries it into
            // m_question.
            VoteOptionsForm form = new VoteOptionsForm(m_questionTemp);
            form.ShowDialog();
        }

        #endregion

        //Handler de l'evenement sur le bouton Valider
        private void bt_validate_Click(object sender, EventArgs e)
        {
            //Recuperation des parametres
            m_questionTemp.Label = cb_label.Text;
            m_questionTemp.Theme = cb_theme.Text;
            // NumericUpDown holds a decimal; with the default of zero decimal places, the cast to
            // int loses nothing.
            m_questionTemp.MinGrade = (int) num_minGrade.Value;
            m_questionTemp.MaxGrade = (int) num_maxGrade.Value;

            //Mettre a jour la question via la question temporaire
            m_question = (QuestionGrade)Utilities.DeepClone(m_questionTemp);
        }
        
    }

}
