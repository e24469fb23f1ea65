/*
 * Loads the status icons for each unit kind once, in the constructor, into fixed bitmap arrays and
 * hands them out by index. The single-argument getters use an enm_ImageIcon value as the index.
 * The (status, auto) overloads use the status and fall back to the auto value when the status is
 * IMG_NON. Get_IndoorImageIcon and the two Get_IndoorImageIcon_Enm overloads pick the array from
 * the indoor type. The overloads that take a data row switch to the future-unit set when
 * FutureFlag is 1. The same Bitmap objects are returned to every caller.
 */
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public class ImageClass
    {

        /// <summary>
        /// Each array is indexed by an enm_ImageIcon value cast to int, so the slot order filled in
        /// the constructor has to follow that enum's order. A getter given a value past its array's
        /// length throws IndexOutOfRangeException.
        /// </summary>
        private System.Drawing.Bitmap[] g_IndrbitMap = new System.Drawing.Bitmap[5];
        /// <summary>
        /// Only the outdoor array has a sixth slot, filled from Outer_Parcial, so index 5 is valid
        /// only in get_OutdrIcon.
        /// </summary>
        private System.Drawing.Bitmap[] g_OutdrbitMap = new System.Drawing.Bitmap[6];
        private System.Drawing.Bitmap[] g_OAUbitMap = new System.Drawing.Bitmap[5];
        private System.Drawing.Bitmap[] g_DXKbitMap = new System.Drawing.Bitmap[5];
        private System.Drawing.Bitmap[] g_DXKOAUbitMap = new System.Drawing.Bitmap[5];
        private System.Drawing.Bitmap[] g_FtrbitMap = new System.Drawing.Bitmap[5];
        /// <summary>
        /// This array has only three slots, so get_NetWorkcon accepts indexes 0 to 2, and slots 0
        /// and 1 hold the same picture.
        /// </summary>
        private System.Drawing.Bitmap[] g_NetWbitMap = new System.Drawing.Bitmap[3];
        private System.Drawing.Bitmap g_ErrbitMap;

        public ImageClass()
        {
            // Every slot is filled here once and then shared. If any resource load throws, the
            // remaining assignments are skipped and the exception is discarded, so the later slots
            // and g_ErrbitMap stay null and their getters return null.
            try
            {
                System.Drawing.Icon wIcon;
                wIcon = NewVRF.Resources.ResourceGif.Indr_Normal; g_IndrbitMap[0] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Indr_Manual; g_IndrbitMap[1] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Indr_Err; g_IndrbitMap[2] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Indr_Alarm; g_IndrbitMap[3] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Indr_Discon; g_IndrbitMap[4] = wIcon.ToBitmap();

                wIcon = NewVRF.Resources.ResourceGif.Outdr_Normal; g_OutdrbitMap[0] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Outdr_Manual; g_OutdrbitMap[1] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Outdr_Err; g_OutdrbitMap[2] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Outdr_Alarm; g_OutdrbitMap[3] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Outdr_Discon; g_OutdrbitMap[4] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Outer_Parcial; g_OutdrbitMap[5] = wIcon.ToBitmap();

                // Slots 0 and 1 both load the Manual icon and slots 2 and 3 both load the Err
                // icon, so the OAU, DXK and DXKOAU sets show one picture for each pair of indexes;
                // the future set pairs Normal and Err the same way.
                wIcon = NewVRF.Resources.ResourceGif.OAU_Manual; g_OAUbitMap[0] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.OAU_Manual; g_OAUbitMap[1] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.OAU_Err; g_OAUbitMap[2] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.OAU_Err; g_OAUbitMap[3] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.OAU_Discon; g_OAUbitMap[4] = wIcon.ToBitmap();

                wIcon = NewVRF.Resources.ResourceGif.DXK_Manual; g_DXKbitMap[0] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.DXK_Manual; g_DXKbitMap[1] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.DXK_Err; g_DXKbitMap[2] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.DXK_Err; g_DXKbitMap[3] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.DXK_Discon; g_DXKbitMap[4] = wIcon.ToBitmap();

                wIcon = NewVRF.Resources.ResourceGif.DXKOAU_Manual; g_DXKOAUbitMap[0] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.DXKOAU_Manual; g_DXKOAUbitMap[1] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.DXKOAU_Err; g_DXKOAUbitMap[2] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.DXKOAU_Err; g_DXKOAUbitMap[3] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.DXKOAU_Discon; g_DXKOAUbitMap[4] = wIcon.ToBitmap();

                wIcon = NewVRF.Resources.ResourceGif.Ftu_Normal; g_FtrbitMap[0] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Ftu_Normal; g_FtrbitMap[1] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Ftu_Err; g_FtrbitMap[2] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Ftu_Err; g_FtrbitMap[3] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.Ftu_Discon; g_FtrbitMap[4] = wIcon.ToBitmap();

                wIcon = NewVRF.Resources.ResourceGif.NetW_Normal; g_NetWbitMap[0] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.NetW_Normal; g_NetWbitMap[1] = wIcon.ToBitmap();
                wIcon = NewVRF.Resources.ResourceGif.NetW_Err; g_NetWbitMap[2] = wIcon.ToBitmap();

                // This bitmap comes from the system error icon rather than the resource set, and
                // it is loaded last, so it is null if any earlier load threw.
                g_ErrbitMap = System.Drawing.SystemIcons.Error.ToBitmap();
            }
            catch { }
        }

        public System.Drawing.Bitmap get_IndrIcon(enm_ImageIcon enm)
        { 
            return g_IndrbitMap[(int)enm];
        }

        /// <summary>
        /// When pi_Status equals IMG_NON, the auto value becomes the index; otherwise pi_Status is
        /// used as is. Example: status IMG_NON with auto 1 returns slot 1, while status 2 returns
        /// slot 2 whatever the auto value. The other (status, auto) overloads repeat this fallback.
        /// </summary>
        public System.Drawing.Bitmap get_IndrIcon(int pi_Status, int pi_Auto)
        {
            int wi_nm = pi_Status;
            if (pi_Status == (int)enm_ImageIcon.IMG_NON)
            {
                wi_nm = pi_Auto;
            }
            return g_IndrbitMap[wi_nm];
        }
        public System.Drawing.Bitmap get_FtrIndrIcon(enm_ImageIcon enm)
        {
            return g_FtrbitMap[(int)enm];
        }

        public System.Drawing.Bitmap get_FtrIndrIcon(int pi_Status, int pi_Auto)
        {
            int wi_nm = pi_Status;
            if (pi_Status == (int)enm_ImageIcon.IMG_NON)
            {
                wi_nm = pi_Auto;
            }
            return g_FtrbitMap[wi_nm];
        }

        public System.Drawing.Bitmap get_OutdrIcon(enm_ImageIcon enm)
        {
            return g_OutdrbitMap[(int)enm];
        }
        public System.Drawing.Bitmap get_ErrIcon()
        {
            return g_ErrbitMap;
        }
        public System.Drawing.Bitmap get_OAUIcon(enm_ImageIcon enm)
        {
            return g_OAUbitMap[(int)enm];
        }

        public System.Drawing.Bitmap get_OAUIcon(int pi_Status, int pi_Auto)
        {
            int wi_nm = pi_Status;
            if (pi_Status == (int)enm_ImageIcon.IMG_NON)
            {
                wi_nm = pi_Auto;
            }
            return g_OAUbitMap[wi_nm];
        }
        public System.Drawing.Bitmap get_DXKIcon(enm_ImageIcon enm)
        {
            return g_DXKbitMap[(int)enm];
        }

        public System.Drawing.Bitmap get_DXKIcon(int pi_Status, int pi_Auto)
        {
            int wi_nm = pi_Status;
            if (pi_Status == (int)enm_ImageIcon.IMG_NON)
            {
                wi_nm = pi_Auto;
            }
            return g_DXKbitMap[wi_nm];
        }

        public System.Drawing.Bitmap get_DXKOAUIcon(enm_ImageIcon enm)
        {
            return g_DXKOAUbitMap[(int)enm];
        }

        public System.Drawing.Bitmap get_DXKOAUIcon(int pi_Status, int pi_Auto)
        {
            int wi_nm = pi_Status;
            if (pi_Status == (int)enm_ImageIcon.IMG_NON)
            {
                wi_nm = pi_Auto;
            }
            return g_DXKOAUbitMap[wi_nm];
        }

        public System.Drawing.Bitmap get_NetWorkcon(enm_ImageIcon enm)
        {
            return g_NetWbitMap[(int)enm];
        }

        /// <summary>
        /// With only three slots here, a status or auto value of 3 or more throws.
        /// </summary>
        public System.Drawing.Bitmap get_NetWorkcon(int pi_Status, int pi_Auto)
        {
            int wi_nm = pi_Status;
            if (pi_Status == (int)enm_ImageIcon.IMG_NON)
            {
                wi_nm = pi_Auto;
            }
            return g_NetWbitMap[wi_nm];
        }


        /// <summary>
        /// Starts from the plain indoor icon and replaces it according to INDR_Type. OA and OA duct
        /// both map to the OAU set, DX maps to DXK, and DX plus OA maps to DXKOAU; any other type
        /// keeps the indoor icon. The row must have INDR_Type and FutureFlag columns, or the
        /// DataRow indexer throws.
        /// </summary>
        public System.Drawing.Bitmap Get_IndoorImageIcon(int p_Status, int MA_Flag, System.Data.DataRow pdtR_Indoor)
        {
            System.Drawing.Bitmap wbit = get_IndrIcon(p_Status, MA_Flag);

            // The type text is parsed again in each branch, but the branches exclude each other,
            // so at most one set replaces the default.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) == (int)enm_IndoorType.Indoor_OA)
            {
                wbit = get_OAUIcon(p_Status, MA_Flag);
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) == (int)enm_IndoorType.Indoor_DX)
            {
                wbit = get_DXKIcon(p_Status, MA_Flag);
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) == (int)enm_IndoorType.enm_DX_OA)
            {
                wbit = get_DXKOAUIcon(p_Status, MA_Flag);
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) == (int)enm_IndoorType.enm_OA_Duct)
            {
                wbit = get_OAUIcon(p_Status, MA_Flag);
            }

            //Future Room추가
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["FutureFlag"].ToString()) == 1)
            {
                // The auto value is passed here, so a future unit with status IMG_NON takes
                // the slot picked by its auto value.
                wbit = get_FtrIndrIcon(p_Status, MA_Flag);
            }

            // A FutureFlag of 1 has already overridden the type choice above, so future units of
            // every type get the future icon.
            return wbit;
        }

        /// <summary>
        /// Uses the same type selection and future override as Get_IndoorImageIcon, but the caller
        /// passes the icon index directly, so there is no fallback to an auto value.
        /// </summary>
        public System.Drawing.Bitmap Get_IndoorImageIcon_Enm(System.Data.DataRow pdtR_Indoor, enm_ImageIcon p_ImgIcon)
        {
            System.Drawing.Bitmap wbit = get_IndrIcon(p_ImgIcon);

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) == (int)enm_IndoorType.Indoor_OA)
            {
                wbit = get_OAUIcon(p_ImgIcon);
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) == (int)enm_IndoorType.Indoor_DX)
            {
                wbit = get_DXKIcon(p_ImgIcon);
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) == (int)enm_IndoorType.enm_DX_OA)
            {
                wbit = get_DXKOAUIcon(p_ImgIcon);
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) == (int)enm_IndoorType.enm_OA_Duct)
            {
                wbit = get_OAUIcon(p_ImgIcon);
            }

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["FutureFlag"].ToString()) == 1)
            {
                wbit = get_FtrIndrIcon(p_ImgIcon);
            }

            return wbit;
        }

        /// <summary>
        /// Takes the indoor type as an int instead of a row and never checks a future flag, so it
        /// cannot return a future-unit icon.
        /// </summary>
        public System.Drawing.Bitmap Get_IndoorImageIcon_Enm(int pi_INDR_Type, enm_ImageIcon p_ImgIcon)
        {
            System.Drawing.Bitmap wbit = get_IndrIcon(p_ImgIcon);

            if (pi_INDR_Type == (int)enm_IndoorType.Indoor_OA)
            {
                wbit = get_OAUIcon(p_ImgIcon);
            }
            else if (pi_INDR_Type == (int)enm_IndoorType.Indoor_DX)
            {
                wbit = get_DXKIcon(p_ImgIcon);
            }
            else if (pi_INDR_Type == (int)enm_IndoorType.enm_DX_OA)
            {
                wbit = get_DXKOAUIcon(p_ImgIcon);
            }
            else if (pi_INDR_Type == (int)enm_IndoorType.enm_OA_Duct)
            {
                wbit = get_OAUIcon(p_ImgIcon);
            }

            return wbit;
        }
    }
}
