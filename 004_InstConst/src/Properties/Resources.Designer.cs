namespace Inst_Const.Properties
{
    /// <summary>
    /// 強型別資源類別，用於查詢當地語系化字串和圖片等
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Inst_Const.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static global::System.Drawing.Bitmap about
        {
            get
            {
                object obj = ResourceManager.GetObject("about", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string APP_NAME
        {
            get
            {
                return ResourceManager.GetString("APP_NAME", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap btn_add1
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_add1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap btn_advice
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_advice", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap btn_cancel1
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_cancel1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap Lon_Convertor_Image128_1
        {
            get
            {
                object obj = ResourceManager.GetObject("Lon_Convertor_Image128_1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap Lon_Convertor_Image128_2
        {
            get
            {
                object obj = ResourceManager.GetObject("Lon_Convertor_Image128_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap Lon_Convertor_Image400_1
        {
            get
            {
                object obj = ResourceManager.GetObject("Lon_Convertor_Image400_1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap Lon_Convertor_Image400_2
        {
            get
            {
                object obj = ResourceManager.GetObject("Lon_Convertor_Image400_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Icon NetworkConvertor
        {
            get
            {
                object obj = ResourceManager.GetObject("NetworkConvertor", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        public static global::System.Drawing.Icon NetworkConvertor_Error
        {
            get
            {
                object obj = ResourceManager.GetObject("NetworkConvertor_Error", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        public static global::System.Drawing.Icon NetworkConvertor_Manual
        {
            get
            {
                object obj = ResourceManager.GetObject("NetworkConvertor_Manual", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        public static global::System.Drawing.Icon NetworkConvertor_Normal
        {
            get
            {
                object obj = ResourceManager.GetObject("NetworkConvertor_Normal", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        public static string Prg_Inst_Output
        {
            get
            {
                return ResourceManager.GetString("Prg_Inst_Output", resourceCulture);
            }
        }

        public static string Prg_Menu
        {
            get
            {
                return ResourceManager.GetString("Prg_Menu", resourceCulture);
            }
        }

        public static string Prg_Output
        {
            get
            {
                return ResourceManager.GetString("Prg_Output", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap RB4_dim
        {
            get
            {
                object obj = ResourceManager.GetObject("RB4_dim", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap RB4_dim_Wp
        {
            get
            {
                object obj = ResourceManager.GetObject("RB4_dim_Wp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap RB4_dim_WpJ
        {
            get
            {
                object obj = ResourceManager.GetObject("RB4_dim_WpJ", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string Refrigerant
        {
            get
            {
                return ResourceManager.GetString("Refrigerant", resourceCulture);
            }
        }

        public static string Series
        {
            get
            {
                return ResourceManager.GetString("Series", resourceCulture);
            }
        }
    }
}
