namespace NewVRF.Forms
{
    /// <summary>
    /// 配管画面の定数
    /// The constants the piping screen reads through GLB: the Outdoor data set's table positions
    /// (see XMLFileAccess: 1 Dan/connection info, 5 RB connections) and the codes written into
    /// those tables.
    /// </summary>
    public static class GLB
    {
        /// <summary>Preference "Length" 0: metre (1: feet).</summary>
        public const int LGTH_M_MODE = 0;

        /// <summary>HrFlag of a heat recovery system (branch units).</summary>
        public const int FNC_HR_TYPE = 1;

        /// <summary>Utils._dstOutdoor.Tables[1]: Dan, DanInfo, HdrInfo, SPInfo per CnectOrder.</summary>
        public const int f_DtOutdr_CnectOrder = 1;

        /// <summary>Utils._dstOutdoor.Tables[5]: RBInfo, NozzleNo, RB_Mconnect (V2 only).</summary>
        public const int f_DtOutdr_RBUnit = 5;

        /// <summary>
        /// Tables after the six the project loads; the screen removes their rows only when the
        /// data set holds them.
        /// </summary>
        public const int f_DtOutdr_PipeLength = 6;
        public const int f_DtOutdr_PipeSizeErr = 7;

        /// <summary>SPInfo codes (弊社コード): 10 saved RB unit, 100 connect type, 200 PRC/EV kit.</summary>
        public const int f_IndrPP_savedRb = 10;
        public const int f_IndrPP_Connect = 100;
        public const int f_IndrPP_EVKit = 200;

        /// <summary>Outdoor option Kind of the RB unit options (the rows DrawPiping writes).</summary>
        public const int f_OptNo_RyInfo = (int)enm_MaterialKind.RbUnit;

        /// <summary>V3 control flags that make the outdoor unit be selected again.</summary>
        public const int f_V3Control2_JPN_Bottom_UP = 2;
        public const int f_V3Control5_NA_V1 = 5;
        public const int f_V3Control6_NA_V1_1 = 6;
        public const int f_V3Control7_NA_V2 = 7;
        public const int f_V3Control8_Singapor = 8;
        public const int f_V3Control9_FVPJ_AZ = 9;

        /// <summary>Positions in the outdoor pipe length list (7 parts).</summary>
        public enum PIPIG_PARTS_FORM
        {
            POS_DanJIUP = 1,
            POS_PlnghtL_JIMX = 6,
        }

        /// <summary>
        /// Connect-type indoor unit types: special types from 29000 up, which the type lists
        /// leave out.
        /// </summary>
        public enum REFRIGERANT
        {
            TYPE_INDOOR_CONNECT = 29001,
            TYPE_INDOOR_SLIMCONNECT = 29002,
        }
    }
}
