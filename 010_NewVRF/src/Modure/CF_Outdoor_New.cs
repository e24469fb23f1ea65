/*
 * Drives an outdoor-settings screen: the form hands in its controls through write-only setters,
 * which replace placeholder controls, and the methods fill and read them. change_outrType loads
 * defaults for the chosen type, rebuilds the percent combo through set_combPct_New and, while the
 * tree has no children, fills pipe length and height difference. make_ListViewItemContents,
 * reDispOutdoor and reDispIndoor build list items and tree nodes from Utils._dtRowOutdoor and
 * gdt_Indoor, choosing image indices from status and unit kind. The check methods return a flag or
 * a message for the form to act on, and Disp_AddRefrigient_SN returns the extra refrigerant weight
 * from a database calculation.
 */
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Security.Policy;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public class CF_Outdoor_New
    {
        #region Field

        /// <summary>
        /// Read by reDispIndoor, so Dtbl_Indoor must be set before that call.
        /// </summary>
        private DataTable gdt_Indoor = null;
        private int gi_Mode = 0;
        private int gi_OutdrIdx = 0;

        /// <summary>
        /// True only while set_combPct_New binds new data to the percent combo, so callers can tell
        /// a rebuild from a user change through Making_combPct.
        /// </summary>
        private bool g_Making_combPct = false;

        private CommonModule CM = new CommonModule();
        private UnitConversion UC = new UnitConversion();

        /// <summary>
        /// These controls start as new instances on no form; until the form passes its own through
        /// the setters, every method works on these invisible ones.
        /// </summary>
        private Evviren_ListView g_evviren_ListView1 = new Evviren_ListView();
        private Evviren_TreeView g_evviren_TreeView1 = new Evviren_TreeView();
        private ComboBox g_combPct = new ComboBox();        // C09
        private ComboBox g_combType = new ComboBox();       // C07
        private NmTextBox g_nmTextBox3 = new NmTextBox();   // T12
        private NmTextBox g_nmTextBox4 = new NmTextBox();   // T14
        private RadioButton g_radioButton1 = new RadioButton();     // >
        private RadioButton g_radioButton2 = new RadioButton();     // =
        private RadioButton g_radioButton3 = new RadioButton();     // <

        private CheckBox g_checkBox1 = new CheckBox();
        private ComboBox g_combModel = new ComboBox();

        #endregion

        #region Method

        #region OutdoorSetting1
        public DataTable Dtbl_Indoor
        {
            get { return gdt_Indoor; }
            set { gdt_Indoor = value; }
        }

        public Evviren_ListView evviren_ListView
        {
            get { return g_evviren_ListView1; }
            set { g_evviren_ListView1 = value; }
        }

        public Evviren_TreeView evviren_TreeView
        {
            get { return g_evviren_TreeView1; }
            set { g_evviren_TreeView1 = value; }
        }

        public int OutdoorIndex
        {
            set { gi_OutdrIdx = value; }
        }

        public int Mode
        {
            set { gi_Mode = value; }
        }

        public ComboBox CombPct
        {
            set { g_combPct = value; }
        }

        public ComboBox CombType
        {
            set { g_combType = value; }
        }
        public NmTextBox NmTextBox3
        {
            set { g_nmTextBox3 = value; }
        }

        public NmTextBox NmTextBox4
        {
            set { g_nmTextBox4 = value; }
        }

        public RadioButton RadioButton1
        {
            set { g_radioButton1 = value; }
        }
        public RadioButton RadioButton2
        {
            set { g_radioButton2 = value; }
        }
        public RadioButton RadioButton3
        {
            set { g_radioButton3 = value; }
        }

        public bool Making_combPct
        {
            get { return g_Making_combPct; }
        }

        public CheckBox CheckBox1       // c15
        {
            set { g_checkBox1 = value; }
        }

        public ComboBox CombModel       // C13
        {
            set { g_combModel = value; }
        }

        /// <summary>
        /// [Indoor Node Index] 얻어오기
        /// </summary>
        public int GetIndrNodeIndex(List<string> w_ConnectList, string ws_indrIdx)
        {
            // Returns the position of ws_indrIdx in the list by string equality, never matching
            // position 0. With ["o","3","8"], "8" gives 2, while "o" and an absent value give -1.
            int indrNodeIdx = -1;
            bool bFindIndex = false;
            foreach (string sIdx in w_ConnectList)
            {
                indrNodeIdx++;
                if (indrNodeIdx == 0)
                    continue;

                if (sIdx == ws_indrIdx)
                {
                    bFindIndex = true;
                    break;
                }
            }

            if (!bFindIndex)
                indrNodeIdx = -1;

            return indrNodeIdx;
        }

        /// <summary>
        /// [nodeClick/nodeClick]에서 '리스트뷰 아이템' 만들기
        /// </summary>
        public ListViewItemEx make_ListViewItemContents(DataRow wdtRow)
        {
            ListViewItemEx lvItem = new ListViewItemEx();

            string ls_indr_Capa = "";
            string ls_model_type = "";

            // An MA_Flag of 1 shows a model: DX kits show CUnt_Model, and other types get a
            // description from the numeric model and the preferred Brand. Otherwise the model is
            // "0" and the type description is shown.
            int iMA = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["MA_Flag"].ToString());
            if (iMA == 1)
            {
                ls_model_type = wdtRow["INDR_Model"].ToString();
                if (CM.Is_DxKit_Type(wdtRow["INDR_Type"].ToString()))
                {
                    ls_indr_Capa = wdtRow["CUnt_Model"].ToString();
                }
                else
                {
                    int iIndr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());
                    ls_indr_Capa = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelDescription(iIndr_Model, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                }
            }
            else
            {
                ls_model_type = "0";
                int iIndr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString());
                ls_indr_Capa = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeDescription(0, wdtRow["Series"].ToString(), iIndr_Type);
            }

            lvItem.Text = wdtRow["INDR_UName"].ToString() + "  " + ls_indr_Capa;
            // The caller's row is given an Indr_Status of 0 and read back, so the status check
            // below always runs.
            wdtRow["Indr_Status"] = 0;

            iMA = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["Indr_Status"].ToString());
            if (iMA == 0)       
            {
                // A result of -1 from Is_Sales_discontinuance gives status 4; any other result
                // uses MA_Flag.
                if (CM.Is_Sales_discontinuance(Utils._Series, wdtRow["INDR_Type"].ToString(), ls_model_type) == -1)
                    iMA = 4;    // 판매중지
                else
                    iMA = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["MA_Flag"].ToString());
            }

            // The image index is status plus _IndrImgStrtIdx plus an offset for the kind: future
            // 40, OAU and AHU 10, DX kit 20, DX unit 30. With a start of 5, status 1 and a DX kit,
            // the index is 26 and the Tag, a char joined to a string, is "026".
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["FutureFlag"].ToString()) == (int)ClassUnits_Flag.FUTURE)    // FutureFlag
            {
                lvItem.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 40).ToString();    // StatusImgIndx
                lvItem.ImageIndex = (iMA + Utils._IndrImgStrtIdx + 40); // StatusImgIndx
            }
            else
            {
                lvItem.Tag = '0' + (iMA + Utils._IndrImgStrtIdx).ToString();    // StatusImgIndx
                lvItem.ImageIndex = (iMA + Utils._IndrImgStrtIdx);  // StatusImgIndx

                // 특수실내기인 경우, 이미지가 약간 다름.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)ClassUnits_Flag.OAU)
                {
                    lvItem.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 10).ToString();    // StatusImgIndx
                    lvItem.ImageIndex = (iMA + Utils._IndrImgStrtIdx + 10); // StatusImgIndx
                }
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)ClassUnits_Flag.DXKIT)
                {
                    lvItem.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 20).ToString();    // StatusImgIndx
                    lvItem.ImageIndex = (iMA + Utils._IndrImgStrtIdx + 20); // StatusImgIndx
                }
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)ClassUnits_Flag.DXUNIT)
                {
                    lvItem.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 30).ToString();    // StatusImgIndx
                    lvItem.ImageIndex = (iMA + Utils._IndrImgStrtIdx + 30); // StatusImgIndx
                }
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)ClassUnits_Flag.AHU)
                {
                    lvItem.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 10).ToString();    // StatusImgIndx
                    lvItem.ImageIndex = (iMA + Utils._IndrImgStrtIdx + 10); // StatusImgIndx
                }
            }
            // The state image has no offset for the kind, only status and start index.
            lvItem.StateImageIndex = iMA + Utils._IndrImgStrtIdx;  // StatusImgIndx
            lvItem.ItemKey = wdtRow["INDR_Index"].ToString();

            return lvItem;
        }

        /// <summary>
        /// '실외기' 화면 다시 보여주는 처리
        /// </summary>
        public void reDispOutdoor()
        {
            TreeNodeEx tnEx = new TreeNodeEx();

            // The text is the name, two spaces and the model, padded to 30 characters and then the
            // rate. ActConnect 120 with OAU_CntPct 30 gives "120% (label:30%)", the label coming
            // from language entry 462. PadRight does not cut longer names.
            string actRate = Utils._dtRowOutdoor["ActConnect"].ToString() + "%";
            if (Utils._dtRowOutdoor["OAU_CntPct"].ToString() != "")
            {
                string oau_Name = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(462) + ":";
                actRate = Utils._dtRowOutdoor["ActConnect"].ToString() + "% (" + oau_Name + Utils._dtRowOutdoor["OAU_CntPct"].ToString() + "%)";
            }

            string lbl_Text = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            lbl_Text = lbl_Text + "  " + Utils._dtRowOutdoor["xModelName"].ToString();
            tnEx.Text = lbl_Text.PadRight(30, ' ') + actRate;
            // The Tag joins PrtectFlag with Outdr_Status. A status of "0" uses MA_Flag instead, or
            // the ADDEDINFO value when PercialFlg is nonzero or PermissionRate is above 0.
            tnEx.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + Utils._dtRowOutdoor["Outdr_Status"].ToString();
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "0")
                tnEx.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + Utils._dtRowOutdoor["MA_Flag"].ToString();

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString()) != 0 ||
                ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["PermissionRate"].ToString()) > 0)
            {
                if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "0")
                    tnEx.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + ((int)ClassUnits_Flag.ADDEDINFO).ToString();
            }

            tnEx.NodeKey = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            // Only tree node 0 is changed.
            g_evviren_TreeView1.ModifyOutdoor(0, tnEx);
        }

        /// <summary>
        /// '실내기' 화면 다시 보여주는 처리
        /// </summary>
        public void reDispIndoor()
        {
            foreach (DataRow dr in gdt_Indoor.Rows)
            {
                TreeNodeEx tnEx = new TreeNodeEx();

                // CnectOrder counts from 1 and tree nodes from 0, so CnectOrder 3 updates node 2.
                int nodeIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["CnectOrder"].ToString()) - 1;  // 위치시킬 node 위치

                int iMA = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Indr_Status"].ToString());
                // Unlike make_ListViewItemContents, the stored Indr_Status is used as it is; only
                // 0 triggers the sales check.
                if (iMA == 0)       
                {
                    if (CM.Is_Sales_discontinuance(dr["Series"].ToString(), dr["INDR_Type"].ToString(), dr["INDR_Model"].ToString()) == -1)
                        iMA = 4;
                    else
                        iMA = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());
                }
                tnEx.Tag = '0' + (iMA + Utils._IndrImgStrtIdx).ToString();  // StatusImgIndx
                // The else-if chain gives the future flag priority over the type offsets (40, 10,
                // 20, 30, 10).
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString()) == (int)ClassUnits_Flag.FUTURE)    // FutureFlag
                    tnEx.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 40).ToString(); // StatusImgIndx
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)ClassUnits_Flag.OAU)    // OAU
                    tnEx.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 10).ToString(); // StatusImgIndx
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)ClassUnits_Flag.DXKIT)  // DXKIT
                    tnEx.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 20).ToString(); // StatusImgIndx
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)ClassUnits_Flag.DXUNIT)  // DXUNIT
                    tnEx.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 30).ToString(); // StatusImgIndx
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)ClassUnits_Flag.AHU)    // AHU
                    tnEx.Tag = '0' + (iMA + Utils._IndrImgStrtIdx + 10).ToString(); // StatusImgIndx

                tnEx.Text = dr["INDR_UName"].ToString() + "  " + dr["xModel"].ToString();
                // The "F-" prefix is added only when the outdoor's PercialFlg is PRL_CONTROL and
                // the indoor's PercialFlg is not CENTRAL.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString()) == (int)ClassOutdoorControl_Type_ADDR_Flag.PRL_CONTROL &&
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["PercialFlg"].ToString()) != (int)ClassOutdoorControl_Type_ADDR_Flag.CENTRAL) // 지역제어시, 상업용(1) / 가정용(2)
                    tnEx.Text = "F-" + tnEx.Text;

                g_evviren_TreeView1.ModifyIndoorTag(0, nodeIdx, tnEx);
            }
        }
    
        /// <summary>
        /// '실외기Type' 콤보 재 설정 처리
        /// </summary>
        public void change_outrType()
        {                        
            // The selected item must be a DataRowView with a ValueMember column; only values above
            // 0 go further.
            string newValue = ((DataRowView)g_combType.SelectedItem)["ValueMember"].ToString();
            int iValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, newValue);
            if (iValue > 0) 
            {
                // With no default rows the combos are left alone, but _ArgOutdrType is still set
                // and the list still recolored.
                DataTable dt_Dflt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, iValue);
                if (dt_Dflt.Rows.Count > 0)
                {
                    set_combPct_New(dt_Dflt);
                    // Pipe length and height default only while the tree has no child nodes, so
                    // existing settings are kept.
                    if (g_evviren_TreeView1.Get_childNos == 0) // 처음 load시, '실외기 수' 콤보 control 처리
                        set_default_value(dt_Dflt);
                }

                Utils._ArgOutdrType = iValue; // 1' Outdoor' 속성 'Arguemnt' 담기

                g_evviren_ListView1.NotConectIndoor_ColorChange();
            }
        }

        /// <summary>
        /// 기본 '실배관장' / '높이차' 값 설정 처리
        /// </summary>
        private void set_default_value(DataTable pdt_default)
        {
            // The default length is rounded to the base length and then converted for display.
            g_nmTextBox3.Text = UC.CnvertActLemgth(UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_default.Rows[0]["ActPLength"].ToString())), false);

            double d_heightDiff = UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_default.Rows[0]["HeightDiff"].ToString()));
            // The sign of the height difference picks the radio button: 0 checks "=" and disables
            // the T14 box. A negative value checks "<" and shows its size, so -5 shows 5, and a
            // positive value checks ">".
            if (d_heightDiff == 0)
            {
                g_radioButton2.Checked = true;
                g_nmTextBox4.Enabled = false;
            }
            else if (d_heightDiff < 0)
            {
                g_radioButton3.Checked = true;
                d_heightDiff = -d_heightDiff;
                g_nmTextBox4.Enabled = true;
            }
            else
            {
                g_radioButton1.Checked = true;
                g_nmTextBox4.Enabled = true;
            }

            g_nmTextBox4.Text = UC.CnvertActLemgth(d_heightDiff, false);
        }

        /// <summary>
        /// '실외기 수' 콤보박스 기본 값 선택
        /// </summary>
        public void set_default_percent()
        {
            DataTable dt_Default = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Outdoor(Utils._Series);
            // Takes the Connect value from the first default row of the series; the combo must
            // already hold that value for it to show.
            g_combPct.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Default.Rows[0]["Connect"].ToString());
        }
       
        /// <summary>
        /// 설정 값 상단 : '실외기 수' 콤보박스 재 설정 처리
        /// </summary>
        private void set_combPct_New(DataTable pdt_default)
        {
            // The old binding and items are cleared before the new table is bound.
            g_combPct.DataSource = null;
            g_combPct.Items.Clear();

            
            DataTable dt_Base_Temp = new DataTable();
            dt_Base_Temp.Columns.Add("ValueMember", typeof(int));
            dt_Base_Temp.Columns.Add("DisplayMember", typeof(string));

            int ipercent_From = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_default.Rows[0]["Connect_From"].ToString());
            int ipercent_To = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_default.Rows[0]["Connect_To"].ToString());
            int ipercent_Step = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_default.Rows[0]["Connect_Step"].ToString());
            // From 50 to 130 with step 10 gives 50%, 60% up to 130%, nine entries. When the step
            // does not land on To, the last entry stays below it. Step must be positive for the
            // loop to end.
            for (int iCnt = ipercent_From; iCnt <= ipercent_To;)
            {
                DataRow add_row = dt_Base_Temp.NewRow();
                add_row["ValueMember"] = iCnt;
                add_row["DisplayMember"] = iCnt.ToString() + "%";
                dt_Base_Temp.Rows.Add(add_row);

                iCnt = iCnt + ipercent_Step;
            }

            // The flag is raised only around the binding call, and the default is selected after
            // it is lowered.
            g_Making_combPct = true;
            ClsSTC_GLB.STC_GLB.mgo_Dba.ConbBoxData(g_combPct, dt_Base_Temp);
            g_Making_combPct = false;

            set_default_percent();

            g_combPct.DropDownHeight = 200;
            g_combPct.Refresh();         
        }    
   
        /// <summary>
        /// 'Type' 또는 'Model' 콤보가 공백이면, '생성' 버튼 기능 막기
        /// -> 먼저, comBox 로딩 시, DropDownStyle을 'DropDownList'로 정의해야 함.
        /// </summary>
        public bool check_Type_Model_empty()
        {
            // Returns true only when a type is selected and, if the checkbox is checked, a model
            // is also selected.
            if (g_combType.SelectedIndex < 0)
                return false;
            if (g_checkBox1.Checked && g_combModel.SelectedIndex < 0)
                return false;

            return true;
        }

        /// <summary>
        /// '간격' 이 '실배관장'보다 큰지 확인하기 
        /// </summary>
        public string Check_ActualPipe_VerticalInterval()
        {
            string err_msg = "";
            double d_actlPipe = UC.CnvertStdLemgth(g_nmTextBox3.Text);
            double d_vertIntel = UC.CnvertStdLemgth(g_nmTextBox4.Text);

            // Both values are first converted to the standard unit. A pipe length equal to the
            // interval passes, and an empty string means no error.
            if(d_actlPipe < d_vertIntel)
            {              
                err_msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(811);               
            }

            return err_msg;
        }

        /// <summary>
        /// 추가냉매량 표시 결과 :  추가 냉매량 'kg' 또는 'lbs'
        /// </summary>
        /// <param name="ps_Unit">추가 냉매량의 'Unit 값'</param>
        public string Disp_AddRefrigient_SN(out string ps_Unit)
        {
            int iSlmPPFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString());
            double iActPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());

            // The unit text comes from the Weight preference, which must be an integer string
            // since int.Parse is used.
            ps_Unit = Utils.getUnitDescription((int)enm_PrefGroup.Weight, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
            // The calculation gets series, model, refrigerant, actual pipe length and the SlmPPFlg
            // flag from the current outdoor row, and its result is converted to the display
            // weight.
            return UC.CnvertActWeight(ClsSTC_GLB.STC_GLB.mgo_Dba.Calc_additionalRefrigerant_SN(Utils._Series, Utils._dtRowOutdoor["OutDR_Model"].ToString(), Utils._dtRowOutdoor["Refrigerant"].ToString(), iActPLength, iSlmPPFlg));
        }
        
        #endregion

        #endregion
    }
}
