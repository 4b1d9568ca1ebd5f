/*
 * Fills a Service object with the service metadata found under a Service element read from an
 * OgcXmlReader. ReadFrom expects the reader to be on the Service start element and advances the
 * shared reader through its children until the matching end element. Plain text children are
 * copied as strings. OnlineResource, KeywordList and ContactInformation are handed to their own
 * readers, which move the same reader on. Fields whose elements are absent stay null.
 */
using System;

using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    public class Service
    {
        // Constants
        public const string XmlName = "Service"; 
        
        // Properties
        public string Abstract = null;
        /// <summary>
        /// Filled from the "AccessConstraints" element; the field name is spelled differently from
        /// the element name.
        /// </summary>
        public string AccessContraints = null;
        public string Fees = null;
        public string Name = null;
        public string Title = null;
        public string OnlineResource = null;
        public KeywordList KeywordList = null;
        public ContactInformation ContactInformation = null;

        // Constructors
        public Service()
        {
        }

        // Shared Methods

        /// <summary>
        /// Read a Service node from an XML file
        /// </summary>
        public static Service ReadFrom(OgcXmlReader reader)
        {
            try
            {
                Service lService = new Service();

                // An empty <Service/> element skips the loop, so every field keeps its null
                // default.
                if (reader.IsEmptyElement == false)
                {
                    reader.Read();

                    while (reader.NodeType != XmlNodeType.EndElement || 
                        reader.Name != XmlName)
                    {
                        if (reader.NodeType == XmlNodeType.Element) 
                        {                    
                            // Elements that match no case are ignored. The Read at the end of the
                            // loop then moves into their content.
                            switch (reader.Name)
                            {
                                case "Abstract":
                                    // ReadString leaves the reader on the element's end tag, and
                                    // the Read at the bottom of the loop then moves past it.
                                    lService.Abstract = reader.ReadString();
                                    break;

                                case "AccessConstraints":
                                    lService.AccessContraints = reader.ReadString();
                                    break;

                                case "Fees":
                                    lService.Fees = reader.ReadString();
                                    break;

                                case "Name":
                                    lService.Name = reader.ReadString();
                                    break;

                                case "Title":
                                    lService.Title = reader.ReadString();
                                    break;

                                case "OnlineResource":
                                    // The resource string is obtained through OgcXmlReader's own
                                    // helper rather than ReadString.
                                    lService.OnlineResource = reader.ReadOnlineResource();
                                    break;

                                case "KeywordList":
                                    // The nested reader consumes the KeywordList subtree from the
                                    // same reader, so the loop continues after it.
                                    lService.KeywordList = Capabilities.KeywordList.ReadFrom(reader);
                                    break;

                                case "ContactInformation":
                                    lService.ContactInformation = Capabilities.ContactInformation.ReadFrom(reader);
                                    break;
                            }
                        }
                        reader.Read();
                    }
                }
                return lService;
            }
            catch (Exception lException)
            {
                // OgcConnectorExceptions from nested readers pass through unchanged; any other
                // error is wrapped with the element name.
                if (lException is OgcConnectorException)
                {
                    throw lException;
                }
                else
                {
                    throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), lException);
                }
            }
        }
    }
}
