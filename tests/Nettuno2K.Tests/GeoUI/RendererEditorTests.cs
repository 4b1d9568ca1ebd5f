/*
 * Opens the properties dialog of a dotted line renderer as a modal dialog and drives it from a
 * Windows Forms timer. The timer polls until the dialog is visible, reads the style list, picks
 * new Italian entries in two lists and presses OK. The test then checks the dialog result, the
 * Italian name shown for the Dot style, and the renderer's new dash style and end cap.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls.Renderer;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Windows.Forms;
using Xunit;

namespace Nettuno2K.Tests.GeoUI
{
    public class RendererEditorTests
    {

        [Fact]
        public void PropertiesDialogEditsTheRendererThroughTheItalianLists()
        {
            LineRenderer line = new LineRenderer() { LineStyle = DashStyle.Dot };
            string shown = null;
            // This timer ticks on the UI thread, which keeps pumping messages while ShowDialog
            // blocks, so the delegate can act on the modal dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 };
            timer.Tick += delegate
            {
                FormRenderer form = Application.OpenForms.OfType<FormRenderer>().FirstOrDefault(f => f.Visible);
                // The dialog is not shown on the first ticks, so the timer keeps polling until a
                // visible FormRenderer appears.
                if (form == null) return;
                timer.Stop();
                // The combo boxes are taken in depth-first control order; the assertions bear out
                // that list 0 holds the dash style and list 2 the end cap.
                ComboBox[] lists = Descendants(form).OfType<ComboBox>().ToArray();
                shown = (string)lists[0].SelectedItem;
                lists[0].SelectedItem = "Tratto Punto";
                lists[2].SelectedItem = "Ancoraggio Freccia";
                ((ThmButtonStandard)form.Controls.Find("cmdOK", true)[0]).PerformClick();
            };
            timer.Start();
            DialogResult result = RendererTools.ShowDialogProperties(line, null);
            timer.Dispose();

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Punto", shown);
            Assert.Equal(DashStyle.DashDot, line.LineStyle);
            Assert.Equal(LineCap.ArrowAnchor, line.EndCap);
        }

        /// <summary>
        /// Walks the control tree recursively, yielding each parent before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }
    }
}
