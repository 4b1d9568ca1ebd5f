/*
 * Holds one row of ten string columns and writes it through an IDataProvider. When RegisterEdit is
 * on, each setter that changes a value sets EditEntity and records that property's PropertyInfo in
 * a list. Save creates the row for an instance built as new. Otherwise Save updates only the
 * recorded properties, and only if the entity is flagged as edited. Both Save and Delete use the
 * given provider or Main.IDP. Around that write they call hooks for linked objects and lists in a
 * fixed order; these hooks are empty here.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;

using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// Persisted to table TORRITRA_VERSION_BLL; each property's DBFieldAttribute gives its column,
    /// type, nullability flag and maximum length, and every setter truncates to that length so a
    /// longer value is cut rather than rejected.
    /// </summary>
    [DBTableAttribute( "TORRITRA_VERSION_BLL", "BLL" )]
    public class VersionBLL : IDalItem
    {
        //properties variables
        private string mNameBLL;
        /// <summary>
        /// Backing fields always hold the already truncated value, so none stores more characters
        /// than its column length.
        /// </summary>
        private string mVersion;
        private string mFTPServerHostName;
        private string mFTPPath;
        private string mFTPUser;
        private string mFTPPassword;
        private string mLAN;
        private string mHttpPath;
        private string mHttpUser;
        private string mHttpPassword;

        /// <summary>
        /// Created by the first registered change. It lists each changed property once, in order of
        /// first change, and is passed to dp.Update as the column list. It stays null while nothing
        /// is recorded.
        /// </summary>
        private List<PropertyInfo> _editProperties = null;

        //property info
        public static PropertyInfo NameBLLProp
        {
            get
            {
                // Looked up by name on every access, so the string must match the property name
                // declared below.
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "NameBLL" );
            }
        }

        /// <summary>
        /// Unlike the other nine columns, this attribute's third argument is false.
        /// </summary>
        [DBFieldAttribute( "BLL", "String", false, 250 )]
        public string NameBLL
        {
            get
            {
                return mNameBLL;
            }
            set
            {
                // Truncation happens before the comparison. Setting the same 300-character value
                // twice flags a change only once: the second time it truncates to the same 250
                // characters and equals the stored value.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 250 )
                        valueStringTmp = valueStringTmp.Substring( 0, 250 );
                // Compared by string equality, so null and "" count as different. A change made
                // while RegisterEdit is off is stored but never enters the update list.
                if ( mNameBLL != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( NameBLLProp );
                }
                mNameBLL = valueStringTmp;
            }
        }

        // property info
        public static PropertyInfo VersionProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "Version" );
            }
        }

        /// <summary>
        /// Limit 20: a 25-character value keeps only its first 20 characters.
        /// </summary>
        [DBFieldAttribute( "VERSION", "String", true, 20 )]
        public string Version
        {
            get
            {
                return mVersion;
            }
            set
            {
                // Same truncate, compare and record steps as NameBLL, with a limit of 20.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 20 )
                        valueStringTmp = valueStringTmp.Substring( 0, 20 );
                if ( mVersion != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( VersionProp );
                }
                mVersion = valueStringTmp;
            }
        }
        // property info
        public static PropertyInfo FTPServerHostNameProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "FTPServerHostName" );
            }
        }

        [DBFieldAttribute( "FTP", "String", true, 100 )]
        public string FTPServerHostName
        {
            get
            {
                return mFTPServerHostName;
            }
            set
            {
                // Same pattern as NameBLL, with a limit of 100 characters.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 100 )
                        valueStringTmp = valueStringTmp.Substring( 0, 100 );
                if ( mFTPServerHostName != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( FTPServerHostNameProp );
                }
                mFTPServerHostName = valueStringTmp;
            }
        }
        // property info
        public static PropertyInfo FTPPathProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "FTPPath" );
            }
        }

        [DBFieldAttribute( "FTPPTH", "String", true, 100 )]
        public string FTPPath
        {
            get
            {
                return mFTPPath;
            }
            set
            {
                // Same pattern as NameBLL, with a limit of 100 characters.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 100 )
                        valueStringTmp = valueStringTmp.Substring( 0, 100 );
                if ( mFTPPath != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( FTPPathProp );
                }
                mFTPPath = valueStringTmp;
            }
        }
        // property info
        public static PropertyInfo FTPUserProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "FTPUser" );
            }
        }

        [DBFieldAttribute( "FTPUSR", "String", true, 50 )]
        public string FTPUser
        {
            get
            {
                return mFTPUser;
            }
            set
            {
                // Same pattern as NameBLL, with a limit of 50 characters.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 50 )
                        valueStringTmp = valueStringTmp.Substring( 0, 50 );
                if ( mFTPUser != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( FTPUserProp );
                }
                mFTPUser = valueStringTmp;
            }
        }
        // property info
        public static PropertyInfo FTPPasswordProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "FTPPassword" );
            }
        }

        [DBFieldAttribute( "FTPPSW", "String", true, 50 )]
        public string FTPPassword
        {
            get
            {
                return mFTPPassword;
            }
            set
            {
                // Same pattern as NameBLL, with a limit of 50. ToHtml lists only NameBLL and
                // Version, so this value never appears there.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 50 )
                        valueStringTmp = valueStringTmp.Substring( 0, 50 );
                if ( mFTPPassword != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( FTPPasswordProp );
                }
                mFTPPassword = valueStringTmp;
            }
        }
        // property info
        public static PropertyInfo LANProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "LAN" );
            }
        }

        [DBFieldAttribute( "LAN", "String", true, 250 )]
        public string LAN
        {
            get
            {
                return mLAN;
            }
            set
            {
                // Same pattern as NameBLL, with a limit of 250 characters.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 250 )
                        valueStringTmp = valueStringTmp.Substring( 0, 250 );
                if ( mLAN != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( LANProp );
                }
                mLAN = valueStringTmp;
            }
        }
        // property info
        public static PropertyInfo HttpPathProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "HttpPath" );
            }
        }

        [DBFieldAttribute( "HTTPPTH", "String", true, 250 )]
        public string HttpPath
        {
            get
            {
                return mHttpPath;
            }
            set
            {
                // Same pattern as NameBLL, with a limit of 250 characters.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 250 )
                        valueStringTmp = valueStringTmp.Substring( 0, 250 );
                if ( mHttpPath != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( HttpPathProp );
                }
                mHttpPath = valueStringTmp;
            }
        }
        // property info
        public static PropertyInfo HttpUserProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "HttpUser" );
            }
        }

        [DBFieldAttribute( "HTTPUSR", "String", true, 80 )]
        public string HttpUser
        {
            get
            {
                return mHttpUser;
            }
            set
            {
                // Same pattern as NameBLL, with a limit of 80 characters.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 80 )
                        valueStringTmp = valueStringTmp.Substring( 0, 80 );
                if ( mHttpUser != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( HttpUserProp );
                }
                mHttpUser = valueStringTmp;
            }
        }
        // property info
        public static PropertyInfo HttpPasswordProp
        {
            get
            {
                return MapperHelper.GetPropertyInfo( typeof( VersionBLL ), "HttpPassword" );
            }
        }

        [DBFieldAttribute( "HTTPPSW", "String", true, 50 )]
        public string HttpPassword
        {
            get
            {
                return mHttpPassword;
            }
            set
            {
                // Same pattern as NameBLL, with a limit of 50. Like FTPPassword, it is not part of
                // ToHtml.
                string valueStringTmp = value;
                if ( valueStringTmp != null )
                    if ( valueStringTmp.Length > 50 )
                        valueStringTmp = valueStringTmp.Substring( 0, 50 );
                if ( mHttpPassword != valueStringTmp && _registeredit )
                {
                    EditEntity = true;
                    AddPropertyUpdate( HttpPasswordProp );
                }
                mHttpPassword = valueStringTmp;
            }
        }
        
        
        /// <summary>
        /// Se true è un nuovo istanza
        /// </summary>
        private bool NewEntity = false;

        /// <summary>
        /// Se true devo aggiornare tutto anche se non è stata registrata la scrittura
        /// </summary>
        private bool _edit = false;
        /// <summary>
        /// Se true l'oggetto gestisce la scrittura per le property modificate
        /// </summary>
        private bool _registeredit = false;

        #region Constructor

        /// <summary>
        /// NewEntity stays false here, so Save on this instance updates rather than creates.
        /// </summary>
        public VersionBLL()
        {

        }

        /// <summary>
        /// Passing true makes the first Save call Create. Later saves go through Update.
        /// </summary>
        public VersionBLL( Boolean newEntity )
        {
            this.NewEntity = newEntity;
        }
        #endregion

        /// <summary>
        /// Crea i link su oggetti singoli
        /// </summary>
        public void CreateSingolLinkClass( IDataProvider dp )
        {
        }

        /// <summary>
        /// Assegna gli id a tutti gli oggetti linkati in lista
        /// prima di salvare
        /// </summary>
        public void AssignListId()
        {
        }

        /// <summary>
        /// Salva le liste collegate dopo il salvataggio dell'item padre
        /// </summary>
        public void SaveList( IDataProvider dp )
        {
        }

        /// <summary>
        /// Cancella le liste collegate all'oggetto
        /// </summary>
        /// <param name="dp"></param>
        public void DeleteList( IDataProvider dp )
        {
        }

        /// <summary>
        /// Restituisce l'immagine che identifica l'oggetto
        /// </summary>
        public System.Drawing.Image ClassImage
        {
            get
            {
                 // Always null, so TaskResult.ItemClassImage returns null for this item too.
                 return null;
            }
        }

        /// <summary>
        /// Restituisce un label per la classe
        /// </summary>
        public string ClassDescription
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Restituisce un label per l'entità corrente
        /// </summary>
        public string LabelEntity
        {
            get
            {
                // Always null, which also makes ToString and TaskResult.ItemLabel return null.
                return null;
            }
        }

        /// <summary>
        /// Restituisce un html che contiene i dettagli dell'item
        /// </summary>
        public string DetailsHTML
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Make editable entity
        /// </summary>
        public bool EditEntity
        {
            get
            {
                return _edit;
            }
            set
            {
                // Setting this true with no registered change makes Save call Update while
                // _editProperties is still null.
                _edit = value;
            }
        }

        /// <summary>
        /// Abilita/disabilita la modifica della canlun editata
        /// </summary>
        public bool RegisterEdit
        {
            get
            {
                return _registeredit;
            }
            set
            {
                // Values assigned while this is false, for example when filling a new instance,
                // are not tracked as edits.
                _registeredit = value;
            }
        }

        /// <summary>
        /// Aggiunge una proprietà che è stata aggiornata
        /// Se la proprietà non esiste la scrive
        /// </summary>
        /// <param name="prop"></param>
        private void AddPropertyUpdate( PropertyInfo prop )
        {
            if ( _editProperties == null )
                _editProperties = new List<PropertyInfo>();
            // Adds a property only if no equal PropertyInfo is already listed. Setting FTPUser
            // three times under RegisterEdit leaves a single entry.
            if ( !_editProperties.Contains( prop ) )
                _editProperties.Add( prop );
        }

        /// <summary>
        /// Controlla la validità dell'entità
        /// </summary>
        /// <returns></returns>
        public bool IsValidEntity()
        {
            // Always true, so the check at the start of Save never stops a save.
            return true;
        }

        /// <summary>
        /// Salva l'entità
        /// </summary>
        public void Save()
        {
            // Uses the shared provider Main.IDP. The overload below does the work.
            Save( Main.IDP );
        }

        /// <summary>
        /// Salva l'entità usando il data provider fornito
        /// </summary>
        /// <param name="dp"></param>
        public void Save( IDataProvider dp )
        {
            // Order: validity, single links, the row write, list ids, then the lists. List items
            // are written after their parent row exists.
            if ( !IsValidEntity() ) return;

            // scrivo le variabili di classe
            CreateSingolLinkClass( dp );

            // scrivo le variabili dell'oggetto
            if ( NewEntity )
            {
                dp.Create<VersionBLL>( this );
                // Cleared right after Create so a second Save updates instead of creating the row
                // again.
                NewEntity = false;
            }
            else
            {
                // An existing entity with no edit flag writes nothing to the row. Neither _edit
                // nor _editProperties is reset after Update, so a later Save sends the same
                // properties again.
                if ( _edit )
                {
                    dp.Update<VersionBLL>( _editProperties, this );
                }
            }
            AssignListId();
            SaveList( dp );
        }

        /// <summary>
        /// Cancella l'entità
        /// </summary>
        public void Delete()
        {
            Delete( Main.IDP );
        }

        /// <summary>
        /// Cancella l'entità
        /// </summary>
        /// <param name="dp"></param>
        public void Delete( IDataProvider dp )
        {
            // The row is deleted first, then the linked lists through DeleteList.
            dp.Delete<VersionBLL>( this );
            DeleteList( dp );
        }

        /// <summary>
        /// Restituisce le caratteristiche dell'oggetto in un coda html
        /// </summary>
        /// <returns></returns>
        public string ToHtml()
        {
            string tbl_start = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            string tdInfo = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            string trShow = "style=\"height:30px\"";
            string res;

            res = tbl_start;
            // String concatenation turns a null property into an empty cell. The labels are fixed
            // text.
            res += "<tr " + trShow + "><td width=130px>NameBLL</td><td " + tdInfo + " ><b>" + NameBLL + "</b></td></tr>";
            res += "<tr " + trShow + "><td width=130px>Version</td><td " + tdInfo + " ><b>" + Version + "</b></td></tr>";
            res += "</table>";

            return res;
        }

        /// <summary>
        /// Restituisce la descrizione dell'oggetto
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null here, because LabelEntity always returns null.
            return LabelEntity;
        }

        /// <summary>
        /// Restituisce vero se i due oggetti sono uguali
        /// .Net Standard Comparation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool EqualsDalItem( IDalItem obj )
        {
            // Equality is decided entirely by DalItemHelper.
            return DalItemHelper.Equals( this, obj );
        }

        /// <summary>
        /// Clona l'oggetto
        /// </summary>
        /// <returns></returns>
        public VersionBLL Clone()
        {
            // Copies only NameBLL and Version. The initializer runs the setters on a fresh
            // instance whose RegisterEdit is false, so the copy has no recorded edits and
            // NewEntity is false.
            VersionBLL res = new VersionBLL()
            {
                NameBLL = this.NameBLL,
                Version = this.Version
            };
            return res;
        }
    }
}
