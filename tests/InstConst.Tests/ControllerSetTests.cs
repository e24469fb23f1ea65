/*
 * Saves and reloads a group remote controller through F21_Controller_Set's private members,
 * reached by reflection. The test checks that a controller whose first group is empty still keeps
 * its system. The form's state fields are filled by hand, and a tree node for RC1 with two groups
 * is put into its controller dictionary. saveControllerInfo writes the rows, and
 * read_D_VRF_Controller rebuilds the dictionaries from them after they are cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inst_Const;
using Inst_Const.Forms;
using Xunit;

namespace InstConst.Tests
{
    public partial class InstConstTests
    {
        [Fact]
        public void AGroupRemoteControllerWithAnEmptyFirstGroupStaysOnItsSystemWhenSavedAndRead()
        {
            MDB_Access dba = OpenSample();
            using (F21_Controller_Set f21 = new F21_Controller_Set("1", "3", "RC", ""))
            {
                // Sets a private instance field by name; GetField returns null for a name that no
                // longer exists, so a renamed field fails here with a null reference.
                Action<string, object> set = (name, value) => typeof(F21_Controller_Set).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f21, value);
                set("piFormIndex", 1); set("piControllerNo", 1); set("piControllerID", 3); set("piPatternNo", 3); set("psControllerName", "RC");
                set("dView_OutdoorTable", new DataView(dba.SEL_InstTable_ByParam("D_Outdoor", "")));
                set("dView_IndoorTable", new DataView(dba.SEL_InstTable_ByParam("D_Indoor", "")));
                ComboBox groups = (ComboBox)typeof(F21_Controller_Set).GetField("pComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f21);
                groups.Items.AddRange(new object[] { "Group1", "Group2", "Group3", "Group4" });
                // RC1 on system 1: its first group holds no units, the second the outdoor unit 1.
                TreeNode rc1 = new TreeNode("RC1") { Name = "RC1", Tag = 1 };
                // Tags hold the numbers the form works with: 1 on RC1, the group numbers 1 and 2
                // on the groups, and 1 on the outdoor unit node.
                rc1.Nodes.Add(new TreeNode("Group1") { Name = "Group1", Tag = 1 });
                rc1.Nodes.Add(new TreeNode("Group2") { Name = "Group2", Tag = 2 });
                rc1.Nodes[1].Nodes.Add(new TreeNode("V2 OU1") { Name = "V2 OU1", Tag = 1 });
                Dictionary<string, TreeNode> instances = (Dictionary<string, TreeNode>)typeof(F21_Controller_Set).GetField("pDictCtrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f21);
                instances.Add("RC1", rc1);

                typeof(F21_Controller_Set).GetMethod("saveControllerInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f21, null);
                // The saved rows give VRF_Index 0 for the empty first group and 1 for the group
                // holding outdoor unit 1.
                Assert.Equal(new[] { 0, 1 }, dba.Get_D_VRF_Controller(1, 3).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["VRF_Index"])).ToArray());

                // Both dictionaries are emptied so that what follows comes only from the saved
                // rows.
                instances.Clear();
                ((Dictionary<string, string>)typeof(F21_Controller_Set).GetField("pDictAcce", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f21)).Clear();
                typeof(F21_Controller_Set).GetMethod("read_D_VRF_Controller", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f21, new object[] { 3 });
                // The reloaded RC1 node must carry system 1 even though its first saved row has
                // VRF_Index 0.
                Assert.Equal(1, Convert.ToInt32(instances["RC1"].Tag));
            }
        }
    }
}
