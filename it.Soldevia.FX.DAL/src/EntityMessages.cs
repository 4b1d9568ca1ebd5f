/*
 * Collects validation messages for an entity and summarizes them for display. AddEntityMessage
 * adds messages, dropping any whose text repeats and numbering the rest. DeleteEntityMessage
 * removes them and records those that carried an Id in a separate delete list. MessagesType ranks
 * the collection as Blocking, Question or Neutral; MessagesTypeIcon and ToHtml build on that
 * ranking, and ToHtml wraps each message's own HTML in a table with header and footer rows. Save
 * and Delete have empty bodies, so nothing is written through a data provider here.
 */
using System;
using System.Collections.Generic;

namespace it.Soldevia.FX.DAL
{
    using System.Xml.Serialization;
    using it.Soldevia.FX.Geo;
    using it.Soldevia.FX.Attributes.DBAttribute;
    using System.Windows.Forms;
    using System.Drawing;

    [XmlRoot("EntityMessages")]
    public class EntityMessages : IDalItem
    {
        private List<EntityMessage> mMessages = new List<EntityMessage>();
        /// <summary>
        /// Holds messages removed by DeleteEntityMessage that carried an Id. It is created on the
        /// first delete.
        /// </summary>
        private List<EntityMessage> mMessagesDelete;

        public EntityMessages()
        { }

        /// <summary>
        /// Ritorna la lista dei messaggi associati al dal item
        /// </summary>
        public List<EntityMessage> Messages
        {
            get { return mMessages; }
            set { mMessages = value; }
        }

        /// <summary>
        /// Aggiunge un messaggio alla lista dei messaggi associati all'entita' 
        /// </summary>
        /// <param name="item"></param>
        public void AddEntityMessage(EntityMessage item)
        {
            bool insert = true;
            if (this.mMessages == null) { mMessages = new List<EntityMessage>(); }
            foreach (EntityMessage c in this.mMessages)
            {
                // Compares message text case-insensitively after trimming, so " Error " and
                // "ERROR" count as one message and the later one is discarded.
                if (c.Message.ToString().ToUpper().Trim() == item.Message.ToString().ToUpper().Trim())
                {
                    insert = false;
                }
            }
            if (insert)
            {
                // Ids come from the list size at insertion: with two messages already present, the
                // new one gets Id "3". Any Id set on the item beforehand is overwritten.
                item.Id = (this.mMessages.Count + 1).ToString();
                mMessages.Add(item);
            }
        }

        public void DeleteEntityMessage(EntityMessage item)
        {
            if (mMessages == null) { return; }
            if (mMessages.Count == 0) { return; }
            // An item not in the list gives index -1. The indexer then throws inside the index
            // overload, and its catch leaves the list unchanged.
            DeleteEntityMessage(mMessages.IndexOf(item));
        }

        public void DeleteEntityMessage(int index)
        {
            if (mMessages == null) { return; }
            if (mMessages.Count == 0) { return; }
            try
            {
                if (mMessagesDelete == null)
                {
                    mMessagesDelete = new List<EntityMessage>(); 
                }
                // Only messages that already have an Id are remembered for deletion, and the
                // Contains check keeps the same instance from being recorded twice.
                if (mMessages[index].Id != null)
                {
                    if (mMessagesDelete.Contains(mMessages[index]) == false)
                    {
                        mMessagesDelete.Add(mMessages[index]);
                    }
                }
                // An out-of-range index throws here or above and is swallowed by the empty catch,
                // so a bad index is a silent no-op.
                mMessages.RemoveAt(index);
            }
            catch { }
        }

        /// <summary>
        /// Cancella tuttelo le istanze contenute in messages
        /// </summary>
        public void Clear()
        {
            // Empties only the live list; the delete list keeps whatever earlier deletions put
            // there.
            mMessages.Clear();
        }

        /// <summary>
        /// Numero record messaggi
        /// </summary>
        public int Count
        {
            get { return mMessages.Count; }
        }

        /// <summary>
        /// La tipologia dei messaggi
        /// </summary>
        /// <returns></returns>
        public EntityMessagesType MessagesType()
        {
            // Alert, Error and Info all rank as Blocking and win over Question, which is checked
            // only when no blocking message exists. For example, one Question plus one Info gives
            // Blocking, a lone Question gives Question, and an empty list gives Neutral.
            EntityMessagesType result = EntityMessagesType.Neutral;
            foreach (EntityMessage c in Messages)
            {
                if (c.MessageType == EntityMessageType.Alert ||
                    c.MessageType == EntityMessageType.Error ||
                    c.MessageType == EntityMessageType.Info)
                {
                    result = EntityMessagesType.Blocking;
                    break;
                }
            }
            if (result == EntityMessagesType.Neutral)
            {
                foreach (EntityMessage c in Messages)
                {
                    if (c.MessageType == EntityMessageType.Question)
                    {
                        result = EntityMessagesType.Question;
                        break;
                    }
                }
            }
            return result;
        }

        public MessageBoxIcon MessagesTypeIcon()
        {
            // Neutral falls through the switch and keeps None; Blocking maps to the Hand (stop)
            // icon.
            MessageBoxIcon mbi = MessageBoxIcon.None;
            EntityMessagesType result = MessagesType();
            switch (result)
            {
                case EntityMessagesType.Blocking :
                    mbi = MessageBoxIcon.Hand;
                    break;
                case EntityMessagesType.Question :
                    mbi = MessageBoxIcon.Question;
                    break;
            }
            return mbi;
        }

        /// <summary>
        /// Permette di aggiungere una list di messaggi ad una istanza esistente
        /// </summary>
        /// <param name="items"></param>
        public void AddEntityMessageList(List<EntityMessage> items)
        {
            if (items != null)
            {
                foreach (EntityMessage c in items)
                {
                    // Each item goes through AddEntityMessage, so items whose text duplicates an
                    // existing message are skipped and kept items get new Ids.
                    this.AddEntityMessage(c);
                }
            }
        }

        #region IDalItem Members

        public Image ClassImage
        {
            get { return null; }
        }

        public string ClassDescription
        {
            get { return "Messaggi"; }
        }

        public string LabelEntity
        {
            get
            {
                // Counts the live list only; for example, three messages give "Sono presenti 3
                // messaggi".
                if (mMessages.Count == 0)
                {
                    return "Non sono presenti messaggi";
                }
                else
                {
                    return "Sono presenti " + mMessages.Count + " messaggi";
                }
            }
        }

        public string DetailsHTML
        {
            get
            {
                return null;
            }
        }

        private bool _edit = false;
        /// <summary>
        /// Abilitazione alla modifica della entity
        /// </summary>
        public bool EditEntity
        {
            get { return _edit; }
            set { _edit = value; }
        }

        private Boolean _registeredit = false;
        /// <summary>
        /// Registrazione delle proeprieta' in fase di modifica
        /// </summary>
        public bool RegisterEdit
        {
            get { return _registeredit; }
            set { _registeredit = value ; }
        }

        private List<System.Reflection.PropertyInfo> _editProperties;

        private void AddPropertyUpdate(System.Reflection.PropertyInfo prop)
        {
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool IsValidEntity()
        {
            bool result = false;
            return result;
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

        public String ToHtml()
        {
            //<table border=0 cellpadding=0 cellspacing=0 style="height:250px">
            string html = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            //<TR style="height:30px; width:130px">
            string sizes = "style=\"height:30px; width:130px\">";
            // MessagesType is evaluated once for the header and once for the footer. It yields a
            // single ranking, so at most one of the two rows is added.
            if (this.MessagesType() == EntityMessagesType.Blocking)
            {
                // sizes already ends with the closing '>' of the tr tag, which is why it is
                // concatenated right after "<tr ".
                html += "<tr " + sizes + "<td colspan = 2><b>Sono stati riscontrati i seguenti errori: </b></td></tr>";
            }
            foreach (EntityMessage c in mMessages)
            {
                html += c.ToHtml();
            }
            if (this.MessagesType() == EntityMessagesType.Question)
            {
                html += "<tr " + sizes + "<td colspan = 2><b>Prosegui comunque?</b></td></tr>";
            }
            html += "</table>";
            return html;
        }

        public override string ToString()
        {
            return LabelEntity;
        }

        public bool EqualsDalItem(IDalItem obj)
        {
            return DalItemHelper.Equals(this, obj);
        }

        /// <summary>
        /// Returns a new, empty instance; no messages, delete list or flags are copied.
        /// </summary>
        public EntityMessages Clone()
        {
            EntityMessages clone = new EntityMessages();
            return clone;
        }

        #endregion


    }
}
