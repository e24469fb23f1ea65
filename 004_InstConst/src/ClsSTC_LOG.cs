/*
 * Holds the one shared ClsLogOutput, created when the class is first used.
 */
namespace Inst_Const
{
    public class ClsSTC_LOG
    {
        public static ClsLogOutput STC_LOG;

        static ClsSTC_LOG()
        {
            STC_LOG = new ClsLogOutput();
        }
    }
}
