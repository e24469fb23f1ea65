namespace DesignSimulator.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DesignSimulator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string APP_NAME {
            get {
                return ResourceManager.GetString("APP_NAME", resourceCulture);
            }
        }
        
        internal static string Prg_VRF {
            get {
                return ResourceManager.GetString("Prg_VRF", resourceCulture);
            }
        }
        
        internal static string Prg_FM {
            get {
                return ResourceManager.GetString("Prg_FM", resourceCulture);
            }
        }
        
        internal static string Prg_J {
            get {
                return ResourceManager.GetString("Prg_J", resourceCulture);
            }
        }
        
        internal static string Prg_ML {
            get {
                return ResourceManager.GetString("Prg_ML", resourceCulture);
            }
        }
        
        internal static string Prg_SN {
            get {
                return ResourceManager.GetString("Prg_SN", resourceCulture);
            }
        }
        
        internal static string Prg_Estimate {
            get {
                return ResourceManager.GetString("Prg_Estimate", resourceCulture);
            }
        }
        
        internal static string Prg_InstConst {
            get {
                return ResourceManager.GetString("Prg_InstConst", resourceCulture);
            }
        }
        
        internal static string Prg_InstDraw {
            get {
                return ResourceManager.GetString("Prg_InstDraw", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap folder_delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_delete", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap folder_rename {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_rename", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap folder_new {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_new", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap file_history {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("file_history", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap file_detail {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("file_detail", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap file_delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("file_delete", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap file_rename {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("file_rename", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonBase {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ButtonBase", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap file_export {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("file_export", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap file_import {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("file_import", resourceCulture)));
            }
        }
    }
}
