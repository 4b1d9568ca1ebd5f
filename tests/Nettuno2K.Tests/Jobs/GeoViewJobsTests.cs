/*
 * Tests of the started program's geo view window, each beginning from a fresh project: the
 * constructor calls NewProject, then the program's UpdateCurrentProject and LoadCurrentMap by
 * reflection, with the view set to draw synchronously. Layers come from files written into a dati
 * folder next to the project (a 200 m square shapefile, a DXF line, a TIFF with a world file, or a
 * local WMS server) and are added to the map, saved and repainted. Toolbar items are clicked
 * through private fields of frmGeoView, mouse events go through Control's protected handlers, and
 * modal dialogs are answered through OnShown. Results are read from the display envelope and
 * scale, from buffer pixels at metre offsets from the projected origin, from the status bar, and
 * from the project reloaded from its XML.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using Nettuno2K.Tests.BLL;
using Nettuno2K.Tests.Program;
using Nettuno2KBLL;
using NetTopologySuite.Features;
using Nts = NetTopologySuite.Geometries;
using Xunit;

namespace Nettuno2K.Tests.Jobs
{
    /// <summary>
    /// The geo view of the started program showing a new project (UTM 32N, Venezia) as StartMenu.NewProject
    /// leaves it; layers are added as StartMenu.AddLayer* go on after the licence check and the file dialog.
    /// </summary>
    public class GeoViewJobsTests : BllTest, IClassFixture<StartedProgram>, IDisposable
    {
        private readonly NettunoProject mProject;
        private readonly frmGeoView mForm;
        private readonly GeoView mView;
        private readonly Coordinate mOrigin;

        /// <summary>
        /// xunit makes a new instance for each test, so every test gets its own project, while
        /// IClassFixture shares one StartedProgram across all the tests of the class.
        /// </summary>
        public GeoViewJobsTests(StartedProgram program)
        {
            // xunit runs the test methods under a synchronization context of its own, which would send the
            // end of a background drawing to a pool thread: the view draws on this thread instead
            Controller.GeoView.Asincrona = false;
            mProject = NewProject();
            // Both are public static methods of the program type, invoked with a null target; the
            // current project is updated before the map is loaded.
            StartedProgram.Program.GetMethod("UpdateCurrentProject").Invoke(null, null);
            StartedProgram.Program.GetMethod("LoadCurrentMap").Invoke(null, null);
            mView = Controller.GeoView;
            // The controller's parent form must be a frmGeoView, whose private tool fields the
            // tests click.
            mForm = (frmGeoView)Controller.FormParent;
            // The project's location (12.33 E, 45.43 N) in UTM metres; shapes, pixel reads and
            // typed coordinates are all placed relative to it.
            mOrigin = Project(12.33, 45.43);
        }

        /// <summary>
        /// Because the class lists IDisposable itself, the interface maps to this method, which
        /// xunit calls after each test; it hides BllTest.Dispose, so that one is called explicitly
        /// after asynchronous drawing is restored.
        /// </summary>
        public new void Dispose()
        {
            mView.Asincrona = true;
            base.Dispose();
        }

        /// <summary>
        /// Read from the started program's state on every access, not cached.
        /// </summary>
        private static GeoViewController Controller
        {
            get { return (GeoViewController)StartedProgram.Get("GeoController"); }
        }

        private string NewFile(string name)
        {
            // All the files of one test share this folder; CreateDirectory does nothing when the
            // folder exists, so it can be called once per file.
            string dir = Path.Combine(Path.GetDirectoryName(mProject.FileName), "dati");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// zona.shp: a square of 200 m from the origin up and right
        /// </summary>
        private string Shapefile()
        {
            double x = mOrigin.X, y = mOrigin.Y;
            // The ring runs origin, up, up-right, right and back to the origin, closed by
            // repeating the first coordinate, so the square covers dx and dy from 0 to 200 m.
            Nts.Polygon p = new Nts.GeometryFactory().CreatePolygon(new[] {
                new Nts.Coordinate(x, y), new Nts.Coordinate(x, y + 200), new Nts.Coordinate(x + 200, y + 200),
                new Nts.Coordinate(x + 200, y), new Nts.Coordinate(x, y) });
            string file = NewFile("zona.shp");
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(new[] { new Feature(p, new AttributesTable { { "NOME", "zona" } }) }, file);
            return file;
        }

        private void AddLayers(string file)
        {
            // A DXF goes through BuildNewThemeDXF and each theme it yields is added; any other
            // file goes through BuildNewTheme. The MBR is recalculated before saving so the saved
            // project and the repaint see the new extent.
            if (file.EndsWith(".dxf"))
                foreach (Theme t in MapHelper.BuildNewThemeDXF(file)) mProject.Map.AddThemes(t);
            else
                mProject.Map.AddThemes(MapHelper.BuildNewTheme(file));
            mProject.Map.CalculateMBR();
            mProject.SaveXML();
            Controller.RepaintView();
        }

        private Theme Layer(string description)
        {
            // Returns the first theme with that description, or null when there is none.
            return mProject.Map.Themes.Find(t => t.Description == description);
        }

        /// <summary>
        /// Goes through Field, so controls declared in a base class of the form are found too.
        /// </summary>
        private T Tool<T>(string name)
        {
            return (T)Field(mForm, name);
        }

        private void Click(string tool)
        {
            Tool<ToolStripItem>(tool).PerformClick();
        }

        private void Mouse(string handler, MouseButtons button, int x, int y)
        {
            // Calls Control's protected handler (OnMouseDown, OnMouseMove, OnMouseUp) on the view
            // with one click and no wheel delta; Invoke dispatches virtually, so the view's
            // overrides run as for a real event.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mView, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>
        /// The colour of the view at dx, dy metres from the origin
        /// </summary>
        private Color At(double dx, double dy)
        {
            // Metres per pixel come from the envelope width over the client width; Y is flipped
            // because screen rows grow downward. Example: MinX = origin.X - 100, a width of 800 m
            // and 400 px give 2 m per pixel, so dx = 100 maps to column 100. The values are
            // truncated to whole pixels and read from the active device's buffer, so the view must
            // already be drawn.
            Envelope e = mView.DisplayMBR;
            double pixel = e.Width / mView.ClientSize.Width;
            return mView.ActiveDevice.Buffer.GetPixel((int)((mOrigin.X + dx - e.MinX) / pixel), (int)(mView.ClientSize.Height - (mOrigin.Y + dy - e.MinY) / pixel));
        }

        [Fact]
        public void ToolbarZoomsOnTheMapOutBackForwardAndPans()
        {
            AddLayers(Shapefile());
            Click("cmdZoomAll");
            Envelope all = mView.DisplayMBR;
            // The display envelope contains the whole map MBR exactly when its union with it is
            // unchanged.
            Assert.Equal(all, all.Union(mProject.Map.MBR));
            double scale = mView.DisplayScale;
            double y = all.Centre.Y;
            Click("cmdZoomOut");
            // Zooming out doubles the scale; the ratio is checked to 6 decimals.
            Assert.Equal(2, mView.DisplayScale / scale, 6);

            // Previous restores both the scale and the centre, and Next then redoes the zoom out.
            Click("cmdZoomPrevious");
            Assert.Equal(1, mView.DisplayScale / scale, 6);
            Assert.Equal(y, mView.DisplayCenter.Y, 3);
            Click("cmdZoomNext");
            Assert.Equal(2, mView.DisplayScale / scale, 6);

            // a drag of 50 pixels right and 20 down takes the map along
            double pixel = mView.DisplayMBR.Width / mView.ClientSize.Width;
            Coordinate centre = mView.DisplayCenter;
            Click("cmdPan");
            Mouse("OnMouseDown", MouseButtons.Left, 100, 100);
            Mouse("OnMouseMove", MouseButtons.Left, 150, 120);
            Mouse("OnMouseUp", MouseButtons.Left, 150, 120);
            // Dragging right moves the centre west and dragging down moves it north, since map Y
            // grows upward; with 2 m per pixel the centre moves 100 m west and 40 m north.
            Assert.Equal(centre.X - 50 * pixel, mView.DisplayCenter.X, 3);
            Assert.Equal(centre.Y + 20 * pixel, mView.DisplayCenter.Y, 3);
        }

        [Fact]
        public void DrawingAndShapefileOfOneFolderAreAddedAsVectorLayersAndDrawn()
        {
            string dxf = NewFile("costa.dxf");
            File.WriteAllLines(dxf, new[] { "0", "SECTION", "2", "ENTITIES", "0", "LINE", "8", "0",
                "10", (mOrigin.X + 300).ToString(CultureInfo.InvariantCulture), "20", mOrigin.Y.ToString(CultureInfo.InvariantCulture),
                "11", (mOrigin.X + 300).ToString(CultureInfo.InvariantCulture), "21", (mOrigin.Y + 400).ToString(CultureInfo.InvariantCulture),
                "0", "ENDSEC", "0", "EOF" });
            AddLayers(dxf);
            AddLayers(Shapefile());

            // the shapefile gets a provider of its own, not the drawing's one of the same folder
            Assert.Equal(LevelType.Polygon, Layer("zona.shp").Level.LevelType);
            Assert.Equal(LevelType.LineString, Layer("costa.dxf(L)").Level.LevelType);
            ((PolygonRenderer)Layer("zona.shp").RENDERER).FillColor = Color.Blue;
            ((LineRenderer)Layer("costa.dxf(L)").RENDERER).LineColor = Color.Red;
            ((LineRenderer)Layer("costa.dxf(L)").RENDERER).LineWidth = 5;
            Click("cmdZoomAll");
            // (100, 100) is inside the square, (300, 200) lies on the 5 px wide red line, and
            // (250, 300) is outside both, so the white background shows.
            Assert.Equal(Color.Blue.ToArgb(), At(100, 100).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), At(300, 200).ToArgb());
            Assert.Equal(Color.White.ToArgb(), At(250, 300).ToArgb());

            // Counted on the project reloaded from its XML, so the themes must have been saved,
            // not only held in memory.
            Assert.Equal(5, NettunoProject.LoadFromXML(mProject.FileName, false).Map.Themes.Count);
        }
        [Fact]
        public void RasterWithItsWorldFileIsDrawnWhereTheWorldFilePutsIt()
        {
            string tif = NewFile("carta.tif");
            // A 40 by 20 image of 10 m pixels covers 400 m by 200 m; with the upper-left pixel
            // centred at (5, 195) it spans x from 0 to 400 and y from 0 to 200 metres from the
            // origin.
            using (Bitmap bmp = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Red);
                bmp.Save(tif, ImageFormat.Tiff);
            }
            // 10 m pixels, upper left pixel centred at (origin.X + 5, origin.Y + 195)
            File.WriteAllLines(Path.ChangeExtension(tif, ".tfw"), new[] { "10", "0", "0", "-10",
                (mOrigin.X + 5).ToString(CultureInfo.InvariantCulture), (mOrigin.Y + 195).ToString(CultureInfo.InvariantCulture) });
            AddLayers(tif);

            Assert.IsType<ImageRenderer>(Layer("carta.tif").RENDERER);
            Click("cmdZoomAll");
            Assert.Equal(Color.Red.ToArgb(), At(200, 100).ToArgb());
            Click("cmdZoomOut");
            // The point is 50 m above the raster's top edge, so the background shows there.
            Assert.Equal(Color.White.ToArgb(), At(200, 250).ToArgb());
        }

        [Fact]
        public void WmsLayerChosenInItsFormIsDrawnFromTheServer()
        {
            // Two listeners on port 0 get ports from the system; the first is freed for the server
            // just before it starts, and the second, once stopped, gives an address where nothing
            // answers.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port, shut = ((IPEndPoint)closed.LocalEndpoint).Port;
            WmsServer.Server server = new WmsServer.Server(port);
            free.Stop();
            closed.Stop();
            server.Start();
            try
            {
                FormNewLayerWMS form = new FormNewLayerWMS();
                // Matches this one form; the action runs inside the ShowDialog loop started below.
                OnShown(f => f == form, delegate
                {
                    ((ThmTextBox)Field(form, "txtIndirizzoWMS")).Text = server.Url;
                    // Handlers are called directly, with a null sender and empty arguments.
                    Call(form, "btnConnect_Click", null, EventArgs.Empty);
                    ThmDataListView layers = (ThmDataListView)Field(form, "dlvGeoTables");
                    // Selects the second layer the server listed.
                    layers.Items[1].Selected = true;
                    // a favourite for an address that does not answer is not saved, and the chosen layer stays
                    ((ThmTextBox)Field(form, "txtIndirizzoWMS")).Text = server.Url.Replace(":" + port + "/", ":" + shut + "/");
                    ((ThmTextBox)Field(form, "txtDescrizione")).Text = "Spenta";
                    // Armed before the save so the message box that save opens is dismissed from
                    // inside its own modal loop.
                    OnShown(f => f is MessageBoxForm, f => ((IButtonControl)Field(f, "cmdOK")).PerformClick());
                    Call(form, "btnSaveFavorites_Click", null, EventArgs.Empty);
                    Call(form, "cmdOK_Click", null, EventArgs.Empty);
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                // The failed favourite leaves the connection chosen before the address was
                // changed.
                Assert.NotEqual("Spenta", form.SelectConnection.Description);
                Theme theme = MapHelper.BuildNewTheme(form.SelectConnection, form.SelectLevel);
                mProject.Map.AddThemes(theme);
                mProject.Map.CalculateMBR();
                mProject.SaveXML();
                Controller.RepaintView();
                // The description comes from the layer chosen on the server.
                Assert.Equal("Costa", theme.Description);

                // the server fills the layer's extent (EPSG:32632) with sandy brown, away from its 100 km grid lines
                mView.DisplayMBR = new Envelope(400000, 600000, 4880000, 4950000);
                // At takes offsets from the origin, so the absolute point is converted by
                // subtracting it.
                Color c = At(430000 - mOrigin.X, 4920000 - mOrigin.Y);
                // Checked against ranges around sandy brown rather than one exact ARGB value, with
                // the colour in the failure message.
                Assert.True(c.R > 240 && c.G > 180 && c.G < 215 && c.B < 180, c.ToString());
            }
            finally
            {
                // The server is stopped even when an assertion fails.
                server.Stop();
            }
        }

        [Fact]
        public void LegendHidesTheUntickedLayerAndTheProjectKeepsIt()
        {
            AddLayers(Shapefile());
            ((PolygonRenderer)Layer("zona.shp").RENDERER).FillColor = Color.Blue;
            Click("cmdZoomAll");
            Assert.Equal(Color.Blue.ToArgb(), At(100, 100).ToArgb());

            OnShown(f => f is FormMapLegend, delegate(Form legend)
            {
                ThmDataListView themes = (ThmDataListView)Field(legend, "dlvThemes");
                // The centre of the first row's third column is clicked, which the test expects to
                // untick the layer.
                Rectangle visible = themes.Items[0].SubItems[2].Bounds;
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(themes,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, visible.X + visible.Width / 2, visible.Y + visible.Height / 2, 0) });
                // Closing the legend ends its loop, so the click that opened it returns and the
                // checks can run.
                legend.Close();
            });
            Click("cmdMapLegend");

            Assert.False(Layer("zona.shp").Visible);
            Assert.Equal(Color.White.ToArgb(), At(100, 100).ToArgb());
            // Visibility is checked both in memory and on the project reloaded from its XML.
            Assert.False(NettunoProject.LoadFromXML(mProject.FileName, false).Map.Themes[0].Visible);
        }

        [Fact]
        public void LegendLayerDroppedBelowTheRowAboveItKeepsItsPlace()
        {
            AddLayers(Shapefile());
            // The same shapefile added twice gives two themes; index 0 is the one at the bottom.
            AddLayers(Shapefile());
            Theme bottom = mProject.Map.Themes[0];
            OnShown(f => f is FormMapLegend, delegate(Form legend)
            {
                // the bottom row (1) dropped below row 0
                Call(legend, "MoveThemeOrder", 1, bottom);
                legend.Close();
            });
            Click("cmdMapLegend");

            // Same instance, so the move kept the theme and its place rather than rebuilding it.
            Assert.Same(bottom, mProject.Map.Themes[0]);
        }

        [Fact]
        public void LegendThemePropertiesChangeTheMaxScaleAndTheProjectKeepsIt()
        {
            AddLayers(Shapefile());
            OnShown(f => f is FormMapLegend, delegate(Form legend)
            {
                ((ThmDataListView)Field(legend, "dlvThemes")).Items[0].Selected = true;
                // Armed before the menu click that opens the theme form, so it answers from inside
                // that form's modal loop.
                OnShown(f => f is it.Soldevia.FX.TORRITRA.Forms.FormTheme, delegate(Form form)
                {
                    ((ThmTextBox)Field(form, "txtMaxScale")).Text = "50000";
                    ((ThmButtonStandard)Field(form, "cmdOK")).PerformClick();
                });
                ((ToolStripMenuItem)Field(legend, "menuItemThemeProperties")).PerformClick();
                legend.Close();
            });
            Click("cmdMapLegend");

            Assert.Equal(50000, Layer("zona.shp").MaxScale);
            // The new maximum scale must be in memory and in the saved XML.
            Assert.Equal(50000, NettunoProject.LoadFromXML(mProject.FileName, false).Map.Themes[0].MaxScale);
        }

        [Fact]
        public void LegendNewRendererCancelledKeepsTheLayerRenderer()
        {
            AddLayers(Shapefile());
            ((PolygonRenderer)Layer("zona.shp").RENDERER).FillColor = Color.Blue;
            OnShown(f => f is FormMapLegend, delegate(Form legend)
            {
                ((ThmDataListView)Field(legend, "dlvThemes")).Items[0].Selected = true;
                // Armed before the renderer menu item opens the form, which is then cancelled.
                OnShown(f => f is it.Soldevia.FX.GeoUI.Controls.Renderer.FormRenderer, delegate(Form form)
                {
                    ((ThmButtonStandard)Field(form, "cmdAnnulla")).PerformClick();
                });
                ((ToolStripMenuItem)Field(legend, "menuItemThemePolygonRenderer")).PerformClick();
                legend.Close();
            });
            Click("cmdMapLegend");

            Assert.Equal(Color.Blue.ToArgb(), ((PolygonRenderer)Layer("zona.shp").RENDERER).FillColor.ToArgb());
            // Cancelling must leave the renderer untouched both in memory and in the saved
            // project.
            Assert.Equal(Color.Blue.ToArgb(), ((PolygonRenderer)NettunoProject.LoadFromXML(mProject.FileName, false).Map.Themes[0].RENDERER).FillColor.ToArgb());
        }

        [Fact]
        public void SaveImageWritesTheViewToTheChosenFile()
        {
            AddLayers(Shapefile());
            ((PolygonRenderer)Layer("zona.shp").RENDERER).FillColor = Color.Blue;
            Click("cmdZoomAll");
            string file = NewFile("vista.png");
            OnShown(f => f is FormExportGeoView, delegate(Form export)
            {
                ((ThmTextBox)Field(export, "txtFile")).Text = file;
                ((ThmButtonStandard)Field(export, "cmdOK")).PerformClick();
            });
            Click("salvaImmagineToolStripMenuItem");

            Envelope e = mView.DisplayMBR;
            double pixel = e.Width / mView.ClientSize.Width;
            using (Bitmap png = new Bitmap(file))
            {
                Assert.Equal(mView.ClientSize, png.Size);
                // The row is counted down from MaxY, the same flip as At; (100, 100) from the
                // origin lies inside the square.
                Assert.Equal(Color.Blue.ToArgb(), png.GetPixel((int)((mOrigin.X + 100 - e.MinX) / pixel), (int)((e.MaxY - mOrigin.Y - 100) / pixel)).ToArgb());
            }
            // the world file: pixel size and the upper left corner of the view
            double[] world = Array.ConvertAll(File.ReadAllLines(Path.ChangeExtension(file, ".pgw")), l => double.Parse(l, CultureInfo.InvariantCulture));
            // Six values: pixel size, two zero rotations, negative pixel size, then the view's
            // upper-left corner MinX, MaxY, each compared to 3 decimals.
            double[] expected = { pixel, 0, 0, -pixel, e.MinX, e.MaxY };
            for (int i = 0; i < 6; i++)
                Assert.Equal(expected[i], world[i], 3);

            // a cut extension is refused; a size of its own may be typed with a thousands dot, and OK
            // pressed before the box is left
            using (FormExportGeoView export = new FormExportGeoView(mView))
            {
                // Shown modelessly, so each click on OK returns here instead of entering a modal
                // loop.
                export.Show();
                string cut = NewFile("vista.pn"), big = NewFile("grande.png");
                ((ThmTextBox)Field(export, "txtFile")).Text = cut;
                // Disposing the timer after the click stops it whether or not a message box
                // appeared.
                using (OnShown(f => f is MessageBoxForm, f => ((IButtonControl)Field(f, "cmdOK")).PerformClick()))
                    ((ThmButtonStandard)Field(export, "cmdOK")).PerformClick();
                // A file name whose extension is cut short is refused, so nothing is written.
                Assert.False(File.Exists(cut));
                ((ThmTextBox)Field(export, "txtFile")).Text = big;
                ((ThmCheckBox)Field(export, "chkGeoviewSize")).Checked = false;
                ((TextBox)Field(Field(export, "txtWidth"), "_textbox")).Text = "1.200";
                ((ThmButtonStandard)Field(export, "cmdOK")).PerformClick();
                using (Bitmap png = new Bitmap(big))
                    Assert.Equal(1200, png.Width);
            }
        }

        [Fact]
        public void CoordinatePopupCentresTheViewOnTheTypedPointAndScale()
        {
            // The click opens the coordinate popup, kept in the form's _popupCoordinate field
            // until it closes.
            Click("lblCoordinate");
            CoordinateScaleControl popup = (CoordinateScaleControl)((Popup)Field(mForm, "_popupCoordinate")).Content;
            ThmTextBox x = (ThmTextBox)Field(popup, "txtX");
            // the box shows the centre of the view, inside its frame (right-aligned text)
            Assert.Equal(mView.DisplayCenter.X, double.Parse(x.Text), 2);
            // The inner text box must end inside its frame.
            Assert.True(((Control)Field(x, "_textbox")).Right < x.Width);

            x.Text = (mOrigin.X + 100.5).ToString();
            ((ThmTextBox)Field(popup, "txtY")).Text = (mOrigin.Y - 20).ToString();
            ((ThmTextBox)Field(popup, "txtScala")).Text = "2500";
            ((ThmButtonStandard)Field(popup, "btnOk")).PerformClick();

            Assert.Equal(mOrigin.X + 100.5, mView.DisplayCenter.X, 3);
            Assert.Equal(mOrigin.Y - 20, mView.DisplayCenter.Y, 3);
            Assert.Equal(2500, mView.DisplayScale, 3);
            // Pressing OK closes the popup and clears the field.
            Assert.Null(Field(mForm, "_popupCoordinate"));

            // a box left empty keeps its value
            Click("lblCoordinate");
            popup = (CoordinateScaleControl)((Popup)Field(mForm, "_popupCoordinate")).Content;
            ((ThmTextBox)Field(popup, "txtY")).Text = "";
            ((ThmButtonStandard)Field(popup, "btnOk")).PerformClick();
            // The empty Y box leaves the centre Y set before, while the popup still applies the
            // others.
            Assert.Equal(mOrigin.Y - 20, mView.DisplayCenter.Y, 3);
        }

        /// <summary>
        /// The status message with its numbers as #, and the numbers
        /// </summary>
        private void Message(string text, params double[] values)
        {
            string shown = Tool<ToolStripStatusLabel>("lblMessage").Text;
            // Each run of digits, dots and commas becomes one #, so ULTIMO LATO: 12,5 DISTANZA
            // TOTALE: 30 reads as ULTIMO LATO: # DISTANZA TOTALE: #.
            Assert.Equal(text, Regex.Replace(shown, "[0-9.,]+", "#"));
            MatchCollection numbers = Regex.Matches(shown, "[0-9.,]+");
            for (int i = 0; i < values.Length; i++)
                Assert.Equal(values[i], double.Parse(numbers[i].Value), 2);
        }

        [Fact]
        public void MeasureToolsWriteSidesLengthAndAreaInTheStatusBar()
        {
            AddLayers(Shapefile());
            // Metres per pixel, read once before the tools run, so the view must not move during
            // the test.
            double pixel = mView.DisplayMBR.Width / mView.ClientSize.Width;
            Click("misuraUnaDistanzaToolStripMenuItem");
            Mouse("OnMouseUp", MouseButtons.Left, 10, 10);
            Mouse("OnMouseUp", MouseButtons.Left, 110, 10);
            Mouse("OnMouseUp", MouseButtons.Left, 110, 60);
            // Vertices (10,10), (110,10), (110,60) give sides of 100 and 50 px: last side 50 px,
            // total 150 px, each times metres per pixel.
            Message("ULTIMO LATO: # DISTANZA TOTALE: #", 50 * pixel, 150 * pixel);
            Mouse("OnMouseUp", MouseButtons.Right, 110, 60);
            // A right click ends the measure, and only the total stays in the message.
            Message("DISTANZA TOTALE: #", 150 * pixel);

            Click("misuraUnAreaToolStripMenuItem");
            Mouse("OnMouseUp", MouseButtons.Left, 10, 10);
            Mouse("OnMouseUp", MouseButtons.Left, 110, 10);
            Mouse("OnMouseUp", MouseButtons.Left, 110, 110);
            Mouse("OnMouseUp", MouseButtons.Left, 10, 110);
            Mouse("OnMouseUp", MouseButtons.Right, 10, 110);
            // Four vertices on a 100 px square, closed by the right click, give an area of (100 ×
            // metres per pixel) squared.
            Message("AREA TOTALE: #", 100 * pixel * 100 * pixel);
        }
    }
}
