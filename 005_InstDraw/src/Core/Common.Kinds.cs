namespace Inst_Draw.Module
{
    public partial class Common
    {
        /// <summary>DrawStatus of a drawing item that is being removed (stDEL) or erased from the drawing (stERASE).</summary>
        public enum Status
        {
            stDEL = 7,
            stERASE = 8,
        }

        /// <summary>Preference "Brand" (as enm_Brand: 0 Pelvitia, 1 general).</summary>
        public enum BRAND
        {
            PELVITIA = 0,
            GENERAL = 1,
        }

        /// <summary>Cable of a branch box: 0 the inlet (Dia_IN), 1 the outlet (Dia_Out1) (get_Dafault_BranchBox_CableSize).</summary>
        public enum BranchBox_enmKind
        {
            FL23 = 0,
            G1379 = 1,
        }

        /// <summary>
        /// Material_Kind of the material list (T_MaterialList): 2 outdoor unit, 4 indoor unit and
        /// 9 branch header as MDB_Access.MaterialsEstimation names them; 3 and 12 the accessory kinds it reads
        /// together; 1 the series information.
        /// </summary>
        public enum Material_Kind
        {
            mkSeriesInfo = 1,
            mkOutdoor_Module = 2,
            mkOutdoorAccessary = 3,
            mkIndoor_unit = 4,
            mkHeader = 9,
            mkIndoorAccessary = 12,
        }
    }
}
