/*
 * Exposes the assembly's embedded images as typed static properties that share one lazily created
 * ResourceManager and one optional culture. Each image getter asks that manager for the object
 * under a fixed string key, passes the current Culture value, and casts the result to Bitmap. The
 * manager is built on the first read of ResourceManager, so nothing is loaded until an image or
 * the manager is requested. Setting Culture changes which localized set every later lookup uses.
 */
namespace it.Soldevia.FX.TORRITRA.Properties {
    


    /// <summary>
    /// These attributes name the resource-builder tool, make the debugger step over these members
    /// when only user code is debugged, and mark the type as generated for analysis tools.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs, then every image property reuses
        /// it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Passed to every GetObject call; while it is null, ResourceManager uses the current
        /// thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Every member is static, so callers need no instance; the attribute silences the analysis
        /// rule about uncalled private code for this constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        /// Advanced browsability hides the property from default IntelliSense lists, but it stays
        /// public for callers that look up resources by name.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Created on first use only. The base name must match an embedded resource in the
                // assembly that holds this class; otherwise lookups throw
                // MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("it.Soldevia.FX.TORRITRA.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Static, so a value set here applies to every image getter in the process, not to one
        /// form or one thread.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Every image getter works this way: GetObject returns null for a key that isn't present,
        /// and the cast passes that null through; an entry of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static System.Drawing.Bitmap Add_Record_48 {
            get {
                // ResourceManager is the static property, so the first image read anywhere creates
                // the manager.
                object obj = ResourceManager.GetObject("Add_Record_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ArrowMenuLeft {
            get {
                object obj = ResourceManager.GetObject("ArrowMenuLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ArrowMenuRight {
            get {
                object obj = ResourceManager.GetObject("ArrowMenuRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Key lookups are case-sensitive by default, so the key must keep exactly this lowercase
        /// spelling.
        /// </summary>
        public static System.Drawing.Bitmap classe {
            get {
                object obj = ResourceManager.GetObject("classe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DBConnection {
            get {
                object obj = ResourceManager.GetObject("DBConnection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// A separate key from DBConnection; the two getters share nothing but the manager.
        /// </summary>
        public static System.Drawing.Bitmap DBConnection_Add_32 {
            get {
                object obj = ResourceManager.GetObject("DBConnection_Add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Delete_Record_48 {
            get {
                object obj = ResourceManager.GetObject("Delete_Record_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DiSistema_32 {
            get {
                object obj = ResourceManager.GetObject("DiSistema_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Export_Table_48 {
            get {
                object obj = ResourceManager.GetObject("Export_Table_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// FormLogItems uses this as the icon of the first label in its status strip, left of the
        /// search box.
        /// </summary>
        public static System.Drawing.Bitmap Filter_16 {
            get {
                object obj = ResourceManager.GetObject("Filter_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Group_32 {
            get {
                object obj = ResourceManager.GetObject("Group_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Invert_Selection_48 {
            get {
                object obj = ResourceManager.GetObject("Invert_Selection_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Key32 {
            get {
                object obj = ResourceManager.GetObject("Key32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Map_16 {
            get {
                object obj = ResourceManager.GetObject("Map_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Map_16 and Map_32 are independent entries; each getter reads only its own key.
        /// </summary>
        public static System.Drawing.Bitmap Map_32 {
            get {
                object obj = ResourceManager.GetObject("Map_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Map_add_48 {
            get {
                object obj = ResourceManager.GetObject("Map_add_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Map_delete_48 {
            get {
                object obj = ResourceManager.GetObject("Map_delete_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Map_open_48 {
            get {
                object obj = ResourceManager.GetObject("Map_open_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Map_System_32 {
            get {
                object obj = ResourceManager.GetObject("Map_System_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MenuItem_32 {
            get {
                object obj = ResourceManager.GetObject("MenuItem_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MenuItem_add32 {
            get {
                object obj = ResourceManager.GetObject("MenuItem_add32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MenuItem_delete32 {
            get {
                object obj = ResourceManager.GetObject("MenuItem_delete32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MenuItem_edit32 {
            get {
                object obj = ResourceManager.GetObject("MenuItem_edit32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Module_add32 {
            get {
                object obj = ResourceManager.GetObject("Module_add32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Module32 {
            get {
                object obj = ResourceManager.GetObject("Module32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// There is no fallback image, so a caller assigning the result to a control's Image gets
        /// no picture when the key is missing.
        /// </summary>
        public static System.Drawing.Bitmap Open_Record_48 {
            get {
                object obj = ResourceManager.GetObject("Open_Record_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap OpenReport {
            get {
                object obj = ResourceManager.GetObject("OpenReport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Orb {
            get {
                object obj = ResourceManager.GetObject("Orb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Printer_48 {
            get {
                object obj = ResourceManager.GetObject("Printer_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Remove_Row_48 {
            get {
                object obj = ResourceManager.GetObject("Remove_Row_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Report_48 {
            get {
                object obj = ResourceManager.GetObject("Report_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Role_add32 {
            get {
                object obj = ResourceManager.GetObject("Role_add32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// A distinct entry from Role_add32; the getter returns whatever is stored under
        /// "Role_add32BN" and has no link to the other image.
        /// </summary>
        public static System.Drawing.Bitmap Role_add32BN {
            get {
                object obj = ResourceManager.GetObject("Role_add32BN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Role_delete32 {
            get {
                object obj = ResourceManager.GetObject("Role_delete32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Role_delete32BN {
            get {
                object obj = ResourceManager.GetObject("Role_delete32BN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Role_edit32 {
            get {
                object obj = ResourceManager.GetObject("Role_edit32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Role_edit32BN {
            get {
                object obj = ResourceManager.GetObject("Role_edit32BN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Role32 {
            get {
                object obj = ResourceManager.GetObject("Role32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Role32BN {
            get {
                object obj = ResourceManager.GetObject("Role32BN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Save_Record_48 {
            get {
                object obj = ResourceManager.GetObject("Save_Record_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SchedulerAlarm_48 {
            get {
                object obj = ResourceManager.GetObject("SchedulerAlarm_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SystemMenu_16 {
            get {
                object obj = ResourceManager.GetObject("SystemMenu_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SystemMenu_24 {
            get {
                object obj = ResourceManager.GetObject("SystemMenu_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Task_32 {
            get {
                object obj = ResourceManager.GetObject("Task_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// The key "User-Add" has a hyphen, which a C# identifier can't contain, so the property
        /// uses an underscore. Renaming must keep the key string, not follow the property name.
        /// </summary>
        public static System.Drawing.Bitmap User_Add {
            get {
                object obj = ResourceManager.GetObject("User-Add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Not the same entry as User_Add: this key is spelled "User_add32" with an underscore, so
        /// both spellings exist as separate resources.
        /// </summary>
        public static System.Drawing.Bitmap User_add32 {
            get {
                object obj = ResourceManager.GetObject("User_add32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Same hyphen-to-underscore mapping: User_Delete reads the key "User-Delete".
        /// </summary>
        public static System.Drawing.Bitmap User_Delete {
            get {
                object obj = ResourceManager.GetObject("User-Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap User_delete32 {
            get {
                object obj = ResourceManager.GetObject("User_delete32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap User_edit32 {
            get {
                object obj = ResourceManager.GetObject("User_edit32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Reads the key "User-Modify", with a hyphen in place of the property's underscore.
        /// </summary>
        public static System.Drawing.Bitmap User_Modify {
            get {
                object obj = ResourceManager.GetObject("User-Modify", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Reads the key "User-Profile"; a lookup by the property's own spelling would find
        /// nothing.
        /// </summary>
        public static System.Drawing.Bitmap User_Profile {
            get {
                object obj = ResourceManager.GetObject("User-Profile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap User32 {
            get {
                object obj = ResourceManager.GetObject("User32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Utente_32 {
            get {
                object obj = ResourceManager.GetObject("Utente_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// The culture is read at call time, so changing Culture between two reads can return
        /// images from different culture sets.
        /// </summary>
        public static System.Drawing.Bitmap Windows_32 {
            get {
                object obj = ResourceManager.GetObject("Windows_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// No field caches the Bitmap, so each read of this or any other image property makes a new
        /// GetObject call.
        /// </summary>
        public static System.Drawing.Bitmap ZoomRecord {
            get {
                object obj = ResourceManager.GetObject("ZoomRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
