/*
 * Keeps a process-wide map from an item class's full type name to the control type used for it,
 * and builds a new control instance on request. Registration accepts only DalItemControl or a
 * subclass of it. Lookups fall back to a plain DalItemControl when no usable registration exists.
 * Also declares the item contract and the enums for messages, cascade depth and aggregates.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace it.Soldevia.FX.DAL
{
	public static class ControlDalItemFactory
	{
		/// <summary>
		/// Key is a type's FullName and value is the control Type to instantiate; a later
		/// registration for the same key replaces the earlier one.
		/// </summary>
		static Dictionary<string, Type> _control = new Dictionary<string, Type>();

		static Dictionary<string, IDataProvider> _idps = new Dictionary<string,IDataProvider>();

		public static void RegisterControl<T>(Type controlType) where T : class
		{
			RegisterControl(typeof(T).FullName, controlType);
		}

		public static void RegisterControl(string classname, Type controlType)
		{
			if (String.IsNullOrEmpty(classname)) return;

			bool isValid = false;

			if (controlType == typeof(DalItemControl))
				isValid = true;
			else
			{
				// Walks up the base-type chain until DalItemControl is found or the root is
				// passed; e.g. a control deriving from a subclass of DalItemControl is matched two
				// steps up.
				Type currType = controlType.BaseType;
				while (isValid == false)
				{
					if (currType == null) break;

					if (currType == typeof(DalItemControl))
						isValid = true;
					else
						currType = currType.BaseType;
				}
			}

			// Types not derived from DalItemControl are dropped without any error.
			if (!isValid) return;

			if (_control.ContainsKey(classname))
			{
				_control[classname] = controlType;
				return;
			}

			_control.Add(classname, controlType);
		}

		public static DalItemControl GetRegisterControl(Type itemType)
		{
			return GetRegisterControl(itemType.FullName);
		}

		public static DalItemControl GetRegisterControl<T>() where T : class
		{
			return GetRegisterControl(typeof(T).FullName);
		}

		public static DalItemControl GetRegisterControl(string classname)
		{
			// Empty names, unregistered names and types whose creation throws all yield a default
			// DalItemControl, so callers never receive null.
			if (String.IsNullOrEmpty(classname)) return new DalItemControl();

			if (_control.ContainsKey(classname))
			{
				try
				{
					// Requires a public parameterless constructor and builds a fresh instance on
					// every call.
					DalItemControl dic = (DalItemControl)Activator.CreateInstance(_control[classname]);
					return dic;
				}
				catch { }
			}


			return new DalItemControl();

		}
	}

	public interface IDalItem
	{
		bool IsValidEntity();

		[XmlIgnore]
		bool EditEntity
		{ get; set; }

		[XmlIgnore]
		bool RegisterEdit
		{ get; set; }

		System.Drawing.Image ClassImage { get; }

		string ClassDescription { get; }

		string LabelEntity { get; }

		string DetailsHTML { get; }


		void Save();
		void Save(IDataProvider dp);
		void Delete();
		void Delete(IDataProvider dp);

		string ToHtml();

		bool EqualsDalItem(IDalItem obj);
	}

	#region DALEnum

	public enum EntityMessagesType
	{ 
		Neutral,
		Blocking,
		Question
	}

	public enum EntityMessageType
	{
		General,
		Info,
		Alert,
		Error,
		Question,
		/// <summary>
		/// Aliases share values with the primary members, e.g. WarningMessage and Warning both
		/// equal Alert (2), so they compare equal.
		/// </summary>
		ErrorMessage = Error, BlockingMessage = Error, WarningMessage = Alert, Warning = Alert
	}

	public enum CascadeType
	{
		Nothing,
		OneLevel,
		TwoLevel,
		ThreeLevel,
		FourLevel,
		AllLevel,
		/// <summary>
		/// Aliases reuse the level values: None, OnlyMe and the rest on this line equal Nothing
		/// (0), Auto equals OneLevel (1) and All equals AllLevel (5).
		/// </summary>
		None = Nothing, OnlyMe = Nothing, NoLevel = Nothing, No = Nothing, Disabled = Nothing, DoNotLoad = Nothing,
		AllObjectWithNoRecursion = OneLevel, UseGlobalSetting = OneLevel, Auto = OneLevel,
		All = AllLevel, AllObjectAndList = AllLevel, Native = AllLevel, SaveBuffer = AllLevel
	}

	public enum AggregateFunctionType
	{
		/// <summary>
		/// CountValues is the same value as Count (2).
		/// </summary>
		Max, Min, Count, Sum, CountValues = Count
	}

	#endregion

}
