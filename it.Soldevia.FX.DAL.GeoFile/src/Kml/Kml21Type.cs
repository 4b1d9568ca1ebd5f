using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace it.Soldevia.FX.DAL.GeoFile.Kml
{
    /// <summary>
    /// KML 2.1 document: its root feature (the parts the program reads and writes).
    /// </summary>
    [XmlRoot("kml", Namespace = Kml21Type.Namespace)]
    public class Kml21Type
    {
        public const string Namespace = "http://earth.google.com/kml/2.1";

        [XmlElement("Document", typeof(DocumentType))]
        [XmlElement("Folder", typeof(FolderType))]
        [XmlElement("Placemark", typeof(PlacemarkType))]
        public FeatureType Item;

        public void SaveKml(string path)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                new XmlSerializer(typeof(Kml21Type)).Serialize(sw, this);
            }
        }

        /// <summary>
        /// Reads a KML file. Files of the other KML versions (2.0, 2.2) are read as well: their
        /// elements are taken into the 2.1 namespace, which names folders, placemarks and points the same way.
        /// </summary>
        public static Kml21Type LoadKML(string path)
        {
            XDocument doc = XDocument.Load(path);
            foreach (XElement el in doc.Root.DescendantsAndSelf())
                el.Name = XName.Get(el.Name.LocalName, Namespace);
            return (Kml21Type)new XmlSerializer(typeof(Kml21Type)).Deserialize(doc.CreateReader());
        }
    }

    public abstract class FeatureType
    {
        [XmlAttribute]
        public string id;

        public string name;

        public bool open;

        public string description;
    }

    public abstract class ContainerType : FeatureType
    {
        [XmlElement("Document", typeof(DocumentType))]
        [XmlElement("Folder", typeof(FolderType))]
        [XmlElement("Placemark", typeof(PlacemarkType))]
        public FeatureType[] Items1;
    }

    public class DocumentType : ContainerType
    {
    }

    public class FolderType : ContainerType
    {
    }

    public class PlacemarkType : FeatureType
    {
        [XmlElement("Point", typeof(PointType))]
        [XmlElement("LineString", typeof(LineStringType))]
        public GeometryType Item1;
    }

    public abstract class GeometryType
    {
        [XmlAttribute]
        public string id;
    }

    /// <summary>
    /// "lon,lat[,alt]"
    /// </summary>
    public class PointType : GeometryType
    {
        public string coordinates;
    }

    /// <summary>
    /// "lon,lat[,alt]" tuples separated by blanks.
    /// </summary>
    public class LineStringType : GeometryType
    {
        public string coordinates;
    }
}
