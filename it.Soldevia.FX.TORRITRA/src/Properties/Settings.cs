/*
 * Holds per-user grid form settings in two string collections, read and written through the
 * ApplicationSettingsBase indexer under the property names. Default returns one shared,
 * synchronized instance. As with any ApplicationSettingsBase, changed values are stored for the
 * next session only after Save is called on that instance.
 */
namespace it.Soldevia.FX.TORRITRA.Properties
{
    /// <summary>
    /// Impostazioni utente: posizione e ordine delle colonne delle form a griglia, una stringa
    /// "NomeForm=valore" per form.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that calls from several threads are serialized on it.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection GridFormBounds
        {
            // The indexer key must match the property name exactly, or the setting is not found.
            get { return ((global::System.Collections.Specialized.StringCollection)(this["GridFormBounds"])); }
            set { this["GridFormBounds"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection GridFormColumnOrder
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["GridFormColumnOrder"])); }
            set { this["GridFormColumnOrder"] = value; }
        }
    }
}
