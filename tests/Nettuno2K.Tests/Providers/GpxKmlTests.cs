using System.IO;
using it.Soldevia.FX.DAL.GeoFile.Gpx;
using it.Soldevia.FX.DAL.GeoFile.Kml;
using Xunit;

namespace Nettuno2K.Tests.Providers
{
    public class GpxKmlTests
    {
        [Fact]
        public void GpxGivesItsWaypoints()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\">"
                + "<wpt lat=\"44.1025\" lon=\"9.8241\"><ele>2</ele><name>Boa 1</name></wpt>"
                + "<wpt lat=\"44.2\" lon=\"-9.5\"><name>Boa 2</name></wpt><trk><name>traccia</name></trk></gpx>");
            wptType[] wpt = GpxFile.LoadGPX(file).wpt;
            Assert.Equal(2, wpt.Length);
            Assert.Equal(44.1025m, wpt[0].lat);
            Assert.Equal(-9.5m, wpt[1].lon);
            Assert.Equal("Boa 2", wpt[1].name);
        }

        [Fact]
        public void KmlGivesThePlacemarksOfItsFolder()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<?xml version=\"1.0\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Folder><name>Segnali</name>"
                + "<Placemark><name>Boa 1</name><Point><coordinates>9.8241,44.1025,0</coordinates></Point></Placemark>"
                + "<Placemark><name>Rotta</name><LineString><coordinates>9,44 10,45</coordinates></LineString></Placemark></Folder></kml>");
            FeatureType[] items = ((FolderType)Kml21Type.LoadKML(file).Item).Items1;
            Assert.Equal(2, items.Length);
            Assert.Equal("Boa 1", items[0].name);
            Assert.Equal("9.8241,44.1025,0", ((PointType)((PlacemarkType)items[0]).Item1).coordinates);
            Assert.IsType<LineStringType>(((PlacemarkType)items[1]).Item1);
        }

        [Fact]
        public void SavedKmlReadsBack()
        {
            string file = Path.GetTempFileName();
            PlacemarkType pl = new PlacemarkType() { id = "7", name = "12", Item1 = new PointType() { coordinates = "9.1,44.2,0.0" } };
            FolderType ft = new FolderType() { name = "Rilievo", open = true, Items1 = new FeatureType[] { pl } };
            Kml21Type doc = new Kml21Type();
            doc.Item = new DocumentType() { name = "punti.kml", Items1 = new FeatureType[] { ft } };
            doc.SaveKml(file);

            FolderType read = (FolderType)((DocumentType)Kml21Type.LoadKML(file).Item).Items1[0];
            Assert.True(read.open);
            Assert.Equal("7", read.Items1[0].id);
            Assert.Equal("9.1,44.2,0.0", ((PointType)((PlacemarkType)read.Items1[0]).Item1).coordinates);
        }
    }
}
