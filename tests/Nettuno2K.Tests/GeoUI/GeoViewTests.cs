/*
 * Drives a GeoView hosted in a shown form, whose map is read from a DXF drawing written to a
 * temporary folder for each test instance. The constructor writes the drawing, builds one polygon
 * theme and one line theme over it, shows the form, then sets the map and the extent. The tests
 * read colours from the view's buffer, zoom with a ZoomWindow command and walk the zoom history,
 * and print through a MapPrintDocument subclass that renders the page into a bitmap. Dispose
 * closes the form and clears the connection pool.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Commands;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using Xunit;

namespace Nettuno2K.Tests.GeoUI
{
    /// <summary>
    /// A 200x100 view on the extent (0,0)-(200,100): one map unit per pixel, pixel = (X, 100 - Y).
    /// The map shows one drawing: a red line (100,10)-(180,90) and a blue square (20,20)-(60,60).
    /// </summary>
    public class GeoViewTests : IDisposable
    {
        /// <summary>
        /// The form hosts the view; it is shown and its messages are pumped before the view gets
        /// its map.
        /// </summary>
        private readonly Form _form = new Form();
        private readonly GeoView _view = new GeoView();
        /// <summary>
        /// A random folder under the temp path for each test instance; the levels' connection
        /// string points at it, so each instance reads only its own mappa.dxf.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public GeoViewTests()
        {
            Directory.CreateDirectory(_dir);
            // DXF group code and value pairs: a LINE with handle A1 and a closed LWPOLYLINE with
            // handle A2 holding the four corners of the square.
            File.WriteAllLines(Path.Combine(_dir, "mappa.dxf"), new[]
            {
                "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "5", "A1", "8", "0", "10", "100", "20", "10", "11", "180", "21", "90",
                "0", "LWPOLYLINE", "5", "A2", "8", "0", "90", "4", "70", "1", "10", "20", "20", "20", "10", "60", "20", "20",
                "10", "60", "20", "60", "10", "20", "20", "60",
                "0", "ENDSEC", "0", "EOF"
            });
            Map map = new Map() { Description = "Rilievo" };
            // The level name is the drawing's file name followed by a suffix in parentheses: (A)
            // for the blue polygon theme, (L) for the red line theme drawn 3 pixels wide.
            map.AddThemes(NewTheme("mappa.dxf(A)", new PolygonRenderer() { FillColor = Color.Blue }));
            map.AddThemes(NewTheme("mappa.dxf(L)", new LineRenderer() { LineColor = Color.Red, LineWidth = 3 }));

            // Synchronous drawing lets the tests read ActiveDevice.Buffer right after a change of
            // map or extent.
            _view.Asincrona = false;
            _view.ClientSize = new Size(200, 100);
            _form.ClientSize = new Size(200, 100);
            _form.Controls.Add(_view);
            _form.Show();
            Application.DoEvents();
            _view.Map = map;
            // With a 200x100 client and a 200x100 extent, one map unit maps to one pixel.
            _view.DisplayMBR = new Envelope(0, 200, 0, 100);
        }

        /// <summary>
        /// Each level opens mappa.dxf through the CadFile assembly named in its connection, with
        /// the test folder as the connection string.
        /// </summary>
        private Theme NewTheme(string levelName, IRenderer renderer)
        {
            Level level = new Level() { Connection = new Connection() { AssemblyDll = "it.Soldevia.FX.DAL.CadFile", ConnectionString = _dir }, LevelName = levelName };
            level.SetLevelTypeDB();
            return new Theme() { Level = level, RENDERER = renderer, MaxScale = 1e9 };
        }

        /// <summary>
        /// The pool is cleared once the form is gone, so the next instance opens its own folder.
        /// </summary>
        public void Dispose()
        {
            _form.Dispose();
            ConnectionPool.ClearConnection();
        }

        /// <summary>
        /// A single left-button click at pixel (x, y) with no wheel delta.
        /// </summary>
        private static MouseEventArgs Left(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        [Fact]
        public void ViewDrawsTheLineAndThePolygonOfTheMapAtTheirPixels()
        {
            // With pixel = (X, 100 - Y): (40,60) is map (40,40), inside the square, so blue.
            // (20,60) is map (20,40), on the square's left edge, drawn black. (140,50) is map
            // (140,50), on the red line y = x - 90. (140,20) is map (140,80), away from both, so
            // white.
            Bitmap b = _view.ActiveDevice.Buffer;
            Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(40, 60).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), b.GetPixel(20, 60).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(140, 50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), b.GetPixel(140, 20).ToArgb());
        }

        [Fact]
        public void ZoomWindowZoomsOnTheDraggedBoxAndPreviousNextWalkTheHistory()
        {
            ZoomWindow zoom = new ZoomWindow();
            _view.AddCommand(zoom);
            // A drag from pixel (20,20) to (120,70) covers map X 20 to 120 and Y 100-70 = 30 to
            // 100-20 = 80, which gives the envelope (20, 120, 30, 80).
            zoom.OnMouseDown(_view, Left(20, 20));
            zoom.OnMouseUp(_view, Left(120, 70));
            Assert.Equal(new Envelope(20, 120, 30, 80), _view.DisplayMBR);
            // The new extent is 100 units over 200 pixels, so 0.5 unit per pixel: pixel (20,60)
            // becomes map X 20 + 10 = 30 and Y 80 - 30 = 50, inside the square.
            Assert.Equal(Color.Blue.ToArgb(), _view.ActiveDevice.Buffer.GetPixel(20, 60).ToArgb());

            // Going back leaves the first extent with no earlier one, and going forward again
            // reaches the end of the history, so both checks that follow are false.
            _view.ZoomPrevious();
            Assert.Equal(new Envelope(0, 200, 0, 100), _view.DisplayMBR);
            Assert.False(_view.AsZoomPrevious());
            _view.ZoomNext();
            Assert.Equal(new Envelope(20, 120, 30, 80), _view.DisplayMBR);
            Assert.False(_view.AsZoomNext());

            // a click without a drag leaves the extent as it is
            zoom = new ZoomWindow();
            _view.AddCommand(zoom);
            zoom.OnMouseDown(_view, Left(20, 20));
            // A five-pixel move between press and release counts as the click described above.
            zoom.OnMouseUp(_view, Left(25, 25));
            Assert.Equal(new Envelope(20, 120, 30, 80), _view.DisplayMBR);
        }

        /// <summary>
        /// The subclass exists to call the protected OnPrintPage with a Graphics drawn onto a
        /// 300x400 bitmap instead of a printer.
        /// </summary>
        private class PaperPrinter : MapPrintDocument
        {
            public PaperPrinter(GeoView view) : base(view) { }

            public Bitmap PrintOnPaper()
            {
                Bitmap page = new Bitmap(300, 400);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    // The arguments are the graphics, the margin bounds (50,50,200,300), the page
                    // bounds (the full 300x400 bitmap) and no page settings.
                    OnPrintPage(new PrintPageEventArgs(g, new Rectangle(50, 50, 200, 300), new Rectangle(0, 0, 300, 400), null));
                }
                return page;
            }
        }

        [Fact]
        public void PrintedPageHoldsTheViewFittedInsideTheMargins()
        {
            // Mono prints only to an installed CUPS printer: the page goes to an image instead
            Bitmap page = new PaperPrinter(_view).PrintOnPaper();

            // 200x100 fitted into 200x300 at (50,50): rows 150-250, one page pixel per view pixel
            Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(50 + 40, 150 + 60).ToArgb());
            // View pixel (140,50) on the red line lands at page (190,200). Page (150,100) is
            // inside the margins but above the fitted rows, so it keeps the white from g.Clear.
            Assert.Equal(Color.Red.ToArgb(), page.GetPixel(50 + 140, 150 + 50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), page.GetPixel(150, 100).ToArgb());
        }
    }
}
