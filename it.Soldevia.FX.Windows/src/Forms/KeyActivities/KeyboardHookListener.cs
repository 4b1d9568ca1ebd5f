/*
 * Watches the keyboard messages of the program and raises KeyDown and KeyUp for them. Setting
 * Enabled subscribes or unsubscribes the listener through the Hooker, and while subscribed the
 * message loop passes every message to PreFilterMessage. Each key message first updates a static
 * list of held keys that all listeners share, then goes to the matching event. Returning the
 * handler's Handled value stops the message from being dispatched. Dispose turns the listener off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.KeyActivities.WinApi;

namespace it.Soldevia.FX.Windows.Forms.KeyActivities
{
    /// <summary>
    /// Raises KeyDown and KeyUp for the keys pressed while the program has the focus, before the
    /// focused control gets them. Setting Handled in a handler swallows the key.
    /// </summary>
    public class KeyboardHookListener : IMessageFilter, IDisposable
    {
        #region Constants
        /// <summary>
        /// The WM_SYS variants arrive while Alt is held or for F10, so those keys raise events too.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        #endregion

        #region Variables
        /// <summary>
        /// Static and locked, so a key seen by any enabled listener counts for IsKeyDown.
        /// </summary>
        private static readonly List<Keys> mKeysDown = new List<Keys>();
        private Hooker mHooker;
        private bool mEnabled;
        #endregion

        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        public KeyboardHookListener(Hooker hooker)
        {
            if (hooker == null)
                throw new ArgumentNullException("hooker");
            mHooker = hooker;
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                // This guard keeps the listener from being subscribed twice to the same hook.
                if (value == mEnabled)
                    return;
                mEnabled = value;
                if (mEnabled)
                    mHooker.Subscribe(this);
                else
                    mHooker.Unsubscribe(this);
            }
        }

        /// <summary>
        /// True while the key is held down. Modifier keys are read from the keyboard state, the others
        /// from the messages seen by the enabled listeners.
        /// </summary>
        public static bool IsKeyDown(Keys key)
        {
            // Modifiers come from Control.ModifierKeys, which does not tell left from right.
            // IsKeyDown(LShiftKey) is therefore also true while only the right Shift is held.
            switch (key)
            {
                case Keys.ControlKey:
                case Keys.LControlKey:
                case Keys.RControlKey:
                    return (Control.ModifierKeys & Keys.Control) != 0;
                case Keys.ShiftKey:
                case Keys.LShiftKey:
                case Keys.RShiftKey:
                    return (Control.ModifierKeys & Keys.Shift) != 0;
                case Keys.Menu:
                case Keys.LMenu:
                case Keys.RMenu:
                    return (Control.ModifierKeys & Keys.Alt) != 0;
            }
            lock (mKeysDown)
                return mKeysDown.Contains(key);
        }

        public bool PreFilterMessage(ref Message m)
        {
            bool down = (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN);
            bool up = (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP);
            if (!down && !up)
                return false;

            // WParam holds the virtual-key code; masking with KeyCode leaves only the key without
            // modifier bits.
            Keys keyCode = (Keys)((int)(long)m.WParam & (int)Keys.KeyCode);
            lock (mKeysDown)
            {
                // Removing before adding keeps at most one entry per key, even through auto-repeat
                // key-down messages.
                mKeysDown.Remove(keyCode);
                if (down)
                    mKeysDown.Add(keyCode);
            }

            // The held-key list is already updated at this point, so IsKeyDown works even when no
            // handler is attached.
            KeyEventHandler handler = down ? KeyDown : KeyUp;
            if (handler == null)
                return false;

            // The current modifiers are added so that the Control, Shift and Alt flags of the args
            // reflect the keyboard.
            KeyEventArgs e = new KeyEventArgs(keyCode | Control.ModifierKeys);
            handler(this, e);
            return e.Handled;
        }

        public void Dispose()
        {
            Enabled = false;
        }
    }
}
