//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx (the keys the code reads).
//------------------------------------------------------------------------------

namespace Inst_Draw.Properties
{
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Inst_Draw.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string APP_NAME
        {
            get { return ResourceManager.GetString("APP_NAME", resourceCulture); }
        }

        internal static string Series
        {
            get { return ResourceManager.GetString("Series", resourceCulture); }
        }

        internal static System.Drawing.Bitmap EEV_ico
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EEV_ico", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Ftu_Mark
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Ftu_Mark", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Indr_Err
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Indr_Err", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap JunctionBox
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("JunctionBox", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Outdr_Err
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Outdr_Err", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap RadioButtonNO
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonNO", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap RadioButtonOFF
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonOFF", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap RadioButtonON
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonON", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Rotate
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Rotate", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Signal_Amplifier
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Signal_Amplifier", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap img_DXK_Control
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("img_DXK_Control", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap img_DXK_EEV
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("img_DXK_EEV", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap img_DXK_Separation
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("img_DXK_Separation", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap img_RB_Unit_M
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("img_RB_Unit_M", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap img_RB_Unit_S
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("img_RB_Unit_S", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_Breaker
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_Breaker", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_Header26
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_Header26", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_Header28
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_Header28", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_Header36
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_Header36", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_Header38
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_Header38", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_OtherFloor
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_OtherFloor", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_OutdoorUnitBranch
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_OutdoorUnitBranch", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_OutdoorUnitBranch3
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_OutdoorUnitBranch3", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_PressureKit
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_PressureKit", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_Select
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_Select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_SeparationTube
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_SeparationTube", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_SeparationTube2
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_SeparationTube2", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap toolbox_SeparationTube3
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("toolbox_SeparationTube3", resourceCulture))); }
        }

        internal static System.Drawing.Icon img_remocon
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("img_remocon", resourceCulture))); }
        }
    }
}
