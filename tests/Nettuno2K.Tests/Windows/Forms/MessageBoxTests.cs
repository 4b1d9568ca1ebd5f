/*
 * Drives modal dialogs from inside their own message loop. OnShown starts a Windows Forms timer
 * whose ticks run during ShowDialog's loop on the same thread. Each tick looks for a visible form
 * of the given type and acts on it, usually by clicking a button that closes the dialog. Values
 * are copied out inside the callback and asserted after Show returns. Each timer is disposed by
 * its using block.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Windows.Forms;
using Xunit;
using MessageBoxIcon = it.Soldevia.FX.Windows.Forms.MessageBoxIcon;

namespace Nettuno2K.Tests.Windows.Forms
{
    public class MessageBoxTests
    {
        /// <summary>
        /// Runs action on the first open form of type T once it is shown (inside the modal loop).
        /// </summary>
        private static System.Windows.Forms.Timer OnShown<T>(Action<T> action) where T : Form
        {
            // A Windows Forms timer ticks on the thread's message loop, which the modal dialog
            // keeps running, so the callback can safely touch the form. If no matching form is
            // visible yet, the next tick tries again.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!(f is T) || !f.Visible) continue;
                    // Stopping before the action makes it run only once per timer.
                    timer.Stop();
                    action((T)f);
                    return;
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void MessageBoxShowsTheTextWithTheThemeAndAnswersWithTheButtonClicked()
        {
            string caption = null;
            bool twoButtons = false, grown = false;
            Color back = Color.Empty;
            FontFamily family = null;
            using (OnShown<MessageBoxForm>(delegate(MessageBoxForm f)
            {
                caption = f.Text;
                // YesNo is expected to show the second button pair, cmdOK2 and cmdAnnulla2, and
                // hide cmdOK.
                twoButtons = f.cmdOK2.Visible && f.cmdAnnulla2.Visible && !f.cmdOK.Visible;
                // two lines of text: the label and the form grew to hold them above the buttons
                int line = TextRenderer.MeasureText("Eliminare?", f.lblTesto.Font).Height;
                // A label taller than 1.5 measured lines holds at least two lines, and the buttons
                // must sit below it.
                grown = f.lblTesto.Height > line * 3 / 2 && f.cmdAnnulla2.Top > f.lblTesto.Bottom;
                back = f.BackColor;
                family = f.lblTesto.Font.FontFamily;
                // Clicking cmdAnnulla2 closes the dialog and is expected to answer No.
                f.cmdAnnulla2.PerformClick();
            }))
            {
                DialogResult result = ThmMessageBox.Show("<b>Eliminare il tema?</b>\nL'operazione non si annulla", "Legenda",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                Assert.Equal(DialogResult.No, result);
            }
            Assert.Equal("Legenda", caption);
            Assert.True(twoButtons);
            Assert.True(grown);
            Assert.Equal(ThemeManager.Current["Form"].Color.BackColor.ToArgb(), back.ToArgb());
            Assert.Equal(ThemeManager.GetDefaultFont().FontFamily, family);

            using (OnShown<MessageBoxForm>(delegate(MessageBoxForm f) { f.cmdOK2.PerformClick(); }))
                Assert.Equal(DialogResult.Yes, ThmMessageBox.Show("Salvare?", "Legenda", MessageBoxButtons.YesNo));
            // The overload with only text and an icon shows the single cmdOK button and answers
            // OK.
            using (OnShown<MessageBoxForm>(delegate(MessageBoxForm f) { f.cmdOK.PerformClick(); }))
                Assert.Equal(DialogResult.OK, ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation));
        }

        [Fact]
        public void SplashShowsTheImageWithTheVersionAndClosesItselfAfterItsInterval()
        {
            using (Bitmap image = new Bitmap(300, 180, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.SteelBlue);
                // 600 is the splash interval in milliseconds; ShowDialog returns only once the
                // splash closes itself.
                using (ThmSplashForm splash = new ThmSplashForm(typeof(ThmForm).Assembly, "Nettuno", image, 600))
                {
                    double fullOpacity = 0;
                    DateTime start = DateTime.Now;
                    using (OnShown<ThmSplashForm>(delegate(ThmSplashForm f)
                    {
                        // Opacity is read on the first tick where the splash is visible and is
                        // expected to be fully opaque.
                        fullOpacity = f.Opacity;
                    }))
                        splash.ShowDialog();

                    // Requires at least 550 ms, 50 below the 600 ms interval.
                    Assert.True((DateTime.Now - start).TotalMilliseconds >= 550);
                    Assert.True(splash.TimerFinish);
                    // The splash takes the image's 300x180 size.
                    Assert.Equal(image.Size, splash.Size);
                    Assert.Equal(1d, fullOpacity);
                    Assert.Contains(typeof(ThmForm).Assembly.GetName().Version.ToString(), splash.lblVersion.Text);
                    Assert.Equal(ThemeManager.GetDefaultFont().FontFamily, splash.lblVersion.Font.FontFamily);
                }
            }
        }
    }
}
