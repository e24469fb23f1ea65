using System.Data;
using System.Drawing;
using Inst_Const.Resources;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const
{
    /// <summary>
    /// The unit icons of the lists and drawings. Each family holds one image per status, indexed
    /// by enm_ImageIcon (Normal, Manual, Error, Alarm, Discon); the int overloads take a status
    /// and, for status 0, the auto (MA) index instead.
    /// </summary>
    public class ImageClass
    {
        public Bitmap[] IndrIcon { get; }
        public Bitmap[] FtrIndrIcon { get; }
        public Bitmap[] OutdrIcon { get; }
        public Bitmap[] OAUIcon { get; }
        public Bitmap[] DXKIcon { get; }
        public Bitmap[] DXKOAUIcon { get; }
        public Bitmap[] VRFIcon { get; }
        public Bitmap[] NetConvIcon { get; }
        public Bitmap[] SysConIcon { get; }
        public Bitmap[] SysConLiteIcon { get; }
        public Bitmap[] GroupRemoteIcon { get; }
        public Bitmap[] TouchPanelIcon { get; }
        public Bitmap[] CentralConIcon { get; }
        public Bitmap[] RBunit1Icon { get; }
        public Bitmap[] RBunit4Icon { get; }
        private readonly Bitmap[] g_SignalAmpbitMap;
        private readonly Bitmap[] g_SignalAmpbitMapSmall;

        public ImageClass()
        {
            IndrIcon = new Bitmap[] { ResourceGif.Indr_Normal, ResourceGif.Indr_Manual, ResourceGif.Indr_Err, ResourceGif.Indr_Alarm, ResourceGif.Indr_Discon };
            FtrIndrIcon = new Bitmap[] { ResourceGif.Ftu_Normal, ResourceGif.Ftu_Mark, ResourceGif.Ftu_Err, ResourceGif.Ftu_Normal, ResourceGif.Ftu_Discon };
            OutdrIcon = new Bitmap[] { ResourceGif.Outdr_Normal, ResourceGif.Outdr_Manual, ResourceGif.Outdr_Err, ResourceGif.Outdr_Alarm, ResourceGif.Outdr_Discon };
            OAUIcon = new Bitmap[] { ResourceGif.OAU_Mark, ResourceGif.OAU_Manual, ResourceGif.OAU_Err, ResourceGif.OAU_Mark, ResourceGif.OAU_Discon };
            DXKIcon = new Bitmap[] { ResourceGif.DXKit, ResourceGif.DXK_Manual, ResourceGif.DXK_Err, ResourceGif.DXKit, ResourceGif.DXK_Discon };
            DXKOAUIcon = new Bitmap[] { ResourceGif.DXKit, ResourceGif.DXKOAU_Manual, ResourceGif.DXKOAU_Err, ResourceGif.DXKit, ResourceGif.DXKOAU_Discon };
            VRFIcon = new Bitmap[] { ResourceGif.VRF_Normal_24, ResourceGif.VRF_Normal_24, ResourceGif.VRF_Error_24, ResourceGif.VRF_Alarm_24, ResourceGif.VRF_Normal_24 };
            NetConvIcon = new Bitmap[] { ResourceGif.NW_Conv_Normal_24, ResourceGif.NW_Conv_Normal_24, ResourceGif.NW_Conv_Error_24, ResourceGif.NW_Conv_Alarm_24, ResourceGif.NW_Conv_Discon_24 };
            SysConIcon = new Bitmap[] { ResourceGif.SysCon_Normal_24, ResourceGif.SysCon_Normal_24, ResourceGif.SysCon_Error_24, ResourceGif.SysCon_Alarm_24, ResourceGif.SysCon_Discon_24 };
            SysConLiteIcon = SysConIcon;
            GroupRemoteIcon = new Bitmap[] { ResourceGif.Group_RC_Normal_24, ResourceGif.Group_RC_Normal_24, ResourceGif.Group_RC_Error_24, ResourceGif.Group_RC_Alarm_24, ResourceGif.Group_RC_Discon_24 };
            TouchPanelIcon = new Bitmap[] { ResourceGif.TouchPanel_Normal_24, ResourceGif.TouchPanel_Normal_24, ResourceGif.TouchPanel_Error_24, ResourceGif.TouchPanel_Alarm_24, ResourceGif.TouchPanel_Discon_24 };
            CentralConIcon = new Bitmap[] { ResourceGif.Central_Normal_24, ResourceGif.Central_Normal_24, ResourceGif.Central_Erroe_24, ResourceGif.Central_Alarm_24, ResourceGif.Central_Discon_24 };
            RBunit1Icon = new Bitmap[] { Properties.Resources.RB4_dim, Properties.Resources.RB4_dim, Properties.Resources.RB4_dim, Properties.Resources.RB4_dim, Properties.Resources.RB4_dim };
            RBunit4Icon = RBunit1Icon;
            g_SignalAmpbitMap = new Bitmap[] { ResourceGif.Signal_Amp_Normal_32, ResourceGif.Signal_Amp_Normal_32, ResourceGif.Signal_Amp_Error_32, ResourceGif.Signal_Amp_Alarm_32, ResourceGif.Signal_Amp_Discon_32 };
            g_SignalAmpbitMapSmall = new Bitmap[] { ResourceGif.Signal_Amp_Normal_24, ResourceGif.Signal_Amp_Normal_24, ResourceGif.Signal_Amp_Error_24, ResourceGif.Signal_Amp_Alarm_24, ResourceGif.Signal_Amp_Discon_24 };
        }

        /// <summary>Status 0 falls back to the auto index.</summary>
        private static Bitmap statusIcon(Bitmap[] icons, int pi_Status, int pi_Auto)
        {
            return icons[pi_Status == 0 ? pi_Auto : pi_Status];
        }

        public Bitmap get_IndrIcon(enm_ImageIcon enm) { return IndrIcon[(int)enm]; }
        public Bitmap get_IndrIcon(int pi_Status, int pi_Auto) { return statusIcon(IndrIcon, pi_Status, pi_Auto); }
        public Bitmap get_FtrIndrIcon(enm_ImageIcon enm) { return FtrIndrIcon[(int)enm]; }
        public Bitmap get_FtrIndrIcon(int pi_Status, int pi_Auto) { return statusIcon(FtrIndrIcon, pi_Status, pi_Auto); }
        public Bitmap get_OAUIcon(enm_ImageIcon enm) { return OAUIcon[(int)enm]; }
        public Bitmap get_OAUIcon(int pi_Status, int pi_Auto) { return statusIcon(OAUIcon, pi_Status, pi_Auto); }
        public Bitmap get_DXKIcon(enm_ImageIcon enm) { return DXKIcon[(int)enm]; }
        public Bitmap get_DXKIcon(int pi_Status, int pi_Auto) { return statusIcon(DXKIcon, pi_Status, pi_Auto); }
        public Bitmap get_DXKOAUIcon(enm_ImageIcon enm) { return DXKOAUIcon[(int)enm]; }
        public Bitmap get_DXKOAUIcon(int pi_Status, int pi_Auto) { return statusIcon(DXKOAUIcon, pi_Status, pi_Auto); }
        public Bitmap get_VRFIcon(enm_ImageIcon enm) { return VRFIcon[(int)enm]; }
        public Bitmap get_SignalAmpIcon(enm_ImageIcon enm) { return g_SignalAmpbitMap[(int)enm]; }
        public Bitmap get_SignalAmpIconSmall(enm_ImageIcon enm) { return g_SignalAmpbitMapSmall[(int)enm]; }
        public Bitmap get_ErrIcon() { return OutdrIcon[(int)enm_ImageIcon.Error]; }

        /// <summary>
        /// Icon of an indoor row by its type (OAU, DX kit, DX kit OAU, other indoor); a future unit
        /// (FutureFlag 1) gets the future icon.
        /// </summary>
        public Bitmap Get_IndoorImageIcon(int p_Status, int MA_Flag, DataRow pdtR_Indoor)
        {
            Bitmap wbit = Get_IndoorImageIcon_Enm(STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()), (enm_ImageIcon)(p_Status == 0 ? MA_Flag : p_Status));
            if (STC_GLB.Cnvrt_int(0, pdtR_Indoor["FutureFlag"].ToString()) == 1)
            {
                wbit = get_FtrIndrIcon(p_Status, MA_Flag);
            }
            return wbit;
        }

        public Bitmap Get_IndoorImageIcon_Enm(DataRow pdtR_Indoor, enm_ImageIcon p_ImgIcon)
        {
            Bitmap wbit = Get_IndoorImageIcon_Enm(STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()), p_ImgIcon);
            if (STC_GLB.Cnvrt_int(0, pdtR_Indoor["FutureFlag"].ToString()) == 1)
            {
                wbit = get_FtrIndrIcon(p_ImgIcon);
            }
            return wbit;
        }

        public Bitmap Get_IndoorImageIcon_Enm(int pi_INDR_Type, enm_ImageIcon p_ImgIcon)
        {
            switch (pi_INDR_Type)
            {
                case (int)enm_IndrType.OA_Unit:
                    return get_OAUIcon(p_ImgIcon);
                case (int)enm_IndrType.DX_Kit:
                    return get_DXKIcon(p_ImgIcon);
                case (int)enm_IndrType.DX_kit_AOU:
                    return get_DXKOAUIcon(p_ImgIcon);
                default:
                    return get_IndrIcon(p_ImgIcon);
            }
        }
    }
}
