/*
 * Tests for the signal amplifier helpers, the system list's activation and the data access, in the
 * same test class as the project tests. EmptySaTables opens the sample database through OpenSample
 * and puts its D_SA_Info and D_SA_Node tables into the static Utils fields, which SignalAmpUtilsEx
 * then reads and writes. Because those fields are static, each test sets them up again before it
 * calls the code under test. The popup test also turns two static Utils flags on and restores them
 * in its finally block.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inst_Const;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace InstConst.Tests
{
    public partial class InstConstTests
    {
        /// <summary>The signal amplifier tables of the sample database, empty, as the screen holds them.</summary>
        private void EmptySaTables()
        {
            // OpenSample also points the global data access at the copy, so the tables read next
            // come from this test's own database.
            MDB_Access dba = OpenSample();
            Utils._dtbl_D_SA_Info = dba.SEL_InstTable_ByParam("D_SA_Info", "");
            Utils._dtbl_D_SA_Node = dba.SEL_InstTable_ByParam("D_SA_Node", "");
        }

        [Fact]
        public void ARbUnitInASegmentWithoutItsOutdoorUnitIsReportedByTheStatus()
        {
            EmptySaTables();
            Utils._dtbl_D_SA_Info.Rows.Add(2, 1, "V2", 1, 0, 30, "SA1");
            DataRow node = Utils._dtbl_D_SA_Node.NewRow();
            // The values go in by position, so their order must match the columns of the sample's
            // D_SA_Node table.
            node.ItemArray = new object[] { 1, 1, "V2", 1, 0, 30, 2, 1, 1, 1, "R4", "RB-1", "RB-1", "RB", "RB", "RB", 4, 0 };
            Utils._dtbl_D_SA_Node.Rows.Add(node);

            // The array is passed by ref and gets one message for each segment; the test reads
            // only the first slot.
            SignalAmpUtilsEx.SignalAmpMsgID[] segmentMsgID = new SignalAmpUtilsEx.SignalAmpMsgID[32];
            Assert.Equal(SignalAmpUtilsEx.SignalAmpMsgID.SegmentUnregistOutdoor, SignalAmpUtilsEx.UpdateStatus(1, ref segmentMsgID));
            Assert.Equal(SignalAmpUtilsEx.SignalAmpMsgID.SegmentUnregistOutdoor, segmentMsgID[0]);
            // UpdateStatus also writes the result into the info row, so the row's SA_Status shows
            // the error as well.
            Assert.Equal((int)SA_STATUS.Error, Convert.ToInt32(Utils._dtbl_D_SA_Info.Rows[0]["SA_Status"]));
        }

        [Fact]
        public void ASavedSegmentKeepsTheSequenceNumbersOfTheOtherSegmentsFree()
        {
            EmptySaTables();
            foreach (int seqno in new[] { 1, 2 })
            {
                DataRow row = Utils._dtbl_D_SA_Node.NewRow();
                row.ItemArray = new object[] { 2, seqno, "V2", 1, 0, 30, 0, 0, 0, seqno, "Network", "NC-" + seqno, "NC-" + seqno, "NC", "NC", "NC", 1, 0 };
                Utils._dtbl_D_SA_Node.Rows.Add(row);
            }
            // The network converter dragged into segment 1.
            DataView dragged = new DataView(Utils._dtbl_D_SA_Node.Clone());
            dragged.Table.Rows.Add(0, 0, "V2", 1, 0, 30, 0, 0, 0, 0, "Network", "NC-3", "NC-3", "NC", "NC", "NC", 1, 0);
            using (MultiSelectTreeviewSeg tree = new MultiSelectTreeviewSeg())
            {
                tree.Tag = "1-0";
                tree.Nodes.Add(new TreeNode("NC-3") { Tag = dragged[0] });

                // The other two views are given empty, so only the tree's node feeds the update.
                SignalAmpUtilsEx.update_D_SA_Node(tree, 1, new DataView(), new DataView());
            }

            int[] seqnos = Utils._dtbl_D_SA_Node.Select("VRF_Index = 1").Select(r => Convert.ToInt32(r["SA_Seqno"])).ToArray();
            // Three distinct numbers mean that the new row took neither 1 nor 2.
            Assert.Equal(3, seqnos.Distinct().Count());
        }

        [Fact]
        public void TheAddressPopupOpensOnceWhenTheSystemListIsActivatedWhileItIsOpen()
        {
            EmptySaTables();
            // These statics are shared with other tests, so the finally block sets them back.
            Utils._PopupWired = true;
            Utils._CheckWiredAddress = false;
            List<Form> popups = new List<Form>();
            try
            {
                using (F10_VRF_System_List list = new F10_VRF_System_List())
                using (Timer timer = new Timer { Interval = 50 })
                {
                    // The Activated handler is private, so it is reached by reflection.
                    MethodInfo activated = typeof(F10_VRF_System_List).GetMethod("F10_VRF_System_List_Activated", BindingFlags.NonPublic | BindingFlags.Instance);
                    bool reactivated = false, returned = false;
                    // The first popup activates the list again while it is still open, as Windows
                    // activates a dialog's owner when the dialog closes; every popup is then closed.
                    timer.Tick += (s, e) =>
                    {
                        foreach (F02_CD_Popup popup in Application.OpenForms.OfType<F02_CD_Popup>().ToArray())
                        {
                            if (!popups.Contains(popup))
                            {
                                popups.Add(popup);
                            }
                            // Any popup except the first is closed at once. The first one stays
                            // open until the nested activation has returned.
                            if (popup != popups[0] || returned)
                            {
                                popup.Close();
                            }
                            else if (!reactivated)
                            {
                                reactivated = true;
                                // BeginInvoke queues the second activation on the popup's message
                                // loop, so it runs while the first popup is still open. After it
                                // returns, the next tick closes that popup.
                                popup.BeginInvoke((Action)(() =>
                                {
                                    activated.Invoke(list, new object[] { list, EventArgs.Empty });
                                    returned = true;
                                }));
                            }
                        }
                    };
                    timer.Start();
                    activated.Invoke(list, new object[] { list, EventArgs.Empty });
                }
            }
            finally
            {
                Utils._PopupWired = false;
                Utils._CheckWiredAddress = false;
            }

            // Exactly one popup means the nested activation opened no second one.
            Assert.Single(popups);
        }

        [Fact]
        public void TheSensibleHeatRatioIsInterpolatedAtTheAskedTemperature()
        {
            MDB_Access dba = OpenSample();
            // This connection goes to the copy that mgs_Access names, which is the same file that
            // dba reads.
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access))
            using (SqliteCommand cmd = new SqliteCommand("INSERT INTO M_SML_INDR_SC (INDR_Model, INDR_Dbt, SHC_Ratio) VALUES (2011, 20, 0.7), (2011, 30, 0.9)", cn))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }

            // 22.5 is a quarter of the way from 20 to 30, so linear interpolation gives 0.7 + 0.25
            // × 0.2 = 0.75, compared here to 6 decimal places.
            Assert.Equal(0.75, dba.Get_SML_INDR_SHC_Ratio(2011, 22.5), 6);
        }
    }
}
