namespace Estimate_VRF.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("Estimate_VRF.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Icon ExportPDF {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("ExportPDF", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Icon ExportExcel {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("ExportExcel", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Icon ExportCsv {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("ExportCsv", resourceCulture)));
            }
        }
    }
}
