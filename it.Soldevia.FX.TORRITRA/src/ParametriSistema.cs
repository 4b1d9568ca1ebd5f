/*
 * Maps one row of table TORRITRA_PARAMETRI_SISTEMA, keyed by ID, to a system parameter. Its value
 * is either plain text in Valore, with its type named in TipoValore, or a link to another
 * IDalItem, stored as the type name in Classe and the key in IdClasse. Each string setter cuts
 * input to its column length and, while RegisterEdit is true, marks the entity edited and records
 * the changed property. Oggetto turns the stored fields into a typed object on first read and
 * turns a written object back into fields. Save inserts the row when Id is null, or else updates
 * only the recorded properties, through the given or the default provider.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.Reflection;

using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// The attribute ties the class to the table and names ID as its key column; each property's
    /// DBField gives its column, and its last argument equals the length that property's setter
    /// cuts input to.
    /// </summary>
    [DBTable("TORRITRA_PARAMETRI_SISTEMA", "ID")]
    public class ParametriSistema : IDalItem
    {
        /// <summary>
        /// Backing fields for the stored columns, written by the setters after truncation; mOggetto
        /// caches the object that Oggetto builds from them.
        /// </summary>
        private string mId;
        private string mDescrizione;
        private string mClasse;
        private string mIdClasse;
        private string mTipoValore;
        private string mValore;
        private string mNote;
        private object mOggetto;

        /// <summary>
        /// Properties changed while RegisterEdit was true, each listed at most once and created on
        /// the first change; Save passes this list to Update.
        /// </summary>
        List<PropertyInfo> _editProperties;

        /// <summary>
        /// Returns the PropertyInfo for Id, which the setter hands to AddPropertyUpdate to name the
        /// changed column; each other ...Prop getter does the same for its own property.
        /// </summary>
        public static PropertyInfo IdProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(ParametriSistema), "Id"); }
        }

        [DBField("ID", "String", false, 32)]
        public string Id
        {
            get
            {
                return mId;
            }
            set
            {
                // Input longer than the column is cut, e.g. a 40-character value keeps its first
                // 32 characters; null passes through unchanged.
                string val = value;
                if (val != null)
                    if (val.Length > 32)
                        val = val.Substring(0, 32);

                // The comparison uses the cut value, so assigning a string that differs from the
                // current one only past character 32 records no change. Nothing is recorded until
                // RegisterEdit is set to true, so assignments made earlier, such as those in
                // Clone, are not tracked.
                if (mId != val && _registeredit)
                {
                    _edit = true;
                    AddPropertyUpdate(IdProp);
                }
                // The field is written whether or not tracking is on.
                mId = val;
            }
        }


        public static PropertyInfo DescrizioneProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(ParametriSistema), "Descrizione"); }
        }

        [DBField("DSC", "String", true, 50)]
        public string Descrizione
        {
            get
            {
                return mDescrizione;
            }
            set
            {
                string val = value;
                if (val != null)
                    if (val.Length > 50)
                        val = val.Substring(0, 50);

                if (mDescrizione != val && _registeredit)
                {
                    _edit = true;
                    AddPropertyUpdate(DescrizioneProp);
                }
                mDescrizione = val;
            }
        }


        public static PropertyInfo ClasseProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(ParametriSistema), "Classe"); }
        }

        [DBField("CLA", "String", true, 255)]
        public string Classe
        {
            get
            {
                return mClasse;
            }
            set
            {
                string val = value;
                if (val != null)
                    if (val.Length > 255)
                        val = val.Substring(0, 255);

                if (mClasse != val && _registeredit)
                {
                    _edit = true;
                    AddPropertyUpdate(ClasseProp);
                }
                mClasse = val;
            }
        }


        public static PropertyInfo IdClasseProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(ParametriSistema), "IdClasse"); }
        }

        /// <summary>
        /// Holds the linked item's key as text, at most 32 characters.
        /// </summary>
        [DBField("IDCLA", "String", true, 32)]
        public string IdClasse
        {
            get
            {
                return mIdClasse;
            }
            set
            {
                string val = value;
                if (val != null)
                    if (val.Length > 32)
                        val = val.Substring(0, 32);

                if (mIdClasse != val && _registeredit)
                {
                    _edit = true;
                    AddPropertyUpdate(IdClasseProp);
                }
                mIdClasse = val;
            }
        }


        public static PropertyInfo TipoValoreProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(ParametriSistema), "TipoValore"); }
        }

        /// <summary>
        /// Oggetto's getter matches this by exact, case-sensitive text: datetime, string, int,
        /// double, float, bool or boolean; any other text yields no parsed value.
        /// </summary>
        [DBField("TYPVAL", "String", true, 20)]
        public string TipoValore
        {
            get
            {
                return mTipoValore;
            }
            set
            {
                string val = value;
                if (val != null)
                    if (val.Length > 20)
                        val = val.Substring(0, 20);

                if (mTipoValore != val && _registeredit)
                {
                    _edit = true;
                    AddPropertyUpdate(TipoValoreProp);
                }
                mTipoValore = val;
            }
        }


        public static PropertyInfo ValoreProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(ParametriSistema), "Valore"); }
        }

        [DBField("VAL", "String", true, 150)]
        public string Valore
        {
            get
            {
                return mValore;
            }
            set
            {
                // The 150-character cut also bounds what the Oggetto setter can store, e.g. a
                // 200-character string keeps only its first 150 characters.
                string val = value;
                if (val != null)
                    if (val.Length > 150)
                        val = val.Substring(0, 150);

                if (mValore != val && _registeredit)
                {
                    _edit = true;
                    AddPropertyUpdate(ValoreProp);
                }
                mValore = val;
            }
        }


        public static PropertyInfo NoteProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(ParametriSistema), "Note"); }
        }

        [DBField("NOTE", "String", true, 500)]
        public string Note
        {
            get
            {
                return mNote;
            }
            set
            {
                string val = value;
                if (val != null)
                    if (val.Length > 500)
                        val = val.Substring(0, 500);

                if (mNote != val && _registeredit)
                {
                    _edit = true;
                    AddPropertyUpdate(NoteProp);
                }
                mNote = val;
            }
        }


        /// <summary>
        /// loadedOggetto makes Oggetto's getter parse only once. _edit and _registeredit back
        /// EditEntity and RegisterEdit and both start false, so a new instance tracks nothing until
        /// RegisterEdit is set.
        /// </summary>
        bool loadedOggetto = false;
        bool _edit = false;
        bool _registeredit = false;
        public ParametriSistema()
        {
        }

        public object Oggetto
        {
            get
            {
                // The result is cached after the first read even when nothing could be built, so
                // later changes to the stored fields are not reflected. The setter does not set
                // loadedOggetto, so a first read after a write recomputes mOggetto from the fields
                // where they allow it.
                if (!loadedOggetto)
                {
                    // A non-empty Classe means the value is a link: the item is read by class name
                    // and key. If IdClasse is empty, mOggetto stays as it was.
                    if (!String.IsNullOrEmpty(mClasse))
                    {
                        if (!String.IsNullOrEmpty(mIdClasse))
                            mOggetto = RegisterDalItem.ReadItem(mClasse, mIdClasse);
                    }
                    else
                    {
                        // Otherwise Valore is parsed according to TipoValore. An empty Valore or
                        // an unlisted type leaves mOggetto unchanged, and a failed conversion is
                        // swallowed with the same effect.
                        if (!String.IsNullOrEmpty(Valore))
                        {
                            if (TipoValore == "datetime")
                            {
                                // The text is parsed with the current culture settings, the same
                                // ones DateTime.ToString uses when the setter stores a date.
                                try { mOggetto = Convert.ToDateTime(Valore); }
                                catch { }
                            }
                            else
                                if (TipoValore == "string")
                                {
                                    mOggetto = Valore;
                                }
                                else
                                    if (TipoValore == "int")
                                    {
                                        // E.g. "42" gives 42, while "4.2" throws and is swallowed,
                                        // leaving mOggetto unchanged.
                                        try { mOggetto = Convert.ToInt32(Valore); }
                                        catch { }
                                    }
                                    else
                                        if (TipoValore == "double")
                                        {
                                            try { mOggetto = Convert.ToDouble(Valore); }
                                            catch { }
                                        }
                                        else
                                            if (TipoValore == "float")
                                            {
                                                // "float" is parsed as a double, just like "double",
                                                // so Oggetto then holds a double.
                                                try { mOggetto = Convert.ToDouble(Valore); }
                                                catch { }
                                            }
                                            else
                                                if (TipoValore == "bool")
                                                {
                                                    // Flags are stored as integer text: "0" gives false
                                                    // and any other integer such as "1" gives true,
                                                    // while text like "true" fails the integer parse and
                                                    // leaves mOggetto unchanged.
                                                    try { mOggetto = Convert.ToBoolean(Convert.ToInt32(Valore)); }
                                                    catch { }
                                                }
                                                else
                                                    if (TipoValore == "boolean")
                                                    {
                                                        try { mOggetto = Convert.ToBoolean(Convert.ToInt32(Valore)); }
                                                        catch { }
                                                    }
                        }
                    }
                    loadedOggetto = true;
                }
                return mOggetto;
            }
            set
            {
                mOggetto = value;

                if (mOggetto != (object)"" && mOggetto != null)
                {
                    // Objects implementing IDalItem are stored as a link. Classe gets the full
                    // type name, and IdClasse gets the text of the key property that
                    // RegisterDalItem reports for that class, or null when it reports none.
                    if (mOggetto.GetType().GetInterface("IDalItem") != null)
                    {
                        Classe = mOggetto.GetType().FullName;
                        PropertyInfo p = RegisterDalItem.GetClassPropertyId(mClasse);
                        if (p != null)
                            IdClasse = p.GetValue(mOggetto, null).ToString();
                        else
                            IdClasse = null;
                    }
                    else
                    {
                        // Plain values are stored as their ToString text, and flags as the integer
                        // text the getter reads. TipoValore is not set here, so it must already
                        // match the value for the getter to read it back.
                        Classe = null;
                        IdClasse = null;
                        // E.g. true is stored as "1", false as "0" and 7 as "7".
                        Valore = mOggetto is bool ? Convert.ToInt32(mOggetto).ToString() : mOggetto.ToString();
                    }
                }
                else
                {
                    // In this branch IdClasse is cleared and Valore becomes empty text, while
                    // Classe is not touched.
                    IdClasse = null;
                    Valore = "";
                }
            }
        }


        #region IDalItem Members

        /// <summary>
        /// These four IDalItem members have empty bodies, so the calls that Save and Delete make to
        /// them do nothing for this type.
        /// </summary>
        public void CreateSingolLinkClass(IDataProvider dp)
        {

        }
        public void AssignListId()
        {

        }
        public void SaveList(IDataProvider dp)
        {

        }
        public void DeleteList(IDataProvider dp)
        {

        }

        #endregion

        #region IEntity Members

        /// <summary>
        /// ClassImage and DetailsHTML return null, and ClassDescription is a fixed label.
        /// </summary>
        public Image ClassImage
        {
            get { return null; }
        }
        public string ClassDescription
        {
            get { return "Parametri di Sistema"; }
        }
        public string LabelEntity
        {
            get
            {
                string s = "";
                // Reading Oggetto here triggers its lazy load, so building a label can read the
                // linked item. An IDalItem supplies its own label, any other value its ToString,
                // and a null object gives empty text.
                if (Oggetto != null)
                {
                    if (Oggetto is IDalItem)
                        s = ((IDalItem)Oggetto).LabelEntity;
                    else
                        s = Oggetto.ToString();
                }
                return s;
            }
        }
        public string DetailsHTML
        {
            get { return null; }
        }
        /// <summary>
        /// Regitra se sono avvenute delle modifiche all'entità registrando i campi modificati
        /// </summary>
        public bool EditEntity
        {
            // Setting this to true by hand adds nothing to the property list that Save passes to
            // Update.
            get { return _edit; }
            set { _edit = value; }
        }
        /// <summary>
        /// Registra se sono avvenute delle modifiche all'entità
        /// </summary>
        public bool RegisterEdit
        {
            get { return _registeredit; }
            set { _registeredit = value; }
        }
        /// <summary>
        /// Each property is kept once, so repeated edits of the same field send it to Update a
        /// single time.
        /// </summary>
        private void AddPropertyUpdate(PropertyInfo prop)
        {
            if (_editProperties == null)
                _editProperties = new List<PropertyInfo>();

            if (!_editProperties.Contains(prop))
                _editProperties.Add(prop);
        }
        /// <summary>
        /// This always returns true, so Save never stops early at this check.
        /// </summary>
        public bool IsValidEntity()
        {
            return true;
        }
        /// <summary>
        /// Salva l'entità sul providere attuale
        /// </summary>
        public void Save()
        {
            // Main.IDP is the default provider for both Save and Delete.
            Save(Main.IDP);
        }
        /// <summary>
        /// Salva l'entità sul provider passato
        /// </summary>
        /// <param name="dp">Provider</param>
        public void Save(IDataProvider dp)
        {
            if (!IsValidEntity())
                return;

            // Crea l'oggetto tramite il link
            CreateSingolLinkClass(dp);

            // A null Id means an insert through Create. An existing row goes through Update with
            // only the recorded properties, and an existing row with no edit writes nothing.
            // CreateSingolLinkClass runs before this step, and AssignListId and SaveList run after
            // it.
            if (mId == null)
            {
                //se l'id è null è da creare
                dp.Create<ParametriSistema>(this);
            }
            else if (_edit)
            {
                //Se è in modalità edit va aggiornato
                dp.Update<ParametriSistema>(_editProperties, this);
            }

            AssignListId();
            SaveList(dp);
        }
        /// <summary>
        /// Cancella l'entità sull'attuale provider
        /// </summary>
        public void Delete()
        {
            Delete(Main.IDP);
        }
        /// <summary>
        /// Cancella l'entità sul provider passato
        /// </summary>
        /// <param name="dp">Provider</param>
        public void Delete(IDataProvider dp)
        {
            // The row is deleted first and DeleteList runs after, which does nothing for this
            // type.
            dp.Delete<ParametriSistema>(this);
            DeleteList(dp);
        }

        #endregion

        #region ToString Members

        /// <summary>
        /// Builds a fixed two-column HTML table with one row per stored field, inserting each value
        /// as it is; null fields print as empty cells.
        /// </summary>
        public string ToHtml()
        {
            string table = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            string tdstyle = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            string trstyle = "style=\"height:30px\"";

            table += ("<tr " + trstyle + "><td width=130px>Id</td><td " +
                tdstyle + " ><b>" + Id + "</b></td></tr>");
            table += ("<tr " + trstyle + "><td width=130px>Tipologia</td><td " +
                tdstyle + " ><b>" + Descrizione + "</b></td></tr>");
            table += ("<tr " + trstyle + "><td width=130px>Classe</td><td " +
                tdstyle + " ><b>" + Classe + "</b></td></tr>");
            table += ("<tr " + trstyle + "><td width=130px>IdClasse</td><td " +
                tdstyle + " ><b>" + IdClasse + "</b></td></tr>");
            table += ("<tr " + trstyle + "><td width=130px>TipoValore</td><td " +
                tdstyle + " ><b>" + TipoValore + "</b></td></tr>");
            table += ("<tr " + trstyle + "><td width=130px>Valore</td><td " +
                tdstyle + " ><b>" + Valore + "</b></td></tr>");
            table += ("<tr " + trstyle + "><td width=130px>Note</td><td " +
                tdstyle + " ><b>" + Note + "</b></td></tr>");

            table += "</table>";
            return table;
        }

        /// <summary>
        /// Returns LabelEntity, so ToString also triggers Oggetto's lazy load.
        /// </summary>
        public override string ToString()
        {
            return LabelEntity;
        }

        #endregion

        #region IDalItem Equals

        /// <summary>
        /// The comparison is left entirely to DalItemHelper.
        /// </summary>
        public bool EqualsDalItem(IDalItem obj)
        {
            return DalItemHelper.Equals(this, obj);
        }

        #endregion

        #region Clone Members

        /// <summary>
        /// The copy is made through the setters, but the new instance has RegisterEdit off, so
        /// nothing is marked edited. Oggetto is not copied, so the clone builds its own value from
        /// the copied fields on first read.
        /// </summary>
        public ParametriSistema Clone()
        {
            return new ParametriSistema
            {
                Id = this.Id,
                Descrizione = this.Descrizione,
                Classe = this.Classe,
                IdClasse = this.IdClasse,
                TipoValore = this.TipoValore,
                Valore = this.Valore,
                Note = this.Note
            };
        }

        #endregion

    }
}
