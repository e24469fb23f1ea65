namespace Inst_Output
{
    // Names the output program's drawing and data code uses for codes stored in the project data,
    // each value is the code the caller compares with or passes on, as
    // the suite numbers it elsewhere (enum.cs, NewVRF's Utils and enums).

    /// <summary>DXF colour numbers of the lines and texts (as enum_DXF_color).</summary>
    public enum enm_LineColor
    {
        Red = (int)enum_DXF_color.red,
        Yellow = (int)enum_DXF_color.yellow,
        Green = (int)enum_DXF_color.green,
        CYAN = (int)enum_DXF_color.cyan,
        Blue = (int)enum_DXF_color.blue,
        Magenta = (int)enum_DXF_color.magenta,
        White = (int)enum_DXF_color.white,
        Dark_gray = (int)enum_DXF_color.dark_gray,
        Light_gray = (int)enum_DXF_color.light_gray,
        Black = (int)enum_DXF_color.black,
        Orange = (int)enum_DXF_color.orange,
    }

    /// <summary>DXF colour numbers passed to DXF_MLTEXT_COLOR beside plain numbers.</summary>
    public static class enm_ColorType
    {
        public const int RED = (int)enum_DXF_color.red;
        public const int BLUE = (int)enum_DXF_color.blue;
    }

    /// <summary>Log kind of SubMessageOut (1: error, as MDB_Access logs its failures).</summary>
    public enum enmMsgKind
    {
        MK_Err = 1,
    }

    /// <summary>Message numbers of M_Language read with Get_Language.</summary>
    public enum enmMsg
    {
        MG0001 = 1,
        MG0270 = 270,
        MG0433 = 433,
        MG0549 = 549,
        MG0720 = 720,
    }

    /// <summary>Database kinds of CommonModule.ChangeConnectMDB: the series database of the ML
    /// catalogue (MLT) and the database that holds the project's D_ tables (VRF, as PipingRecalc_Form
    /// reads them after ChangeConnectMDB(0)).</summary>
    public enum eum_MDBKind
    {
        SMDB = (int)NewVRF.Utils.enmMDB_Kind.MLT,
        ProjDB = (int)NewVRF.Utils.enmMDB_Kind.VRF,
    }

    public static class stcLibrary
    {
        /// <summary>Database kind of the country catalogue (the destination's VRF database).</summary>
        public enum MDB_KIND
        {
            CNTRYDB = (int)NewVRF.Utils.enmMDB_Kind.VRF,
        }
    }

    /// <summary>Kind of Get_PowerLineInfo: 1 reads the project's power table (D_Project_Power).</summary>
    public enum DBKIND
    {
        FORESIG = 1,
    }

    /// <summary>Material kinds of get_PowerLine_Units (T_MaterialDetail numbering).</summary>
    public enum enmCliPowerLine
    {
        MK_Outdoor = (int)enm_MaterialKind.Outdoor,
        MK_Indoor = (int)enm_MaterialKind.Indoor,
        MK_Con = (int)enm_MaterialKind.Controller,
        MK_Header = (int)NewVRF.Utils.EnmMaterialID.Header,
        MK_Ref = (int)enm_MaterialKind.RbUnit,
    }

    /// <summary>Kinds of Get_DXFFilesInfo, in the same material numbering.</summary>
    public enum enmDxfSrchType
    {
        DTK_Outdoor = (int)enm_MaterialKind.Outdoor,
        DTK_Indoor = (int)enm_MaterialKind.Indoor,
        DTK_Header = (int)NewVRF.Utils.EnmMaterialID.Header,
        DTK_RbUnit = (int)enm_MaterialKind.RbUnit,
    }

    /// <summary>Material kinds passed to CF_Wiring.get_Wiring_Project_Power.</summary>
    public enum eum_Power
    {
        eum_Indoor = (int)enm_MaterialKind.Indoor,
    }

    public enum eumControlerType
    {
        Indoor = (int)enm_MaterialKind.Indoor,
    }

    public enum eum_PIPING_WORK
    {
        RBCONTROLLER = (int)enm_MaterialKind.RbUnit,
    }

    /// <summary>Class of a D_VRF_Address row (as enum_AddressSetClass).</summary>
    public enum enmVRFAddress
    {
        Indoor = (int)enum_AddressSetClass.Indoor,
    }

    /// <summary>Page kinds of the refrigerant drawing (iFileNo, as enum_Output_Node): the
    /// transmission page draws the RC boxes, the power page the power lines, the third both.</summary>
    public enum eumFileNo
    {
        PIPING = (int)enum_Output_Node.RefriTrans,
        WIRING = (int)enum_Output_Node.RefriPower,
        BOTH = (int)enum_Output_Node.RefriTransPower,
    }

    /// <summary>FutureFlag of an indoor unit: 0 a real unit, 1 a future one.</summary>
    public enum enmFutureFlag
    {
        NonFuture = 0,
    }

    public enum eumFutureFlag
    {
        Future = 1,
    }

    /// <summary>RB unit kind (RBinfo): above DEVICE_UNIT2 an RB with more device units.</summary>
    public enum eum_DEVICE_TYPE
    {
        DEVICE_UNIT2 = 2,
    }

    /// <summary>Kind passed to draw_CtrlCnvt (its pi_HrFLag): 1 for an RB unit.</summary>
    public enum eum_DEVICE_KIND
    {
        RB = 1,
    }

    /// <summary>HrFlag value of a unit without heat recovery.</summary>
    public enum eum_Tab_Hr
    {
        None = 0,
    }

    public enum eum_Line_Width
    {
        Width1 = 1,
    }

    /// <summary>RbModel value of an RB unit whose model check failed.</summary>
    public enum eum_ERROR_VALUE
    {
        TYPE_ERROR = -1,
    }

    /// <summary>Node_Index of the first node placed behind a unit's second port.</summary>
    public enum eum_Doorway
    {
        Door2 = 2,
    }

    /// <summary>Outdr_Type of D_SA_Node rows: above Indr the nodes that are neither outdoor nor indoor.</summary>
    public enum eumOutdType
    {
        Indr = 1,
    }

    /// <summary>INDR_Type of the DX kits (NewVRF's enm_IndrType).</summary>
    public enum enmIdU
    {
        DualKit = (int)NewVRF.enm_IndrType.DX_Kit,
        MiniKit = (int)NewVRF.enm_IndrType.DX_kit_AOU,
    }

    public enum WiredUnitKind
    {
        DXK = (int)NewVRF.enm_IndrType.DX_Kit,
        ChildDXK = (int)NewVRF.enm_IndrType.DX_kit_AOU,
    }

    /// <summary>Outdr_Type of an EZ outdoor unit.</summary>
    public enum OutdrType
    {
        EZ = 2,
    }
}
