/*
 * Maps one record of the TORRITRA_UM_TIPO table: Id, Codice, Descrizione and Attivo are kept in
 * private fields and exposed through DBField-tagged properties. Each setter cuts the value to its
 * column length. Only while RegisterEdit is true does a setter mark the entity edited and add its
 * property to _editProperties. Save runs IsValidEntity first, then inserts when the Id is null, or
 * for a stored record updates only the recorded properties when the edit flag is set. The
 * parameterless Save and Delete use Main.IDP, so that provider must be ready before they are
 * called.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;

namespace it.Soldevia.FX.TORRITRA.Common
{
    //------------------------------------------------------------
    //  GESTIONE DELLE ENTITA'
    //------------------------------------------------------------
    [DBTable("TORRITRA_UM_TIPO", "ID")]
    public class CodiceTipoUm : IDalItem
    {
        //Variabili  Privata della classe
        private List<PropertyInfo> _editProperties;

        /// <summary>
        /// Backing fields of a TORRITRA_UM_TIPO record. A null mId marks a record not yet stored,
        /// so Save inserts it instead of updating it.
        /// </summary>
        private String mId;
        private String mCodice;
        private String mDescrizione;
        private Boolean mAttivo;

        /// <summary>
        /// IsValidEntity refills this on each call. Save returns silently when validation fails, so
        /// callers read this list to learn why nothing was stored.
        /// </summary>
        public EntityMessages EntityMessages = new EntityMessages();

        //-------------------------------------------------------
        //Costruttore 
        //-------------------------------------------------------

        public CodiceTipoUm()
        {

        }

        //------------------------------------------------------------
        //  SUPPORTO AL DATA LAYER
        //------------------------------------------------------------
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
                return "Categoria Unità di Misura";
            }
        }

        //Questa proprietà restituisce il valore dell'etichetta dell'entità
        public String LabelEntity
        {
            // The label is the description, so ToString and anything showing the label get null
            // until Descrizione is set.
            get
            {
                return Descrizione;
            }
        }


        public String DetailsHTML
        {
            get
            {
                return null;
            }
        }


        //Segna come da aggiornare

        bool _edit = false;
        /// <summary>
        /// The property setters set this once tracking is on. Save issues an update for a stored
        /// record only while it is true, and Save itself never resets it afterwards.
        /// </summary>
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

        bool _registeredit = false;
        /// <summary>
        /// Must be true before any assignment that should count as a change. Assignments made while
        /// it is false, as in Clone, change the fields without touching EditEntity or the change
        /// list.
        /// </summary>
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
        /// Creates the change list on first use and skips repeats, so Update gets each changed
        /// property once however many times it was assigned.
        /// </summary>
        private void AddPropertyUpdate(PropertyInfo prop)
        {
            if (_editProperties == null) _editProperties = new List<PropertyInfo>();
            if (!_editProperties.Contains(prop)) _editProperties.Add(prop);
        }

        public Boolean IsValidEntity()
        {
            // Starts false and becomes true only if no message of any kind was added below.
            bool res = false;

            // Clearing first keeps messages from an earlier call from counting against this one.
            EntityMessages.Clear();

            //Metto qui i controlli per assicurarmi che i dati siano ok
            if (String.IsNullOrEmpty(Codice))
            {
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.ErrorMessage, "Digitare il codice"));
            }
            if (String.IsNullOrEmpty(Descrizione))
            {
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.ErrorMessage, "Digitare la descrizione"));
            }

            List<PropertyInfo> lPropsTest = new List<PropertyInfo>();
            List<PropertyInfo> lPropsEsito = new List<PropertyInfo>();

            lPropsTest.Add(CodiceTipoUm.CodiceProp);
            lPropsTest.Add(CodiceTipoUm.DescrizioneProp);

            // DistinctEntityOR is handed the code and description properties plus an empty result
            // list. Each of the two that comes back in lPropsEsito adds its own warning.
            if (!MapperHelper.DistinctEntityOR(Main.IDP, this, typeof(CodiceTipoUm), lPropsTest, lPropsEsito))
            {
                if (lPropsEsito.Contains(CodiceTipoUm.CodiceProp))
                    EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.WarningMessage, "Codice già presente"));
                if (lPropsEsito.Contains(CodiceTipoUm.DescrizioneProp))
                    EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.WarningMessage, "Descrizione già presente"));
            }

            if (!MapperHelper.ValidEntity(this)) EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.BlockingMessage, "Alcuni campi obbligatori non sono valorizzati"));

            // Warnings count like errors here, so a duplicate code or description also makes the
            // entity invalid and stops Save.
            if (EntityMessages.Count == 0)
            {
                res = true;
            }



            return res;
        }

        public void Save()
        {
            this.Save(Main.IDP);
        }
        //Questa routine salva l'oggetto nel database
        public void Save(IDataProvider dp)
        {
            //Verifichiamo che i dati siano stati inseriti correttamente
            if (!this.IsValidEntity()) return;

            CreateSingolLinkClass(dp);

            // A null Id means the record was never stored, so it is created with all its fields.
            // Otherwise only an update is possible.
            if (mId == null)
            {
                //Inserimento
                dp.Create<CodiceTipoUm>(this);
            }
            else
            {
                // With an Id but no tracked change, for instance when RegisterEdit was never
                // switched on, no write is issued at all.
                if (_edit)
                {
                    //Aggiornamento
                    dp.Update<CodiceTipoUm>(_editProperties, this);
                }
            }
            AssignListId();
            SaveList(dp);
        }
        public void Delete()
        {
            this.Delete(Main.IDP);
        }
        public void Delete(IDataProvider dp)
        {
            // The record is deleted before DeleteList, which here has nothing to remove.
            dp.Delete<CodiceTipoUm>(this);

            DeleteList(dp);

        }


        public String ToHtml()
        {
            String sHTML = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            String sVAlignLeft = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            String sHAlign30 = "style=\"height:30px\"";

            // Values are concatenated as they are, so a null field leaves an empty cell, and
            // Attivo shows as True or False.
            sHTML += "<tr " + sHAlign30 + "><td width=130px>Id</td><td " + sVAlignLeft + " ><b>" + Id + "</b></td></tr>";
            sHTML += "<tr " + sHAlign30 + "><td width=130px>Cod</td><td " + sVAlignLeft + " ><b>" + Codice + "</b></td></tr>";
            sHTML += "<tr " + sHAlign30 + "><td width=130px>Des</td><td " + sVAlignLeft + " ><b>" + Descrizione + "</b></td></tr>";
            sHTML += "<tr " + sHAlign30 + "><td width=130px>Ato</td><td " + sVAlignLeft + " ><b>" + Attivo.ToString() + "</b></td></tr>";

            sHTML += "</table>";

            return sHTML;
        }

        public override String ToString()
        {
            return LabelEntity;
        }


        #endregion

        #region Funzioni Varie Pubbliche

        public Boolean EqualsDalItem(IDalItem obj)
        {
            return DalItemHelper.Equals(this, obj);

        }

        /// <summary>
        /// Fields go through the setters of a new object whose RegisterEdit is false, so the copy
        /// starts with no recorded edits and a fresh message list. It keeps the same Id, so Save on
        /// the copy never inserts, and it writes nothing until tracking is turned on and a field
        /// changes.
        /// </summary>
        public CodiceTipoUm Clone()
        {
            return new CodiceTipoUm
                    {
                        Id = this.Id,
                        Codice = this.Codice,
                        Descrizione = this.Descrizione,
                        Attivo = this.Attivo
                    };
        }

        #endregion


        #region Properties
        public static PropertyInfo IdProp
        {
            get
            {
                // Fetched through MapperHelper on every read. The setters use it as the key for
                // their entry in the change list.
                return MapperHelper.GetPropertyInfo(typeof(CodiceTipoUm), "Id");
            }
        }

        [DBField("ID", "String", false, 32)]
        public String Id
        {
            get
            {
                return mId;
            }
            set
            {
                // Truncation happens before the comparison, so assigning a 40-character string
                // whose first 32 characters equal the current Id records no change.
                String val = value;
                if (val != null)
                    if (val.Length > 32) val = val.Substring(0, 32);

                if ((mId != val) && (_registeredit))
                {
                    _edit = true;
                    AddPropertyUpdate(CodiceTipoUm.IdProp);
                }

                mId = val;
            }
        }

        public static PropertyInfo CodiceProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo(typeof(CodiceTipoUm), "Codice");
            }
        }

        [DBField("COD", "String", true, 8)]
        public String Codice
        {
            get
            {
                return mCodice;
            }
            set
            {
                // Cut to the 8 characters of the COD column, so "ABCDEFGHIJ" is stored as
                // "ABCDEFGH".
                String val = value;
                if (val != null)
                    if (val.Length > 8) val = val.Substring(0, 8);

                if ((mCodice != val) && (_registeredit))
                {
                    _edit = true;
                    AddPropertyUpdate(CodiceTipoUm.CodiceProp);
                }

                mCodice = val;
            }
        }

        public static PropertyInfo DescrizioneProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo(typeof(CodiceTipoUm), "Descrizione");
            }
        }

        [DBField("DES", "String", true, 200)]
        public String Descrizione
        {
            get
            {
                return mDescrizione;
            }
            set
            {
                String val = value;
                // Cut to 200 characters. Null passes through unchanged and later fails the empty
                // check in IsValidEntity.
                if (val != null)
                    if (val.Length > 200) val = val.Substring(0, 200);

                if ((mDescrizione != val) && (_registeredit))
                {
                    _edit = true;
                    AddPropertyUpdate(CodiceTipoUm.DescrizioneProp);
                }

                mDescrizione = val;
            }
        }


        public static PropertyInfo AttivoProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo(typeof(CodiceTipoUm), "Attivo");
            }
        }

        [DBField("ATO", "Boolean", true)]
        public Boolean Attivo
        {
            get
            {
                return mAttivo;
            }
            set
            {
                // Only a real change of value is tracked; assigning the current value leaves
                // EditEntity as it is.
                if ((mAttivo != value) && (_registeredit))
                {
                    _edit = true;
                    AddPropertyUpdate(CodiceTipoUm.AttivoProp);
                }

                mAttivo = value;
            }
        }

        #endregion
    }
}
