using System.Data;

namespace NewVRF
{
    public partial class Utils
    {
        #region 出力プログラム(Inst_Output)と共有する状態
        // The output program (006 Inst_Output) references NewVRF and keeps its run state here,
        // beside the design program's, so both read one Utils.

        /// <summary>Set to 1 once an error was shown during the output run.</summary>
        public static int _ExceptionFlag = 0;
        /// <summary>Output media chosen (bits, see E_PSK_OUTPUT and the output program's enm_Media).</summary>
        public static int _Output_Media = 0;
        /// <summary>Series to output (bits: V2 1, FM 2, ML 4, SN 8, J 16).</summary>
        public static int _Output_Series = 0;
        /// <summary>Wiring lines of the DXF output (1 or 2).</summary>
        public static int _DXF_wiring_format = 1;
        /// <summary>The PDF converter program started by the output program.</summary>
        public static string _Doc2Pdf = "Doc2Pdf.exe";
        public static string _ImageFilePath = "";
        public static string _ImageFileWork = "";
        public static string _WordFilePath = "";
        public static string _WordFileWork = "";
        public static string _Office_Folder_Path = "";
        public static string _Output_Folder_Path = "";
        public static string _suffix = "";
        /// <summary>Series of the project and whether each is available (Series, Avlflg).</summary>
        public static DataTable _Dtb_Series = null;
        public static DataTable dTbl_D_Indoor = null;
        public static DataTable dTbl_D_Output_Address = null;
        public static DataSet _dstD_ConnectRBInfo = new DataSet();
        public static DataSet _dstD_SA_Info = new DataSet();
        public static DataSet _dstM_RbUnit = new DataSet();
        public static DataSet _dstNetConvVRF = new DataSet();
        public static DataSet _dstOutdoorVRF = new DataSet();
        public static DataSet _dstSA_Node = new DataSet();
        public static DataSet _dstVRFNode = new DataSet();
        public static DataSet _dstVRFsystem = new DataSet();

        /// <summary>Transmission kinds of the output (bit values of _Output_Media).</summary>
        public enum E_PSK_OUTPUT
        {
            PSK_IrLAN = 0x10,
            PSK_485 = 0x20,
            PSK_LAN = 0x40,
        }
        #endregion
    }
}
