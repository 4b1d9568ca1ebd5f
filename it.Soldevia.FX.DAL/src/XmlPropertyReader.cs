/*
 * Loads name/value pairs from an XML file into an in-memory list, lets callers read or change
 * values by name ignoring case, and writes the whole list back to the same file. The constructor
 * fills the list, Read and SetValue work only on that list, and nothing reaches disk until
 * SaveXML. SaveXML always writes a "configs" root with "config" elements, whatever tag name was
 * used for reading.
 */
using System;
using System.Collections;
using System.Xml;

namespace it.Soldevia.FX.DAL
{
    public class XmlPropertyReader
    {
        ArrayList values;
        private string _propertyFile;

        public XmlPropertyReader(string propertyFile)
            : this(propertyFile, "config")
        {
        }

        public XmlPropertyReader(string propertyFile, string tag_name)
        {
            values = new ArrayList();
            
            XmlReader reader = XmlReader.Create(propertyFile);
            _propertyFile = propertyFile;

            while (reader.Read())
            {
                if (reader.Name.ToUpper() == tag_name.ToUpper() && reader.IsStartElement())
                {                    
                    // The key is the element's first attribute, whatever its name. The value is
                    // the element's text. Duplicate keys are all kept.
                    values.Add(new DictionaryEntry(
                        reader.GetAttribute(0), reader.ReadString()));
                }
            }
            reader.Close();
        }

        public string Read(string propertyname)
        {
            for (int i = 0; i < values.Count; i++)
            {
                DictionaryEntry entry = (DictionaryEntry)values[i];
                // The first match wins, so later duplicates are never returned. An unknown name
                // gives null.
                if (((string)entry.Key).ToUpper() == propertyname.ToUpper())
                    return (string)entry.Value;
            }
            return null;
        }

        public void SetValue(string propertyname, string strvalue)
        {
            for (int i = 0; i < values.Count; i++)
            {
                if (((string)((DictionaryEntry)values[i]).Key).ToUpper() == propertyname.ToUpper())
                {
                    // The stored key takes the caller's casing. An unknown name is appended
                    // instead.
                    values[i] = new DictionaryEntry(propertyname,strvalue);
                    return;
                }                
            }
            values.Add(new DictionaryEntry(propertyname, strvalue));
        }

        public void SaveXML()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;

            // Overwrites the file the values were read from.
            XmlWriter write = XmlWriter.Create(_propertyFile, settings);
            write.WriteStartDocument();
            write.WriteStartElement("configs");
            for (int i = 0; i < values.Count; i++)
            {
                DictionaryEntry entry = (DictionaryEntry)values[i];
                write.WriteStartElement("config");
                write.WriteAttributeString("name", entry.Key.ToString());
                // A null value is saved as an empty element.
                if (entry.Value == null)
                    write.WriteValue("");
                else
                    write.WriteValue(entry.Value.ToString());                
                write.WriteEndElement();
            }
            write.WriteEndElement();            
            write.WriteEndDocument();
            write.Close();
            write = null;
            
        }
    }
}
