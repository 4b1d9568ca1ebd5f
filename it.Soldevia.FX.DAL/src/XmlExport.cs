/*
 * Writes a list of items to an XML file with XmlSerializer, creating the folder if needed and
 * replacing any existing file. It reports the outcome as a bool instead of throwing.
 */
using System;
using System.IO;

namespace it.Soldevia.FX.DAL
{
    using System.Xml.Serialization;
    using System.Collections;
    using it.Soldevia.FX.Geo;

    public static class XmlExport
    {
        /// <summary>
        /// Effettua una esportazione XML di una lista di elementi IDalItem
        /// </summary>
        public static bool ExportXML(string filename, IList lItems)
        {
            try
            {
                if (Directory.Exists(Path.GetDirectoryName(filename)) == false)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filename));
                }

                // An existing file is deleted and recreated empty, so the later OpenWrite starts
                // on an empty file and no old bytes remain past the new content.
                if (File.Exists(filename) == true)
                {
                    File.Delete(filename);
                }

                FileStream lFile = File.Create(filename);
                lFile.Close();

                FileInfo lFileInfo = new FileInfo(filename);
                Stream lStream = lFileInfo.OpenWrite();

                // The serializer is built for the list's runtime type, such as List<Customer>. A
                // list whose elements the serializer cannot handle throws, and the method returns
                // false.
                XmlSerializer lXmlSerializer = new XmlSerializer(lItems.GetType());
                lXmlSerializer.Serialize(lStream, lItems);

                lStream.Close();
                return true;
            }
            catch (Exception)
            { return false; }
        }



    }
}
