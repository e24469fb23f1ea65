namespace Inst_Output.Modure
{
    /// <summary>
    /// The output program's CommonModule holds its own members and reaches the rest of the suite's
    /// CommonModule (ChangeConnectMDB, Is_DxKit_Type, the picture helpers, ...) in NewVRF.
    /// </summary>
    public partial class CommonModule : NewVRF.Modure.CommonModule
    {
        private UnitConversion UC = new UnitConversion();

        /// <summary>
        /// Word's version numbered as the suite's GetWord_version numbers it (2003, 2007, 2010, 2012),
        /// asked of the Word that this part writes with (`new Application()`: the Word interop
        /// stand-in compiled in). The suite's lookup starts Word by its COM ProgID, which Mono does
        /// not do, and so finds no Word.
        /// </summary>
        public new int GetWord_version()
        {
            string ls_Ver = new Microsoft.Office.Interop.Word.Application().Version;
            return ls_Ver == "11.0" ? 2003 : (ls_Ver == "12.0" ? 2007 : (ls_Ver == "14.0" ? 2010 : 2012));
        }
    }
}
