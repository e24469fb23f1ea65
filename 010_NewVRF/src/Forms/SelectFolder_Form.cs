using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// フォルダ選択
    /// The project folders of the launcher's folder list (FolderInfo.XML in the preference's
    /// RootDir: dirIndex, prentIndex, dirName) as a tree; OK gives the chosen folder's dirIndex as
    /// Selected_FolderIndex, under which the save registers the project.
    /// </summary>
    public class SelectFolder_Form : OKCancel_Form
    {
        private TreeView treeView1 = new TreeView { Location = new Point(12, 12), Size = new Size(396, 240), HideSelection = false };

        public SelectFolder_Form()
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7031);
            Controls.Add(treeView1);
            Load += SelectFolder_Form_Load;
        }

        public int Selected_FolderIndex { get; set; }

        private void SelectFolder_Form_Load(object sender, EventArgs e)
        {
            DataTable ldt_Folder = new XMLFileAccess().ReadXML_FolderInfo(Utils._dtPrefernce.Rows[0]["RootDir"].ToString());
            if (ldt_Folder != null)
            {
                Add_Nodes(treeView1.Nodes, ldt_Folder, 0);
            }
            treeView1.ExpandAll();
            if (treeView1.Nodes.Count > 0)
            {
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
            btn_OK.Enabled = treeView1.Nodes.Count > 0;
        }

        /// <summary>The folders whose parent is pi_Parent, each with its own subfolders.</summary>
        private void Add_Nodes(TreeNodeCollection p_Nodes, DataTable pdt_Folder, int pi_Parent)
        {
            foreach (DataRow dr in pdt_Folder.Select("prentIndex = " + pi_Parent, "dirIndex"))
            {
                TreeNode node = p_Nodes.Add(dr["dirName"].ToString());
                node.Tag = (int)dr["dirIndex"];
                Add_Nodes(node.Nodes, pdt_Folder, (int)dr["dirIndex"]);
            }
        }

        protected override bool Apply()
        {
            if (treeView1.SelectedNode == null)
            {
                return false;
            }
            Selected_FolderIndex = (int)treeView1.SelectedNode.Tag;
            return true;
        }
    }
}
