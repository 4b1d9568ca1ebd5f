using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Resources;
using System.Globalization;
using System.Runtime.CompilerServices;
namespace Nettuno2K.Language
{
    [CompilerGenerated]
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class LanguageStrings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal LanguageStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {

            get
            {
                bool flag = object.ReferenceEquals(LanguageStrings.resourceMan, null);
                if (flag)
                {
                    ResourceManager resourceManager = new ResourceManager("Nettuno2K.Language.LanguageStrings", typeof(LanguageStrings).Assembly);
                    LanguageStrings.resourceMan = resourceManager;
                }
                return LanguageStrings.resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {

            get
            {
                return LanguageStrings.resourceCulture;
            }

            set
            {
                LanguageStrings.resourceCulture = value;
            }
        }

        internal static string Program_ConnectionDBError
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_ConnectionDBError", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_ConnectionError
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_ConnectionError", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_DLLNotFound
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_DLLNotFound", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdMapLegend
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdMapLegend", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdMeasureArea
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdMeasureArea", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdMeasureDist
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdMeasureDist", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdPan
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdPan", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdPrint
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdPrint", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdRefreshView
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdRefreshView", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdSaveJPG
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdSaveJPG", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdZoomAll
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdZoomAll", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdZoomNext
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdZoomNext", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdZoomOut
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdZoomOut", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdZoomPrevious
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdZoomPrevious", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_frmGeoView_cmdZoomWindows
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_frmGeoView_cmdZoomWindows", LanguageStrings.resourceCulture);
            }
        }

        internal static string Program_NotRegisterProduct
        {

            get
            {
                return LanguageStrings.ResourceManager.GetString("Program_NotRegisterProduct", LanguageStrings.resourceCulture);
            }
        }
    }
}
