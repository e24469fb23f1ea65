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
