using ClosedXML.Excel;
using NewVRF.Controller;
using NewVRF.CustomTool;
using NewVRF.DomainModel.Business;
using NewVRF.Models;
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
