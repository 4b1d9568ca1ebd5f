namespace Nettuno2K.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainFormWindowsState
        {
            get { return ((int)(this["MainFormWindowsState"])); }
            set { this["MainFormWindowsState"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MainFormBounds
        {
            get { return ((string)(this["MainFormBounds"])); }
            set { this["MainFormBounds"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection GridFormBounds
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["GridFormBounds"])); }
            set { this["GridFormBounds"] = value; }
        }
    }
}
