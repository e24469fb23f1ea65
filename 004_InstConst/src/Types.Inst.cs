using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using Inst_Const.CustomTool;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;

// Types the code of this program uses and the design program (NewVRF) or the installation
// drawing program (Inst_Draw) declares; this program's own copies, as declared there.
namespace Inst_Const
{
        struct OutrInnrTbl
        {
            public DataRow dtR_Outdoor;
            public DataTable dtbl_Indoor;
        }

    public struct _StEdIndx
    {
        public int strtIdx;
        public int endIdx;
    }

    /// <summary>
    /// None is -1 and the rest start at 1, so default(enm_R32Safe) is 0, which matches no named
    /// member.
    /// </summary>
    public enum enm_R32Safe
    {
        ExpKit = 1,
        LeakSensor,
        ShutValve,
        ShutValveForOutdoor,
        None = -1
    }

    /// <summary>
    /// Also bits without [Flags]. No is 0, meaning no bit set, and 0x20 to 0x80 are skipped before
    /// ShutValveOutOver at 0x100.
    /// </summary>
    public enum enm_R32SafeErr
    {
        No = 0,
        ExpKit = 0x1,
        LeakSensor = 0x2,
        LeakSensorU = 0x4,
        ShutValveIn = 0x8,
        ShutValveOut = 0x10,
        ShutValveOutOver = 0x100,
    }

    public enum enum_IEC
    {
        NoSafety = 0,
        LFL_Z1 = 1,
        LFL_Z2 = 2,
        LFL_Z3 = 3,
        Forbid = 4
    }

}
