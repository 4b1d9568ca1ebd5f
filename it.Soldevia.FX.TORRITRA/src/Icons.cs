/*
 * Maps one record of the TORRITRA_ICONS table: an Id, a description and the icon as raw bytes,
 * with ICON giving those bytes as an Image. The stored properties record changes in
 * _editProperties only while RegisterEdit is true. Save inserts when the Id is null, or updates
 * the recorded properties when the edit flag is set. IsValidEntity always returns true, so Save
 * never stops before writing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

using System.Drawing;
using System.Drawing.Drawing2D;

using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA
{
    [DBTable("TORRITRA_ICONS", "ID")]
    public class Icons : IDalItem
    {
        private string mId;
        private string mDescription;
        /// <summary>
        /// Raw bytes as stored in the ICON column, and the only source ICON decodes from.
        /// </summary>
        private byte[] mIcon;
        /// <summary>
        /// Decoded image cache. Once filled it stays in place, even if Icon later receives other
        /// bytes, until ICON itself is assigned.
        /// </summary>
        private Image mICON;
        private List<PropertyInfo> _editProperties;

        //-----------------------------------------------------
        // REFLECTION
        //-----------------------------------------------------
        public static PropertyInfo IdProp { get { return MapperHelper.GetPropertyInfo(typeof(Icons), "Id"); } }

        [DBField("ID", "String", false, 32)]
        public string Id
        {
            get { return mId; }
            set
            {
                //Controllo la lunghezza
                string val;
                val = value;

                if (val != null) 
                    if (val.Length > 32) val = val.Substring(0, 32);

                // Truncation happens before the comparison, so a longer value whose first 32
                // characters match the current Id records no change.
                if ((mId != val) && (_registeredit))
                {
                    _edit = true;
                    AddPropertyUpdate(IdProp);
                }
                mId = val;
            }
        }

        public static PropertyInfo DescriptionProp {get {return MapperHelper.GetPropertyInfo(typeof(Icons), "Description");}}
        [DBField("DESCRIPTION", "String", true, 255)]
        public string Description
        {
            get { return mDescription; }
            set
            {
                //Controllo la lunghezza
                string val;
                val = value;

                if (val != null) 
                    if (val.Length > 536870910) val = val.Substring(0, 536870910);
                
                if ((mDescription != val) && (_registeredit))
                {
                    _edit = true;
                    AddPropertyUpdate(DescriptionProp);
                }
                mDescription = val;
            }
        }

        public static PropertyInfo IconProp { get { return MapperHelper.GetPropertyInfo(typeof(Icons), "Icon"); } }
        [DBField("ICON", "Byte[]", true)]
        public byte[] Icon
        {
            get { return mIcon; }
            set
            {
                // Arrays are compared by reference. Assigning a new array with the same bytes
                // counts as a change, while editing the contents of the current array does not.
                if ((mIcon != value) && (_registeredit))
                {
                    _edit = true;
                    AddPropertyUpdate(IconProp);
                }

                
                mIcon = value;
            }
        }
    
        /// <summary>
        /// Kept out of XML serialization, so XML output carries the bytes in Icon rather than the
        /// decoded image.
        /// </summary>
        [XmlIgnore()]
        public Image ICON
        {
            get
            {
                // Decodes only while nothing is cached. If DBConversion.toImage yields null, the
                // next read tries again.
                if (mICON == null) mICON = DBConversion.toImage(mIcon);

                return mICON;
            }
            set { mICON = value; }
        }



        bool _edit = false;
        bool _registeredit = false;

        public Icons()
        {
        }

        #region IDalItem Support

        //Questa routine viene chiamata quando devo salvare o configurare un oggetto.
        //Normalmente non faccio nulla ma in alcuni casi devo configurare delle cose in base
        //ad attributi e/o link per cui uso questa routine
        public void CreateSingolLinkClass(IDataProvider dp)
        {
        }
        //Funzione di appoggio che recupera gli IdList del campo class
        public void AssignListId()
        {
        }

        public void SaveList(IDataProvider dp)
        {

        }

        public void DeleteList(IDataProvider dp)
        {

        }


        //Questa proprietà deve contenere un'immagine che rappresenta la classe
        public Image ClassImage
        {
            get
            {
                return null;
            }
        }

        //Descrizione della classe
        public String ClassDescription
        {
            get
            {
                return null;
            }
        }

        //Questa proprietà restituisce il valore dell'etichetta dell'entità
        public String LabelEntity
        {
            get
            {
                return null;
            }
        }

        
        public String DetailsHTML
        {
            get
            {
                return null;
            }
        }

        public DalItemControl GetDetailsControl()
        {
            return new DalItemControl();
        }

        //Segna come da aggiornare
        [XmlIgnore()]
        public Boolean EditEntity
        {
            get
            {
                return _edit;
            }

            set
            {
                _edit = value;
            }
        }

        /// <summary>
        /// Kept out of XML like EditEntity, so a serialized icon carries no tracking state.
        /// </summary>
        [XmlIgnore()]
        public Boolean RegisterEdit
        {
            get
            {
                return _registeredit;
            }

            set
            {
                _registeredit = value;
            }
        }

        /// <summary>
        /// Creates the list on first use and ignores repeats, so Update receives each changed
        /// property once.
        /// </summary>
        private void AddPropertyUpdate(PropertyInfo prop)
        {
            if (_editProperties == null) _editProperties = new List<PropertyInfo>();
            if (!_editProperties.Contains(prop)) _editProperties.Add(prop);
        }

        public Boolean IsValidEntity()
        {
            return true;
        }

        //Questa routine salva l'oggetto nel database
        public void Save()
        {
            Save(Main.IDP);
        }
        public void Save(IDataProvider dp)
        {
            //Verifichiamo che i dati siano stati inseriti correttamente
            if (!this.IsValidEntity()) return;

            CreateSingolLinkClass(dp);

            // A null Id means a new row, written by Create with all fields. Otherwise the row is
            // updated, and only when a tracked change exists.
            if (mId == null)
            {
                //Inserimento
                dp.Create<Icons>(this);
            }
            else
            {
                if (_edit)
                {
                    //Aggiornamento
                    dp.Update<Icons>(_editProperties, this);
                }
            }
            AssignListId();
            SaveList(dp);
        }
        public void Delete()
        {
            Delete(Main.IDP);
        }
        public void Delete(IDataProvider dp)
        {
            // The row is deleted first, then DeleteList runs, which does nothing for icons.
            dp.Delete<Icons>(this);

            DeleteList(dp);

        }


        public String ToHtml()
        {
            String sHTML = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            String sVAlignLeft = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            String sHAlign30 = "style=\"height:30px\"";

            // The image is not rendered, only Id and Description; null values give empty cells.
            sHTML += "<tr " + sHAlign30 + "><td width=130px>Id</td><td " + sVAlignLeft + " ><b>" + Id + "</b></td></tr>";
            sHTML += "<tr " + sHAlign30 + "><td width=130px>Description</td><td " + sVAlignLeft + " ><b>" + Description + "</b></td></tr>";

            sHTML += "</table>";

            return sHTML;
        }

        public override String ToString()
        {
            return "DA IMPLEMENTARE";
        }
        #endregion

        #region Funzioni Varie Pubbliche

        public bool EqualsDalItem(IDalItem obj)
        {
            return DalItemHelper.Equals(this, obj);

        }

        /// <summary>
        /// Only Id and Description are copied, through setters with tracking off. The copy has no
        /// icon bytes and no cached image.
        /// </summary>
        public Icons Clone()
        {
            return new Icons
            {
                Id = this.Id,
                Description = this.Description,
            };
        }
        #endregion

    }
}
