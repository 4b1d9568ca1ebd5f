/*
 * Base for entities that track their own changes and save themselves through a data provider.
 * Property setters call SetField, which records each changed property while RegisterEdit is true.
 * Save then creates the row when the ID property is null, or updates only the recorded properties.
 * After a write attempt it clears the record. Save and Delete without an argument use Main.IDP,
 * and ToHtml lists the mapped fields as table rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// Parte comune delle entità TORRITRA: registrazione delle proprietà cambiate mentre
    /// RegisterEdit è true, salvataggio (Create se la chiave è null, altrimenti Update delle sole
    /// proprietà cambiate), cancellazione e presentazione HTML dei campi mappati.
    /// </summary>
    public abstract class DalItemBase : IDalItem
    {
        /// <summary>
        /// Set by SetField when it records a change, or directly through EditEntity. Save updates
        /// an existing row only while this is true.
        /// </summary>
        private bool _edit = false;
        private bool _registeredit = false;
        /// <summary>
        /// Created on the first recorded change and holds each property at most once. Save sets it
        /// back to null.
        /// </summary>
        private List<PropertyInfo> _editProperties;

        #region Registrazione modifiche
        [XmlIgnore]
        public bool EditEntity
        {
            get { return _edit; }
            set { _edit = value; }
        }

        [XmlIgnore]
        public bool RegisterEdit
        {
            get { return _registeredit; }
            set { _registeredit = value; }
        }

        /// <summary>
        /// Assegna il campo e, se il valore cambia mentre RegisterEdit è true, registra la
        /// proprietà per l'Update.
        /// </summary>
        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            // object.Equals also covers nulls, so assigning "Fe" over "Fe", or null over null,
            // records nothing.
            if (object.Equals(field, value)) return;
            // Changes made while registration is off, such as during loading, are stored but not
            // recorded, so Update will not write them.
            if (_registeredit)
            {
                _edit = true;
                PropertyInfo prop = MapperHelper.GetPropertyInfo(GetType(), propertyName);
                if (_editProperties == null) _editProperties = new List<PropertyInfo>();
                if (!_editProperties.Contains(prop)) _editProperties.Add(prop);
            }
            field = value;
        }
        #endregion

        #region Presentazione
        public virtual Image ClassImage
        {
            get { return null; }
        }

        public abstract string ClassDescription { get; }

        public abstract string LabelEntity { get; }

        public string DetailsHTML
        {
            get { return null; }
        }

        public string ToHtml()
        {
            string html = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            string tbStyle = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            string tbStyle2 = "style=\"height:30px\"";
            // Only properties mapped to database fields appear. A null value concatenates as an
            // empty cell.
            foreach (PropertyInfo p in MapperHelper.GetMappedPropertiesDBField(GetType()))
                html += "<tr " + tbStyle2 + "><td width=130px>" + p.Name + "</td><td " + tbStyle + " ><b>" + p.GetValue(this, null) + "</b></td></tr>";
            html += "</table>";
            return html;
        }

        public override string ToString()
        {
            return LabelEntity;
        }
        #endregion

        #region Operazioni
        public virtual bool IsValidEntity()
        {
            return true;
        }

        public void Save()
        {
            Save(Main.IDP);
        }

        public virtual void Save(IDataProvider dp)
        {
            // Without a database (dp null, as Map.Save allows) there is nothing to write
            if (!IsValidEntity() || dp == null) return;
            // A null key means the entity was never stored, so it is created with all fields.
            if (MapperHelper.GetID_Property(GetType()).GetValue(this, null) == null)
                dp.Create(this, GetType());
            else if (_edit)
                dp.Update(this, _editProperties, GetType());
            // Reached only after a write attempt. An invalid entity or a null provider returns
            // earlier and keeps its pending changes.
            _edit = false;
            _editProperties = null;
        }

        public void Delete()
        {
            Delete(Main.IDP);
        }

        public virtual void Delete(IDataProvider dp)
        {
            dp.Delete(this, GetType());
        }

        public bool EqualsDalItem(IDalItem obj)
        {
            return DalItemHelper.Equals(this, obj);
        }
        #endregion
    }
}
