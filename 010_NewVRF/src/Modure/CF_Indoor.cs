/*
 * Drives an indoor-unit list grid and the panel beside it. It styles the toolbars and title
 * labels, builds the grid's bound columns and localized headers, and shows the specs of the
 * selected unit. It also copies selected rows into new unconnected units, merges a multi-row
 * selection into one shared edit row, and clears connection, pipe and option rows in the DataSets
 * held by Utils. The owner form, table or view, grid and future flag come in through write-only
 * properties and must be set before the grid, spec and copy methods run, because each of them
 * reads those fields. One of the init methods must run first, since the later code looks up its
 * columns by name and by position. Every Rows.Find here uses the pair INDR_Index plus
 * Utils._Series as the key.
 */
using NewVRF.CustomTool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    /// <summary>
    /// Holds references handed in by a screen and works on them in place, so rows added, edited or
    /// deleted here are the caller's own rows and no result is copied back.
    /// </summary>
    public class CF_Indoor
    {
        /// <summary>
        /// Indoor rows that init_dtg_Indr binds and that CopyDGVSelectedRows and dispIndoorSpec
        /// search. Rows.Find on it with two values needs a two-column primary key (index, series).
        /// Until DT_Indoor is set, it is an empty table with no key.
        /// </summary>
        private DataTable gdt_Indoor = new DataTable();
        /// <summary>
        /// Every grid method reads this grid. The default is a new grid that no form contains, so
        /// DataGridViewEX must be assigned before an init method is called, or the columns are
        /// added to a control nobody sees.
        /// </summary>
        private DataGridViewEx dtg_Indr = new DataGridViewEx();

        /// <summary>
        /// The private PictureBox helper searches this form for pictureBox1 to pictureBox3. The
        /// default empty Form contains none of them, so OwnerForm must be set before
        /// dispIndoorSpec.
        /// </summary>
        private Form gForm = new Form();
        private CommonModule CM = new CommonModule();
        /// <summary>
        /// Bound only by init_dtg_Indr_V2. init_dtg_Indr binds gdt_Indoor directly instead.
        /// </summary>
        private DataView gdtVew = new DataView();
        /// <summary>
        /// Read only in CopyDGVSelectedRows. There, 0 or 1 decides which name counter a copied unit
        /// with a type code below 30000 uses.
        /// </summary>
        private int gi_FutureFlag;
        private DataAccess_Class DA = new DataAccess_Class();
        private UnitConversion UC = new UnitConversion();
        /// <summary>
        /// The properties are write-only. Each setter just replaces the reference in its field, so
        /// calling one again after an init method does not rebind or rebuild the grid.
        /// </summary>
        public Form OwnerForm
        {
            set { gForm = value; }
        }
        public DataTable DT_Indoor
        {
            set { gdt_Indoor = value; }
        }
        public DataGridViewEx DataGridViewEX
        {
            set { dtg_Indr = value; }
        }
        public DataView dtVew_Indoor
        {
            set { gdtVew = value; }
        }
        public int FutureFlag
        {
            set { gi_FutureFlag = value; }
        }
        /// <summary>
        /// Tiles the shared toolbar background behind the strip and gives the four buttons their
        /// images and localized tooltips. The OAU, DXK, Ftu and DXMaster variants below repeat this
        /// same pattern with other images and text keys.
        /// </summary>
        public void MenuStrip_Image(ToolStrip tsBtn, ToolStripButton tsBtn_Add,ToolStripButton tsBtn_Mod, ToolStripButton tsBtn_Copy, ToolStripButton tsBtn_Del)
        {
            tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            //E_Add.png
            tsBtn_Add.Image = Resources.ResourceGif.indoor_add;
            // ImageScaling None keeps the ToolStrip from resizing the image to its
            // ImageScalingSize, so each resource is drawn at its own pixel size.
            tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
            // The tooltip text comes from the language table by enum key, so it follows the
            // language the program is running in, not the literal noted in the trailing comment.
            tsBtn_Add.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN026); // '追加'
            //E_Update.png
            tsBtn_Mod.Image = Resources.ResourceGif.indoor_update;
            tsBtn_Mod.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Mod.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN027); // '修正'
            //E_Copy.png
            tsBtn_Copy.Image = Resources.ResourceGif.indoor_copy;
            tsBtn_Copy.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Copy.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN028); // '複写'
            //trash.png
            tsBtn_Del.Image = Resources.ResourceGif.trash;
            tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Del.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN029); // '削除'
        }

        /// <summary>
        /// Same structure as MenuStrip_Image, but with OAU images for add, update and copy. The
        /// delete button keeps the shared trash image and only its tooltip key differs.
        /// </summary>
        public void MenuStrip_Image_OAU(ToolStrip tsBtn, ToolStripButton tsBtn_Add, ToolStripButton tsBtn_Mod, ToolStripButton tsBtn_Copy, ToolStripButton tsBtn_Del)
        {
            tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            //OAUicon_add.png
            tsBtn_Add.Image = Resources.ResourceGif.OAU_add;
            tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Add.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN054); // '　新規OAU接続‘
            //OAUicon_update.png
            tsBtn_Mod.Image = Resources.ResourceGif.OAU_update;
            tsBtn_Mod.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Mod.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN053); // '　OAU接続修正'
            //OAUicon_copy.png
            tsBtn_Copy.Image = Resources.ResourceGif.OAU_copy;
            tsBtn_Copy.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Copy.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN055); // '　OAU接続複写'
            //trash.png
            tsBtn_Del.Image = Resources.ResourceGif.trash;
            tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Del.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN056); // '　OAU接続削除'
        }

        /// <summary>
        /// DX kit variant of the same toolbar setup. Only the three images for add, update and copy
        /// and the four tooltip keys differ from the other variants.
        /// </summary>
        public void MenuStrip_Image_DXK(ToolStrip tsBtn, ToolStripButton tsBtn_Add, ToolStripButton tsBtn_Mod, ToolStripButton tsBtn_Copy, ToolStripButton tsBtn_Del)
        {
            tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            //DXKicon_add.png
            tsBtn_Add.Image = Resources.ResourceGif.DXK_add;
            tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Add.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN084); //'　新規DXキット接続'
            
            //DXKicon_update.png
            tsBtn_Mod.Image = Resources.ResourceGif.DXK_update;
            tsBtn_Mod.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Mod.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN083); // '　DXキット接続'
            
            //DXKicon_copy.png
            tsBtn_Copy.Image = Resources.ResourceGif.DXK_copy;
            tsBtn_Copy.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Copy.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN085); // '　DXキット接続複写　'
            
            //trash.png
            tsBtn_Del.Image = Resources.ResourceGif.trash;
            tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Del.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN086); // '　DXキット接続削除'
        }

        /// <summary>
        /// Future-unit variant of the same toolbar setup, with its own add, update and copy images
        /// and the shared trash image for delete.
        /// </summary>
        public void MenuStrip_Image_Ftu(ToolStrip tsBtn, ToolStripButton tsBtn_Add, ToolStripButton tsBtn_Mod, ToolStripButton tsBtn_Copy, ToolStripButton tsBtn_Del)
        {
            tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            //Ftuicon_add.png
            tsBtn_Add.Image = Resources.ResourceGif.Ftu_add;
            tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Add.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN138); // '新規将来ユニット接続'
            
            //Ftuicon_update.png
            tsBtn_Mod.Image = Resources.ResourceGif.Ftu_update;
            tsBtn_Mod.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Mod.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN139); // '将来ユニット接続修正'
            
            //Ftuicon_copy.png
            tsBtn_Copy.Image = Resources.ResourceGif.Ftu_copy;
            tsBtn_Copy.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Copy.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN140); // '将来ユニット接続複写'
            
            //trash.png
            tsBtn_Del.Image = Resources.ResourceGif.trash;
            tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Del.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN141); // '将来ユニット接続削除'
        }

        /// <summary>
        /// Three-button variant with no copy button. It reuses the indoor add and update images and
        /// the same three tooltip keys as MenuStrip_Image.
        /// </summary>
        public void MenuStrip_Image_DXMaster(ToolStrip tsBtn, ToolStripButton tsBtn_Add, ToolStripButton tsBtn_Mod, ToolStripButton tsBtn_Del)
        {
            tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;
            //E_Add.png
            tsBtn_Add.Image = Resources.ResourceGif.indoor_add;
            tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Add.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN026); // '追加'
            //E_Update.png
            tsBtn_Mod.Image = Resources.ResourceGif.indoor_update;
            tsBtn_Mod.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Mod.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN027); // '修正'
            //trash.png
            tsBtn_Del.Image = Resources.ResourceGif.trash;
            tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Del.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.BTN029); // '削除'
        }

        /// <summary>
        /// Sets a panel title. The four-argument Get_Language overload is used here, unlike the
        /// sibling methods, which pass a single enum key; three leading spaces pad the text away
        /// from the label edge.
        /// </summary>
        public void specialLabel(Label label1)
        {
            //室内機ユニット
            string s = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 1, 1); 
            label1.Text = "   " + s;
         }

        /// <summary>
        /// Same title setup as specialLabel, using a single language key and the same three-space
        /// padding.
        /// </summary>
        public void specialLabel_OAU(Label label1)
        {
            //'OAUユニット
            string s = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.SUB001_2); 
            label1.Text = "   " + s;
        }
        /// <summary>
        /// DX indoor title. The looked-up text is used unchanged, apart from the padding.
        /// </summary>
        public void specialLabel_DX(Label label1)
        {
            //'DX室内機ユニット
            string s = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.SUB001_3); 
            //=DX直膨形室内機ユニットの選定'
            label1.Text = "   " + s;
        }

        /// <summary>
        /// Same padding pattern for the DX outside-air title key.
        /// </summary>
        public void specialLabel_DX_OAU(Label label1)
        {
            //'DX室内機OAユニット
            string s = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.SUB001_4);
            label1.Text = "   " + s;
        }

        /// <summary>
        /// Same padding pattern for the AHU title key.
        /// </summary>
        public void specialLabel_AHU(Label label1)
        {
            string s = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)ENM_Language.SUB001_10);
            label1.Text = "   " + s;
        }

        /// <summary>
        /// Adds the full column set to the grid in a fixed order and binds it to gdt_Indoor. Order
        /// matters: set_dtg_Indr_Header places header text by 1-based position, and column 1 is
        /// frozen below. The visible columns come first; the hidden raw columns after them stay
        /// bound so that dispIndoorSpec, setSelectedRows2dtRow and CopyDGVSelectedRows can read
        /// them by name from selected rows. Calling this twice on the same grid adds a second set
        /// of columns.
        /// </summary>
        public void init_dtg_Indr()
        {
            // SelectedRows is filled only when whole rows are selected, and every caller here
            // reads SelectedRows. FullRowSelect is therefore what makes those methods see the
            // user's choice.
            dtg_Indr.MultiSelect = true;
            dtg_Indr.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            //----- イメージ「接続済み」列 ----
            DataGridViewImageColumn colIcon_1 = new DataGridViewImageColumn();
            // This image column is hidden but kept. The indoor column below points at it through
            // imgColumnName "IndrImage", so renaming either name breaks that link.
            colIcon_1.DataPropertyName = "xImage";
            colIcon_1.Name = "IndrImage";
            colIcon_1.ValuesAreIcons = false;
            colIcon_1.ImageLayout = DataGridViewImageCellLayout.Zoom;
            colIcon_1.Description = "Icon";
            colIcon_1.ReadOnly = true;
            colIcon_1.Visible = false;
            colIcon_1.Width = 50;
            dtg_Indr.Columns.Add(colIcon_1);

            //---室内機列を追加
            DataGridViewIndoorColumn colCmb_1 = new DataGridViewIndoorColumn();
            // The indoor column shows INDR_UName and sits at index 1, the column frozen at the end
            // of this method.
            colCmb_1.DataPropertyName = "INDR_UName";
            colCmb_1.Name = "indr";
            colCmb_1.imgColumnName = "IndrImage";
            colCmb_1.Width = 100;
            dtg_Indr.Columns.Add(colCmb_1);

            //---識別名称
            DataGridViewTextBoxColumn col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "INDR_Comment";
            col_1.Name = "Comment";
            col_1.ReadOnly = true;
            col_1.Width = 100;
            dtg_Indr.Columns.Add(col_1);

            //---室内機　形名
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xModel";
            col_1.Name = "xModel";
            col_1.ReadOnly = true;
            col_1.Width = 120;
            dtg_Indr.Columns.Add(col_1);

            //---吹出温度冷却
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xTempC";
            col_1.Name = "xTempC";
            col_1.ReadOnly = true;
            col_1.Width = 70;
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtg_Indr.Columns.Add(col_1);

            //---暖房
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xTempH";
            col_1.Name = "xTempH";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 50;
            dtg_Indr.Columns.Add(col_1);

            //---負荷[冷房全熱(現熱)]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xRqTC";
            col_1.Name = "xRqTC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---能力[冷房全熱(現熱)]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xTC";
            col_1.Name = "xTC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---負荷[冷房顕熱]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xRqSC";
            col_1.Name = "xRqSC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---能力[冷房顕熱]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xSC";
            col_1.Name = "xSC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---負荷[暖房]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xRqHC";
            col_1.Name = "xRqHC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---能力[暖房]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xHC";
            col_1.Name = "xHC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---冷房
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xCapaC";
            col_1.Name = "xCapaC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);
            //---暖房
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xCapaH";
            col_1.Name = "xCapaH";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---接続室外機名 接続室外機情報データテーブルの"Outdr_Index"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xOutdoor";
            col_1.Name = "xOutdoor";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col_1.ReadOnly = true;
            col_1.Width = 70;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"INDR_Index"列
            col_1 = new DataGridViewTextBoxColumn();
            // From here on, the columns are hidden and 10 pixels wide, but they are still bound,
            // so Cells["INDR_Index"] and the other names return the table's values for any row.
            col_1.DataPropertyName = "INDR_Index";
            col_1.Name = "INDR_Index";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Indr_Status"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Indr_Status";
            col_1.Name = "Indr_Status";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"MA_Flag"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "MA_Flag";
            col_1.Name = "MA_Flag";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"INDR_Type"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "INDR_Type";
            col_1.Name = "INDR_Type";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"INDR_Model"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "INDR_Model";
            col_1.Name = "INDR_Model";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Temp_C"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Temp_C";
            col_1.Name = "Temp_C";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"RHumidity"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "RHumidity";
            col_1.Name = "RHumidity";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Temp_H"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Temp_H";
            col_1.Name = "Temp_H";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Req_TC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Req_TC";
            col_1.Name = "Req_TC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Req_SC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Req_SC";
            col_1.Name = "Req_SC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Req_HC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Req_HC";
            col_1.Name = "Req_HC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Act_TC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Act_TC";
            col_1.Name = "Act_TC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Act_SC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Act_SC";
            col_1.Name = "Act_SC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Act_HC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Act_HC";
            col_1.Name = "Act_HC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"RC1_Type"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "RC1_Type";
            col_1.Name = "RC1_Type";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"RC2_Type"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "RC2_Type";
            col_1.Name = "RC2_Type";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Outdr_Index"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Outdr_Index";
            col_1.Name = "Outdr_Index";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"FutureFlag"列
            col_1 = new DataGridViewTextBoxColumn();
            // FutureFlag is parsed as an int in dispIndoorSpec. CopyDGVSelectedRows does not read
            // it, because it uses gi_FutureFlag instead.
            col_1.DataPropertyName = "FutureFlag";
            col_1.Name = "FutureFlag";
            col_1.ReadOnly = true;
            col_1.Width = 5;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            // The DataSource is set after the columns exist, so each column binds to the table
            // column with the same DataPropertyName. gdt_Indoor must already hold the caller's
            // table through DT_Indoor, or the grid binds to the empty default.
            dtg_Indr.DataSource = gdt_Indoor;
            // Freezing a column in a DataGridView also freezes every column to its left. The
            // hidden image column and the indoor-name column therefore stay in place when the grid
            // scrolls sideways.
            dtg_Indr.Columns[1].Frozen = true;

            // Header clicks cannot sort, so the grid shows rows in the order of the bound table.
            foreach (DataGridViewColumn col in dtg_Indr.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Same layout as init_dtg_Indr, plus columns for DX kit model, airflow, inlet
        /// temperatures, heat-exchange ratio and pipe size; some of these start hidden. It binds
        /// gdtVew instead of the table. The extra columns shift every position after xModel, so
        /// header rows for a screen using this layout need their own xIndex values. Unlike the
        /// first layout, it also lets the user resize columns.
        /// </summary>
        public void init_dtg_Indr_V2()
        {
            dtg_Indr.MultiSelect = true;
            dtg_Indr.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dtg_Indr.AllowUserToResizeColumns = true;
            //----- イメージ「接続済み」列 ----
            DataGridViewImageColumn colIcon_1 = new DataGridViewImageColumn();
            colIcon_1.DataPropertyName = "xImage";
            colIcon_1.Name = "IndrImage";
            colIcon_1.ValuesAreIcons = false;
            colIcon_1.ImageLayout = DataGridViewImageCellLayout.Zoom;
            colIcon_1.Description = "Icon";
            colIcon_1.ReadOnly = true;
            colIcon_1.Visible = false;
            colIcon_1.Width = 50;
            dtg_Indr.Columns.Add(colIcon_1);

            //---室内機列を追加
            DataGridViewIndoorColumn colCmb_1 = new DataGridViewIndoorColumn();
            colCmb_1.DataPropertyName = "INDR_UName";
            colCmb_1.Name = "indr";
            colCmb_1.imgColumnName = "IndrImage";
            colCmb_1.Width = 100;
            dtg_Indr.Columns.Add(colCmb_1);

            //---識別名称
            DataGridViewTextBoxColumn col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "INDR_Comment";
            col_1.Name = "Comment";
            col_1.ReadOnly = true;
            col_1.Width = 100;
            dtg_Indr.Columns.Add(col_1);

            //---室内機　形名
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xModel";
            col_1.Name = "xModel";
            col_1.ReadOnly = true;
            col_1.Width = 120;
            dtg_Indr.Columns.Add(col_1);

            //---DXキット　形名
            col_1 = new DataGridViewTextBoxColumn();
            // Inserted at position 4, which moves xTempC and every later column one or more places
            // to the right compared with init_dtg_Indr.
            col_1.DataPropertyName = "xDXKit";
            col_1.Name = "xDXKit";
            col_1.ReadOnly = true;
            col_1.Width = 120;
            dtg_Indr.Columns.Add(col_1);

            //---風量
            col_1 = new DataGridViewTextBoxColumn();
            // Created hidden, like the two inlet-temperature columns below, yet bound. Showing
            // them later needs only Visible set to true, not new columns.
            col_1.DataPropertyName = "xFlow";
            col_1.Name = "xFlow";
            col_1.ReadOnly = true;
            col_1.Width = 120;
            col_1.Visible = false;
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtg_Indr.Columns.Add(col_1);

            //---吸込み温度冷却
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xInsideTmp_C";
            col_1.Name = "xInsideTmp_C";
            col_1.ReadOnly = true;
            col_1.Width = 90;
            col_1.Visible = false;
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtg_Indr.Columns.Add(col_1);

            //---吹出温度冷却
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xTempC";
            col_1.Name = "xTempC";
            col_1.ReadOnly = true;
            col_1.Width = 70;
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtg_Indr.Columns.Add(col_1);


            //---吸込み温度暖房
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xInsideTmp_H";
            col_1.Name = "xInsideTmp_H";
            col_1.ReadOnly = true;
            col_1.Width = 90;
            col_1.Visible = false;
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtg_Indr.Columns.Add(col_1);

            //---暖房
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xTempH";
            col_1.Name = "xTempH";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 50;
            dtg_Indr.Columns.Add(col_1);

            //---負荷[冷房全熱(現熱)]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xRqTC";
            col_1.Name = "xRqTC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---能力[冷房全熱(現熱)]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xTC";
            col_1.Name = "xTC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---負荷[冷房顕熱]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xRqSC";
            col_1.Name = "xRqSC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---能力[冷房顕熱]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xSC";
            col_1.Name = "xSC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---負荷[暖房]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xRqHC";
            col_1.Name = "xRqHC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---能力[暖房]
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xHC";
            col_1.Name = "xHC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---冷房
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xCapaC";
            col_1.Name = "xCapaC";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);
            //---暖房
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xCapaH";
            col_1.Name = "xCapaH";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 55;
            dtg_Indr.Columns.Add(col_1);

            //---熱交換比
            col_1 = new DataGridViewTextBoxColumn();
            // The heat-exchange ratio and pipe-size columns are visible only in this layout.
            // CopyDGVSelectedRows clears PipeDia for copies whose MA_Flag is not "1".
            col_1.DataPropertyName = "xDXK_HtExchng";
            col_1.Name = "xDXK_HtExchng";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_1.ReadOnly = true;
            col_1.Width = 100;
            dtg_Indr.Columns.Add(col_1);

            //---配管口径
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "PipeDia";
            col_1.Name = "PipeDia";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col_1.ReadOnly = true;
            col_1.Width = 70;
            dtg_Indr.Columns.Add(col_1);

            //---接続室外機名 接続室外機情報データテーブルの"Outdr_Index"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "xOutdoor";
            col_1.Name = "xOutdoor";
            col_1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col_1.ReadOnly = true;
            col_1.Width = 70;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"INDR_Index"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "INDR_Index";
            col_1.Name = "INDR_Index";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Indr_Status"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Indr_Status";
            col_1.Name = "Indr_Status";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"MA_Flag"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "MA_Flag";
            col_1.Name = "MA_Flag";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"INDR_Type"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "INDR_Type";
            col_1.Name = "INDR_Type";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"INDR_Model"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "INDR_Model";
            col_1.Name = "INDR_Model";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Temp_C"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Temp_C";
            col_1.Name = "Temp_C";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"RHumidity"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "RHumidity";
            col_1.Name = "RHumidity";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Temp_H"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Temp_H";
            col_1.Name = "Temp_H";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Req_TC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Req_TC";
            col_1.Name = "Req_TC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Req_SC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Req_SC";
            col_1.Name = "Req_SC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Req_HC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Req_HC";
            col_1.Name = "Req_HC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Act_TC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Act_TC";
            col_1.Name = "Act_TC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Act_SC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Act_SC";
            col_1.Name = "Act_SC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Act_HC"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Act_HC";
            col_1.Name = "Act_HC";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"RC1_Type"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "RC1_Type";
            col_1.Name = "RC1_Type";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"RC2_Type"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "RC2_Type";
            col_1.Name = "RC2_Type";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"Outdr_Index"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "Outdr_Index";
            col_1.Name = "Outdr_Index";
            col_1.ReadOnly = true;
            col_1.Width = 10;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            //---室内室外接続情報データテーブルの"FutureFlag"列
            col_1 = new DataGridViewTextBoxColumn();
            col_1.DataPropertyName = "FutureFlag";
            col_1.Name = "FutureFlag";
            col_1.ReadOnly = true;
            col_1.Width = 5;
            col_1.Visible = false;
            dtg_Indr.Columns.Add(col_1);

            // Binds the view, so its filter decides which rows appear. The copy and spec code
            // still call Rows.Find on gdt_Indoor, so with this layout DT_Indoor must also be set
            // to a table that holds the same rows.
            dtg_Indr.DataSource = gdtVew;
            dtg_Indr.Columns[1].Frozen = true;

            foreach (DataGridViewColumn col in dtg_Indr.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Loads the header rows for one display and group and writes each row's text onto the
        /// column at its 1-based xIndex. A null result leaves every header as it was. For example,
        /// xIndex 4 targets Columns[3], which is xModel in init_dtg_Indr but is still xModel in the
        /// V2 layout, while xIndex 5 is xTempC in the first layout and xDXKit in V2.
        /// </summary>
        public void set_dtg_Indr_Header(int pi_DisplayNo, int pi_GrNo)
        {
            DataTable dt;
            dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo, (int)ENM_DataGridView.KIND_HEADER, pi_GrNo);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Converts to a 0-based column index. An xIndex that converts to 0 gives -1
                    // and is skipped by the check below; one larger than the column count would
                    // overrun Columns.
                    int index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["xIndex"].ToString()) - 1;
                    if (index >= 0)
                    {
                        int UnitNo1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["UnitNo1"].ToString());
                        int UnitNo2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["UnitNo2"].ToString());
                        // The unit text comes from UnitNo1 and UnitNo2 in the same row. When it is
                        // empty, the header is the message alone.
                        string strUnitMessage = CM.makeDGVUnit(UnitNo1, UnitNo2);
                        string strMessage = dt.Rows[i]["Message"].ToString();
                        // Puts the unit text on a second line. For a message "A" and unit text
                        // "B", the header becomes "A\nB".
                        if (strUnitMessage != "") { strMessage = strMessage + "\n" + strUnitMessage; }

                        dtg_Indr.Columns[index].HeaderText = strMessage;
                    }
                }
            }

        }
        /// <summary>
        /// Builds one header string for a kind and index, using the same message-plus-unit rule as
        /// set_dtg_Indr_Header, but it returns the text instead of writing to a column. It reads
        /// only the first returned row, and it returns an empty string when there is no row or when
        /// xIndex is below 1.
        /// </summary>
        public string Get_dtg_EachIndr_Header(int pi_DisplayNo, int pi_GrNo
                                            , int pi_Kind, int pi_Idx)
        {
            string strMessage = "";

            DataTable dt;
            dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo
                                                            , pi_Kind, pi_GrNo, pi_Idx);
            if (dt.Rows.Count > 0)
            {
                int index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["xIndex"].ToString()) - 1;
                if (index >= 0)
                {
                    int UnitNo1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["UnitNo1"].ToString());
                    int UnitNo2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["UnitNo2"].ToString());
                    string strUnitMessage = CM.makeDGVUnit(UnitNo1, UnitNo2);
                    strMessage = dt.Rows[0]["Message"].ToString();
                    if (strUnitMessage != "") { strMessage = strMessage + "\n" + strUnitMessage; }
                }
            }

            return strMessage;
        }

        /// <summary>
        /// Like Get_dtg_EachIndr_Header, except that unit text is added only for the two key
        /// combinations tested below, and it is wrapped in parentheses. Every other combination
        /// returns the bare message.
        /// </summary>
        public string Get_dtg_DXKitUnit_Header(int pi_DisplayNo, int pi_GrNo
                                            , int pi_Kind, int pi_Idx)
        {
            string strMessage = "";

            DataTable dt;
            dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo
                                                            , pi_Kind, pi_GrNo, pi_Idx);
            if (dt.Rows.Count > 0)
            {
                int index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["xIndex"].ToString()) - 1;
                if (index >= 0)
                {
                    int UnitNo1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["UnitNo1"].ToString());
                    int UnitNo2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["UnitNo2"].ToString());

                    string strUnitMessage = "";
                    // Only display 1, kind 2, index 8 in group 10 or 11 gets a unit. For example,
                    // (1,10,2,8) yields the message, a newline, then "(unit)", while (1,10,2,7)
                    // yields the message only.
                    if ((pi_DisplayNo == 1 && pi_GrNo == 10 && pi_Kind == 2 && pi_Idx == 8)
                        || (pi_DisplayNo == 1 && pi_GrNo == 11 && pi_Kind == 2 && pi_Idx == 8))
                    {
                        // Takes the temperature setting from the first row of Utils._dtPrefernce,
                        // which must therefore contain at least one row. The result feeds
                        // Utils.Get_stringUnit together with UnitNo1.
                        int Temperature = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Temperature"].ToString());
                        strUnitMessage = Utils.Get_stringUnit(UnitNo1, Temperature, 0);
                    }

                    strMessage = dt.Rows[0]["Message"].ToString();
                    if (strUnitMessage != "") { strMessage = strMessage + "\n" + "(" + strUnitMessage + ")"; }
                }
            }
            return strMessage;
        }

        /// <summary>
        /// Fills the spec labels, the three picture boxes and the status strip for the first entry
        /// of SelectedRows. There are three cases: INDR_Model "0" shows the type range or a
        /// future-unit placeholder, a DX kit type shows its connected-unit data, and any other
        /// model shows that model's spec. After each case, the status strip reflects Indr_Status.
        /// With no selection, everything is cleared.
        /// </summary>
        public void dispIndoorSpec(Label lbl_Model,Label lbl_Capa, Label lbl_Airflow, Label lbl_Sound, Label lbl_Power, StatusStrip stsStrip)
        {
            string sBuf2 = "";
            string fileName = Application.StartupPath;
            if (dtg_Indr.SelectedRows.Count > 0)
            {
                // All the cells read here must exist, which means an init method has run. Only
                // SelectedRows[0] is shown, even when several rows are selected.
                int flgFtu = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indr.SelectedRows[0].Cells["FutureFlag"].Value.ToString());
                string sIndrIndex = dtg_Indr.SelectedRows[0].Cells["INDR_Index"].Value.ToString();
                string indr_Model = dtg_Indr.SelectedRows[0].Cells["INDR_Model"].Value.ToString();
                // "0" is the model value that CopyDGVSelectedRows writes when it resets a copy to
                // type only. Only the type is known then, so ranges for the type are shown instead
                // of one model's figures.
                if (indr_Model == "0")
                {
                    int indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indr.SelectedRows[0].Cells["INDR_Type"].Value.ToString());
                    // Future flag 1 replaces the stored type with FTU. The pictures come from
                    // Get_FutureUnit_Image, and only the type name is shown, with every figure
                    // label blanked.
                    if (flgFtu == 1)
                    {
                        indr_Type = (int)enm_IndoorType.FTU;
                        Image[] Images = CM.Get_FutureUnit_Image(flgFtu);
                        // Box i takes Images[i - 1], so the returned array needs at least three
                        // entries. A null entry hides its box, so a blank box never keeps the
                        // previous image.
                        for (int i = 1; i <= 3; i++)
                        {
                            PictureBox pctbox = this.PictureBox(i);
                            pctbox.Image = Images[i - 1];
                            if (pctbox.Image != null) pctbox.Visible = true;
                            else pctbox.Visible = false;
                        }

                        lbl_Model.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, indr_Type.ToString());
                        lbl_Capa.Text = "";
                        lbl_Airflow.Text = "";
                        lbl_Sound.Text = "";
                        lbl_Power.Text = "";
                    }
                    else
                    {
                        // When the type lookup returns no row, none of the pictures or labels are
                        // touched, so the previous selection's values stay on screen.
                        DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeSpec(Utils._Series, indr_Type);
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 1; i <= 3; i++)
                            {
                                PictureBox pctbox = this.PictureBox(i);
                                // The file-name column is chosen by position: i = 2 reads
                                // "Pict2_FileName" for pictureBox2.
                                string sFileName = "Pict" + i.ToString() + "_FileName";
                                pctbox.Image = CM.get_IndoorSmallPictureImage(dt.Rows[0][sFileName].ToString());
                                if (pctbox.Image != null) pctbox.Visible = true;
                                else pctbox.Visible = false;
                            }

                            lbl_Model.Text = dt.Rows[0]["Message"].ToString();

                            // The capacity label is "min - max unit". If UC.CnvertActCapacity
                            // gives "2.2" and "5.6", the label reads "2.2 - 5.6 " followed by the
                            // unit text from get_dspUnitCapa.
                            Double capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Min_C_Capa"].ToString());
                            string sDsp1 = UC.CnvertActCapacity(capa);
                            capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Max_C_Capa"].ToString());
                            string sDsp2 = UC.CnvertActCapacity(capa);
                            sBuf2 = sDsp1 + " - " + sDsp2 + " " + UC.get_dspUnitCapa();
                            lbl_Capa.Text = sBuf2;

                            // In the V2 series, airflow and sound both come from
                            // DA.Get_Airflow_Sound_Type, element 0 for airflow and element 1 for
                            // sound. Other series build the ranges from the spec row.
                            if (Utils._Series == enm_Series.V2.ToString())
                            {
                                string[] fsp = DA.Get_Airflow_Sound_Type(indr_Type, sIndrIndex, indr_Model, gdt_Indoor, true);
                                lbl_Airflow.Text = fsp[0];
                                lbl_Sound.Text = fsp[1];
                            }
                            else
                            {
                                // The upper bound is taken from the high-fan column and the lower
                                // bound from the low-fan column, then they are shown lowest first,
                                // as with capacity.
                                capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Max_FanAirFlow_H"].ToString());
                                sDsp2 = UC.CnvertActFlow(capa);
                                capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Min_FanAirFlow_L"].ToString());
                                sDsp1 = UC.CnvertActFlow(capa);
                                sBuf2 = sDsp1 + " - " + sDsp2 + " " + UC.get_dspUnitFlow();
                                lbl_Airflow.Text = sBuf2;

                                // Sound figures are shown as stored, with no unit conversion, only
                                // the " dB(A)" suffix.
                                sDsp2 = dt.Rows[0]["Max_Sound_H"].ToString();
                                sDsp1 = dt.Rows[0]["Min_Sound_L"].ToString();
                                sBuf2 = sDsp1 + " - " + sDsp2 + " dB(A)";
                                lbl_Sound.Text = sBuf2;
                            }

                            // Power is shown for every series, including V2, straight from the
                            // spec row with a " W" suffix.
                            sDsp2 = dt.Rows[0]["Max_Power"].ToString();
                            sDsp1 = dt.Rows[0]["Min_Power"].ToString();
                            sBuf2 = sDsp1 + " - " + sDsp2 + " W";
                            lbl_Power.Text = sBuf2;
                        }
                    }
                }
                else
                {
                    // A chosen model uses at most picture box 1, so boxes 2 and 3 are emptied and
                    // hidden first. This keeps images from a type-level selection from staying on
                    // screen.
                    PictureBox pctbox2 = this.PictureBox(2);
                    pctbox2.Image = null;
                    pctbox2.Visible = false;

                    PictureBox pctbox3 = this.PictureBox(3);
                    pctbox3.Image = null;
                    pctbox3.Visible = false;

                    int model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indr.SelectedRows[0].Cells["INDR_Model"].Value.ToString());
                    int indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indr.SelectedRows[0].Cells["INDR_Type"].Value.ToString());
                    // DX kit types take their data from the indoor DataSet row and the
                    // connected-unit table, not from the model spec table.
                    if (CM.Is_DxKit_Type(indr_Type.ToString()))
                    {
                        // The row is looked up in Utils._dstIndoor table 0 by index and series,
                        // not in the grid's table. Its CUnt_PictNo chooses the DX kit picture.
                        DataRow dtRowIndrSelect = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { sIndrIndex, Utils._Series }); // 配管・電気配線結線編集時
                        PictureBox pctbox1 = this.PictureBox(1);
                        pctbox1.Image = DA.Get_DXKit_Picture(Utils._Series, 0, indr_Type,
                                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dtRowIndrSelect["CUnt_PictNo"].ToString()));
                        if (pctbox1.Image != null) pctbox1.Visible = true;
                        else pctbox1.Visible = false;

                        // Sets box 1 visible after the null check above, so the box shows even
                        // when the picture lookup returned nothing.
                        PictureBox(1).Visible = true;
                        lbl_Model.Text = dtRowIndrSelect["CUnt_Model"].ToString();
                        Double dCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtRowIndrSelect["Rer_TC"].ToString());
                        // CHFlag 2 swaps the figure to Rer_HC. For example, Rer_TC 10 and Rer_HC
                        // 12 with CHFlag 2 show 12; any other flag shows 10.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRowIndrSelect["CHFlag"].ToString()) == 2)
                        {
                            dCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtRowIndrSelect["Rer_HC"].ToString());
                        }
                        sBuf2 = UC.CnvertActCapacity(dCapa) + " " + UC.get_dspUnitCapa();
                        lbl_Capa.Text = sBuf2;

                        // External DX kits show only model and capacity, so the three remaining
                        // labels are blanked.
                        if (indr_Type == (int)enm_IndoorType.ExternalDxkit)
                        {
                            lbl_Airflow.Text = "";
                            lbl_Sound.Text = "";
                            lbl_Power.Text = "";
                        }
                        else
                        {
                            // Other DX kits read the connected-unit row for this index. The
                            // high-fan airflow is used when it is not blank, otherwise the low-fan
                            // one. Sound uses Sound_L and power uses Power. With no row, the three
                            // labels are blanked.
                            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(Utils._Series, sIndrIndex);
                            if (dt.Rows.Count > 0)
                            {
                                if (dt.Rows[0]["FanAirFlow_H"].ToString().Trim() != "")
                                    dCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["FanAirFlow_H"].ToString());
                                else if (dt.Rows[0]["FanAirFlow_L"].ToString().Trim() != "")
                                    dCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["FanAirFlow_L"].ToString());
                                sBuf2 = UC.CnvertActFlow(dCapa) + " " + UC.get_dspUnitFlow();
                                lbl_Airflow.Text = sBuf2;
                                sBuf2 = dt.Rows[0]["Sound_L"].ToString() + " dB(A)";
                                lbl_Sound.Text = sBuf2;
                                sBuf2 = dt.Rows[0]["Power"].ToString() + " W";
                                lbl_Power.Text = sBuf2;
                            }
                            else
                            {
                                lbl_Airflow.Text = "";
                                lbl_Sound.Text = "";
                                lbl_Power.Text = "";
                            }
                        }
                    }
                    else
                    {
                        // A model row with future flag 1 still shows the model's figures below,
                        // but takes its pictures from the future-unit set. Its type is switched to
                        // FTU for the airflow lookup.
                        if (flgFtu == 1)
                        {
                            indr_Type = (int)enm_IndoorType.FTU;
                            Image[] Images = CM.Get_FutureUnit_Image(flgFtu);
                            for (int i = 1; i <= 3; i++)
                            {
                                PictureBox pctbox = this.PictureBox(i);
                                pctbox.Image = Images[i - 1];
                                if (pctbox.Image != null) pctbox.Visible = true;
                                else pctbox.Visible = false;
                            }

                            PictureBox(1).Visible = true;
                        }

                        // The model number parsed from the INDR_Model cell selects the spec row.
                        // With no row, only the status strip below is updated.
                        DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(model);
                        if (dt.Rows.Count > 0)
                        {
                            if (flgFtu != 1)
                            {
                                PictureBox pctbox1 = this.PictureBox(1);
                                pctbox1.Image = CM.get_IndoorSmallPictureImage(dt.Rows[0]["Pict_FileName"].ToString());
                                if (pctbox1.Image != null) pctbox1.Visible = true;
                                else pctbox1.Visible = false;
                                
                                PictureBox(1).Visible = true;
                            }

                            // The Brand preference picks the name column: "0" uses INDR_Name_F,
                            // "1" uses INDR_Name_G, and any other value uses INDR_Name_X.
                            if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                            {
                                lbl_Model.Text = dt.Rows[0]["INDR_Name_F"].ToString();
                            }
                            else if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
                            {
                                lbl_Model.Text = dt.Rows[0]["INDR_Name_G"].ToString();
                            }
                            else
                            {
                                lbl_Model.Text = dt.Rows[0]["INDR_Name_X"].ToString();
                            }
                            int ma_Flg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indr.SelectedRows[0].Cells["MA_Flag"].Value.ToString());
                            // The brand name is passed through UC.make_Future_ModelName together
                            // with the row's FutureFlag text and MA flag, and its result replaces
                            // the label.
                            lbl_Model.Text = UC.make_Future_ModelName(lbl_Model.Text, dtg_Indr.SelectedRows[0].Cells["FutureFlag"].Value.ToString(), ma_Flg);

                            Double dCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["C_Capa"].ToString());
                            sBuf2 = UC.CnvertActCapacity(dCapa) + " " + UC.get_dspUnitCapa();
                            
                            lbl_Capa.Text = sBuf2;

                            // Future units show model and capacity only.
                            if (flgFtu == 1)
                            {
                                lbl_Airflow.Text = "";
                                lbl_Sound.Text = "";
                                lbl_Power.Text = "";
                            }
                            else
                            {
                                // Same V2 split as the type-level case. Outside V2, airflow
                                // prefers FanAirFlow_H over FanAirFlow_L, and sound uses Sound_L.
                                // Power is written for both.
                                if (Utils._Series == enm_Series.V2.ToString())
                                {
                                    string[] Asi = DA.Get_Airflow_Sound_Type(indr_Type, sIndrIndex, indr_Model, gdt_Indoor, true);
                                    lbl_Airflow.Text = Asi[0];
                                    lbl_Sound.Text = Asi[1];
                                }
                                else
                                {
                                    if (dt.Rows[0]["FanAirFlow_H"].ToString().Trim() != "")
                                        dCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["FanAirFlow_H"].ToString());
                                    else if (dt.Rows[0]["FanAirFlow_L"].ToString().Trim() != "")
                                        dCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["FanAirFlow_L"].ToString());
                                    sBuf2 = UC.CnvertActFlow(dCapa) + " " + UC.get_dspUnitFlow();
                                    lbl_Airflow.Text = sBuf2;
                                    sBuf2 = dt.Rows[0]["Sound_L"].ToString() + " dB(A)";
                                    lbl_Sound.Text = sBuf2;
                                }
                                sBuf2 = dt.Rows[0]["Power"].ToString() + " W";
                                lbl_Power.Text = sBuf2;
                            }
                        }

                        
                    }
               }
                // Indr_Status is compared as text with the enum's number, so the cell must hold
                // that number. Only NotEnough_Capa sets the strip to an error; every other status
                // resets the strip.
                string Message = "";
                if (dtg_Indr.SelectedRows[0].Cells["Indr_Status"].Value.ToString() == ((int)ENM_Sel_Stts.NotEnough_Capa).ToString())
                {
                    Message = Utils.get_ErrorMessage(ErrorMessageType.IndrCapaInsufficient);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Message);
                }
                else
                {
                    ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
                }
            }
            else
            {
                // With nothing selected, all three boxes, all five labels and the strip are reset,
                // so no earlier unit's data stays visible.
                PictureBox pctbox1 = this.PictureBox(1);
                pctbox1.Image = null;
                pctbox1.Visible = false;

                PictureBox pctbox2 = this.PictureBox(2);
                pctbox2.Image = null;
                pctbox2.Visible = false;

                PictureBox pctbox3 = this.PictureBox(3);
                pctbox3.Image = null;
                pctbox3.Visible = false;

                lbl_Model.Text = "";
                lbl_Capa.Text = "";
                lbl_Airflow.Text = "";
                lbl_Sound.Text = "";
                lbl_Power.Text = "";

                ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            }
        }
        /// <summary>
        /// Searches the owner form and all nested controls for "pictureBox" plus the index, and
        /// takes the first match. It throws when no control has that name or when the match is not
        /// a PictureBox. Although the method shares its name with the WinForms type, declarations
        /// such as PictureBox pctbox still resolve to the type.
        /// </summary>
        private PictureBox PictureBox(int index){
            return (PictureBox)gForm.Controls.Find(string.Format("pictureBox{0}", index), true)[0];
        }

        /// <summary>
        /// Removes the pipe-length rows of one outdoor unit from Utils._dstOutdoor tables 2 and 3.
        /// The index is placed unquoted in the filter, so it must be numeric text, and an empty
        /// string makes the filter unparsable. DataRow.Delete removes rows that were only added and
        /// marks the others Deleted until changes are accepted.
        /// </summary>
        public void DelPipeLengthInfo(string ps_Outdr_Index)
        {
            DataRow[] row = Utils._dstOutdoor.Tables[2].Select($"Outdr_Index = {ps_Outdr_Index} ");

            // Select returns a separate array, so deleting its rows does not shift the indexes
            // being walked.
            for (int i = row.Length - 1; i >= 0; i--)
            {
                row[i].Delete();

            }

            DataRow[] indrPipeRows = Utils._dstOutdoor.Tables[3].Select($"Outdr_Index = {ps_Outdr_Index} ");

            for (int i = indrPipeRows.Length - 1; i >= 0; i--)
            {
                indrPipeRows[i].Delete();

            }
        }

        /// <summary>
        /// Removes the connection rows of one outdoor unit from Utils._dstOutdoor table 1, with the
        /// same numeric filter rule and Delete behavior as DelPipeLengthInfo.
        /// </summary>
        public void DelConnectInfo(string ps_Outdr_Index)
        {
            DataRow[] row = Utils._dstOutdoor.Tables[1].Select($"Outdr_Index = {ps_Outdr_Index} ");

            for (int i = row.Length - 1; i >= 0; i--)
            {
                row[i].Delete();
            }

        }


        /// <summary>
        /// Deletes every option row of one indoor unit from Utils._dstIndoor table 1, the same
        /// table that CopyDGVSelectedRows copies options from. The index is concatenated unquoted,
        /// so it must be numeric text.
        /// </summary>
        public void delIndrOption(string INDR_Index)
        {
            DataRow[] indorOptionRow = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + INDR_Index);
            for (int i = indorOptionRow.Length - 1; i >= 0; i--)
            {
                indorOptionRow[i].Delete();
            }
        }

        //接続情報クリアー 2016.07.01
        public void notConnectOutdoor(DataRow pdtRowOutr)
        {

            // Marks the outdoor row unconnected. Only when MA_Flag is "0" are the model, name and
            // required capacities cleared; any other flag keeps them. The actual and connected
            // figures are always reset, using the int or double form of ENM_display.none to suit
            // each column's type.
            pdtRowOutr["Outdr_Status"] = 2;
            if (pdtRowOutr["MA_Flag"].ToString() == "0")
            {
                pdtRowOutr["Outdr_Model"] = (int)ENM_display.none;
                pdtRowOutr["xModelName"] = "";
                pdtRowOutr["Rer_TC"] = (double)ENM_display.none;
                pdtRowOutr["Rer_SC"] = (double)ENM_display.none;
                pdtRowOutr["Rer_HC"] = (double)ENM_display.none;
                pdtRowOutr["xRer_TC"] = (double)ENM_display.none;
                pdtRowOutr["xRer_SC"] = (double)ENM_display.none;
                pdtRowOutr["xRer_HC"] = (double)ENM_display.none;
            }
            pdtRowOutr["ActConnect"] = (double)ENM_display.none;
            pdtRowOutr["ActCapa_C"] = (double)ENM_display.none;
            pdtRowOutr["ActCapa_H"] = (double)ENM_display.none;
            pdtRowOutr["ActCapa_SC"] = (double)ENM_display.none;
            pdtRowOutr["IndrTemp_C"] = (double)ENM_display.none;
            pdtRowOutr["IndrTemp_H"] = (double)ENM_display.none;
            pdtRowOutr["Act_IndrTC"] = (double)ENM_display.none;
            pdtRowOutr["Act_IndrSC"] = (double)ENM_display.none;
            pdtRowOutr["Act_IndrHC"] = (double)ENM_display.none;
            pdtRowOutr["Rer_IndrTC"] = (double)ENM_display.none;
            pdtRowOutr["Rer_IndrSC"] = (double)ENM_display.none;
            pdtRowOutr["Rer_IndrHC"] = (double)ENM_display.none;
            pdtRowOutr["PrtectFlag"] = (int)ENM_display.none;
            pdtRowOutr["PipeInFlg"] = (int)ENM_display.none;
            // The wiring mode returns to ENM_Control.wired_set instead of being cleared like the
            // other fields.
            pdtRowOutr["WiredAuto"] = (int)ENM_Control.wired_set;
            pdtRowOutr["xActCapa_C"] = (double)ENM_display.none;
            pdtRowOutr["xActCapa_H"] = (double)ENM_display.none;
            pdtRowOutr["xActCapa_SC"] = (double)ENM_display.none;
            pdtRowOutr["xIndrTemp_C"] = (double)ENM_display.none;
            pdtRowOutr["xIndrTemp_H"] = (double)ENM_display.none;
            pdtRowOutr["xAct_IndrTC"] = (double)ENM_display.none;
            pdtRowOutr["xAct_IndrSC"] = (double)ENM_display.none;
            pdtRowOutr["xAct_IndrHC"] = (double)ENM_display.none;
        }

        /// <summary>
        /// Adds one new, unconnected indoor row for each selected row, in the same table, with a
        /// fresh index, a new numbered name and copied options. An external DX kit also gets its
        /// connected-unit data copied. If any selected unit is discontinued, the copy stops before
        /// anything is changed. With no rows in the grid, or none selected, nothing happens.
        /// </summary>
        public void CopyDGVSelectedRows()
        {
            if (dtg_Indr.Rows.Count > 0)
            {
                List<int> srcIndx = new List<int>();
                // New indexes continue from the current maximum. For example, with a maximum of 12
                // and three rows copied, the copies get 13, 14 and 15.
                int iIndrIndex = Utils.get_MaxIndrIndex() + 1;
                // Five name counters, each seeded with the current maximum from
                // get_MaxIndoorNameIndex. By use below, slot 0 is ordinary indoor, 1 OAU, 2 DX, 3
                // future unit and 4 AHU.
                int[] iNameIndex = new int[5];
                for (int i = 0; i < iNameIndex.Length; i++)
                {
                    iNameIndex[i] = Utils.get_MaxIndoorNameIndex(i);
                }

                foreach (DataGridViewRow item in dtg_Indr.SelectedRows)
                {
                    // Convert.ToInt16 only accepts values from -32768 to 32767 and throws
                    // OverflowException outside that range.
                    srcIndx.Add(Convert.ToInt16(item.Cells["INDR_Index"].Value.ToString()));
                }
                int iDiscon = 0;
                // The whole selection is checked before any row is added, so a discontinued unit
                // aborts the copy with nothing half-copied.
                foreach (int index in srcIndx) //機種チェックを追加
                {
                    DataRow dtRow_ind = gdt_Indoor.Rows.Find(new Object[] { index.ToString(), Utils._Series });
                    if (dtRow_ind != null)
                        iDiscon = CM.Is_Sales_discontinuance(Utils._Series, dtRow_ind["INDR_Type"].ToString(), dtRow_ind["INDR_Model"].ToString());
                    if (iDiscon == -1)
                    { //販売終了は許可しない。
                        Utils.ShowErrorMessage(ErrorMessageType.NoCopyIncDiscon);
                        return;
                    }
                }
                // Sorting makes the new indexes follow the source index order, not the click
                // order. Sources 9 and 4 with next index 13 give 4 → 13 and 9 → 14.
                srcIndx.Sort();
                foreach (int index in srcIndx)
                {
                    string strIndx = index.ToString();
                    // Utils._dtIndrOption serves as scratch space. It is emptied for each source
                    // so that options of one unit never carry over to the next, and ImportRow
                    // needs it to share the option table's columns.
                    Utils._dtIndrOption.Rows.Clear();
                    DataRow[] indorOptionRow = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + strIndx);
                    for (int i = 0; i < indorOptionRow.Length; i++)
                    {
                        //コピー時に圧力センサーが二つにならないよう除外
                        int iPresOptnKind = DA.Get_PressSensor_Optn_Kind();
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indorOptionRow[i]["Optn_Kind"].ToString()) != iPresOptnKind)
                        {
                            Utils._dtIndrOption.ImportRow(indorOptionRow[i]);
                        }
                    }
                    // The scratch rows are renumbered to the new index, then imported. ImportRow
                    // adds a copy, so clearing the scratch table on the next pass does not affect
                    // rows already placed in table 1.
                    for (int i = 0; i < Utils._dtIndrOption.Rows.Count; i++)
                    {
                        Utils._dtIndrOption.Rows[i]["INDR_Index"] = iIndrIndex;
                        Utils._dstIndoor.Tables[1].ImportRow(Utils._dtIndrOption.Rows[i]);
                    }

                    DataRow dtRow_ind = gdt_Indoor.Rows.Find(new Object[] { strIndx, Utils._Series });
                    int iIndrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dtRow_ind["INDR_Type"].ToString());
                    DataRow dtRow = gdt_Indoor.NewRow();
                    // Copying ItemArray carries every column over from the source row. The lines
                    // below then overwrite the identity, name, connection and result fields.
                    dtRow.ItemArray = dtRow_ind.ItemArray;
                    dtRow["INDR_Index"] = iIndrIndex;
                    // The type code and gi_FutureFlag choose the counter. For example, the indoor
                    // counter at 7 gives IndoorName + "8", and the next indoor copy gets "9". Any
                    // other type code, or a flag other than 0 or 1 for codes below 30000, keeps
                    // the source name and Name_Index.
                    if (iIndrType < 30000 && gi_FutureFlag == 0)
                    {
                        iNameIndex[0]++;
                        dtRow["INDR_UName"] = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString() + iNameIndex[0].ToString();
                        dtRow["Name_Index"] = iNameIndex[0];
                    }
                    else if (iIndrType == 30000) //OAU
                    {
                        iNameIndex[1]++;
                        dtRow["INDR_UName"] = Utils._dtPrefernce.Rows[0]["OAU_Name"].ToString() + iNameIndex[1].ToString();
                        dtRow["Name_Index"] = iNameIndex[1];
                    }
                    else if (iIndrType == 30001 || iIndrType == 30002) //DX
                    {
                        iNameIndex[2]++;
                        dtRow["INDR_UName"] = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString() + iNameIndex[2].ToString();
                        dtRow["Name_Index"] = iNameIndex[2];
                    }
                    else if (iIndrType == 30005) //AHU
                    {
                        iNameIndex[4]++;
                        dtRow["INDR_UName"] = Utils._dtPrefernce.Rows[0]["AHU_Name"].ToString() + iNameIndex[4].ToString();
                        dtRow["Name_Index"] = iNameIndex[4];
                    }
                    else if ((iIndrType < 30000) && (gi_FutureFlag == 1))
                    {
                        iNameIndex[3]++;
                        dtRow["INDR_UName"] = Utils._dtPrefernce.Rows[0]["FutureUnit_Name"].ToString() + iNameIndex[3].ToString();
                        dtRow["Name_Index"] = iNameIndex[3];
                    }
                    // Outdr_Index 0 is the value Set_OutdrIdxes treats as having no outdoor unit.
                    // Together with the null connect order and the NotSel_Outdr_Cnct status, this
                    // leaves each copy unconnected.
                    dtRow["Outdr_Index"] = 0;
                    dtRow["CnectOrder"] = DBNull.Value;
                    dtRow["xTC"] = 0;
                    dtRow["xSC"] = 0;
                    dtRow["xHC"] = 0;
                    // The capacity columns are zeroed only for type codes below 30000; other types
                    // keep the source's values.
                    if (iIndrType < 30000)
                    {
                        dtRow["xCapaC"] = 0;
                        dtRow["xCapaH"] = 0;
                    }
                    dtRow["xOutdoor"] = "";
                    dtRow["Indr_Status"] = (int)ENM_Sel_Stts.NotSel_Outdr_Cnct;
                    dtRow["Act_TC"] = 0;
                    dtRow["Act_SC"] = 0;
                    dtRow["Act_HC"] = 0;

                    // Unless MA_Flag is "1", the copy loses its model. xModel is set to the type
                    // name and PipeDia is blanked, which is the type-only state that
                    // dispIndoorSpec handles when INDR_Model is "0".
                    if (dtRow["MA_Flag"].ToString() != "1")
                    {
                        dtRow["INDR_Model"] = 0;
                        dtRow["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, dtRow["INDR_Type"].ToString());
                        dtRow["PipeDia"] = "";
                    }

                    // Adding the row to the bound table makes it show in the grid. Any sort or
                    // filter of the binding decides where it appears.
                    gdt_Indoor.Rows.Add(dtRow);

                    //***20130718 外付けDXキット複写用処理
                    if (CM.Is_External_DxKit_Type(dtRow_ind["INDR_Type"].ToString()))
                    {
                        // Copies the connected-unit data from the source index to the new index,
                        // so the copy of an external DX kit keeps its own kit details.
                        DA.Copy_New_DXK_CnctUnt(index, iIndrIndex);
                    }
                    // Advances the index only after the row and its options are added, so the
                    // options of each copy and the copy itself share one index.
                    iIndrIndex++;
                }
            }
        }

        /// <summary>
        /// Merges the selected rows into Utils._dtRowIndoor for a shared edit, and fills the two
        /// lists with their distinct connected outdoor indexes and their indoor indexes. Rows whose
        /// outdoor unit has PrtectFlag "1" are left out. The return value is the number of rows
        /// merged, which is 0 when every row was left out.
        /// </summary>
        public int setSelectedRows2dtRow(ref List<string> Ls_OutdrIdxes, ref List<int> Li_IndrIdxes)
        {
            // The callers' lists are emptied first, so the results never mix with earlier
            // contents.
            Ls_OutdrIdxes.Clear();
            Li_IndrIdxes.Clear();
            int iCntSelectedRows = 0;
            bool blnNeedUp = false;

            for (int i = 0; i < dtg_Indr.SelectedRows.Count; i++)
            {
                string strindrIndex = dtg_Indr.SelectedRows[i].Cells["INDR_Index"].Value.ToString();

                blnNeedUp = true;

                //接続室外機が試運転時のときに選択が出来ないように 2016.07.06
                string strOutdrIndex = dtg_Indr.SelectedRows[i].Cells["Outdr_Index"].Value.ToString();
                // A non-numeric outdoor index skips the protection check, so that row is merged.
                if (ClsSTC_GLB.STC_GLB.Isnumeric(strOutdrIndex))
                {
                    DataView dv = CM.MakeDtView_Outdoor(strOutdrIndex);
                    if (dv != null && dv.Count > 0)
                    {
                        if (dv[0]["PrtectFlag"].ToString() == "1")//保護モード
                        {
                            blnNeedUp = false;
                        }
                    }
                }

                if (blnNeedUp)//接続室外機が試運転時の接続を除外 2016.07.06　
                {
                    iCntSelectedRows++;
                    // Merged values come from Utils._dstIndoor table 0, found by index and series,
                    // not from the grid cells.
                    DataRow dtRowIndrSelect = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { strindrIndex, Utils._Series }); // 配管・電気配線結線編集時
                    if (iCntSelectedRows == 1)
                    {
                        // The identity and names are blanked because the merged row can stand for
                        // several units. The remaining fields start from this first row.
                        Utils._dtRowIndoor["INDR_Index"] = (int)ENM_display.none;                               /* 室内機Index */
                        Utils._dtRowIndoor["INDR_UName"] = "";                                /* 表示用:室内機ユーザー名称 */
                        Utils._dtRowIndoor["INDR_Comment"] = "";                              /* 表示用:識別名称 */
                        Utils._dtRowIndoor["MA_Flag"] = dtRowIndrSelect["MA_Flag"];                              /* 表示用:室内機MAフラグ */
                        Utils._dtRowIndoor["INDR_Type"] = dtRowIndrSelect["INDR_Type"];                    /* 室内機タイプ */
                        Utils._dtRowIndoor["INDR_Model"] = dtRowIndrSelect["INDR_Model"];                  /* 室内機形名 */
                        Utils._dtRowIndoor["RC1_Type"] = dtRowIndrSelect["RC1_Type"];                  /* RCタイプ */
                        Utils._dtRowIndoor["xTmp_C"] = dtRowIndrSelect["xTmp_C"];                  /* 冷房時　室内温度 */
                        Utils._dtRowIndoor["xRH_TmH"] = dtRowIndrSelect["xRH_TmH"];                  /* 冷房時　室内湿度 */
                        Utils._dtRowIndoor["xRqTC"] = dtRowIndrSelect["xRqTC"];                  /* 冷房時　要求全能力 */
                        Utils._dtRowIndoor["xRqSC"] = dtRowIndrSelect["xRqSC"];                  /* 冷房時　要求顕能力 */
                        Utils._dtRowIndoor["xTempH"] = dtRowIndrSelect["xTempH"];                  /* 暖房時　温度 */
                        Utils._dtRowIndoor["xRqHC"] = dtRowIndrSelect["xRqHC"];                  /* 暖房時　要求能力 */
                        Utils._dtRowIndoor["xAirFlow"] = dtRowIndrSelect["xAirFlow"];                  /*　風量 */
                        Utils._dtRowIndoor["xPressure"] = dtRowIndrSelect["xPressure"];
                        Utils._dtRowIndoor["Idx_Inside_C"] = dtRowIndrSelect["Idx_Inside_C"];    /*　冷房時　室内機吸込ガイド補正インデックス */
                        Utils._dtRowIndoor["Idx_Inside_H"] = dtRowIndrSelect["Idx_Inside_H"];    /*暖房時　室内機吸込ガイド補正インデックス */
                        Utils._dtRowIndoor["xDXK_HtExchng"] = dtRowIndrSelect["xDXK_HtExchng"];                  /* DXキット熱交換比 */
                        Utils._dtRowIndoor["Discg_DBT_C"] = dtRowIndrSelect["Discg_DBT_C"];
                        Utils._dtRowIndoor["Discg_WBT_C"] = dtRowIndrSelect["Discg_WBT_C"];
                        Utils._dtRowIndoor["Discg_DBT_H"] = dtRowIndrSelect["Discg_DBT_H"];
                        Utils._dtRowIndoor["Rer_SC"] = dtRowIndrSelect["Rer_SC"];
                        Utils._dtRowIndoor["xCapaC"] = dtRowIndrSelect["xCapaC"];                      /*　冷却時　室内機能力指示値 */
                        Utils._dtRowIndoor["xCapaH"] = dtRowIndrSelect["xCapaH"];                      /*　暖房時　室内機能力指示値 */
                        Utils._dtRowIndoor["CUnt_PictNo"] = dtRowIndrSelect["CUnt_PictNo"];            /* DXKｲﾒｰｼﾞ選択	*/
                        //グレードは統合しない
                        Utils._dtRowIndoor["Level_ID"] = dtRowIndrSelect["Level_ID"];
                    }
                    else
                    {
                        // From the second row on, each field is compared as text with the merged
                        // value, and a mismatch replaces it with a marker: -1 for flags, types,
                        // models, indexes and grade, -9999.0 for numeric settings, and -999 for
                        // the picture number. A marker never equals a real value, so once set it
                        // stays. For types 5, 5, 7, the merged type stays 5 after the second row
                        // and becomes -1 at the third.
                        if (Utils._dtRowIndoor["MA_Flag"].ToString() != dtRowIndrSelect["MA_Flag"].ToString())
                        {
                            Utils._dtRowIndoor["MA_Flag"] = -1;
                        }
                        if (Utils._dtRowIndoor["INDR_Type"].ToString() != dtRowIndrSelect["INDR_Type"].ToString())
                        {
                            Utils._dtRowIndoor["INDR_Type"] = -1;
                        }
                        if (Utils._dtRowIndoor["INDR_Model"].ToString() != dtRowIndrSelect["INDR_Model"].ToString())
                        {
                            Utils._dtRowIndoor["INDR_Model"] = -1;
                        }               
                        if (Utils._dtRowIndoor["RC1_Type"].ToString() != dtRowIndrSelect["RC1_Type"].ToString())
                        {
                            Utils._dtRowIndoor["RC1_Type"] = -1;
                        }
                        //ガイドインデックス
                        if (Utils._dtRowIndoor["Idx_Inside_C"].ToString() != dtRowIndrSelect["Idx_Inside_C"].ToString())
                        {
                            Utils._dtRowIndoor["Idx_Inside_C"] = -1;
                        }
                        if (Utils._dtRowIndoor["Idx_Inside_H"].ToString() != dtRowIndrSelect["Idx_Inside_H"].ToString())
                        {
                            Utils._dtRowIndoor["Idx_Inside_H"] = -1;
                        }
                        if (Utils._dtRowIndoor["xTmp_C"].ToString() != dtRowIndrSelect["xTmp_C"].ToString())
                        {
                            Utils._dtRowIndoor["xTmp_C"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xRH_TmH"].ToString() != dtRowIndrSelect["xRH_TmH"].ToString())
                        {
                            Utils._dtRowIndoor["xRH_TmH"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xRqTC"].ToString() != dtRowIndrSelect["xRqTC"].ToString())
                        {
                            Utils._dtRowIndoor["xRqTC"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xRqSC"].ToString() != dtRowIndrSelect["xRqSC"].ToString())
                        {
                            Utils._dtRowIndoor["xRqSC"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xTempH"].ToString() != dtRowIndrSelect["xTempH"].ToString())
                        {
                            Utils._dtRowIndoor["xTempH"] = -9999.000;
                        }
                        if (Utils._dtRowIndoor["xRqHC"].ToString() != dtRowIndrSelect["xRqHC"].ToString())
                        {
                            Utils._dtRowIndoor["xRqHC"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xAirFlow"].ToString() != dtRowIndrSelect["xAirFlow"].ToString())
                        {
                            Utils._dtRowIndoor["xAirFlow"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xPressure"].ToString() != dtRowIndrSelect["xPressure"].ToString())
                        {
                            Utils._dtRowIndoor["xPressure"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xDXK_HtExchng"].ToString() != dtRowIndrSelect["xDXK_HtExchng"].ToString())
                        {
                            Utils._dtRowIndoor["xDXK_HtExchng"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["Discg_DBT_C"].ToString() != dtRowIndrSelect["Discg_DBT_C"].ToString())
                        {
                            Utils._dtRowIndoor["Discg_DBT_C"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["Discg_WBT_C"].ToString() != dtRowIndrSelect["Discg_WBT_C"].ToString())
                        {
                            Utils._dtRowIndoor["Discg_WBT_C"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["Discg_DBT_H"].ToString() != dtRowIndrSelect["Discg_DBT_H"].ToString())
                        {
                            Utils._dtRowIndoor["Discg_DBT_H"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["Rer_SC"].ToString() != dtRowIndrSelect["Rer_SC"].ToString())
                        {
                            Utils._dtRowIndoor["Rer_SC"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xCapaC"].ToString() != dtRowIndrSelect["xCapaC"].ToString())
                        {
                            Utils._dtRowIndoor["xCapaC"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["xCapaH"].ToString() != dtRowIndrSelect["xCapaH"].ToString())
                        {
                            Utils._dtRowIndoor["xCapaH"] = -9999.0;
                        }
                        if (Utils._dtRowIndoor["CUnt_PictNo"].ToString() != dtRowIndrSelect["CUnt_PictNo"].ToString())
                        {
                            Utils._dtRowIndoor["CUnt_PictNo"] = -999;
                        }
                        //グレードは統合しない
                        if (Utils._dtRowIndoor["Level_ID"].ToString() != dtRowIndrSelect["Level_ID"].ToString())
                        {
                            Utils._dtRowIndoor["Level_ID"] = -1;
                        }
                    }
                    // Each merged row adds its outdoor index to Ls_OutdrIdxes, skipping 0 and
                    // duplicates.
                    Set_OutdrIdxes(dtRowIndrSelect["Outdr_Index"].ToString(), ref Ls_OutdrIdxes);

                    // Indoor indexes are added in selection order with no duplicate check. Each
                    // grid row is visited once.
                    Li_IndrIdxes.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRowIndrSelect["INDR_Index"].ToString()));
                }
            }
            return iCntSelectedRows;
        }
        /// <summary>
        /// Adds an outdoor index only when it converts to a non-zero value and is not already
        /// listed, so first-seen order is kept. For the inputs "3", "0", "3", "5", the list ends as
        /// "3", "5".
        /// </summary>
        private void Set_OutdrIdxes(string ps_OutDR_Index, ref List<string> Ls_OutdrIdxes)
        {
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OutDR_Index) == 0) return;
            //リストに同等の名称があるかを確認してから、追加する。
            bool hasSimularName = false;
            for (int j = 0; j < Ls_OutdrIdxes.Count; j++)
            {
                // The comparison is on the text, so "03" and "3" would count as different indexes.
                if (Ls_OutdrIdxes[j] == (ps_OutDR_Index))
                {
                    hasSimularName = true;
                    break;
                }
            }
            if (!hasSimularName)
            {
                Ls_OutdrIdxes.Add(ps_OutDR_Index);
            }
        }


        /// <summary>室内機・ルーム関連削除
        /// </summary>
        public void Remove_RoomIndoor_NewIndoor(string ps_Series, string ps_IndrIdx)
        {
            // A local CommonModule is used here instead of the field. The current database
            // connection kind is saved, the connection is switched to kind 0 for the delete, and
            // the saved kind is then restored.
            CommonModule CM = new CommonModule();
            int MdbKind = CM.Get_ConnectMDBKind();
            CM.ChangeConnectMDB(0);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_RoomIndoor_Indoor(ps_Series, ps_IndrIdx);
            CM.ChangeConnectMDB(MdbKind);        //接続先MDBを戻す
        }
    }
}
