namespace NewVRF.Forms
{
    /// <summary>
    /// 一括入力 (lumping)
    /// The bulk entry of the indoor screen's lumping button: the units of the project as lists
    /// (indoor, outdoor and DX kit units by refrigerant system, or the single units of SN), read
    /// from and written to a workbook, checked and saved on OK, after which the indoor screen
    /// reloads its list. That dialog is ImPortExcel_Form, whose
    /// constructor, lists and OK (DialogResult.OK after Save_ImportData) are what this caller
    /// uses; Lumping_Form is that dialog under the caller's name.
    /// </summary>
    public class Lumping_Form : ImPortExcel_Form
    {
    }
}
