using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms.KeyActivities.WinApi
{
    /// <summary>
    /// Decides where the keyboard messages of a listener are taken from.
    /// </summary>
    public abstract class Hooker
    {
        internal abstract void Subscribe(IMessageFilter filter);

        internal abstract void Unsubscribe(IMessageFilter filter);
    }

    /// <summary>
    /// Application hook: every keyboard message that reaches a window of the program, whichever has
    /// the focus, through the message loop of the calling thread.
    /// </summary>
    public class AppHooker : Hooker
    {
        internal override void Subscribe(IMessageFilter filter)
        {
            Application.AddMessageFilter(filter);
        }

        internal override void Unsubscribe(IMessageFilter filter)
        {
            Application.RemoveMessageFilter(filter);
        }
    }
}
