/*
 * Wraps an XmlReader so the capability parsers can use the standard reading calls and can also
 * pull the xlink:href out of OnlineResource elements. Every overridden member forwards to the
 * wrapped reader, which holds all position and state, so moving one moves the other. The ReadFrom
 * methods of the parser take this type and move through the document only with its Read,
 * ReadString and attribute calls.
 */
using System.Xml;

namespace it.Soldevia.FX.DAL.WMS
{
    /// <summary>
    /// XmlReader over the server's answer, passing every call to the reader it wraps, plus the
    /// reading of an OnlineResource link.
    /// </summary>
    public class OgcXmlReader : XmlReader
    {
        public const string XLinkNamespace = "http://www.w3.org/1999/xlink";

        /// <summary>
        /// The reader that does the parsing. It is set once in the constructor and never replaced.
        /// </summary>
        private XmlReader _reader;

        public OgcXmlReader(XmlReader reader)
        {
            _reader = reader;
        }

        /// <summary>
        /// Returns the xlink:href of the OnlineResource element the reader is on, and leaves the
        /// reader on that element.
        /// </summary>
        public string ReadOnlineResource()
        {
            // Looks up href in the XLink namespace first, then by the prefixed name xlink:href,
            // which matches on the written prefix rather than the namespace URI. The result is
            // null when neither is present.
            string href = _reader.GetAttribute("href", XLinkNamespace);
            if (href == null)
                href = _reader.GetAttribute("xlink:href");
            // GetAttribute does not move the reader, so this step only matters if the reader was
            // left on an attribute before the call.
            _reader.MoveToElement();
            return href;
        }

        #region XmlReader
        public override int AttributeCount { get { return _reader.AttributeCount; } }
        public override string BaseURI { get { return _reader.BaseURI; } }
        public override int Depth { get { return _reader.Depth; } }
        public override bool EOF { get { return _reader.EOF; } }
        public override bool HasAttributes { get { return _reader.HasAttributes; } }
        public override bool IsEmptyElement { get { return _reader.IsEmptyElement; } }
        public override string LocalName { get { return _reader.LocalName; } }
        public override string Name { get { return _reader.Name; } }
        public override string NamespaceURI { get { return _reader.NamespaceURI; } }
        public override XmlNameTable NameTable { get { return _reader.NameTable; } }
        public override XmlNodeType NodeType { get { return _reader.NodeType; } }
        public override string Prefix { get { return _reader.Prefix; } }
        public override ReadState ReadState { get { return _reader.ReadState; } }
        public override string Value { get { return _reader.Value; } }

        /// <summary>
        /// Close closes the wrapped reader as well, since the wrapper holds no other resources.
        /// </summary>
        public override void Close() { _reader.Close(); }
        public override string GetAttribute(int i) { return _reader.GetAttribute(i); }
        public override string GetAttribute(string name) { return _reader.GetAttribute(name); }
        public override string GetAttribute(string name, string namespaceURI) { return _reader.GetAttribute(name, namespaceURI); }
        public override string LookupNamespace(string prefix) { return _reader.LookupNamespace(prefix); }
        public override bool MoveToAttribute(string name) { return _reader.MoveToAttribute(name); }
        public override bool MoveToAttribute(string name, string ns) { return _reader.MoveToAttribute(name, ns); }
        public override bool MoveToElement() { return _reader.MoveToElement(); }
        public override bool MoveToFirstAttribute() { return _reader.MoveToFirstAttribute(); }
        public override bool MoveToNextAttribute() { return _reader.MoveToNextAttribute(); }
        public override bool Read() { return _reader.Read(); }
        public override bool ReadAttributeValue() { return _reader.ReadAttributeValue(); }
        public override string ReadContentAsString() { return _reader.ReadContentAsString(); }
        public override string ReadString() { return _reader.ReadString(); }
        public override void ResolveEntity() { _reader.ResolveEntity(); }
        #endregion
    }
}
