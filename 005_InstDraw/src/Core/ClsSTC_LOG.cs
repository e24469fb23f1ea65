using System;

namespace Inst_Draw.Module.ClsSTC_LOG
{
    /// <summary>Message log of Inst_Draw (MDB_Access reports its failures here).</summary>
    public class STC_LOG
    {
        public static void SubMessageOut(int pi_Type, string ps_Message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " [" + pi_Type + "] " + ps_Message);
        }
    }
}

namespace Inst_Draw.Module
{
    /// <summary>Kinds of the log messages of the database access (SubMessageOut's first argument).</summary>
    public class MDB
    {
        public enum clsLogKind
        {
            LOG_KIND_ERR = 1,
        }
    }
}
