using System.Xml.Linq;
using System.Xml.Serialization;

namespace it.Soldevia.FX.DAL.GeoFile.Gpx
{
    /// <summary>
    /// GPX 1.1 root element (the parts the program reads).
    /// </summary>
    [XmlRoot("gpx", Namespace = GpxFile.Namespace)]
    public class gpxType
    {
        [XmlAttribute]
        public string version = "1.1";

        [XmlAttribute]
        public string creator;

        [XmlElement("wpt")]
        public wptType[] wpt;
    }

    /// <summary>
    /// A GPX waypoint: WGS84 latitude and longitude in degrees, and its name.
    /// </summary>
    public class wptType
    {
        [XmlAttribute]
        public decimal lat;

        [XmlAttribute]
        public decimal lon;

        public string name;
    }

    public static class GpxFile
    {
        public const string Namespace = "http://www.topografix.com/GPX/1/1";

        /// <summary>
        /// Reads a GPX file. A GPX 1.0 file is read as well: its elements are taken into the 1.1
        /// namespace, which names the waypoint the same way.
        /// </summary>
        public static gpxType LoadGPX(string path)
        {
            XDocument doc = XDocument.Load(path);
            foreach (XElement el in doc.Root.DescendantsAndSelf())
                el.Name = XName.Get(el.Name.LocalName, Namespace);
            gpxType gpx = (gpxType)new XmlSerializer(typeof(gpxType)).Deserialize(doc.CreateReader());
            if (gpx.wpt == null)
                gpx.wpt = new wptType[0];
            return gpx;
        }
    }
}
