/*
 * Provides shared helpers for the partial CommonModule. They set control captions and grid headers
 * from the language table, build unit suffixes from the preference row, set button images, round
 * prices, list files, keep preferences and user defaults up to date, and check dry-bulb
 * temperature, wet-bulb temperature and relative humidity against each other. Most methods read
 * through ClsSTC_GLB.STC_GLB.mgo_Dba and the static tables in Utils. Some change
 * Utils._dtPrefernce or Utils._dtUserDefault in place and then save them with Utils.WriteConfig or
 * Utils.WriteUserDefault. The four humidity checks share one pattern: derive a value, compare it
 * with a digit-table range, and on failure build a message giving the allowed range of another
 * quantity, clamped by a second range and rounded inward. The unit and preference helpers read
 * Rows[0] of the preference table directly, so that table must already hold a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Inst_Const.Properties;

namespace Inst_Const.Modure
{
    public partial class CommonModule
    {
        /// <summary>
        /// Reports whether pdt_RealIndrs already holds a row whose INDR_Index equals pi_INDR_Index.
        /// Any number of matches, one or more, gives true. The filter is built from an int, so no
        /// quoting is needed.
        /// </summary>
        private bool AlreadySupply(int pi_INDR_Index, DataTable pdt_RealIndrs)
        {

            bool lb_ok = false;

            string ls_filter = string.Format("INDR_Index = {0}", pi_INDR_Index);
            DataRow[] ldatRow = pdt_RealIndrs.Select(ls_filter);

            // DataTable.Select returns an empty array when nothing matches, so the length test
            // decides the result and the null test only adds a guard.
            if ((ldatRow != null)&& (ldatRow.Length > 0))
            {
                lb_ok = true;
            }

            return lb_ok;
        }

        /// <summary>
        /// Fills each slot of wi_NzExtention with the largest NzExtention among the rows of
        /// pdt_AssignedRb4 whose NozzleNbr equals that slot's index. The array's length sets which
        /// nozzle numbers are looked up, so rows with a NozzleNbr at or beyond that length are
        /// ignored.
        /// </summary>
        private void Get_NzExtention(ref int[] wi_NzExtention,DataTable pdt_AssignedRb4)
        {

            for (int wloop = 0; wloop < wi_NzExtention.Length; wloop++)
            {

                // A fresh view is built for each nozzle number so that each pass applies only its
                // own filter and sort to the table.
                DataView wV_extention = new DataView(pdt_AssignedRb4);
                wV_extention.RowFilter = string.Format("NozzleNbr = {0}", wloop);
                // Sorting in descending order puts the largest extension first, so reading row 0
                // gives the maximum. For example, extensions 2, 5 and 3 on nozzle 1 set slot 1 to
                // 5.
                wV_extention.Sort = "NzExtention Desc";

                // A slot with no matching rows keeps the value the caller put in it, so callers
                // should set the defaults before calling.
                if (wV_extention.Count > 0)
                {
                    wi_NzExtention[wloop] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wV_extention[0]["NzExtention"].ToString());
                }
            }

        }

        /// <summary>
        /// Sets the Text of every control returned by Utils.GetAllControls from the language table,
        /// keyed by display number, control kind, group number and the number embedded in the
        /// control's name. When pb_text is set, it also sets the form title.
        /// </summary>
        public void disp_Controls_Caption_Common(Form p_form, int pi_DispNo,int pi_GroupNO,bool pb_text)
        {
            string li_itmIndx;
            int li_itmID;
            int li_ctrlKind;

            foreach (Control ctrl_wk in Utils.GetAllControls(p_form))
            {
                // The control kind is the position of the control's type name in enm_Control plus
                // one. Enum.Parse throws if the type name is not a member of enm_Control, so any
                // control type that can appear on a form must be listed there.
                li_ctrlKind = (int)Enum.Parse(typeof(enm_Control), ctrl_wk.GetType().Name) +1;

                // Kinds 50 and above, and kind 2, are never given a caption by this method.
                if ((li_ctrlKind >= 50)||(li_ctrlKind == 2))
                {
                    continue;
                }

                // Only the digits in the control name pick the caption, so a control named with
                // item number 12 gets language entry 12 for its kind.
                li_itmIndx = Utils.getNumeric(ctrl_wk.Name);

                li_itmID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, li_itmIndx);

                // A name with no number, or a number of zero, is skipped, and the control keeps
                // its designer text.
                if (li_itmID > 0)
                {
                    string Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, li_ctrlKind, pi_GroupNO, li_itmID);

                    ctrl_wk.Text = Message;
                }

            }

            if (pb_text)
            {
                // The form title uses control kind 0 and item 1 within the same display and group.
                p_form.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, 0, pi_GroupNO, 1);
            }
        }

        /// <summary>
        /// Sets DataGridViewEx column headers from the rows of the grid-layout table for the given
        /// display and group, adding a unit line under each title when the row names a unit.
        /// </summary>
        public void set_dtg_Indr_Header(CustomTool.DataGridViewEx p_dgvEx, int pi_DisplayNo,int pi_GrNo)
        {

            DataTable dt_result = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo, 2, pi_GrNo);

            if (dt_result != null)
            {
                // Each row carries a one-based column position in xIndex, a message and up to two
                // unit codes, so one row configures one column.
                for (int i = 0; i < dt_result.Rows.Count; i++)
                {
                    //コラムインデックス取得
                    int li_xIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_result.Rows[i]["xIndex"].ToString()) - 1;

                    

                    // A zero or missing xIndex becomes -1 here and the row is skipped. A value
                    // past the grid's column count would make the Columns indexer throw.
                    if (li_xIndex >= 0)
                    {
                        int li_unit1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_result.Rows[i]["UnitNo1"].ToString());
                        int li_unit2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_result.Rows[i]["UnitNo2"].ToString());

                        string ls_Unit = makeDGVUnit(li_unit1,li_unit2);

                        //ヘッダータイトル
                        string ctrl_wk = dt_result.Rows[i]["Message"].ToString();

                        if (ls_Unit != "")
                        {
                            // The unit goes on a second header line, for example a title followed
                            // by a newline and "(kW)".
                            ctrl_wk += "\n" + ls_Unit;   
                        }

                        p_dgvEx.Columns[li_xIndex].HeaderText = ctrl_wk;
                    }
                }
            }

        }

        /// <summary>
        /// Builds the unit text shown under a grid header from two unit codes. wi_Unit1 chooses the
        /// quantity and the preference column that holds the user's chosen unit. wi_Unit2 adds a
        /// second unit for some quantities. The result is wrapped in parentheses, or is empty when
        /// wi_Unit1 is zero or negative, or when it is a code not handled below.
        /// </summary>
        public string makeDGVUnit(int wi_Unit1,int wi_Unit2)
        {
            // Reads the first preference row directly. The method throws if Utils._dtPrefernce has
            // no rows.
            DataRow rw_Pref = Utils._dtPrefernce.Rows[0];

            string ls_Unit = "";

            if (wi_Unit1 > 0)
            {
                switch (wi_Unit1)
                {
                    //温度
                    case 3:

                        int li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["Temperature"].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);

                        // With wi_Unit2 of 8, the humidity unit from IndoorCondition is joined to
                        // the temperature unit. How they are joined depends on whether that unit
                        // text contains a percent sign.
                        if (wi_Unit2 == 8)
                        {
                            int li_HUnit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["IndoorCondition"].ToString());

                            string ls_wk = Utils.Get_stringUnit(wi_Unit2, li_HUnit, 2);

                            if (Utils.fetch_Char(ls_wk, '%'))
                            {
                                // With a percent sign, setting 0 gives "(T/%)", setting 2 gives
                                // "(WBTT/%)", and any other setting leaves just "(T)", where T is
                                // the temperature unit text.
                                if (li_HUnit == 0)
                                {
                                    ls_Unit += "/" + "%";
                                }
                                else if (li_HUnit == 2)
                                {
                                    ls_Unit = "WBT"+ ls_Unit + "/" + "%";
                                }
                            }
                            else
                            {
                                // Without a percent sign, the pieces are joined so that the final
                                // wrap yields two bracketed groups, for example "(T) (H)".
                                ls_Unit += ") (" + ls_wk;
                            }
                        }
                        else if (wi_Unit2 == 17)
                        {
                            string ls_wk = Utils.Get_stringUnit(wi_Unit2, 0, 0);

                            ls_Unit += "/" + ls_wk;

                        }

                        ls_Unit = "(" + ls_Unit + ")";

                        break;

                    //能力
                    case 6:

                        li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["Capacity"].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);
                        ls_Unit = "(" + ls_Unit + ")";
                        break;

                    //風量
                    case 4:

                        int li_Unit1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref[Utils._strPref[4]].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit1, 0);

                        // For this quantity, a positive wi_Unit2 also indexes Utils._strPref to
                        // find its preference column, and the result is two bracketed groups such
                        // as "(A) (B)".
                        if (wi_Unit2 > 0)
                        {
                            li_Unit1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref[Utils._strPref[wi_Unit2]].ToString());
                            string ls_wk = Utils.Get_stringUnit(wi_Unit2, li_Unit1, 0);

                            ls_Unit = "(" + ls_Unit + ") (" + ls_wk + ")";
                        }
                        else
                        {
                            ls_Unit = "(" + ls_Unit + ")";
                        }

                        break;
                    //熱交容量

                    case 19:

                        li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["Hexc_Volume"].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);
                        ls_Unit = "(" + ls_Unit + ")";

                        break;

                    //寸法
                    case 7:

                        li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["Dimension"].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);
                        ls_Unit = "(" + ls_Unit + ")";

                        break;
                    //配管
                    case 9:

                        li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["Piping"].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);
                        ls_Unit = "(" + ls_Unit + ")";

                        break;

                    //圧力
                    case 12:

                        li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["Press"].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);
                        ls_Unit = "(" + ls_Unit + ")";

                        break;

                    //面積
                    case 13:

                        // This quantity uses the fixed setting 13 rather than a value from the
                        // preference row.
                        li_Unit = 13;
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);
                        ls_Unit = "(" + ls_Unit + ")";

                        break;


                    //重量
                    case 10:

                        li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["Weight"].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);
                        ls_Unit = "(" + ls_Unit + ")";

                        break;

                    case 5:
                        li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_Pref["Length"].ToString());
                        ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_Unit, 0);
                        ls_Unit = "(" + ls_Unit + ")";
                        break;


                }
            }

            // Unknown wi_Unit1 codes fall through the switch and return the empty string, which
            // set_dtg_Indr_Header treats as meaning no unit line.
            return ls_Unit;

        }

        //ボタンイメージ
        public void button_Image(Button p_btn, int pi_kind)
        {
            // Kinds 1 and 2 set the foreground Image and resize the button to that image. Kinds 3
            // to 11 set a stretched background image and keep the button size. Any other kind
            // leaves the button unchanged.
            switch(pi_kind)
            {

                case 1:
                    p_btn.Image = Resources.ResourceGif.btn_ok;
                    p_btn.Size = Resources.ResourceGif.btn_ok.Size;
                    break;

                case 2:
                    p_btn.Image = Resources.ResourceGif.btn_cancel;
                    p_btn.Size = Resources.ResourceGif.btn_cancel.Size;
                    break;

                //メニューボタン
                case 3:
                    p_btn.BackgroundImage = Resources.ResourceGif.Mbtn_menu;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                //ボタンベース
                case 4:
                    p_btn.BackgroundImage = Resources.ResourceGif.ButtonBase;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;

                case 5:
                    p_btn.BackgroundImage = Resources.ResourceGif.btn_add;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                    
                case 6:
                    p_btn.BackgroundImage = Resources.ResourceGif.btn_cancel;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;

                case 7:
                    p_btn.BackgroundImage = Resources.ResourceGif.btn_wir_rc_on;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case 8:
                    p_btn.BackgroundImage = Resources.ResourceGif.Mbtn_on;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case 9:
                    p_btn.BackgroundImage = Resources.ResourceGif.Mbtn_off;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case 10:
                    p_btn.BackgroundImage = Resources.ResourceGif.btn_ok;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case 11:
                    p_btn.BackgroundImage = Resources.ResourceGif.btn_cancel;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;

            }
        }

        //通貨記号
        public string get_CurrencySymbol(int pi_LCID)
        {

            string ls_CurrecySymbol = "";
            foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes
            .SpecificCultures))

            {
                if (pi_LCID == ci.LCID)
                {
                    ls_CurrecySymbol = ci.NumberFormat.CurrencySymbol;
                    break;
                }
            }


            return ls_CurrecySymbol;
        }

        /// <summary>
        /// Computes the line amount as unit price times quantity, less the percentage discount,
        /// less a fixed discount. It then rounds with the mode and number of decimal places stored
        /// in the basic row's Rounding and Decimal_PointNumber columns.
        /// </summary>
        public double Calc_UnitPrice(DataRow pdtR_Basic,string ps_Unit_Price,string Discount_Rate,string Discount_amount,string qty)
        {
            int li_Round = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Basic["Rounding"].ToString());
            int li_PointDgt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Basic["Decimal_PointNumber"].ToString());

            double ld_UntPrc = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Unit_Price);
            double ld_Dscnt_Rt = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Discount_Rate);
            double ld_Dscnt_Amnt = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Discount_amount);

            double ld_qty = ClsSTC_GLB.STC_GLB.Cnvrt_Double(qty);


            // For example, unit price 1000, quantity 3, rate 10 and amount 50 give 1000 × 3 × 0.9
            // − 50 = 2650. The percentage is applied before the fixed amount is subtracted, so the
            // result can be negative when the fixed amount is large.
            double ld_Rslt = ld_UntPrc * ld_qty * (1 - (ld_Dscnt_Rt / 100)) - ld_Dscnt_Amnt;

            // Rounding 1 goes to Utils.ToRoundDown and rounding 2 goes to Utils.ToRoundUp. Every
            // other value, including 0, goes to Utils.RoundNumber.
            if (li_Round == 1)
            {
                ld_Rslt = Utils.ToRoundDown(ld_Rslt, li_PointDgt);
            }
            else if (li_Round == 2)
            {
                ld_Rslt = Utils.ToRoundUp(ld_Rslt, li_PointDgt);
            }
            else
            {
                ld_Rslt = Utils.RoundNumber(ld_Rslt, li_PointDgt);
            }

            return ld_Rslt;
        }

        //小型室内機かどうかの判定
        public bool Is_SmallIndoor(string ps_INDR_Model,out double pd_INDR_ModelCD)
        {
            // The out value is zero whenever the method returns false, including when no spec row
            // exists.
            pd_INDR_ModelCD = 0;

            bool lb_ok = false;

            int li_indrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model);

            DataTable dt_result = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(li_indrType);

            if (dt_result.Rows.Count > 0)
            {
                if (dt_result.Rows[0]["BF_Para"] == DBNull.Value)
                {
                    lb_ok = true;
                    pd_INDR_ModelCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_result.Rows[0]["INDR_ModelCD"].ToString());
                }
            }

            return lb_ok;
        }


        /// <summary>
        /// Recursively appends every file under p_Directory to the caller's list. A directory's own
        /// files come before those of its subdirectories. Existing list entries are kept, and a
        /// missing directory adds nothing.
        /// </summary>
        public void Get_AllFileName(string p_Directory, ref List<String> plst_Fname)
        {

            if (Directory.Exists(p_Directory))
            {

                string[] files = Directory.GetFiles(p_Directory);

                foreach(string file in files)
                {
                    plst_Fname.Add(file);
                }


                string[] subDir = Directory.GetDirectories(p_Directory);
                foreach (string dirs in subDir)
                {
                    // The same list is passed down, so all levels add to one result.
                    Get_AllFileName(dirs, ref plst_Fname);

                }
            }
        }

        /// <summary>
        /// Returns only the files directly in p_Directory, in a new list. The list is empty when
        /// the directory does not exist.
        /// </summary>
        public List<String> Get_AllFiles_Excpt_SubDir(string p_Directory)
        {
            List<String> lst_Fname = new List<string>();

            if (Directory.Exists(p_Directory))
            {

                string[] files = Directory.GetFiles(p_Directory);

                foreach (string file in files)
                {
                    lst_Fname.Add(file);
                }

            }

            return lst_Fname;
        }

        //スーパーバイザーかどうか
        public bool IsSuperviser()
        {
            bool lb_Ok = false;

            // Supervisor mode depends only on a file named superviser.txt sitting next to the
            // executable. Its contents are never read.
            string ls_fPath = Utils.PathCombine(new string[]{ Application.StartupPath, "superviser.txt" });

            //スーパーバイザーファイルが存在する場合、スーパーバイザーとする
            if (File.Exists(ls_fPath))
            {
                lb_Ok = true;
            }
            return lb_Ok;
        }

        /// <summary>
        /// Copies the four display flags and the power-line wiring setting from the first
        /// user-default row into the given project row. When no user-default row exists, all five
        /// are set to 0 instead.
        /// </summary>
        public void Update_D_Project_PwLine(ref DataRow p_deRow)
        {
            if (Utils._dtUserDefault.Rows.Count > 0 )
            {
                p_deRow["dsp_Cable"] = Utils._dtUserDefault.Rows[0]["dsp_Cable"];
                p_deRow["dsp_MCA"] = Utils._dtUserDefault.Rows[0]["dsp_MCA"];
                p_deRow["dsp_Breaker"] = Utils._dtUserDefault.Rows[0]["dsp_Breaker"];
                p_deRow["dsp_Voltage"] = Utils._dtUserDefault.Rows[0]["dsp_Voltage"];

                p_deRow["WiringPline"] = Utils._dtUserDefault.Rows[0]["WiringPline"];
            }
            else
            {
                p_deRow["dsp_Cable"] = 0;
                p_deRow["dsp_MCA"] = 0;
                p_deRow["dsp_Breaker"] = 0;
                p_deRow["dsp_Voltage"] = 0;
                p_deRow["WiringPline"] = 0;
            }


        }

        /// <summary>
        /// 空プロジェクトの場合のUserDefaultの接続照合情報を作成
        /// </summary>
        public void make_VacantProject_PowerData()
        {
            // Builds the power-line and total-power data from the user defaults and inserts each
            // with 1 as the first argument. Power-line rows are inserted before the totals.
            DataTable dt_PwLine = Copy_Userdefault_PowerLine();

            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PowerLineInfo(1, dt_PwLine);

            DataTable dt_TPwLine = Copy_Userdefault_TtlPower();

            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(1, dt_TPwLine);


        }

        /// <summary>
        /// ユーザーデフォルトの電圧値の更新
        /// </summary>
        public void Change_UserDefault_Voltage(int pi_Voltage)
        {

            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBConfig(4)[0] == "1")
            {

                // The voltage is written and saved only when it differs from the stored value, so
                // repeat calls with the same voltage do not rewrite the user-default file.
                if (( ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["voltage"].ToString()) != pi_Voltage ) )
                {
                    Utils._dtUserDefault.Rows[0]["voltage"] = pi_Voltage;
                    Utils.WriteUserDefault();
                }
            }

        }

        /// <summary>
        /// 手動呼び出し時の引数リストを作成(packager専用)
        /// </summary>
        public List<_ArgumentInfo> Meka_ArgumentList()
        {
            List<_ArgumentInfo> lst_return = new List<_ArgumentInfo>();

            _ArgumentInfo ArgInfo = new _ArgumentInfo();
            ArgInfo.ArgNo = 0;
            ArgInfo.Argument = Utils._argFolder;
            lst_return.Add(ArgInfo);

            //シリーズ名
            _ArgumentInfo Arg1 = new _ArgumentInfo();
            Arg1.ArgNo = 1;
            Arg1.Argument = Utils._Series;
            lst_return.Add(Arg1);

            return lst_return;
        }

        /// <summary>
        /// 空気方向は気流分布を参照
        /// </summary>
        /// <param name="pi_airFlow"></param>
        /// <param name="pi_INDR_Type"></param>
        /// <returns></returns>
        public bool AirFlow_Control(int pi_airFlow, int pi_INDR_Type)
        {
            bool lb_OK = false;

            if (pi_airFlow == 1)
            {
                lb_OK = false;
            }
            else if (ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(pi_INDR_Type, Utils._Series) == false)
            {
                lb_OK = false;
            }
            else
            {
                lb_OK = true;
            }

            return lb_OK;

        }

        /// <summary>
        /// プリファレンス設定の圧力の値をKpaに設定しなおす(ローリングにより)
        /// </summary>
        public void reset_Prefarence_Std()
        {
            //標準のプリファレンスを取得
            DataTable dt_PrfMaster = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Preference();

            // The values are compared as strings, and the config is written only when they differ,
            // so an unchanged preference causes no file write.
            if (Utils._dtPrefernce.Rows[0]["Press"].ToString() != dt_PrfMaster.Rows[0]["Press"].ToString())
            {
                Utils._dtPrefernce.Rows[0]["Press"] = dt_PrfMaster.Rows[0]["Press"];
                Utils.WriteConfig();
            }
        }

        /// <summary>
        /// 室外機新タイプの有無を確認
        /// </summary>
        /// <returns></returns>
        public int Is_IndrType_OAUDx_Available()
        {

            int wi_chk = 0;

            //∨1aシリーズの場合、新たなに追加された室外機新タイプ（∨1aのみ）
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30000).Rows.Count > 0)
            {
                wi_chk = 1;
            }

            //∨1aシリーズの場合、新たなに追加された室外機新タイプ（∨1aのみ）
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30001).Rows.Count > 0)
            {
                if (wi_chk > 0)
                {
                    wi_chk = 3;
                }
                else
                {
                    wi_chk = 2;
                }
            }

            return wi_chk;
        }

        /// <summary>
        /// 室内機タイプの有無を判定
        /// </summary>
        /// <param name="pi_INDR_Type">検査対象インドアタイプ</param>
        /// <returns></returns>
        public bool Is_IndrType_Available(int pi_INDR_Type)
        {

            bool lb_Ok = false;

            //∨１a以外は接続インジセット
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), pi_INDR_Type).Rows.Count > 0)
            {
                lb_Ok = true;
            }

            return lb_Ok;

        }

        /// <summary>
        /// DXKマスター(V2)が存在するかどうかを確認
        /// </summary>
        /// <returns></returns>
        public bool IsAvailable_DXKonSystem()
        {

            bool lb_Ok = false;

            // Uses the same type-30001 query as the second check in Is_IndrType_OAUDx_Available.
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30001).Rows.Count > 0)
            {
                lb_Ok = true;
            }
            return lb_Ok;
        }



        
        /// <summary>
        /// 湿球温度と乾球温度を整合して
        /// </summary>
        /// <param name="wi_tmpCD">温度単位</param>
        /// <param name="ps_DBT">乾球温度（K)</param>
        /// <param name="ps_WBT">湿球温度（K)</param>
        /// <param name="ps_ErrMsg">エラーメッセージ</param>
        /// <returns></returns>
        public int Check_OutsideTmp_Humidity(int wi_tmpCD, string ps_DBT, string ps_WBT, out string ps_ErrMsg)
        {
            Outdoor_Capa_Class oc_class = new Outdoor_Capa_Class();

            int li_ret = 0;

            ps_ErrMsg = "";

            double ld_Temp_Max = 0, ld_Temp_Min = 0;

            int wi_GroupNo = 5;

            DataTable dt_Digit = null;

            dt_Digit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, wi_GroupNo, 2, 0, 0);


            // When the digit table has no row, both limits stay 0. Any positive humidity then
            // returns -1, and the message range is built from 0 percent on both sides.
            if (dt_Digit.Rows.Count > 0)
            {
                ld_Temp_Max = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MaxValue"].ToString());
                ld_Temp_Min = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MinValue"].ToString());
            }

            //湿球温度と相対湿度で比較するため
            double ld_TempDBT = UC.CnvertTemperatureDegC(ps_DBT);
            double ld_TempWBT = UC.CnvertTemperatureDegC(ps_WBT);

            // The check compares humidity, not the wet-bulb temperature itself. The temperatures
            // are converted to degrees Celsius first so that the calculation uses one scale.
            double ld_RH = oc_class.calcRelativeHumidity(ld_TempDBT, ld_TempWBT);

            if (ld_RH > ld_Temp_Max)
            {
                li_ret = -1;
            }
            else if (ld_RH < ld_Temp_Min)
            {
                li_ret = -2;
            }

            if (li_ret < 0)
            {

                //乾球温度に対する最大値を求める
                double ld_MaxWBT = oc_class.CnvertDB2WBTemp(ld_TempDBT, ld_Temp_Max);

                //乾球温度に対する最小値を求める
                double ld_MinWBT = oc_class.CnvertDB2WBTemp(ld_TempDBT, ld_Temp_Min);

                //湿球温度の室外機の下限上限を適用
                double ld_MaxWBTO = ld_MaxWBT;
                double ld_MinWBTO = ld_MinWBT;

                // This second table holds the wet-bulb limits. When it has no row, the fallback
                // values equal the computed ones, and the clamps below change nothing.
                dt_Digit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, wi_GroupNo, 1,
                    2, 0);
                if (dt_Digit.Rows.Count > 0)
                {
                    ld_MaxWBTO = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MaxValue"].ToString());
                    ld_MinWBTO = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MinValue"].ToString());
                }

                //室外機の温度の最大値と比較
                if (ld_MaxWBTO < ld_MaxWBT)
                {
                    ld_MaxWBT = ld_MaxWBTO;
                }

                //室外機の温度の上限下限値と比較
                if (ld_MinWBTO > ld_MinWBT)
                {
                    ld_MinWBT = ld_MinWBTO;
                }

                //表示桁数
                int li_DecDigt = UC.decimalDegit(enm_Preference.enm_Temperature,0);

                //切り捨て
                ld_MaxWBT = Utils.ToRoundDown(ld_MaxWBT, li_DecDigt);

                //切り上げ
                ld_MinWBT = Utils.ToRoundUp(ld_MinWBT, li_DecDigt);

                ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(910);

                // Unit 0 formats in degrees Celsius, unit 1 in degrees Fahrenheit, and any other
                // value through CnvertTempDegC2Act. The minimum is always the first format
                // argument and the maximum the second.
                if (wi_tmpCD == 0)
                {
                    ps_ErrMsg = string.Format(ps_ErrMsg, UC.roundDegC(ld_MinWBT), UC.roundDegC(ld_MaxWBT));
                }
                else if (wi_tmpCD == 1)
                {
                    ps_ErrMsg = string.Format(ps_ErrMsg, UC.degC2degF(ld_MinWBT), UC.degC2degF(ld_MaxWBT));
                }
                else
                {
                    ps_ErrMsg = string.Format(ps_ErrMsg, UC.CnvertTempDegC2Act(ld_MinWBT), UC.CnvertTempDegC2Act(ld_MaxWBT));
                }
            }

            return li_ret;
        }

        /// <summary>
        /// 湿球温度と乾球温度を整合して2値を返す（通常設定）
        /// </summary>
        /// <param name="pi_GrNo">グループ番号</param>
        /// <param name="ps_DBT">乾球温度（K)</param>
        /// <param name="ps_WBT">湿球温度（K)</param>
        /// <param name="ps_ErrMsg">エラーメッセージ</param>
        /// <returns></returns>
        public int Check_OutsideTmp_Humidity_HiLow(int pi_GrNo, string ps_DBT, string ps_WBT, out string ps_ErrMsg)
        {
            Outdoor_Capa_Class oc_class = new Outdoor_Capa_Class();

            int li_ret = 0;

            ps_ErrMsg = "";

            double ld_Temp_Max = 0, ld_Temp_Min = 0;

            DataTable dt_Digit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 2, 0, 0);

            if (dt_Digit.Rows.Count > 0)
            {
                ld_Temp_Max = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MaxValue"].ToString());
                ld_Temp_Min = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MinValue"].ToString());
            }

            //湿球温度と相対湿度で比較するため
            double ld_TempDBT = UC.CnvertTemperatureDegC(ps_DBT);
            double ld_TempWBT = UC.CnvertTemperatureDegC(ps_WBT);

            double ld_RH = oc_class.calcRelativeHumidity(ld_TempDBT, ld_TempWBT);

            if (ld_RH > ld_Temp_Max)
            {
                li_ret = -1;
            }
            else if (ld_RH < ld_Temp_Min)
            {
                li_ret = -2;
            }

            // Negative return codes alone trigger the range message. When the humidity is in
            // range, ps_ErrMsg stays empty.
            if (li_ret < 0)
            {


                //乾球温度に対する最大値を求める
                double ld_MaxWBT = oc_class.CnvertDB2WBTemp(ld_TempDBT, ld_Temp_Max);

                //乾球温度に対する最小値を求める
                double ld_MinWBT = oc_class.CnvertDB2WBTemp(ld_TempDBT, ld_Temp_Min);

                //湿球温度の室外機の下限上限を適用
                double ld_MaxWBTO = ld_MaxWBT;
                double ld_MinWBTO = ld_MinWBT;

                dt_Digit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 1,
                    2, 0);

                if (dt_Digit.Rows.Count > 0)
                {
                    ld_MaxWBTO = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MaxValue"].ToString());
                    ld_MinWBTO = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MinValue"].ToString());
                }


                //室外機の温度の最大値と比較
                if (ld_MaxWBTO < ld_MaxWBT)
                {
                    ld_MaxWBT = ld_MaxWBTO;
                }

                //室外機の温度の上限下限値と比較
                if (ld_MinWBTO > ld_MinWBT)
                {
                    ld_MinWBT = ld_MinWBTO;
                }

                //表示桁数
                int li_DecDigt = UC.decimalDegit(enm_Preference.enm_Temperature,0);

                //切り捨て
                ld_MaxWBT = Utils.ToRoundDown(ld_MaxWBT, li_DecDigt);

                //切り上げ
                ld_MinWBT = Utils.ToRoundUp(ld_MinWBT, li_DecDigt);

                ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(910);
                ps_ErrMsg = string.Format(ps_ErrMsg, UC.CnvertTempDegC2Act(ld_MinWBT), UC.CnvertTempDegC2Act(ld_MaxWBT));
            }

            return li_ret;
        }

        /// <summary>
        /// 湿球温度と乾球温度を整合して　(湿球温度の上限下限を返す)
        /// </summary>
        /// <param name="pi_GrNo">グループ番号</param>
        /// <param name="ps_DBT">乾球温度（K)</param>
        /// <param name="ps_RH">相対湿度</param>
        /// <param name="ps_ErrMsg">エラーメッセージ</param>
        /// <returns></returns>
        public int Check_OutsideTmp_WBT_HiLow(int pi_GrNo, string ps_DBT, string ps_RH, out string ps_ErrMsg)
        {
            Outdoor_Capa_Class oc_class = new Outdoor_Capa_Class();

            int li_ret = 0;

            ps_ErrMsg = "";

            double ld_Temp_Max = 0, ld_Temp_Min = 0;

            // Here the table with the wet-bulb limits supplies the bounds for the check, and the
            // humidity table is read later only for clamping.
            DataTable dt_Digit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 1,
                    2, 0);

            if (dt_Digit.Rows.Count > 0)
            {
                ld_Temp_Max = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MaxValue"].ToString());
                ld_Temp_Min = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MinValue"].ToString());
            }

            //湿球温度と相対湿度で比較するため
            double ld_TempDBT = UC.CnvertTemperatureDegC(ps_DBT);
            // The humidity string is used as a plain number with no unit conversion, while the
            // dry-bulb temperature is converted to degrees Celsius.
            double ld_RH =ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_RH);

            double ld_TempWBT = oc_class.CnvertDB2WBTemp(ld_TempDBT, ld_RH);

            if (ld_TempWBT > ld_Temp_Max)
            {
                li_ret = -1;
            }
            else if (ld_TempWBT < ld_Temp_Min)
            {
                li_ret = -2;
            }

            if (li_ret < 0)
            {

                //湿球温度に対する最大値を求める
                double ld_MaxRH = oc_class.calcRelativeHumidity(ld_TempDBT, ld_Temp_Max);

                //湿球温度に対する最小値を求める
                double ld_MinRH = oc_class.calcRelativeHumidity(ld_TempDBT, ld_Temp_Min);

                //湿球温度の室外機の下限上限を適用
                double ld_MaxRHO = ld_MaxRH;
                double ld_MinRHO = ld_MinRH;

                dt_Digit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 2, 0, 0);


                if (dt_Digit.Rows.Count > 0)
                {
                    ld_MaxRHO = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MaxValue"].ToString());
                    ld_MinRHO = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MinValue"].ToString());
                }


                //室外機の温度の最大値と比較
                if (ld_MaxRHO < ld_MaxRH)
                {
                    ld_MaxRH = ld_MaxRHO;
                }

                //室外機の温度の上限下限値と比較
                if (ld_MinRHO > ld_MinRH)
                {
                    ld_MinRH = ld_MinRHO;
                }


                //表示桁数
                int li_DecDigt = UC.decimalDegit(enm_Preference.enm_IndoorCondition,0);

                //切り捨て
                ld_MaxRH = Utils.ToRoundDown(ld_MaxRH, li_DecDigt);

                //切り上げ
                ld_MinRH = Utils.ToRoundUp(ld_MinRH, li_DecDigt);

                ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(911);
                // The humidity bounds go into message 911 as raw numbers with no unit conversion,
                // minimum first.
                ps_ErrMsg = string.Format(ps_ErrMsg, ld_MinRH, ld_MaxRH);
            }

            return li_ret;
        }

        /// <summary>
        /// 湿球温度と乾球温度を整合して
        /// </summary>
        /// <param name="pi_GrNo">グループ番号</param>
        /// <param name="ps_WBT">湿球温度（K)</param>
        /// <param name="ps_RH">相対湿度</param>
        /// <param name="ps_ErrMsg">エラーメッセージ</param>
        /// <returns></returns>
        public int Check_OutsideTmp_DBT_HiLow(int pi_GrNo, string ps_WBT, string ps_RH, out string ps_ErrMsg)
        {
            Outdoor_Capa_Class oc_class = new Outdoor_Capa_Class();

            int li_ret = 0;

            ps_ErrMsg = "";

            double ld_Temp_Max = 0, ld_Temp_Min = 0;

            // This range comes from the table keyed 1, 0, 0. It differs from the 1, 2, 0 key the
            // other checks use for wet-bulb limits.
            DataTable dt_Digit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 1,0, 0);

            if (dt_Digit.Rows.Count > 0)
            {
                ld_Temp_Max = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MaxValue"].ToString());
                ld_Temp_Min = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MinValue"].ToString());
            }

            //湿球温度と相対湿度で比較するため
            double ld_TempWBT = UC.CnvertTemperatureDegC(ps_WBT);
            double ld_RH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_RH);

  
            //検討用DBT
            double ld_TempDBT = oc_class.CnvertWB2DBTemp(ld_TempWBT, ld_RH);

            if (ld_TempDBT > ld_Temp_Max)
            {
                li_ret = -1;
            }
            else if (ld_TempDBT < ld_Temp_Min)
            {
                li_ret = -2;
            }

            if (li_ret < 0)
            {
                //システム用RH
                double ld_MaxRH = oc_class.calcRelativeHumidity(ld_Temp_Max, ld_TempWBT);

                //システム用RH
                double ld_MinRH = oc_class.calcRelativeHumidity(ld_Temp_Min, ld_TempWBT);


                // The humidity at the highest dry-bulb temperature can be lower than at the
                // lowest. The two values are swapped so that the minimum is always the smaller one
                // before clamping and rounding.
                if (ld_MinRH > ld_MaxRH)
                {
                    double ld_chg = ld_MaxRH;

                    ld_MaxRH = ld_MinRH;
                    ld_MinRH = ld_chg;
                }

                //湿球温度の室外機の下限上限を適用
                double ld_MaxRHO = ld_MaxRH;
                double ld_MinRHO = ld_MinRH;

                dt_Digit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 2, 0, 0);


                if (dt_Digit.Rows.Count > 0)
                {
                    ld_MaxRHO = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MaxValue"].ToString());
                    ld_MinRHO = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Digit.Rows[0]["MinValue"].ToString());
                }


                //室外機の温度の最大値と比較
                if (ld_MaxRHO < ld_MaxRH)
                {
                    ld_MaxRH = ld_MaxRHO;
                }

                //室外機の温度の上限下限値と比較
                if (ld_MinRHO > ld_MinRH)
                {
                    ld_MinRH = ld_MinRHO;
                }


                //表示桁数
                int li_DecDigt = UC.decimalDegit(enm_Preference.enm_IndoorCondition,0);

                //切り捨て
                ld_MaxRH = Utils.ToRoundDown(ld_MaxRH, li_DecDigt);

                //切り上げ
                ld_MinRH = Utils.ToRoundUp(ld_MinRH, li_DecDigt);

                ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(911);
                ps_ErrMsg = string.Format(ps_ErrMsg, ld_MinRH, ld_MaxRH);


            }

                return li_ret;
        }


        /// <summary>
        /// Turns off the OAU_Use and DX_Use preferences when the V2 master lacks indoor types 30000
        /// and 30001 respectively. A flag is cleared only when it is currently 1.
        /// </summary>
        public void Check_Preference_OAUCompatibility()
        {
            bool lb_modified = false;

            DataTable ldt_OAU_Type;

            ldt_OAU_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30000);

            if (ldt_OAU_Type.Rows.Count == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["OAU_Use"].ToString()) == 1)
                {
                    Utils._dtPrefernce.Rows[0]["OAU_Use"] = 0;

                    lb_modified = true;
                }
            }

            ldt_OAU_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30001);

            if (ldt_OAU_Type.Rows.Count == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["DX_Use"].ToString()) == 1)
                {
                    Utils._dtPrefernce.Rows[0]["DX_Use"] = 0;

                    lb_modified = true;
                }
            }

            // The config file and the stored preference are written together and only once,
            // however many flags changed. When nothing changed, neither is written.
            if (lb_modified)
            {
                Utils.WriteConfig();
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Preference();
            }
        }

        /// <summary>
        /// Looks up the heat-exchanger volume limit for the fixed indoor code "S" at the cooling
        /// temperature and rated output, falling back to a second lookup when the result is
        /// negative. Indoor type 30001 ignores the given temperatures and uses the minimum
        /// temperature from Get_DXK_ExchgVlm_MinTemp.
        /// </summary>
        public double Calc_SingleKind_DXKHexgrRange_Max(int pi_INDR_Type, double pd_Temp_C, double pd_Temp_H, double pd_Rated_C, double pd_Rated_H)
        {

            // Both slots start at -10, so a slot that is never filled never wins the comparison
            // unless the other slot is below -10.
            double[] dbl_Max = { -10, -10 };
            double dbl_return = -10;

            int li_Temp = 0;
            string ls_Indoor = "S";

            double ld_Rated=0;
            int li_Head = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_MinTemp(ls_Indoor);

            string ls_Cholge = "C";

            // The loop bound is 1, so only the cooling pass at index 0 runs. The heating arguments
            // pd_Temp_H and pd_Rated_H do not affect the result, and slot 1 stays at -10.
            for (int li_loop = 0; li_loop < 1; li_loop++) 
            {

                if (li_loop == 1) 
                {
                    ls_Cholge = "H";

                    if (pi_INDR_Type == 30001)
                    {
                        li_Temp = li_Head;
                    }
                    else
                    {
                        li_Temp = (int)Utils.RoundNumber(pd_Temp_H, 0);
                    }
                    ld_Rated = pd_Rated_H;
                }
                else
                {
                    ls_Cholge = "C";

                    if (pi_INDR_Type == 30001)
                    {
                        li_Temp = li_Head;
                    }
                    else
                    {
                        li_Temp = (int)Utils.RoundNumber(pd_Temp_C, 0);
                    }
                    ld_Rated = pd_Rated_C;
                }

                dbl_Max[li_loop] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_Lmt(ls_Cholge, ls_Indoor, li_Temp, ld_Rated);

            }

            // The larger of the two slots is taken. With slot 1 still at -10, the result is slot
            // 0, or -10 when slot 0 is lower than that.
            if (dbl_Max[0] < dbl_Max[1])
            {
                dbl_return = dbl_Max[1];
            }
            else
            {
                dbl_return = dbl_Max[0];
            }

            //0値以下の場合、M_DXK_ExchgVlm テーブルの50ワット出力の方から取得する。
            if (dbl_return < 0)
            {
                dbl_return = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_Lmt(ls_Indoor, li_Temp);
            }

            return dbl_return;

        }

        //定格値取得
        /// <summary>
        /// 接続時の冷房、暖房の定格出力
        /// </summary>
        /// <param name="pi_INDR_Type">室内機タイプ</param>
        /// <param name="pi_OutDR_Model">室外機機種</param>
        /// <param name="pi_Temp_CH">冷房・暖房ON</param>
        /// <param name="pd_Reted">定格出力（kW)</param>
        /// <returns>接続時の最大・最小値</returns>
        public double[] Calc_Cnnect_DXKHexgrRange(int pi_INDR_Type, string ps_SnglMix, int pi_OutDR_Model, int[] pi_Temp_CH, double[] pd_Reted)
        {

            double[] dbl_Max = new double[2];
            double[] dbl_Min = new double[2];

            //基準温度
            int li_Temp = 0;

            //基準定格能力（Std)
            double ld_Std = UC.CnvertKW2StdCapacity(102);

            double[] dbl_EforceStd = new double[2];

            dbl_EforceStd[0] = pd_Reted[0] * ld_Std;
            dbl_EforceStd[1] = pd_Reted[1] * ld_Std;

            // A bound of 1 runs only the pass using pi_Temp_CH[0], so only index 0 of each array
            // is filled, and the else branch further down is not reached.
            int li_GrpLoopMax = 1;

            for (int li_loop = 0; li_loop < li_GrpLoopMax; li_loop++)
            {
                //冷房
                if (li_loop == 1)
                {
                    li_Temp = pi_Temp_CH[1];
                }
                else
                {
                    li_Temp = pi_Temp_CH[0];
                }

                DataTable dt_Result = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_HtExchngVolm( ps_SnglMix,pi_OutDR_Model, li_Temp);

                // When no table row exists, the maximum and minimum stay 0. The result is then 0
                // for the maximum and 0 for the floored minimum.
                if (dt_Result.Rows.Count > 0)
                {
                    dbl_Max[li_loop] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Result.Rows[0]["HtExchng_Max"].ToString());
                    dbl_Min[li_loop] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Result.Rows[0]["HtExchng_Min"].ToString());

                }
            }

            //値の取得(0の場合は取得できない)
            double[] dbl_Result = new double[2];

            if (li_GrpLoopMax == 1)
            {

                dbl_Result[0] = dbl_Max[0];
                // For example, a table minimum of 50 with an adjusted rating of 20 gives 30, while
                // a minimum of 10 gives -10, which the floor below raises to 0.
                dbl_Result[1] = dbl_Min[0]- dbl_EforceStd[0];

            }
            else
            {

                if (dbl_Max[0] > dbl_Max[1])
                {
                    dbl_Result[0] = dbl_Max[1];
                }
                else
                {
                    dbl_Result[0] = dbl_Max[0];
                }

                if ((dbl_Min[0] - dbl_EforceStd[0]) < (dbl_Min[1] - dbl_EforceStd[1]))
                {
                    dbl_Result[1] = (dbl_Min[1] - dbl_EforceStd[1]);
                }
                else
                {
                    dbl_Result[1] = (dbl_Min[0] - dbl_EforceStd[0]);
                 }
            }

            // Only the minimum is floored. The maximum is returned as read, even when it is
            // negative.
            if (dbl_Result[1] < 0)
            {
                dbl_Result[1] = 0;
            }


            return dbl_Result;

        }

        /// <summary>
        /// Converts the rated cooling capacity to kW, multiplies by 250 to get a volume in cubic
        /// centimetres, and converts that volume to the standard volume unit. For example, 2.8 kW
        /// gives 700 cm³ before the final conversion.
        /// </summary>
        public double Calc_SmallUnit_MaxHeatExchgrCapa(string ps_Rated_TC)
        {

            //冷房
            double ld_opWatt = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Rated_TC);

            //kW変換
            ld_opWatt = UC.CnvertStd2KWCapacity(ld_opWatt);

            //ｃｍ３へ変換
            double wd_Consmp = ld_opWatt * 250;

            //該当熱交最大
            return UC.Cnvertcm3toStdVolume(wd_Consmp);

        }

        /// <summary>
        /// Scans the indoor rows and returns a code: 1 when any row has Cnect_Restrct equal to 1,
        /// plus 2 when any row has INDR_Type 30001 or 30002. A table with both gives 3 and one with
        /// neither gives 0.
        /// </summary>
        public int Include_SmallIndoor(DataTable pdt_Indoor)
        {
            int li_error = 0;

            bool[] lb_error = { false, false};

            // Every row is checked, and matches only set flags, so the number of matching rows
            // does not change the code.
            foreach (DataRow rw_data in pdt_Indoor.Rows)
            {

                if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_data["INDR_Type"].ToString()) == 30001) ||
                    (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_data["INDR_Type"].ToString()) == 30002))
                {
                    lb_error[1] = true;
                }

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rw_data["Cnect_Restrct"].ToString()) == 1)
                {
                    lb_error[0] = true;
                }
            }

            if (lb_error[0])
            {
                li_error = 1;
            }

            if (lb_error[1])
            {
                li_error += 2;
            }

 
            return li_error;
        }

    }
}
