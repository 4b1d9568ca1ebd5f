using System.ComponentModel;
using System.Drawing;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Resources;
using System.Globalization;
using System.Runtime.CompilerServices;
namespace Nettuno2K.Properties
{
    [CompilerGenerated]
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {

            get
            {
                bool flag = object.ReferenceEquals(Resources.resourceMan, null);
                if (flag)
                {
                    ResourceManager resourceManager = new ResourceManager("Nettuno2K.Properties.Resources", typeof(Resources).Assembly);
                    Resources.resourceMan = resourceManager;
                }
                return Resources.resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {

            get
            {
                return Resources.resourceCulture;
            }

            set
            {
                Resources.resourceCulture = value;
            }
        }

        internal static Bitmap Add_Record_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Add_Record_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap DBConnection
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("DBConnection", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Delete_Record_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Delete_Record_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Export_Table_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Export_Table_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Filter_16
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Filter_16", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Image_save_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Image_save_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Info
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Info", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Invert_Selection_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Invert_Selection_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Legenda_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Legenda_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Logo
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Logo", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Map_open_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Map_open_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap MeasureArea
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("MeasureArea", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap MeasureDist
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("MeasureDist", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Open_Record_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Open_Record_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Pan
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Pan", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Printer_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Printer_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap RefreshView
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("RefreshView", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Remove_Row_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Remove_Row_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Report_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Report_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Save_Record_48
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Save_Record_48", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Splash
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Splash", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Zoom
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("Zoom", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ZoomAll
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("ZoomAll", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ZoomCenter
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("ZoomCenter", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ZoomLayer
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("ZoomLayer", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ZoomNext
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("ZoomNext", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ZoomOut
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("ZoomOut", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ZoomPrevious
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("ZoomPrevious", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ZoomWindow
        {

            get
            {
                object @object = Resources.ResourceManager.GetObject("ZoomWindow", Resources.resourceCulture);
                return (Bitmap)@object;
            }
        }
    }
}
