/*
 * Loads every unit icon family once into arrays indexed by status, then serves them through lookup
 * methods. Callers pass either an enm_ImageIcon, used directly as the index, or a raw status plus
 * an auto index, where status 0 selects the auto index. Indoor rows are resolved from their
 * INDR_Type and FutureFlag columns: the type picks the OAU, DX kit, DX kit OAU or plain indoor
 * family, and FutureFlag 1 overrides that with the future family. SysConLiteIcon and RBunit4Icon
 * are the same arrays as SysConIcon and RBunit1Icon.
 */
using System.Data;
using System.Drawing;
using Inst_Const.Resources;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const
{
    /// <summary>
    /// The unit icons of the lists and drawings. Each family holds one image per status, indexed
    /// by enm_ImageIcon (Normal, Manual, Error, Alarm, Discon; outdoor units also Parcial); the int overloads take a status
    /// and, for status 0, the auto (MA) index instead.
    /// </summary>
    public class ImageClass
    {
        public Bitmap[] IndrIcon { get; }
        public Bitmap[] FtrIndrIcon { get; }
        /// <summary>
        /// The sixth entry, the partial image, exists only in this family; every other family holds
        /// five, so any index above 4 throws there.
        /// </summary>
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
        /// <summary>
        /// Larger and smaller signal amplifier sets, read only through get_SignalAmpIcon and
        /// get_SignalAmpIconSmall.
        /// </summary>
        private readonly Bitmap[] g_SignalAmpbitMap;
        private readonly Bitmap[] g_SignalAmpbitMapSmall;

        public ImageClass()
        {
            // Each family is listed in status order: normal, manual, error, alarm, disconnected.
            // Where a family has no image for a status, one of its own images fills that slot, so
            // every array keeps five entries and any status index up to 4 stays valid.
            IndrIcon = new Bitmap[] { bmp(ResourceGif.Indr_Normal), bmp(ResourceGif.Indr_Manual), bmp(ResourceGif.Indr_Err), bmp(ResourceGif.Indr_Alarm), bmp(ResourceGif.Indr_Discon) };
            // The future family repeats its normal image in the alarm slot, and the OAU, DX kit
            // and DX kit OAU families repeat their first image there too.
            FtrIndrIcon = new Bitmap[] { bmp(ResourceGif.Ftu_Normal), bmp(ResourceGif.Ftu_Mark), bmp(ResourceGif.Ftu_Err), bmp(ResourceGif.Ftu_Normal), bmp(ResourceGif.Ftu_Discon) };
            OutdrIcon = new Bitmap[] { bmp(ResourceGif.Outdr_Normal), bmp(ResourceGif.Outdr_Manual), bmp(ResourceGif.Outdr_Err), bmp(ResourceGif.Outdr_Alarm), bmp(ResourceGif.Outdr_Discon), bmp(ResourceGif.Outer_Parcial) };
            OAUIcon = new Bitmap[] { bmp(ResourceGif.OAU_Mark), bmp(ResourceGif.OAU_Manual), bmp(ResourceGif.OAU_Err), bmp(ResourceGif.OAU_Mark), bmp(ResourceGif.OAU_Discon) };
            DXKIcon = new Bitmap[] { bmp(ResourceGif.DXKit), bmp(ResourceGif.DXK_Manual), bmp(ResourceGif.DXK_Err), bmp(ResourceGif.DXKit), bmp(ResourceGif.DXK_Discon) };
            DXKOAUIcon = new Bitmap[] { bmp(ResourceGif.DXKit), bmp(ResourceGif.DXKOAU_Manual), bmp(ResourceGif.DXKOAU_Err), bmp(ResourceGif.DXKit), bmp(ResourceGif.DXKOAU_Discon) };
            VRFIcon = new Bitmap[] { bmp(ResourceGif.VRF_Normal_24), bmp(ResourceGif.VRF_Normal_24), bmp(ResourceGif.VRF_Error_24), bmp(ResourceGif.VRF_Alarm_24), bmp(ResourceGif.VRF_Normal_24) };
            NetConvIcon = new Bitmap[] { bmp(ResourceGif.NW_Conv_Normal_24), bmp(ResourceGif.NW_Conv_Normal_24), bmp(ResourceGif.NW_Conv_Error_24), bmp(ResourceGif.NW_Conv_Alarm_24), bmp(ResourceGif.NW_Conv_Discon_24) };
            SysConIcon = new Bitmap[] { bmp(ResourceGif.SysCon_Normal_24), bmp(ResourceGif.SysCon_Normal_24), bmp(ResourceGif.SysCon_Error_24), bmp(ResourceGif.SysCon_Alarm_24), bmp(ResourceGif.SysCon_Discon_24) };
            // This is an alias, not a copy, so an element replaced through one property shows
            // through the other.
            SysConLiteIcon = SysConIcon;
            GroupRemoteIcon = new Bitmap[] { bmp(ResourceGif.Group_RC_Normal_24), bmp(ResourceGif.Group_RC_Normal_24), bmp(ResourceGif.Group_RC_Error_24), bmp(ResourceGif.Group_RC_Alarm_24), bmp(ResourceGif.Group_RC_Discon_24) };
            TouchPanelIcon = new Bitmap[] { bmp(ResourceGif.TouchPanel_Normal_24), bmp(ResourceGif.TouchPanel_Normal_24), bmp(ResourceGif.TouchPanel_Error_24), bmp(ResourceGif.TouchPanel_Alarm_24), bmp(ResourceGif.TouchPanel_Discon_24) };
            CentralConIcon = new Bitmap[] { bmp(ResourceGif.Central_Normal_24), bmp(ResourceGif.Central_Normal_24), bmp(ResourceGif.Central_Erroe_24), bmp(ResourceGif.Central_Alarm_24), bmp(ResourceGif.Central_Discon_24) };
            // All five slots hold the same image, so this family never varies with status;
            // RBunit4Icon below aliases this same array.
            RBunit1Icon = new Bitmap[] { bmp(Properties.Resources.RB4_dim), bmp(Properties.Resources.RB4_dim), bmp(Properties.Resources.RB4_dim), bmp(Properties.Resources.RB4_dim), bmp(Properties.Resources.RB4_dim) };
            RBunit4Icon = RBunit1Icon;
            g_SignalAmpbitMap = new Bitmap[] { bmp(ResourceGif.Signal_Amp_Normal_32), bmp(ResourceGif.Signal_Amp_Normal_32), bmp(ResourceGif.Signal_Amp_Error_32), bmp(ResourceGif.Signal_Amp_Alarm_32), bmp(ResourceGif.Signal_Amp_Discon_32) };
            g_SignalAmpbitMapSmall = new Bitmap[] { bmp(ResourceGif.Signal_Amp_Normal_24), bmp(ResourceGif.Signal_Amp_Normal_24), bmp(ResourceGif.Signal_Amp_Error_24), bmp(ResourceGif.Signal_Amp_Alarm_24), bmp(ResourceGif.Signal_Amp_Discon_24) };
        }

        /// <summary>
        /// Icon resources are converted to Bitmap and Bitmap resources pass through unchanged, so
        /// every family stores Bitmap whatever the resource type.
        /// </summary>
        private static Bitmap bmp(Icon po_Icon) { return po_Icon.ToBitmap(); }

        private static Bitmap bmp(Bitmap po_Bitmap) { return po_Bitmap; }

        /// <summary>Status 0 falls back to the auto index.</summary>
        private static Bitmap statusIcon(Bitmap[] icons, int pi_Status, int pi_Auto)
        {
            // Status 0 with auto 1 returns icons[1], the manual image; status 2 returns icons[2]
            // whatever auto is. Neither value is range-checked, so numbers outside the array
            // throw.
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
        /// <summary>
        /// The error image always comes from the outdoor family, whatever the unit type.
        /// </summary>
        public Bitmap get_ErrIcon() { return OutdrIcon[(int)enm_ImageIcon.Error]; }

        /// <summary>
        /// Icon of an indoor row by its type (OAU, DX kit, DX kit OAU, other indoor); a future unit
        /// (FutureFlag 1) gets the future icon.
        /// </summary>
        public Bitmap Get_IndoorImageIcon(int p_Status, int MA_Flag, DataRow pdtR_Indoor)
        {
            // Status 0 selects MA_Flag before the cast to enm_ImageIcon, as statusIcon does, and
            // the parsed INDR_Type picks the family.
            Bitmap wbit = Get_IndoorImageIcon_Enm(STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()), (enm_ImageIcon)(p_Status == 0 ? MA_Flag : p_Status));
            // The type icon is computed first and then replaced, so FutureFlag 1 wins over
            // INDR_Type. The future family gets the raw status and MA_Flag and applies the same
            // fallback.
            if (STC_GLB.Cnvrt_int(0, pdtR_Indoor["FutureFlag"].ToString()) == 1)
            {
                wbit = get_FtrIndrIcon(p_Status, MA_Flag);
            }
            return wbit;
        }

        public Bitmap Get_IndoorImageIcon_Enm(DataRow pdtR_Indoor, enm_ImageIcon p_ImgIcon)
        {
            // This works like the overload above, but the caller supplies an already chosen
            // enm_ImageIcon, so no status-0 fallback happens here.
            Bitmap wbit = Get_IndoorImageIcon_Enm(STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()), p_ImgIcon);
            if (STC_GLB.Cnvrt_int(0, pdtR_Indoor["FutureFlag"].ToString()) == 1)
            {
                wbit = get_FtrIndrIcon(p_ImgIcon);
            }
            return wbit;
        }

        public Bitmap Get_IndoorImageIcon_Enm(int pi_INDR_Type, enm_ImageIcon p_ImgIcon)
        {
            // Any type other than the three listed, unknown values included, falls to the plain
            // indoor family.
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
