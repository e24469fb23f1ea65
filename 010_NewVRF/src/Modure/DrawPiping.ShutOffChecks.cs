/*
 * Maintains the shut-off valve groups kept in gdt_ShutOff, where rows sharing an ID form one group
 * and the group's head row is the one whose INDR_Index equals that ID, and checks those groups
 * against capacity ranges, alarm counts and refrigerant leak limits. Update_ShutOffs walks each
 * head row, rebuilds the connection view through UpdateCInfo, gathers the group's indoor units and
 * passes them to Engine_ShutOff, releasing the group's member rows when that returns false. The
 * leak checks add per-pipe amounts read from gdv_IndrPP and g_dtViwConnect, cap the total at
 * gd_RefMax and compare it with the room limit from MaxRef. The remaining methods edit or delete
 * group rows, clear error marks in gdt_R32Option, redraw flagged valves and map drawing columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF.CustomTool;
using System.Linq;
using GalraTra;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        #region テスト
        /// <summary>
        /// 選択された室内機のn件目の室内機に繋がっている室内機を返す
        /// </summary>
        /// <param name="ps_ID">遮断弁ID</param>
        /// <returns>繋がった室内機リスト</returns>
        public List<IndoorPipeUnit> ListIndoor(string ps_ID)
        {
            // ps_ID is placed into the filter without quotes, so it must be number text; this
            // Select runs before the try, so a bad filter throws to the caller instead of giving
            // an empty list.
            DataRow[] drs = gdt_ShutOff.Select(string.Format("ID = {0}", ps_ID));
            List<IndoorPipeUnit> list_indr = new List<IndoorPipeUnit>(); //遮断弁

            try
            {
                if (IndoorUnits == null || drs == null || drs.Length == 0) return list_indr;

                // The result follows row order, then IndoorUnits order, and a unit is added once
                // for every row that names it. Example: rows 3 and 5 in group 3 return units 3 and
                // 5.
                foreach (DataRow dr in drs)
                {
                    foreach (IndoorPipeUnit indr in IndoorUnits)
                    {
                        if (dr["INDR_Index"].ToString() == indr.INDR_Index.ToString()) list_indr.Add(indr);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ListIndoor: ", e);
                // Any failure while matching gives an empty list, never a partial one.
                list_indr.Clear();
            }
            return list_indr;
        }
        /// <summary>
        /// 負荷容量を求める
        /// </summary>
        public double CapaIndoor(string ps_ID)
        {
            // Stays 0 when IndoorUnits is null, when nothing matches, or when the try fails.
            double capa = 0;
            DataRow[] drs = gdt_ShutOff.Select(string.Format("ID = {0}", ps_ID));

            if (IndoorUnits == null || drs == null) return capa;

            try
            {
                // With no group rows for ps_ID, the capacity of the single unit whose INDR_Index
                // equals ps_ID is used; this is an assignment, so if several units match, the last
                // one wins.
                if (drs.Length == 0)
                {
                    foreach (IndoorPipeUnit indr in IndoorUnits)
                    {
                        if (indr.INDR_Index == ps_ID)
                            capa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, indr.INDR_ModelCD);
                    }
                }

                // For a group, each member's capacity from uc.formatstdDegitDouble is summed.
                // Example: group 3 holding units 3 and 5 with 2.8 and 3.6 gives 6.4. When drs is
                // empty this loop adds nothing, so the fallback value above is kept.
                foreach (DataRow dr in drs)
                {
                    foreach (IndoorPipeUnit indr in IndoorUnits)
                    {
                        if (dr["INDR_Index"].ToString() == indr.INDR_Index.ToString())
                            capa += uc.formatstdDegitDouble(enm_Preference.enm_Capacity, indr.INDR_ModelCD);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CapaIndoor: ", e);
                capa = 0;
            }
            return capa;
        }
        /// <summary>
        /// 能力値チェック
        /// </summary>
        /// <param name="ps_ID">室内機ナンバー</param>
        /// <returns></returns>
        public bool check_ShutOffCapa(string ps_ID)
        {
            bool ret = false;

            try
            {
                // The group's total capacity is checked against the range of the valve model that
                // SOModel gives for ps_ID; only the first gdt_SOCapa row for that model is read.
                double capa = CapaIndoor(ps_ID);
                DataRow[] drs = gdt_SOCapa.Select(String.Format("OpnName = {0}", Utils.StringAdd(SOModel(ps_ID))));

                // No range row for the model counts as a failed check.
                if (drs.Length == 0) return false;
                double d_minCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["CapaMin"].ToString()));
                double d_maxCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["CapaMax"].ToString()));

                // The lower bound is exclusive and the upper inclusive. Example: min 10, max 20
                // gives false for 10 and true for 20. checkShutoffCapa uses inclusive bounds on
                // both ends instead.
                if (d_minCapa < capa && capa <= d_maxCapa) ret = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("check_ShutOffCapa: ", e);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 遮断弁データ処理
        /// <summary>
        /// 遮断弁配置更新
        /// </summary>
        public void Update_ShutOff(List<IndoorPipeUnit> _li)
        {
            // The group ID comes from ShutOffID and the whole group is rebuilt from _li under that
            // ID.
            int pi_ID = ShutOffID(_li); //対象のID取得
            double pd_len = 0;

            // Select returns an array, so removing rows inside the loop doesn't disturb the
            // iteration.
            DataRow[] _drs = gdt_ShutOff.Select(string.Format("ID = {0}", pi_ID));

            //対象IDの遮断弁を消去
            foreach (DataRow _dr in _drs)
            {
                // Only the head row carries a stored pipe length; it is saved before the row is
                // removed so it can be written back below.
                if (_dr["INDR_Index"].ToString() == pi_ID.ToString())
                    pd_len = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dr["Plength"].ToString());

                gdt_ShutOff.Rows.Remove(_dr);
            }

            //遮断弁対象リストから再度登録
            foreach (IndoorPipeUnit indr in _li)
            {
                // One row per unit in _li. Only the unit whose INDR_Index equals the group ID gets
                // the saved length back, so if that unit is not in _li the length is lost.
                DataRow _dr = gdt_ShutOff.NewRow();
                _dr["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx);
                _dr["ID"] = pi_ID;
                _dr["INDR_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indr.INDR_Index);
                if (indr.INDR_Index == pi_ID.ToString())
                    _dr["Plength"] = pd_len.ToString();
                gdt_ShutOff.Rows.Add(_dr);
            }
        }

        /// <summary>
        /// 遮断弁の長さを更新
        /// </summary>
        public void Update_ShutOffLen(int pi_INDR_Index, double pd_len)
        {
            // The same number fills both ID and INDR_Index, so this finds only the head row of the
            // group that this unit heads.
            DataRow[] _drs = gdt_ShutOff.Select(string.Format("ID = {0} and INDR_Index = {0}", pi_INDR_Index));

            // Without a head row a new single-unit group is created, so setting a length also
            // creates the valve.
            if (_drs.Length == 0)
            {
                DataRow _dr = gdt_ShutOff.NewRow(); //遮断弁追加
                _dr["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx);
                _dr["ID"] = pi_INDR_Index;
                _dr["INDR_Index"] = pi_INDR_Index;
                _dr["Plength"] = pd_len.ToString();
                gdt_ShutOff.Rows.Add(_dr);
            }
            else
                _drs[0]["Plength"] = pd_len.ToString();
        }
        /// <summary>
        /// 遮断弁を更新していく
        /// </summary>
        public void Update_ShutOffs()
        {
            // The table is tested for null only after cons_ShutOff has run.
            cons_ShutOff();
            if (gdt_ShutOff == null || gdt_ShutOff.Rows.Count == 0) return;
            // Picks one head row per group (ID equals INDR_Index), leaving out index 0.
            DataRow[] _drs = gdt_ShutOff.Select(string.Format("ID = INDR_Index and INDR_Index <> {0}", 0)); //遮断弁抽出

            //遮断弁チェック
            if (g_IndrUnit == null) return;
            // The connection view is rebuilt before any group is checked, so the checks read the
            // current unit layout.
            UpdateCInfo();
            foreach (DataRow _dr in _drs)
            {
                // All rows of this group, the head row included.
                DataRow[] _drsIn = gdt_ShutOff.Select(string.Format("ID = {0}", _dr["ID"].ToString()));
                List<IndoorPipeUnit> li = new List<IndoorPipeUnit>();

                // Units are collected in g_IndrUnit order, each at most once thanks to the break.
                foreach (IndoorPipeUnit i in g_IndrUnit)
                {
                    foreach (DataRow drsv in _drsIn)
                    {
                        if (i.INDR_Index == drsv["INDR_Index"].ToString())
                        {
                            li.Add(i);
                            break;
                        }
                    }
                }
                // When Engine_ShutOff rejects the group, its member rows are dropped and only the
                // head row is left.
                if (!Engine_ShutOff(li, true)) //設定変更するのみ
                    Release_ShutOff(li);
            }
        }
        /// <summary>
        /// Rebuilds dtViwConnect from g_IndrUnit: one row per unit per Dan stage, using the schema
        /// of Utils._dstOutdoor.Tables[1] without its rows. CnectOrder is the unit's index plus 1,
        /// so the first unit is order 1.
        /// </summary>
        private void UpdateCInfo()
        {
            DataTable tmpPiping = Utils._dstOutdoor.Tables[1].Clone();

            foreach (IndoorPipeUnit indr in g_IndrUnit)
            {
                for (int k = 0; k < indr.DanGrNo.Count; k++)
                {
                    DataRow row = tmpPiping.NewRow();
                    row["Outdr_Index"] = gs_OutdrIdx;
                    row["Series"] = Utils._Series;
                    row["CnectOrder"] = indr.index + 1;
                    row["Dan"] = k;
                    row["DanInfo"] = indr.DanGrNo[k];
                    // Header info is written only on the unit's HeaderDan stage; every other stage
                    // gets 0.
                    row["HdrInfo"] = indr.HeaderDan == k ? indr.HdrInfo : 0;
                    row["SPInfo"] = indr.SPInfo[k];

                    // At the unit's CurrentDan, a UE or UE_Mini type overrides SPInfo with 100,
                    // and otherwise a unit that has an EV kit connected gets enm_SPInfo.EVKit; the
                    // UE test comes first, so it wins when both apply.
                    int itype = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indr.INDR_Type);
                    // ユーティリティ エバポレータの場合
                    if ((itype == (int)enm_IndrType.UE || itype == (int)enm_IndrType.UE_Mini) && k == indr.CurrentDan)
                        row["SPInfo"] = 100;
                    // EEVKIT接続時
                    else if (DA.Is_Connect_EVKit(indr.INDR_Model) && k == indr.CurrentDan) row["SPInfo"] = (int)enm_SPInfo.EVKit;

                    //行追加
                    row["Sum_INDR_ModelCD_Hor"] = indr.TtlModelCD[k].Hol;
                    row["Sum_INDR_ModelCD_Ver"] = indr.TtlModelCD[k].Ver;
                    tmpPiping.Rows.Add(row);
                }
            }
            // Replaces the previous view; earlier references to the old DataView keep showing the
            // old table.
            dtViwConnect = new DataView(tmpPiping);
        }
        #endregion

        #region 遮断弁チェック関連
        /// <summary>
        /// 発報設定チェック
        /// </summary>
        public bool Release_ShutOff(List<IndoorPipeUnit> _li)
        {
            // True only when a shut-valve option row for the group was found and cleared.
            bool flg = false;
            // The group ID here comes from ShutOffID_In, not ShutOffID.
            int pi_ID = ShutOffID_In(_li);

            // Only rows of the shut-valve type are considered. The match at 242 tests the row
            // alone, so a non-empty _li only lets the test run, while an empty _li clears nothing
            // and returns false.
            foreach (DataRow dr in gdt_R32Option.Rows)
            {
                if (dr["R32Safe"].ToString() != enm_R32Safe.ShutValve.ToString()) continue;
                foreach (IndoorPipeUnit indr in _li)
                {
                    if (dr["INDR_Index"].ToString() == pi_ID.ToString())
                    {
                        {//エラー描画を消去
                            // Removes the drawn error position and flag, so draw_ErrSO skips this
                            // row afterwards.
                            dr["ro"] = DBNull.Value;
                            dr["co"] = DBNull.Value;
                            dr["err"] = false;
                            flg = true;
                        }
                        break;
                    }
                }
                // Stops at the first matching option row.
                if (flg) break;
            }

            if (flg)
            {
                // Member rows only: the head row (INDR_Index equal to the ID) is kept so the valve
                // itself stays.
                DataRow[] drs = gdt_ShutOff.Select(string.Format("ID = {0} and INDR_Index <> {0}", pi_ID));

                if (drs.Length == 0) return flg;

                foreach (DataRow dr in drs)
                {
                    if (dr["INDR_Index"].ToString() != pi_ID.ToString())
                        gdt_ShutOff.Rows.Remove(dr);
                }
            }
            return flg;
        }
        /// <summary>
        /// 発報設定チェック with ID
        /// </summary>
        public void Release_ShutOff(int pi_ID)
        {
            if (gdt_ShutOff == null || gdt_ShutOff.Rows.Count == 0) return;

            // Same release as above without the option-row check; the head row is kept.
            DataRow[] drs = gdt_ShutOff.Select(string.Format("ID = {0} and INDR_Index <> {0}", pi_ID));

            if (drs.Length == 0) return;

            foreach (DataRow dr in drs)
                gdt_ShutOff.Rows.Remove(dr);

        }
        /// <summary>
        /// 削除
        /// </summary>
        public void Delete_ShutOff(int pi_ID)
        {
            if (gdt_ShutOff == null || gdt_ShutOff.Rows.Count == 0) return;

            // Removes the whole group, head row included.
            DataRow[] drs = gdt_ShutOff.Select(string.Format("ID = {0}", pi_ID));

            if (drs.Length == 0) return;

            foreach (DataRow dr in drs)
                gdt_ShutOff.Rows.Remove(dr);
        }
        /// <summary>
        /// 削除with Index
        /// </summary>
        public void Delete_ShutOffIn(int pi_INDR_Index)
        {
            if (gdt_ShutOff == null || gdt_ShutOff.Rows.Count == 0) return;

            // Removes the group this unit heads and also this unit's membership in any other
            // group.
            DataRow[] drs = gdt_ShutOff.Select(string.Format("ID = {0} or INDR_Index = {0}", pi_INDR_Index));

            if (drs.Length == 0) return;

            foreach (DataRow dr in drs)
                gdt_ShutOff.Rows.Remove(dr);
        }
        /// <summary>
        /// ヘッダが対象に
        /// </summary>
        /// <param name="pi_CnectOrder"></param>
        /// <param name="pi_Dan"></param>
        /// <returns></returns>
        public bool isHeader(int pi_CnectOrder, int pi_Dan)
        {
            bool recv = false;
            // True when the connection view has any row at this order and stage with HdrInfo 1.
            if (g_dtViwConnect.ToTable().Select(string.Format("CnectOrder = {0} and Dan = {1} and HdrInfo = 1", pi_CnectOrder, pi_Dan)).Length != 0) recv = true;
            return recv;
        }
        #endregion

        #region 冷媒漏れ遮断弁関連
        /// <summary>
        /// 遮断弁の能力値チェック
        /// </summary>
        /// <param name="ps_model">遮断弁モデル</param>
        /// <param name="pd_capa">能力値</param>
        private bool checkShutoffCapa(string ps_model, double pd_capa)
        {
            bool ret = false;

            // The first range row of the model is used; no row means a failed check.
            DataRow[] drs = gdt_SOCapa.Select(String.Format("OpnName = {0}", Utils.StringAdd(ps_model)));

            if (drs.Length == 0)
                return ret;

            // Both bounds are inclusive here and the raw table values are used without
            // uc.formatstdDegitDouble. Example: min 10, max 20, capacity 10 gives true.
            if (pd_capa < ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["CapaMin"].ToString())
                || ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["CapaMax"].ToString()) < pd_capa)
                return ret;

            ret = true;
            return ret;
        }

        /// <summary>
        /// 漏れ遮断弁平均長さ取得　3月度改修 20万台対応
        /// </summary>
        /// <param name="pi_x">該当行</param>
        /// <param name="pi_y">該当列</param>
        /// <returns>配管長</returns>
        private double ShutOffLen(int pi_x, int pi_y)
        {
            double ret = 0d;
            try
            {
                // このパターンなら座標を表示されていない0dan部分に変更　その他はこの処理通さない
                if (pi_x == 1 && pi_y == (int)enm_RefLoc.DanNo0 && g_IndrUnit != null && g_IndrUnit.Length == 1)
                {
                    pi_y = (int)enm_RefLoc.DanNo_1;
                }
                // ヘッダと0入力切替
                if (pi_x == 1 && pi_y == (int)enm_RefLoc.DanNo0
                    && isHeader(pi_x, 1)
                    && g_dtViwConnect.ToTable().Select(string.Format(
                    "CnectOrder = {0} and Dan = {1} and SPInfo = {2}", pi_x, pi_y, 0)).Length != 0)
                {
                    pi_y = 1;
                }

                DataRow[] drs = gdv_IndrPP.ToTable().Select(string.Format("CnectOrder = {0} and Dan = {1}", pi_x, pi_y));
                // Only the first matching row is read; no row or any exception gives 0.
                if (drs.Length != 0) ret = ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["Plength"].ToString());//データなし
            }
            catch (Exception e)
            {
                Console.WriteLine("ShutOffLen: ", e);
                ret = 0d;
            }
            return ret;
        }

        /// <summary>
        /// EEVKIT平均長さ取得
        /// </summary>
        /// <param name="_i">対象の室内機</param>
        /// <returns>配管長</returns>
        private double EEVKitLen(IndoorPipeUnit _i)
        {
            double ret = 0d;

            try
            {
                // Sorting by Dan descending makes the first row the highest stage of that unit,
                // whose length is returned.
                DataRow[] drs = gdv_IndrPP.ToTable().Select(string.Format("CnectOrder = {0}", _i.index + 1), "Dan DESC");
                if (drs.Length != 0) ret = ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["Plength"].ToString());//データなし
            }
            catch (Exception e)
            {
                Console.WriteLine("EEVKitLen: ", e);
                ret = 0d;
            }
            return ret;
        }

        /// <summary>
        /// 漏洩冷媒量チェック
        /// </summary>
        /// <param name="ps_ID">遮断弁ID</param>
        /// <param name="_li">対象リスト．Nullで「ShutOffID(_li)」の対象全が対象</param>
        /// <returns>NGフラグ</returns>
        public bool checkShutOffRef(String ps_ID, List<IndoorPipeUnit> _li)
        {
            bool ret = false;

            // Returns false (no NG) without logging when SortIndoors fails or there is no pipe
            // data.
            if (!SortIndoors(_li) || (gdv_IndrPP?.Count ?? 0) == 0) return ret;

            // 対象箇所のIDと被るところを取得する　新規に出来た遮断弁持たないものは配管の長さは0　位置だけ抜き取る形
            DataRow dr = SOInfo(ps_ID);

            // Without a valve info row the position defaults to row DanNo1, stage 0.
            int ro = dr == null ? (int)enm_RefLoc.DanNo1 : ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["ro"].ToString());
            int co = dr == null ? 0 : ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["co"].ToString());

            DataTable dtP = gdv_IndrPP.ToTable();

            // The total starts from gd_RefDel and every pipe and unit amount is added on top.
            double refC = gd_RefDel;
            double contL;
            double pareL = ShutOffLen(ps_ID); // 配管長さ
            DataRow[] drs;

            foreach (IndoorPipeUnit indr in _li)
            {
                int cnectOrder = indr.index + 1;
                // Stages from the valve's stage co upward that are either a header stage where
                // CnectOrder equals DanInfo, or a port with no SP or an EV kit.
                DataRow[] drs_ViRow = g_dtViwConnect.ToTable().Select(String.Format("( CnectOrder = {0} and Dan >= {1} ) and (( HdrInfo = {2} and CnectOrder = DanInfo ) or ( SPInfo = {3} or SPInfo = {4} ))",
                                                                            cnectOrder, co, (int)enm_HdrInfo.Header, (int)enm_SPInfo.NoSP, (int)enm_SPInfo.EVKit));

                int dan;
                bool blCnectEVKit = false;

                foreach (DataRow dr_ViRow in drs_ViRow)
                {
                    dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_ViRow["dan"].ToString());
                    drs = dtP.Select(string.Format("CnectOrder = {0} and Dan = {1}", cnectOrder, dan));
                    // Stages with no pipe data in gdv_IndrPP add nothing.
                    if (drs.Length == 0) continue; //表示ポートに該当なし

                    contL = ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["Plength"].ToString());

                    // At the valve's own position the valve section is taken away: without an info
                    // row the length becomes pipe length minus pareL, otherwise pareL alone.
                    // Example: 8 and 3 give 5, or 3.
                    if (cnectOrder == ro && dan == co) //該当箇所なら遮断弁分の長さ減らす
                        contL = dr == null ? contL - pareL : pareL;

                    // Set before the skip below, so the EV kit flag holds even when nothing is
                    // added.
                    if ((int)enm_SPInfo.EVKit == int.Parse(dr_ViRow["SPInfo"].ToString())) blCnectEVKit = true;

                    // A valve at row 0, stage 0 adds no per-stage amounts, but each unit's tip
                    // amount below is still added.
                    if (ro == 0 && co == 0) continue; // 遮断弁設定位置が始端なら冷媒量と漏れ量計算しない
                    // Uses index 2 of the diameter entry for this stage; stages beyond the
                    // diameter list are skipped.
                    if (dan < indr.PipeDiameter.Count) refC += CM.LeakAmountP(indr.PipeDiameter[dan][2], contL, gi_OutDR_Type);// ポートナンバー確認 2012 0822 dan 0 コンテ長はどのポートとするか 配管径
                }

                drs = dtP.Select(string.Format("CnectOrder = {0} and Dan = {1}", cnectOrder, (int)enm_RefLoc.DanNo_1));
                // A unit without a DanNo_1 row ends the whole check with false, before logging and
                // before any later units.
                if (drs.Length == 0) return ret;

                contL = ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["Plength"].ToString());

                int _lastDan = indr.PipeDiameter.Count - 1; // 追加冷媒量をプラスされる箇所 3月改修 先端の配管径 2017.01.23
                if (_li.Count == 1) // 指定した室内機が1つの場合
                    contL = dr == null ? contL - pareL : pareL + ((blCnectEVKit) ? contL : 0);
                // The tip adds the amount for index 0 of the last diameter entry plus gd_RefCoefIU
                // times the unit capacity from uc.CnvertStd2KWCapacity; a unit with no diameters
                // adds nothing here.
                if (_lastDan >= 0) refC += CM.LeakAmountP( indr.PipeDiameter[_lastDan][0], contL, gi_OutDR_Type ) + gd_RefCoefIU * uc.CnvertStd2KWCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(indr.INDR_ModelCD.ToString()));
            }

            Utils.WriteLog(string.Format("（遮断弁）最大漏洩冷媒量 = {0}, 合計冷媒量 = {1}", gd_RefMax, refC), false);

            // The total can't go above gd_RefMax.
            refC = (gd_RefMax < refC) ? gd_RefMax : refC;

            // 修正 2012 0904 ログ出力が無いので追加
            Utils.WriteLog(string.Format("（遮断弁）漏洩冷媒量 を [ {0} ] として扱う", refC), false);

            if (_li.Count == 0)
                Utils.WriteLog("★★対象の室内機が存在しない。★★", false);

            double limit = MaxRef(_li);
            Console.WriteLine(string.Format("ShutOff ID={0}: LeakRef={1}  LimitRef={2} ({3})", ps_ID, refC, limit, DateTime.Now));
            Utils.WriteLog(string.Format("（遮断弁）対象の室内機が設置されている部屋の最小面積で判断した漏洩可能な冷媒量は、 [ {0} ] ", limit), false);

            // 遮断弁の漏洩時使用可能面積をチェック
            // 0の時は漏洩範囲内ではないし、リミットが0.0125以下の時は設置できないので単にスルー 条件に修正 2013.10.04
            if (0 < limit && limit < refC)
            {
                Utils.WriteLog("（遮断弁）漏洩可能冷媒量 < 漏洩冷媒量のため　NG ", false);
                ret = true;
            }
            else
            {
                Utils.WriteLog("（遮断弁）漏洩可能冷媒量 < 0 (未設定), または、漏洩冷媒量 <= 漏洩可能冷媒量のため　OK ", false);
            }

            return ret;
        }


        public void checkRBShutOffRef(int indoor_index)
        {
            bool retF = false;

            // The result is written to g_RbUnit[id].HasError, not returned; this early return
            // leaves the flag as it was.
            if (gdv_IndrPP == null || gdv_IndrPP.Count == 0) return;

            DataTable dtP = gdv_IndrPP.ToTable();

            #region 漏洩冷媒量計算
            double refC = gd_RefDel;
            double contL;
            DataRow[] drs;

            int id = indoor_index;      // RBインデックス

            //チェック処理抜け対策
            if (g_RbUnit == null) return;

            // id is used both into g_RbUnit and into g_IndrUnit, so the two arrays must line up by
            // index. li is the 0-based position one below DanGrNo[di].
            int di = g_RbUnit[id].CurrentDan;                        // 漏洩エリア開始分岐段
            int li = g_IndrUnit[id].DanGrNo[di] - 1;                 // 漏洩エリア終了分岐器
            int rb_info = g_RbUnit[li].RBinfo;               //  RBの配置を調べる

            // Only RBinfo values 0, 2, 3 and 4 are checked; any other value clears the error flag
            // and stops.
            switch (rb_info)
            {
                case 0:
                case 2:
                case 3:
                case 4:
                    break;
                default:
                    g_RbUnit[id].HasError = retF;
                    return;
            }

            Utils.ProcessAttach();

            #region 対象の室内機を作る
            // 漏洩範囲の取得

            // 選択したRBより下で自分と同じ分岐器に通じる室内機
            // ●どこまで配管が付けられているか１０段まで調べる
            // ●漏洩を起こす箇所から流れてこない室内機
            // 以上を除外する

            //漏洩を起こす可能性のある室内機リストの作成
            List<IndoorPipeUnit> li_indor = new List<IndoorPipeUnit>();
            // A unit is a candidate when it has a stage di, shares the selected unit's DanGrNo at
            // that stage and uses the same nozzle as the selected RB.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // ① 流れる最後の分岐器が選択した分岐器の１下である
                // ② 変化してくれればDan数見る必要なし
                // ③ 選択したポート番号 d0 == d1
                // ④ 選択した分岐段の次の分岐段「また」は　選択した分岐段Dan数師と同じ
                // ⑤ CurrentDan分岐段後のポートにしかつながらない
                // ⑥ こういう時［top, before, end］
                if (di < g_IndrUnit[i].DanGrNo.Count && // ③
                    li == g_IndrUnit[i].DanGrNo[di] - 1 && g_IndrUnit[i].DanGrNo[di] == g_IndrUnit[id].DanGrNo[di] && // ③
                    g_RbUnit[i].NozzleNo == g_RbUnit[id].NozzleNo) // ④
                {
                    bool apns_in = false; // 追加条件　分岐器の後ろにしかない室内機はカウントしない
                    // It is then kept if its CurrentDan is di, if its next stage points to the
                    // selected unit (id plus 1), or if the selected RB has RBinfo NoRB.
                    if (di == g_IndrUnit[i].CurrentDan) { apns_in = true; } else
                    if (g_IndrUnit[i].DanGrNo[di + 1] == id + 1) { apns_in = true; }
                    if (((int)enm_RBInfo.NoRB == g_RbUnit[id].RBinfo) || apns_in) //RBが設定されていないので追加
                    {
                        li_indor.Add(g_IndrUnit[i]); // ⑥ ⑤
                        Utils.WriteLog(string.Format("id = {0}, RB PortNo = {1}, g_IndrUnit[id].INDR_Index = {2}", id, g_RbUnit[id].PortString, g_IndrUnit[i].INDR_Index), false);
                    }
                }
            }
            #endregion


            foreach (IndoorPipeUnit indr in li_indor)
            {
                int cnectOrder = indr.index + 1;
                // Unlike the valve check, stage di itself is excluded (Dan > di) and no valve
                // length is subtracted.
                DataRow[] drs_ViRow = g_dtViwConnect.ToTable().Select(String.Format("( CnectOrder = {0} and Dan > {1} ) and (( HdrInfo = {2} and CnectOrder = DanInfo ) or ( SPInfo = {3} or SPInfo = {4} ))",
                                                                            cnectOrder, di, (int)enm_HdrInfo.Header, (int)enm_SPInfo.NoSP, (int)enm_SPInfo.EVKit));


                int dan;
                foreach (DataRow dr_ViRow in drs_ViRow)
                {
                    dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_ViRow["dan"].ToString());
                    drs = dtP.Select(string.Format("CnectOrder = {0} and Dan = {1}", cnectOrder, dan));
                    if (drs.Length == 0) continue; //表示ポートに該当なし

                    contL = ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["Plength"].ToString());
                    if (dan < indr.PipeDiameter.Count) refC += CM.LeakAmountP( indr.PipeDiameter[dan][2], contL, gi_OutDR_Type );// ポートナンバー確認 2012 0822 dan 0 コンテ長はどのポートとするか 配管径
                }

                drs = dtP.Select(string.Format("CnectOrder = {0} and Dan = {1}", cnectOrder, (int)enm_RefLoc.DanNo_1));
                // A unit without a DanNo_1 row ends the check and leaves HasError unchanged.
                if (drs.Length == 0) return;

                contL = ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["Plength"].ToString());

                int _lastDan = indr.PipeDiameter.Count - 1; // 追加冷媒量をプラスされる箇所 3月改修 先端の配管径 2017.01.23
                // The tip amount is the same as in checkShutOffRef, but without the single-unit
                // adjustment.
                refC += CM.LeakAmountP( indr.PipeDiameter[_lastDan][0], contL, gi_OutDR_Type ) + gd_RefCoefIU * uc.CnvertStd2KWCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(indr.INDR_ModelCD.ToString()));
            }

            Utils.WriteLog(string.Format("（RB）最大漏洩冷媒量 = {0}, （RB）合計冷媒量 = {1}", gd_RefMax, refC), false);

            refC = (gd_RefMax < refC) ? gd_RefMax : refC;

            Utils.WriteLog(string.Format("（RB）漏洩冷媒量 を [ {0} ] として扱う", refC), false);

            if (li_indor.Count == 0)
            {
                Utils.WriteLog(string.Format("（RB）★★対象の室内機が存在しない。★★ RB PortNo = {0}", g_RbUnit[id].PortString), false);
            }

            double limit = MaxRef(li_indor);
            Console.WriteLine(string.Format("RB ID={0}: LeakRef={1}  LimitRef={2} ({3})", id, refC, limit, DateTime.Now));
            Utils.WriteLog(string.Format("（RB）対象の室内機が設置されている部屋の最小面積で判断した漏洩可能な冷媒量は、 [ {0} ] ", limit), false);

            // 遮断弁の漏洩時使用可能面積をチェック
            // 0の時は漏洩範囲内ではないし、リミットが0.0125以下の時は設置できないので単にスルー 条件に修正 2013.10.04
            if (0 < limit && limit < refC)
            {
                Utils.WriteLog("（RB）漏洩可能冷媒量 < 漏洩冷媒量のため　NG ", false);
                retF = true;
            }
            else
            {
                Utils.WriteLog("（RB）漏洩可能冷媒量 < 0 (未設定), または、漏洩冷媒量 <= 漏洩可能冷媒量のため　OK ", false);
            }
            #endregion
            // True marks the RB as NG; false clears any earlier error.
            g_RbUnit[id].HasError = retF;

        }


        /// <summary>
        /// 最大冷媒量計算
        /// </summary>
        /// <param name="_li"></param>
        /// <returns></returns>
        public double MaxRef(List<IndoorPipeUnit> _li)
        {
            // -1 is a sentinel. The first unit is always taken, and after that a positive area
            // replaces it when it is smaller or the kept area is unset. So the room kept is the
            // smallest one with an area, and its heights are used.
            double maxarea = -1;

            ClsIEC iec;

            // The US destination code chooses the US form of the limit, RefLimit_Z1; any other
            // code uses RefLimit_Z2.
            if (CM.Get_DestinationCD() == "US")
                iec = new ClsIEC(true);
            else
                iec = new ClsIEC(false);

            // Altitude comes from the first project row and is only applied when a project row
            // exists.
            if (Utils._dtProject != null && Utils._dtProject.Rows.Count > 0) iec.GetAF(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtProject.Rows[0]["Altitude"].ToString()));


            double maxRoomH = -1d;
            double maxID_H = 0d;
            double maxSO_H = -1d;

            IndoorPipeUnit sel = null;

            foreach (IndoorPipeUnit ip in _li)
            {
                // The type and room data are always read for series V2.
                int intIndrType = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrTypeIndrPotion(enm_Series.V2.ToString(), ip.INDR_Type);
                SafetyHeight sh = ClsSTC_GLB.STC_GLB.mgo_Dba.RoomArea2(enm_Series.V2.ToString(), ip.INDR_Index.ToString());

                double area = sh.Area;

                // Example: areas 0, 30, 20 in turn. 0 is taken first, 30 replaces it because the
                // kept value is 0, and 20 replaces 30 as smaller. A later 0 would be skipped.
                if ((maxarea < 0) || (area > 0 && (maxarea == 0 || area < maxarea)))
                {
                    maxarea = area;

                    //iec algorithm parameter　select maximum height room
                    maxRoomH = sh.Room_H;
                    // A stored unit height is used; without one, types 2 and 3 default to 0.6 and
                    // all others to 2.2, each converted through uc.Cnvertm2StdLemgth.
                    if (sh.Indr_H > 0)
                    {
                        maxID_H = sh.Indr_H;
                    }
                    else
                    {
                        // 未設定なら全て1 小天井高室内機は0.6m
                        if (intIndrType == 2 || intIndrType == 3)
                        {
                            maxID_H = uc.Cnvertm2StdLemgth(((double)(0.6)).ToString());
                        }
                        else
                        {
                            maxID_H = uc.Cnvertm2StdLemgth(((double)(2.2)).ToString());
                        }

                    }
                    maxSO_H = sh.Shutoff_H;
                    sel = ip;
                }
            }

            // All four values are converted even when nothing was chosen; an empty list sends the
            // -1 area to the limit call.
            maxarea = uc.CnvertStdAreaR(maxarea, true);
            maxRoomH = uc.CnvertStd2mLemgth(maxRoomH);
            maxID_H = uc.CnvertStd2mLemgth(maxID_H);
            maxSO_H = uc.CnvertStd2mLemgth(maxSO_H);

            // Heights are set only when a unit was chosen.
            if (sel != null)
            {
                iec.HasIndoorUnit = true;

                iec.gd_Room_H = maxRoomH;
                iec.gd_H0 = maxID_H;
                iec.gd_ShutoffDeviceHeight = maxSO_H;
            }

            if (iec.US == false)
                return iec.RefLimit_Z2(maxarea, false);//漏れ引数は内部で出力
            else
                return iec.RefLimit_Z1(maxarea, false);//漏れ引数は内部で出力
        }

        /// <summary>
        /// 遮断弁発報数チェック
        /// </summary>
        /// <param name="_li">対象リスト．Nullで「ShutOffID(_li)」の対象全が対象</param>
        /// <returns>超過フラグ</returns>
        public bool checkShutOffExp(String ps_ID, List<IndoorPipeUnit> _li)
        {
            int icnt = 0;
            bool bflg = false;

            // Counts shut-valve option rows that name a unit of _li; a unit listed twice in _li
            // counts twice.
            DataRow[] drs = gdt_R32Option.Select(string.Format("R32Safe = {0}", Utils.StringAdd(enm_R32Safe.ShutValve.ToString())));

            if (drs.Length == 0) return bflg;

            foreach (DataRow dr in drs)
            {
                foreach (IndoorPipeUnit indr in _li)
                    if (dr["INDR_Index"].ToString() == indr.INDR_Index) icnt++;
            }
            // More than 4 matches, so 5 or more, means the count is over.
            if (4 < icnt) bflg = true;

            return bflg;
        }
        /// <summary>
        /// 設定可能エリアか
        /// </summary>
        /// <param name="_li"></param>
        /// <returns></returns>
        public bool checkShutOffNG(String ps_ID, List<IndoorPipeUnit> _li)
        {
            bool ret = false;

            if (IndoorUnits == null) return ret;

            // A null list means every unit in IndoorUnits is checked.
            if (_li == null) _li = new List<IndoorPipeUnit>(IndoorUnits);
            foreach (IndoorPipeUnit indr in _li)
            {
                // True as soon as any unit passes DA.IsRefIndrTypeM for R32.
                if (DA.IsRefIndrTypeM(enm_Ref.R32.ToString(), indr.INDR_Type))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// エラー描画
        /// </summary>
        /// <returns></returns>
        public bool draw_ErrSO(int pi_Outdr_Index)
        {
            bool ret = false;
            if (gdt_R32Option == null) return ret;

            // Only shut-valve rows of this outdoor unit with an error set; the return value just
            // says whether any exist.
            DataRow[] drs = gdt_R32Option.Select(string.Format("Outdr_Index = {0} and R32Safe = {1} and err > 0", pi_Outdr_Index, Utils.StringAdd(enm_R32Safe.ShutValve.ToString())));

            if (drs.Length != 0) ret = true;

            foreach (DataRow dr in drs)
            {
                // The outdoor valve has its own drawing; all other valves need a stored row and
                // column.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString()) == (int)enm_ShutOff.ShutOffO)
                {
                    draw_ShutOffO(true, false);
                }
                else
                {
                    // Rows whose position was cleared by Release_ShutOff are skipped.
                    if (dr["ro"].ToString() == string.Empty) continue;
                    if (dr["co"].ToString() == string.Empty) continue;

                    int ro = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["ro"].ToString());
                    int co = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["co"].ToString());
                    // Column goes first and row second in both draw calls; IsVer picks the
                    // vertical or horizontal symbol.
                    if (!IsVer(ro, co))
                        draw_ShutOffH(co, ro, true, false); //水平遮断弁
                    else
                        draw_ShutOffV(co, ro, true, false); //垂直遮断弁
                }
            }

            return ret;
        }
        public void drawShutOff_TEST(bool pb_err = false)
        {
            // Invalidate only queues a repaint of g_pb; nothing is drawn here.
            if (g_pb != null) g_pb.Invalidate();
        }

        /// <summary>
        /// 遮断弁と室内機のトータル容量による超過チェック処理 2012 07 18 20万台改修
        /// </summary>
        /// <returns>ture:超過している</returns>
        private bool isShutOffValveIndrTotalCapactiyOver()
        {
            //新規処理109要望対応 20120718
            Utils.WriteLog("遮断弁と室内機のトータル超過確認開始 --->", false);
            // Starts as over; it is cleared only when no outdoor range exists or the total falls
            // inside the range.
            bool blRet = true;

            // All indoor unit models are summed in one database call, whatever group they belong
            // to.
            string[] indr = new string[IndoorUnits.Length];

            for (int i = 0; i < IndoorUnits.Length; i++)
            {
                indr[i] = IndoorUnits[i].INDR_Model;
            }
            double dCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.GetIndoorTotalCapacity(indr);
            Utils.WriteLog(string.Format("室内機能力合計 = {0}", dCapa), false);

            DataAccessIF_Class DA = new DataAccessIF_Class();

            // The range is looked up for the outdoor valve model, SOModel of enm_ShutOff.ShutOffO.
            DataRow[] drs = DA.Get_ShutOffCapa_MaxMin().Select(String.Format("OpnName = {0}", Utils.StringAdd(SOModel(string.Format("{0}", (int)enm_ShutOff.ShutOffO)))));

            if (drs.Length == 0)
            {
                // 室外機に遮断弁が無いため、以降の処理は行わない。
                Utils.WriteLog("室外機に遮断弁が無いため終了 <---", false);
                blRet = false;
            }
            else
            {
                double dMin = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["CapaMin"].ToString()));
                double dMax = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["CapaMax"].ToString()));
                Utils.WriteLog(string.Format("遮断弁の最小能力値 = {0}", dMin), false);
                Utils.WriteLog(string.Format("遮断弁の最大能力値 = {0}", dMax), false);

                // 遮断弁と室内機のトータル容量チェック
                if (dMin < dCapa && dCapa <= dMax)
                {
                    Utils.WriteLog(string.Format("範囲内 {0} < {1} <= {2}", dMin, dCapa, dMax), false);
                    blRet = false;
                }
                else
                {
                    Utils.WriteLog(string.Format("範囲外 {0} <= {1} または、{2} < {3}", dCapa, dMin, dMax, dCapa), false);
                }
            }

            Utils.WriteLog(string.Format("遮断弁と室内機のトータル超過確認 結果 = {0} ({1}) <---", blRet, (blRet) ? "超過している" : "超過していない"), false);
            return blRet;
        }
        /// <summary>
        /// 数値からR32遮断弁エラー種類表示
        /// </summary>
        /// <param name="pi_Err"></param>
        /// <returns></returns>
        private enm_R32SOErr ToR32SOErr(int pi_Err)
        {
            // Values other than Conflict and Unsupported map to 0.
            enm_R32SOErr reterr = 0;
            switch (pi_Err)
            {
                case (int)enm_SOErr.Conflict:
                    reterr = enm_R32SOErr.Conflict;
                    break;
                case (int)enm_SOErr.Unsupported:
                    reterr = enm_R32SOErr.Unsupported;
                    break;
            }
            return reterr;
        }


        /// <summary>
        /// 対象座標がRBより下流かどうか
        /// </summary>
        /// <param name="pi_co"></param>
        /// <param name="pi_ro"></param>
        /// <returns></returns>
        private bool IsAfterRbUnit(int pi_co, int pi_ro)
        {
            bool ret = false;
            if (g_RbUnit != null && g_RbUnit.Count() != 0)
            {
                // Rows are 1-based, so row 3 reads g_RbUnit[2]; with CurrentDan 2, a column of 2
                // or more counts as downstream.
                int id = pi_ro - 1;
                ret = g_RbUnit[id].CurrentDan <= pi_co;
            }
            return ret;
        }

        // タテ方式室内機が低温立上り機能切に変わった場合の描画位置を割り出す 20140508

        /// <summary>
        /// 描画の列を
        /// </summary>
        /// <param name="pi_co"></param>
        /// <param name="pi_ro"></param>
        /// <returns></returns>
        private int GetDrowCo(int pi_co, int pi_ro)
        {
            // Columns are changed only when gi_HrFlag is 1.
            if (gi_HrFlag != 1) return pi_co;	// 1:超省エネ時

            int[] hr_max = Hr_getMaxDan(g_IndrUnit[(int)enm_IndrSeg.Indr], g_dtViwIndr.Count);

            // 超省エネ時の最も長い室内側の分岐数
            int hr_Max = hr_max[(int)enm_DanInfo.Hor] + hr_max[(int)enm_DanInfo.Ver] + 1;

            int[] hr_f = Hr_getMaxDan(g_IndrUnit[pi_ro - 1], 1);
            int h_hor = hr_f[(int)enm_DanInfo.Hor]; // 選ばれた室内側の横方向の分岐数
            int h_ver = hr_f[(int)enm_DanInfo.Ver]; // 選ばれた室内側の縦方向の分岐数

            // ヘッダー方式の有無
            bool[] v_Indr = new bool[2];
            Hr_HasHeader(g_IndrUnit[(int)enm_IndrSeg.Indr], g_dtViwIndr.Count, out v_Indr);

            bool[] v_Unit = new bool[2];
            Hr_HasHeader(g_IndrUnit[pi_ro - 1], 1, out v_Unit);

            // EvKit接続したかどうか
            bool has_EV = HasEVKit((int)enm_IndrSeg.Indr, g_dtViwIndr.Count);
            bool UnitHasEV = HasEVKit(pi_ro - 1, 1);

            // 選ばれた室内側の横最大分岐数より、対象の室内機側の横方向が大きかったらずらす
            if (pi_co > h_hor)
            {
                pi_co += hr_max[(int)enm_DanInfo.Hor] - h_hor;
            }

            // 超省エネの時、段数1多く出力される
            bool isEnd = false;  // 終わりの分岐段かどうか
            // Columns at or beyond hr_Max, or one short of it on a unit with an EV kit, go to the
            // end column hr_Max.
            if (pi_co >= hr_Max || (UnitHasEV && pi_co == hr_Max - 1))
            {
                isEnd = true;
                pi_co = hr_Max;
            }

            // 室内機から一番遠い部分ならそのまま返す
            if (pi_co < hr_max[(int)enm_DanInfo.Hor])
            {
                return pi_co;
            }

            // 漏洩検知ボックス(ヘッダー有)の場合は、+1する
            if (v_Indr[(int)enm_DanInfo.Hor]) { pi_co += 1; }
            if (isEnd && v_Indr[(int)enm_DanInfo.Ver]) { pi_co += 1; }

            // 終わりの分岐段かどうか(=室内機に近いか)　実機側にEVKit がついているかどうか 
            // EVKitは超省エネに何の影響も受けないのでマイナスする
            if (isEnd && has_EV) { pi_co -= 1; }
            return pi_co;
        }
        #endregion
    }
}
