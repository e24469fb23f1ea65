/*
 * Calls the piping setting form's private Check_InputData by reflection after filling branch boxes
 * found by control name. Each filled box gets indoor info in slot 0 and its branch type and master
 * radio buttons set. The check returns 0 on success or a negative code, and fills its out list
 * with the boxes' indoor info.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NewVRF;
using NewVRF.CustomTool;
using VRF_FM;
using Xunit;

namespace VRFFM.Tests
{
    /// <summary>
    /// The F/M piping setting screen's check of its branch boxes before the piping is made
    /// (FM_PipingSetting_Form.Check_InputData): each box holding indoor units needs a branch type,
    /// and one box must be the master.
    /// </summary>
    public class BranchBoxCheckTests
    {
        private static BranchEquipment Box(FM_PipingSetting_Form form, int no)
        {
            // Find searches nested controls. A missing box name makes the [0] throw
            // IndexOutOfRangeException.
            return (BranchEquipment)form.Controls.Find("branchEquipment" + no, true)[0];
        }

        private static void PutIndoor(BranchEquipment box, int index, string indrIndex)
        {
            // _IndrInfo is a struct, so its string fields start as null. Each one is set to an
            // empty string, and only slot 0 holds the unit.
            _IndrInfo[] info = new _IndrInfo[3];
            for (int i = 0; i < info.Length; i++)
            {
                info[i].INDR_Index = "";
                info[i].text = "";
                info[i].IndoorName = "";
                info[i].Commen = "";
                info[i].INDR_Model = "";
            }
            info[0].index = index;
            info[0].INDR_Index = indrIndex;
            info[0].text = "FXZQ" + index;
            box.IndrInfo = info;
        }

        private static int Check(FM_PipingSetting_Form form, out List<_IndrInfo[]> boxes)
        {
            // Check_InputData's out parameter comes back in args[0] once Invoke returns.
            object[] args = new object[] { null };
            int result = (int)typeof(FM_PipingSetting_Form).GetMethod("Check_InputData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            boxes = (List<_IndrInfo[]>)args[0];
            return result;
        }

        [Fact]
        public void ABoxWithUnitsButNoBranchTypeIsReportedByItsNumber()
        {
            using (FM_PipingSetting_Form form = new FM_PipingSetting_Form())
            {
                PutIndoor(Box(form, 1), 1, "1");
                Box(form, 1).BranchTypeRDB4.Checked = true;
                Box(form, 1).MasterRDButn.Checked = true;
                PutIndoor(Box(form, 2), 2, "2");
                Box(form, 2).BranchTypeRDB4.Checked = false;
                Box(form, 2).BranchTypeRDB5.Checked = false;

                // Box 2 is the second box (zero-based 1): -(1 * 10 + 1), and the scan stops there.
                List<_IndrInfo[]> boxes;
                Assert.Equal(-11, Check(form, out boxes));
                // Only box 1 was added before the scan stopped at box 2.
                Assert.Single(boxes);
            }
        }

        [Fact]
        public void BoxesWithoutAMasterAreRefusedAndAMasterBoxPasses()
        {
            using (FM_PipingSetting_Form form = new FM_PipingSetting_Form())
            {
                PutIndoor(Box(form, 1), 1, "1");
                Box(form, 1).BranchTypeRDB5.Checked = true;
                Box(form, 1).MasterRDButn.Checked = false;
                List<_IndrInfo[]> boxes;
                // Box 1 has a branch type, but no box is the master, so the result is -3.
                Assert.Equal(-3, Check(form, out boxes));

                Box(form, 1).MasterRDButn.Checked = true;
                Assert.Equal(0, Check(form, out boxes));
                // Three entries come back although only box 1 holds a unit, and box 1's info is
                // first.
                Assert.Equal(3, boxes.Count);
                Assert.Equal("1", boxes[0][0].INDR_Index);
            }
        }
    }
}
