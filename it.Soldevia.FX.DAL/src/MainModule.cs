/*
 * Static module hooks for the data layer: database script upgrades by version, a data-provider
 * property and registration and dictionary entry points. UpdateDBVersion runs embedded SQL scripts
 * for every listed version newer than the installed one, and the other members here are empty or
 * return null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace it.Soldevia.FX.DAL
{
    public abstract class MainModule
	{      
        #region BRUTTURA DATABASE

        /// <summary>
        /// Returns null, so UpdateDBVersion given this list returns false without running anything.
        /// </summary>
        public static List<System.Version> GetVersionBLL()
        {
            return null;
        }

        /// <summary>
        /// Returns true if at least one script was found and run; versions not newer than
        /// checkVersion are skipped.
        /// </summary>
        public static bool UpdateDBVersion(System.Reflection.Assembly assembly, System.Version checkVersion,System.Collections.Generic.List<System.Version> versionBLL)
        {
            bool bOK = false;

            if (versionBLL == null) return bOK;

            IDataProvider idp = it.Soldevia.FX.DAL.MainModuleHelper.GetDataProvider(assembly);

            // Takes the provider assembly's short name after its last dot, for example "A.B.Sql"
            // gives "Sql", which picks the script variant.
            string assemblynameDB = idp.GetType().Assembly.GetName().Name.Substring(idp.GetType().Assembly.GetName().Name.LastIndexOf(".") + 1);

            string errors = null;
            foreach (Version Vok in versionBLL)
            {
                if (Vok > checkVersion)
                {
                    //eseguo script le eccezzioni per aggiornamenti devono avvenire prima e dopo l'aggiornamento delle librerie.
                    System.IO.Stream stream = null;
                    // The resource name is assembly name + ".ScriptDB." + version + "." + provider
                    // suffix + ".sql"; a missing resource leaves stream null and the version is
                    // skipped.
                    try {stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".ScriptDB." + Vok.ToString() + "." + assemblynameDB + ".sql");}catch { }
                    if (stream != null)
                    {
                        idp.ExecuteSqlFile(stream);
                        bOK = true;

                        if (!string.IsNullOrEmpty(idp.LastError))
                        {
                            errors += idp.LastError;
                        }
                    }
                }
            }
            // Replaces the provider's LastError with the combined errors of all scripts, or with
            // null if none failed.
            idp.LastError = errors;

            return bOK;
        }

       
        #endregion

        #region INTERFACCIE CON IL MODULO MAIN

        /// <summary>
        /// The getter always returns null and the setter discards the value.
        /// </summary>
        public static IDataProvider IDP
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public static void RegisterFormDalItem()
        { 
            
        }
        public static void RegisterFormSearch()
        {
              
        }
        public static void RegisterWindowDalItem()
        {

        }
        public static void RegisterPageSearch()
        {

        }
        public static void RegisterControlDalItem()
        {

        }
        public static void RegisterProcedure()
        {

        }
        public static void RegisterPopupInfoDalItem()
        {
        
        }
        #endregion
        public static void GlobalSearch(IList lista,string text)
        {
            if (lista == null ) return;

        }

        public static void LoadDataSourceDictionary(bool loadAllValue)
        {
        }

        #region INTERFACCIA DAL DIZIONARIO
        public static void GetDictionaryClass(IList lista)
        { 
        }
        public static IList GetDictionaryValues(Type classType)
        {
            return null;
        }

        #endregion

    }
}
