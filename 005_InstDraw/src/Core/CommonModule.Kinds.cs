namespace Inst_Draw.Module
{
    public partial class CommonModule
    {
        /// <summary>
        /// Database to switch to with ChangeConnectMDB: the project's database (0) or the Mlt
        /// database of the destination (1), the numbers Get_ConnectMDBKind reports.
        /// </summary>
        public enum CNCT_MDBKIND
        {
            enmSYSTEM = 0,
            enmMASTER = 1,
        }

        /// <summary>Value of the "voltage" column (2 = 230 V, as the design program reads it).</summary>
        public enum VOLTAGE_Kind
        {
            B230V = 2,
        }
    }
}
