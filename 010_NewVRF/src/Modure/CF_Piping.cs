/*
 * Works out refrigerant charge totals for one outdoor system and moves pipe-length data between
 * the drawing control, the indoor unit objects and the shared outdoor and indoor DataSet tables on
 * Utils. Most members read the shared outdoor row Utils._dtRowOutdoor and the field g_Outdr_Index,
 * so set Outdr_Index, and have _dtRowOutdoor point at the same system, before calling the charge
 * or MakePipeLengthInfo methods. The error grid and the two panels come in through write-only
 * properties: init_DGidView builds the grid columns, Set_PPErrorGrid fills the error table bound
 * to them, and ErrorPanelCntrol shares height between the panels. Each pipe length is stored
 * twice, as a standard-unit value and an _ft text, and the rebuild methods can carry the old _ft
 * text over from snapshots of the deleted rows. The ActualPipeLengthModified methods recalculate
 * capacity on detached copies and write back only results they accept.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Drawing;
using ClosedXML.Excel;
using System.Linq;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Each instance keeps its own outdoor index and control references, while the static Utils and
    /// STC_GLB data it reads and writes is shared by everything that uses them.
    /// </summary>
    public class CF_Piping
    {
        private Evviren_ListView evviren_ListView1 = new Evviren_ListView();
        /// <summary>
        /// Starts as a private grid; init_DGidView configures whichever grid was last assigned
        /// through Dg_Error, so assign the form's grid before calling it.
        /// </summary>
        private DataGridViewEx dg_Error = new DataGridViewEx();
        /// <summary>
        /// panel4 is the main area and panel5 the strip that ErrorPanelCntrol places along panel4's
        /// bottom edge.
        /// </summary>
        Panel panel4 = new Panel();
        Panel panel5 = new Panel();
        DataAccess_Class DA = new DataAccess_Class();
        DataAccessIF_Class DIF = new DataAccessIF_Class();
        CommonModule CM = new CommonModule();
        /// <summary>
        /// Outdoor system this instance works on. It keys every Outdr_Index filter on the
        /// pipe-length tables and is passed to the refrigerant-amount and option-charge calls. It
        /// stays 0 until Outdr_Index is set.
        /// </summary>
        private int g_Outdr_Index = 0;
        private int gi_HrFlag = 0;
        public int Outdr_Index
        {
            get { return this.g_Outdr_Index; }
            set { this.g_Outdr_Index = value; }
        }

        /// <summary>
        /// The control references are write-only: the form hands its controls in here and this
        /// class only resizes and configures them.
        /// </summary>
        public Evviren_ListView Evviren_ListView
        {
            set { this.evviren_ListView1 = value; }
        }
        public DataGridViewEx Dg_Error
        {
            set { this.dg_Error = value; }
        }
        public Panel Panel4
        {
            set { this.panel4 = value; }
        }
        public Panel Panel5
        {
            set { this.panel5 = value; }
        }
        public int HrFlag
        {
            set { this.gi_HrFlag = value; }
        }
        public double get_RefrgCheckVal(string ps_Outdr_Type)
        {
            double RefrgVal = 0;

            string outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // The model text from the shared outdoor row is converted to int for the spec lookup.
            // The first spec row's RefgVal is the result, and 0 is returned when the spec table
            // has no rows.
            DataTable outdrinf = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, outdr_Model));
            if (outdrinf.Rows.Count > 0)
            {
                RefrgVal = STC_GLB.Cnvrt_Double(outdrinf.Rows[0]["RefgVal"].ToString());
            }

            return RefrgVal;

        }
        public double get_RefrgCheckVal_RunningOutdoor()
        {
            // Returns one value for the whole combination when that is possible, otherwise sums
            // per-unit values. If the combination spec has more than one row, stopNos is 0 and
            // get_RefrgCheckVal is positive, that single value is returned. Otherwise the RefgVal
            // of the leading (rows − stopNos) rows is added up.
            double RefrgVal = 0;

            string outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable outdrinf = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(outdr_Model);
            // One combination-spec row per unit. A model with no rows gives 0 on both paths.
            int i_Nos = outdrinf.Rows.Count;
            // stopNos on the shared outdoor row is the number of units not running.
            int i_stopNos = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["stopNos"].ToString());

            double RefgVal = get_RefrgCheckVal(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            if (i_Nos > 1 && i_stopNos == 0 && RefgVal > 0)
            {
                RefrgVal = RefgVal;
            }
            else
            {
                // i_stopNos now holds the number of running units, and only that many leading rows
                // are summed, so stopped units are the last rows. Example: 3 rows and stopNos 1
                // add rows 0 and 1. With stopNos 0 but a single value of 0, all 3 rows are added.
                // A stopNos at or above the row count adds nothing.
                i_stopNos = i_Nos - i_stopNos;
                for (int n = 0; n < i_Nos; n++)
                {
                    if (n < i_stopNos)
                        RefrgVal += STC_GLB.Cnvrt_Double(outdrinf.Rows[n]["RefgVal"].ToString());
                }
            }



            return RefrgVal;

        }
        //냉매 충전량 계산 
        public double Calc_RefrigerantCharge()
        {
            // Total = Refrg_Add of the running units + pipe-based amount from
            // Calc_Amount_Refrigerant for g_Outdr_Index + R32 option amount from
            // Calc_RefrigerantChargeForOptions. Model and stopNos come from the shared outdoor
            // row.
            string tOutdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // Row order matters: the same leading-rows rule as get_RefrgCheckVal_RunningOutdoor
            // decides which units' Refrg_Add counts.
            DataTable outdrCmbSpInf = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(tOutdr_Model);
            int i_Nos = outdrCmbSpInf.Rows.Count;

            int i_stopNos = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["stopNos"].ToString());
            i_stopNos = i_Nos - i_stopNos;
            double dRefrg_Add = 0;
            for (int n = 0; n < i_Nos; n++)
            {
                if (n < i_stopNos)
                    dRefrg_Add += STC_GLB.Cnvrt_Double(outdrCmbSpInf.Rows[n]["Refrg_Add"].ToString());
            }
            // 계산서 하단 수식 적용  2023.03.22
            double dAmf_Refrg = STC_GLB.mgo_Dba.Calc_Amount_Refrigerant(g_Outdr_Index.ToString(), Utils._Series, Utils._Refrigerant);   //배관량 계산에 의한 배관 추가량.

            // Example: Refrg_Add rows 1.5 and 2.0 with stopNos 1 give 1.5; with a pipe amount of
            // 3.2 and no option amount the result is 4.7.
            return dRefrg_Add + dAmf_Refrg + Calc_RefrigerantChargeForOptions(g_Outdr_Index);
        }

        // 필요량 계산  2024.04.18
        public double Calc_RefrigerantCharge(string ps_Outdr_Index, string ps_OutDR_Model, int pi_stopNos)
        {
            // Same sum as the parameterless overload, but model, stopped-unit count and outdoor
            // index come from the arguments, not from the shared outdoor row and g_Outdr_Index.
            // This lets a caller total a system other than the current one. The index text goes as
            // is to Calc_Amount_Refrigerant and is converted to int for the option charge.
            string tOutdr_Model = ps_OutDR_Model;
            DataTable outdrCmbSpInf = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(tOutdr_Model);
            int i_Nos = outdrCmbSpInf.Rows.Count;

            // Number of leading spec rows counted as running; pi_stopNos at or above the row count
            // leaves nothing from Refrg_Add.
            int i_stopNos = i_Nos - pi_stopNos;
            double dRefrg_Add = 0;
            for (int n = 0; n < i_Nos; n++)
            {
                if (n < i_stopNos)
                    dRefrg_Add += STC_GLB.Cnvrt_Double(outdrCmbSpInf.Rows[n]["Refrg_Add"].ToString());
            }
            // 계산서 하단 수식 적용  2023.03.22
            double dAmf_Refrg = STC_GLB.mgo_Dba.Calc_Amount_Refrigerant(ps_Outdr_Index, Utils._Series, Utils._Refrigerant);   //배관량 계산에 의한 배관 추가량.

            return dRefrg_Add + dAmf_Refrg + Calc_RefrigerantChargeForOptions(STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
        }

        public double Calc_RefrigerantChargePlusFuct()
        {
            // Same total as Calc_RefrigerantCharge plus each running unit's Refrg_Fuct. Example:
            // running rows (Refrg_Add 1.0, Refrg_Fuct 0.5) and (2.0, 0.4) give 3.9 before the pipe
            // and option amounts are added.
            string tOutdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable outdrCmbSpInf = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(tOutdr_Model);
            int i_Nos = outdrCmbSpInf.Rows.Count;

            int i_stopNos = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["stopNos"].ToString());
            i_stopNos = i_Nos - i_stopNos;

            double dRefrg_Add = 0;
            double dRefrg_Fuct = 0;
            for (int n = 0; n < i_Nos; n++)
            {
                if (n < i_stopNos)
                {
                    dRefrg_Add += STC_GLB.Cnvrt_Double(outdrCmbSpInf.Rows[n]["Refrg_Add"].ToString());
                    dRefrg_Fuct += STC_GLB.Cnvrt_Double(outdrCmbSpInf.Rows[n]["Refrg_Fuct"].ToString());
                }
            }
            double dCalc_Amount_Refrigerant = STC_GLB.mgo_Dba.Calc_Amount_Refrigerant(g_Outdr_Index.ToString(), Utils._Series, Utils._Refrigerant);
            return dRefrg_Add + dRefrg_Fuct + dCalc_Amount_Refrigerant + Calc_RefrigerantChargeForOptions(g_Outdr_Index);
        }

        // [냉매 옵션] 안전장치 옵션 관련 냉매추가량(R32 only)  2024.04.02
        public double Calc_RefrigerantChargeForOptions(int wi_Outdr_Index)
        {
            // Two sources are checked in order and never added together. First, each indoor option
            // row whose kind maps to enm_R32Safe.ShutValve adds an amount looked up by series,
            // indoor model and option kind, and a positive total is returned at once. Only when
            // that total is not positive are the indoor material-option rows of this outdoor index
            // summed by Optn_ID.
            double dRefrg_Optn = 0;

            // Systems whose refrigerant text from CM.get_RefOfOutdoor is not "R32" get 0 before
            // any option table is built.
            if (CM.get_RefOfOutdoor(wi_Outdr_Index.ToString()) != "R32") return dRefrg_Optn;

            DataView indr = CM.MakeDtView_Indoor(wi_Outdr_Index.ToString());
            DataTable indrOptn = DA.Make_IndoorOptionTable();
            // The option table is built from a table copy of the indoor view, and its rows are
            // later matched back to indoor rows through INDR_Index.
            DA.Make_IndoorOptions(indr.ToTable(), indrOptn);

            if (indr == null || indrOptn == null) return dRefrg_Optn;

            foreach (DataRow row in indrOptn.Rows)
            {
                // Only the ShutValve kind contributes; any other kind matches no case and adds
                // nothing.
                switch (DA.get_R32OptionKind(STC_GLB.Cnvrt_int(0, row["Optn_Kind"].ToString())))
                {
                    case enm_R32Safe.ShutValve:
                        // Nested scan: an option row adds its amount once for every indoor row
                        // with the same INDR_Index text.
                        foreach (DataRow rw in indr.Table.Rows)
                        {
                            if (row["INDR_Index"].ToString() == rw["INDR_Index"].ToString())
                            {
                                // Lookup keys are the current series, the matched indoor row's
                                // model and the option kind as text.
                                dRefrg_Optn += DIF.Get_AddRef_ByOptnKind(Utils._Series, rw["INDR_Model"].ToString(), row["Optn_Kind"].ToString());
                            }
                        }
                        break;
                }
            }
            // A positive amount from indoor options is final, so the material options below are
            // consulted only when that amount is zero or less.
            if (dRefrg_Optn > 0) return dRefrg_Optn;

            // Material-option rows of kind InDRMatrUnit for this outdoor index, read in SeqNo
            // order.
            DataView indr_Matr = CM.MakeDtView_MaterialOption(wi_Outdr_Index.ToString(), (int)enm_MaterialOption.InDRMatrUnit);
            indr_Matr.Sort = "SeqNo ASC";
            DataTable IDU_Matr = indr_Matr.ToTable();

            if (IDU_Matr != null)
            {
                foreach (DataRow row in IDU_Matr.Rows)
                {
                    // 2024.02.19 IDU 가 배기구 종류에 따라, 옵션 추가됨으로 Outdr_Index 를 비교하여 냉매추가량 계산.
                    if (row["Outdr_Index"].ToString() == wi_Outdr_Index.ToString())
                    {
                        // Each material row with this outdoor index adds the ShutValve amount for
                        // its Optn_ID, so two rows with one Optn_ID add it twice.
                        dRefrg_Optn += DIF.Get_AddRef_ByOptnID(row["Optn_ID"].ToString(), enm_R32Safe.ShutValve);
                    }

                }
            }

            return dRefrg_Optn;
        }
        #region 오류체크를 위한 init_DGridview
        //오류체크를 위한 DGidview 의 초기 셋팅.
        public void init_DGidView()
        {
            // Adds six columns bound by DataPropertyName to the error table's fields: a visible
            // unit-name column that shows an icon from the hidden IndrImage column, a visible
            // message column, and hidden ErrKind, UnitKind, UnitIndex and image columns. Each call
            // adds the columns again, so call it once per grid after Dg_Error is set. Single
            // full-row selection lets one error row at a time be selected.
            this.dg_Error.MultiSelect = false;
            this.dg_Error.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Column name check
            DataGridViewIndoorColumn dgvtxt_unitName = new DataGridViewIndoorColumn();
            dgvtxt_unitName.DataPropertyName = "UnitName";
            // The localized header text is also the column's Name, so any lookup of this column by
            // name must use the same localized string.
            dgvtxt_unitName.Name = STC_GLB.mgo_Dba.Get_Language(9); //"Unit";
            dgvtxt_unitName.ReadOnly = true;
            // Must match the Name of the image column added last in this method.
            dgvtxt_unitName.imgColumnName = "IndrImage";
            dgvtxt_unitName.Width = 150;
            this.dg_Error.Columns.Add(dgvtxt_unitName);

            DataGridViewTextBoxColumn dgvtxt_Message = new DataGridViewTextBoxColumn();
            dgvtxt_Message.DataPropertyName = "Message";
            dgvtxt_Message.Name = STC_GLB.mgo_Dba.Get_Language(184); //"Message";
            dgvtxt_Message.ReadOnly = true;
            dgvtxt_Message.Width = 700;
            this.dg_Error.Columns.Add(dgvtxt_Message);

            dgvtxt_Message = new DataGridViewTextBoxColumn();
            dgvtxt_Message.DataPropertyName = "ErrKind";
            // The hidden code columns keep ErrKind, UnitKind and UnitIndex on each grid row
            // without showing them.
            dgvtxt_Message.Name = "ErrKind";
            dgvtxt_Message.ReadOnly = true;
            dgvtxt_Message.Width = 50;
            dgvtxt_Message.Visible = false;
            this.dg_Error.Columns.Add(dgvtxt_Message);

            dgvtxt_Message = new DataGridViewTextBoxColumn();
            dgvtxt_Message.DataPropertyName = "UnitKind";
            dgvtxt_Message.Name = "UnitKind";
            dgvtxt_Message.ReadOnly = true;
            dgvtxt_Message.Width = 50;
            dgvtxt_Message.Visible = false;
            this.dg_Error.Columns.Add(dgvtxt_Message);

            dgvtxt_Message = new DataGridViewTextBoxColumn();
            dgvtxt_Message.DataPropertyName = "UnitIndex";
            dgvtxt_Message.Name = "UnitIndex";
            dgvtxt_Message.ReadOnly = true;
            dgvtxt_Message.Width = 50;
            dgvtxt_Message.Visible = false;
            this.dg_Error.Columns.Add(dgvtxt_Message);

            DataGridViewImageColumn dgImage = new DataGridViewImageColumn();
            // Bound to xImage and hidden; its Name is what the unit-name column uses to find its
            // icon.
            dgImage.DataPropertyName = "xImage";
            dgImage.Name = "IndrImage";
            dgImage.ValuesAreIcons = false;
            dgImage.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgImage.Description = "Icon";
            dgImage.ReadOnly = true;
            dgImage.Visible = false;
            dgImage.Width = 50;
            this.dg_Error.Columns.Add(dgImage);

            this.dg_Error.ColumnHeadersDefaultCellStyle.BackColor = Color.Magenta;
            this.dg_Error.AllowUserToResizeColumns = true;
        }
        #endregion

        #region 오류정보관련 Panel 제어
        /// <summary>
        /// 오류정보관련 Panel 제어
        /// </summary>
        /// <param name="pbFlg"> true : 오류 Panel 표시. false : 오류 Panel 숨김. </param>
        public void ErrorPanelCntrol(bool pbFlg)
        {
            // Showing takes a fixed 100 pixels from the bottom of panel4 and puts panel5 there.
            // Hiding gives panel5's current height back to panel4 and shrinks panel5 to 0×0.
            // Example: panel4 at 400 high → shown: panel4 300, panel5 100 at panel4.Y + 300;
            // hidden: panel4 back to 400. Calls have to alternate, because two shows in a row
            // shrink panel4 twice.
            int ErrorHeight = 100;
            if (pbFlg)
            {
                int width = this.panel4.Width;
                // The old height is read before the resize so panel5 lands on panel4's former
                // bottom edge.
                int height = this.panel4.Height;
                this.panel4.Size = new Size(width, height - ErrorHeight);
                this.panel4.AutoScroll = true;
                this.panel5.Size = new Size(width, ErrorHeight);
                this.panel5.Location = new Point(this.panel4.Location.X, this.panel4.Location.Y + height - ErrorHeight);
                panel5.Visible = true;
            }
            else
            {
                int width = this.panel4.Width;
                int height = this.panel4.Height;
                // Adds back panel5's own height rather than the fixed 100, so whatever panel5 took
                // up is returned.
                this.panel4.Size = new Size(width, height + this.panel5.Height);
                this.panel4.AutoScroll = true;
                panel5.Size = new Size(0, 0);
                panel5.Visible = false;
            }
        }
        #endregion

        #region 배관관련 오류정보 Display
        /// <summary>
        /// 배관관련 오류정보 Display
        /// </summary>
        public void Set_PPErrorGrid(DataTable wdt_PPError, IndoorPipeUnit[] w_IndrUnit, RBPipeUnit[] rb_units = null)
        {
            // Rewrites two columns of each error row in place. UnitName is chosen by UnitKind.
            // Message is a format string whose {0} receives PPLimit converted to the preferred
            // weight or length unit. The table needs the ErrKind, UnitKind, UnitIndex, UnitName,
            // Message and PPLimit columns.
            UnitConversion unitCls = new UnitConversion();
            foreach (DataRow row in wdt_PPError.Rows)
            {
                int iErrKind = STC_GLB.Cnvrt_int(0, row["ErrKind"].ToString());
                int iUnitKind = STC_GLB.Cnvrt_int(0, row["UnitKind"].ToString());
                int iUnityIndex = STC_GLB.Cnvrt_int(0, row["UnitIndex"].ToString());

                if (iUnitKind == (int)enm_UnitKind.IndoorUnit)
                {
                    // UnitIndex is used directly as an array position here, while the GTU branch
                    // below matches it against INDR_Index text instead.
                    if (w_IndrUnit.Length > 0)
                        row["UnitName"] = w_IndrUnit[iUnityIndex].IndoorName;

                }
                else if (iUnitKind == (int)enm_UnitKind.OutdoorUnit)
                {
                    // Outdoor index 1 gets one fixed label; higher indexes get another label
                    // followed by index − 1, so index 3 gets the label plus "2".
                    if (iUnityIndex == 1)
                        row["UnitName"] = STC_GLB.mgo_Dba.Get_Language(171);
                    else
                        row["UnitName"] = STC_GLB.mgo_Dba.Get_Language(172) + (iUnityIndex - 1).ToString();
                }
                else if (iUnitKind == (int)enm_UnitKind.GTU)
                {
                    // 2024-02-22-GTU-BEVRF 추가
                    string gtuName = STC_GLB.mgo_Dba.Get_Language(3097);
                    // Appends the name of the first indoor unit whose INDR_Index equals UnitIndex;
                    // with no match only the label remains.
                    foreach (var unit in w_IndrUnit)
                    {
                        if (unit.INDR_Index == iUnityIndex.ToString())
                        {
                            gtuName += $" ({unit.IndoorName})";
                            break;
                        }
                    }
                    row["UnitName"] = gtuName;
                }
                else if (iUnitKind == (int)enm_UnitKind.REFNET)
                {
                    // When rb_units is null or no unit has a matching index, UnitName is left as
                    // the table already had it.
                    if (rb_units != null)
                    {
                        foreach (var unit in rb_units)
                        {
                            if (unit.index == iUnityIndex)
                            {
                                string desc_port = "";
                                // An empty port string gets the fixed no-port text; otherwise the
                                // trimmed port string appears in parentheses after a port label.
                                if (string.IsNullOrEmpty(unit.PortString))
                                {
                                    desc_port = $" {STC_GLB.mgo_Dba.Get_Language(826)}";  // 포트명칭 없음 표시
                                }
                                else
                                {
                                    desc_port = $" {STC_GLB.mgo_Dba.Get_Language(1050)} ({(unit.PortString ?? "").Trim()})";
                                }
                                // The port part starts with a space, so it follows the fixed
                                // prefix text directly.
                                row["UnitName"] = $"{STC_GLB.mgo_Dba.Get_Language(1615)}{desc_port}";
                                break;
                            }
                        }
                    }
                }
                else if (iUnitKind == 40)
                {
                    // 2024-02-22-GTU-BEVRF 추가
                    row["UnitName"] = $"{STC_GLB.mgo_Dba.Get_Language(3097)} ({STC_GLB.mgo_Dba.Get_Language(3613)})";
                }
                else
                {
                    // Any other kind is negated and used as the language id, so a kind of −500
                    // looks up text 500.
                    row["UnitName"] = STC_GLB.mgo_Dba.Get_Language(-iUnitKind);
                }

                string currMess = "";
                // This kind keeps its stored message without substitution.
                if (iErrKind == (int)ErrKind.LimitWeightLacked)
                {
                    currMess = row["Message"].ToString();
                }
                else if (iErrKind == (int)ErrKind.RefrigerantAmountAdd)
                {
                    // The weight unit comes from the first preferences row; int.Parse throws if
                    // that value is not an integer.
                    string pipLimit = unitCls.CnvertActWeight(STC_GLB.Cnvrt_Double(row["PPLimit"].ToString()))
                        + Utils.getUnitDescription((int)enm_PrefGroup.Weight, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
                    currMess = String.Format(row["Message"].ToString(), pipLimit);
                }
                else
                {
                    // Every other error kind is treated as a length limit in the preferred length
                    // unit, converted with the same call the pipe-length getters use.
                    string pipLimit = unitCls.CnvertActLemgth(STC_GLB.Cnvrt_Double(row["PPLimit"].ToString()), false)
                        + Utils.getUnitDescription((int)enm_PrefGroup.Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
                    //행의 필드에 데이타 적용.
                    currMess = String.Format(row["Message"].ToString(), pipLimit);
                }
                // Written back even when unchanged, so each row ends up with its final display
                // message.
                row["Message"] = currMess;

            }
        }
        #endregion

        public int Get_OutdoorNos(string ps_OutDR_Model)
        {
            // The same row count drives how many outdoor pipe rows MakePipeLengthInfo writes.
            return STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model).Rows.Count;
        }

        // 각 실내기램의 연결제어 적용취한 모델표시명을 구해서 실내기 Unit 에 Name 으로 정한다.
        public void Change_IndoorUnit_ModelName(IndoorPipeUnit[] p_IndrUnit)
        {
            // Display names depend on the Brand value in the first preferences row. Each unit is
            // redrawn right after its Text changes.
            int Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            for (int i = 0; i < p_IndrUnit.Length; i++)
            {
                p_IndrUnit[i].Text = STC_GLB.mgo_Dba.Get_IndoorModelName(p_IndrUnit[i].INDR_Model, Brand);
                p_IndrUnit[i].Redisplay();

            }
        }
        /// <summary>
        /// 배관 표시 직전에 ActPLength 처리를 한다.
        /// </summary>
        /// <param name="p_drawP"></param>
        public void set_drawP_ActPLength(DrawPiping p_drawP)
        {
            // A realActPLength of 0 falls back to ActPLength; any other value wins. Example:
            // ActPLength 50 and realActPLength 0 give 50, realActPLength 45 gives 45.
            if (STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString()) == 0)
                p_drawP.ActPLength = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());
            else
                p_drawP.ActPLength = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());


        }
        /// <summary>
        ///  배관길이정보 작성
        /// </summary>
        /// <param name="p_drawP"></param>
        /// <param name="p_dtViwIndr"></param>
        /// <param name="p_IndrUnit"></param>

        public void MakePipeLengthInfo(DrawPiping p_drawP, DataView p_dtViwIndr, IndoorPipeUnit[] p_IndrUnit)
        {
            // Rebuilds the outdoor pipe rows of g_Outdr_Index from p_drawP.OutdrPLength, and its
            // indoor pipe rows from each unit's PipeDLngth and PipeCLength, deleting the old rows
            // first. Snapshots of the old rows are taken before deletion. In metre mode they let a
            // stored _ft text be reused through the comparers. DX rows in Utils._dtIndrPipeDX are
            // cleared and rewritten only for qualifying units.
            UnitConversion cuF = new UnitConversion();
            var decimalCout = cuF.get_DecimalDigit(enm_Preference.enm_Length, 0);


            //1.Outdoor 배관길이 테이블에 핸재 정보를 clone 에 보존하고 기존정보를 삭제함. 
            DataRow[] rowReplici = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.OutdrPLength].Copy().Select("Outdr_Index = " + this.g_Outdr_Index.ToString());
            DataRow[] rows = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.OutdrPLength].Select("Outdr_Index = " + this.g_Outdr_Index.ToString());
            // Delete removes rows added since the last AcceptChanges at once; committed rows stay
            // in the table marked Deleted, and the new rows are added beside them.
            for (int ii = rows.Length - 1; ii >= 0; ii--)
            {
                rows[ii].Delete();
            }
            String tOutdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // One outdoor row per unit in the combination, with CnectOrder counting from 1.
            int i_Nos = STC_GLB.mgo_Dba.Get_OutdoorCombineName(tOutdr_Model).Rows.Count;

            {
                //2. 입력되어 있는 값을 가지고 Table 에 추가함.
                for (int ii = 0; ii < i_Nos; ii++)
                {
                    DataRow newR = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.OutdrPLength].NewRow();
                    newR["Outdr_Index"] = this.g_Outdr_Index;
                    newR["Series"] = Utils._Series;
                    newR["CnectOrder"] = ii + 1;

                    // Layout of vals: indexes 0..count−1 hold each unit's A length. With fewer
                    // than 4 units every B length is vals[3]. With 4 or more, unit 2 takes its B
                    // from vals[5] and every other unit from vals[4]. Example: 4 units → A from
                    // vals[0..3], B from vals[4], vals[5], vals[4], vals[4].
                    string[] vals = p_drawP.OutdrPLength;
                    if (i_Nos < 4)
                    {
                        // In feet mode the entered text goes straight into the _ft columns. In
                        // metre mode it is converted with m2ft and may then be replaced by old _ft
                        // text.
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == (int)enm_Length.FT)
                        {
                            newR["PlengthA_ft"] = vals[ii];
                            newR["PlengthB_ft"] = vals[3];

                        }
                        else
                        {
                            newR["PlengthA_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(vals[ii]));
                            newR["PlengthB_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(vals[3]));

                            string[] valf = OutdoorPipeDataRowComparer(newR, rowReplici);
                            // An empty string from the comparer means no reusable old value, so
                            // the m2ft result stays.
                            if (valf[0] != "")
                                newR["PlengthA_ft"] = valf[0];
                            if (valf[1] != "")
                                newR["PlengthB_ft"] = valf[1];


                        }
                        // The standard-unit columns are filled from the entered text in both unit
                        // modes.
                        newR["PlengthA"] = cuF.CnvertStdLemgth(vals[ii]);
                        newR["PlengthB"] = cuF.CnvertStdLemgth(vals[3]);
                    }
                    else
                    {
                        int iSkip = 4;
                        // Only the second unit (CnectOrder 2) reads its B length from index 5.
                        if (ii + 1 == 2)
                        {
                            iSkip = 5;
                        }
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == (int)enm_Length.FT)
                        {
                            newR["PlengthA_ft"] = vals[ii];
                            newR["PlengthB_ft"] = vals[iSkip];

                        }
                        else
                        {
                            newR["PlengthA_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(vals[ii]));
                            newR["PlengthB_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(vals[iSkip]));

                            string[] valf = OutdoorPipeDataRowComparer(newR, rowReplici);
                            if (valf[0] != "")
                                newR["PlengthA_ft"] = valf[0];
                            if (valf[1] != "")
                                newR["PlengthB_ft"] = valf[1];


                        }
                        newR["PlengthA"] = cuF.CnvertStdLemgth(vals[ii]);
                        newR["PlengthB"] = cuF.CnvertStdLemgth(vals[iSkip]);

                    }
                    Utils._dstOutdoor.Tables[(int)ENM_OUTDR.OutdrPLength].Rows.Add(newR);
                }
            }
            #region INDOOR
            //3. 실내기 배관길이정보업데이트
            //3.admn 기존의 정보는 모두 삭제.
            rows = Utils._dtIndrPipeDX.Select(string.Format("Outdr_Index = {0}", g_Outdr_Index));
            // Every DX row of this outdoor index is dropped; only qualifying units are added again
            // further down.
            foreach (DataRow row in rows)
                row.Delete();

            DataRow[] rowReplicGa = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.IndrPLength].Copy().Select("Outdr_Index = " + this.g_Outdr_Index.ToString());
            rows = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.IndrPLength].Select("Outdr_Index = " + this.g_Outdr_Index.ToString());
            for (int ii = rows.Length - 1; ii >= 0; ii--)
            {
                rows[ii].Delete();
            }
            // With no indoor view the method stops here: the outdoor rows are rebuilt and no
            // indoor rows remain for this index.
            if (p_dtViwIndr == null)
                return;

            DataAccess_Class dba = new DataAccess_Class();
            // p_IndrUnit is read by view position, so it needs at least p_dtViwIndr.Count entries
            // in the same order; CnectOrder is that position + 1.
            for (int ii = 0; ii < p_dtViwIndr.Count; ii++)
            {
                #region 관배경 정보.

                // Dan −1 holds the unit's PipeDLngth, and Dan 0..DanGrNo.Count−1 take
                // PipeCLength[jj], so PipeCLength needs at least DanGrNo.Count entries. Example:
                // DanGrNo.Count 2 → rows with Dan −1, 0 and 1.
                for (int jj = -1; jj < p_IndrUnit[ii].DanGrNo.Count; jj++)
                {
                    DataRow newR = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.IndrPLength].NewRow();
                    newR["Outdr_Index"] = this.g_Outdr_Index;
                    newR["Series"] = Utils._Series;
                    newR["CnectOrder"] = ii + 1;
                    newR["Dan"] = jj;
                    #region 관벙ㄱ
                    if (jj == -1)
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == (int)enm_Length.FT)
                        {
                            newR["Plength_ft"] = p_IndrUnit[ii].PipeDLngth;
                        }
                        else
                        {
                            newR["Plength_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(p_IndrUnit[ii].PipeDLngth));
                            string valf = IndoorPipeDataRowComparer(newR, rowReplicGa);
                            if (valf != "")
                                newR["Plength_ft"] = valf;
                        }
                        // Standard-unit length is always taken from the unit's text, whatever
                        // happened to the _ft column above.
                        newR["Plength"] = cuF.CnvertStdLemgth(p_IndrUnit[ii].PipeDLngth);
                    }
                    else
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == (int)enm_Length.FT)
                        {
                            newR["Plength_ft"] = p_IndrUnit[ii].PipeCLength[jj];
                        }
                        else
                        {
                            newR["Plength_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(p_IndrUnit[ii].PipeCLength[jj]));
                            string valf = IndoorPipeDataRowComparer(newR, rowReplicGa);
                            if (valf != "")
                                newR["Plength_ft"] = valf;
                        }
                        newR["Plength"] = cuF.CnvertStdLemgth(p_IndrUnit[ii].PipeCLength[jj]);
                    }
                    #endregion
                    Utils._dstOutdoor.Tables[(int)ENM_OUTDR.IndrPLength].Rows.Add(newR);
                }

                // DX rows are written only for PI-kind models that have exactly four DX lengths.
                // Their CnectOrder comes from the unit's own index + 1, not from the loop
                // position.
                if (dba.Get_DXKitKind(p_IndrUnit[ii].INDR_Model) == (int)enm_DX_Kind.PI && p_IndrUnit[ii].PipeDXLength.Count == 4)
                {
                    DataRow newR = Utils._dtIndrPipeDX.NewRow();
                    newR["Outdr_Index"] = this.g_Outdr_Index;
                    newR["Series"] = Utils._Series;
                    newR["CnectOrder"] = p_IndrUnit[ii].index + 1;
                    newR["Plength_1"] = cuF.CnvertStdLemgth(p_IndrUnit[ii].PipeDXLength[0]);
                    newR["Plength_2"] = cuF.CnvertStdLemgth(p_IndrUnit[ii].PipeDXLength[1]);
                    newR["Plength_3"] = cuF.CnvertStdLemgth(p_IndrUnit[ii].PipeDXLength[2]);
                    newR["Plength_4"] = cuF.CnvertStdLemgth(p_IndrUnit[ii].PipeDXLength[3]);

                    Utils._dtIndrPipeDX.Rows.Add(newR);
                }
                #endregion
            }
            #endregion
        }

        //  변경된 연결실내기수로 Indoor 배관길이 정보 수정.
        public void Modify_PipeCLength(DataView p_dtViwIndr, IndoorPipeUnit[] p_IndrUnit)
        {
            // Trims each unit's PipeCLength to at most CurrentDan + 1 entries, removing from the
            // end. Example: 5 entries with CurrentDan 2 → entries 4 and 3 removed, 3 left. Lists
            // already short enough are left alone.
            for (int ii = 0; ii < p_dtViwIndr.Count; ii++)
            {
                if (p_IndrUnit[ii].PipeCLength.Count > p_IndrUnit[ii].CurrentDan + 1)
                {
                    for (int jj = p_IndrUnit[ii].PipeCLength.Count; jj > p_IndrUnit[ii].CurrentDan + 1; jj--)
                    {
                        p_IndrUnit[ii].PipeCLength.RemoveAt(jj - 1);

                    }
                }
            }
        }
        /// <summary>
        ///  문자열로 수정하기 위해서 복사.
        /// </summary>
        public void MakePipeLengthInfo(int pi_LengthUnit, string[] ps_OutdrPPlength, DataView p_dtViwIndr, IndoorPipeUnit[] p_IndrUnit)
        {
            // Same delete-and-rebuild as the other overload, for lengths typed as text. Each entry
            // is compared with the old row's stored length expressed in the entry unit. If they
            // match, the old standard and _ft values are copied as they were; otherwise both are
            // recomputed from the text. This overload leaves the DX table alone.
            UnitConversion cuF = new UnitConversion();
            // Entry unit code is pi_LengthUnit − 1, or the stored Length preference when
            // pi_LengthUnit is 0. Example: 2 → "1".
            string lengthUnit = (pi_LengthUnit - 1).ToString();
            if (pi_LengthUnit == 0)
                lengthUnit = Utils._dtPrefernce.Rows[0]["Length"].ToString();

            var decimalCout = cuF.get_DecimalDigit(enm_Preference.enm_Length, 0);

            //원본의 Outdr 배관길이 값(우려되는 Meto값)
            DataRow[] rowReplici = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.OutdrPLength].Copy().Select("Outdr_Index = " + this.g_Outdr_Index.ToString());

            //1.Outdoor 배관길이 테이블에 핸재 정보를 clone 에 보존하고 기존정보를 삭제함. 
            DataRow[] rows = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.OutdrPLength].Select("Outdr_Index = " + this.g_Outdr_Index.ToString());
            for (int ii = rows.Length - 1; ii >= 0; ii--)
            {
                rows[ii].Delete();
            }
            String tOutdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            int i_Nos = STC_GLB.mgo_Dba.Get_OutdoorCombineName(tOutdr_Model).Rows.Count;

            {
                //2. 입력되어 있는 값을 가지고 Table 에 추가함.
                for (int ii = 0; ii < i_Nos; ii++)
                {
                    DataRow newR = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.OutdrPLength].NewRow();
                    newR["Outdr_Index"] = this.g_Outdr_Index;
                    newR["Series"] = Utils._Series;
                    newR["CnectOrder"] = ii + 1;

                    // Old row with the same CnectOrder from the snapshot, or null when this unit
                    // had no row before.
                    DataRow innerR = get_OuterRmRow(ii + 1, rowReplici);
                    if (STC_GLB.Cnvrt_int(0, lengthUnit) == (int)enm_Length.FT)
                    {
                        if (innerR != null)
                        {
                            // Feet mode compares text: the old standard length converted to feet
                            // text against the entry, so a formatting difference alone counts as a
                            // change.
                            if (cuF.CnvertStd2ftLemgth(STC_GLB.Cnvrt_Double(innerR["PlengthA"].ToString())) != ps_OutdrPPlength[ii])
                            {
                                newR["PlengthA_ft"] = ps_OutdrPPlength[ii];
                                newR["PlengthA"] = cuF.Cnvertft2StdLemgth(ps_OutdrPPlength[ii]);
                            }
                            else
                            {
                                newR["PlengthA_ft"] = innerR["PlengthA_ft"];
                                newR["PlengthA"] = innerR["PlengthA"];
                            }
                            // In this overload every unit's B length comes from index 3, whatever
                            // the unit count.
                            if (cuF.CnvertStd2ftLemgth(STC_GLB.Cnvrt_Double(innerR["PlengthB"].ToString())) != ps_OutdrPPlength[3])
                            {
                                newR["PlengthB_ft"] = ps_OutdrPPlength[3];
                                newR["PlengthB"] = cuF.Cnvertft2StdLemgth(ps_OutdrPPlength[3]);
                            }
                            else
                            {
                                newR["PlengthB_ft"] = innerR["PlengthB_ft"];
                                newR["PlengthB"] = innerR["PlengthB"];
                            }
                        }
                        else
                        {
                            // No old row: both columns are derived from the entered feet text.
                            newR["PlengthA_ft"] = ps_OutdrPPlength[ii];
                            newR["PlengthB_ft"] = ps_OutdrPPlength[3];

                            newR["PlengthA"] = cuF.Cnvertft2StdLemgth(ps_OutdrPPlength[ii]);
                            newR["PlengthB"] = cuF.Cnvertft2StdLemgth(ps_OutdrPPlength[3]);

                        }
                    }
                    else
                    {
                        if (innerR != null)
                        {
                            // Metre mode compares numbers after rounding the old value with
                            // CnvertStd2mRoundup. An entry equal to that rounded value keeps the
                            // old unrounded standard value and its _ft text.
                            string origL = cuF.CnvertStd2mRoundup(STC_GLB.Cnvrt_Double(innerR["PlengthA"].ToString()));
                            if (STC_GLB.Cnvrt_Double(origL) != STC_GLB.Cnvrt_Double(ps_OutdrPPlength[ii]))
                            {
                                newR["PlengthA"] = cuF.Cnvertm2StdLemgth(ps_OutdrPPlength[ii]);
                                newR["PlengthA_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(ps_OutdrPPlength[ii]));
                            }
                            else
                            {
                                newR["PlengthA_ft"] = innerR["PlengthA_ft"];
                                newR["PlengthA"] = innerR["PlengthA"];
                            }
                            origL = cuF.CnvertStd2mRoundup(STC_GLB.Cnvrt_Double(innerR["PlengthB"].ToString()));
                            if (STC_GLB.Cnvrt_Double(origL) != STC_GLB.Cnvrt_Double(ps_OutdrPPlength[3]))
                            {
                                newR["PlengthB"] = cuF.Cnvertm2StdLemgth(ps_OutdrPPlength[3]);
                                newR["PlengthB_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(ps_OutdrPPlength[3]));
                            }
                            else
                            {
                                newR["PlengthB_ft"] = innerR["PlengthB_ft"];
                                newR["PlengthB"] = innerR["PlengthB"];
                            }
                        }
                        else
                        {
                            // No old row: the standard value comes from the metre text and the _ft
                            // column from m2ft of the same text.
                            newR["PlengthA"] = cuF.Cnvertm2StdLemgth(ps_OutdrPPlength[ii]);
                            newR["PlengthB"] = cuF.Cnvertm2StdLemgth(ps_OutdrPPlength[3]);

                            newR["PlengthA_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(ps_OutdrPPlength[ii]));
                            newR["PlengthB_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(ps_OutdrPPlength[3]));
                        }
                    }
                    Utils._dstOutdoor.Tables[(int)ENM_OUTDR.OutdrPLength].Rows.Add(newR);
                }
            }
            #region INDOOR
            //3. 실내기 배관길이정보업데이트
            //3.admn 기존의 정보는 모두 삭제.
            DataRow[] rowReplicGa = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.IndrPLength].Copy().Select("Outdr_Index = " + this.g_Outdr_Index.ToString());
            rows = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.IndrPLength].Select("Outdr_Index = " + this.g_Outdr_Index.ToString());
            for (int ii = rows.Length - 1; ii >= 0; ii--)
            {
                rows[ii].Delete();
            }
            // As in the other overload, no view means the indoor rows are only deleted.
            if (p_dtViwIndr == null)
                return;

            for (int ii = 0; ii < p_dtViwIndr.Count; ii++)
            {
                #region 관배경 정보.

                // Same Dan −1 then 0..n layout as the other overload; get_innerRmRow matches old
                // rows on both CnectOrder and Dan.
                for (int jj = -1; jj < p_IndrUnit[ii].DanGrNo.Count; jj++)
                {
                    DataRow newR = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.IndrPLength].NewRow();
                    newR["Outdr_Index"] = this.g_Outdr_Index;
                    newR["Series"] = Utils._Series;
                    newR["CnectOrder"] = ii + 1;
                    newR["Dan"] = jj;
                    #region 관배경정
                    DataRow innerR = get_innerRmRow(ii + 1, jj, rowReplicGa);
                    if (jj == -1)
                    {
                        if (STC_GLB.Cnvrt_int(0, lengthUnit) == (int)enm_Length.FT)
                        {
                            if (innerR != null)
                            {
                                // Same feet-text comparison as the outdoor rows, applied to the
                                // unit's PipeDLngth.
                                if (cuF.CnvertStd2ftLemgth(STC_GLB.Cnvrt_Double(innerR["Plength"].ToString())) != p_IndrUnit[ii].PipeDLngth)
                                {
                                    newR["Plength_ft"] = p_IndrUnit[ii].PipeDLngth;
                                    newR["Plength"] = cuF.Cnvertft2StdLemgth(p_IndrUnit[ii].PipeDLngth);
                                }
                                else
                                {
                                    newR["Plength_ft"] = innerR["Plength_ft"];
                                    newR["Plength"] = innerR["Plength"];
                                }
                            }
                            else
                            {
                                newR["Plength_ft"] = p_IndrUnit[ii].PipeDLngth;
                                newR["Plength"] = cuF.Cnvertft2StdLemgth(p_IndrUnit[ii].PipeDLngth);
                            }
                        }
                        else
                        {
                            if (innerR != null)
                            {
                                // Same rounded metre comparison as the outdoor rows, so
                                // re-entering the displayed value keeps the stored precise length.
                                string origL = cuF.CnvertStd2mRoundup(STC_GLB.Cnvrt_Double(innerR["Plength"].ToString()));
                                if (STC_GLB.Cnvrt_Double(origL) != STC_GLB.Cnvrt_Double(p_IndrUnit[ii].PipeDLngth))
                                {
                                    newR["Plength_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(p_IndrUnit[ii].PipeDLngth));
                                    newR["Plength"] = cuF.Cnvertm2StdLemgth(p_IndrUnit[ii].PipeDLngth);
                                }
                                else
                                {
                                    newR["Plength_ft"] = innerR["Plength_ft"];
                                    newR["Plength"] = innerR["Plength"];
                                }
                            }
                            else
                            {
                                newR["Plength"] = cuF.Cnvertm2StdLemgth(p_IndrUnit[ii].PipeDLngth);
                                newR["Plength_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(p_IndrUnit[ii].PipeDLngth));
                            }
                        }
                    }
                    else
                    {
                        if (STC_GLB.Cnvrt_int(0, lengthUnit) == (int)enm_Length.FT)
                        {
                            if (innerR != null)
                            {
                                // Branch lengths follow the same keep-or-recompute rule, each
                                // against the old row with the same Dan.
                                if (cuF.CnvertStd2ftLemgth(STC_GLB.Cnvrt_Double(innerR["Plength"].ToString())) != p_IndrUnit[ii].PipeCLength[jj])
                                {
                                    newR["Plength_ft"] = p_IndrUnit[ii].PipeCLength[jj];
                                    newR["Plength"] = cuF.Cnvertft2StdLemgth(p_IndrUnit[ii].PipeCLength[jj]);
                                }
                                else
                                {
                                    newR["Plength_ft"] = innerR["Plength_ft"];
                                    newR["Plength"] = innerR["Plength"];
                                }
                            }
                            else
                            {
                                newR["Plength_ft"] = p_IndrUnit[ii].PipeCLength[jj];
                                newR["Plength"] = cuF.Cnvertft2StdLemgth(p_IndrUnit[ii].PipeCLength[jj]);
                            }
                        }
                        else
                        {
                            if (innerR != null)
                            {

                                string origL = cuF.CnvertStd2mRoundup(STC_GLB.Cnvrt_Double(innerR["Plength"].ToString()));
                                if (STC_GLB.Cnvrt_Double(origL) != STC_GLB.Cnvrt_Double(p_IndrUnit[ii].PipeCLength[jj]))
                                {
                                    newR["Plength_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(p_IndrUnit[ii].PipeCLength[jj]));
                                    newR["Plength"] = cuF.Cnvertm2StdLemgth(p_IndrUnit[ii].PipeCLength[jj]);
                                }
                                else
                                {
                                    newR["Plength_ft"] = innerR["Plength_ft"];
                                    newR["Plength"] = innerR["Plength"];
                                }

                            }
                            else
                            {
                                newR["Plength_ft"] = cuF.m2ft(STC_GLB.Cnvrt_Double(p_IndrUnit[ii].PipeCLength[jj]));
                                newR["Plength"] = cuF.Cnvertm2StdLemgth(p_IndrUnit[ii].PipeCLength[jj]);
                            }
                        }
                    }
                    #endregion
                    Utils._dstOutdoor.Tables[(int)ENM_OUTDR.IndrPLength].Rows.Add(newR);
                }

                #endregion
            }
            #endregion
        }

        private DataRow get_OuterRmRow(int pi_order, DataRow[] p_rmOutDtrow)
        {

            // Linear search by CnectOrder compared as text; returns the first match, or null when
            // none.
            DataRow retR = null;
            for (int i = 0; i < p_rmOutDtrow.Length; i++)
            {
                if (pi_order.ToString() == p_rmOutDtrow[i]["CnectOrder"].ToString())
                {
                    retR = p_rmOutDtrow[i];
                    break;
                }
            }
            return retR;
        }
        private DataRow get_innerRmRow(int pi_order, int pi_dan, DataRow[] p_rmInDtrow)
        {
            // Both CnectOrder and Dan must match as text, so Dan −1 finds the unit's PipeDLngth
            // row.
            DataRow retR = null;
            for (int i = 0; i < p_rmInDtrow.Length; i++)
            {
                if (p_rmInDtrow[i]["CnectOrder"].ToString() == pi_order.ToString() && p_rmInDtrow[i]["Dan"].ToString() == pi_dan.ToString())
                {
                    retR = p_rmInDtrow[i];
                    break;
                }
            }
            return retR;
        }
        /// <summary>
        /// 실외기 배치선길이 정보를 삭제된 것과 comparer 한다. 
        /// </summary>
        /// <param name="p_bsDtrow"></param>
        /// <param name="p_rmDtrow"> 삭제된 것</param>
        /// <returns> string[0] : A 의 ft , string[1] : B 의 ft</returns>
        private string[] OutdoorPipeDataRowComparer(DataRow p_bsDtrow, DataRow[] p_rmDtrow)
        {
            // Stops at the first old row with the same Outdr_Index, Series and CnectOrder. If its
            // PlengthA text equals the new row's, both old _ft texts are returned. For CnectOrder
            // 3 the B slot is then decided by PlengthB alone. Example, order 3: A differs and B
            // equal → {"", old B_ft}. Empty strings tell the caller to keep its converted value.
            string[] retS = { "", "" };
            for (int i = 0; i < p_rmDtrow.Length; i++)
            {
                if (p_bsDtrow["Outdr_Index"].ToString() == p_rmDtrow[i]["Outdr_Index"].ToString()
                    && p_bsDtrow["Series"].ToString() == p_rmDtrow[i]["Series"].ToString()
                    && p_bsDtrow["CnectOrder"].ToString() == p_rmDtrow[i]["CnectOrder"].ToString())
                {
                    if (p_bsDtrow["PlengthA"].ToString() == p_rmDtrow[i]["PlengthA"].ToString())
                    {
                        retS[0] = p_rmDtrow[i]["PlengthA_ft"].ToString();
                        retS[1] = p_rmDtrow[i]["PlengthB_ft"].ToString(); ;
                    }
                    if (p_bsDtrow["CnectOrder"].ToString() == "3")
                    {
                        // Clears any B value taken over through the A match, so order 3's B
                        // depends only on its own PlengthB.
                        retS[1] = "";
                        if (p_bsDtrow["PlengthB"].ToString() == p_rmDtrow[i]["PlengthB"].ToString())
                        {
                            retS[1] = p_rmDtrow[i]["PlengthB_ft"].ToString(); ;
                        }
                        break;
                    }
                    else
                        break;
                }

            }
            return retS;
        }

        /// <summary>
        /// 실내기 배치선길이 정보를 삭제된 것과 comparer 한다. 
        /// </summary>
        /// <param name="p_bsDtrow"></param>
        /// <param name="p_rmDtrow"> 삭제된 것</param>
        /// <returns> ft</returns>
        private string IndoorPipeDataRowComparer(DataRow p_bsDtrow, DataRow[] p_rmDtrow)
        {
            // Indoor counterpart, also matching Dan. It returns the old Plength_ft only when the
            // Plength texts are equal, else "", and stops at the first key match either way.
            string retS = "";
            for (int i = 0; i < p_rmDtrow.Length; i++)
            {
                if (p_bsDtrow["Outdr_Index"].ToString() == p_rmDtrow[i]["Outdr_Index"].ToString()
                    && p_bsDtrow["Series"].ToString() == p_rmDtrow[i]["Series"].ToString()
                    && p_bsDtrow["CnectOrder"].ToString() == p_rmDtrow[i]["CnectOrder"].ToString()
                    && p_bsDtrow["Dan"].ToString() == p_rmDtrow[i]["Dan"].ToString())
                {

                    if (p_bsDtrow["Plength"].ToString() == p_rmDtrow[i]["Plength"].ToString())
                    {
                        retS = p_rmDtrow[i]["Plength_ft"].ToString(); ;
                    }
                    break;
                }

            }
            return retS;
        }
        /// <summary>
        /// 실외기의 배관길이 정보 .
        /// </summary>
        /// <param name="p_dtViwOutdrPP"></param>
        /// <returns>String[0] || String[1] : A(Main), B(Sub) </returns>
        public String[] get_OutdoorPipeLength(DataView p_dtViwOutdrPP)
        {
            // Builds a six-slot display array: CnectOrder 1–3 fill slots 0–2 with A lengths, order
            // 3 also fills slot 3 with its B length, and slots 4 and 5 stay empty. Rows with an
            // order outside 1–3 are ignored.
            UnitConversion cuL = new UnitConversion();

            String[] result = { "", "", "", "", "", "" };
            for (int i = 0; i < p_dtViwOutdrPP.Count; i++)
            {
                int iOrder = STC_GLB.Cnvrt_int(0, p_dtViwOutdrPP[i]["CnectOrder"].ToString());
                if (iOrder > 0 && iOrder <= 3)
                {
                    // In metres the value is formatted from the standard column. Otherwise the
                    // stored _ft text is shown, falling back to converting the standard value when
                    // that text is empty.
                    if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == ((int)enm_Length.M).ToString())
                    {
                        result[iOrder - 1] = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthA"].ToString()), false);
                        if (iOrder == 3)
                            result[3] = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthB"].ToString()), false);
                    }
                    else
                    {
                        string pAft = p_dtViwOutdrPP[i]["PlengthA_ft"].ToString();
                        if (pAft == "")
                            pAft = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthA"].ToString()), false);
                        result[iOrder - 1] = pAft;
                        if (iOrder == 3)
                        {
                            pAft = p_dtViwOutdrPP[i]["PlengthB_ft"].ToString();
                            if (pAft == "")
                                pAft = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthB"].ToString()), false);
                            result[3] = pAft;
                        }
                    }
                }
            }
            return result;
        }

        public String[] get_OutdoorPipeLength_V2(DataView p_dtViwOutdrPP, string ps_OutDR_Model)
        {
            UnitConversion cuL = new UnitConversion();

            // Handles up to four units: orders 1–4 fill slots 0–3 with A. With fewer than four
            // rows, order 3's B goes to slot 3; with four or more, B of order 1 goes to slot 4 and
            // B of order 2 to slot 5. This matches the vals layout MakePipeLengthInfo reads. The
            // model's composition number then clears slots.
            String[] result = { "", "", "", "", "", "" };
            // The layout is chosen by the number of rows in the view, not by the model's unit
            // count.
            int iConnUnitCnt = p_dtViwOutdrPP.Count;
            for (int i = 0; i < p_dtViwOutdrPP.Count; i++)
            {
                int iOrder = STC_GLB.Cnvrt_int(0, p_dtViwOutdrPP[i]["CnectOrder"].ToString());
                if (iOrder > 0 && iOrder <= 4)
                {
                    if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == ((int)enm_Length.M).ToString())
                    {
                        result[iOrder - 1] = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthA"].ToString()), false);
                        if (iConnUnitCnt < 4)
                        {
                            if (iOrder == 3)
                                result[3] = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthB"].ToString()), false);
                        }
                        // 5마력 이상인 경우 주관 다음 B배관에 CNT 1 = 4, CNT 2 = 5
                        else
                        {
                            // Example with 4 rows: slots hold A1, A2, A3, A4, B1, B2.
                            if (iOrder == 1)
                                result[4] = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthB"].ToString()), false);
                            else if (iOrder == 2)
                                result[5] = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthB"].ToString()), false);
                        }
                    }
                    else
                    {
                        string pAft = p_dtViwOutdrPP[i]["PlengthA_ft"].ToString();
                        if (pAft == "")
                            pAft = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthA"].ToString()), false);
                        result[iOrder - 1] = pAft;
                        if (iConnUnitCnt < 4)
                        {
                            if (iOrder == 3)
                            {
                                pAft = p_dtViwOutdrPP[i]["PlengthB_ft"].ToString();
                                if (pAft == "")
                                    pAft = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthB"].ToString()), false);
                                result[3] = pAft;
                            }
                        }
                        // 5마력 이상인 경우 주관 다음 B배관에 CNT 1 = 4, CNT 2 = 5
                        else
                        {
                            if (iOrder == 1)
                            {
                                pAft = p_dtViwOutdrPP[i]["PlengthB_ft"].ToString();
                                if (pAft == "")
                                    pAft = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthB"].ToString()), false);
                                result[4] = pAft;
                            }
                            else if (iOrder == 2)
                            {
                                pAft = p_dtViwOutdrPP[i]["PlengthB_ft"].ToString();
                                if (pAft == "")
                                    pAft = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(p_dtViwOutdrPP[i]["PlengthB"].ToString()), false);
                                result[5] = pAft;
                            }
                        }
                    }
                }
            }
            // A 배관이 없는 경우 Null 값으로 배열 처리
            DataAccess_Class DBA = new DataAccess_Class();
            // Composition 1 sets slot 0 to the text "0" and empties the rest. Composition 2 keeps
            // slots 0–1 and empties 2–5. Any other value leaves the array as built.
            int cmpNo = DBA.Get_Outdoor_CompositionNumber(ps_OutDR_Model);
            switch (cmpNo)
            {
                // Single 인 경우
                case 1:
                    {
                        result[0] = "0"; // 01번째 A 는 MainA 이니 유지
                        for (int i = 1; i < result.Length; i++)
                        {
                            result[i] = ""; // 02 ~ 06 번째는 Null 처리
                        }
                        break;
                    }
                // Heat pump 인 경우
                case 2:
                    {
                        for (int i = 2; i < result.Length; i++)
                        {
                            result[i] = ""; // 03 ~ 06 번째는 Null 처리
                        }
                        break;
                    }
            }
            return result;
        }

        public string get_PipeDlength(int pi_Idx, DataView p_dtViwIndrPP)
        {
            // Returns the Dan −1 length for the given CnectOrder as display text, or "" when no
            // such row exists. Feet mode prefers the stored Plength_ft text and converts Plength
            // only when that text is empty.
            string result = "";
            DataTable dt = p_dtViwIndrPP.ToTable();
            if (dt != null)
            {
                UnitConversion cuL = new UnitConversion();
                DataRow[] row = dt.Select(String.Format("CnectOrder = {0} And Dan = -1 ", pi_Idx));
                if (row.Length > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == (int)enm_Length.FT)
                    {
                        result = row[0]["Plength_ft"].ToString();
                        if (result == "")
                            result = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(row[0]["Plength"].ToString()), false);
                    }
                    else
                        result = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(row[0]["Plength"].ToString()), false);
                }
            }
            return result;
        }
        /// <summary>
        /// 2020-01-08 Flare Damper 관련 단축배관고려시 DD 관길이를 계산하는 기준과 같게 처리하기위해 위 함수를 복사하여 추가
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <param name="p_dtViwIndrPP"></param>
        /// <returns></returns>
        public string get_PipeDDlength(int pi_Idx, DataView p_dtViwIndrPP)
        {
            string result = "";
            // Unlike get_PipeDlength, takes the row with the highest Dan for the order, which is
            // the Dan −1 row only when there are no branch rows. Example: Dan −1, 0 and 1 → the
            // Dan 1 row.
            DataTable dt = p_dtViwIndrPP.ToTable().Copy();
            if (dt != null)
            {
                UnitConversion cuL = new UnitConversion();
                DataRow[] row = dt.Select(String.Format("CnectOrder = {0} ", pi_Idx), " Dan Desc");
                if (row.Length > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == (int)enm_Length.FT)
                    {
                        result = row[0]["Plength_ft"].ToString();
                        if (result == "")
                            result = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(row[0]["Plength"].ToString()), false);
                    }
                    else
                        result = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(row[0]["Plength"].ToString()), false);
                }
            }
            return result;
        }
        public List<string> get_PipeClength(int pi_Order, DataView p_dtViwIndrPP)
        {
            List<string> result = new List<string>();
            DataTable dt = p_dtViwIndrPP.ToTable();
            if (dt != null)
            {
                UnitConversion cuL = new UnitConversion();
                // Branch lengths (Dan 0 and up) in ascending Dan order. An order with only a Dan
                // −1 row, or with no rows, gives an empty list.
                DataRow[] rowAll = dt.Select(String.Format("CnectOrder = {0} And Dan >= 0 ", pi_Order), "Dan ASC");
                /* 배관길이 업다운을 선택햇을때 발생하던 문제 해결
                 단수 정보 없이 데이터를 저장할시 발생하던 문제 해결
                 * 2021-03-25
                 * */
                if (rowAll.Length > 0)
                {
                    for (int i = 0; i < rowAll.Length; i++)
                    {
                        if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == ((int)enm_Length.M).ToString())
                            result.Add(cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(rowAll[i]["Plength"].ToString()), false));
                        else
                        {
                            string pAft = rowAll[i]["Plength_ft"].ToString();
                            if (pAft == "")
                                pAft = cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(rowAll[i]["Plength"].ToString()), false);
                            result.Add(pAft);
                        }
                    }
                }
            }
            return result;
        }
        public List<string> get_PipeDXLength(int pi_Outdr_Index, string ws_Series, int pi_CnectOrder)
        {
            List<string> result = new List<string>();
            // Reads the shared DX table directly and filters by the ws_Series argument after
            // passing it through Utils.StringAdd.
            DataTable dt = Utils._dtIndrPipeDX;
            if (dt != null)
            {
                UnitConversion cuL = new UnitConversion();
                DataRow[] row = dt.Select(String.Format("Outdr_Index = {0} And Series = {1} And CnectOrder = {2}", pi_Outdr_Index, Utils.StringAdd(ws_Series), pi_CnectOrder));
                // When the table exists, four entries are always returned: the converted lengths,
                // or four empty strings with no matching row.
                if (row.Length > 0)
                {
                    result.Add(cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(row[0]["Plength_1"].ToString()), false));
                    result.Add(cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(row[0]["Plength_2"].ToString()), false));
                    result.Add(cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(row[0]["Plength_3"].ToString()), false));
                    result.Add(cuL.CnvertActLemgth(STC_GLB.Cnvrt_Double(row[0]["Plength_4"].ToString()), false));

                }
                else
                {
                    result.Add(""); result.Add(""); result.Add(""); result.Add("");
                }
            }
            return result;
        }
        public List<string> get_PipeHeight_ML(int pi_Order, DataView p_dtViwIndrPP, out int pi_HiLow)
        {
            // Reads the Dan 0 row's Plength as a signed value. Negative sets pi_HiLow to 2 and
            // returns the magnitude, zero sets 1, positive leaves 0. Example: −3.5 → pi_HiLow 2
            // and text for 3.5. No row → empty list and pi_HiLow 0.
            pi_HiLow = 0;
            List<string> result = new List<string>();
            DataTable dt = p_dtViwIndrPP.ToTable();
            if (dt != null)
            {

                UnitConversion cuL = new UnitConversion();
                DataRow[] row = dt.Select(String.Format("CnectOrder = {0} And Dan = 0 ", pi_Order));
                if (row.Length > 0)
                {
                    double dPlength = STC_GLB.Cnvrt_Double(row[0]["Plength"].ToString());
                    if (dPlength < 0)
                    {
                        pi_HiLow = 2;
                        dPlength *= -1;
                    }
                    else if (dPlength == 0)
                        pi_HiLow = 1;

                    result.Add(cuL.CnvertActLemgth(dPlength, false));

                }
            }
            return result;
        }
        public _PipeDia make_pipeDiaInfo(int pi_sin, string p_INDR_Model, string ps_OutDR_Type, string ps_Outdr_Model, string ps_CombinationNo)
        {
            // Looks up pipe diameters by series, outdoor type, outdoor model, combination number
            // and the indoor model's code, using the first row. With no row the diameter fields
            // keep the default value and only SP_Model is set.
            DataAccessIF_Class dif = new DataAccessIF_Class();
            _PipeDia p_pipeDia = default(_PipeDia);

            int OutDR_Type = STC_GLB.Cnvrt_int(0, ps_OutDR_Type);
            int Outdr_Model = STC_GLB.Cnvrt_int(0, ps_Outdr_Model);
            int CombinationNo = STC_GLB.Cnvrt_int(0, ps_CombinationNo);
            double INDR_Model_CD = STC_GLB.mgo_Dba.Get_IndoorModelCD(p_INDR_Model);

            DataTable M_PipeSize_DML = dif.Get_M_PipeSize_DML(Utils._Series, OutDR_Type, Outdr_Model, CombinationNo, INDR_Model_CD);
            if (M_PipeSize_DML.Rows.Count > 0)
            {
                //2019-11-15 단위설정이 FT 로 되어있을경우 ft 값으로 출력되도록 수정
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == (int)enm_Length.FT)
                {
                    // The Piping preference, not the Length preference, picks the _ft columns
                    // here.
                    p_pipeDia.Dia_Liquid = M_PipeSize_DML.Rows[0]["PPDia_Liquid_ft"].ToString();
                    p_pipeDia.Dia_Gas = M_PipeSize_DML.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    // Metric values pass through Utils.ConvertLocalDecimalSeparator; the _ft
                    // columns are used as stored.
                    p_pipeDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(M_PipeSize_DML.Rows[0]["PPDia_Liquid"].ToString());
                    p_pipeDia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(M_PipeSize_DML.Rows[0]["PPDia_Gas"].ToString());
                }
            }
            p_pipeDia.SP_Model = pi_sin.ToString();

            return p_pipeDia;
        }

        //제품사양 List 에서 더블클릭했을때 배관길이단축시에 실외기의 냉매량도 변경하도록 한다.
        public bool ActualPipeLengthModified(int pi_Kind, DataRow pdtR_Outer)
        {
            // Re-runs the system calculation on copies of the outdoor row and its indoor rows,
            // with ActPLength replaced by realActPLength. pi_Kind picks OM_Calc, OM_FM, or the
            // table variant for anything else. The copies replace pdtR_Outer, the stored outdoor
            // row and the indoor rows only when the outdoor model and every indoor model come out
            // unchanged, and the return value says whether that happened. A realActPLength of 0
            // returns false before any work.
            bool bRefrigRetun = false;
            Outdoor_Capa_Class outdoor_capa = new Outdoor_Capa_Class();
            CommonModule cm = new CommonModule();

            if (pdtR_Outer == null)
                return bRefrigRetun;
            // real값에 ActPLength 과 동일한 값으로 만들어진후 재계산되므로 여기서 return 
            if (STC_GLB.Cnvrt_Double(pdtR_Outer["realActPLength"].ToString()) == 0)
                return bRefrigRetun;

            // NewRow gives a detached row with the outdoor table's schema, so the calculation can
            // change it without touching the stored row.
            DataRow drOuter = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.Outdoor].NewRow();
            drOuter.ItemArray = pdtR_Outer.ItemArray;
            drOuter["ActPLength"] = drOuter["realActPLength"];

            DataRow[] drInners = Utils._dstIndoor.Tables[(int)ENM_INDR.indoor].Select("Outdr_Index = " + drOuter["Outdr_Index"].ToString());

            if (drInners.Length > 0)
            {
                // Clone copies only the schema. The indoor rows are copied in one by one, in
                // drInners order, which the comparison and write-back below rely on.
                DataTable dtIndoors = Utils._dstIndoor.Tables[(int)ENM_INDR.indoor].Clone();
                dtIndoors.Rows.Clear();
                for (int i = 0; i < drInners.Length; i++)
                {
                    DataRow drInner = dtIndoors.NewRow();
                    drInner.ItemArray = drInners[i].ItemArray;
                    dtIndoors.Rows.Add(drInner);
                }

                if (pi_Kind == (int)enmOperateMode.OM_Calc)
                {
                    outdoor_capa.OutdoorSystemizedCalc(drOuter, ref dtIndoors);
                }
                else if (pi_Kind == (int)enmOperateMode.OM_FM) // FM 제품계산
                {
                    outdoor_capa.OutdoorSystemizedCalc_FM(drOuter, true, ref dtIndoors);
                }
                else
                {
                    outdoor_capa.OutdoorSystemizedCalc_Table(drOuter, ref dtIndoors);
                }
                if (pdtR_Outer["Outdr_Model"].ToString() == drOuter["Outdr_Model"].ToString())
                {
                    bRefrigRetun = true;
                    for (int i = 0; i < dtIndoors.Rows.Count; i++)
                    {
                        // Indoor rows are paired by position, so the calculation must keep their
                        // count and order.
                        if (dtIndoors.Rows[i]["INDR_Model"].ToString() != drInners[i]["INDR_Model"].ToString())
                        {
                            bRefrigRetun = false;
                            break;
                        }
                    }

                    if (bRefrigRetun)
                    {
                        pdtR_Outer.ItemArray = drOuter.ItemArray;
                        // The stored outdoor row is found by its (Outdr_Index, Series) key. When
                        // it is not found, only pdtR_Outer and the indoor rows are updated.
                        DataRow dr = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.Outdoor].Rows.Find(new object[] { pdtR_Outer["Outdr_Index"].ToString(), Utils._Series });
                        if (dr != null)
                        {
                            dr.ItemArray = pdtR_Outer.ItemArray;
                        }
                        for (int i = 0; i < drInners.Length; i++)
                        {
                            drInners[i].ItemArray = dtIndoors.Rows[i].ItemArray;
                        }
                    }
                }
                // Runs for every indoor row of this outdoor, whether or not the calculation result
                // was written back.
                foreach (DataRow drInner in drInners)
                {
                    DA.Treat_NoNieworkGroupIndoor(drInner);
                }
            }
            return bRefrigRetun;
        }
        // 2015/08/28 항상표시
        public int ActualPipeLengthModified_Unit(int pi_Kind, ref DataRow pdtR_Outer)
        {
            // Returns −1 for a null row, 0 when realActPLength is 0, and −1 when there are no
            // indoor rows or the calculated Outdr_Status is not 0. An accepted result returns 1 if
            // the outdoor model or any indoor model changed, else 0. Unlike
            // ActualPipeLengthModified, accepted results are written back even when models
            // changed.
            int iModelChange = -1; // 실외기 모델이 바껴지면 처리 int 값으로 리턴한다.
            Outdoor_Capa_Class outdoor_capa = new Outdoor_Capa_Class();
            CommonModule cm = new CommonModule();

            if (pdtR_Outer == null)
                return iModelChange;
            // 2021-12 ActPLength 가 설정이되어 있다면 실외기 용량으로 환산하지 않는다.
            if (STC_GLB.Cnvrt_Double(pdtR_Outer["realActPLength"].ToString()) == 0)
                return 0;

            DataRow drOuter = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.Outdoor].NewRow();
            drOuter.ItemArray = pdtR_Outer.ItemArray;
            drOuter["ActPLength"] = drOuter["realActPLength"];

            DataRow[] drInners = Utils._dstIndoor.Tables[(int)ENM_INDR.indoor].Select("Outdr_Index = " + drOuter["Outdr_Index"].ToString());

            if (drInners.Length > 0)
            {
                DataTable dtIndoors = Utils._dstIndoor.Tables[(int)ENM_INDR.indoor].Clone();
                dtIndoors.Rows.Clear();
                for (int i = 0; i < drInners.Length; i++)
                {
                    DataRow drInner = dtIndoors.NewRow();
                    drInner.ItemArray = drInners[i].ItemArray;
                    dtIndoors.Rows.Add(drInner);
                }

                if (pi_Kind == (int)enmOperateMode.OM_Calc)
                {
                    outdoor_capa.OutdoorSystemizedCalc(drOuter, ref dtIndoors);
                }
                else if (pi_Kind == (int)enmOperateMode.OM_FM) // FM 제품계산
                {
                    outdoor_capa.OutdoorSystemizedCalc_FM(drOuter, true, ref dtIndoors);
                }
                else
                {
                    outdoor_capa.OutdoorSystemizedCalc_Table(drOuter, ref dtIndoors);
                }
                // Only status 0 from the calculation is accepted; any other status leaves every
                // row untouched and returns −1.
                if (STC_GLB.Cnvrt_int(0, drOuter["Outdr_Status"].ToString()) == 0)
                {
                    iModelChange = 0;
                    if (pdtR_Outer["Outdr_Model"].ToString() != drOuter["Outdr_Model"].ToString()) //모델명이 바껴지는 경우
                        iModelChange = 1;
                    for (int i = 0; i < dtIndoors.Rows.Count; i++)
                    {
                        if (dtIndoors.Rows[i]["INDR_Model"].ToString() != drInners[i]["INDR_Model"].ToString())
                        {
                            iModelChange = 1;
                            break;
                        }
                    }

                    {
                        // This write-back runs for both 0 and 1, so a changed model is stored as
                        // well and the caller learns of it from the return value.
                        pdtR_Outer.ItemArray = drOuter.ItemArray;
                        DataRow dr = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.Outdoor].Rows.Find(new object[] { pdtR_Outer["Outdr_Index"].ToString(), Utils._Series });
                        if (dr != null)
                        {
                            dr.ItemArray = pdtR_Outer.ItemArray;
                        }
                        for (int i = 0; i < drInners.Length; i++)
                        {
                            drInners[i].ItemArray = dtIndoors.Rows[i].ItemArray;
                        }
                    }
                }
            }
            return iModelChange;
        }

        //실외기 용량을 계산하고 용량이 변경된 것은 반영하도록 한다.
        public int CalcurateOutdoorCapa_noPPLength(ref DataRow pdtR_Outer)
        {
            // Same flow as ActualPipeLengthModified_Unit, but it always uses
            // OutdoorSystemizedCalc, keeps the row's own ActPLength and has no realActPLength
            // check. It returns −1 for a null row, no indoor rows or a non-zero status, 0 when
            // accepted without model change, and 1 when accepted with a changed model.
            int iModelChange = -1; // 실외기 모델이 바껴지면 처리 int 값으로 리턴한다.
            Outdoor_Capa_Class outdoor_capa = new Outdoor_Capa_Class();
            CommonModule cm = new CommonModule();

            if (pdtR_Outer == null)
                return iModelChange;

            DataRow drOuter = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.Outdoor].NewRow();
            // ItemArray assignment copies the values into the detached row, so the calculation
            // cannot alter pdtR_Outer until the write-back.
            drOuter.ItemArray = pdtR_Outer.ItemArray;

            DataRow[] drInners = Utils._dstIndoor.Tables[(int)ENM_INDR.indoor].Select("Outdr_Index = " + drOuter["Outdr_Index"].ToString());

            if (drInners.Length > 0)
            {
                DataTable dtIndoors = Utils._dstIndoor.Tables[(int)ENM_INDR.indoor].Clone();
                dtIndoors.Rows.Clear();
                for (int i = 0; i < drInners.Length; i++)
                {
                    DataRow drInner = dtIndoors.NewRow();
                    drInner.ItemArray = drInners[i].ItemArray;
                    dtIndoors.Rows.Add(drInner);
                }
                outdoor_capa.OutdoorSystemizedCalc(drOuter, ref dtIndoors);
                // Status 0 gates the write-back exactly as in ActualPipeLengthModified_Unit.
                if (STC_GLB.Cnvrt_int(0, drOuter["Outdr_Status"].ToString()) == 0)
                {
                    iModelChange = 0;
                    if (pdtR_Outer["Outdr_Model"].ToString() != drOuter["Outdr_Model"].ToString()) //모델명이 바껴지는 경우
                        iModelChange = 1;
                    for (int i = 0; i < dtIndoors.Rows.Count; i++)
                    {
                        if (dtIndoors.Rows[i]["INDR_Model"].ToString() != drInners[i]["INDR_Model"].ToString())
                        {
                            iModelChange = 1;
                            break;
                        }
                    }

                    {
                        // Changed models are stored too. The return value of 1 tells the caller
                        // that the outdoor or an indoor model was replaced.
                        pdtR_Outer.ItemArray = drOuter.ItemArray;
                        DataRow dr = Utils._dstOutdoor.Tables[(int)ENM_OUTDR.Outdoor].Rows.Find(new object[] { pdtR_Outer["Outdr_Index"].ToString(), Utils._Series });
                        if (dr != null)
                        {
                            dr.ItemArray = pdtR_Outer.ItemArray;
                        }
                        for (int i = 0; i < drInners.Length; i++)
                        {
                            drInners[i].ItemArray = dtIndoors.Rows[i].ItemArray;
                        }
                    }
                }
            }
            return iModelChange;
        }
    }

}
