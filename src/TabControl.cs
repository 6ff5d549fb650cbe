/*
 * A tab control whose tab strip can be hidden so the pages fill the whole control. Setting
 * HideTabs forces Multiline on and reapplies the window styles. The Multiline override then keeps
 * it true while tabs are hidden, and DisplayRectangle returns the full control bounds instead of
 * the area beside the strip.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace TelnoRa
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
    public class TabControl : System.Windows.Forms.TabControl
    {
        private bool m_HideTabs = false;
        private System.ComponentModel.IContainer components = null;

        [DefaultValue(false), RefreshProperties(RefreshProperties.All)]
        public bool HideTabs
        {
            get { return m_HideTabs; }
            set
            {
                if (m_HideTabs == value) return;
                m_HideTabs = value;
                // Hiding the tabs switches Multiline on, but clearing HideTabs leaves Multiline as
                // it stands rather than restoring the earlier value.
                if (value) Multiline = true;
                this.UpdateStyles();
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public new bool Multiline
        {
            get
            {
                if (HideTabs) return true;
                return base.Multiline;
            }
            set
            {
                // While tabs are hidden the requested value is ignored and true is kept.
                if (HideTabs) base.Multiline = true;
                
                else base.Multiline = value;
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                if (HideTabs) return new Rectangle(0, 0, this.Width, this.Height);
                int top;
                int itemHeight;
                // TabAlignment values 2 and up are Left and Right, where the strip thickness is
                // taken from ItemSize.Width instead of Height.
                if ((int)this.Alignment >= 2)
                    itemHeight = this.ItemSize.Width;
                else
                    itemHeight = this.ItemSize.Height;
                // Strip thickness example: with an item size of 18 and RowCount 2, Normal gives 5
                // + 18 * 2 = 41, while button appearances give (3 + 18) * 2 = 42.
                if (this.Appearance == TabAppearance.Normal)
                    top = 5 + (itemHeight * this.RowCount);
                else
                    top = (3 + itemHeight) * this.RowCount;
                // Each side away from the strip keeps a 4-pixel margin; for Bottom and Right the
                // strip is taken from the far edge, so only the height or width shrinks by top.
                switch (this.Alignment)
                {
                    case TabAlignment.Bottom:
                        return new Rectangle(4, 4, this.Width - 8, this.Height - top - 4);
                    case TabAlignment.Left:
                        return new Rectangle(top, 4, this.Width - top - 4, this.Height - 8);
                    case TabAlignment.Right:
                        return new Rectangle(4, 4, this.Width - top - 4, this.Height - 8);
                    default:
                        return new Rectangle(4, top, this.Width - 8, this.Height - top - 4);
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "TabControl";
            this.Size = new System.Drawing.Size(341, 221);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
