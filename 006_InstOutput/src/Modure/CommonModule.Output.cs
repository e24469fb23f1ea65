namespace Inst_Output.Modure
{
    /// <summary>
    /// The output program's CommonModule holds its own members and reaches the rest of the suite's
    /// CommonModule (ChangeConnectMDB, Is_DxKit_Type, the picture helpers, ...) in NewVRF.
    /// </summary>
    public partial class CommonModule : NewVRF.Modure.CommonModule
    {
        private UnitConversion UC = new UnitConversion();
    }
}
