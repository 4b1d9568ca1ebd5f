/*
 * Event arguments that pair a control with a writable Cancel flag, which starts false and stays so
 * until a handler sets it.
 */
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms.Common.NavigationBar
{
    public class CancelControlEventArgs : ControlEventArgs
    {
        private bool cancel = false;

        public CancelControlEventArgs(Control control) : base(control)
        {
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
