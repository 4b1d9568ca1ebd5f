/*
 * Static entry module for the application. It holds the shared data provider, the main form, the
 * current user and cached dictionary lists, and offers lookup helpers that build filter and order
 * groups and pass them to that provider. IDP must be set before any lookup, because most methods
 * use it without a null check; GetMenu alone checks the field. LoginUser fills CurrentUser after a
 * login dialog, LoadDataSourceDictionary refills the static lists, and later calls such as
 * GetDictionaryValues, the chemical-element helpers and GetFattConv read those lists or query the
 * provider again. The registration methods bind data item types to the editing and search forms
 * that the factories open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;
using it.Soldevia.FX.TORRITRA.Common;
using it.Soldevia.FX.TORRITRA.Forms;
using it.Soldevia.FX.TORRITRA.GIS;

namespace it.Soldevia.FX.TORRITRA
{
	/// <summary>
	/// Every member is static, so all state here is shared across the whole process.
	/// </summary>
	public class Main : it.Soldevia.FX.DAL.MainModule
	{
		/// <summary>
		/// GetMdiClientRectangle reads this field through reflection, so the assigned form's
		/// runtime type decides what that method returns.
		/// </summary>
		public static Form MainForm;
		public static object GeoController;
		/// <summary>
		/// Backing field of IDP. Some methods read the field and others read the property, but both
		/// see the same value.
		/// </summary>
		private static IDataProvider idp;
		public static User CurrentUser;

		/// <summary>
		/// Finds a public method named GetMdiClientRectangle on the form's runtime type and invokes
		/// it. If MainForm is null, the method does not exist (metInfo is null and the call throws)
		/// or the invoked method throws, the empty catch drops through and Rectangle.Empty is
		/// returned.
		/// </summary>
		public static System.Drawing.Rectangle GetMdiClientRectangle()
		{
			if (MainForm != null)
			{
				try
				{
					MethodInfo metInfo = MainForm.GetType().GetMethod("GetMdiClientRectangle");
					return (System.Drawing.Rectangle)metInfo.Invoke(MainForm, null);
				}
				catch
				{
				}
			}
			return System.Drawing.Rectangle.Empty;
		}

		public static int DeltaX_MdiClientForm = 40;
		public static int DeltaY_MdiClientForm = 40;
		public static List<Version> GetVersionBLL()
		{
			return new List<Version>{new Version("1.0.0.1"),
										new Version("1.0.0.4"),
										new Version("1.0.0.5"),
										new Version("1.0.0.6"),
										new Version("1.0.0.7"),
										new Version("1.0.0.8"),
										new Version("1.0.0.9"),
										new Version("1.0.0.10"),
										new Version("1.0.0.11"),
										new Version("1.0.0.17"),
										new Version("1.0.0.18")
									};
		}

		public static void UpdateDBVersion(System.Reflection.Assembly assembly, Version checkVersion)
		{
		}


		public static IDataProvider IDP
		{
			get { return idp; }
			set { idp = value; }
		}


		#region Registrazione Classi
		public static bool OpenTaskResultsProvincia = false;

		/// <summary>
		/// These lists are static and shared. LoadDataSourceDictionary clears and refills them, and
		/// GetDictionaryValues finds them by their element type through reflection.
		/// </summary>
		public static List<Level> ListaLivelliWPS = new List<Level>();
		public static List<Common.UM> ListaUM = new List<Common.UM>();
		public static List<UMConv> ListaUMConv = new List<UMConv>();
		public static List<Common.ElementoChimico> ListaElementoChimico = new List<Common.ElementoChimico>();
		public static List<Common.CodiceTipoUm> ListaCodiceTipoUm = new List<Common.CodiceTipoUm>();

		/// <summary>
		/// Binds each data item type to the form class that FormDalItemFactory opens for it.
		/// MenuRoleADD and MenuUserADD later ask the same factory for Role and User forms.
		/// </summary>
		public static void RegisterFormDalItem()
		{
			FormDalItemFactory.RegisterForm<Connection>(typeof(FormConnection));
			FormDalItemFactory.RegisterForm<Level>(typeof(FormLevel));
			FormDalItemFactory.RegisterForm<Map>(typeof(FormMap));
			FormDalItemFactory.RegisterForm<Theme>(typeof(FormTheme));
			FormDalItemFactory.RegisterForm<Role>(typeof(FormRole));
			FormDalItemFactory.RegisterForm<Task>(typeof(FormTask));
			FormDalItemFactory.RegisterForm<User>(typeof(FormUser));
			FormDalItemFactory.RegisterForm<Menu>(typeof(FormMenuItem));
			FormDalItemFactory.RegisterForm<UMConv>(typeof(FormUmConversione));
			FormDalItemFactory.RegisterForm<Common.UM>(typeof(FormUm));
			FormDalItemFactory.RegisterForm<Photo>(typeof(FormPhoto));
			FormDalItemFactory.RegisterForm<Client>(typeof(FormClient));
		}
		/// <summary>
		/// Same pattern as above, but for the search-form factory; only UMConv and Client get a
		/// search form here.
		/// </summary>
		public static void RegisterFormSearch()
		{
			FormSearchDalItemFactory.RegisterForm<UMConv>(typeof(FormViewerConversioneUM));
			FormSearchDalItemFactory.RegisterForm<Client>(typeof(FormSearchClient));
		}
		public static void RegisterControlDalItem()
		{

		}
		public static void RegisterPopupInfoDalItem()
		{

		}
		public static void RegisterProcedure()
		{

		}
		public static void RegisterReport()
		{
		}

		#endregion

		/// <summary>
		/// Appends the results of seven separate queries to the same list, in this order: Menu,
		/// User, Role, Connection, Map, Theme, Level. Each query matches text with Contains on one
		/// property and sorts only within its own type. The list is not cleared, so anything
		/// already in it stays at the front.
		/// </summary>
		public static void GlobalSearch(IList lista, string text)
		{

			idp.ReadList<Menu>(lista, new FilterElement(Menu.DescriptionProp, FilterOperator.Contains, text, true), new OrderGroup(new OrderElement(Menu.DescriptionProp)), CascadeType.UseGlobalSetting, false);
			idp.ReadList<User>(lista, new FilterElement(User.UserNameProp, FilterOperator.Contains, text, true), new OrderGroup(new OrderElement(User.UserNameProp)), CascadeType.UseGlobalSetting, false);
			idp.ReadList<Role>(lista, new FilterElement(Role.DescriptionProp, FilterOperator.Contains, text, true), new OrderGroup(new OrderElement(Role.DescriptionProp)), CascadeType.UseGlobalSetting, false);
			idp.ReadList<Connection>(lista, new FilterElement(Connection.DescriptionProp, FilterOperator.Contains, text, true), new OrderGroup(new OrderElement(Connection.DescriptionProp)), CascadeType.UseGlobalSetting, false);
			idp.ReadList<Map>(lista, new FilterElement(Map.DescriptionProp, FilterOperator.Contains, text, true), new OrderGroup(new OrderElement(Map.DescriptionProp)), CascadeType.UseGlobalSetting, false);
			idp.ReadList<Theme>(lista, new FilterElement(Theme.DescriptionProp, FilterOperator.Contains, text, true), new OrderGroup(new OrderElement(Theme.DescriptionProp)), CascadeType.UseGlobalSetting, false);
			idp.ReadList<Level>(lista, new FilterElement(Level.LevelNameProp, FilterOperator.Contains, text, true), new OrderGroup(new OrderElement(Level.LevelNameProp)), CascadeType.UseGlobalSetting, false);
		}

		public static List<VersionBLL> FindAllVersionBLL()
		{
			List<VersionBLL> retList = new List<VersionBLL>();
			// Reads every VersionBLL row with the OnlyMe cascade, so no related objects are
			// loaded.
			idp.ReadList<VersionBLL>(retList, CascadeType.OnlyMe, true);
			return retList;
		}

		#region Ritorna gli oggetti principali

		/// <summary>
		/// The login dialog receives only the executable's file name, not its full path. A null
		/// result leaves CurrentUser unchanged and returns false.
		/// </summary>
		public static bool LoginUser()
		{
			FileInfo fi = new FileInfo(Application.ExecutablePath);
			User u = LoginTORRITRA.Show(fi.Name);
			if (u == null) return false;

			// The user is read again by Id with the AllObjectAndList cascade, so CurrentUser
			// carries more than the object the dialog returned.
			CurrentUser = IDP.Read<User>(u.Id, CascadeType.AllObjectAndList, true);
			return true;
		}
		public static User FindUser(string username)
		{
			// The user name is upper-cased before the Equal match, so "admin" is searched as
			// "ADMIN". A null username throws here.
			return IDP.Read<User>(new FilterElement(User.UserNameProp, FilterOperator.Equal, username.ToUpper(), true), CascadeType.OnlyMe, false);
		}
		/// <summary>
		/// Trova l'elenco degli Users
		/// </summary>
		public static void FindUsers(IList lista)
		{
			// An empty role id means no role filter, so this overload lists every user.
			FindUsers(lista, "");
		}
		/// <summary>
		/// Trova l'elenco degli Users
		/// </summary>
		/// <param name="idRole">Id del ruolo </param>
		public static void FindUsers(IList lista, string idRole)
		{
			// The filter is added only when idRole is given. The count test at the if below then
			// picks the overload without a filter, so an empty idRole returns all users sorted by
			// user name.
			FilterGroup condition = new FilterGroup();
			if (!string.IsNullOrEmpty(idRole)) condition.AddAND(new FilterElement(User.IdRoleProp, FilterOperator.Equal, idRole, true));
			OrderGroup overGroup = new OrderGroup();
			overGroup.Add(new OrderElement(User.UserNameProp, OrderType.Ascending));
			if (condition.Contitions.Count > 0)
				IDP.ReadList<User>(lista, condition, overGroup, CascadeType.OnlyMe, false);
			else
				IDP.ReadList<User>(lista, overGroup, CascadeType.OnlyMe, false);            
		}

		public static Role FindRole(string description)
		{
			// Uses the same upper-casing as FindUser, so the lookup depends on stored descriptions
			// being in upper case.
			return IDP.Read<Role>(new FilterElement(Role.DescriptionProp, FilterOperator.Equal, description.ToUpper(), true), CascadeType.OnlyMe, false);
		}
		public static it.Soldevia.FX.TORRITRA.GIS.Map FindMap(string description)
		{
			return IDP.Read<Map>(new FilterElement(Map.DescriptionProp, FilterOperator.Equal, description.ToUpper(), true), CascadeType.OnlyMe, false);
		}
		public static void FindMaps(IList lista, string description)
		{
			FilterGroup condition = new FilterGroup();
			// Unlike the Contains searches elsewhere, this is an exact, upper-cased match. An
			// empty description falls to the unfiltered branch and returns every map sorted by
			// description.
			if (!string.IsNullOrEmpty(description)) condition.AddAND(new FilterElement(Map.DescriptionProp, FilterOperator.Equal, description.ToUpper(), true));
			OrderGroup overGroup = new OrderGroup();
			overGroup.Add(new OrderElement(Map.DescriptionProp, OrderType.Ascending));
			if (condition.Contitions.Count > 0)
				IDP.ReadList<Map>(lista, condition, overGroup, CascadeType.OnlyMe, false);
			else
				IDP.ReadList<Map>(lista, overGroup, CascadeType.OnlyMe, false);
		}

		public static void FindThemes(IList lista, string idThemaRif)
		{
			// An empty id returns at once and leaves the list untouched; it does not return all
			// themes.
			if (string.IsNullOrEmpty(idThemaRif)) return;
			FilterGroup condition = new FilterGroup();
			condition.AddAND(new FilterElement(Theme.IdThemaRifProp, FilterOperator.Equal, idThemaRif, true));
			IDP.ReadList<Theme>(lista, condition, CascadeType.OnlyMe, false);
		}
		/// <summary>
		/// Both conditions are ANDed and neither value is upper-cased, so a level matches only when
		/// its name and its connection id both equal the arguments exactly.
		/// </summary>
		public static Level FindLevel(string levelname, string idconn)
		{
			FilterGroup condition = new FilterGroup();
			condition.AddAND(new FilterElement(Level.IdConnProp, FilterOperator.Equal, idconn, true));
			condition.AddAND(new FilterElement(Level.LevelNameProp, FilterOperator.Equal, levelname, true));
			return IDP.Read<Level>(condition, CascadeType.OnlyMe, false);

		}
		public static Connection FindConnection(string dalAssembly, string connectionString)
		{
			foreach (Connection cony in ConnectionPool.Pool)
			{
			}
			FilterGroup searchCondition = new FilterGroup();
			// The assembly name and the connection string are both upper-cased, and a connection
			// must match both to be returned.
			searchCondition.AddAND(new FilterElement(Connection.AssemblyDllProp, FilterOperator.Equal, dalAssembly.ToUpper(), true));
			searchCondition.AddAND(new FilterElement(Connection.ConnectionStringProp, FilterOperator.Equal, connectionString.ToUpper(), true));
			return IDP.Read<Connection>(searchCondition, CascadeType.OnlyMe, false);
		}
		public static Connection FindConnection(string description)
		{
			return IDP.Read<Connection>(new FilterElement(Connection.DescriptionProp, FilterOperator.Equal, description.ToUpper(), true), CascadeType.OnlyMe, false);
		}
		public static List<Menu> GetMenu()
		{
			List<Menu> retList = new List<Menu>();
			// Reads only top-level items (IdParent is null), ordered by DisplayOrder, with the
			// full cascade. If idp has not been set, an empty list is returned instead of an
			// exception.
			if (idp != null) idp.ReadList<Menu>(retList, new FilterElement(Menu.IdParentProp, FilterOperator.IsNull, null, true), new OrderGroup(new OrderElement(Menu.DisplayOrderProp)), CascadeType.AllObjectAndList, true);
			return retList;
		}
		public static List<Map> GetSystemMaps()
		{
			List<Map> retList = new List<Map>();
			OrderGroup overGroup = new OrderGroup();
			overGroup.Add(new OrderElement(Map.DescriptionProp, OrderType.Ascending));
			// The owner is found by the fixed user name ADMIN. If no such user exists, the map
			// query is skipped and an empty list is returned.
			User u = IDP.Read<User>(new FilterElement(User.UserNameProp, FilterOperator.Equal, "ADMIN", false), CascadeType.AllObjectAndList, true);
			if (u != null) IDP.ReadList<Map>(retList, new FilterElement(Map.IdUserProp, FilterOperator.Equal, u.Id, true), overGroup, CascadeType.AllObjectAndList, true);
			return retList;
		}
		#endregion

		#region CoordinateSystem
		public static void FindCoordinateSystem(IList lista, string description)
		{
			// With a description, the list gets systems whose description contains it; without
			// one, it gets all systems. Both are sorted by description.
			OrderGroup overGroup = new OrderGroup(new OrderElement(CoordinateSystem.DescriptionProp, OrderType.Ascending));
			if (!string.IsNullOrEmpty(description))
			{
				FilterElement univ = new FilterElement(CoordinateSystem.DescriptionProp, FilterOperator.Contains, description, false);
				IDP.ReadList<CoordinateSystem>(lista, univ, overGroup, CascadeType.OnlyMe, false);
			}
			else
				IDP.ReadList<CoordinateSystem>(lista, overGroup, CascadeType.OnlyMe, false);
		}
		public static CoordinateSystem FindCoordinateSystem(int srid)
		{
			// Looks up a single coordinate system by the integer SRID stored in AuthoritySRIDProp.
			FilterElement readFilter = new FilterElement(CoordinateSystem.AuthoritySRIDProp, FilterOperator.Equal, srid, true);
			return IDP.Read<CoordinateSystem>(readFilter, CascadeType.OnlyMe, false);
		}

		#endregion

		#region Menu
		/// <summary>
		/// Returns the first open form that is an MDI container, in Application.OpenForms order, or
		/// null if none is open.
		/// </summary>
		private static Form GetMainForm()
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f.IsMdiContainer) return f;
			}
			return null;
		}
		public static void MenuRoleADD()
		{
			// The factory opens the form registered for Role in RegisterFormDalItem, with the MDI
			// container as its owner.
			FormDalItemFactory.NewItemForm<Role>(GetMainForm());
		}
		public static void MenuUserADD()
		{
			FormDalItemFactory.NewItemForm<User>(GetMainForm());
		}
		public static void MenuRoleFind()
		{
			frmRoles frm = new frmRoles();
			// The parent comes from GetMainForm, not from the MainForm field, so it depends on
			// which forms are open at the moment of the call.
			frm.MdiParent = GetMainForm();
			frm.Show();
		}
		public static void MenuUserFind()
		{
			frmUsers frm = new frmUsers();
			frm.MdiParent = GetMainForm();
			frm.Show();
		}
		#endregion

		#region Lista dizionario

		/// <summary>
		/// Order matters. The four lists are cleared first and then each is filled in turn: units
		/// by Tipologia and then Sequenza, conversions by Id, chemical elements from XML, and
		/// unit-type codes by description. The WPS level list is rebuilt last.
		/// </summary>
		public static void LoadDataSourceDictionary(bool loadAllValue)
		{
			ListaUM.Clear();
			ListaUMConv.Clear();
			ListaElementoChimico.Clear();
			ListaCodiceTipoUm.Clear();


			OrderGroup og = new OrderGroup();
			og = new OrderGroup();
			og.Add(new OrderElement(Common.UM.TipologiaProp, OrderType.Ascending));
			og.Add(new OrderElement(Common.UM.SequenzaProp, OrderType.Ascending));
			IDP.ReadList<Common.UM>(ListaUM, og, CascadeType.AllObjectAndList, false);

			og = new OrderGroup();
			og.Add(new OrderElement(UMConv.IdProp, OrderType.Ascending));
			IDP.ReadList<UMConv>(ListaUMConv, og, CascadeType.AllObjectAndList, true);

			Assembly a = Assembly.GetAssembly(typeof(Main));
			// The chemical elements come from an embedded XML resource. If a resource with this
			// exact name is absent, the stream is null and the StreamReader constructor throws.
			Stream str = a.GetManifestResourceStream("it.Soldevia.FX.TORRITRA.TavolaPeriodica.xml");
			TextReader reader = new StreamReader(str);
			System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(List<Common.ElementoChimico>));
			// The deserialized list replaces the field object instead of refilling it. Any
			// reference taken earlier to ListaElementoChimico keeps pointing at the old list.
			ListaElementoChimico = (List<Common.ElementoChimico>)x.Deserialize(reader);

			og = new OrderGroup();
			og.Add(new OrderElement(Common.CodiceTipoUm.DescrizioneProp, OrderType.Ascending));
			IDP.ReadList<Common.CodiceTipoUm>(ListaCodiceTipoUm, og, CascadeType.AllObjectAndList, true);


			// The second arguments are the names of the UsedUM and UsedCodiceTipoUM methods in
			// this class.
			it.Soldevia.FX.DAL.RegisterDalItem.GetClassType(typeof(Common.UM).FullName, "UsedUM");
			it.Soldevia.FX.DAL.RegisterDalItem.GetClassType(typeof(Common.CodiceTipoUm).FullName, "UsedCodiceTipoUM");

			//Livelli caricati da WPS
			ListaLivelliWPS.Clear();
			IDP.ReadList<Level>(ListaLivelliWPS, CascadeType.OnlyMe, false);
			// Keeps only levels whose connection assembly is exactly the named WMS DAL assembly.
			// Levels with no connection are dropped as well.
			ListaLivelliWPS.RemoveAll(delegate(Level l)
			{
				if (l.Connection == null) return true;
				if (l.Connection.AssemblyDll != "it.Soldevia.FX.DAL.WMS") return true;
				return false;
			}
				);
		}

		public static void GetDictionaryClass(IList lista)
		{
			// Appends one new, empty instance of each of the three dictionary types. The list is
			// not cleared first.
			lista.Add(new Common.UM());
			lista.Add(new UMConv());
			lista.Add(new Common.CodiceTipoUm());
		}
		public static void GetDictionarySystemClass(IList lista)
		{
			// Adds the same three types as GetDictionaryClass.
			lista.Add(new Common.UM());
			lista.Add(new UMConv());
			lista.Add(new Common.CodiceTipoUm());
		}
		/// <summary>
		/// Scans the public fields of Main and considers only those whose type is a closed
		/// List&lt;T&gt;. It returns the static list whose T equals classType exactly; base types
		/// do not match. For example, typeof(Common.UM) returns ListaUM, typeof(Level) returns
		/// ListaLivelliWPS, and a type with no list returns null.
		/// </summary>
		public static IList GetDictionaryValues(Type classType)
		{
			Type ty = (typeof(Main));
			FieldInfo[] props = ty.GetFields();
			Type lstType = typeof(List<>);
			foreach (FieldInfo prop in props)
			{
				if (prop.FieldType.IsGenericType)
				{
					if (prop.FieldType.GetGenericTypeDefinition() != lstType) continue;
					Type t = null;
					try
					{
						t = prop.FieldType.GetGenericArguments()[0];
					}
					catch
					{
					}

					if (t == null) continue;

					if (classType == t)
					{
						// GetValue is called with a null target, which works only because the
						// matched fields are static.
						return (IList)prop.GetValue(null);
					}
				}
			}

			return null;
		}


		#endregion

		#region Task
		public static void FindTasks(IList lista, string idUser)
		{
			// Reads the tasks whose IdUser equals idUser and appends them to the list without
			// clearing it.
			idp.ReadList<Task>(lista, new FilterElement(Task.IdUserProp, FilterOperator.Equal, idUser, false), CascadeType.OnlyMe, false);
		}

		#endregion

		#region Usate
		public static bool UsedUM(string itemId)
		{
			// An id that does not resolve to a unit returns false, as if the unit were not in use.
			Common.UM i = IDP.Read<Common.UM>(itemId);
			if (i == null) return false;
			//Cerco Se usata su tabella relazioni
			List<UMConv> lista = new List<UMConv>();
			// Both reads append to the same list: first the conversions that target the unit, then
			// those that start from it. A hit in either direction marks the unit as used.
			IDP.ReadList<UMConv>(lista, new FilterElement(UMConv.IdUnitaAProp, FilterOperator.Equal, i.Id, false), CascadeType.OnlyMe, false);
			IDP.ReadList<UMConv>(lista, new FilterElement(UMConv.IdUnitaDaProp, FilterOperator.Equal, i.Id, false), CascadeType.OnlyMe, false);
			if (lista.Count > 0) return true;
			return false;
		}

		public static bool UsedCodiceTipoUM(string itemId)
		{
			Common.CodiceTipoUm i = IDP.Read<Common.CodiceTipoUm>(itemId);
			if (i == null) return false;
			//Cerco Se usata su tabella relazioni
			List<Common.UM> lista = new List<Common.UM>();
			// Matches the units' Tipologia against the code's Codice value, not its Id.
			IDP.ReadList<Common.UM>(lista, new FilterElement(Common.UM.TipologiaProp, FilterOperator.Equal, i.Codice, false), CascadeType.OnlyMe, false);
			if (lista.Count > 0) return true;
			return false;
		}

		#endregion

		#region Elemento chimico

		//valida una sigla restituendo il suo valore
		public static string ElementoChimicoSiglaValida(string Sigla)
		{
			// The comparison ignores case and the result uses the list's own spelling. If the list
			// holds "Fe", the input "FE" returns "Fe". With no match the result is an empty
			// string, and if several match, the last one wins because the loop does not stop.
			string retVal = "";
			foreach (ElementoChimico ec in ListaElementoChimico)
			{
				if (ec.Sigla.ToString().ToUpper() == Sigla.ToString().ToUpper())
				{
					retVal = ec.Sigla.ToString();
				}
			}
			return retVal;
		}

		/// <summary>
		/// Unlike ElementoChimicoSiglaValida, the match here is case-sensitive, so callers should
		/// pass the spelling that method returns.
		/// </summary>
		public static string ElementoChimicoDescription(string Sigla)
		{
			string retVal = "";
			foreach (ElementoChimico ec in ListaElementoChimico)
			{
				if (ec.Sigla.ToString() == Sigla.ToString())
				{
					retVal = ec.Denominazione.ToString();
				}
			}
			return retVal;
		}

		#endregion

		#region UM
		public static void FindUm(IList lista, string Tipologia)
		{
			FilterGroup condition = new FilterGroup();
			OrderGroup overGroup = new OrderGroup();
			overGroup.Add(new OrderElement(Common.UM.SequenzaProp, OrderType.Ascending));
			// The Tipologia filter is added only when a value is given. The results are ordered by
			// Sequenza only.
			if (!string.IsNullOrEmpty(Tipologia)) condition.AddAND(new FilterElement(Common.UM.TipologiaProp, FilterOperator.Equal, Tipologia, true));
			IDP.ReadList<Common.UM>(lista, condition, overGroup, CascadeType.OnlyMe, false);
		}
		#endregion

		#region Conversioni UM

		//Trova Fattore di Conversione tra 2 UM 
		public static double GetFattConv(Common.UM umDa, Common.UM umA)
		{
			// Returns 1 when both units share an Id. Otherwise it uses FattoreScala from a direct
			// Da-to-A row, or the reciprocal from a reverse row, and returns 0 when neither
			// exists, so a result of 0 means no conversion was found. For example, with a single
			// row from g to kg with factor 0.001, GetFattConv(g, kg) returns 0.001 and
			// GetFattConv(kg, g) returns 1000. If several rows match, only the first is used.
			double FF;
			if (umDa.Id == umA.Id)
				//Se uguali non ho necessità di andare a cercare il fattore di conversione
				//e passo all'interno di UMDeposito il valore di UMUtente
				return 1;
			else
			{
				FF = 0;
				List<UMConv> appoList = new List<UMConv>();
				FilterGroup fg = new FilterGroup();
				fg.AddAND(new FilterElement(UMConv.IdUnitaDaProp, FilterOperator.Equal, umDa.Id, true));
				fg.AddAND(new FilterElement(UMConv.IdUnitaAProp, FilterOperator.Equal, umA.Id, true));
				IDP.ReadList<UMConv>(appoList, fg, CascadeType.OnlyMe, false);
				if (appoList.Count > 0)
				{
					FF = appoList[0].FattoreScala;
				}
				else
				{
					// The conditions are cleared so that the reverse pair is not ANDed with the
					// first pair. The second read appends to appoList, which is known to be empty
					// at this point, so index 0 is the reverse row.
					fg.Contitions.Clear();
					fg.AddAND(new FilterElement(UMConv.IdUnitaAProp, FilterOperator.Equal, umDa.Id, true));
					fg.AddAND(new FilterElement(UMConv.IdUnitaDaProp, FilterOperator.Equal, umA.Id, true));
					IDP.ReadList<UMConv>(appoList, fg, CascadeType.OnlyMe, false);
					if (appoList.Count > 0)
					{
						FF = 1 / appoList[0].FattoreScala;
					}
				}
				return FF;
			}
		}

		public static void FindTipologiaUm(IList lista)
		{
			OrderGroup og = new OrderGroup(new OrderElement(Common.UM.TipologiaProp, OrderType.Ascending));
			// Collects the distinct Tipologia values of all units, sorted ascending, rather than
			// whole unit objects.
			IDP.ReadListDistinctProperty<Common.UM>(lista, Common.UM.TipologiaProp, og);
		}
		#endregion

		#region Parametri di sistema
		public static void LoadParametriSistema(IList lista)
		{
			// Appends every system parameter row to the caller's list.
			IDP.ReadList<ParametriSistema>(lista, CascadeType.UseGlobalSetting, true);
		}
		#endregion

		#region Client

		/// <summary>
		/// Finds the rows for this machine name and takes the one with the latest LastLoginDate. If
		/// there is none, it builds a new Client with default updater settings. In both cases
		/// RegisterEdit is set. Nothing is saved here.
		/// </summary>
		public static Client ReadPostazioneCorrente()
		{

			Client c = new Client();
			List<Client> lista = new List<Client>();
			OrderGroup og = new OrderGroup();
			og.Add(new OrderElement(Client.LastLoginDateProp, OrderType.Descending));

			FilterGroup fg = new FilterGroup();
			fg.AddAND(new FilterElement(Client.DeviceNameProp, FilterOperator.Equal, System.Environment.MachineName, true));
			IDP.ReadList<Client>(lista, fg, og, CascadeType.OnlyMe, false);
			if (lista.Count > 0)
			{
				c = lista[0];
				c.RegisterEdit = true;
			}
			else
			{
				c.RegisterEdit = true;
				c.DeviceName = System.Environment.MachineName;
				c.UpdaterTimer = 30;
				c.UpdaterCheckOnAppStart = true;
			}

			// Uses the first Ethernet interface that is up. PhysicalAddress.ToString gives hex
			// digits with no separators. If no interface qualifies, MacAddress keeps its existing
			// value.
			System.Net.NetworkInformation.NetworkInterface[] nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
			foreach (System.Net.NetworkInformation.NetworkInterface netI in nics)
			{
				if ((netI.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet) && (netI.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up))
				{
					c.MacAddress = netI.GetPhysicalAddress().ToString();
					break;
				}
			}

			if (!string.IsNullOrEmpty(c.DeviceName))
			{
				// Takes the first IPv4 address from a DNS lookup of the device name. A failed
				// lookup throws from GetHostEntry, and nothing here catches it.
				System.Net.IPHostEntry ipe = System.Net.Dns.GetHostEntry(c.DeviceName);
				foreach (System.Net.IPAddress ip_ad in ipe.AddressList)
				{
					if (ip_ad.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
					{
						c.IpAddress = ip_ad.ToString();
						break;
					}
				}
			}

			return c;
		}
		public static void FindClient(IList lista)
		{
			OrderGroup overGroup = new OrderGroup();
			overGroup.Add(new OrderElement(Client.DeviceNameProp, OrderType.Ascending));

			// Returns all clients sorted by device name, using the global cascade setting.
			IDP.ReadList<Client>(lista, overGroup, CascadeType.UseGlobalSetting, true);
		}
		public static void FindClient(IList lista, string DeviceName)
		{
			OrderGroup overGroup = new OrderGroup();
			overGroup.Add(new OrderElement(Client.DeviceNameProp, OrderType.Ascending));
			FilterGroup fg = new FilterGroup();

			// The device name is matched with Contains. An empty name defers to the overload
			// above, which uses the global cascade setting instead of OnlyMe.
			if (!string.IsNullOrEmpty(DeviceName)) fg.AddAND(new FilterElement(Client.DeviceNameProp, FilterOperator.Contains, DeviceName, true));
			if (fg.Contitions.Count > 0)
				IDP.ReadList<Client>(lista, fg, overGroup, CascadeType.OnlyMe, true);
			else
				FindClient(lista);
		}
		#endregion
	}
}
