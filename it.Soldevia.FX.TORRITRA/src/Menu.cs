using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Utils;

namespace it.Soldevia.FX.TORRITRA
{
	/// <summary>
	/// Maps to table TORRITRA_MENU, keyed on ID. Changes are recorded only while RegisterEdit is
	/// true. Save inserts when Id is null; otherwise it updates only the recorded properties, then
	/// saves the children.
	/// </summary>
	[DBTable("TORRITRA_MENU", "ID")]
	public class Menu : IDalItem
	{
		#region PropertyInfoMembers
		/// <summary>
		/// Each getter looks up the PropertyInfo by name on every access, so these strings must
		/// match the property names exactly.
		/// </summary>
		public static PropertyInfo IdProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(Menu), "Id");
			}
		}
		public static PropertyInfo IdParentProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(Menu), "IdParent");
			}
		}
		public static PropertyInfo TitleProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(Menu), "Title");
			}
		}
		public static PropertyInfo DescriptionProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(Menu), "Description");
			}
		}
		public static PropertyInfo DisplayOrderProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(Menu), "DisplayOrder");
			}
		}
		public static PropertyInfo IdIconProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(Menu), "IdIcon");
			}
		}
		public static PropertyInfo DllNameProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(Menu), "DllName");
			}
		}
		public static PropertyInfo FunctionNameProp
		{
			get
			{
				return MapperHelper.GetPropertyInfo(typeof(Menu), "FunctionName");
			}
		}
		#endregion
		#region Membri della classe
		// Membri della entità
		private string mId;
		private string mIdParent;
		private string mTitle;
		private string mDescription;
		private int mDisplayOrder;
		private string mIdIcon;
		private Icons mIcons;
		private string mDllName;
		private string mFunctionName;
		// Membri da non serializzare, tag
		private object mTag;
		// Membri da non serializzare, auth
		private bool mAuth;
		// Membri da non serializzare, Eventuali eliminazioni di voci child
		private List<Menu> mChildsMenu = new List<Menu>();
		private List<Menu> mChildsMenuDelete;

		// Membri di stato
		bool _edit = false;
		bool _registeredit = false;
		// Collezione cachettata delle proprietà e funzioni -rapide-
		List<PropertyInfo> _editProperties;
		#endregion

		#region Properties
		/// <summary>
		/// Id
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
				if (value != null)
					if (value.Length > 32) value = value.Substring(0, 32);
				// The value is compared after truncation, so a change is recorded only if the
				// truncated value differs. Nothing is recorded while RegisterEdit is false, for
				// example while an entry is being filled in.
				if (mId != value)
				{
					if (_registeredit) { _edit = true; AddPropertyUpdate(IdProp); }
				}
				mId = value;
			}
		}
		/// <summary>
		/// ID del Padre
		/// </summary>
		[DBField("ID_PARENT", "String", true, 32)]
		public string IdParent
		{
			get
			{
				return mIdParent;
			}
			set
			{
				if (value != null)
					if (value.Length > 32) value = value.Substring(0, 32);
				if (mIdParent != value)
				{
					if (_registeredit) { _edit = true; AddPropertyUpdate(IdParentProp); }
				}
				mIdParent = value;
			}
		}
		/// <summary>
		/// Titolo
		/// </summary>
		[DBField("TITLE", "String", true, 250)]
		public string Title
		{
			get
			{
				return mTitle;
			}
			set
			{
				if (value != null)
					if (value.Length > 250) value = value.Substring(0, 250);
				if (mTitle != value)
				{
					if (_registeredit) { _edit = true; AddPropertyUpdate(TitleProp); }
				}
				mTitle = value;
			}
		}
		/// <summary>
		/// Descrizione
		/// </summary>
		[DBField("DESCRIPTION", "String", true, 2000)]
		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				if (value != null)
					if (value.Length > 536870910) value = value.Substring(0, 536870910);
				if (mDescription != value)
				{
					if (_registeredit) { _edit = true; AddPropertyUpdate(DescriptionProp); }
				}
				mDescription = value;
			}
		}
		/// <summary>
		/// Ordine di visualizzazione
		/// </summary>
		[DBField("DISPLAY_ORDER", "Int32", true)]
		public int DisplayOrder
		{
			get
			{
				return mDisplayOrder;
			}
			set
			{
				// DisplayOrder records its changes under the same rules as the string properties.
				if (mDisplayOrder != value)
				{
					if (_registeredit) { _edit = true; AddPropertyUpdate(DisplayOrderProp); }
				}
				mDisplayOrder = value;
			}
		}
		/// <summary>
		/// Icona
		/// </summary>
		[DBField("ID_ICON", "String", true, 32)]
		public string IdIcon
		{
			get
			{
				return mIdIcon;
			}
			set
			{
				if (value != null)
					if (value.Length > 32) value = value.Substring(0, 32);
				if (mIdIcon != value)
				{
					if (_registeredit) { _edit = true; AddPropertyUpdate(IdIconProp); }
				}
				mIdIcon = value;
			}
		}
		/// <summary>
		/// DllName
		/// </summary>
		[DBField("DLL_NAME", "String", true, 255)]
		public string DllName
		{
			get
			{
				return mDllName;
			}
			set
			{
				if (value != null)
					if (value.Length > 255) value = value.Substring(0, 255);
				if (mDllName != value)
				{
					if (_registeredit) { _edit = true; AddPropertyUpdate(DllNameProp); }
				}
				mDllName = value;
			}
		}
		/// <summary>
		/// FunctionName
		/// </summary>
		[DBField("FUNCTION_NAME", "String", true, 255)]
		public string FunctionName
		{
			get
			{
				return mFunctionName;
			}
			set
			{
				if (value != null)
					if (value.Length > 255) value = value.Substring(0, 255);
				if (mFunctionName != value)
				{
					if (_registeredit) { _edit = true; AddPropertyUpdate(FunctionNameProp); }
				}
				mFunctionName = value;
			}
		}
		/// <summary>
		/// Tag
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public object Tag
		{
			get
			{
				return mTag;
			}
			set
			{
				mTag = value;
			}
		}
		/// <summary>
		/// Auth
		/// </summary>
		public bool Auth
		{
			get
			{
				return mAuth;
			}
			set
			{
				mAuth = value;
			}
		}
		/// <summary>
		/// IconImage
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Image IconImage
		{
			get
			{
				if (mIcons != null) return mIcons.ICON;
				return null;
			}
		}
		/// <summary>
		/// elementi Icons
		/// </summary>
		[DBFieldLink("ID_ICON", "TORRITRA_ICONS", "ID")]
		public Icons Icons
		{
			get
			{
				return mIcons;
			}
			set
			{
				// Setting Icons goes through the IdIcon setter, so the change is recorded as an
				// IdIcon edit. Null clears IdIcon.
				mIcons = value;
				if (mIcons == null) IdIcon = null;
				else IdIcon = mIcons.Id;
			}
		}
		/// <summary>
		/// Lista di Item figli
		/// </summary>
		[DBFieldLink("ID", "TORRITRA_MENU", "ID_PARENT")]
		public List<Menu> ChildsMenu
		{
			get
			{
				return mChildsMenu;
			}
			set
			{
				mChildsMenu = value;
				// The list passed in is sorted in place, so the caller's list is reordered too.
				mChildsMenu.Sort(DisplayOrderComparison);
			}
		}
		#endregion

		public Menu()
		{
		}

		#region Metodi
		/// <summary>
		/// Aggiunge un item figlio
		/// </summary>
		/// <param name="item">item da aggiungere</param>
		public void AddMenu(Menu item)
		{
			if (mChildsMenu == null) mChildsMenu = new List<Menu>();
			// The child takes this entry's current Id, which is null if this entry has no Id yet.
			// Save calls AssignListId later to set the children's IdParent again.
			item.IdParent = this.Id;
			// A DisplayOrder of 0 means unset, and the child goes after the existing ones. For
			// example, with 2 children already present it gets 2.
			if (item.DisplayOrder == 0) item.DisplayOrder = mChildsMenu.Count;
			mChildsMenu.Add(item);
			// List.Sort is not stable, so children with equal DisplayOrder may change their
			// relative order.
			mChildsMenu.Sort(DisplayOrderComparison);
		}
		/// <summary>
		///  Elimina l'oggetto figlio passato come parametro
		/// </summary>
		/// <param name="item"></param>
		public void DeleteMenu(Menu item)
		{
			if (mChildsMenu == null) return;
			if (mChildsMenu.Count == 0) return;
			// If the item is not in the list, IndexOf returns -1. The indexer then throws inside
			// the other overload, the exception is caught there, and nothing changes.
			DeleteMenu(mChildsMenu.IndexOf(item));
		}
		/// <summary>
		/// Elimina l'oggetto figlio posto all'indice n
		/// </summary>
		/// <param name="index"></param>
		public void DeleteMenu(int index)
		{
			if (mChildsMenu == null) return;
			if (mChildsMenu.Count == 0) return;
			try
			{
				if (mChildsMenuDelete == null) mChildsMenuDelete = new List<Menu>();

				// Only a child with an IdParent is queued for deletion from the database. A child
				// with a null IdParent is only removed from the list.
				if (mChildsMenu[index].IdParent != null)
				{
					// Contains compares references, because Menu does not override Equals. This
					// keeps an instance from being queued twice.
					if (!mChildsMenuDelete.Contains(mChildsMenu[index])) mChildsMenuDelete.Add(mChildsMenu[index]);
				}
				// An index out of range throws before any removal. The exception is swallowed and
				// the list stays unchanged.
				mChildsMenu.RemoveAt(index);
				mChildsMenu.Sort(DisplayOrderComparison);
			}
			catch { }
		}
		public void CreateSingolLinkClass(IDataProvider dp)
		{
		}
		/// <summary>
		/// Assegna ad ogni oggetto ChildsMenu i valori di questa classe
		/// </summary>
		public void AssignListId()
		{
			foreach (Menu item in mChildsMenu) item.IdParent = this.Id;
		}
		/// <summary>
		/// Salva anche ogni oggetto appartenente alla lista ChildsMenu
		/// </summary>
		/// <param name="dp"></param>
		public void SaveList(IDataProvider dp)
		{
			// Each child's Save calls SaveList again, so the whole subtree is saved.
			if (mChildsMenu != null)
			{
				foreach (Menu item in mChildsMenu)
				{
					item.Save(dp);
				}
			}
			// Queued removals are deleted after the current children are saved. The queue is then
			// cleared, so a second save does not delete them again.
			if (mChildsMenuDelete != null)
			{
				foreach (Menu item in mChildsMenuDelete)
				{
					item.Delete(dp);
				}
				mChildsMenuDelete = null;
			}
		}
		/// <summary>
		/// Delete anche ogni oggetto appartenente alla lista ChildsMenu
		/// </summary>
		/// <param name="dp"></param>
		public void DeleteList(IDataProvider dp)
		{
			// Each child's Delete calls DeleteList again, so the whole subtree is deleted,
			// including removals still queued.
			if (mChildsMenu != null)
			{
				foreach (Menu item in mChildsMenu)
				{
					item.Delete(dp);
				}
			}
			if (mChildsMenuDelete != null)
			{
				foreach (Menu item in mChildsMenuDelete)
				{
					item.Delete(dp);
				}
				mChildsMenuDelete = null;
			}
		}
		#endregion

		#region Metodi interfaccia IDalItem

		#region Metodi specifici di presentazione 
		/// <summary>
		/// Image che rappresenta la specifica classe
		/// </summary>
		public System.Drawing.Image ClassImage
		{
			get
			{
                // An entry with no parent is shown with the module image; all others use the menu
                // item image.
                if (IdParent == null) return global::it.Soldevia.FX.TORRITRA.Properties.Resources.Module32;
                return global::it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_32;
			}
		}
		/// <summary>
		/// Descrizione di presentazione della classe
		/// </summary>
		public string ClassDescription { get { return "Voce di Menu"; } }
		/// <summary>
		/// Descrizione di presentazione dell'entità
		/// </summary>
		public string LabelEntity
		{
			get
			{
				return Title;
			}
		}

		/// <summary>
		/// effettua la traduzione della entità in un HTML
		/// </summary>
		public string DetailsHTML
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Ritorna il Control dettaglio associato a questa entità
		/// </summary>
		/// <returns></returns>
		public DalItemControl GetDetailsControl()
		{
			DalItemControl ctrl;
			return (ctrl = new DalItemControl());
		}
		#endregion 

		#region Membri da door di interfaccia
		/// <summary>
		/// Abilita/Disabilita la modifica dell'entità
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool EditEntity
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
		/// Get o Set of RegisterEdit. Attiva la registrazione delle proprietà che sono state cambiate
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool RegisterEdit
		{
			get { return _registeredit; }
			set { _registeredit = value; }
		}
		/// <summary>
		/// Aggiunge la PropertyInfo alla collezione delle proprietà cambiate 
		/// </summary>
		/// <param name="prop"></param>
		private void AddPropertyUpdate(PropertyInfo prop)
		{
			// The list is created on the first change. Each property appears in it at most once.
			if (_editProperties == null) _editProperties = new List<PropertyInfo>();
			if (!_editProperties.Contains(prop)) _editProperties.Add(prop);
		}
		#endregion 

		#region Membri operativi sull'interfaccia
		/// <summary>
		/// Ritorna se l'entità sta negli standard minimi per il salvataggio. Nel caso specifico ritorna sempre true.
		/// </summary>
		/// <returns></returns>
		public bool IsValidEntity()
		{
			return true;
		}
		/// <summary>
		/// Salva l'entità nel database del Main.IDP
		/// </summary>
		public void Save()
		{
			Save(Main.IDP);
		}
		/// <summary>
		/// Salva l'entità nel DataProvider passato come parametro
		/// </summary>
		/// <param name="dp"></param>
		public void Save(IDataProvider dp)
		{
			if (!IsValidEntity()) return;
			CreateSingolLinkClass(dp);
			// A null Id means the entry is new. An existing entry is written only if _edit is set,
			// and only with the recorded properties.
			if (this.mId == null)
			{
				dp.Create<Menu>(this);
			}
			else
			{
				if (_edit) { dp.Update<Menu>(_editProperties, this); }
			}
			// This runs after Create or Update, so the children get this entry's Id as it stands
			// after the write.
			AssignListId();
			SaveList(dp);
		}
		/// <summary>
		/// Elimina l'oggetto dalla base dati sulla BaseDati del Main.IDP
		/// </summary>
		public void Delete()
		{
			Delete(Main.IDP);
		}
		/// <summary>
		/// Elimina l'oggetto dalla base dati
		/// </summary>
		/// <param name="dp"></param>
		public void Delete(IDataProvider dp)
		{
			// This entry is deleted before its children and queued removals.
			dp.Delete<Menu>(this);
			DeleteList(dp);
		}
		#endregion

		/// <summary>
		/// Converte in html tutti i proprerty presenti
		/// </summary>
		/// <returns></returns>
		public string ToHtml()
		{
			string html = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
			string tbStyle = "style=\"vertical-align:middle; text-align:left; width:400px\"";
			string tbStyle2 = "style=\"height:30px\"";
			html += "<tr " + tbStyle2 + "><td width=130px>Id</td><td " + tbStyle + " ><b>" + Id + "</b></td></tr>";
			html += "<tr " + tbStyle2 + "><td width=130px>IdParent</td><td " + tbStyle + " ><b>" + IdParent + "</b></td></tr>";
			html += "<tr " + tbStyle2 + "><td width=130px>Title</td><td " + tbStyle + " ><b>" + Title + "</b></td></tr>";
			html += "<tr " + tbStyle2 + "><td width=130px>Description</td><td " + tbStyle + " ><b>" + Description + "</b></td></tr>";
			html += "<tr " + tbStyle2 + "><td width=130px>DisplayOrder</td><td " + tbStyle + " ><b>" + DisplayOrder + "</b></td></tr>";
			html += "<tr " + tbStyle2 + "><td width=130px>IdIcon</td><td " + tbStyle + " ><b>" + IdIcon + "</b></td></tr>";
			html += "<tr " + tbStyle2 + "><td width=130px>DllName</td><td " + tbStyle + " ><b>" + DllName + "</b></td></tr>";
			html += "<tr " + tbStyle2 + "><td width=130px>FunctionName</td><td " + tbStyle + " ><b>" + FunctionName + "</b></td></tr>";
			html += "</table>";
			return html;
		}
		/// <summary>
		/// Console print
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "DA IMPLEMENTARE";
		}
		#endregion

		#region metodi da IDal Item
		/// <summary>
		/// Ritorna true se i due oggetti sono uguali
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool EqualsDalItem(IDalItem obj)
		{
			return DalItemHelper.Equals(this, obj);
		}
		/// <summary>
		/// Ritorna un istanza di un oggetto che rappresenta il clone di questa istanza.
		/// Attenzione il clone non è clonato in profondità
		/// </summary>
		/// <returns></returns>
		public Menu Clone()
		{
			// The new instance has RegisterEdit false, so these assignments record no changes.
			// Icons, ChildsMenu, Tag and Auth are not copied.
			return new Menu()
			{
				Id = this.Id,
				IdParent = this.IdParent,
				Title = this.Title,
				Description = this.Description,
				DisplayOrder = this.DisplayOrder,
				IdIcon = this.IdIcon,
				DllName = this.DllName,
				FunctionName = this.FunctionName,
			};
		}
		#endregion
		#region Implementazione comparer

		/// <summary>
		/// Sorts by DisplayOrder, ascending.
		/// </summary>
		public static Comparison<Menu> DisplayOrderComparison = new Comparison<Menu>
				(
					delegate(Menu m1, Menu m2)
					{
						return (m1.DisplayOrder.CompareTo(m2.DisplayOrder));
					}
				);
		/// <summary>
		/// Titles use string.CompareTo, which depends on the current culture. Null titles sort
		/// last, and two null titles fall back to DisplayOrder.
		/// </summary>
		public static Comparison<Menu> TitleComparison = new Comparison<Menu>
				(
					delegate(Menu m1, Menu m2)
					{
						if (m1.Title == null && m2.Title == null) return (m1.DisplayOrder.CompareTo(m2.DisplayOrder));
						if (m1.Title == null) return 1;
						if (m2.Title == null) return -1;
						return (m1.Title.CompareTo(m2.Title));
					}
				);

		#endregion
	}
}
