/*
 * Dialog whose constructor only builds the designer-laid-out controls and adds no behaviour.
 */
using System.Windows.Forms;

namespace TelnoRa.Forms
{
    public partial class QuestionContainerForm : Form
    {
        public QuestionContainerForm()
        {
            InitializeComponent();
        }
    }
}
