/*
 * Sets the display text of the main form's menus, tabs, group boxes, radio buttons, check boxes
 * and panel buttons from entries fetched through STC_GLB.mgo_Dba.Get_Language, and hides or
 * disables some of those controls. Most lookups pass Utils._Lang_DispNo and two numbers naming a
 * group, plus an entry number kept in a running counter pos that is reset for each group. Controls
 * on the Room, Drawing and Layout panels reuse texts already placed on other controls, so the
 * order of assignments matters. A second method fills buttonMethodDictionary, which maps
 * control-name strings to ButtonMethodDelegate handlers shared across the tabs.
 */
using System;
using System.Windows.Forms;

using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;
using GalraTra;
using System.IO.Compression;
using Ionic.Zip;

namespace Inst_Draw
{
    public partial class FormMain : Form
    {
        //=========================================
        private void setLanguage2Control()
        {
            // Every lookup group below restarts pos at 1 and advances it with pos++ after each
            // call, so each control takes the next entry in order.
            int pos = 1;

            // The window title comes from group (1, 1), entry 1, and does not use the counter.
            this.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 1, pos);

            pos = 1;
            // Menu entries come from group (1, 3); fileMenu takes entry 1.
            fileMenu.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);
            // This bare increment skips entry 2, so the exit item takes entry 3 and the rest
            // follow: edit 4, preferences 5, view 6, category 7, navi 8, help 9, manual 10.
            pos++;
            exitToolStripMenuItem.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);
            editMenu.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);
            preferenceToolStripMenuItem.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);
            viewMenu.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);
            categoryToolStripMenuItem.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);
            naviStripMenuItem.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);
            helpMenu.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);
            manualToolStripMenuItem.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 3, pos++);

            pos = 1;
            // Tab pages take entries 1 to 4 of group (1, 4); the Output tab and button_Menu jump
            // to the fixed entries 7 and 8, so entries 5 and 6 are not read here.
            tabPage_Base.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 4, pos++);
            tabPage_Room.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 4, pos++);
            tabPage_Drawing.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 4, pos++);
            tabPage_Layout.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 4, pos++);
            tabPage_Output.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 4, 7);
            button_Menu.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 4, 8);

            // Paper size, orientation and resolution options take fixed, non-consecutive entries
            // of group (1, 2) instead of the counter.
            radioButton_A3.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, 14);
            radioButton_A4.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, 15);
            radioButton_Port.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, 17);
            radioButton_Land.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, 18);
            radioButton_Fine.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, 20);
            radioButton_Normal.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, 22);
            radioButton_Basic.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, 24);

            pos = 1;
            // The Base panel reads group (2, 1): the three group boxes take entries 1 to 3, the
            // buttons 4 to 11, and btn_Redraw ends on entry 12.
            groupBox_Size.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            groupBox_Orientation.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            groupBox_Resolution.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            button_Base_Draw.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            button_Base_Rotation.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            button_Base_Add_F.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            button_Base_Edit_F.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            button_Base_Remove_F.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            button_Base_Scale.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            button_Base_Save.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            button_Base_Clear.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            btn_Redraw.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, pos++);
            // Entry 8 of group (2, 2) is the same entry that button_Room_Frame takes below, so
            // both Frame buttons show the same text.
            button_Base_Frame.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, 8);
            // This replaces the text set for button_Base_Clear a few lines earlier. The first
            // lookup passes the literal 2 where the others pass Utils._Lang_DispNo, then joins it
            // with entry 11 of group (2, 1) using a space.
            button_Base_Clear.Text = STC_GLB.mgo_Dba.Get_Language(2, 5, 7, 5) + " " + STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, 11);
            // The Save button still gets its text first but is hidden, while its handler stays
            // registered in buttonMethodDictionary.
            button_Base_Save.Visible = false;

            pos = 1;
            // The Room panel reads group (2, 2): Cut takes entry 1 and the counter runs to Remove
            // at entry 16, with Frame at 8.
            button_Room_Cut.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Copy.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Paste.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Image.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Resize.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Delete.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Fill.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Frame.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Format.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Front.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Back.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Multi.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Alignment.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Add.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Edit.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);
            button_Room_Remove.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 2, pos++);

            // All three Scale buttons show the Base Scale text, so button_Base_Scale must already
            // be set when this runs.
            button_Room_Scale.Text = button_Base_Scale.Text;

            // Drawing-panel buttons copy the Room-panel text, so these copies must stay after the
            // Room lookups or they would pick up the designer defaults.
            button_Draw_Cut.Text = button_Room_Cut.Text;
            button_Draw_Copy.Text = button_Room_Copy.Text;
            button_Draw_Paste.Text = button_Room_Paste.Text;
            button_Draw_Image.Text = button_Room_Image.Text;
            button_Draw_Resize.Text = button_Room_Resize.Text;
            button_Draw_Delete.Text = button_Room_Delete.Text;
            button_Draw_Fill.Text = button_Room_Fill.Text;
            button_Draw_Frame.Text = button_Room_Frame.Text;
            button_Draw_Format.Text = button_Room_Format.Text;
            button_Draw_Front.Text = button_Room_Front.Text;
            button_Draw_Back.Text = button_Room_Back.Text;
            button_Draw_Multi.Text = button_Room_Multi.Text;
            button_Draw_Alignment.Text = button_Room_Alignment.Text;

            // Room Cut, Copy and Paste get labels but start disabled; their dictionary entries
            // still point at the shared cut, copy and paste handlers.
            button_Room_Cut.Enabled = false;
            button_Room_Copy.Enabled = false;
            button_Room_Paste.Enabled = false;

            // Several Room and Drawing tools are hidden here even though handlers for them are
            // registered in setPanelButtonMethod.
            button_Room_Resize.Visible = false;
            button_Room_Image.Visible = false;
            button_Room_Alignment.Visible = false;
            button_Room_Left.Visible = false;
            button_Room_Right.Visible = false;
            button_Room_Save.Visible = false;

            radioButton_Room_Bold.Visible = false;
            panel_Room5.Visible = true;

            button_Draw_Resize.Visible = false;
            button_Draw_Image.Visible = false;
            button_Draw_Left.Visible = false;
            button_Draw_Right.Visible = false;
            radioButton_Draw_Bold.Visible = false;

            //***Drawing
            pos = 1;
            // The Drawing and Layout controls read group (2, 12): Disposition 1, Piping 2, W_Trans
            // 3, W_Power 4, Actual 5, Model 6, Check 7.
            radioButton_Disposition.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            radioButton_Piping.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            radioButton_W_Trans.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            radioButton_W_Power.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            checkBox_Actual.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            checkBox_Model.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            button_Layout_Check.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            button_Layout_DS.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            // The counter has moved past both of the last two lookups, so button_Layout_DS ends
            // with entry 9 and button_Layout_ESC takes entry 10.
            button_Layout_DS.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            button_Layout_ESC.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 12, pos++);
            // Layout Clear reuses entry 11 of group (2, 1), the same entry that Base Clear joined
            // with its prefix, but without that prefix.
            button_Layout_Clear.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 1, 11);
            // Uses the single-argument Get_Language overload with a numeric id instead of the
            // language, group and entry form.
            button_Layout_Controller.Text = STC_GLB.mgo_Dba.Get_Language(1602);
            button_Layout_Scale.Text = button_Base_Scale.Text;
            checkBox_Actual.Visible = true;

            button_Layout_Alignment.Visible = false;
            button_Layout_Controller.Visible = false;
            button_Layout_Undo.Visible = false;
            button_Layout_Redo.Visible = false;

            // Sets entries 6 and 7 of the shared Common.gi_DisplayLayer array to 0, a state that
            // any other code reading this array will see.
            Common.gi_DisplayLayer[6] = 0;
            Common.gi_DisplayLayer[7] = 0;
            radioButton_W_Power.Visible = true;

            // Like the Controller button, this label comes from the single-argument overload.
            button_MakeVRF.Text = STC_GLB.mgo_Dba.Get_Language(1619);

            //***Output
            pos = 1;
            // The Output button is the only entry read from group (2, 3).
            button_Output.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 3, pos++);


            pos = 1;
            // The Output options read group (2, 6): label 1, floor box 2, All 3, Selected 4,
            // report box 5, Excel 6, PDF 7, frame button 8.
            label_LeftPanel.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            groupBox_Floor.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            radioButton_All.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            radioButton_Selected.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            groupBox_Report.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            checkBox_Excel.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            checkBox_PDF.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            button_Output_Frame.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            // The refrigerant group box reads entry (1, 1, 4) with the literal 2 as the first
            // argument and does not advance pos. Because of this, the next radio button continues
            // at entry 9.
            groupBox_Refrigerant.Text = STC_GLB.mgo_Dba.Get_Language(2, 1, 1, 4);
            // The refrigerant options take entries 9 and 10.
            radioButton_AllRefri.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            radioButton_SelectRefri.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);

            // The frame group box takes entry 11. The Frame radio button reuses that text, and No
            // frame takes entry 12.
            groupBox_Frame.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);
            radioButton_Frame.Text = groupBox_Frame.Text;
            radioButton_Noframe.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, 6, pos++);

            // Clearing the row filter first makes Count reflect all outdoor rows rather than
            // whatever subset an earlier filter left visible.
            _DrawU.dView_D_Outdoor.RowFilter = "";
            // The Layout tab's Tag is only written when no outdoor rows exist; if rows are found,
            // the Tag is left as it was.
            if (_DrawU.dView_D_Outdoor.Count == 0)
            {
                tabPage_Layout.Tag = "(under)";
            }
        }
        /// <summary>
        /// Fills buttonMethodDictionary with Add, one key per panel button name. The keys are plain
        /// strings, so the compiler does not check them against the control names, and a renamed
        /// button would no longer match its entry.
        /// </summary>
        private void setPanelButtonMethod()
        {
            //---------------------
            buttonMethodDictionary.Add("button_Base_Import", new ButtonMethodDelegate(Click_Button_Base_Import));
            // Base-panel handlers. Frame points at the same Frame_Button_MouseEnter handler that
            // the Room and Drawing Frame buttons use.
            buttonMethodDictionary.Add("button_Base_Draw", new ButtonMethodDelegate(Click_Button_Base_Draw));
            buttonMethodDictionary.Add("button_Base_Rotation", new ButtonMethodDelegate(Click_Button_Base_Rotation));
            buttonMethodDictionary.Add("button_Base_Frame", new ButtonMethodDelegate(Frame_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Base_Add_F", new ButtonMethodDelegate(Click_Button_Add_Floor));
            buttonMethodDictionary.Add("button_Base_Edit_F", new ButtonMethodDelegate(Click_Button_Edit_Floor));
            buttonMethodDictionary.Add("button_Base_Remove_F", new ButtonMethodDelegate(Click_Button_Remove_Floor));
            buttonMethodDictionary.Add("button_Base_Scale", new ButtonMethodDelegate(Click_Button_Scale));
            // Save, Undo and Redo on every panel share button_Save_Click, button_Undo_Click and
            // button_Redo_Click. Those handlers get the same delegate on every tab and are not
            // told which panel was used.
            buttonMethodDictionary.Add("button_Base_Save", new ButtonMethodDelegate(button_Save_Click));
            buttonMethodDictionary.Add("button_Base_Undo", new ButtonMethodDelegate(button_Undo_Click));
            buttonMethodDictionary.Add("button_Base_Redo", new ButtonMethodDelegate(button_Redo_Click));
            buttonMethodDictionary.Add("button_Base_Clear", new ButtonMethodDelegate(ClearDrawingBase));

            //---------------------
            buttonMethodDictionary.Add("button_Room_Cut", new ButtonMethodDelegate(Cut_ToolStripMenuItem_Click_1));
            // Room and Drawing buttons with the same action map to the same handler, matching the
            // shared texts set in setLanguage2Control.
            buttonMethodDictionary.Add("button_Room_Copy", new ButtonMethodDelegate(Copy_ToolStripMenuItem1_Click_1));
            buttonMethodDictionary.Add("button_Room_Paste", new ButtonMethodDelegate(Paste_ToolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Room_Image", new ButtonMethodDelegate(Image_toolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Room_Resize", new ButtonMethodDelegate(Resize_ToolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Room_Delete", new ButtonMethodDelegate(Delete_ToolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Room_Fill", new ButtonMethodDelegate(Fill_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Room_Frame", new ButtonMethodDelegate(Frame_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Room_Front", new ButtonMethodDelegate(Front_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Room_Back", new ButtonMethodDelegate(Backt_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Room_Left", new ButtonMethodDelegate(Image_Left_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Room_Right", new ButtonMethodDelegate(Image_Right_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Room_F_Color", new ButtonMethodDelegate(Font_Color_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Room_Add", new ButtonMethodDelegate(Click_Button_Add_Room));
            buttonMethodDictionary.Add("button_Room_Edit", new ButtonMethodDelegate(Click_Button_Edit_Room));
            buttonMethodDictionary.Add("button_Room_Remove", new ButtonMethodDelegate(Click_Button_Remove_Room));
            // Scale on the Base, Room and Layout panels all route to Click_Button_Scale.
            buttonMethodDictionary.Add("button_Room_Scale", new ButtonMethodDelegate(Click_Button_Scale));
            buttonMethodDictionary.Add("button_Room_Save", new ButtonMethodDelegate(button_Save_Click));
            buttonMethodDictionary.Add("button_Room_Undo", new ButtonMethodDelegate(button_Undo_Click));
            buttonMethodDictionary.Add("button_Room_Redo", new ButtonMethodDelegate(button_Redo_Click));

            //---------------------
            buttonMethodDictionary.Add("button_Draw_Cut", new ButtonMethodDelegate(Cut_ToolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Draw_Copy", new ButtonMethodDelegate(Copy_ToolStripMenuItem1_Click_1));
            buttonMethodDictionary.Add("button_Draw_Paste", new ButtonMethodDelegate(Paste_ToolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Draw_Image", new ButtonMethodDelegate(Image_toolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Draw_Resize", new ButtonMethodDelegate(Resize_ToolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Draw_Delete", new ButtonMethodDelegate(Delete_ToolStripMenuItem_Click_1));
            buttonMethodDictionary.Add("button_Draw_Fill", new ButtonMethodDelegate(Fill_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_Frame", new ButtonMethodDelegate(Frame_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_Front", new ButtonMethodDelegate(Front_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_Back", new ButtonMethodDelegate(Backt_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_Multi", new ButtonMethodDelegate(Multi_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_Alignment", new ButtonMethodDelegate(Alignment_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_Left", new ButtonMethodDelegate(Image_Left_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_Right", new ButtonMethodDelegate(Image_Right_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_F_Color", new ButtonMethodDelegate(Font_Color_Button_MouseEnter));
            buttonMethodDictionary.Add("button_Draw_Undo", new ButtonMethodDelegate(button_Undo_Click));
            buttonMethodDictionary.Add("button_Draw_Redo", new ButtonMethodDelegate(button_Redo_Click));
            // The Drawing save key is spelled button_Drawing_Save, while every other Drawing key
            // starts with button_Draw_.
            buttonMethodDictionary.Add("button_Drawing_Save", new ButtonMethodDelegate(button_Save_Click));

            //---------------------
            buttonMethodDictionary.Add("button_Layout_Clear", new ButtonMethodDelegate(Click_Button_Layout_Clear));
            // The DS key routes to Click_Button_Layout_DS_Piping.
            buttonMethodDictionary.Add("button_Layout_DS", new ButtonMethodDelegate(Click_Button_Layout_DS_Piping));
            buttonMethodDictionary.Add("button_Layout_Controller", new ButtonMethodDelegate(Click_Button_Layout_Controller));
            buttonMethodDictionary.Add("button_Layout_Scale", new ButtonMethodDelegate(Click_Button_Scale));
            buttonMethodDictionary.Add("button_Layout_Check", new ButtonMethodDelegate(Click_Button_Layout_Check));
            buttonMethodDictionary.Add("button_Layout_Undo", new ButtonMethodDelegate(button_Undo_Click));
            buttonMethodDictionary.Add("button_Layout_Redo", new ButtonMethodDelegate(button_Redo_Click));
            buttonMethodDictionary.Add("button_Layout_ESC", new ButtonMethodDelegate(button_ESC_Click));

            // Both the PowerBoard and Breaker keys call Click_Button_Layout_Powerboard, so the two
            // buttons behave the same.
            buttonMethodDictionary.Add("button_Layout_PowerBoard", new ButtonMethodDelegate(Click_Button_Layout_Powerboard));
            buttonMethodDictionary.Add("button_Layout_Breaker", new ButtonMethodDelegate(Click_Button_Layout_Powerboard));
            buttonMethodDictionary.Add("button_Layout_DispositionBoard", new ButtonMethodDelegate(Click_Button_Layout_DispositionBoard));
            buttonMethodDictionary.Add("button_Layout_PowerLine", new ButtonMethodDelegate(Click_Button_Layout_PowerLine));
            buttonMethodDictionary.Add("button_Layout_SettingView", new ButtonMethodDelegate(Click_Button_Layout_SettingView));

            //---------------------
            buttonMethodDictionary.Add("button_Output", new ButtonMethodDelegate(Click_Button_Output));
            // Output-tab buttons: the report button and the frame button each have their own
            // handler.
            buttonMethodDictionary.Add("button_Output_Frame", new ButtonMethodDelegate(Click_Button_Output_Frame));
        }
        /// <summary>
        /// Lets the Layout ESC button run the same Esc_Key_Down routine as the keyboard path.
        /// </summary>
        private void button_ESC_Click(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the sender is not a Button; the cast result
            // is not used afterwards.
            Button bt = (Button)sender;
            // Esc_Key_Down takes no arguments, so it does not know whether a button or a key
            // started it.
            Esc_Key_Down();
        }
        /// <summary>
        /// Shows the clicked button's Name in ss_Info; no key in setPanelButtonMethod maps to this
        /// handler.
        /// </summary>
        private void Click_Button_Sample( object sender, EventArgs e )
        {
            // As in the ESC handler, a sender that is not a Button makes this cast throw.
            Button bt = (Button)sender;
            // The status text is built with string.Format, putting the control's Name in place of
            // {0}.
            ss_Info.Text = string.Format( "Click Button = {0}", bt.Name );
        }
    }
}
