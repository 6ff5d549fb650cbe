using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoRa
{
    /// <summary>
    /// Asked at the start of a show: the name under which the answers of this show are saved.
    /// The earlier result names of the presentation are offered, so a show can carry on one of
    /// them; the presentation's current name is proposed.
    /// </summary>
    public class AskResultNameForm : Form
    {
        private Label la_resultName;
        private ComboBox cb_resultName;
        private Button bt_validate;
        private Button bt_cancel;

        public string ResultName
        {
            get { return cb_resultName.Text; }
        }

        public AskResultNameForm(EzPresentation presentation)
        {
            InitializeComponent();

            this.Text = Locale.GetString("AskResultNameForm_Title");
            la_resultName.Text = Locale.GetString("AskResultNameForm_ResultName");
            bt_validate.Text = Locale.GetString("Validate");
            bt_cancel.Text = Locale.GetString("Cancel");

            foreach (string name in Utilities.GetResults(presentation.Name))
            {
                cb_resultName.Items.Add(name);
            }
            cb_resultName.Text = presentation.ResultName;
        }

        /// <summary>
        /// Validate stays disabled while the name is empty.
        /// </summary>
        private void cb_resultName_TextChanged(object sender, EventArgs e)
        {
            bt_validate.Enabled = cb_resultName.Text.Length > 0;
        }

        private void InitializeComponent()
        {
            this.la_resultName = new Label();
            this.cb_resultName = new ComboBox();
            this.bt_validate = new Button();
            this.bt_cancel = new Button();
            this.SuspendLayout();
            this.la_resultName.AutoSize = true;
            this.la_resultName.Location = new Point(12, 15);
            this.cb_resultName.Location = new Point(12, 35);
            this.cb_resultName.Size = new Size(300, 21);
            this.cb_resultName.TextChanged += new EventHandler(this.cb_resultName_TextChanged);
            this.bt_validate.DialogResult = DialogResult.OK;
            this.bt_validate.Location = new Point(156, 70);
            this.bt_validate.Size = new Size(75, 23);
            this.bt_cancel.DialogResult = DialogResult.Cancel;
            this.bt_cancel.Location = new Point(237, 70);
            this.bt_cancel.Size = new Size(75, 23);
            this.AcceptButton = this.bt_validate;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new Size(324, 105);
            this.Controls.Add(this.la_resultName);
            this.Controls.Add(this.cb_resultName);
            this.Controls.Add(this.bt_validate);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
