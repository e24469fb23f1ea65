/*
 * Provides a modal dialog that browses drives and folders, lists a folder's files with shell
 * icons, and returns a chosen project file. The Load handler sets up captions, the grid columns
 * and the list headers, adds one tree node per logical drive, then reopens the folder held in
 * Utils._PrjFullPath. Clicking or expanding a tree node stores it in g_selectedNode. Clicking a
 * node also fills listView1 from that folder. The list button copies each project file of that
 * folder to a local work folder and reads sections out of the copy into gdt_ProjectList, which the
 * grid then shows. Load_Project then reads the file name from whichever of the grid and the list
 * is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
// NewVRF.Modure.Utils is the same class as NewVRF.Utils under a second name.
using Utils = NewVRF.Utils;

namespace DesignSimulator
{
    /// <summary>
    /// On the Load button this form closes with DialogResult.OK only after Load_Project has found
    /// the file, so callers should read Selected_FileName and FullPath only on OK.
    /// </summary>
    public class Project_Management_Form : Form
    {
        /// <summary>
        /// Managed layout of the Win32 SHFILEINFO structure filled by SHGetFileInfo; field order
        /// and the fixed string sizes must match the native struct for the marshalled size passed
        /// as cbFileInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// 260 characters is the Win32 MAX_PATH buffer that the native structure reserves for
            /// the display name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
        /// <summary>
        /// SHGetFileInfo flag values from the Win32 shell API; the calls below OR them into uFlags,
        /// and not all of them are used.
        /// </summary>
        private const int SHGFI_LARGEICON = 0;
        private const int SHGFI_SMALLICON = 1;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint SHGFI_OVERLAYINDEX = 64;
        private const uint SHGFI_ICON = 256;
        private const uint SHGFI_SYSICONINDEX = 16384;
        private const uint SHGFI_TYPENAME = 1024;
        #region importDll
        /// <summary>
        /// Returns nonzero on success; with SHGFI_SYSICONINDEX the result is the handle of the
        /// system image list, and iIcon is an index into that list.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
            out SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
        private const int TVSIL_NORMAL = 0;
        private const int TVSIL_STATE = 2;
        /// <summary>
        /// TVM_SETIMAGELIST and LVM_SETIMAGELIST are the Win32 messages that attach a native image
        /// list to a tree view or list view; TVSIL_NORMAL and LVSIL_SMALL pick which slot.
        /// </summary>
        private const uint TVM_SETIMAGELIST = 4361;

        private const int LVSIL_NORMAL = 0;
        private const int LVSIL_SMALL = 1;
        private const uint LVM_SETIMAGELIST = 4099;

        /// <summary>
        /// Used only to hand the system image list handle straight to the native tree and list
        /// controls, bypassing the WinForms ImageList.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// SHGFI_ICON makes SHGetFileInfo create an icon handle the caller owns, so every call that
        /// asks for it releases hIcon through this.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);
        #endregion
        /// <summary>
        /// Last node the user clicked or expanded, or the node reopened at load; Make_ProjectList
        /// and Load_Project build file paths from its FullPath.
        /// </summary>
        TreeNode g_selectedNode = null;
        private CommonModule CM = new CommonModule();
        private XMLFileAccess XML = new XMLFileAccess();

        private DataTable gdt_FolderInfo = null;
        /// <summary>
        /// Created once by XML.Make_ProjectListTable and cleared on later rebuilds, so the grid's
        /// bound schema stays the same.
        /// </summary>
        private DataTable gdt_ProjectList = null;
        /// <summary>
        /// Sorted view over gdt_ProjectList that is bound to dtg_files; rebuilt each time the list
        /// is shown.
        /// </summary>
        private DataView gdtV_ProjectList = null;

        /// <summary>
        /// File name without extension, set by Load_Project; keeps its previous value when nothing
        /// is selected.
        /// </summary>
        private string gs_selectedfileName = "";
        /// <summary>
        /// Folder path of g_selectedNode taken at the last Load_Project call.
        /// </summary>
        private string gs_FullPath = "";
        /// <summary>
        /// Texts for the four list view columns Name, Kind, Update and Size, in that order, filled
        /// by Get_ListviewHeader.
        /// </summary>
        private string[] gs_LstVHdr = { "", "", "", "" };
        /// <summary>
        /// Screen and group numbers passed to the caption, grid header and language lookups so they
        /// read this form's text entries.
        /// </summary>
        private int gi_DispNo = 10;
        private int gi_GrNo = 12;

        private IContainer components = null;
        private GroupBox groupBox1;
        private Button button1;
        private Button button3;
        private Button button2;
        private GroupBox groupBox2;
        private Button button8;
        private Button button7;
        private Button button6;
        private Button button5;
        private Button button4;
        private GroupBox groupBox3;
        private Button button10;
        private Button button9;
        protected StatusStrip stsStrip;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private SplitContainer splitContainer1;
        private TreeView treeView1;
        private Panel panel1;
        private Panel panel2;
        private NewVRF.CustomTool.DataGridViewEx dtg_files;
        private Label label1;
        private Label label2;
        private Button button14;
        private Button button12;
        private Button button13;
        private Button button11;
        private ListView listView1;

        public Project_Management_Form()
        {
            InitializeComponent();

            this.Load += new EventHandler(Project_Management_Form_Load);
            this.FormClosing += new FormClosingEventHandler(Project_Management_Form_FormClosing);

            // Every index from 1 to the count that Utils.GetControlsNos returns must name an
            // existing buttonN control, because ButtonObj returns null for a missing one.
            int i_bCnt = Utils.GetControlsNos(this, button1);
            for (int i_b = 1; i_b <= i_bCnt; i_b++)
                ButtonObj(i_b).Click += new EventHandler(Button_Click);

            // Folders are loaded lazily: each folder node carries one empty placeholder child, and
            // BeforeExpand swaps it for the real subfolders.
            treeView1.BeforeExpand += new TreeViewCancelEventHandler(TreeView1_BeforeExpand);
            treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeView1_NodeMouseClick);
        }
        /// <summary>
        /// File name chosen in the dialog, without its extension.
        /// </summary>
        public string Selected_FileName
        {
            get { return gs_selectedfileName; }
        }
        /// <summary>
        /// Folder that holds the chosen file, taken from the selected tree node.
        /// </summary>
        public string FullPath
        {
            get { return gs_FullPath; }
        }
        /// <summary>
        /// Order matters: the grid columns must exist before set_dtg_Indr_Header runs, and the
        /// header texts must be read before Set_All_Drives lists the first drive's files.
        /// </summary>
        private void Project_Management_Form_Load(object sender, EventArgs e)
        {
            initProc();
            ListView_DataGrid_Visible(true);
            CM.disp_Controls_Caption_Common(this, gi_DispNo, gi_GrNo, true);
            format_DataGridView();
            CM.set_dtg_Indr_Header(dtg_files, gi_DispNo, gi_GrNo);
            Get_ListviewHeader();
            Set_All_Drives();
            // Runs last, after the drive nodes exist, because it walks them to find the saved
            // path.
            Open_LastOpenNode();
        }
        // ListView
        private void ListView_DataGrid_Visible(bool pb_Vsbl)
        {
            // Shows one view over the other: the list view takes the grid's exact size and
            // position, so only one of the two is ever visible.
            if (pb_Vsbl)
            {
                listView1.Width = dtg_files.Width;
                listView1.Height = dtg_files.Height;
                listView1.Location = dtg_files.Location;
                listView1.Visible = true;
                dtg_files.Visible = false;
            }
            else
            {
                listView1.Visible = false;
                dtg_files.Visible = true;
            }
        }
        private void Project_Management_Form_FormClosing(object sender, FormClosingEventArgs e)
        {

        }


        private void TreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The list is filled before g_selectedNode changes; setListItem itself does not use
            // that field.
            setListItem(e.Node.FullPath);
            g_selectedNode = e.Node;
        }


        /// <summary>
        /// Fired before a node opens, including when Expand is called from code, so the children
        /// are rebuilt from disk each time the node is expanded.
        /// </summary>
        private void TreeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode currentNode = e.Node;
            string currentPath = currentNode.FullPath;
            // Removes the placeholder child or the children from an earlier expand, so children
            // never appear twice.
            currentNode.Nodes.Clear();
            g_selectedNode = e.Node;
            // Expanding also selects the node and makes it the current folder for the project
            // list, even if it was never clicked.
            treeView1.SelectedNode = currentNode;
            Add_ChildNode_DirInfo(currentNode);
        }
        /// <summary>
        /// Adds one child node per subfolder of p_node, each with its system icon index and a
        /// placeholder child so it shows an expand mark.
        /// </summary>
        private void Add_ChildNode_DirInfo(TreeNode p_node)
        {
            string currentPath = p_node.FullPath;
            // A drive node's text already ends with the separator ("C:\", "/"), so its children's
            // paths hold it twice; rebuilt from parent and name as Open_LastOpenNode does ("//tmp"
            // is not taken as a folder on Unix).
            if (System.IO.Path.GetDirectoryName(currentPath) != null) currentPath = Utils.PathCombine(new string[] { System.IO.Path.GetDirectoryName(currentPath), System.IO.Path.GetFileName(currentPath) });
            #region org
            try
            {
                // 子フォルダを取得
                DirectoryInfo dir = new DirectoryInfo(currentPath);
                // On an access or I/O error, subfolders added before the failure stay in the tree
                // and the message goes to the status strip.
                foreach (DirectoryInfo d in dir.GetDirectories())
                {
                    SHFILEINFO shinfo = new SHFILEINFO();
                    int i_img_Idx = 0;
                    // The icon index is the only value used from the result; the type name is
                    // requested but ignored here.
                    IntPtr hSuccess = SHGetFileInfo(d.FullName,
                    0,
                    out shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                    SHGFI_SYSICONINDEX | SHGFI_TYPENAME | SHGFI_ICON | SHGFI_SMALLICON);
                    // If the call fails, index 0 of the system image list is used for the node
                    // image.
                    if (hSuccess != IntPtr.Zero)
                    {
                        i_img_Idx = shinfo.iIcon;
                    }
                    // The icon handle is released right away; only its index in the shared system
                    // image list is kept.
                    if (shinfo.hIcon != IntPtr.Zero) DestroyIcon(shinfo.hIcon);

                    TreeNode childNode = new TreeNode(
                        d.Name,
                        shinfo.iIcon,
                        shinfo.iIcon
                        );
                    // The constructor set both images from shinfo.iIcon; this sets the unselected
                    // image again from i_img_Idx, which is 0 when the call failed.
                    childNode.ImageIndex = i_img_Idx;
                    // Placeholder child with empty text, replaced on expand; a folder with no
                    // subfolders still shows an expand mark until it is opened.
                    childNode.Nodes.Add(new TreeNode());
                    p_node.Nodes.Add(childNode);
                }

                // A successful read resets the status strip so an earlier error message does not
                // linger.
                STC_GLB.initStsStrp(stsStrip);
            }
            catch (UnauthorizedAccessException unauthorizedEx)
            {
                STC_GLB.StsStrp_NG(stsStrip, unauthorizedEx.Message);
            }
            catch (IOException ioEx)
            {
                STC_GLB.StsStrp_NG(stsStrip, ioEx.Message);
            }
            #endregion
        }


        /// <summary>
        /// Fills listView1 with every file directly in the folder, including name, shell type name,
        /// icon, last access time and formatted size.
        /// </summary>
        private void setListItem(string filePath)
        {
            // Rebuilt from parent and name as in Add_ChildNode_DirInfo.
            if (System.IO.Path.GetDirectoryName(filePath) != null) filePath = Utils.PathCombine(new string[] { System.IO.Path.GetDirectoryName(filePath), System.IO.Path.GetFileName(filePath) });
            // Set_ListviewHeader calls Clear, which removes the old items and columns, so each
            // call replaces the list rather than adding to it.
            Set_ListviewHeader();
            try
            {
                // Only files are listed, not subfolders; the tree already shows those.
                List<string> list = Directory.GetFiles(filePath).ToList();
                foreach (string fileName in list)
                {
                    FileInfo fInfo = new FileInfo(fileName);
                    ListViewItem lvItem = new ListViewItem(fInfo.Name);

                    string typeName = "";
                    int i_img_Idx = 0;
                    SHFILEINFO shInfo = new SHFILEINFO();
                    // One shell call per file gives both the type name and the icon index; on
                    // failure the type name stays empty and the icon index stays 0.
                    IntPtr hSuccess = SHGetFileInfo(fInfo.FullName,
                        0,
                        out shInfo,
                        (uint)Marshal.SizeOf(shInfo),
                        SHGFI_SYSICONINDEX | SHGFI_TYPENAME | SHGFI_ICON | SHGFI_SMALLICON);
                    if (hSuccess != IntPtr.Zero)
                    {
                        typeName = shInfo.szTypeName;
                        i_img_Idx = shInfo.iIcon; ;
                    }
                    if (shInfo.hIcon != IntPtr.Zero) DestroyIcon(shInfo.hIcon);

                    lvItem.ImageIndex = i_img_Idx;
                    lvItem.SubItems.Add(typeName);
                    // The Update column shows LastAccessTime, not the last write time, in a fixed
                    // year-first pattern.
                    lvItem.SubItems.Add(string.Format("{0:yyyy/MM/dd HH:mm:ss}", fInfo.LastAccessTime));
                    // See getFileSize for how the length becomes text; for example 3000 bytes is
                    // shown as "3 KB".
                    lvItem.SubItems.Add(getFileSize(fInfo.Length));
                    this.listView1.Items.Add(lvItem);
                }

                STC_GLB.initStsStrp(stsStrip);

            }
            catch (UnauthorizedAccessException unauthorizedEx)
            {
                STC_GLB.StsStrp_NG(stsStrip, unauthorizedEx.Message);
            }
            catch (IOException ioEx)
            {
                STC_GLB.StsStrp_NG(stsStrip, ioEx.Message);
            }
            // Columns are sized to their header text, and this also runs after an error so the
            // header is still readable.
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            dtg_files.Visible = false;
            listView1.Visible = true;
        }
        /// <summary>
        /// Reads the four list header texts from the language table; each row's xIndex is 1-based,
        /// so xIndex 3 sets gs_LstVHdr[2], the Update column.
        /// </summary>
        private void Get_ListviewHeader()
        {
            DataTable dt = STC_GLB.mgo_Dba.Get_Language(gi_DispNo, 95, gi_GrNo);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int ix = STC_GLB.Cnvrt_int(0, dt.Rows[i]["xIndex"].ToString());
                // Rows whose xIndex is outside 1 to 4 are skipped; a missing index leaves that
                // header empty.
                if (ix > 0 && ix <= gs_LstVHdr.Length)
                {
                    gs_LstVHdr[ix - 1] = dt.Rows[i]["Message"].ToString();
                }
            }
        }
        /// <summary>
        /// Builds the details view with four keyed columns whose keys never change and whose header
        /// texts come from gs_LstVHdr.
        /// </summary>
        private void Set_ListviewHeader()
        {
            listView1.View = View.Details;
            listView1.Clear();
            listView1.Columns.Add("Name", gs_LstVHdr[0]);
            listView1.Columns.Add("Kind", gs_LstVHdr[1]);
            listView1.Columns.Add("Update", gs_LstVHdr[2]);
            listView1.Columns.Add("Size", gs_LstVHdr[3]);
        }
        /// <summary>
        /// Attaches the shell's small system image list to both views, adds one tree node per
        /// logical drive, then lists the first drive's files.
        /// </summary>
        private void Set_All_Drives()
        {
            SHFILEINFO shInfo = new SHFILEINFO();
            // An empty path with SHGFI_SYSICONINDEX returns the handle of the small system image
            // list rather than one file's data.
            IntPtr hTreeSImgList = SHGetFileInfo(string.Empty,
                0,
                out shInfo,
                (uint)Marshal.SizeOf(shInfo),
                SHGFI_SYSICONINDEX | SHGFI_SMALLICON);

            //ツリービューのイメージリストを適用する
            SendMessage(treeView1.Handle, TVM_SETIMAGELIST, new IntPtr(TVSIL_NORMAL), hTreeSImgList);
            // Both controls share the same system list, so the iIcon indexes from later
            // SHGetFileInfo calls point at the right pictures.
            SendMessage(listView1.Handle, LVM_SETIMAGELIST, new IntPtr(LVSIL_SMALL), hTreeSImgList);

            // Drive node text is the drive string itself, such as "C:\", which is why child paths
            // are rebuilt in Add_ChildNode_DirInfo.
            foreach (string drive in Environment.GetLogicalDrives())
            {
                int i_img_Idx = 0;
                IntPtr hSuccess = SHGetFileInfo(drive,
                0,
                out shInfo,
                (uint)Marshal.SizeOf(shInfo),
                SHGFI_SYSICONINDEX);

                if (hSuccess != IntPtr.Zero)
                {
                    i_img_Idx = shInfo.iIcon;
                }
                TreeNode node = new TreeNode(drive);
                // Placeholder so every drive shows an expand mark before it is read.
                node.Nodes.Add(new TreeNode());
                treeView1.Nodes.Add(node);
            }
            // Fills the list with the first logical drive's files at start; Open_LastOpenNode may
            // replace it afterwards.
            setListItem(Environment.GetLogicalDrives().First());
        }
        /// <summary>
        /// Searches each top-level node's descendants for the node whose path equals dirPath.
        /// </summary>
        private void selectTreeViewItem(TreeView trv, string dirPath)
        {
            foreach (TreeNode node in trv.Nodes)
            {
                selectTreeViewItem(node, dirPath);
            }
        }

        /// <summary>
        /// 再帰的に子ノードに割り振られたディレクトリをチェックし
        /// TreeViewで指定しているディレクトリを見つけたら、ツリービューの選択状態にしていく
        /// </summary>
        /// <param name="node"></param>
        /// <param name="dirPath"></param>
        private void selectTreeViewItem(TreeNode node, string dirPath)
        {
            // Depth-first search: a match is focused and selected and stops the scan of its
            // siblings, while outer levels go on scanning.
            foreach (TreeNode childNode in node.Nodes)
            {
                // FileInfo.FullName gives a normalized absolute path, so the separator doubled by
                // drive nodes doesn't block an exact match; the string comparison is
                // case-sensitive.
                FileInfo di = new FileInfo(childNode.FullPath);

                // TreeViewで指定しているディレクトリと一致するかチェック
                if (dirPath == di.FullName)
                {
                    // 一致していたら選択状態にする
                    treeView1.Focus();
                    treeView1.SelectedNode = childNode;

                    break;
                }
                // 合致しない場合は、再帰的に子ノードをチェックしていく
                selectTreeViewItem(childNode, dirPath);
            }
        }

        /// <summary>
        /// Turns a byte count into text with the largest unit the count strictly exceeds, using the
        /// current culture's decimal mark.
        /// </summary>
        private string getFileSize(long fileSize)
        {
            //戻り値文字列初期化
            string sFileSize;
            sFileSize = fileSize + " Byte";
            // Strict greater-than means 1048576 bytes is "1024 KB", not "1 MB"; 5000000 bytes
            // gives 5000000/1024/1024 ≈ 4.768, rounded to two places as "4.77 MB", while KB is
            // rounded to a whole number.
            if (fileSize > 1073741824f)
                sFileSize = Math.Round(fileSize / 1024f / 1024 / 1024, 2) + " GB";
            else if (fileSize > 1048576f)
                sFileSize = Math.Round(fileSize / 1024f / 1024, 2) + " MB";
            else if (fileSize > 1024f)
                sFileSize = Math.Round(fileSize / 1024f, 0) + " KB";

            return sFileSize;
        }
        /// <summary>
        /// Dispatches every buttonN click by control name; only button11, button12 and button14
        /// have actions.
        /// </summary>
        private void Button_Click(object sender, System.EventArgs e)
        {
            Button obj = (Button)sender;
            switch (obj.Name)
            {
                case "button1":

                    break;
                case "button2":
                    break;
                case "button3":
                    break;
                case "button4":
                    break;
                case "button5":
                    break;
                case "button6":
                    break;
                case "button7":

                    break;
                case "button8":

                    break;
                case "button9":

                    break;
                case "button10":

                    break;
                // Closes with OK only when Load_Project finds the file on disk; otherwise the
                // dialog stays open.
                case "button11": //Load
                    if (Load_Project())
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    break;
                // Builds the project table from the .ext files now in listView1 and switches the
                // right side to the grid.
                case "button12":
                    Make_ProjectList();
                    Disp_ProjectList();
                    break;
                case "button13":
                    break;
                // Cancel closes the dialog without touching Selected_FileName or FullPath.
                case "button14":
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
            }
        }
        /// <summary>
        /// After the item settings dialog returns OK, shows or hides grid columns from the saved
        /// settings; each xIndex is 1-based over the column order of format_DataGridView, so xIndex
        /// 1 is PRJ_Name.
        /// </summary>
        private void Setting_DispItem()
        {
            Project_MngDispItem_Form dispFrm = new Project_MngDispItem_Form();
            DialogResult dr = dispFrm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                DataTable dt = XML.Read_PrjMngDispItem();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int ix = STC_GLB.Cnvrt_int(0, dt.Rows[i]["xIndex"].ToString());
                    bool bDisp = false;
                    if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["DispMode"].ToString()) == 1) bDisp = true;
                    // A DispMode of 1 shows the column and any other value hides it; the index
                    // assumes xIndex lies within the grid's column count.
                    dtg_files.Columns[ix - 1].Visible = bDisp;
                }
            }
        }
        /// <summary>
        /// Rebuilds gdt_ProjectList from the project files listed in listView1, reading several
        /// sections out of a copy of each file.
        /// </summary>
        private void Make_ProjectList()
        {
            // Clear keeps the table and its columns, so the grid's binding and column layout stay
            // valid between rebuilds.
            if (gdt_ProjectList == null) gdt_ProjectList = XML.Make_ProjectListTable();
            else gdt_ProjectList.Clear();

            // An empty path from CM.Make_LocalWorkFolder ends the rebuild with the table left
            // empty.
            string LWFPath = CM.Make_LocalWorkFolder(stsStrip);
            if (LWFPath == "") return;

            if (!System.IO.Directory.Exists(LWFPath))
            {
                string sMsg;
                sMsg = STC_GLB.mgo_Dba.Get_Language(2296);
                STC_GLB.StsStrp_NG(stsStrip, sMsg);
                return;
            }
            int prjCnt = 0;
            // Reads the list view items, so the result depends on the folder last shown there;
            // paths are built from g_selectedNode, which must point at that same folder.
            foreach (ListViewItem li in listView1.Items)
            {
                string ext = System.IO.Path.GetExtension(li.Text);
                // Exact, case-sensitive match against Utils._FglExtention; other files are
                // skipped.
                if (ext == "." + Utils._FglExtention)
                {
                    // The attribute array is read from the original file before it is copied, and
                    // Make_Project_List uses its elements 0 and 1.
                    string file_FullPath = Utils.PathCombine(new string[] { g_selectedNode.FullPath, li.Text });
                    string[] LstWriteTime = CM.Get_File_Attribute(3, file_FullPath);
                    string cp_file_FullPath = Utils.PathCombine(new string[] { LWFPath, li.Text });
                    // Overwrites any earlier copy of the same name, and every section below is
                    // read from this copy, not from the source.
                    System.IO.File.Copy(file_FullPath, cp_file_FullPath, true);

                    string XMLPath = "";
                    string[] LstTagID = null;
                    // Section 8 is the project section; a nonzero return skips the file, so serNo
                    // counts only files whose project data was read.
                    int iRet = XML.Separete_XMLFile(8, cp_file_FullPath, out XMLPath, out LstTagID); // PrjMngID=8
                    if (iRet == 0)
                    {
                        DataTable dt_Prj = XML.Read_ProjectXML(XMLPath);
                        // The extracted XML file is deleted right after reading, whichever way the
                        // read turned out.
                        XML.Delete_XMLFile(8, XMLPath);

                        if (dt_Prj != null)
                        {
                            // serNo is 1-based and gapless over the rows added, which
                            // Disp_ProjectList sorts on.
                            prjCnt++;
                            DataRow dr_Prj = Make_Project_List(prjCnt, file_FullPath, LstWriteTime, dt_Prj);
                            // These three lookups each extract one more section from the copy and
                            // replace the zero or empty defaults set by Make_Project_List.
                            dr_Prj["OutdoorNos"] = Get_OutdoorNos_OutdoorXML(cp_file_FullPath);
                            dr_Prj["IndoorNos"] = Get_IndoorNos_IndoorXML(cp_file_FullPath);
                            dr_Prj["Destination"] = Get_Destination_PreferenceXML(cp_file_FullPath);
                            gdt_ProjectList.Rows.Add(dr_Prj);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A new view is bound each time; the grid shows rows in serNo order, which is the order
        /// the files appeared in the list view.
        /// </summary>
        private void Disp_ProjectList()
        {
            gdtV_ProjectList = new DataView(gdt_ProjectList);
            gdtV_ProjectList.Sort = "serNo";
            dtg_files.DataSource = gdtV_ProjectList;
            dtg_files.Visible = true;
            listView1.Visible = false;
        }
        /// <summary>
        /// Reads the selected file name from whichever view is visible and reports whether that
        /// file with the project extension exists in the selected folder.
        /// </summary>
        private bool Load_Project()
        {
            bool b = false;
            if (g_selectedNode != null)
            {
                gs_FullPath = g_selectedNode.FullPath;
                // The grid requires exactly one selected row, while the list uses the first
                // selected item; with no selection the previous name is kept.
                if (dtg_files.Visible)
                {
                    if (dtg_files.SelectedRows.Count == 1)
                    {
                        DataGridViewRow cr = dtg_files.SelectedRows[0];
                        gs_selectedfileName = cr.Cells["fileName"].Value.ToString();
                    }
                }
                else
                {
                    if (listView1.SelectedItems.Count > 0)
                    {
                        // The extension is removed so both views yield the same form of name; the
                        // grid's fileName column already holds names without it.
                        gs_selectedfileName = Path.GetFileNameWithoutExtension(listView1.SelectedItems[0].Text);
                    }
                }
                // The project extension is added back here, so the existence check always looks
                // for a project file, whatever file was selected.
                string xf_path = Utils.PathCombine(new string[] { gs_FullPath, gs_selectedfileName + "." + Utils._FglExtention });

                if (File.Exists(xf_path)) b = true;
            }
            return b;
        }
        /// <summary>
        /// Counts rows in section 6 of the copied file; returns 0 when extraction fails or the read
        /// gives null.
        /// </summary>
        private int Get_IndoorNos_IndoorXML(string ps_cpFLPath)
        {
            int cnt = 0;
            string XMLPath = "";
            string[] LstTagID = null;
            // The temporary XML file is deleted only when extraction succeeded, right after
            // reading.
            int sp_flg = XML.Separete_XMLFile(6, ps_cpFLPath, out XMLPath, out LstTagID); // IndorID=6
            if (sp_flg == 0)
            {
                DataTable dt_Indr = XML.Read_IndoorXML(XMLPath);
                XML.Delete_XMLFile(6, XMLPath);
                if (dt_Indr != null)
                {
                    cnt = dt_Indr.Rows.Count;
                }
            }
            return cnt;
        }
        /// <summary>
        /// Same as Get_IndoorNos_IndoorXML, but counts rows in section 1.
        /// </summary>
        private int Get_OutdoorNos_OutdoorXML(string ps_cpFLPath)
        {
            int cnt = 0;
            string XMLPath = "";
            string[] LstTagID = null;
            int sp_flg = XML.Separete_XMLFile(1, ps_cpFLPath, out XMLPath, out LstTagID); // OutdrID=1
            if (sp_flg == 0)
            {
                DataTable dt_Outdr = XML.Read_OutdoorXML(XMLPath);
                XML.Delete_XMLFile(1, XMLPath);
                if (dt_Outdr != null)
                {
                    cnt = dt_Outdr.Rows.Count;
                }
            }
            return cnt;
        }
        /// <summary>
        /// Builds "district / zone" text from the first row of section 0; returns an empty string
        /// when extraction fails or there are no rows.
        /// </summary>
        private string Get_Destination_PreferenceXML(string ps_cpFLPath)
        {
            DataAccessIF_Class mcls_Dba = new DataAccessIF_Class();
            string destination = "";
            string XMLPath = "";
            string[] LstTagID = null;
            int sp_flg = XML.Separete_XMLFile(0, ps_cpFLPath, out XMLPath, out LstTagID);   // Preference=0
            if (sp_flg == 0)
            {
                DataTable dt_prferece = XML.Read_Preference_XML(XMLPath);
                XML.Delete_XMLFile(0, XMLPath);
                if (dt_prferece != null)
                {
                    if (dt_prferece.Rows.Count > 0)
                    {
                        int i_Dstrct = STC_GLB.Cnvrt_int(0, dt_prferece.Rows[0]["District"].ToString());
                        // The language lookup takes the district number offset by 65, not the raw
                        // value.
                        string s_Dstrct = STC_GLB.mgo_Dba.Get_Language(98, 4, 1, i_Dstrct + 65);

                        int i_Dst_Zone = STC_GLB.Cnvrt_int(0, dt_prferece.Rows[0]["Dst_Zone"].ToString());
                        string s_Dst_Zone = mcls_Dba.Get_DistrictZone_Name(i_Dstrct, i_Dst_Zone);
                        // An empty zone name is shown as "-" so the text always has both parts.
                        if (s_Dst_Zone == "") s_Dst_Zone = "-";

                        destination = s_Dstrct + " / " + s_Dst_Zone;
                    }
                }
            }
            return destination;
        }
        /// <summary>
        /// Creates an unattached row for one project file; when the project table has no rows, the
        /// row gets a time-based name and zero or empty values.
        /// </summary>
        private DataRow Make_Project_List(int pi_SerNo, string ps_FlName, string[] ps_LastWriteTime, DataTable pdt_Project)
        {
            DataAccessIF_Class mcls_Dba = new DataAccessIF_Class();
            DataRow dr_Prj = gdt_ProjectList.NewRow();
            dr_Prj["serNo"] = pi_SerNo; // 1-Origin で設定
            string p = System.IO.Path.GetDirectoryName(ps_FlName);
            string FileName = System.IO.Path.GetFileNameWithoutExtension(ps_FlName);
            dr_Prj["fullPath"] = p;
            dr_Prj["fileName"] = FileName;
            if (pdt_Project.Rows.Count > 0)
            {
                dr_Prj["PRJ_Name"] = pdt_Project.Rows[0]["PRJ_Name"].ToString();
                dr_Prj["ManageNo"] = pdt_Project.Rows[0]["ManageNo"].ToString();
                // Element 1 of the file attribute array is stored as the raw date and element 0 as
                // its display text.
                dr_Prj["ModifiedDate"] = ps_LastWriteTime[1];
                dr_Prj["xModifiedDate"] = ps_LastWriteTime[0];
                if (STC_GLB.IsDate(dr_Prj["ModifiedDate"].ToString()))
                {
                    var dt = Utils.Cnvrt_DateType(dr_Prj["ModifiedDate"].ToString(), "yyyy/MM/dd HH:mm");
                    // The date is parsed with the yyyy/MM/dd HH:mm pattern and stored as an
                    // eight-digit year-month-day integer; if the text isn't a date, the column is
                    // left unset.
                    dr_Prj["SearchModifiedDate"] = STC_GLB.Cnvrt_int(0, dt.ToString("yyyyMMdd"));
                }
                int ix = STC_GLB.Cnvrt_int(0, pdt_Project.Rows[0]["Status"].ToString());
                dr_Prj["Status"] = ix;
                dr_Prj["xStatus"] = mcls_Dba.Get_M_DataStatusl(1, ix);
                dr_Prj["DeliveryDate"] = pdt_Project.Rows[0]["DeliveryDate"].ToString();
                if (pdt_Project.Rows[0]["DeliveryDate"].ToString() != "")
                {
                    var delDate = Utils.Cnvrt_DateType(pdt_Project.Rows[0]["DeliveryDate"].ToString(), "yyyy/MM/dd");
                    // "g" gives the current culture's short date plus short time, so a date-only
                    // value shows a midnight time.
                    dr_Prj["xDeliveryDate"] = delDate.ToString("g", DateTimeFormatInfo.CurrentInfo);
                }
                else dr_Prj["xDeliveryDate"] = "";

                ix = STC_GLB.Cnvrt_int(0, pdt_Project.Rows[0]["Priority"].ToString());
                dr_Prj["Priority"] = ix;
                dr_Prj["xPriority"] = mcls_Dba.Get_M_DataStatusl(2, ix);
                dr_Prj["Remarks"] = pdt_Project.Rows[0]["Remarks"].ToString();
                dr_Prj["Customer"] = pdt_Project.Rows[0]["Customer"].ToString();
                dr_Prj["Consultant"] = pdt_Project.Rows[0]["Consultant"].ToString();
                dr_Prj["Construct"] = pdt_Project.Rows[0]["Construct"].ToString();
                dr_Prj["Installer"] = pdt_Project.Rows[0]["Installer"].ToString();
                // Placeholders; the caller overwrites the counts and Destination after this
                // returns.
                dr_Prj["IndoorNos"] = 0;
                dr_Prj["OutdoorNos"] = 0;
                dr_Prj["QuotationPrice"] = STC_GLB.Cnvrt_Double(pdt_Project.Rows[0]["QuotationPrice"].ToString());
                dr_Prj["EditTime"] = STC_GLB.Cnvrt_Double(pdt_Project.Rows[0]["EditTime"].ToString());
                dr_Prj["Destination"] = "";
            }
            else
            {
                // A project with no data rows is named from the current time so the name is not
                // blank.
                dr_Prj["PRJ_Name"] = DateTime.Now.ToString("yyyyMMddHH_mmss");
                dr_Prj["ManageNo"] = "";
                dr_Prj["ModifiedDate"] = "";
                dr_Prj["xModifiedDate"] = "";
                dr_Prj["SearchModifiedDate"] = "";
                dr_Prj["Status"] = 0;
                dr_Prj["xStatus"] = mcls_Dba.Get_M_DataStatusl(1, 0);
                dr_Prj["DeliveryDate"] = "";
                dr_Prj["xDeliveryDate"] = "";
                dr_Prj["Priority"] = 0;
                dr_Prj["xPriority"] = mcls_Dba.Get_M_DataStatusl(2, 0);
                dr_Prj["Remarks"] = "";
                dr_Prj["Customer"] = "";
                dr_Prj["Consultant"] = "";
                dr_Prj["Construct"] = "";
                dr_Prj["Installer"] = "";
                dr_Prj["IndoorNos"] = 0;
                dr_Prj["OutdoorNos"] = 0;
                dr_Prj["QuotationPrice"] = 0;
                dr_Prj["EditTime"] = 0;
                dr_Prj["Destination"] = "";
            }
            // Called while the row is still unattached, with the whole table passed in; the caller
            // adds the row afterwards.
            CM.Get_NewRevisionNbr(dr_Prj, gdt_ProjectList);
            return dr_Prj;
        }
        /// <summary>
        /// Adds the grid columns in a fixed order; each DataPropertyName must match a
        /// gdt_ProjectList column, and the order defines the 1-based indexes used by
        /// Setting_DispItem.
        /// </summary>
        private void format_DataGridView()
        {
            dtg_files.MultiSelect = true;
            dtg_files.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dtg_files.AllowUserToResizeColumns = true;
            // These settings run at Load, after InitializeComponent, so they override its values,
            // such as column resizing being turned off there.
            dtg_files.IsSetBackColr = false;
            dtg_files.AutoFocusOut = false;

            // Name
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "PRJ_Name";
            col.Name = "PRJ_Name";
            col.ReadOnly = true;
            col.Width = 120;
            dtg_files.Columns.Add(col);

            // ManageNo
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "ManageNo";
            col.Name = "ManageNo";
            col.ReadOnly = true;
            col.Width = 60;
            dtg_files.Columns.Add(col);

            // Revision
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Revision";
            col.Name = "Revision";
            col.ReadOnly = true;
            col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.Width = 60;
            dtg_files.Columns.Add(col);

            // ModifiedDate
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "xModifiedDate";
            col.Name = "xModifiedDate";
            col.ReadOnly = true;
            col.Width = 100;
            dtg_files.Columns.Add(col);

            // Status
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "xStatus";
            col.Name = "xStatus";
            col.ReadOnly = true;
            col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.Width = 80;
            dtg_files.Columns.Add(col);

            // DeliveryDate
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "xDeliveryDate";
            col.Name = "xDeliveryDate";
            col.ReadOnly = true;
            col.Width = 100;
            dtg_files.Columns.Add(col);

            // Priority
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "xPriority";
            col.Name = "xPriority";
            col.ReadOnly = true;
            col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.Width = 80;
            dtg_files.Columns.Add(col);

            // Remarks
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Remarks";
            col.Name = "Remarks";
            col.ReadOnly = true;
            col.Width = 120;
            dtg_files.Columns.Add(col);

            // Customer
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Customer";
            col.Name = "Customer";
            col.ReadOnly = true;
            col.Width = 100;
            dtg_files.Columns.Add(col);

            // Consultant
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Consultant";
            col.Name = "Consultant";
            col.ReadOnly = true;
            col.Width = 100;
            dtg_files.Columns.Add(col);

            // Construct
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Construct";
            col.Name = "Construct";
            col.ReadOnly = true;
            col.Width = 100;
            dtg_files.Columns.Add(col);

            // Installer
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Installer";
            col.Name = "Installer";
            col.ReadOnly = true;
            col.Width = 100;
            dtg_files.Columns.Add(col);

            // Nos_of_Indoors
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "IndoorNos";
            col.Name = "IndoorNos";
            col.ReadOnly = true;
            col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.Width = 100;
            dtg_files.Columns.Add(col);

            // Outdoors
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "OutdoorNos";
            col.Name = "OutdoorNos";
            col.ReadOnly = true;
            col.Width = 100;
            col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dtg_files.Columns.Add(col);

            // QuotationPrice
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "QuotationPrice";
            col.Name = "QuotationPrice";
            col.ReadOnly = true;
            col.Width = 100;
            col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dtg_files.Columns.Add(col);

            // EditTime
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "EditTime";
            col.Name = "EditTime";
            col.ReadOnly = true;
            col.Width = 80;
            col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dtg_files.Columns.Add(col);

            // Destination
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Destination";
            col.Name = "Destination";
            col.ReadOnly = true;
            col.Width = 100;
            dtg_files.Columns.Add(col);

            // ListNbr (Invisible column)
            col = new DataGridViewTextBoxColumn();
            // Kept hidden and used only to identify and sort rows.
            col.DataPropertyName = "serNo";
            col.Name = "serNo";
            col.ReadOnly = true;
            col.Visible = false;
            col.Width = 60;
            dtg_files.Columns.Add(col);

            //fullPath
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "fullPath";
            col.Name = "fullPath";
            col.ReadOnly = true;
            col.Visible = false;
            col.Width = 60;
            dtg_files.Columns.Add(col);

            //fileName
            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "fileName"; // ColumnName
            col.Name = "fileName";
            col.ReadOnly = true;
            col.Visible = false;
            col.Width = 60;
            dtg_files.Columns.Add(col);
        }
        /// <summary>
        /// Hides the folder, file and import/export button groups and button8, so only the browser,
        /// list, load and cancel controls are seen.
        /// </summary>
        private void initProc()
        {
            FTP_Class mcls_Fpt = new FTP_Class();
            ButtonObj(8).Visible = false;
            groupBox1.Visible = false;
            groupBox2.Visible = false;
            groupBox3.Visible = false;
        }
        /// <summary>
        /// Finds buttonN anywhere in the control tree, searching child containers, and returns the
        /// first match or null when none exists.
        /// </summary>
        private Button ButtonObj(int index)
        {
            Button tb = null;
            try
            {
                // Find returns an empty array when nothing matches; the catch turns that index
                // error into null.
                tb = (Button)this.Controls.Find(String.Format("button{0}", index), true)[0];
            }
            catch
            {
                tb = null;
            }
            return tb;
        }
        /// <summary>
        /// Reopens the saved project folder by expanding tree nodes from the drive down to it, then
        /// lists that folder's files.
        /// </summary>
        private void Open_LastOpenNode()
        {
            // Ancestors come nearest first; for a saved path C:\Work\Prj the list is C:\Work, C:\,
            // and the existing folder itself is then put in front.
            List<string> pList = Get_ParentPath(Utils._PrjFullPath);
            if (pList.Count>0)
            {
                string p = System.IO.Path.GetDirectoryName(Utils._PrjFullPath);
                string LastName = System.IO.Path.GetFileName(Utils._PrjFullPath);
                string tmp = Utils.PathCombine(new string[] { p, LastName });
                // The saved path is added only if it still exists; otherwise its nearest existing
                // parent is listed at the end.
                if (Directory.Exists(tmp)) pList.Insert(0, tmp);

                if (treeView1.Nodes.Count>0)
                {
                    // 親ノードを１レベルずつ拾って上がりOpenしていく
                    TreeNode tn = new TreeNode();
                    TreeNodeCollection tnc = treeView1.Nodes;
                    // Walks from the end of the list, the drive, toward index 0, matching one tree
                    // level per step.
                    for (int i = pList.Count - 1; i >= 0; i--)
                    {
                        if (i == pList.Count -1)
                        {
                            tnc = treeView1.Nodes; // 最上位
                        }
                        bool flg = false;
                        for (int j = 0; j < tnc.Count; j++)
                        {
                            p = System.IO.Path.GetDirectoryName(tnc[j].FullPath);
                            LastName = System.IO.Path.GetFileName(tnc[j].FullPath);
                            tmp = tnc[j].FullPath;
                            // Drive nodes have no parent, so their FullPath is used as is; deeper
                            // nodes are rebuilt to remove the doubled separator before comparing.
                            if ((p != null))  tmp = Utils.PathCombine(new string[] { p, LastName });
                            if (pList[i] == tmp)
                            {
                                tn = tnc[j];
                                treeView1.SelectedNode = tn;
                                Add_ChildNode_DirInfo(tn);
                                tn.Expand();
                                treeView1.Refresh();
                                tnc = tnc[j].Nodes;
                                flg = true;
                                break;
                            }
                        }
                        // If a level has no matching node, the walk stops there, leaving the
                        // deepest matched folder selected.
                        if (!flg)
                        {
                            break;
                        }
                    }
                    // listItem
                    setListItem(pList[0]);
                    // pList[0] is listed even when the walk stopped early, so the list can show a
                    // folder deeper than the selected node.
                    if (treeView1.SelectedNode != null) g_selectedNode = treeView1.SelectedNode;
                }
            }
        }
        /// <summary>
        /// Collects every existing ancestor of ps_Path, nearest first, stopping at the root or at
        /// the first missing parent; the path itself is never included.
        /// </summary>
        private List<string> Get_ParentPath(string ps_Path)
        {
            string p = ps_Path;
            List<string> pList = new List<string> {};
            // An empty path returns an empty list, because Directory.GetParent rejects an empty
            // string.
            if (ps_Path != "")
            {
                bool loop = true;

                while (loop)
                {
                    // GetParent returns null at a root, which ends the loop; for C:\ the result is
                    // an empty list.
                    DirectoryInfo dInfo = Directory.GetParent(p);
                    if (dInfo == null) loop = false;
                    else
                    {
                        p = dInfo.FullName;
                        // A missing parent ends the walk, so every entry in the list exists at the
                        // time it is checked.
                        if (Directory.Exists(p))
                        {
                            pList.Add(p);
                        }
                        else
                            loop = false;
                    }
                }
            }
            return pList;
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls; the tree's PathSeparator is set to the platform
        /// directory separator so a node's FullPath reads as a file system path.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.groupBox1 = new GroupBox();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.groupBox2 = new GroupBox();
            this.button8 = new Button();
            this.button7 = new Button();
            this.button6 = new Button();
            this.button5 = new Button();
            this.button4 = new Button();
            this.groupBox3 = new GroupBox();
            this.button10 = new Button();
            this.button9 = new Button();
            this.stsStrip = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.splitContainer1 = new SplitContainer();
            this.treeView1 = new TreeView();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.button13 = new Button();
            this.button12 = new Button();
            this.dtg_files = new NewVRF.CustomTool.DataGridViewEx();
            this.panel2 = new Panel();
            this.label2 = new Label();
            this.button14 = new Button();
            this.button11 = new Button();
            this.listView1 = new ListView();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.stsStrip.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dtg_files)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(244, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // button3
            this.button3.BackgroundImage = global::DesignSimulator.Properties.Resources.folder_delete;
            this.button3.BackgroundImageLayout = ImageLayout.Stretch;
            this.button3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new Point(172, 15);
            this.button3.Name = "button3";
            this.button3.Size = new Size(58, 43);
            this.button3.TabIndex = 2;
            this.button3.UseVisualStyleBackColor = true;
            // button2
            this.button2.BackgroundImage = global::DesignSimulator.Properties.Resources.folder_rename;
            this.button2.BackgroundImageLayout = ImageLayout.Stretch;
            this.button2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new Point(88, 15);
            this.button2.Name = "button2";
            this.button2.Size = new Size(58, 43);
            this.button2.TabIndex = 1;
            this.button2.UseVisualStyleBackColor = true;
            // button1
            this.button1.BackgroundImage = global::DesignSimulator.Properties.Resources.folder_new;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.button1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(4, 15);
            this.button1.Name = "button1";
            this.button1.Size = new Size(58, 43);
            this.button1.TabIndex = 0;
            this.button1.UseVisualStyleBackColor = true;
            // groupBox2
            this.groupBox2.Controls.Add(this.button8);
            this.groupBox2.Controls.Add(this.button7);
            this.groupBox2.Controls.Add(this.button6);
            this.groupBox2.Controls.Add(this.button5);
            this.groupBox2.Controls.Add(this.button4);
            this.groupBox2.Location = new Point(264, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(560, 62);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // button8
            this.button8.BackgroundImage = global::DesignSimulator.Properties.Resources.file_history;
            this.button8.BackgroundImageLayout = ImageLayout.Stretch;
            this.button8.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button8.Location = new Point(386, 37);
            this.button8.Name = "button8";
            this.button8.Size = new Size(25, 27);
            this.button8.TabIndex = 4;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Visible = false;
            // button7
            this.button7.BackgroundImage = global::DesignSimulator.Properties.Resources.file_detail;
            this.button7.BackgroundImageLayout = ImageLayout.Stretch;
            this.button7.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button7.Location = new Point(413, 15);
            this.button7.Name = "button7";
            this.button7.Size = new Size(58, 43);
            this.button7.TabIndex = 3;
            this.button7.UseVisualStyleBackColor = true;
            // button6
            this.button6.BackgroundImage = global::DesignSimulator.Properties.Resources.file_delete;
            this.button6.BackgroundImageLayout = ImageLayout.Stretch;
            this.button6.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button6.Location = new Point(487, 15);
            this.button6.Name = "button6";
            this.button6.Size = new Size(58, 43);
            this.button6.TabIndex = 2;
            this.button6.UseVisualStyleBackColor = true;
            // button5
            this.button5.BackgroundImage = global::DesignSimulator.Properties.Resources.file_rename;
            this.button5.BackgroundImageLayout = ImageLayout.Stretch;
            this.button5.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button5.Location = new Point(383, 14);
            this.button5.Name = "button5";
            this.button5.Size = new Size(29, 27);
            this.button5.TabIndex = 1;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            // button4
            this.button4.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button4.BackgroundImageLayout = ImageLayout.Stretch;
            this.button4.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button4.ForeColor = Color.White;
            this.button4.Location = new Point(7, 20);
            this.button4.Name = "button4";
            this.button4.Size = new Size(160, 35);
            this.button4.TabIndex = 0;
            this.button4.UseVisualStyleBackColor = true;
            // groupBox3
            this.groupBox3.Controls.Add(this.button10);
            this.groupBox3.Controls.Add(this.button9);
            this.groupBox3.Location = new Point(829, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(151, 62);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox3";
            // button10
            this.button10.BackgroundImage = global::DesignSimulator.Properties.Resources.file_export;
            this.button10.BackgroundImageLayout = ImageLayout.Stretch;
            this.button10.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button10.Location = new Point(85, 19);
            this.button10.Name = "button10";
            this.button10.Size = new Size(58, 43);
            this.button10.TabIndex = 1;
            this.button10.UseVisualStyleBackColor = true;
            // button9
            this.button9.BackgroundImage = global::DesignSimulator.Properties.Resources.file_import;
            this.button9.BackgroundImageLayout = ImageLayout.Stretch;
            this.button9.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button9.Location = new Point(4, 15);
            this.button9.Name = "button9";
            this.button9.Size = new Size(58, 43);
            this.button9.TabIndex = 0;
            this.button9.UseVisualStyleBackColor = true;
            // stsStrip
            this.stsStrip.Font = new Font("Arial", 9.75F);
            this.stsStrip.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1 });
            this.stsStrip.Location = new Point(0, 519);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Size = new Size(984, 22);
            this.stsStrip.TabIndex = 3;
            this.stsStrip.Text = "statusStrip1";
            // toolStripStatusLabel1
            this.toolStripStatusLabel1.BackColor = Color.FromArgb(192, 255, 255);
            this.toolStripStatusLabel1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0, 17);
            // splitContainer1
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.Font = new Font("Arial", 8.25F);
            this.splitContainer1.Location = new Point(0, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            this.splitContainer1.Panel2.Controls.Add(this.button13);
            this.splitContainer1.Panel2.Controls.Add(this.button12);
            this.splitContainer1.Panel2.Controls.Add(this.dtg_files);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new Size(982, 476);
            this.splitContainer1.SplitterDistance = 259;
            this.splitContainer1.TabIndex = 4;
            // treeView1
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.Location = new Point(0, 28);
            this.treeView1.Name = "treeView1";
            this.treeView1.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
            this.treeView1.Size = new Size(259, 448);
            this.treeView1.TabIndex = 1;
            // panel1
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(259, 28);
            this.panel1.TabIndex = 0;
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(9, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "home";
            // button13
            this.button13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button13.BackColor = SystemColors.ButtonFace;
            this.button13.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button13.ForeColor = Color.Black;
            this.button13.Location = new Point(585, 486);
            this.button13.Name = "button13";
            this.button13.Size = new Size(120, 23);
            this.button13.TabIndex = 20;
            this.button13.Text = "button13";
            this.button13.UseVisualStyleBackColor = false;
            this.button13.Visible = false;
            // button12
            this.button12.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button12.BackColor = Color.FromArgb(192, 255, 255);
            this.button12.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button12.ForeColor = Color.Black;
            this.button12.Location = new Point(7, 444);
            this.button12.Name = "button12";
            this.button12.Size = new Size(191, 27);
            this.button12.TabIndex = 19;
            this.button12.Text = "button12";
            this.button12.UseVisualStyleBackColor = false;
            // dtg_files
            this.dtg_files.AllowUserToAddRows = false;
            this.dtg_files.AllowUserToDeleteRows = false;
            this.dtg_files.AllowUserToResizeColumns = false;
            this.dtg_files.AllowUserToResizeRows = false;
            this.dtg_files.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dtg_files.AutoFocusOut = true;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.LightGray;
            headerStyle.Font = new Font("Arial", 8.25F);
            headerStyle.ForeColor = Color.Black;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dtg_files.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dtg_files.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtg_files.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dtg_files.IsSetColor = true;
            this.dtg_files.Location = new Point(0, 28);
            this.dtg_files.Name = "dtg_files";
            this.dtg_files.RowHeadersVisible = false;
            this.dtg_files.RowTemplate.Height = 21;
            this.dtg_files.Size = new Size(719, 410);
            this.dtg_files.TabIndex = 6;
            // panel2
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(719, 28);
            this.panel2.TabIndex = 1;
            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(14, 7);
            this.label2.Name = "label2";
            this.label2.Size = new Size(39, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "home";
            // button14
            this.button14.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button14.BackColor = SystemColors.ButtonFace;
            this.button14.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button14.ForeColor = Color.Black;
            this.button14.Location = new Point(848, 488);
            this.button14.Name = "button14";
            this.button14.Size = new Size(120, 28);
            this.button14.TabIndex = 20;
            this.button14.Text = "button14";
            this.button14.UseVisualStyleBackColor = false;
            // button11
            this.button11.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button11.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button11.BackgroundImageLayout = ImageLayout.Stretch;
            this.button11.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            this.button11.ForeColor = Color.White;
            this.button11.Location = new Point(653, 485);
            this.button11.Name = "button11";
            this.button11.Size = new Size(156, 35);
            this.button11.TabIndex = 23;
            this.button11.Text = "Load";
            this.button11.UseVisualStyleBackColor = true;
            // listView1
            this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView1.Location = new Point(3, 34);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(712, 344);
            this.listView1.TabIndex = 21;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // Project_Management_Form
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 541);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button14);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Project_Management_Form";
            this.Text = "Project_Management_Form";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.stsStrip.ResumeLayout(false);
            this.stsStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.dtg_files)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
