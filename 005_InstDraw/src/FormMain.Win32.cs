using System;
using System.Runtime.InteropServices;

namespace Inst_Draw
{
    public partial class FormMain
    {
        /// <summary>Shows or hides a scroll bar of a window (user32; stubs/Win32Shell under Mono).</summary>
        [DllImport("user32", EntryPoint = "ShowScrollBar")]
        public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);
    }
}
