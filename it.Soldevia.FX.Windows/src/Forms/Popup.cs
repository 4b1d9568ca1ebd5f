using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Drop-down window hosting any control: it closes when the user clicks outside it, and the
    /// hosted control (Content) has the popup as its Parent.
    /// </summary>
    [ToolboxItem(false)]
    public class Popup : ToolStripDropDown
    {
        private Control mContent;
        private ToolStripControlHost mHost;

        public Popup(Control content)
        {
            if (content == null) throw new ArgumentNullException("content");
            mContent = content;
            mHost = new ToolStripControlHost(content);
            mHost.AutoSize = false;
            mHost.Margin = Padding.Empty;
            mHost.Padding = Padding.Empty;
            mHost.Size = content.Size;

            this.AutoSize = false;
            this.Padding = Padding.Empty;
            this.Margin = Padding.Empty;
            this.DropShadowEnabled = false;
            this.Size = content.Size;
            this.Items.Add(mHost);

            content.Location = Point.Empty;
        }

        public Control Content
        {
            get { return mContent; }
        }

        /// <summary>
        /// Shows the popup at the top-left corner of area (client coordinates of control).
        /// </summary>
        public void Show(Control control, Rectangle area)
        {
            if (control == null) throw new ArgumentNullException("control");
            Show(control, area.Location, ToolStripDropDownDirection.BelowRight);
        }

        protected override void OnOpening(CancelEventArgs e)
        {
            if (mContent.IsDisposed)
            {
                e.Cancel = true;
                return;
            }
            mHost.Size = mContent.Size;
            this.Size = mContent.Size;
            base.OnOpening(e);
        }

        protected override void OnOpened(EventArgs e)
        {
            mContent.Focus();
            base.OnOpened(e);
        }
    }
}
