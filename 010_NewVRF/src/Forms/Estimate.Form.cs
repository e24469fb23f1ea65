using ClosedXML.Excel;
using NewVRF.CustomTool;
using System;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    //#############################################################################################
    #region Estimate structure
    public delegate void AfterFormHideEventHandler(object sender, EventArgs e);
    #endregion
    //#############################################################################################
}
