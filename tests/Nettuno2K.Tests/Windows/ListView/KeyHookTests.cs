/*
 * Checks that ThmFormToolbar's keyboard hook raises KeyboardHookManager.KeyUp for a WM_KEYUP of F3
 * passed through Application.FilterMessage while the form is alive, and that nothing is raised
 * once the form is disposed.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using Xunit;

namespace Nettuno2K.Tests.Windows.ListView
{
    public class KeyHookTests
    {
        /// <summary>
        /// Win32 message sent when a key is released.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        [Fact]
        public void ToolbarFormHookRaisesKeyUpForF3UntilTheFormIsDisposed()
        {
            ThmFormToolbar form = new ThmFormToolbar();
            Keys received = Keys.None;
            form.KeyboardHookManager.KeyUp += delegate(object sender, KeyEventArgs e) { received = e.KeyCode; };

            // the message loop hands every message of the program's windows to the filters first
            Message keyUp = Message.Create(form.Handle, WM_KEYUP, (IntPtr)Keys.F3, IntPtr.Zero);
            // wParam holds the key code, and the Keys value of F3 equals its virtual-key code;
            // form.Handle creates the window handle if it does not exist yet.
            Application.FilterMessage(ref keyUp);
            Assert.Equal(Keys.F3, received);

            received = Keys.None;
            form.Dispose();
            // The same message after Dispose must leave received at None, so disposing the form
            // removes the filter.
            Application.FilterMessage(ref keyUp);
            Assert.Equal(Keys.None, received);
        }
    }
}
