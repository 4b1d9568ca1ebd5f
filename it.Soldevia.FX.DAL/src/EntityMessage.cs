/*
 * EntityMessage carries a message type and a text so that a plain message can be handled alongside
 * other IDalItem objects. Its label, ToString and HTML row all come from the text. Its validation
 * returns false for every instance. Equality is passed to DalItemHelper.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Attributes.DBAttribute;
using System.Reflection;
using System.Xml.Serialization;
using System.Drawing;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// Sets the XML root element name used when an XmlSerializer writes or reads this type.
    /// </summary>
    [XmlRootAttribute("EntityMessage")]
    public class EntityMessage : IDalItem
    {
        /// <summary>
        /// Backing field for EditEntity. It starts false.
        /// </summary>
        private bool _edit = false;
        private List<PropertyInfo> _editProperties;
        /// <summary>
        /// Backing field for RegisterEdit. It starts false.
        /// </summary>
        private bool _registeredit = false;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object while
        /// reading XML.
        /// </summary>
        public EntityMessage() { }

        public EntityMessage(EntityMessageType newMessageType, string newMessage)
        {
            MessageType = newMessageType;
            Message = newMessage;
        }

        public string Id { get; set; }

        /// <summary>
        /// Tipo di messaggio entity
        /// </summary>
        public EntityMessageType MessageType { get; set; }

        /// <summary>
        /// Messaggio in string
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Restituisce un immagine da associare all'oggetto
        /// </summary>
        public Image ClassImage
        {
            get { return null; }
        }

        /// <summary>
        /// Restituisce una descrizione dell'entità
        /// </summary>
        public string ClassDescription
        {
            get { return "Messaggio"; }
        }

        /// <summary>
        /// Etichetta dell'entità
        /// </summary>
        public string LabelEntity
        {
            // The message text is the label, so ToString and any list that shows labels show the
            // text. The result is null when Message is null.
            get { return Message; }
        }

        /// <summary>
        /// Dettaglio in HTML dell'entità
        /// </summary>
        public string DetailsHTML
        {
            get { return null; }
        }

        /// <summary>
        /// Indica se l'oggetto deve essere ancora salvato nel datasource
        /// </summary>
        public bool EditEntity
        {
            get { return _edit; }
            set { _edit = value; }
        }

        public bool RegisterEdit { get { return _registeredit; } set { _registeredit = value; } }

        private void AddPropertyUpdate(PropertyInfo prop)
        {
        }

        /// <summary>
        /// Verifica se l'entità è corretta per poterla salvare
        /// </summary>
        public bool IsValidEntity()
        {
            // No check is made, so the result is false for every instance.
            bool sVal = false;
            return sVal;
            
        }

        public void Save()
        {
        }

        public void Save(IDataProvider dp)
        {
        }

        public void Delete()
        {
        }

        public void Delete(IDataProvider dp)
        {
        }

        public string ToHtml()
        {            
            string ret = "";            
            string style_cell = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            string style_row = "style=\"height:30px; width:130px\"";
            // The result is a single table row with no table wrapper, and Message is joined in
            // unchanged. For example, Message "Done" gives a row with a "-" cell followed by a
            // cell holding "Done".
            ret += "<tr " + style_row + "><td> - </td><td " + style_cell + " >" + Message+ "</td></tr>";
            return ret;
        }

        public override string ToString()
        {
            return LabelEntity;
        }

        #region IDalItem Members

        public bool EqualsDalItem(IDalItem obj)
        {
            // The comparison rule belongs to DalItemHelper.Equals, not to this class.
            return DalItemHelper.Equals(this, obj);
        }

        #endregion

        #region ICloneable Members

        public EntityMessages Clone()
        {
            EntityMessages cloned = new EntityMessages();
            return cloned;
        }

        #endregion
    }
}
