/*
 * Holds one log record mapped to database columns through attributes, with per-field change
 * tracking used for partial updates. Each string setter cuts its value to the column length. When
 * RegisterEdit is on and the value differs, the setter also raises the edit flag and records the
 * property's PropertyInfo, taken from the static *Prop getters. Save(IDataProvider) inserts the
 * record when Id is null and otherwise sends only the recorded properties to Update, so
 * RegisterEdit must be on before any change that should be saved. OperationType is a typed view
 * over the stored integer.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;

using System.Collections.Generic;
using it.Soldevia.FX.Attributes.DBAttribute;

namespace it.Soldevia.FX.DAL
{
	[DBTableAttribute("S2K_LOGS", "ID")]
	public class LogItem : IDalItem
	{
		#region private fields members

		private string mId;
		/// <summary>
		/// Set at construction, so a new record carries its creation time unless the value is
		/// overwritten.
		/// </summary>
		private DateTime mDate = DateTime.Now;
		private string mUserName;
		private int mOperationTypeInt;
		private LoggerOperationType mOperationType;
		private string mClassAssemblyName;
		private string mClassName;
		private string mClassDescription;
		private string mClassID;
		private string mClassLabel;
		private string mMessage;
		#endregion
		#region private properties members

		/// <summary>
		/// Raised by any tracked change or set directly through EditEntity.
		/// </summary>
		private bool _edit;
		/// <summary>
		/// Created on the first tracked change and holds each changed property once.
		/// </summary>
		private List<PropertyInfo> _editProperties;
		#endregion

		/// <summary>
		/// Off by default, so values assigned while loading or building a record are not tracked as
		/// edits.
		/// </summary>
		bool _registeredit = false;

		public LogItem()
		{
		}



		#region public enum members

		#endregion

		#region public static fields members

		#endregion

		#region public static properties members

		/// <summary>
		/// Each getter looks its property up by name through MapperHelper, so the name string must
		/// follow the property if it is renamed.
		/// </summary>
		public static PropertyInfo IdProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "Id");
			}
		}

		public static PropertyInfo DateProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "Date");
			}
		}

		public static PropertyInfo UserNameProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "UserName");
			}
		}

		public static PropertyInfo OperationTypeIntProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "OperationTypeInt");
			}
		}

		public static PropertyInfo ClassAssemblyNameProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "ClassAssemblyName");
			}
		}

		public static PropertyInfo ClassNameProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "ClassName");
			}
		}

		public static PropertyInfo ClassDescriptionProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "ClassDescription");
			}
		}

		public static PropertyInfo ClassIDProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "ClassID");
			}
		}

		public static PropertyInfo ClassLabelProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "ClassLabel");
			}
		}

		public static PropertyInfo MessageProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(LogItem), "Message");
			}
		}




		#endregion

		#region public properties members

		/// <summary>
		/// The column length 32 matches the cut in the setter, so the two must change together.
		/// </summary>
		[DBFieldAttribute("ID", "String", false, 32)]
		public string Id
		{
			get { return mId; }
			set
			{
				string backupValue = value;

				if (backupValue != null)
				{
					// Cuts the value to 32 characters, e.g. a 40-character value keeps its first
					// 32; null passes through unchanged.
					if (backupValue.Length > 32) backupValue = backupValue.Substring(0, 32);
				}

				// The comparison uses the cut value, so assigning a longer string whose first 32
				// characters equal the current Id does not count as an edit.
				if (mId != backupValue && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(IdProp);
				}


				mId = backupValue;
			}
		}

		[DBFieldAttribute("DATE_LOG", "DateTime", true)]
		public DateTime Date
		{
			get { return mDate; }
			set
			{
				// Not cut, but tracked the same way as the string fields.
				if (mDate != value && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(DateProp);
				}


				mDate = value;
			}
		}

		[DBFieldAttribute("USER_NAME", "String", false, 50)]
		public string UserName
		{
			get { return mUserName; }
			set
			{

				string backupValue = value;

				if (backupValue != null)
				{
					if (backupValue.Length > 50) backupValue = backupValue.Substring(0, 50);
				}

				if (mUserName != backupValue && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(UserNameProp);
				}


				mUserName = backupValue;
			}
		}

		[DBFieldAttribute("OPERATION_TYPE", "int", true)]
		public int OperationTypeInt
		{
			get { return mOperationTypeInt; }
			set
			{
				if (mOperationTypeInt != value && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(OperationTypeIntProp);
				}


				mOperationTypeInt = value;
			}
		}

		public LoggerOperationType OperationType
		{
			get
			{
				// Derives the enum from the stored integer on first read, e.g. after loading
				// OperationTypeInt = 3 the getter casts 3 to LoggerOperationType and keeps it; a
				// value of 0 or less leaves the current value in place.
				if (mOperationType == LoggerOperationType.None && mOperationTypeInt > 0)
				{
					mOperationType = (LoggerOperationType)mOperationTypeInt;
				}

				return mOperationType;
			}
			set
			{
				mOperationType = value;
				// Going through OperationTypeInt makes the change tracked and keeps the persisted
				// integer in step with the enum.
				this.OperationTypeInt = (int)value;
			}
		}

		[DBFieldAttribute("CLASS_ASSEMBLY", "String", false, 250)]
		public string ClassAssemblyName
		{
			get { return mClassAssemblyName; }
			set
			{

				string backupValue = value;

				if (backupValue != null)
				{
					if (backupValue.Length > 250) backupValue = backupValue.Substring(0, 250);
				}

				if (mClassAssemblyName != backupValue && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(ClassAssemblyNameProp);
				}


				mClassAssemblyName = backupValue;
			}
		}

		[DBFieldAttribute("CLASS_NAME", "String", false, 50)]
		public string ClassName
		{
			get { return mClassName; }
			set
			{

				string backupValue = value;

				if (backupValue != null)
				{
					if (backupValue.Length > 50) backupValue = backupValue.Substring(0, 50);
				}

				if (mClassName != backupValue && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(ClassNameProp);
				}


				mClassName = backupValue;
			}
		}

		[DBFieldAttribute("CLASS_DESCRIPTION", "String", false, 250)]
		public string ClassDescription
		{
			get { return mClassDescription; }
			set
			{

				string backupValue = value;

				if (backupValue != null)
				{
					if (backupValue.Length > 250) backupValue = backupValue.Substring(0, 250);
				}

				if (mClassDescription != backupValue && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(ClassDescriptionProp);
				}


				mClassDescription = backupValue;
			}
		}

		[DBFieldAttribute("CLASS_ID", "String", false, 50)]
		public string ClassID
		{
			get { return mClassID; }
			set
			{

				string backupValue = value;

				if (backupValue != null)
				{
					if (backupValue.Length > 50) backupValue = backupValue.Substring(0, 50);
				}

				if (mClassID != backupValue && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(ClassIDProp);
				}


				mClassID = backupValue;
			}
		}

		[DBFieldAttribute("CLASS_LABEL", "String", false, 250)]
		public string ClassLabel
		{
			get { return mClassLabel; }
			set
			{

				string backupValue = value;

				if (backupValue != null)
				{
					if (backupValue.Length > 250) backupValue = backupValue.Substring(0, 250);
				}

				if (mClassLabel != backupValue && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(ClassLabelProp);
				}


				mClassLabel = backupValue;
			}
		}

		[DBFieldAttribute("MESSAGE", "String", false, 3000)]
		public string Message
		{
			get { return mMessage; }
			set
			{

				string backupValue = value;

				if (backupValue != null)
				{
					// Message holds up to 3000 characters, and longer text is cut at that point.
					if (backupValue.Length > 3000) backupValue = backupValue.Substring(0, 3000);
				}

				if (mMessage != backupValue && _registeredit)
				{
					this._edit = true;
					AddPropertyUpdate(MessageProp);
				}


				mMessage = backupValue;
			}
		}

		public string OperationDescription
		{
			get
			{
				// Operation types not listed below, including None, give an empty string.
				string ret = "";

				switch (OperationType)
				{
					case LoggerOperationType.Connection:
						ret = "Connessione al DB";
						break;
					case LoggerOperationType.Disconnect:
						ret = "Disconnessione dal DB";
						break;
					case LoggerOperationType.Error:
						ret = "Errore";
						break;
					case LoggerOperationType.CreateDalItem:
						ret = "Inserimento";
						break;
					case LoggerOperationType.UpdateDalItem:
						ret = "Aggiornamento";
						break;
					case LoggerOperationType.DeleteDalItem:
						ret = "Cancellazione";
						break;
					case LoggerOperationType.StartProcedere:
						ret = "Inizio procedura";
						break;
					case LoggerOperationType.EndProcedure:
						ret = "Fine procedura";
						break;
					case LoggerOperationType.Info:
						ret = "Informazioni";
						break;
					case LoggerOperationType.ApplicationStart:
						ret = "Avvio applicazione";
						break;
					case LoggerOperationType.ApplicationStop:
						ret = "Uscita dall'applicazione";
						break;
					default:
						break;
				}

				return ret;
			}
		}
		#endregion

		#region public methodos members

		#endregion

		#region private methodos members
		/// <summary>
		/// Adds each property at most once, so repeated edits to one field still send that field to
		/// Update once.
		/// </summary>
		private void AddPropertyUpdate(PropertyInfo prop)
		{
			if (_editProperties == null) _editProperties = new List<PropertyInfo>();

			if (!_editProperties.Contains(prop))
				_editProperties.Add(prop);

		}


		#endregion

		#region public static methodos members

		#endregion
		#region IDalItem Members

		public bool IsValidEntity()
		{
			// Every LogItem counts as valid, so Save(IDataProvider) never stops at this check.
			return true;
		}

		public bool EditEntity
		{
			get { return _edit; }
			set
			{
				this._edit = value;
			}
		}

		public bool RegisterEdit
		{
			get { return _registeredit; }
			set { _registeredit = value; }
		}


		public Image ClassImage { get { return null; } }


		/// <summary>
		/// Uses the operation description text as the display label.
		/// </summary>
		public string LabelEntity { get { return this.OperationDescription; } }

		public string DetailsHTML { get { return null; } }


		public void Save()
		{
		}
		public void Save(IDataProvider dp)
		{
			if (!this.IsValidEntity()) return;

			// A null Id marks a record that is not yet stored, and such a record is inserted
			// whole. Otherwise only tracked changes are written, and nothing is written when no
			// edit was recorded.
			if (mId == null)
			{
				dp.Create<LogItem>(this);
			}
			else
			{
				if (this._edit)
				{
					// _editProperties lists only the fields changed while RegisterEdit was on.
					dp.Update<LogItem>(_editProperties, this);
				}
			}
		}
		public void Delete()
		{
		}
		public void Delete(IDataProvider dp)
		{
			// Hands the record to the provider with no validity or Id check.
			dp.Delete<LogItem>(this);
		}

		public string ToHtml()
		{
			return null;
		}

		#endregion

		#region IDalItem Members


		public bool EqualsDalItem(IDalItem obj)
		{
			// Equality is decided by DalItemHelper.
			return DalItemHelper.Equals(this, obj);
		}

		#endregion
	}
}
