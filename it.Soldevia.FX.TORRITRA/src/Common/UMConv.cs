using System;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;

using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;
using it.Soldevia.FX.Attributes;
using it.Soldevia.FX.Attributes.DBAttribute;

namespace it.Soldevia.FX.TORRITRA.Common
{
		
    /// <summary>
    /// Classe di gestione dello stile UMConvension.
    /// Stile UMConv(row) tabella TORRITRA_UM_CONV
    /// </summary>
	[DBTableAttribute(TableName, DBPrimaryKey)]
	public class UMConv : IDalItem
	{
        private bool _edit = false;
        private bool _registeredit = false;
        public EntityMessages EntityMessages = new EntityMessages();
		
        /// <summary>
        /// Costruttore
        /// </summary>
        public UMConv()
        {
        }


		#region LINK CLASS
        private UM mUmFrom;
        /// <summary>
		/// Gestione Link Campo:IdUnitaDa
        /// </summary>
		[DBFieldLinkAttribute("IDUMFROM", "TORRITRA_UM", "ID")] 
        public UM Da
		{
		    get 
		    { 
                // The linked unit is loaded lazily, once, from IdUnitaDa. Once it is cached, a
                // later change of IdUnitaDa to a different id through its setter clears it, so it
                // is reloaded from the new id.
                if (mUmFrom == null && !string.IsNullOrEmpty(this.IdUnitaDa))
                {
                    mUmFrom = Main.IDP.Read<UM>(new FilterElement(UM.IdProp, FilterOperator.Equal, this.IdUnitaDa), CascadeType.DoNotLoad, false);
                } 

                return this.mUmFrom; 
            }
		    set 
            {
                this.mUmFrom = value;
                // Clearing the link sets the id to an empty string, while the setter of A sets
                // null. IsValidEntity treats both the same through IsNullOrEmpty.
                if (this.mUmFrom == null)
                    this.IdUnitaDa = "";
                else
                    this.IdUnitaDa = this.mUmFrom.Id;
            }
		}

        private UM mUmTo;
        /// <summary>
        /// Gestione Link Campo:IdUnitaA
        /// </summary>
        [DBFieldLinkAttribute("IDUMTO", "TORRITRA_UM", "ID")]
        public UM A
        {
            get 
            {
                if (this.mUmTo == null && !string.IsNullOrEmpty(this.IdUnitaA))
                {
                    this.mUmTo = Main.IDP.Read<UM>(new FilterElement(UM.IdProp, FilterOperator.Equal, this.IdUnitaA), CascadeType.DoNotLoad, false);
                }

                return this.mUmTo; 
            }
            set 
            {
                this.mUmTo = value; 
                if (this.mUmTo == null)
                    this.IdUnitaA = null;
                else
                    this.IdUnitaA = this.mUmTo.Id;
                }
        }

        public void CreateSingolLinkClass(IDataProvider dp)
        {
            // Linked units are saved first so their ids exist before this row is written. Their
            // ids are then copied into the backing fields, bypassing the setters, so these copies
            // are not recorded as edits.
            if (mUmFrom != null)
            {
                mUmFrom.Save(dp);
                this.mIdUnitaDa = mUmFrom.Id;
            }
            if (mUmTo != null)
            {
                mUmTo.Save(dp);
                this.mIdUnitaA = mUmTo.Id;
            }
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
			
			
//CLASS METHOD******************************************************************************************************
		#region IMPLEMENTAZIONE INTERFACE IDalItem

        /// <summary>
        /// Immagine dell'oggetto rappresentata dalla classe
        /// </summary>
        public Image ClassImage
        {
            get { return null; } // invocare da classe gestione GUI
        }

        /// <summary>
        /// Descrizione di dominio dell'oggetto rappresentata dalla classe
        /// </summary>
        public String ClassDescription
        {
            get { return "Unità di conversione"; }
        }

        /// <summary>
        /// Descrizione dell'oggetto corrente
        /// </summary>
        public String LabelEntity
        {
            get 
            {
                if (this.Da == null || this.A == null)
                {
                    return "";
                }
                else
                {
                    return "Da " + this.Da.LabelEntity + " A " + this.A.LabelEntity;
                }
            }
        }

        /// <summary>
        /// Ritorna oggetto html
        /// </summary>
        public String  DetailsHTML
        {
	        get { return null; } // invocare da classe gestione GUI
        }

        /// <summary>
        /// Indica se l'oggetto corrente e' stato editato.
        /// Agisce in comunione con la property RegisterEdit.
        /// Se RegisterEdit = true l'attributo viene valorizzato ad ogni singola modifica dell'oggetto corrente.
        /// Se RegisterEdit = false l'attributo rimane sempre valorizzato a false.
        /// E' utile quando si carica l'oggetto corrente da DB e non si vuole che lo stesso venga in automatico
        /// considerato modificato.
        /// </summary>
        public bool EditEntity
        {
            get { return _edit; }
            set { _edit = value; }
        }
        
        /// <summary>
        /// Attiva meccanismo di registrazione delle modifiche effettuate all'oggetto corrente.
        /// </summary>
        public bool RegisterEdit
        {
            set { _registeredit = value; }
            get { return _registeredit; }
        }

        private List<PropertyInfo> _editProperties = null;
        private void AddPropertyUpdate(PropertyInfo prop)
        {
            // The list is created on first use and each property is added once, so Update never
            // writes the same column twice.
            if (_editProperties == null)
                _editProperties = new List<PropertyInfo>();

            if (!_editProperties.Contains(prop))
                _editProperties.Add(prop);
        }

        /// <summary>
        /// Controlla se l'oggetto corrente e' consistente.
        /// Se true puo essere inserito a DB altrimenti incompleto.
        /// </summary>
        public bool IsValidEntity()
        {
            bool valid = false;
            EntityMessages.Clear();

            if (string.IsNullOrEmpty(this.IdUnitaDa))
            {
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Info, "Selezionare l'unità di misura di partenza"));
            }
            if (string.IsNullOrEmpty(this.IdUnitaA))
            {
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Info, "Selezionare l'unità di misura di destinazione"));
            }
            // Zero and negative factors are rejected, so a saved conversion always scales by a
            // positive amount, for example 1000 for a km-to-m conversion.
            if (FattoreScala <= 0)
            {
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Info, "Digitare il fattore di conversione"));
            }

            // The duplicate check uses the pair of source and target unit ids together. A
            // conversion from A to B and another from B to A are different pairs and can both
            // exist.
            List<PropertyInfo> lp = new List<PropertyInfo>();
            lp.Add(UMConv.IdUnitaDaProp);
            lp.Add(UMConv.IdUnitaAProp);
            if (!MapperHelper.DistinctEntityAND(Main.IDP, this, typeof(UMConv), lp))
            {
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Warning, "Conversione già presente"));
            }

            if (!MapperHelper.ValidEntity(this))
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Error, "Alcuni campi obbligatori non sono valorizzati"));

            // Any message, including Info and Warning, makes the entity invalid. A duplicate
            // warning therefore blocks saving just as an error does.
            if (EntityMessages.Count == 0)
            {
                valid = true;
            }
            return valid;
        }

        public void Save()
        { 
            Save(Main.IDP);
        }

        public void Save(IDataProvider dp)
        {
            // Saving an invalid entity returns silently. Callers must read EntityMessages to know
            // why nothing was written.
            if (!this.IsValidEntity()) return;

			CreateSingolLinkClass(dp);
            // A null Id means the record has never been stored, so it is created. Otherwise it is
            // updated only if edit tracking recorded changes, and only the changed properties are
            // written.
            if (mId == null)
            {
                dp.Create(this);
            }
            else
            {
                if (this._edit)
                {
                    dp.Update(_editProperties, this);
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
            // The row is removed before its dependent lists. DeleteList has an empty body here, so
            // nothing else is removed.
            dp.Delete(this);
            DeleteList(dp);
        }
        #endregion


        /// <summary>
        /// Ritorna un oggetto HTML con la descrizione dell'oggetto corrente.
        /// Oggetto html valido col passaggio delle property.
        /// </summary>
        public string ToHtml()
        {
            string html =
            "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";

            string part = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            string trheight = "style=\"height:30px\"";
	
			// The values are concatenated without HTML encoding, so ids containing markup
			// characters will change the rendered table.
			html += "<tr " + trheight + "><td width=130px>Id</td><td " + part + " ><b>" + this.Id + "</b></td></tr>";
            html += "<tr " + trheight + "><td width=130px>IdUnitaDa</td><td " + part + " ><b>" + this.IdUnitaDa + "</b></td></tr>";
            html += "<tr " + trheight + "><td width=130px>IdUnitaA</td><td " + part + " ><b>" + this.IdUnitaA + "</b></td></tr>";
            html += "<tr " + trheight + "><td width=130px>FattoreScala</td><td " + part + " ><b>" + this.FattoreScala.ToString() + "</b></td></tr>";

            html += "</table>";

            return html;
        }

        public override string ToString()
        {
            return this.LabelEntity;
        }

        /// <summary>
        /// Analizza se il object passato come parametro equivale all'object corrente
        /// </summary>
        public bool EqualsDalItem(IDalItem obj)
        {
            return DalItemHelper.Equals(this, obj);
        }

        /// <summary>
        /// Effettua un cloning dell'oggetto corrente.
        /// Si prevede il passaggio alle property protette
        /// </summary>
        public UMConv Clone()
        {
            // The clone is built with edit tracking off, so the copied values are not marked as
            // edits on it.
            UMConv clone = new UMConv(); 
		    
            clone.Id = this.Id;
		
			clone.IdUnitaDa = this.IdUnitaDa;
		
			clone.IdUnitaA = this.IdUnitaA;
		
			clone.FattoreScala = this.FattoreScala;
                
			return clone;
        }
			

		#region CONSTS DB STRUCTURE TABLE

		public const string TableName = "TORRITRA_UM_CONV";
        public const string DBPrimaryKey = "ID";
            
		#endregion
			
        #region CAMPI DB CLASS

		/// <summary>
        /// Funzione di reflection in grado di usufruire delle informazioni di mapping dei campi a DB 
        /// per ritornare un oggetto PropertyInfo in grado di accedere ad alcune funzioni del campo passato come parametro.
        /// Se il campo indicato non esiste o non e' mapping con DB viene lanciata un eccezione.
        /// </summary>
        public static PropertyInfo IdProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(UMConv), "Id"); }
        }
        private string mId;    
        [DBFieldAttribute("ID", "String", false, 32)]
        public string Id
        {
            get { return mId; }
            set 
            { 
                // Values longer than 32 characters are cut to the column size of 32. The change
                // check then compares the cut value, so a longer string with the same first 32
                // characters is not an edit.
                string val = value;
                if (val != null)
                    if (val.Length > 32)
                        val = val.Substring(0, 32);

				// Changes count as edits only while RegisterEdit is on. This lets loading from the
				// store set fields without marking the object modified.
				if (mId != val && _registeredit) { _edit = true; AddPropertyUpdate(UMConv.IdProp); }
                mId = val; 
            }
        }

		/// <summary>
        /// Funzione di reflection in grado di usufruire delle informazioni di mapping dei campi a DB 
        /// per ritornare un oggetto PropertyInfo in grado di accedere ad alcune funzioni del campo passato come parametro.
        /// Se il campo indicato non esiste o non e' mapping con DB viene lanciata un eccezione.
        /// </summary>
        public static PropertyInfo IdUnitaDaProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(UMConv), "IdUnitaDa"); }
        }
        private string mIdUnitaDa;    
        [DBFieldAttribute("IDUMFROM", "String", true, 32)]
        public string IdUnitaDa
        {
            get { return mIdUnitaDa; }
            set 
            { 
                string val = value;
                if (val != null)
                    if (val.Length > 32)
                        val = val.Substring(0, 32);

				if (mUmFrom != null && mUmFrom.Id != val) mUmFrom = null;
				if (mIdUnitaDa != val && _registeredit) { _edit = true; AddPropertyUpdate(UMConv.IdUnitaDaProp); }
                mIdUnitaDa = val; 
            }
        }

		/// <summary>
        /// Funzione di reflection in grado di usufruire delle informazioni di mapping dei campi a DB 
        /// per ritornare un oggetto PropertyInfo in grado di accedere ad alcune funzioni del campo passato come parametro.
        /// Se il campo indicato non esiste o non e' mapping con DB viene lanciata un eccezione.
        /// </summary>
        public static PropertyInfo IdUnitaAProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(UMConv), "IdUnitaA"); }
        }
        private string mIdUnitaA;    
        [DBFieldAttribute("IDUMTO", "String", true, 32)]
        public string IdUnitaA
        {
            get { return mIdUnitaA; }
            set 
            { 
                string val = value;
                if (val != null)
                    if (val.Length > 32)
                        val = val.Substring(0, 32);

				if (mUmTo != null && mUmTo.Id != val) mUmTo = null;
				if (mIdUnitaA != val && _registeredit) { _edit = true; AddPropertyUpdate(UMConv.IdUnitaAProp); }
                mIdUnitaA = val; 
            }
        }

		/// <summary>
        /// Funzione di reflection in grado di usufruire delle informazioni di mapping dei campi a DB 
        /// per ritornare un oggetto PropertyInfo in grado di accedere ad alcune funzioni del campo passato come parametro.
        /// Se il campo indicato non esiste o non e' mapping con DB viene lanciata un eccezione.
        /// </summary>
        public static PropertyInfo FattoreScalaProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(UMConv), "FattoreScala"); }
        }
        private double mFattoreScala;    
        [DBFieldAttribute("FAT", "Double", true)]
        public double FattoreScala
        {
            get { return mFattoreScala; }
            set 
            { 
				if (mFattoreScala != value && _registeredit) { _edit = true; AddPropertyUpdate(UMConv.FattoreScalaProp); }
                mFattoreScala = value; 
            }
        }

		#endregion
		
	}

}
