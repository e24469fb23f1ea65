namespace Inst_Draw
{
    /// <summary>
    /// Inst_Draw's database access repeats most of the design program's (NewVRF.MDB_Access: 252 of
    /// its 326 methods) and calls about 80 more that only NewVRF's holds (the project-table reads,
    /// inserts and deletes of XMLFileAccess). Those come from NewVRF's class; Inst_Draw's own
    /// methods of the same name stand in front of NewVRF's.
    /// </summary>
    public partial class MDB_Access : NewVRF.MDB_Access
    {
    }
}

namespace Inst_Draw.Module
{
    /// <summary>
    /// Inst_Draw's CommonModule holds a few helpers of its own; the rest it calls (MDB switching,
    /// user defaults, slim piping flags, ...) are NewVRF's CommonModule's.
    /// </summary>
    public partial class CommonModule : NewVRF.Modure.CommonModule
    {
    }

    /// <summary>
    /// Inst_Draw's Outdoor_Capa_Class holds its own cooling calculations (RJCapa_Cooler,
    /// RJTC2_V_Cooler); the capacity calculations CheckPipingWork also calls are NewVRF's.
    /// </summary>
    public partial class Outdoor_Capa_Class : NewVRF.Modure.Outdoor_Capa_Class
    {
    }
}
