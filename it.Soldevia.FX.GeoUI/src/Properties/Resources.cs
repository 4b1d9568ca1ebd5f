/*
 * Gives typed access to the assembly's embedded resources: each property asks one shared
 * ResourceManager for an object by name and casts it to a bitmap or a byte array.
 */
namespace it.Soldevia.FX.GeoUI.Properties
{
    /// <summary>
    /// Images and the selection cursor of the map view, from the embedded resource file.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on the first request and reused afterwards; the base name must match the
                // name of the embedded resource file, or every lookup fails.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("it.Soldevia.FX.GeoUI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Exclamation
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Exclamation"); }
        }

        internal static System.Drawing.Bitmap ThemeHide
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThemeHide"); }
        }

        internal static System.Drawing.Bitmap ThemeVisible
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ThemeVisible"); }
        }

        /// <summary>
        /// Returned as raw bytes; turning them into a cursor is left to the caller.
        /// </summary>
        internal static byte[] SelectCursor
        {
            get { return (byte[])ResourceManager.GetObject("SelectCursor"); }
        }
    }
}
