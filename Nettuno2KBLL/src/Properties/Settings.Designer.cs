namespace Nettuno2KBLL.Properties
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
        public global::System.Collections.Specialized.StringCollection GridFormBounds
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["GridFormBounds"])); }
            set { this["GridFormBounds"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection GridFormColumnOrder
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["GridFormColumnOrder"])); }
            set { this["GridFormColumnOrder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SteelBlue")]
        public global::System.Drawing.Color BatimetricPointRendFillColor
        {
            get { return ((global::System.Drawing.Color)(this["BatimetricPointRendFillColor"])); }
            set { this["BatimetricPointRendFillColor"] = value; }
        }
    }
}
