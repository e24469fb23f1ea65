namespace NewVRF.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NewVRF.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string APP_NAME {
            get {
                return ResourceManager.GetString("APP_NAME", resourceCulture);
            }
        }
        
        public static string Prg_Menu {
            get {
                return ResourceManager.GetString("Prg_Menu", resourceCulture);
            }
        }
        
        public static string Prg_Output {
            get {
                return ResourceManager.GetString("Prg_Output", resourceCulture);
            }
        }
        
        public static string Series {
            get {
                return ResourceManager.GetString("Series", resourceCulture);
            }
        }
        
        public static string Refrigerant {
            get {
                return ResourceManager.GetString("Refrigerant", resourceCulture);
            }
        }
        
        public static string Indoor_TCCapa_FM {
            get {
                return ResourceManager.GetString("Indoor_TCCapa_FM", resourceCulture);
            }
        }
        
        public static string Indoor_HCCapa_FM {
            get {
                return ResourceManager.GetString("Indoor_HCCapa_FM", resourceCulture);
            }
        }
        
        public static string Outdoor_TCCapa_FM {
            get {
                return ResourceManager.GetString("Outdoor_TCCapa_FM", resourceCulture);
            }
        }
        
        public static string Outdoor_HCCapa_FM {
            get {
                return ResourceManager.GetString("Outdoor_HCCapa_FM", resourceCulture);
            }
        }
        
        public static string Indoor_TCCapa_ML {
            get {
                return ResourceManager.GetString("Indoor_TCCapa_ML", resourceCulture);
            }
        }
        
        public static string Indoor_HCCapa_ML {
            get {
                return ResourceManager.GetString("Indoor_HCCapa_ML", resourceCulture);
            }
        }
        
        public static string Outdoor_TCCapa_ML {
            get {
                return ResourceManager.GetString("Outdoor_TCCapa_ML", resourceCulture);
            }
        }
        
        public static string Outdoor_HCCapa_ML {
            get {
                return ResourceManager.GetString("Outdoor_HCCapa_ML", resourceCulture);
            }
        }
        
        public static string Indoor_TCCapa_SN {
            get {
                return ResourceManager.GetString("Indoor_TCCapa_SN", resourceCulture);
            }
        }
        
        public static string Indoor_HCCapa_SN {
            get {
                return ResourceManager.GetString("Indoor_HCCapa_SN", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap btn_add1 {
            get {
                object obj = ResourceManager.GetObject("btn_add1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btn_advice {
            get {
                object obj = ResourceManager.GetObject("btn_advice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap s_combine {
            get {
                object obj = ResourceManager.GetObject("s_combine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap s_release {
            get {
                object obj = ResourceManager.GetObject("s_release", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btn_cancel1 {
            get {
                object obj = ResourceManager.GetObject("btn_cancel1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
