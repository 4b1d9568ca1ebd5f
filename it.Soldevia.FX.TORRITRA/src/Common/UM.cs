using System;
using System.Reflection;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA.Common
{
    /// <summary>
    /// Unità di misura, tabella TORRITRA_UM. Tipologia è il Codice della CodiceTipoUm a cui
    /// l'unità appartiene; Sequenza ne dà l'ordine di visualizzazione.
    /// </summary>
    [DBTable("TORRITRA_UM", "ID")]
    public class UM : DalItemBase
    {
        private string mId;
        private string mSigla;
        private string mDescrizione;
        private string mTipologia;
        private int mSequenza;

        public UM()
        {
        }

        #region Properties
        public static PropertyInfo IdProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(UM), "Id"); }
        }
        public static PropertyInfo TipologiaProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(UM), "Tipologia"); }
        }
        public static PropertyInfo SequenzaProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(UM), "Sequenza"); }
        }

        [DBField("ID", "String", false, 32)]
        public string Id
        {
            get { return mId; }
            set { SetField(ref mId, value, "Id"); }
        }

        [DBField("SIGLA", "String", false, 20)]
        public string Sigla
        {
            get { return mSigla; }
            set { SetField(ref mSigla, value, "Sigla"); }
        }

        [DBField("DES", "String", true, 200)]
        public string Descrizione
        {
            get { return mDescrizione; }
            set { SetField(ref mDescrizione, value, "Descrizione"); }
        }

        [DBField("TIPOLOGIA", "String", true, 8)]
        public string Tipologia
        {
            get { return mTipologia; }
            set { SetField(ref mTipologia, value, "Tipologia"); }
        }

        [DBField("SEQUENZA", "Int32", true)]
        public int Sequenza
        {
            get { return mSequenza; }
            set { SetField(ref mSequenza, value, "Sequenza"); }
        }
        #endregion

        public override string ClassDescription
        {
            get { return "Unità di Misura"; }
        }

        public override string LabelEntity
        {
            get { return mSigla; }
        }

        public override bool IsValidEntity()
        {
            return !string.IsNullOrEmpty(mSigla);
        }
    }
}
