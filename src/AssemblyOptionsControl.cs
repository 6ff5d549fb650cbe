/*
 * An options panel with the same Result property and Populate, UpdateResultOptions and
 * SaveResultOptions methods as the sector panel. All three of those methods, like
 * SetLocalizedStrings, leave both the options and the form untouched, so it holds no state of its
 * own.
 */
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;

namespace TelnoRa
{
    public class AssemblyOptionsControl : UserControl
    {
        public Result Result { set; get; }

        void SetLocalizedStrings()
        {
        }

        private System.ComponentModel.IContainer components = null;

        public AssemblyOptionsControl()
        {
            InitializeComponent();
            // Localized text must be applied after InitializeComponent, because the child controls
            // only exist once it has run.
            SetLocalizedStrings();
        }

        public void Populate()
        {
        }

        public void UpdateResultOptions(ResultOptions options)
        {
        }

        public void SaveResultOptions(ResultOptions options)
        {
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // components is created only inside InitializeComponent, so it is null if construction
            // failed before that point.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
