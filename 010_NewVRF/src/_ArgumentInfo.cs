using System.Windows.Forms;

namespace NewVRF
{
    /// <summary>
    /// 引数情報
    /// </summary>
    public struct _ArgumentInfo
    {
        /// <summary>
        /// Position of the argument in the argument list.
        /// </summary>
        public int ArgNo;			//引数番号
        public string Argument;		//引数
    }
}
