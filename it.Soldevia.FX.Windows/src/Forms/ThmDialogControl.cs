using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Themed modal dialog: fixed border, centred on its owner, no taskbar button.
    /// </summary>
    public class ThmDialogControl : ThmForm
    {
        public ThmDialogControl()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }
    }
}
