/*
 * Decides whether indoor units can be packed onto the four numbered ports of a branch box, and
 * holds caption, unit-label, pricing, file-listing and preference helpers used by the forms.
 * Can_Allocate_FutureUnit2MultiRb_Method_D runs Method_C on port 0 and then Method_B across ports
 * 1 to 3. Both steps work on the same capacity array, count array and assigned-row table, and
 * change all three in place, so each step sees what the one before it used. AlreadySupply and
 * Get_NzExtention are the shared helpers: the first tests whether an INDR_Index already has a row,
 * and the second finds where per-port numbering should resume. set_dtg_Indr_Header builds grid
 * headers and calls makeDGVUnit for their unit suffix, and the Force/reset methods rewrite
 * preference rows and save them through Utils.WriteConfig.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NewVRF.Properties;
using ClosedXML;
using ClosedXML.Excel;
using NewVRF.CustomTool;
using System.IO;
using Ionic.Zip;

using System.Globalization;
using Microsoft.VisualBasic;			

using System.Xml.Serialization;
using GalraTra;
using System.Windows.Forms.DataVisualization.Charting;

namespace NewVRF.Modure
{
    public partial class CommonModule
    {
        /// <summary>
        ///  future capaの時に使用
        ///  ①1ボックスx4ポート
        ///  ②1ボックスx1次ポート+3双ポート
        ///  ③4双ポート
        ///  ④1ボックスx1次ポート+1双ポート
        /// 引数：pi_IDU_Port　最大でいくつまでのIDUを繋げるか
        /// </summary>
        /// <param name="pi_PortNos"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pd_PortCapa"></param>
        /// <param name="pi_Nos"></param>
        /// <param name="pdt_Rb4Indoors"></param>
        /// <param name="pdt_AssignedRb4"></param>
        /// <returns></returns>
        bool Can_Allocate_FutureUnit2MultiRb_Method_B(int pi_PortNos, int pi_Kind, double[] pd_PortCapa, int[] pi_Nos
            , DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4)
        {
            // ポート数による素数優先順位設定(4,3,2号ポートは優先度が下がる）
            int Zyuni = 4 - pi_PortNos;
            // Zyuni is the first port this pass may use. With pi_PortNos 3 it is 1, so units
            // rotate over ports 1, 2 and 3 and port 0 is left alone. Counts above 4 are clamped so
            // that all four ports are used. The port indexes reach 3, so pd_PortCapa and pi_Nos
            // need at least four entries.
            if (Zyuni < 0) Zyuni = 0;
            // Snapshot of the rows assigned before this call. The skip test in the main loop
            // checks against this snapshot, not the live table. Units placed during this call are
            // not checked again because each view row is visited only once.
            DataTable dtRealIndrM246_2 = pdt_AssignedRb4.Copy();
            // The view is built on a copy of the candidates, so the caller's candidate table is
            // only read.
            DataTable dtM246_2 = pdt_Rb4Indoors.Copy();
            bool b_Ret = true;

            //REALIDU_MODELをintにして検索
            DataView dtView = new DataView(dtM246_2);
            // Largest capacity first, so the hardest units to fit are tried while ports still have
            // the most room.
            dtView.Sort = "INDR_ModelCD Desc";

            //最大で捕まえるインドアのID
            int[] wi_NzExtention = new int[4] { 0, 0, 0, 0 };

            //最大で捕まえるインドアの情報を作成
            this.Get_NzExtention(ref wi_NzExtention, dtRealIndrM246_2);

            // ③が基本となる
            int wi_index = 0;

            // View position of the last unit placed. -1 means none was placed, and the final check
            // then scans every candidate.
            int wi_Used_INDRIndex = -1; //③有効
            int wi_Search_Start = 0;
            // Round-robin port pointer. It carries over between units, so each new unit starts at
            // the port after the one that took the previous unit.
            int wi_wkNzExtention = Zyuni;

            int wi_Search_From = 0;
            // wi_Search_Start is 0, so the loop walks the whole descending view.
            for (int i = wi_Search_Start; i < dtView.Count; i++)
            {
                // Remember the starting port so the inner search stops after one full cycle of the
                // usable ports.
                wi_Search_From = wi_wkNzExtention;
                wi_index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[i]["INDR_Index"].ToString());
                // A unit that already has a row is treated as handled and the scan moves on to the
                // next unit.
                if (this.AlreadySupply(wi_index, dtRealIndrM246_2) == false)
                {
                    // The capacity code is rounded with the capacity preference before it is
                    // compared, so the subtraction and the stored INDR_ModelCD use the same
                    // precision.
                    double wd_UnitCapaCheck = UC.formatstdDegitDouble(enm_Preference.enm_Capacity
                        , ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtView[i]["INDR_ModelCD"].ToString()));

                    bool wb_While = true;
                    while (wb_While)
                    {
                        // A port accepts a unit only if its remaining capacity stays at zero or
                        // above and it still has free unit slots.
                        if (pd_PortCapa[wi_wkNzExtention] - wd_UnitCapaCheck >= 0 && pi_Nos[wi_wkNzExtention] > 0)
                        {
                            pi_Nos[wi_wkNzExtention]--;
                            pd_PortCapa[wi_wkNzExtention] = pd_PortCapa[wi_wkNzExtention] - wd_UnitCapaCheck;
                            // Rounding again after each subtraction keeps repeated deductions from
                            // drifting away from the displayed precision.
                            pd_PortCapa[wi_wkNzExtention]
                                = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[wi_wkNzExtention]);

                            // Per-port sequence numbers continue from the highest NzExtention that
                            // Get_NzExtention found in the existing rows.
                            wi_NzExtention[wi_wkNzExtention] += 1;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = wi_wkNzExtention;
                            dr["NzExtention"] = wi_NzExtention[wi_wkNzExtention];
                            dr["INDR_ModelCD"] = wd_UnitCapaCheck;
                            dr["INDR_Index"] = dtView[i]["INDR_Index"];
                            dr["FutureFlag"] = dtView[i]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);

                            wi_Used_INDRIndex = i;
                            // wi_index set to -1 marks success. Any other value after the inner
                            // loop means the unit fit no port.
                            wi_index = -1;
                            // Example with ports 1 to 3 having 5.0, 3.0 and 3.0 free and one slot
                            // each, and units 4.5, 2.8 and 2.2: 4.5 goes to port 1, 2.8 to port 2
                            // and 2.2 to port 3, because the pointer moves on after each
                            // placement.
                            wi_wkNzExtention++;
                            if (wi_wkNzExtention >= 4)
                                wi_wkNzExtention = Zyuni;
                            wb_While = false;
                            break;
                        }

                        wi_wkNzExtention++;
                        // Wrap back to Zyuni, not to 0, so ports below the first usable one are
                        // never tried.
                        if (wi_wkNzExtention >= 4)
                            wi_wkNzExtention = Zyuni;
                        // A full cycle of the ports found no room for this unit.
                        if (wi_Search_From == wi_wkNzExtention)     //アウト
                        {
                            wb_While = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Units that already have a row count as success so that the scan continues
                    // past them.
                    wi_index = -1;
                }
                // The first unit that fits no port ends placement. Smaller units after it are not
                // tried and are caught by the check below.
                if (wi_index != -1) break;
            }

            if (wi_Used_INDRIndex < dtView.Count)
            {
                // Any candidate after the last placed unit that still has no row in the live table
                // makes the result false. Because placement stops at the first unit that fits
                // nowhere, that unit is always among those checked.
                for (int j = wi_Used_INDRIndex + 1; j < dtView.Count; j++)
                {
                    wi_index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[j]["INDR_Index"].ToString());
                    if (this.AlreadySupply(wi_index, pdt_AssignedRb4) == false)
                    {
                        b_Ret = false;
                        break;   //残りあり→定員オーバー→エラー処理
                    }
                }
            }

            return b_Ret;
        }

        /// <summary>
        /// ①②フェーズ終了時点でnIndrをリバーブに搭載できたか調べる
        /// ※指定ポートのみ捕まえることが可能
        /// </summary>
        /// <param name="pi_PortNos"></param>
        /// <param name="pd_PortCapa"></param>
        /// <param name="pi_Nos"></param>
        /// <param name="pdt_Rb4Indoors"></param>
        /// <param name="pdt_AssignedRb4"></param>
        /// <returns></returns>
        bool Can_Allocate_FutureUnit2MultiRb_Method_C(int pi_PortNos, double[] pd_PortCapa, int[] pi_Nos
            , DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4)
        {

            // 2020/09/16 バグ対応　機器マトリックス表示
            DataTable dtRealIndrM246_2 = pdt_Rb4Indoors.Copy();
            // Method_C gives each port one large unit from the descending view and then tops it up
            // with small units from the ascending view. The port arrays and pdt_AssignedRb4 are
            // changed in place for the caller.
            bool b_Ret = true;

            //素のインドアの情報を作成
            DataView dtView = new DataView(dtRealIndrM246_2);
            // Largest first: used to pick one main unit per port.
            dtView.Sort = "INDR_ModelCD Desc";

            //素のインドアの情報を作成
            DataView dtView2 = new DataView(dtRealIndrM246_2);
            // Smallest first, on the same copy: used to fill each port's remaining room and for
            // the final completeness check.
            dtView2.Sort = "INDR_ModelCD";

            //最大で捕まえるインドアのID

            int[] wi_NzExtention = new int[4] { 0, 0, 0, 0 };

            //最大で捕まえるインドアの情報を作成
            this.Get_NzExtention(ref wi_NzExtention, pdt_AssignedRb4);

            //機器が見つかったか
            bool wb_Find = false;

            //配管の数だけ機器を捕まえる
            int wi_index = -1;
            int wi_Search_From = 0;
            int wi_Used_INDRIndex2 = 0;    //新

            // Ports are filled in order 0 to pi_PortNos-1. If a port gets nothing in either pass,
            // the later ports are not attempted.
            for (int i = 0; i < pi_PortNos; i++)
            {
                wb_Find = false;
                // wi_Search_From advances past each main unit chosen, so later ports take their
                // main unit from smaller positions in the descending view.
                for (int j = wi_Search_From; j < dtView.Count; j++)
                {
                    int wi = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[j]["INDR_Index"].ToString());
                    // The check is against the live table, so units placed earlier in this call,
                    // by either pass, are skipped.
                    if (this.AlreadySupply(wi, pdt_AssignedRb4) == false)
                    {
                        double wd_UnitCapaCheck = UC.formatstdDegitDouble(enm_Preference.enm_Capacity
                            , ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtView[j]["INDR_ModelCD"].ToString()));

                        // Too-large units are passed over, and the loop goes on to the next
                        // smaller unassigned one.
                        if (pd_PortCapa[i] - wd_UnitCapaCheck >= 0 && pi_Nos[i] > 0)
                        {
                            pi_Nos[i]--;
                            pd_PortCapa[i] = pd_PortCapa[i] - wd_UnitCapaCheck;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);

                            wi_NzExtention[i] += 1;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = wi_NzExtention[i];
                            dr["INDR_ModelCD"] = wd_UnitCapaCheck;
                            dr["INDR_Index"] = dtView[j]["INDR_Index"];
                            dr["FutureFlag"] = dtView[j]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);

                            wb_Find = true;
                            wi_index = j;
                            // The next port's search for a main unit resumes just after this one.
                            wi_Search_From = j + 1;
                            break;
                        }
                        // Set whenever an unassigned unit did not fit this port; it is set again
                        // before the final check.
                        b_Ret = false;
                    }
                }
                // No unassigned unit fit this port, so the remaining ports are left empty.
                if (!wb_Find) break;

                wb_Find = false;
                // wi_Used_INDRIndex2 is the ascending-view position where the previous fill
                // stopped, so each port continues from where the last one left off.
                for (int k = wi_Used_INDRIndex2; k < dtView2.Count; k++)
                {
                    int wi = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView2[k]["INDR_Index"].ToString());
                    // Top-up loop. Each unassigned small unit that fits is added, and the loop
                    // continues until the port runs out of slots, runs out of capacity, or meets a
                    // unit that does not fit.
                    if (this.AlreadySupply(wi, pdt_AssignedRb4) == false)
                    {
                        double wd_UnitCapaCheck = UC.formatstdDegitDouble(enm_Preference.enm_Capacity
                            , ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtView2[k]["INDR_ModelCD"].ToString()));

                        if (pd_PortCapa[i] - wd_UnitCapaCheck >= 0 && pi_Nos[i] > 0)
                        {
                            pi_Nos[i]--;
                            pd_PortCapa[i] = pd_PortCapa[i] - wd_UnitCapaCheck;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);

                            wi_NzExtention[i] += 1;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = wi_NzExtention[i];
                            dr["INDR_ModelCD"] = wd_UnitCapaCheck;
                            dr["INDR_Index"] = dtView2[k]["INDR_Index"];
                            dr["FutureFlag"] = dtView2[k]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);

                            wb_Find = true;
                            wi_index = k;

                            // 2020/08/21 f3は双するが冷媒はつなげるようにする（ｃ）
                            if (pi_Nos[i] <= 0) // 2021/02/05 バグ対応
                            {
                                wi_Used_INDRIndex2 = wi_index + 1;
                                break;
                            }
                            else if (pd_PortCapa[i] <= 0)
                            {
                                wi_Used_INDRIndex2 = wi_index + 1;
                                break;
                            }
                            continue;
                        }

                        // The first unassigned unit that does not fit stops the fill. The resume
                        // point is set one past wi_index, the view position of the most recent
                        // match.
                        wi_Used_INDRIndex2 = wi_index + 1;
                        break;
                    }
                }
                // If the top-up found nothing for this port, the remaining ports are not tried.
                if (!wb_Find) break;
            }

            // 2020/08/21 f3は双するが冷媒はつなげるようにする（ｃ）
            b_Ret = true;
            // With one port, success only needs at least one unit placed. Leftovers are expected
            // to go to later ports, as Method_D does with Method_B. Example: port 0 with 10 free
            // and 3 slots, and units 6, 3, 2 and 1. Pass one places 6 (4 left). The fill places 1
            // and then 2, which uses up the slots, and leaves 3 unassigned, yet the result is
            // true.
            if (pi_PortNos == 1)
            {
                if (wi_index == -1) b_Ret = false;
            }
            else
            {
                // With several ports, every candidate must now have a row in the live table, or
                // the result is false.
                for (int i = 0; i < dtView2.Count; i++)
                {
                    int wi = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView2[i]["INDR_Index"].ToString());
                    if (this.AlreadySupply(wi, pdt_AssignedRb4) == false)
                    {
                        b_Ret = false;
                        break;   //残りあり→定員オーバー→エラー処理
                    }
                }
            }
            return b_Ret;
        }

        /// <summary>
        /// ①②フェーズ終了時点でnIndrをリバーブに搭載できたか調べる
        /// ※指定ポートのみ捕まえることが可能
        /// </summary>
        /// <param name="pi_PortNos"></param>
        /// <param name="pd_PortCapa"></param>
        /// <param name="pi_Nos"></param>
        /// <param name="pdt_Rb4Indoors"></param>
        /// <param name="pdt_AssignedRb4"></param>
        /// <returns></returns>
        bool Can_Allocate_FutureUnit2MultiRb_Method_C_Old(int pi_PortNos, double[] pd_PortCapa, int[] pi_Nos
            , DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4)
        {
            // Snapshot of the existing rows. The first phase checks against it, and the second
            // phase checks against the live table.
            DataTable dtRealIndrM246_2 = pdt_AssignedRb4.Copy();
            DataTable dtM246_2 = pdt_Rb4Indoors.Copy();
            bool b_Ret = true;

            //②最大で捕まえるインドアの情報を作成
            DataView dtView = new DataView(dtM246_2);
            dtView.Sort = "INDR_ModelCD Desc";

            //最大で捕まえるインドアのID
            int[] wi_NzExtention = new int[4] { 0, 0, 0, 0 };

            //最大で捕まえるインドアの情報を作成
            this.Get_NzExtention(ref wi_NzExtention, dtRealIndrM246_2);

            //primaryの分の機器が見つかったか
            bool wb_Find = false;

            //primaryの分の機器を捕まえる
            int wi_index = -1;
            int wi_Search_From = 0;
            // First phase: the port loop breaks after the first unit placed, so at most one large
            // unit goes in, on the earliest port that takes it.
            for (int i = 0; i < pi_PortNos; i++)
            {
                for (int j = wi_Search_From; j < dtView.Count; j++)
                {
                    // Only the first unassigned unit from wi_Search_From is tried for each port.
                    // If it does not fit, the search moves on to the next port.
                    int wi = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[j]["INDR_Index"].ToString());
                    if (this.AlreadySupply(wi, dtRealIndrM246_2) == false)
                    {
                        double wd_UnitCapaCheck = UC.formatstdDegitDouble(enm_Preference.enm_Capacity
                            , ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtView[j]["INDR_ModelCD"].ToString()));

                        if (pd_PortCapa[i] - wd_UnitCapaCheck >= 0 && pi_Nos[i] > 0)
                        {
                            pi_Nos[i]--;
                            pd_PortCapa[i] = pd_PortCapa[i] - wd_UnitCapaCheck;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);

                            wi_NzExtention[i] += 1;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = wi_NzExtention[i];
                            dr["INDR_ModelCD"] = wd_UnitCapaCheck;
                            dr["INDR_Index"] = dtView[j]["INDR_Index"];
                            dr["FutureFlag"] = dtView[j]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);

                            wb_Find = true;
                            wi_index = j;
                            break;
                        }
                        // When nothing has been placed yet, wi_index is -1 here, so this keeps the
                        // next port's search starting at 0.
                        wi_Search_From = wi_index + 1;
                        break;
                    }
                }
                if (wb_Find) break;
            }

            // If no port could take a large unit, the allocation fails immediately.
            if (wi_index == -1) return false;

            // Changing Sort reorders the same view in place. All the positions below refer to the
            // ascending order.
            dtView.Sort = "INDR_ModelCD";

            wi_index = -1;
            wi_Search_From = 0;
            // Second phase: each port takes the smallest unassigned units that fit, resuming after
            // the last match, until it runs out of slots or capacity or meets a unit that does not
            // fit.
            for (int i = 0; i < pi_PortNos; i++)
            {
                for (int j = wi_Search_From; j < dtView.Count; j++)
                {
                    int wi = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[j]["INDR_Index"].ToString());
                    if (this.AlreadySupply(wi, pdt_AssignedRb4) == false)
                    {
                        double wd_UnitCapaCheck = UC.formatstdDegitDouble(enm_Preference.enm_Capacity
                            , ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtView[j]["INDR_ModelCD"].ToString()));

                        if (pd_PortCapa[i] - wd_UnitCapaCheck >= 0 && pi_Nos[i] > 0)
                        {
                            pi_Nos[i]--;
                            pd_PortCapa[i] = pd_PortCapa[i] - wd_UnitCapaCheck;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);
                            wi_NzExtention[i] += 1;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = wi_NzExtention[i];
                            dr["INDR_ModelCD"] = wd_UnitCapaCheck;
                            dr["INDR_Index"] = dtView[j]["INDR_Index"];
                            dr["FutureFlag"] = dtView[j]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);

                            wi_index = j;
                            // Slots exhausted: move to the next port, resuming one past this unit.
                            if (pi_Nos[i] <= 0)
                            {
                                wi_Search_From = wi_index + 1;
                                break;
                            }
                            else if (pd_PortCapa[i] <= 0)
                            {
                                wi_Search_From = wi_index + 1;
                                break;
                            }
                            continue;
                        }

                        wi_Search_From = wi_index + 1;
                        break;
                    }
                }
            }
            // wi_index was reset before the second phase, so for a single port this fails only
            // when no small unit was added.
            if (pi_PortNos == 1)
            {
                if (wi_index == -1) b_Ret = false;
            }
            else
            {
                // With several ports, any unassigned unit after the last matched position makes
                // the result false.
                if (wi_index < dtView.Count)
                {
                    for (int i = wi_index + 1; i < dtView.Count; i++)
                    {
                        int wi = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[i]["INDR_Index"].ToString());
                        if (this.AlreadySupply(wi, pdt_AssignedRb4) == false)
                        {
                            b_Ret = false;
                            break;   //残りあり→定員オーバー→エラー処理
                        }
                    }
                }
            }
            return b_Ret;
        }


        /// <summary>
        /// Fills port 0 with Method_C in single-port mode and then spreads the remaining units over
        /// ports 1 to 3 with Method_B (3 ports, so its start index is 1). The capacity array, count
        /// array and assigned table are shared, so Method_B's snapshot and numbering include the
        /// rows Method_C added. Method_B runs only if Method_C succeeded, and the result is false
        /// if either step fails.
        /// </summary>
        bool Can_Allocate_FutureUnit2MultiRb_Method_D(double[] pd_PortCapa, int[] pi_Nos, DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4)
        {
            bool b_Ret = false;
            // （２）3個　1たて+2双　※Method_Bは使用せず
            // （１）4個　4たて　３次・２次ポートのフルバリエーションは使用していないのでスルー
            b_Ret = Can_Allocate_FutureUnit2MultiRb_Method_C(1, pd_PortCapa, pi_Nos, pdt_Rb4Indoors, ref pdt_AssignedRb4);
            if (b_Ret)
            {
                // （３）１たて＋素
                b_Ret = Can_Allocate_FutureUnit2MultiRb_Method_B(3, 1, pd_PortCapa, pi_Nos, pdt_Rb4Indoors, ref pdt_AssignedRb4);
            }

            return b_Ret;
        }

        /// <summary>
        /// 現在供給中かどうか
        /// ※機器が複数の室外機/リバーブに接続されているときのために現在接続中かどうかを確認
        /// </summary>
        /// <param name="pi_INDR_Index"></param>
        /// <param name="pdt_RealIndrs"></param>
        /// <returns></returns>
        private bool AlreadySupply(int pi_INDR_Index, DataTable pdt_RealIndrs)
        {
            bool b_Ret = false;
            // The integer is written into the filter expression, so the match is exact on the
            // INDR_Index column.
            string ws_Filter = string.Format("INDR_Index = {0}", pi_INDR_Index);
            DataRow[] dR_Out = pdt_RealIndrs.Select(ws_Filter);
            // Any row for this index counts as supplied, including duplicate rows.
            if (dR_Out != null && dR_Out.Length > 0)
            {
                b_Ret = true;
            }
            return b_Ret;
        }

        /// <summary>
        /// ユニットの最大IndexNoを取得
        /// </summary>
        /// <param name="wi_NzExtention"></param>
        /// <param name="pdt_AssignedRb4"></param>
        private void Get_NzExtention(ref int[] wi_NzExtention, DataTable pdt_AssignedRb4)
        {
            // For each port index, the highest NzExtention among that port's rows is stored. New
            // rows then number from there: if port 1 holds extensions 1 and 2, the next unit on
            // port 1 gets 3.
            for (int i = 0; i < wi_NzExtention.Length; i++)
            {
                DataView dtView = new DataView(pdt_AssignedRb4);
                dtView.RowFilter = string.Format("NozzleNbr = {0}", i);
                dtView.Sort = "NzExtention Desc";
                // Ports with no rows keep the value passed in, which the callers start at 0.
                if (dtView.Count > 0)
                    wi_NzExtention[i] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[0]["NzExtention"].ToString());
            }
        }

        /// <summary>
        /// 画面のコントロールに表示文言を設定
        /// </summary>
        /// <param name="p_form"></param>
        /// <param name="pi_DispNo"></param>
        /// <param name="pi_GroupNO"></param>
        /// <param name="pb_text"></param>
        public void disp_Controls_Caption_Common(Form p_form, int pi_DispNo, int pi_GroupNO, bool pb_text)
        {
            foreach (Control wc_Ctrl in Utils.GetAllControls(p_form))
            {
                // The control's type name must be a member of enm_Control, or Enum.Parse throws
                // ArgumentException and the captioning stops. The enum position plus one is the
                // kind number used in the language lookup.
                int wi_CtrlKind = (int)Enum.Parse(typeof(enm_Control), wc_Ctrl.GetType().Name) + 1;
                // Kinds of 50 and above, and kind 2, keep their designer text.
                if (wi_CtrlKind < 50 && wi_CtrlKind != 2)
                {
                    int wi_CtrlNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(wc_Ctrl.Name));
                    // The number taken from the control's name selects the caption. Controls whose
                    // name yields 0 keep their text.
                    if (wi_CtrlNo > 0)
                    {
                        wc_Ctrl.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, wi_CtrlKind, pi_GroupNO, wi_CtrlNo);
                    }
                }
            }
            if (pb_text)
            {
                // Kind 0 with number 1 is the lookup key for the window title.
                p_form.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, 0, pi_GroupNO, 1);
            }
        }

        /// <summary>
        /// 室内機グリッドのヘッダー文言を設定
        /// </summary>
        /// <param name="p_dgvEx"></param>
        /// <param name="pi_DisplayNo"></param>
        /// <param name="pi_GrNo"></param>
        public void set_dtg_Indr_Header(DataGridViewEx p_dgvEx, int pi_DisplayNo, int pi_GrNo)
        {
            // Each returned row describes one grid column: the 1-based xIndex, a message text, and
            // two unit codes.
            DataTable wdt_Header = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo, 2, pi_GrNo);
            if (wdt_Header != null)
            {
                for (int i = 0; i < wdt_Header.Rows.Count; i++)
                {
                    int wi_Col = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_Header.Rows[i]["xIndex"].ToString()) - 1;
                    if (wi_Col >= 0)
                    {
                        int wi_Unit1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_Header.Rows[i]["UnitNo1"].ToString());
                        int wi_Unit2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_Header.Rows[i]["UnitNo2"].ToString());
                        string ws_Header = wdt_Header.Rows[i]["Message"].ToString();
                        string ws_Unit;
                        // A UnitNo1 of 100 or more carries an instruction in its hundreds digit.
                        // For example, 206 with UnitNo2 3 and message "Cap{0}" gives "Cap3" and
                        // unit code 6.
                        if (wi_Unit1 >= 100)
                        {
                            int wi_Kind = wi_Unit1 / 100;
                            switch (wi_Kind)
                            {
                                case 1:
                                    // Kind 1 appends the language text for UnitNo2. Clearing
                                    // UnitNo2 stops makeDGVUnit from also treating it as a
                                    // sub-unit.
                                    ws_Header = ws_Header + " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(wi_Unit2);
                                    wi_Unit2 = 0;
                                    break;
                                case 2:
                                    // Kind 2 puts UnitNo2 into the message's format placeholder.
                                    ws_Header = string.Format(ws_Header, wi_Unit2);
                                    wi_Unit2 = 0;
                                    break;
                            }
                            // Only the last two digits are left as the unit code. Other hundreds
                            // digits change nothing but this.
                            wi_Unit1 -= wi_Kind * 100;
                        }
                        ws_Unit = makeDGVUnit(wi_Unit1, wi_Unit2);
                        if (ws_Unit != "")
                        {
                            if (ws_Header == "")
                            {
                                ws_Header = ws_Unit;
                            }
                            else
                            {
                                // The unit goes on a second header line under the message. A
                                // header with no message shows the unit alone.
                                ws_Header = ws_Header + "\n" + ws_Unit;
                            }
                        }
                        // wi_Col must be a valid column of the grid. A row with xIndex 0 or less
                        // is skipped above.
                        p_dgvEx.Columns[wi_Col].HeaderText = ws_Header;
                    }
                }
            }
        }

        /// <summary>
        /// グリッドヘッダー用の単位文字列を作成
        /// </summary>
        /// <param name="wi_Unit1"></param>
        /// <param name="wi_Unit2"></param>
        /// <returns></returns>
        public string makeDGVUnit(int wi_Unit1, int wi_Unit2)
        {
            // Reads the first preference row, which must exist. The unit code selects which
            // preference column picks the label.
            DataRow wdr_Pref = Utils._dtPrefernce.Rows[0];
            string ws_Unit = "";
            if (wi_Unit1 > 0)
            {
                int wi_Pref = 0;
                // Codes not listed here (for example 1, 2, 11 and 14 to 18) return an empty
                // string, so the header gets no unit line.
                switch (wi_Unit1)
                {
                    case 3:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["Temperature"].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        // A temperature with sub-code 8 also shows the indoor condition unit.
                        if (wi_Unit2 == 8)
                        {
                            int wi_Condition = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["IndoorCondition"].ToString());
                            string ws_Condition = Utils.Get_stringUnit(wi_Unit2, wi_Condition, 2);
                            // When the condition label contains '%', setting 0 gives "temp/%",
                            // setting 2 gives "WBTtemp/%", and other settings leave the
                            // temperature alone. Without '%', ") (" is inserted, so the wrapping
                            // below yields "(temp) (condition)".
                            if (Utils.fetch_Char(ws_Condition, '%'))
                            {
                                if (wi_Condition == 0)
                                {
                                    ws_Unit += "/%";
                                }
                                else if (wi_Condition == 2)
                                {
                                    ws_Unit = "WBT" + ws_Unit + "/%";
                                }
                            }
                            else
                            {
                                ws_Unit = ws_Unit + ") (" + ws_Condition;
                            }
                        }
                        else if (wi_Unit2 == 17)
                        {
                            string ws_Sub = Utils.Get_stringUnit(wi_Unit2, 0, 0);
                            ws_Unit = ws_Unit + "/" + ws_Sub;
                        }
                        // Every temperature variant ends up inside one pair of outer parentheses.
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                    case 4:
                        // The preference column for code 4 is looked up by position in
                        // Utils._strPref. The same table supplies the sub-unit column when UnitNo2
                        // is set, giving "(main) (sub)".
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref[Utils._strPref[4]].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        if (wi_Unit2 > 0)
                        {
                            wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref[Utils._strPref[wi_Unit2]].ToString());
                            string ws_Sub = Utils.Get_stringUnit(wi_Unit2, wi_Pref, 0);
                            ws_Unit = "(" + ws_Unit + ") (" + ws_Sub + ")";
                        }
                        else
                        {
                            ws_Unit = "(" + ws_Unit + ")";
                        }
                        break;
                    case 5:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["Length"].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                    case 6:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["Capacity"].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                    case 7:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["Dimension"].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                    case 8:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["IndoorCondition"].ToString());
                        // Code 8 is the only case that passes UnitNo2 on as the third argument,
                        // and the only one returned without parentheses.
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, wi_Unit2);
                        break;
                    case 9:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["Piping"].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                    case 10:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["Weight"].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                    case 12:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["Press"].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                    case 13:
                        // Code 13 uses the fixed value 13 in place of a preference column.
                        wi_Pref = 13;
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                    case 19:
                        wi_Pref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Pref["Hexc_Volume"].ToString());
                        ws_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Pref, 0);
                        ws_Unit = "(" + ws_Unit + ")";
                        break;
                }
            }
            return ws_Unit;
        }

        /// <summary>
        /// ボタンに画像を設定
        /// </summary>
        /// <param name="p_btn"></param>
        /// <param name="pi_kind"></param>
        public void button_Image(Button p_btn, int pi_kind)
        {
            // Kinds 1 and 2 set the foreground image and resize the button to the image. Kinds 3
            // to 11 stretch a background image and keep the button's size. Any other kind leaves
            // the button unchanged.
            switch (pi_kind)
            {
                case 1:
                    p_btn.Image = Resources.ResourceGif.btn_ok;
                    p_btn.Size = Resources.ResourceGif.btn_ok.Size;
                    break;
                case 2:
                    p_btn.Image = Resources.ResourceGif.btn_cancel;
                    p_btn.Size = Resources.ResourceGif.btn_cancel.Size;
                    break;
                case 3:
                    p_btn.BackgroundImage = Resources.ResourceGif.Mbtn_menu;
                    p_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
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

        /// <summary>
        /// LCIDから通貨記号を取得
        /// </summary>
        /// <param name="pi_LCID"></param>
        /// <returns></returns>
        public string get_CurrencySymbol(int pi_LCID)
        {
            string ws_Symbol = "";
            // The culture table is loaded once and cached in a field. The LCID primary key set
            // here is what Rows.Find below depends on.
            if (dtbCultureInfo == null)
            {
                dtbCultureInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_CultureInfo();
                dtbCultureInfo.PrimaryKey = new DataColumn[] { dtbCultureInfo.Columns["LCID"] };
            }
            // A configured DispCurrency that is present and non-empty takes priority over the .NET
            // culture data.
            if (dtbCultureInfo.Columns.Contains("DispCurrency"))
            {
                DataRow wdr = dtbCultureInfo.Rows.Find(pi_LCID);
                if (wdr != null && !wdr.IsNull("DispCurrency") && !string.IsNullOrEmpty(wdr["DispCurrency"].ToString()))
                {
                    ws_Symbol = wdr["DispCurrency"].ToString();
                }
            }
            if (ws_Symbol == "")
            {
                // Fallback: the symbol of the specific culture with the same LCID. If no culture
                // matches, the result is "".
                foreach (CultureInfo wci in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                {
                    if (pi_LCID == wci.LCID)
                    {
                        ws_Symbol = wci.NumberFormat.CurrencySymbol;
                        break;
                    }
                }
            }
            return ws_Symbol;
        }

        /// <summary>
        /// 値引き後の金額を計算
        /// </summary>
        public double Calc_UnitPrice(DataRow pdtR_Basic, string ps_Unit_Price, string Discount_Rate, string Discount_amount, string qty)
        {
            int wi_Rounding = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Basic["Rounding"].ToString());
            int wi_Decimal = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Basic["Decimal_PointNumber"].ToString());
            double wd_Price = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Unit_Price);
            double wd_Rate = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Discount_Rate);
            double wd_Amount = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Discount_amount);
            double wd_Qty = ClsSTC_GLB.STC_GLB.Cnvrt_Double(qty);
            // The percentage discount applies to the line total and the fixed discount is then
            // taken off once. For example, price 1000, quantity 3, rate 10 and amount 50 give 1000
            // × 3 × 0.9 − 50 = 2650.
            double wd_Ret = wd_Price * wd_Qty * (1d - wd_Rate / 100d) - wd_Amount;
            // Rounding mode 1 rounds down and 2 rounds up, to Decimal_PointNumber places. Any
            // other value uses Utils.RoundNumber.
            if (wi_Rounding == 1)
            {
                wd_Ret = Utils.ToRoundDown(wd_Ret, wi_Decimal);
            }
            else if (wi_Rounding == 2)
            {
                wd_Ret = Utils.ToRoundUp(wd_Ret, wi_Decimal);
            }
            else
            {
                wd_Ret = Utils.RoundNumber(wd_Ret, wi_Decimal);
            }
            return wd_Ret;
        }

        /// <summary>
        /// 小型室内機かどうか
        /// </summary>
        public bool Is_SmallIndoor(string ps_INDR_Model, out double pd_INDR_ModelCD)
        {
            pd_INDR_ModelCD = 0d;
            bool b_Ret = false;
            int wi_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable wdt_Spec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi_Model);
            // A model counts as small only if a spec row exists and its BF_Para is null. Only then
            // is the capacity code returned; otherwise the out value stays 0.
            if (wdt_Spec.Rows.Count > 0 && wdt_Spec.Rows[0]["BF_Para"] == DBNull.Value)
            {
                b_Ret = true;
                pd_INDR_ModelCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Spec.Rows[0]["INDR_ModelCD"].ToString());
            }
            return b_Ret;
        }

        /// <summary>
        /// サブフォルダを含む全ファイル名を取得
        /// </summary>
        public void Get_AllFileName(string p_Directory, ref List<string> plst_Fname)
        {
            // A missing directory adds nothing. Files are added before recursing into subfolders,
            // in depth-first order, into the caller's list. An exception from the directory calls
            // leaves whatever was already added.
            if (Directory.Exists(p_Directory))
            {
                foreach (string ws_File in Directory.GetFiles(p_Directory))
                {
                    plst_Fname.Add(ws_File);
                }
                foreach (string ws_Dir in Directory.GetDirectories(p_Directory))
                {
                    Get_AllFileName(ws_Dir, ref plst_Fname);
                }
            }
        }

        /// <summary>
        /// サブフォルダを除くファイル名を取得
        /// </summary>
        public List<string> Get_AllFiles_Excpt_SubDir(string p_Directory)
        {
            List<string> wlst_Fname = new List<string>();
            // Only the top level is listed, into a new list. A missing directory gives an empty
            // list.
            if (Directory.Exists(p_Directory))
            {
                foreach (string ws_File in Directory.GetFiles(p_Directory))
                {
                    wlst_Fname.Add(ws_File);
                }
            }
            return wlst_Fname;
        }

        public bool IsSuperviser()
        {
            bool b_Ret = false;
            // Only whether the file exists in the startup folder matters; its contents are not
            // read.
            if (File.Exists(Utils.PathCombine(new string[] { Application.StartupPath, "superviser.txt" })))
            {
                b_Ret = true;
            }
            return b_Ret;
        }

        /// <summary>
        /// 電源線の表示設定をユーザー既定値で更新
        /// </summary>
        public void Update_D_Project_PwLine(ref DataRow p_deRow)
        {
            // The first user-default row supplies all five power-line display settings. Without
            // one, all five are set to 0.
            if (Utils._dtUserDefault.Rows.Count > 0)
            {
                p_deRow["dsp_Cable"] = Utils._dtUserDefault.Rows[0]["dsp_Cable"];
                p_deRow["dsp_MCA"] = Utils._dtUserDefault.Rows[0]["dsp_MCA"];
                p_deRow["dsp_Breaker"] = Utils._dtUserDefault.Rows[0]["dsp_Breaker"];
                p_deRow["dsp_Voltage"] = Utils._dtUserDefault.Rows[0]["dsp_Voltage"];
                p_deRow["WiringPline"] = Utils._dtUserDefault.Rows[0]["WiringPline"];
                return;
            }
            p_deRow["dsp_Cable"] = 0;
            p_deRow["dsp_MCA"] = 0;
            p_deRow["dsp_Breaker"] = 0;
            p_deRow["dsp_Voltage"] = 0;
            p_deRow["WiringPline"] = 0;
        }

        public void make_VacantProject_PowerData()
        {
            // The user-default power-line and total-power tables are copied and inserted, both
            // with first argument 1.
            DataTable wdt_PowerLine = Copy_Userdefault_PowerLine();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PowerLineInfo(1, wdt_PowerLine);
            DataTable wdt_TtlPower = Copy_Userdefault_TtlPower();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(1, wdt_TtlPower);
        }

        public void Change_UserDefault_Voltage(int pi_Voltage)
        {
            // The first value of DB config 4 must be "1". Because of short-circuit evaluation, the
            // stored voltage is not read otherwise. The file is written only when the voltage
            // actually changes.
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBConfig(4)[0] == "1"
                && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["voltage"].ToString()) != pi_Voltage)
            {
                Utils._dtUserDefault.Rows[0]["voltage"] = pi_Voltage;
                Utils.WriteUserDefault();
            }
        }

        public List<_ArgumentInfo> Meka_ArgumentList()
        {
            // ArgNo 0 carries the folder argument and ArgNo 1 the series.
            return new List<_ArgumentInfo>()
            {
                new _ArgumentInfo() { ArgNo = 0, Argument = Utils._argFolder },
                new _ArgumentInfo() { ArgNo = 1, Argument = Utils._Series }
            };
        }

        public bool AirFlow_Control(int pi_airFlow, int pi_INDR_Type)
        {
            bool b_Ret = false;
            // An airflow value of 1 returns false without querying the database. Otherwise the
            // result follows whether the type shows airflow for the current series.
            if (pi_airFlow == 1)
            {
                b_Ret = false;
            }
            else if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(pi_INDR_Type, Utils._Series))
            {
                b_Ret = false;
            }
            else
            {
                b_Ret = true;
            }
            return b_Ret;
        }

        public void reset_Prefarence_Std()
        {
            DataTable wdt_Default = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Preference();
            // Only the Press preference is compared, as strings, and the config is saved only when
            // it differs from the default.
            if (Utils._dtPrefernce.Rows[0]["Press"].ToString() != wdt_Default.Rows[0]["Press"].ToString())
            {
                Utils._dtPrefernce.Rows[0]["Press"] = wdt_Default.Rows[0]["Press"];
                Utils.WriteConfig();
            }
        }

        /// <summary>
        /// OAU/DX/AHUの室内機種別が使用可能か
        /// 0:なし 1:あり -1:廃止
        /// </summary>
        public int[] Is_IndrType_OAUDx_Available()
        {
            // Index 0, 1 and 2 correspond to indoor type codes 30000, 30001 and 30005 in the V2
            // series. Each entry is 0 with no row, 1 when present, and -1 when the first row's
            // Discon_Flg is 1.
            int[] wi_Ret = new int[3];
            DataTable wdt_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30000);
            if (wdt_Type.Rows.Count > 0)
            {
                wi_Ret[0] = 1;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_Type.Rows[0]["Discon_Flg"].ToString()) == 1)
                {
                    wi_Ret[0] = -1;
                }
            }
            wdt_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30001);
            if (wdt_Type.Rows.Count > 0)
            {
                wi_Ret[1] = 1;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_Type.Rows[0]["Discon_Flg"].ToString()) == 1)
                {
                    wi_Ret[1] = -1;
                }
            }
            wdt_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30005);
            if (wdt_Type.Rows.Count > 0)
            {
                wi_Ret[2] = 1;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_Type.Rows[0]["Discon_Flg"].ToString()) == 1)
                {
                    wi_Ret[2] = -1;
                }
            }
            return wi_Ret;
        }

        public void ForcedChange_OAUDx_Status()
        {
            bool wb_Changed = false;
            int[] wi_Available = Is_IndrType_OAUDx_Available();
            // OAU use is switched off both when the type is missing and when it is discontinued.
            if (wi_Available[0] == 0)
            {
                Utils._dtPrefernce.Rows[0]["OAU_Use"] = 0;
                wb_Changed = true;
            }
            else if (wi_Available[0] == -1)
            {
                Utils._dtPrefernce.Rows[0]["OAU_Use"] = 0;
                wb_Changed = true;
            }
            // DX and AHU are switched off only when their type is missing. A discontinued DX or
            // AHU keeps its setting.
            if (wi_Available[1] == 0)
            {
                Utils._dtPrefernce.Rows[0]["DX_Use"] = 0;
                wb_Changed = true;
            }
            if (wi_Available[2] == 0)
            {
                Utils._dtPrefernce.Rows[0]["AHU_Use"] = 0;
                wb_Changed = true;
            }
            // The config is written once, and only if something was reset, even if the reset value
            // was already 0.
            if (wb_Changed)
            {
                Utils.WriteConfig();
            }
        }

        public void ForceChange_AshraeUse()
        {
            // Only a non-zero ASHRAE setting is checked. It is reset to 0 and saved when either
            // the maximum releasable charge setting or ASHRAE use for the unit is unavailable.
            if (Utils.GetPrefernceString(Utils._dtPrefernce, enm_Preference.enm_AshraeUse, "") != 0.ToString())
            {
                if (!Utils.IsMaximumReleasableChargeSettingAvailable(Utils._dtPrefernce)
                    || !Utils.IsAshraeUseEnabledForUnit(Utils._dtPrefernce))
                {
                    string ws_Column = Utils.GetPrefernceColumnName(enm_Preference.enm_AshraeUse);
                    Utils._dtPrefernce.Rows[0][ws_Column] = 0;
                    Utils.WriteConfig();
                }
            }
        }

        public bool Is_IndrType_Available(int pi_INDR_Type)
        {
            bool b_Ret = false;
            // The lookup always uses the V2 series, whatever the current series is.
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), pi_INDR_Type).Rows.Count > 0)
            {
                b_Ret = true;
            }
            return b_Ret;
        }
    }
}
