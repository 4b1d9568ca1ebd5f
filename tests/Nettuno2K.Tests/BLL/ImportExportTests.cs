/*
 * Each test builds a fresh project through the shared base class and drives the program's forms by
 * invoking their private handlers by name and pre-answering their file dialogs. It then checks
 * what the project, the N2K file or the exported file holds. The cases cover marks imported from
 * CSV, GPX and KML, the hydrometric level taken off recorded depths, the Leonardo CSV export and
 * the KML export of routes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using it.Soldevia.FX.DAL.GeoFile.Kml;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Windows.Forms.ListView;
using Nettuno2K.Data;
using Nettuno2KBLL;
using Nettuno2KBLL.Forms;
using Xunit;

namespace Nettuno2K.Tests.BLL
{
    public class ImportExportTests : BllTest
    {
        [Fact]
        public void MarksComeFromCsvGpxAndKmlInTheProjectCoordinates()
        {
            NettunoProject np = NewProject();
            string dir = Path.GetDirectoryName(np.FileName);
            FormListMarks list = new FormListMarks();
            list.LoadProject(np);

            string csv = Path.Combine(dir, "boe.csv");
            // Fields are separated by semicolons and use decimal commas. The last row has no
            // position, and since exactly three marks are expected over all three imports, it must
            // produce none.
            File.WriteAllLines(csv, new string[] { "NOME;LON;LAT", "Boa C;12,331;45,431", "Senza posizione;;" });
            using (AnswerFileDialog(csv))
            using (OnShown(f => f is FormImportMark, delegate(Form f)
            {
                ((ComboBox)Field(f, "cmbNome")).SelectedIndex = 0;
                ((ComboBox)Field(f, "cmbLongitudine")).SelectedIndex = 1;
                ((ComboBox)Field(f, "cmbLatitudine")).SelectedIndex = 2;
                // Combo indices 0, 1 and 2 pick the NOME, LON and LAT columns; this menu item
                // carries the SRID 4326 system in its Tag, so the click selects WGS84 for the
                // imported values.
                ToolStripMenuItem wgs84 = new ToolStripMenuItem();
                wgs84.Tag = DataManager.FindCoordinateSystem(4326);
                Call(f, "cmsCoordinateSystemItem_Click", wgs84, EventArgs.Empty);
                Call(f, "cmdOK_Click", null, EventArgs.Empty);
            }))
                Call(list, "btnImport_Click", null, EventArgs.Empty);

            string gpx = Path.Combine(dir, "boe.gpx");
            File.WriteAllText(gpx, "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\">"
                + "<wpt lat=\"45.432\" lon=\"12.332\"><name>Boa G</name></wpt></gpx>");
            using (AnswerFileDialog(gpx))
                Call(list, "btnImport_Click", null, EventArgs.Empty);

            string kml = Path.Combine(dir, "boe.kml");
            File.WriteAllText(kml, "<?xml version=\"1.0\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Folder><name>Boe</name>"
                + "<Placemark><name>Boa K</name><Point><coordinates>12.333,45.433,0</coordinates></Point></Placemark></Folder></kml>");
            using (AnswerFileDialog(kml))
                Call(list, "btnImport_Click", null, EventArgs.Empty);

            // Notes come from the CSV name column, the GPX wpt name and the Placemark name, in
            // import order, and numbers run from 1 to 3 across the three imports.
            Assert.Equal(new string[] { "Boa C", "Boa G", "Boa K" }, np.Marks.ConvertAll(m => m.Note));
            Assert.Equal(new int[] { 1, 2, 3 }, np.Marks.ConvertAll(m => m.Number));
            for (int i = 0; i < 3; i++)
            {
                // The files hold 12.331+i*0.001, 45.431+i*0.001, so mark i must lie within 0.01
                // project units of that point once projected; i = 2 gives 12.333, 45.433, the KML
                // point.
                Coordinate expected = Project(12.331 + i * 0.001, 45.431 + i * 0.001);
                Assert.InRange(expected.Distance(np.Marks[i].Shape.Coordinate), 0, 0.01);
            }
            // Reading the project file back must also give three marks.
            Assert.Equal(3, NettunoProject.LoadFromXML(np.FileName, false).Marks.Count);
        }

        [Fact]
        public void HydrometricLevelNearestInTimeIsTakenOffEachDepthInTheN2kFile()
        {
            NettunoProject np = NewProject();
            // These are depths 3, 4 and 5 at 9:00, 10:20 and 10:50. The level rows are not in time
            // order, so the nearest level is found by time: 9:00 takes 10:00 (0.10), giving 2.9;
            // 10:20 takes 10:30 (0.30, ten minutes off against twenty), giving 3.7; and 10:50
            // takes 11:00 (0.50), giving 4.5.
            AddPoint(12.33, 45.43, 0, 3, new DateTime(2024, 3, 15, 9, 0, 0));
            AddPoint(12.33, 45.431, 0, 4, new DateTime(2024, 3, 15, 10, 20, 0));
            AddPoint(12.33, 45.432, 0, 5, new DateTime(2024, 3, 15, 10, 50, 0));
            string csv = Path.Combine(Path.GetDirectoryName(np.FileName), "livelli.csv");
            File.WriteAllLines(csv, new string[] { "DATA;ORA;LIVELLO", "20240315;10:00;0.10", "20240315;11:00;0.50", "20240315;10:30;0.30" });

            FormLivelloIdrometrico f = new FormLivelloIdrometrico();
            using (AnswerFileDialog(csv))
                Call(f, "thmButtonStandard1_Click", null, EventArgs.Empty);
            // levels written with a decimal point are read once "Punto" is chosen
            ((ComboBox)Field(f, "cmbDecimalSeparator")).SelectedIndex = 1;
            Call(f, "btnOK_Click", null, EventArgs.Empty);
            // The N2K file is closed before a second FileN2K reads the stored depths from disk.
            np.N2K.Close();

            FileN2K back = new FileN2K(np.N2K.FileName);
            back.Close();
            Assert.Equal(new double[] { 2.9, 3.7, 4.5 }, back.Points.ConvertAll(p => Math.Round(p.Depth, 6)));
        }

        [Fact]
        public void PointsExportAsLeonardoCsvWithTheHeightOfTheBottom()
        {
            NettunoProject np = NewProject();
            AddPoint(12.331, 45.431, 12.5, 3.2, DateTime.UtcNow);
            AddPoint(12.332, 45.432, 12.5, 4, DateTime.UtcNow);
            FormListPoints f = new FormListPoints();
            f.LoadPoints();
            string file = Path.Combine(Path.GetDirectoryName(np.FileName), "leonardo.csv");
            FormListPoints.ExportGridLeonardo((ThmDataListView)Field(f, "dlvDAL"), file);

            // The export is read as UTF-16, with one header line plus one line per point.
            string[] lines = File.ReadAllLines(file, Encoding.Unicode);
            Assert.Equal(3, lines.Length);
            Assert.Equal("ID_PUNTO;LONGITUDINE;LATITUDINE;QUOTA", lines[0]);
            string[] fields = lines[2].Split(';');
            Assert.Equal("2", fields[0]);
            // Numbers are parsed with the current culture, the format the export must write them
            // in.
            Assert.Equal(12.332, double.Parse(fields[1], CultureInfo.CurrentCulture), 8);
            Assert.Equal(45.432, double.Parse(fields[2], CultureInfo.CurrentCulture), 8);
            // QUOTA is the third AddPoint value less the depth: 12.5 - 4 = 8.5 for point 2.
            Assert.Equal(8.5, double.Parse(fields[3], CultureInfo.CurrentCulture), 3);
        }

        [Fact]
        public void PointsExportToKmlWritesTheRoutesAsNumbers()
        {
            NettunoProject np = NewProject();
            AddPoint(12.331, 45.431, 0, 3, DateTime.UtcNow);
            Route route = new Route();
            route.Shape = new LineString(new Coordinate[] { Project(12.331, 45.431), Project(12.332, 45.432) });
            np.AddRoute(route);
            FormListPoints f = new FormListPoints();
            f.LoadPoints();
            string file = Path.Combine(Path.GetDirectoryName(np.FileName), "rilievo.kml");
            using (AnswerFileDialog(file))
                try
                {
                    // The handler is invoked by reflection, so any exception it throws arrives
                    // wrapped in TargetInvocationException.
                    Call(f, "tsbExport_Click", null, EventArgs.Empty);
                }
                catch (TargetInvocationException e)
                {
                    // no program opens .kml here, after the file is saved
                    Assert.IsType<Win32Exception>(e.InnerException);
                }

            // Routes are read from the second folder of the KML document, first placemark, whose
            // LineString coordinates are space-separated lon,lat,alt triples.
            FolderType routes = (FolderType)((DocumentType)Kml21Type.LoadKML(file).Item).Items1[1];
            string[] coords = ((LineStringType)((PlacemarkType)routes.Items1[0]).Item1).coordinates.Split(' ');
            double[] xyz = Array.ConvertAll(string.Join(",", coords).Split(','), v => double.Parse(v, CultureInfo.InvariantCulture));
            // The projected route vertices must come back as 12.331,45.431 and 12.332,45.432, each
            // with altitude 0.
            Assert.Equal(new double[] { 12.331, 45.431, 0, 12.332, 45.432, 0 }, Array.ConvertAll(xyz, v => Math.Round(v, 6)));
        }
    }
}
