/*
 * Represents one row of a client table: device name, network addresses, position, login and
 * version data, and the settings for how updates are fetched over LAN or FTP. Each mapped setter
 * records its property in a change list, but only when RegisterEdit is on and the value differs.
 * Save validates first, then inserts when Id is null or otherwise updates only the recorded
 * columns through the IDataProvider. The parameterless Save and Delete overloads use the provider
 * held in Main.IDP. The encryption helpers and the LAN path converter are wrappers over the stored
 * columns, so writing through them goes through the same tracking.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Attributes.DBAttribute;
using System.Drawing;

namespace it.Soldevia.FX.TORRITRA
{
	/// <summary>
	/// Maps to the TORRITRA_CLIENTS table with ID as the key column. Every property that carries a
	/// DBField is a mapped column, and each of their setters feeds the change tracking used by
	/// Save.
	/// </summary>
	[DBTableAttribute("TORRITRA_CLIENTS", "ID")]
	public class Client : IDalItem
	{


		#region  System member fields 

        /// <summary>
        /// Columns changed since tracking began, without duplicates; created on the first tracked
        /// change, so it stays null when nothing was recorded.
        /// </summary>
        private List<PropertyInfo> _editProperties;

		/// <summary>
		/// Backing fields for the mapped properties; setters write them directly, and Clone copies
		/// only the first six.
		/// </summary>
		private string  mId;
		private string  mMacAddress;
		private string  mIpAddress;
		private int  mClientType;
		private double  mPosX;
		private double  mPosY;
		private string  mDeviceName;
		private DateTime  mLastLoginDate;
		private string  mSoftwareVersion;
		private bool  mUpdaterEnabled;
		private int  mUpdaterTimer;
		private string  mLanServer;
		private string  mFtpServerUrl;
		private string  mFtpUser;
		private string  mFtpPassword;
		private bool  mFtpUseDefaultProxy;
		private string  mUpdaterExePath;
		private DateTime  mLastCheckUpdate;
		private bool  mUpdaterCheckOnAppStart;
		



		#endregion

		#region  Entity management members 

		/// <summary>
		/// Validation results; IsValidEntity clears it before each run, so after a failed Save it
		/// holds only the latest reasons.
		/// </summary>
		public EntityMessages EntityMessages = new EntityMessages();


		#endregion

		#region  Constructors 

		/// <summary>
		/// A new instance has RegisterEdit off, so initial assignments store values without marking
		/// anything for update.
		/// </summary>
		public Client() 
		{
		}

		#endregion


		#region GetSetAditionalField

        //Queste proprietà sono state create perché FtpUser e FtpPassword sono codificate
        //e vanno decodificate quando si visualizzano o si modificano i dati
        public string FtpUserSecurity
        {
            get
            {
                // The stored FtpUser holds the encoded form; the null second argument is passed
                // unchanged to both the decrypt and the encrypt calls.
                return Utils.Security.DecryptString(FtpUser, null);
            }
            set
            {
                // Assigning here goes through the FtpUser setter, so the encoded value is what
                // gets compared and tracked for update.
                FtpUser = Utils.Security.EncryptString(value, null);
            }
        }
        public string FtpPasswordSecurity
        {
            get
            {
                return Utils.Security.DecryptString(FtpPassword, null);
            }
            set
            {
                FtpPassword = Utils.Security.EncryptString(value, null);
            }
        }
        public string LanServerPath
        {
            get
            {
                // The getter returns an empty string rather than null when no server is stored.
                string fServerPath = "";
                if (!string.IsNullOrEmpty(LanServer))
                {
                    // Turns each "//" back into a backslash, e.g. a stored "////srv//share" reads
                    // as "\\srv\share".
                    fServerPath = LanServer.Replace("//", @"\");
                }
                return fServerPath;
            }
            set
            {
                // Stores backslashes as "//", e.g. "\\srv\share" becomes "////srv//share"; value
                // must not be null because Replace is called on it.
                LanServer = value.Replace(@"\", "//");
            }
        }
        #endregion

        #region  CreateSingolLinkClass 

        /// <summary>
        /// Runs in Save after validation and before the row is created or updated.
        /// </summary>
        public void CreateSingolLinkClass(IDataProvider dp)
		{
		}

        #endregion

        #region  List<ClientPrinter> ClientPrinterList  

        /// <summary>
        /// Runs in Save after the row write, before SaveList.
        /// </summary>
        public void AssignListId()
        {
        }
        public void SaveList(IDataProvider dp)
        {
        }
        /// <summary>
        /// Runs in Delete after the row itself has been deleted.
        /// </summary>
        public void DeleteList(IDataProvider dp)
        {
        }
        #endregion
		
	    #region  Entity management methods 

		public Image ClassImage
		{
			get
			{
				return null;
			}
		}
		public string  ClassDescription
		{
			get
			{
				// Fixed description of the entity kind, independent of any instance data.
				return "Postazione Client";
			}
		}
		public string LabelEntity
		{
            get
            {
                string fLabel = "";
                if (!string.IsNullOrEmpty(mDeviceName))
                    fLabel = mDeviceName + " ";
                if (!string.IsNullOrEmpty(mIpAddress))
                    fLabel += mIpAddress + " ";
                return fLabel;
            }
		}
        public string DetailsHTML { get { return null; } }

		private bool _edit = false;
        /// <summary>
        /// Save issues an Update only when this is true; setting it by hand forces the Update call
        /// even if no setter recorded a column.
        /// </summary>
        public bool EditEntity
        {
            get { return _edit; }
            set { _edit = value; }
        }
		private bool _registeredit = false;
        /// <summary>
        /// Gate for change tracking: until it is set to true, every setter just stores its value
        /// and leaves _edit and the change list untouched.
        /// </summary>
        public bool RegisterEdit
        {
            get { return _registeredit; }
            set { _registeredit = value; }
        }
        /// <summary>
        /// Contains relies on PropertyInfo equality, so setting the same property twice records it
        /// once.
        /// </summary>
        private void AddPropertyUpdate(PropertyInfo prop)
        {
            if (_editProperties == null)
                _editProperties = new List<PropertyInfo>();
            if (!_editProperties.Contains(prop))
                _editProperties.Add(prop);
        }

		public bool IsValidEntity()
		{
			// Every check runs, so several messages can pile up; e.g. an empty DeviceName plus
			// UpdaterEnabled with UpdaterTimer 0 yields two errors.
			bool b = false;
            EntityMessages.Clear();
            if (string.IsNullOrEmpty(DeviceName))
            {
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Error, "Digitare il nome del client"));
            }
            if (UpdaterEnabled)
            {
                if(UpdaterTimer <= 0)
                    EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Error, "Impostare l'intervallo di controllo aggiornamenti"));
                // An updater needs at least one source: a LAN server or an FTP URL.
                if (string.IsNullOrEmpty(LanServer) && string.IsNullOrEmpty(FtpServerUrl))
                    EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Error, "Impostare almeno uno tra server LAN e server FTP"));
            }

            // This adds an Info message, not an Error, yet it still makes the entity invalid
            // because the result only checks that the list is empty.
            if (!MapperHelper.ValidEntity(this))
                EntityMessages.AddEntityMessage(new EntityMessage(EntityMessageType.Info, "Alcuni campi obbligatori non sono valorizzati"));

			// Any message of any type counts, so the entity is valid only when no check added
			// anything.
			if (EntityMessages.Count == 0)
			{
				b = true;
			}


			return b;
		}

		public void Save()
		{
			// Uses the provider held in Main.IDP.
			Save(Main.IDP);
		}
		public void Save(IDataProvider dp)
		{
            // Returns silently when invalid; callers read EntityMessages to learn why nothing was
            // written.
            if (!IsValidEntity())
                return;

			CreateSingolLinkClass(dp);
			
			// A null Id means a new row, so Create is called, and the change list plays no part.
			if (Id == null)
				dp.Create<Client>(this);
			else
			{
				// An existing row that was never tracked as changed is not written at all.
				if (_edit)
				{   
					// Only the recorded properties are passed, so columns set while RegisterEdit
					// was off are not included in the update.
					dp.Update<Client>(_editProperties, this);
				}
			}

			// List handling runs after the row write for both insert and update.
			AssignListId();
			SaveList(dp);

		}

        public void Delete()
		{
            // Uses the provider held in Main.IDP.
            Delete(Main.IDP);
		}
		public void Delete(IDataProvider dp)
        {
            // Deletes the row first, then the list, with no validation beforehand.
            dp.Delete<Client>(this);
            DeleteList(dp);
		}

        public string ToHtml()
        {
            // Builds a fixed-width table with one row per field, from Id through PosY; values are
            // concatenated as they are.
            string fStr = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            string cStyleValue = @"style=""vertical-align:middle; text-align:left; width:400px""";
            string cStyleRow = @"style=""height:30px""";

            fStr += "<tr " + cStyleRow + "><td width=130px>IdClient</td><td " + cStyleValue + " ><b>" + Id + "</b></td></tr>";
            fStr += "<tr " + cStyleRow + "><td width=130px>MacAddress</td><td " + cStyleValue + " ><b>" + MacAddress + "</b></td></tr>";
            fStr += "<tr " + cStyleRow + "><td width=130px>IpAddress</td><td " + cStyleValue + " ><b>" + IpAddress + "</b></td></tr>";
            // Numeric values use ToString with the current culture, so PosX 1.5 may show as "1,5".
            fStr += "<tr " + cStyleRow + "><td width=130px>ClientType</td><td " + cStyleValue + " ><b>" + ClientType.ToString() + "</b></td></tr>";
            fStr += "<tr " + cStyleRow + "><td width=130px>PosX</td><td " + cStyleValue + " ><b>" + PosX.ToString() + "</b></td></tr>";
            fStr += "<tr " + cStyleRow + "><td width=130px>PosY</td><td " + cStyleValue + " ><b>" + PosY.ToString() + "</b></td></tr>";

            fStr += "</table>";

            return fStr;

        }


        public override string ToString()
		{
			// Returns a fixed placeholder text instead of any field of the instance.
			return "DA IMPLEMENTARE";
		}

        #endregion

        #region IDalItem

        public bool EqualsDalItem(IDalItem obj)
        {
            // Equality is delegated entirely to DalItemHelper.
            return DalItemHelper.Equals(this, obj);
        }

        public Client Clone()
        {
            // Copies only the key, addresses, type and position; the new object has RegisterEdit
            // off, so these assignments are not tracked and the copy starts with no pending
            // update.
            return new Client
            {
                Id = Id,
                MacAddress = MacAddress,
                IpAddress = IpAddress,
                ClientType = ClientType,
                PosX = PosX,
                PosY = PosY,
            };
        }

        public DalItemControl GetDetailsControl()
        {
            // Returns a new, default DalItemControl that is not bound to this instance.
            return new DalItemControl();
        }

        #endregion

        #region  Fields mapping properties 

        /// <summary>
        /// Looks up the PropertyInfo by name on every access; the string must match the property
        /// name, because this object is what ends up in the change list passed to Update.
        /// </summary>
        public static PropertyInfo IdProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "Id"); } }
		/// <summary>
		/// The key column; 32 is the same length the setter uses when it trims the value for
		/// comparison.
		/// </summary>
		[DBField("ID", "String", false, 32)]
		public string Id
		{
			get
			{
				return mId;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 32)
                        fValue = fValue.Substring(0, 32);
                // Records the change only when tracking is on and the value actually differs.
                if (mId != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(IdProp);
				}
				mId = value;
			}
		}
		public static PropertyInfo MacAddressProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "MacAddress"); } }
		[DBField("MAC_ADDRESS", "String", true, 30)]
		public string MacAddress
		{
			get
			{
				return mMacAddress;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 30)
                        fValue = fValue.Substring(0, 30);
                if (mMacAddress != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(MacAddressProp);
				}
				mMacAddress = value;
			}
		}
		public static PropertyInfo IpAddressProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "IpAddress"); } }
		[DBField("IP_ADDRESS", "String", true, 30)]
		public string IpAddress
		{
			get
			{
				return mIpAddress;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 30)
                        fValue = fValue.Substring(0, 30);
                if (mIpAddress != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(IpAddressProp);
				}
				mIpAddress = value;
			}
		}
		public static PropertyInfo ClientTypeProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "ClientType"); } }
		[DBField("CLIENT_TYPE", "Int32", true)]
		public int ClientType
        {
			get
			{
				return mClientType;
			}
			set
			{
				// Value types compare directly, with no trimming step.
				if (mClientType != value && _registeredit)
                {
					_edit = true;
					AddPropertyUpdate(ClientTypeProp);
				}
				mClientType = value;
			}
		}
		public static PropertyInfo PosXProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "PosX"); } }
		[DBField("POS_X", "Double", true)]
		public double PosX
		{
			get
			{
				return mPosX;
			}
			set
			{
				// Doubles are compared with !=, so any bitwise-different value, however small the
				// difference, counts as a change.
				if (mPosX != value && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(PosXProp);
				}
				mPosX = value;
			}
		}
		public static PropertyInfo PosYProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "PosY"); } }
		[DBField("POS_Y", "Double", true)]
		public double PosY
		{
			get
			{
				return mPosY;
			}
			set
			{
				if (mPosY != value && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(PosYProp);
				}
				mPosY = value;
			}
		}
		public static PropertyInfo DeviceNameProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "DeviceName"); } }
		[DBField("DEVICE_NAME", "String", true, 50)]
		public string DeviceName
		{
			get
			{
				return mDeviceName;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 50)
                        fValue = fValue.Substring(0, 50);
                if (mDeviceName != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(DeviceNameProp);
				}
				mDeviceName = value;
			}
		}
		public static PropertyInfo LastLoginDateProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "LastLoginDate"); } }
		[DBField("LAST_LOGIN", "DateTime", true)]
		public DateTime  LastLoginDate
		{
			get
			{
				return mLastLoginDate;
			}
			set
			{
				// The DateTime comparison covers the full tick value, including the time of day.
				if (mLastLoginDate != value && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(LastLoginDateProp);
				}
				mLastLoginDate = value;
			}
		}
		public static PropertyInfo SoftwareVersionProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "SoftwareVersion"); } }
		[DBField("SW_VERSION", "String", true, 20)]
		public string SoftwareVersion
		{
			get
			{
				return mSoftwareVersion;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 20)
                        fValue = fValue.Substring(0, 20);
                if (mSoftwareVersion != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(SoftwareVersionProp);
				}
				mSoftwareVersion = value;
			}
		}
		public static PropertyInfo UpdaterEnabledProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "UpdaterEnabled"); } }
		[DBField("UPD_ABILITA", "Boolean", true)]
		public bool UpdaterEnabled
		{
			get
			{
				return mUpdaterEnabled;
			}
			set
			{
				// Toggling this changes which rules IsValidEntity applies on the next Save.
				if (mUpdaterEnabled != value && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(UpdaterEnabledProp);
				}
				mUpdaterEnabled = value;
			}
		}
		public static PropertyInfo UpdaterTimerProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "UpdaterTimer"); } }
		[DBField("UPD_TIMERMIN", "Int32", true)]
		public int UpdaterTimer
		{
			get
			{
				return mUpdaterTimer;
			}
			set
			{
				// IsValidEntity rejects zero or negative values here when the updater is enabled.
				if (mUpdaterTimer != value && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(UpdaterTimerProp);
				}
				mUpdaterTimer = value;
			}
		}
		public static PropertyInfo LanServerProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "LanServer"); } }
		[DBField("UPD_LANSERVER", "String", true, 255)]
		public string LanServer
		{
			get
			{
				return mLanServer;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 255)
                        fValue = fValue.Substring(0, 255);
                // LanServerPath writes through this setter, so paths set there are tracked under
                // this column.
                if (mLanServer != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(LanServerProp);
				}
				mLanServer = value;
			}
		}
		public static PropertyInfo FtpServerUrlProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "FtpServerUrl"); } }
		[DBField("UPD_FTPSERVER", "String", true, 255)]
		public string FtpServerUrl
		{
			get
			{
				return mFtpServerUrl;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 255)
                        fValue = fValue.Substring(0, 255);
                if (mFtpServerUrl != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(FtpServerUrlProp);
				}
				mFtpServerUrl = value;
			}
		}
		public static PropertyInfo FtpUserProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "FtpUser"); } }
		[DBField("UPD_FTPUSER", "String", true, 20)]
		public string FtpUser
		{
			get
			{
				return mFtpUser;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 20)
                        fValue = fValue.Substring(0, 20);
                // Receives the encoded text when written through FtpUserSecurity.
                if (mFtpUser != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(FtpUserProp);
				}
				mFtpUser = value;
			}
		}
		public static PropertyInfo FtpPasswordProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "FtpPassword"); } }
		[DBField("UPD_FTPPSW", "String", true, 20)]
		public string FtpPassword
		{
			get
			{
				return mFtpPassword;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 20)
                        fValue = fValue.Substring(0, 20);
                // Receives the encoded text when written through FtpPasswordSecurity.
                if (mFtpPassword != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(FtpPasswordProp);
				}
				mFtpPassword = value;
			}
		}

        public static PropertyInfo FtpUseDefaultProxyProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "FtpUseDefaultProxy"); } }
        [DBField("UPD_FTPDEFAULTPROXY", "Boolean", true)]
        public bool FtpUseDefaultProxy
        {
            get
            {
                return mFtpUseDefaultProxy;
            }
            set
            {
                // Same tracking pattern as the other boolean flags.
                if (mFtpUseDefaultProxy != value && _registeredit)
                {
                    _edit = true;
                    AddPropertyUpdate(FtpUseDefaultProxyProp);
                }
                mFtpUseDefaultProxy = value;
            }
        }

        public static PropertyInfo UpdaterExePathProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "UpdaterExePath"); } }
		[DBField("UPD_EXEPATH", "String", true, 255)]
		public string UpdaterExePath
		{
			get
			{
				return mUpdaterExePath;
			}
			set
			{
                string fValue = value;
                if (fValue != null)
                    if (fValue.Length > 255)
                        fValue = fValue.Substring(0, 255);
                if (mUpdaterExePath != fValue && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(UpdaterExePathProp);
				}
				mUpdaterExePath = value;
			}
		}
		public static PropertyInfo LastCheckUpdateProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "LastCheckUpdate"); } }
		[DBField("UPD_LASTCHECK", "DateTime", true)]
		public DateTime  LastCheckUpdate
		{
			get
			{
				return mLastCheckUpdate;
			}
			set
			{
				// Like LastLoginDate, any difference in ticks marks the column for update.
				if (mLastCheckUpdate != value && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(LastCheckUpdateProp);
				}
				mLastCheckUpdate = value;
			}
		}
		public static PropertyInfo UpdaterCheckOnAppStartProp { get { return MapperHelper.GetPropertyInfo(typeof(Client), "UpdaterCheckOnAppStart"); } }
		[DBField("UPD_CHECKONAPPSTART", "Boolean", true)]
		public bool UpdaterCheckOnAppStart
		{
			get
			{
				return mUpdaterCheckOnAppStart;
			}
			set
			{
				// The last mapped column; every setter in this region follows the same check,
				// record and store order.
				if (mUpdaterCheckOnAppStart != value && _registeredit)
				{
					_edit = true;
					AddPropertyUpdate(UpdaterCheckOnAppStartProp);
				}
				mUpdaterCheckOnAppStart = value;
			}
		}
		

		#endregion

	}

}
