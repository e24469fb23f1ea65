namespace VRF_SN.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   (the keys the SN program reads)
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
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VRF_SN.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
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
        
        internal static string Indoor_HCCapa {
            get {
                return ResourceManager.GetString("Indoor_HCCapa", resourceCulture);
            }
        }
        
        internal static string Indoor_TCCapa {
            get {
                return ResourceManager.GetString("Indoor_TCCapa", resourceCulture);
            }
        }
        
        internal static string Prg_Menu {
            get {
                return ResourceManager.GetString("Prg_Menu", resourceCulture);
            }
        }
        
        internal static string Prg_Output {
            get {
                return ResourceManager.GetString("Prg_Output", resourceCulture);
            }
        }
        
        internal static string Series {
            get {
                return ResourceManager.GetString("Series", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap btn_add1 {
            get {
                object obj = ResourceManager.GetObject("btn_add1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Chiller_Water_Connections {
            get {
                object obj = ResourceManager.GetObject("Chiller_Water_Connections", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pipe_Higher_SN {
            get {
                object obj = ResourceManager.GetObject("Pipe_Higher_SN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pipe_Lower_SN {
            get {
                object obj = ResourceManager.GetObject("Pipe_Lower_SN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pipe_Same_SN {
            get {
                object obj = ResourceManager.GetObject("Pipe_Same_SN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
