/*
 * Holds the one shared ClsGlobal, created when the class is first used.
 */
namespace Inst_Const
{
    public class ClsSTC_GLB
    {
        public static ClsGlobal STC_GLB;

        static ClsSTC_GLB()
        {
            STC_GLB = new ClsGlobal();
        }
    }
}
