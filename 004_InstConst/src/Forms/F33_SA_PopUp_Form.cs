/*
 * Shows one signal amplifier segment of the current VRF system in a SignalAmpSegmentUnitEx control
 * for reordering. The constructor loads the indoor table and the D_ConnectRBInfo table and wraps
 * each in a DataView. The caller must set SelectedSegment, SelectedDivide, the three flags and
 * imageList1 before showing the form, because Load copies them into the control and then fills it.
 * Only the Close button passes the tree and both views to update_D_SA_Node before the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    public partial class F33_SA_PopUp_Form : Form
    {
        private readonly DataTable    dTbl_D_Indoor;
        private readonly DataView     dView_D_Indoor;
        private readonly DataView     dView_D_ConnectRBInfo;
        private readonly DataTable    dTbl_D_ConnectRBInfo;

        public int SelectedSegment { get; set; }
        public int SelectedDivide { get; set; }
        public bool bSerial { get; set; }
        public bool bNotAdd { get; set; }
        public bool bTransDivide { get; set; }
        public ImageList imageList1 { get; set; }
        /// <summary>
        /// Read from the static field once, when the form is constructed, so later changes to it
        /// are not seen here.
        /// </summary>
        int g_selectedVRFIndex = F51_TransmissionLine_Set.g_selectedVRFIndex;
        int g_selectedSegment = F51_TransmissionLine_Set.g_selectedSegment;

        public F33_SA_PopUp_Form()
        {
            InitializeComponent();
            this.signalAmpSegmentUnitEx1.IsResize = true;
            this.signalAmpSegmentUnitEx1.IsDivideVisible = false;
            dTbl_D_Indoor                             = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor();
            dView_D_Indoor                            = new DataView(this.dTbl_D_Indoor);

            dTbl_D_ConnectRBInfo                      = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectRBInfo", "Series, Outdr_Index, CnectOrder", "");
            dView_D_ConnectRBInfo                     = new DataView(dTbl_D_ConnectRBInfo);
        }

        private void F33_SA_PopUp_Form_Load(object sender, EventArgs e)
        {
            setControlLanguage();
            // The flags and image list are copied in before dispSegmentUnit runs, so they are
            // already set when the segment is displayed.
            signalAmpSegmentUnitEx1.bSerial = this.bSerial;
            signalAmpSegmentUnitEx1.bNotAdd = this.bNotAdd;
            signalAmpSegmentUnitEx1.bTransDivide = this.bTransDivide;
            signalAmpSegmentUnitEx1.treeViewSegment.ImageList = this.imageList1;
            dispSegmentUnit();
        }

        private void Closebtn_Click(object sender, EventArgs e)
        {
            // Closing by the title bar skips this call, because only this handler makes it.
            CustomTool.SignalAmpUtilsEx.update_D_SA_Node(signalAmpSegmentUnitEx1.treeViewSegment,
                                                         g_selectedVRFIndex,
                                                         dView_D_ConnectRBInfo,
                                                         dView_D_Indoor);
            this.Close();
        }

        private void dispSegmentUnit()
        {
            // Only the first matching row is shown; an empty result throws
            // IndexOutOfRangeException on the next line.
            DataRow[] dTbl_D_SA_Node = CustomTool.SignalAmpUtilsEx.GetSaInfoSegment(g_selectedVRFIndex, this.SelectedSegment, this.SelectedDivide);
            CustomTool.SignalAmpUtilsEx.DispSegmentUnit(signalAmpSegmentUnitEx1,
                                                        dTbl_D_SA_Node[0],
                                                        CustomTool.SignalAmpUtilsEx.SignalAmpMsgID.Normal);
        }

        private void setControlLanguage()
        {
            // The title and the caption differ only in the third argument, 0 and 1.
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(133, 1, 0, 1);
            this.Closebtn.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(133, 1, 1, 1);

        }
    }
}
