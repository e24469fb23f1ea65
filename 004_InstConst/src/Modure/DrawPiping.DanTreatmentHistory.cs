/*
 * Reshapes and checks the DanGrNo lists of the indoor units in g_IndrUnit, which run in parallel
 * with g_RbUnit by index, and keeps an undo history of snapshots. Several steps rely on a
 * numbering rule: a group number at a given Dan equals the index of the group's first unit plus
 * one, so number minus one leads straight to that unit. The reshaping methods drop or shift Dan
 * entries and use Get_FstIndoor and Get_GrLastIndoor to find each group's range. BackUp2Prv,
 * DeleteHistry and DoUndo_Histry keep four history lists aligned under one g_HistPointer.
 * Serch_Applicable_IndoorNos fills the selection fields that isSameDan, isSameDanExp_DXKit and
 * changeOrder read.
 */
using System.Windows.Forms;
using System.Data;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using GalraTra;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
        #region "配管形状整理"

        /// <summary>
        /// 同一系統の冷媒分岐器より下の継手数を一致させるため、グループから抜く
        /// 2016/11/25
        /// </summary>
        private void tratRbDanLower_same()
        {
            //最上階の冷媒分岐器より下の冷媒分岐器が重複されていた場合、下から見て異なる末端室内機になるまで削除
            bool wb_exit = true;
            // Each pass of the outer loop removes at most one redundant Dan and then rescans,
            // because a removal can change the group ranges that the next pass collects.
            while (wb_exit)
            {
                // Clearing it here means an empty candidate list, or a top CurrentDan of 1 or
                // less, ends the outer loop.
                wb_exit = false;

                //最上階を探す
                int wi_SttDan = -1;
                // The highest CurrentDan over all indoor units is where the candidate scan starts.
                for (int ii = 0; ii < g_IndrUnit.Length; ii++)
                {
                    if (wi_SttDan < g_IndrUnit[ii].CurrentDan) { wi_SttDan = g_IndrUnit[ii].CurrentDan; }
                }

                //最上階より下の冷媒分岐器が重複されていたら、それ以上に継続するグループ番号を抜く。
                if (wi_SttDan > 1)
                {
                    // These three lists are parallel. Entry k holds the first index, the last
                    // index and the Dan of one candidate group.
                    List<int> wi_StrtIdx = new List<int>();   //同一階層に存在する冷媒分岐器
                    List<int> wi_EndIdx = new List<int>();    //同上
                    List<int> wi_Dan = new List<int>();   //上記の階層
                    // Candidates are collected from the highest Dan downward, so the later loop
                    // tests groups at higher Dan first.
                    for (int ii_dan = wi_SttDan; ii_dan > 0; ii_dan--)
                    {
                        int ni_tmpSttDan = 0;
                        int wi_tmpEndDan = 0;
                        for (int ii = 0; ii < g_RbUnit.Length; ii++)
                        {
                            // Unit ii heads a candidate when its g_RbUnit CurrentDan is below this
                            // Dan, it has an entry at this Dan, and that entry equals ii + 1. For
                            // example, unit 3 heads the group numbered 4.
                            if (g_RbUnit[ii].CurrentDan < ii_dan && g_IndrUnit[ii].DanGrNo.Count > (ii_dan) && g_IndrUnit[ii].DanGrNo[ii_dan] == (ii + 1))
                            {
                                ni_tmpSttDan = ii;
                                // This calls the two-argument overload, whose parameters are
                                // (group number, Dan), the reverse order of the three-argument
                                // overload.
                                wi_tmpEndDan = Get_GrLastIndoor(ii + 1, ii_dan).index;

                                //末端がこの冷媒分岐器である場合はそれ以上処理しない
                                if (!IsConnectedHeader(ni_tmpSttDan, wi_tmpEndDan,ii_dan))
                                {
                                    // Only ranges for which IsConnectedHeader returns false become
                                    // candidates.
                                    wi_StrtIdx.Add(ni_tmpSttDan);
                                    wi_EndIdx.Add(wi_tmpEndDan);
                                    wi_Dan.Add(ii_dan);
                                }
                            }
                        }
                    }

                    //下の階層から判定
                    int wi_Dan1up = 0;
                    int wi_Dan2 = 0;
                    // Trace: if units 2 to 4 form group 3 at Dan 2 and also group 3 at Dan 3, the
                    // two ranges match, so Dan 2 adds no split and is removed for units 2 to 4.
                    for (int ii = 0; ii < wi_Dan.Count; ii++)
                    {
                        wi_Dan1up = wi_Dan[ii];                 //1階層の冷媒分岐器伺いの階層  
                        wi_Dan2 = wi_Dan1up + 1;                        //2階層の冷媒分岐器伺いの階層 
                        wb_exit = false;
                        // A group whose first and last unit are the same is removed without
                        // further checks.
                        if (wi_StrtIdx[ii] == wi_EndIdx[ii])
                        {
                            wb_exit = true;
                        }
                        else if (g_IndrUnit[wi_StrtIdx[ii]].DanGrNo.Count > wi_Dan2)
                        {
                            //末端のグループ番号を求める
                            int wi_tmpDan2GrNo = g_IndrUnit[wi_StrtIdx[ii]].DanGrNo[wi_Dan2];
                            int wi_tmpSttIdx = Get_FstIndoor(wi_tmpDan2GrNo, wi_Dan2).index;    //冷媒分岐器伺いの階層以下のグループの先頭
                            int wi_tmpEndIdx = Get_GrLastIndoor(wi_tmpDan2GrNo, wi_Dan2).index;  //冷媒分岐器伺いの階層以下のグループの末尾
                            // The candidate is redundant when the group one Dan higher that holds
                            // its first unit spans exactly the same first and last indexes.
                            if (wi_StrtIdx[ii] == wi_tmpSttIdx && wi_EndIdx[ii] == wi_tmpEndIdx)
                            {
                                wb_exit = true; //途中で末端がRB,またはHの階層が見つかれば終了
                            }

                        }
                        if (wb_exit)
                        {
                            // Each unit in the candidate range passes the candidate's Dan to
                            // removeDanGrNo. The break leaves wb_exit true, so the while loop
                            // rescans with fresh ranges.
                            for (int ii_grp = wi_StrtIdx[ii]; ii_grp <= wi_EndIdx[ii]; ii_grp++)
                            {
                                g_IndrUnit[ii_grp].removeDanGrNo(wi_Dan1up);
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 冷媒分岐より上の階層で冷媒分岐が不必要な場合削除
        /// </summary>
        private void tratMaxRbDanUpper()
        {
            //最上階に向かって集合しているところに冷媒分岐器があれば不要なので削除
            int wi_SttDan = -1;
            // wi_tmpSttIdx ends at the first index whose g_RbUnit CurrentDan is the maximum, and
            // wi_tmpEndIdx at the last such index. The loop is bounded by g_IndrUnit.Length but
            // reads g_RbUnit, so both arrays need that length.
            int wi_tmpSttIdx = 0;
            int wi_tmpEndIdx = 0;
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                if (wi_SttDan < g_RbUnit[ii].CurrentDan) { wi_SttDan = g_RbUnit[ii].CurrentDan; wi_tmpSttIdx = ii; }
                // This also fires right after a new maximum is set, so a single unit at the
                // maximum gives equal start and end.
                if (wi_SttDan == g_RbUnit[ii].CurrentDan) { wi_tmpEndIdx = ii; }
            }
            if (wi_SttDan > 1)
            {
                List<int> wi_StrtIdx = new List<int>();   //同一階層に存在する冷媒分岐器
                List<int> wi_EndIdx = new List<int>();    //同上
                int wi_StIdx = 0;
                int wi_EndIdx2 = 0;
                bool wb_exit = true;

                wi_StIdx = wi_tmpSttIdx;
                // Splits the span into contiguous runs of units at the maximum, with wb_exit true
                // while no run is open. For example, maxima at indexes 2, 3 and 5 give runs 2 to 3
                // and 5 to 5.
                for (int ii_dan = wi_tmpSttIdx; ii_dan <= wi_tmpEndIdx; ii_dan++)
                {
                    if (g_RbUnit[ii_dan].CurrentDan != wi_SttDan &&
                       wb_exit == false)
                    {
                        wi_StrtIdx.Add(wi_StIdx);
                        wi_EndIdx.Add(wi_EndIdx2);
                        wb_exit = true;
                    }
                    if (g_RbUnit[ii_dan].CurrentDan == wi_SttDan)
                    {
                        wi_EndIdx2 = ii_dan;
                        if (wb_exit == true)
                        {
                            wi_StIdx = ii_dan;
                        }
                        wb_exit = false;
                    }
                }

                // Closes the run still open when the span ends. The span ends on a unit at the
                // maximum, so this branch runs whenever the span is scanned.
                if (wb_exit == false)
                {
                    wi_StrtIdx.Add(wi_StIdx);
                    wi_EndIdx.Add(wi_EndIdx2);
                }

                // Dan1 is the maximum g_RbUnit CurrentDan and Dan2 is the Dan just below it.
                int wi_Dan1 = wi_SttDan;    //RBがなくてもよい階層
                int wi_Dan2 = wi_SttDan - 1;    //右を判断する

                for (int ii = 0; ii < wi_StrtIdx.Count; ii++)
                {
                    wb_exit = true;
                    // A run qualifies only if no unit has an entry at Dan1 that differs from its
                    // entry at Dan2. A unit with no entry at Dan1 does not block the run.
                    for (int ii_dan = wi_StrtIdx[ii]; ii_dan <= wi_EndIdx[ii]; ii_dan++)
                    {
                        if (g_IndrUnit[ii_dan].DanGrNo.Count > wi_Dan1
                           && g_IndrUnit[ii_dan].DanGrNo[wi_Dan1] != g_IndrUnit[ii_dan].DanGrNo[wi_Dan2])
                        {
                            wb_exit = false;
                            break;
                        }
                    }
                    if (wb_exit)
                    {
                        // For a qualifying run, each unit passes Dan2 to removeDanGrNo and its
                        // g_RbUnit CurrentDan drops by one, for example from 3 to 2.
                        for (int ii_dan = wi_StrtIdx[ii]; ii_dan <= wi_EndIdx[ii]; ii_dan++)
                        {
                            g_IndrUnit[ii_dan].removeDanGrNo(wi_Dan2);
                            g_RbUnit[ii_dan].CurrentDan--;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 参照する室内機の冷媒分岐器が省略されている場合追加 2016/10/07
        /// </summary>
        private void tratRbDanLower()
        {
            // For each unit, checks every Dan from its CurrentDan down to just above its g_RbUnit
            // CurrentDan. The upper bound is read once, when the inner loop starts.
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                for (int ii_dan = g_IndrUnit[ii].CurrentDan; ii_dan > g_RbUnit[ii].CurrentDan; ii_dan--)
                {

                    // wi_SttDan holds the unit's group number at this Dan, not a Dan.
                    int wi_SttDan = g_IndrUnit[ii].DanGrNo[ii_dan];
                    int wi_SttIdx = Get_FstIndoor(wi_SttDan, ii_dan).index;
                    int wi_EndIdx = Get_GrLastIndoor(wi_SttDan, ii_dan).index;

                    // When the group's first and last unit are both this unit, the group holds
                    // only this unit, so that Dan is passed to removeDanGrNo. An example is unit 6
                    // alone in group 7 at Dan 3.
                    if (wi_SttIdx == wi_EndIdx && wi_EndIdx == ii)
                    {
                        g_IndrUnit[ii].removeDanGrNo(ii_dan);
                    }
                }
            }
        }

        #endregion "配管形状整理"

        #region "配管延長線上の室内機を処理する"

        /// <summary>
        /// 最背面の室内機がダブり回し配管として不要な場合削除 2016/10/07
        /// </summary>
        private bool Treat_Daburi_LastIndr()
        {
            bool wb_ret = false;
            // The last unit is located through g_dtViwIndr.Count, so g_IndrUnit must hold at least
            // that many units.
            int wi_LstIndx = g_dtViwIndr.Count - 1;
            int wi_LstIndrDan = g_IndrUnit[wi_LstIndx].CurrentDan;
            int wi_LstIndrGr = g_IndrUnit[wi_LstIndx].DanGrNo[wi_LstIndrDan];
            // A last unit at Dan 0 leaves everything unchanged and the method returns false.
            if (wi_LstIndrDan > 0)
            {
                IndoorPipeUnit wi_SttIndrUnit = Get_FstIndoor(wi_LstIndrGr, wi_LstIndrDan);
                // Acts only when the first unit of the last unit's group shares the last unit's
                // group one Dan lower and that first unit has HdrInfo 0.
                if (wi_SttIndrUnit.DanGrNo[wi_LstIndrDan - 1] == g_IndrUnit[wi_LstIndx].DanGrNo[wi_LstIndrDan - 1]
                    && wi_SttIndrUnit.HdrInfo == 0)
                {
                    //接続室内機が最終室内機だけの場合は除外する
                    bool wb_ret2 = true;
                    // When the last unit's INDR_Type converts through Cnvrt_int to 30001 or 30002,
                    // a group that holds only the last unit is left as it is.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[wi_LstIndx].INDR_Type) == 30001
                        || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[wi_LstIndx].INDR_Type) == 30002)
                    {
                        if (wi_SttIndrUnit.index == wi_LstIndx)
                        {
                            wb_ret2 = false;
                        }
                    }

                    if (wb_ret2)
                    {
                        //対象を1ランク下にさげる
                        for (int ii_Indx = wi_SttIndrUnit.index; ii_Indx <= g_IndrUnit[wi_LstIndx].index; ii_Indx++)
                        {
                            g_IndrUnit[ii_Indx].CurrentDan--;
                            tratDanGrNos(g_IndrUnit[ii_Indx]);
                            wb_ret = true;
                        }
                    }
                }
            }
            return wb_ret;
        }
        /// <summary>
        /// 最背面の室内機がダブり回し配管として不要な場合削除 2016/10/07
        /// </summary>
        private bool Treat_Daburi_LastIndr_Hr()
        {
            bool wb_ret = false;

            //ヘッダ使用時は該当しない だと一台でも隣の枝が削除されてしまう。
            int wi_LstIndx = g_dtViwIndr.Count - 1;
            int wi_LstIndrDan = g_IndrUnit[wi_LstIndx].CurrentDan;
            int wi_LstIndrGr = g_IndrUnit[wi_LstIndx].DanGrNo[wi_LstIndrDan];

            //配管が冷媒分岐器以降 & 配管が分岐より背面
            if (wi_LstIndrDan > g_RbUnit[wi_LstIndx].CurrentDan && wi_LstIndrDan > 0)
            {
                IndoorPipeUnit wi_SttIndrUnit = Get_FstIndoor(wi_LstIndrGr, wi_LstIndrDan);
                // The Dan below must also lie above g_RbUnit CurrentDan. For example, with
                // g_RbUnit CurrentDan 1, a unit at Dan 3 passes because 3 > 1 and 2 > 1, while a
                // unit at Dan 2 fails because 1 > 1 is false.
                if (wi_LstIndrDan - 1 > g_RbUnit[wi_LstIndx].CurrentDan
                    && wi_SttIndrUnit.DanGrNo[wi_LstIndrDan - 1] == g_IndrUnit[wi_LstIndx].DanGrNo[wi_LstIndrDan - 1]
                    && wi_SttIndrUnit.HdrInfo == 0)
                {
                    // This applies the same one-step lowering and tratDanGrNos call as
                    // Treat_Daburi_LastIndr.
                    for (int ii_Indx = wi_SttIndrUnit.index; ii_Indx <= g_IndrUnit[wi_LstIndx].index; ii_Indx++)
                    {
                        g_IndrUnit[ii_Indx].CurrentDan--;
                        tratDanGrNos(g_IndrUnit[ii_Indx]);
                        wb_ret = true;
                    }
                }
            }
            return wb_ret;
        }

        /// <summary>
        /// 指定室内機の枝情報を最背面の枝に合わせる 2016/10/13
        /// </summary>
        /// <param name="pi_Lstidx"></param>
        /// <returns></returns>
        private bool Treat_Daburi_LastIndr(int pi_Lstidx)
        {
            bool wb_ret = false;

            //最後室内機以外
            int wi_CurDan = g_IndrUnit[pi_Lstidx].CurrentDan;
            int wi_CurDanNo = g_IndrUnit[pi_Lstidx].DanGrNo[wi_CurDan];
            int wi_MaxDan = 0;
            int wi_MaxDanGr = 0;

            // Works only for a target unit above Dan 0 with HdrInfo 0. Otherwise it returns false.
            if (wi_CurDan > 0 && g_IndrUnit[pi_Lstidx].HdrInfo == 0)
            {
                // Scans every unit up to and including pi_Lstidx. A unit matches when its
                // CurrentDan is at least the target's, its group at its own CurrentDan equals the
                // target's group number, and it has an entry beyond its CurrentDan.
                for (int ii_Indx = 0; ii_Indx <= pi_Lstidx; ii_Indx++)
                {
                    wi_MaxDan = g_IndrUnit[ii_Indx].CurrentDan;
                    wi_MaxDanGr = g_IndrUnit[ii_Indx].DanGrNo[wi_MaxDan];
                    //配管が冷媒分岐器以降 & 配管が分岐より背面 & グループごと配管をまとめる
                    if (wi_CurDan <= wi_MaxDan && wi_CurDanNo == wi_MaxDanGr && g_IndrUnit[ii_Indx].DanGrNo.Count > wi_MaxDan + 1)
                    {
                        // Trace: the target is at Dan 2 in group 5. A unit at Dan 3 whose entry at
                        // Dan 3 is 5 and that has an entry at Dan 4 copies that entry into Dan 3
                        // and moves to CurrentDan 2.
                        g_IndrUnit[ii_Indx].DanGrNo[wi_MaxDan] = g_IndrUnit[ii_Indx].DanGrNo[wi_MaxDan + 1];
                        g_IndrUnit[ii_Indx].CurrentDan--;
                        wb_ret = true;
                    }
                }
            }
            return wb_ret;
        }

        /// <summary>
        /// 選択室内機の配管を変更前グループに戻します
        /// </summary>
        /// 
        /// 2016/01/15
        private int Leveling_DanGrNo(int pi_Dan, int pi_DanGr, IndoorPipeUnit p_sttUnit)
        {
            // Argument order is (Dan, group, start). The range ends at the last unit from
            // p_sttUnit onward that holds pi_DanGr at pi_Dan, or at p_sttUnit itself.
            IndoorPipeUnit wu_EndIndrUnit = Get_GrLastIndoor(pi_Dan, pi_DanGr, p_sttUnit);

            for (int ii = p_sttUnit.index; ii <= wu_EndIndrUnit.index; ii++)
            {
                int wi_CrrntDanCnt = g_IndrUnit[ii].CurrentDan;
                // A shorter unit is extended with the start unit's entries from CurrentDan + 1
                // through pi_Dan, in order. For example, CurrentDan 1 with pi_Dan 3 adds the
                // start's entries at 2 and 3 and then sets CurrentDan to 3.
                if (wi_CrrntDanCnt < pi_Dan)
                {
                    for (int Cnt_c = wi_CrrntDanCnt + 1; Cnt_c <= pi_Dan; Cnt_c++)
                    {
                        g_IndrUnit[ii].addDanGrNo = p_sttUnit.DanGrNo[Cnt_c];
                    }
                    g_IndrUnit[ii].CurrentDan = pi_Dan;
                }
                else
                {
                    // A unit already at or above pi_Dan keeps its length, and only its entry at
                    // pi_Dan is overwritten with the start's entry.
                    int wi_DanGrIdx = p_sttUnit.DanGrNo[pi_Dan];
                    g_IndrUnit[ii].DanGrNo[pi_Dan] = wi_DanGrIdx;
                }
            }
            // Returns the index of the last unit in the range that was leveled.
            return wu_EndIndrUnit.index;
        }

        /// <summary>
        /// DanGrNo=>indexとなるようにあわせる
        /// </summary>
        /// <param name="pi_Dan"></param>
        /// <param name="p_sttUnit"></param>
        /// 2016/01/15
        private bool Correspondence_DanGrNo(int pi_Dan, IndoorPipeUnit p_sttUnit)
        {
            bool wb_Ret = false;
            // Returns false and changes nothing when the start unit has no entry at pi_Dan.
            if (p_sttUnit.DanGrNo.Count > pi_Dan)
            {
                int wi_DanGrIdx = p_sttUnit.DanGrNo[pi_Dan];
                // Enforces the numbering rule for the range from the start unit to its group's
                // last unit. For example, start index 4 carrying group 3 at Dan 2 has the whole
                // range rewritten to 5.
                if (wi_DanGrIdx != p_sttUnit.index + 1)
                {
                    IndoorPipeUnit wU_EndIndrUnit = Get_GrLastIndoor(pi_Dan, wi_DanGrIdx, p_sttUnit);
                    for (int ii = p_sttUnit.index; ii <= wU_EndIndrUnit.index; ii++)
                    {
                        g_IndrUnit[ii].DanGrNo[pi_Dan] = p_sttUnit.index + 1;
                    }
                    wb_Ret = true;
                }
            }
            return wb_Ret;
        }

        /// <summary>
        /// 一つ前の配管の状態と同じになるように状態を合わせます。
        /// 矛盾が発生するので、配分合わせ後に実施する。
        /// </summary>
        /// <param name="FstIndrUnit"></param>
        /// <param name="LstIndrUnit"></param>
        private void Treat_DanNo(IndoorPipeUnit FstIndrUnit, IndoorPipeUnit LstIndrUnit)
        {
            // FstIndrUnit.index must be at least 1 because each step reads g_IndrUnit[ii - 1].
            // Processing runs forward, so each unit is compared with a previous unit that has
            // already been adjusted.
            for (int ii = FstIndrUnit.index; ii <= LstIndrUnit.index; ii++)
            {
                //配管の階層数が増えた場合はそろえる
                int wi_BfrCrrntDan = g_IndrUnit[ii - 1].CurrentDan;
                int wi_CrrntDan = g_IndrUnit[ii].CurrentDan;

                // Units at CurrentDan 0 or 1 are left unchanged. A unit whose previous unit sits
                // deeper also skips, because the jj loop then has no steps.
                if (wi_CrrntDan > 1)
                {
                    // jj starts at the previous CurrentDan, so the first branch handles only that
                    // Dan and higher entries get ii + 1. Trace at ii 5 with previous 2 and current
                    // 4: entry 2 copies the previous unit's entry unless it is 6, and entries 3
                    // and 4 become 6.
                    for (int jj = wi_BfrCrrntDan; jj <= wi_CrrntDan; jj++)
                    {
                        if (wi_BfrCrrntDan >= jj)
                        {
                            //一つ前の末端より下の指定のばらし決まりを一つ前にあわせる
                            int wi_BfrDanGrIdx = g_IndrUnit[ii - 1].DanGrNo[jj];

                            //今現在注視している末端
                            if (g_IndrUnit[ii].DanGrNo[jj] != ii + 1)   //次から延長になる場合はOKとする。
                            {
                                //今現在注視している末端の枝部分を補正
                                g_IndrUnit[ii].DanGrNo[jj] = wi_BfrDanGrIdx;
                            }
                        }
                        else
                        {
                            //注視しているところより上の公べやは現状ダメなので、全部現在注視しているグループにする
                            g_IndrUnit[ii].DanGrNo[jj] = ii + 1;
                        }
                    }
                }
            }
        }
        #endregion "配管延長線上の室内機を処理する"

        #region "配管共通処理"

        /// <summary>
        /// 指定のグループ番号の室内機グループの先頭の室内機を取得する
        /// </summary>
        /// <param name="pi_Dan"></param>
        /// <param name="pi_DanGrNo"></param>
        /// <returns></returns>
        /// 2016/01/15
        private IndoorPipeUnit Get_FstIndoor(int pi_DanGrNo, int pi_Dan)
        {
            //ユニットから指定グループ番号の先頭の室内機インデックスを取得
            IndoorPipeUnit wu_EndIndrUnit = new IndoorPipeUnit(g_DrawMode, false);

            // Argument order is (group, Dan). Returns the first unit in ascending order holding
            // pi_DanGrNo at pi_Dan, or a newly built IndoorPipeUnit that is not in g_IndrUnit when
            // none matches.
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                if (g_IndrUnit[ii].DanGrNo.Count > pi_Dan && pi_DanGrNo == g_IndrUnit[ii].DanGrNo[pi_Dan])
                {
                    wu_EndIndrUnit = g_IndrUnit[ii];
                    break;
                }
            }

            return wu_EndIndrUnit;
        }

        /// <summary>
        /// 指定のグループ番号の室内機グループの末尾の室内機を取得する
        /// </summary>
        /// <param name="pi_Dan"></param>
        /// <param name="pi_DanGr"></param>
        /// <param name="p_sttUnit"></param>
        /// <returns></returns>
        /// 2016/01/15
        private IndoorPipeUnit Get_GrLastIndoor(int pi_Dan, int pi_DanGr, IndoorPipeUnit p_sttUnit)
        {
            //ユニットから指定グループ番号の末尾の室内機インデックスを取得
            IndoorPipeUnit wu_EndIndrUnit = p_sttUnit;

            //同じ枝グループで最背面の枝伺い室内機が混在した際にはダメ。
            IndoorPipeUnit wu_LstIndrUnit = g_IndrUnit[g_dtViwIndr.Count - 1];

            // Scans backward from the last viewed unit down to p_sttUnit and stops at the first
            // unit holding pi_DanGr at pi_Dan. That unit is the group's last member at or after
            // the start; with no match the result stays p_sttUnit.
            if (p_sttUnit.DanGrNo.Count > 0)
            {
                for (int ii = wu_LstIndrUnit.index; ii >= p_sttUnit.index; ii--)
                {
                    int wi_DanGrIdx = 0;
                    if (g_IndrUnit[ii].DanGrNo.Count > pi_Dan)
                    {
                        wi_DanGrIdx = g_IndrUnit[ii].DanGrNo[pi_Dan];
                        if (pi_DanGr == wi_DanGrIdx)
                        {
                            wu_EndIndrUnit = g_IndrUnit[ii];
                            break;
                        }
                    }
                }
            }
            else
            {
                // A start unit with an empty DanGrNo yields the last viewed unit.
                wu_EndIndrUnit = g_IndrUnit[g_dtViwIndr.Count - 1];
            }

            return wu_EndIndrUnit;
        }
        /// <summary>
        /// 2枝室内機用
        /// </summary>
        /// <param name="pi_DanGrNo"></param>
        /// <param name="pi_Dan"></param>
        /// <returns></returns>
        private IndoorPipeUnit Get_GrLastIndoor(int pi_DanGrNo, int pi_Dan)
        {
            //ユニットから指定グループ番号の末尾の室内機インデックスを取得
            IndoorPipeUnit wu_EndIndrUnit = new IndoorPipeUnit(g_DrawMode, false);

            // Takes (group, Dan) and scans every unit in ascending order, keeping the last match.
            // It is not limited to units after a start, and it returns a newly built unit when
            // nothing matches.
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                if (g_IndrUnit[ii].DanGrNo.Count > pi_Dan && pi_DanGrNo == g_IndrUnit[ii].DanGrNo[pi_Dan])
                {
                    wu_EndIndrUnit = g_IndrUnit[ii];
                }
            }

            return wu_EndIndrUnit;

        }
        /// <summary>
        /// 指定されたユニットと同様のグループ所属ユニット数を算出する
        /// </summary>
        /// <param name="wu_StrtIndrUnit"></param>
        /// <param name="pi_Dan"></param>
        private int Get_SameDaGrNos(IndoorPipeUnit wu_StrtIndrUnit, int pi_Dan)
        {
            int wi_SameIndrNos = 0;
            int wi_SttDan = wu_StrtIndrUnit.DanGrNo[pi_Dan];

            // Counts every unit holding the start unit's group at pi_Dan, whether or not the units
            // are contiguous. The start unit needs an entry at pi_Dan for the lookup above.
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                if (g_IndrUnit[ii].DanGrNo.Count > pi_Dan)
                {
                    if (wi_SttDan == g_IndrUnit[ii].DanGrNo[pi_Dan])
                    {
                        wi_SameIndrNos++;
                    }
                }
            }
            return wi_SameIndrNos;
        }


        /// <summary>
        /// すべて同一系統の室内機かどうかを判定
        /// </summary>
        /// <param name="p_sttUnit"></param>
        /// <param name="pi_UnitNos"></param>
        /// <param name="pb_check"></param>
        /// <returns></returns>
        private bool isSameDanGr(IndoorPipeUnit p_sttUnit, int pi_UnitNos, bool pb_check)
        {
            bool wb_Ret = true; //true:同一系統 false:同一系統でない
            int wi_CrrntDan = p_sttUnit.CurrentDan;
            // An empty DanGrNo gives true without the nozzle check.
            if (p_sttUnit.DanGrNo.Count > 0)
            {
                int wi_Grp = p_sttUnit.DanGrNo[wi_CrrntDan];
                // Covers pi_UnitNos units from the start. Any unit at another CurrentDan, or in
                // another group at that Dan, gives false, and a count of 0 leaves the result true.
                for (int ii = p_sttUnit.index; ii <= p_sttUnit.index + pi_UnitNos - 1; ii++)
                {
                    if (wi_CrrntDan == g_IndrUnit[ii].CurrentDan)//高さが違うものは除く
                    {
                        //グループが違う
                        if (wi_Grp != g_IndrUnit[ii].DanGrNo[wi_CrrntDan])
                        {
                            wb_Ret = false;
                            break;
                        }
                    }
                    else
                    {
                        wb_Ret = false;
                        break;
                    }
                }

                //グループが一つなら各室内機の
                if (wb_Ret)
                {
                    //同一ノズル番号のチェックが必要か
                    if (pb_check)
                    {
                        // The nozzle check runs only when the group test passed and pb_check is
                        // true.
                        wb_Ret = isSameNozzle(p_sttUnit, pi_UnitNos);
                    }
                }
            }
            return wb_Ret;
        }

        private bool isSameDanGr_Rb(int pi_idx, int pi_Nos)
        {
            bool wb_Ret = true; //true:同一系統 false:同一系統でない

            // Compares at the Dan one below g_RbUnit[pi_idx].CurrentDan, so that CurrentDan must
            // be at least 1.
            int wi_CrrntDan = g_RbUnit[pi_idx].CurrentDan - 1;
            int wi_Grp = g_IndrUnit[pi_idx].DanGrNo[wi_CrrntDan];
            for (int ii = pi_idx; ii < pi_idx + pi_Nos; ii++)
            {
                // Each unit in the range must share the start's g_RbUnit CurrentDan and its indoor
                // group at that lower Dan.
                if (g_RbUnit[pi_idx].CurrentDan == g_RbUnit[ii].CurrentDan
                    )//高さが違うものは除く
                {
                    //グループが違う
                    if (wi_Grp != g_IndrUnit[ii].DanGrNo[wi_CrrntDan])
                    {
                        wb_Ret = false;
                        break;
                    }
                }
                else
                {
                    wb_Ret = false;
                    break;

                }
            }
            return wb_Ret;
        }

        /// <summary>
        /// ヒートリカバリモデルのノズル番号と分岐器形態のチェック
        /// </summary>
        /// <param name="p_sttUnit"></param>
        /// <param name="pi_UnitNos"></param>
        /// <returns></returns>
        /// 2016/10/13
        private bool isSameNozzle(IndoorPipeUnit p_sttUnit, int pi_UnitNos)
        {
            bool wb_Ret = true;
            // Returns true without checks unless gi_HrFlag is 1 and the start unit has a non-empty
            // DanGrNo.
            if (gi_HrFlag == 1)
            {
                int wi_Dan = p_sttUnit.CurrentDan;
                if (p_sttUnit.DanGrNo.Count > 0)
                {
                    int wi_Grp = p_sttUnit.DanGrNo[wi_Dan];
                    int wi_NozzleNo = 0;
                    int wi_CurDan = 0;
                    int wi_RBIdx = -1;

                    //先頭室内機の冷媒分岐器を取得
                    wi_CurDan = g_RbUnit[p_sttUnit.index].CurrentDan;
                    // Group number minus one gives the index of the group's first unit, whose
                    // g_RbUnit RBinfo selects the test. For example, group 4 leads to g_RbUnit[3].
                    wi_RBIdx = p_sttUnit.DanGrNo[wi_CurDan] - 1;
                    if (g_RbUnit[wi_RBIdx].RBinfo == 2)
                    {
                        //ノズル番号がすべて一致するか
                        wi_NozzleNo = g_RbUnit[p_sttUnit.index].NozzleNo;
                        for (int ii = p_sttUnit.index; ii <= p_sttUnit.index + pi_UnitNos - 1; ii++)
                        {
                            if (wi_NozzleNo > 0)
                            {
                                if (wi_NozzleNo != g_RbUnit[ii].NozzleNo)
                                {
                                    wb_Ret = false;
                                    break;
                                }
                            }
                            else
                            {
                                //ノズル番号が取得できない場合は不一致とする
                                wb_Ret = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        //冷媒分岐器の階層のグループがすべて一致するか
                        int wi_tmp = p_sttUnit.DanGrNo[g_RbUnit[p_sttUnit.index].CurrentDan];
                        for (int ii = p_sttUnit.index; ii <= p_sttUnit.index + pi_UnitNos - 1; ii++)
                        {
                            if (g_IndrUnit[ii].DanGrNo[g_RbUnit[ii].CurrentDan] != wi_tmp)
                            {
                                wb_Ret = false;
                                break;
                            }
                        }
                    }
                }
            }
            return wb_Ret;
        }
       private bool isSameDanGr(IndoorPipeUnit p_sttUnit, int pi_UnitNos, int pi_dan)
        {
            bool wb_Ret = true;

            // A negative pi_dan or an empty DanGrNo gives true. Unlike the other overload,
            // CurrentDan is not compared, only the group at pi_dan.
            if (pi_dan >= 0)
            {
                if (p_sttUnit.DanGrNo.Count > 0)
                {
                    int wi_Grp = p_sttUnit.DanGrNo[pi_dan];
                    for (int ii = p_sttUnit.index; ii <= p_sttUnit.index + pi_UnitNos - 1; ii++)
                    {
                        if (wi_Grp != g_IndrUnit[ii].DanGrNo[pi_dan])
                        {
                            wb_Ret = false;
                            break;
                        }
                    }
                }
            }
            return wb_Ret;
        }

        /// <summary>
        /// 指定の室内機繋ぎ先が全室内機と揃っているか判定
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <param name="p_IndrUnit"></param>
        /// <returns></returns>
        private bool isSameDan(int pi_Kind, ref IndoorPipeUnit p_IndrUnit)
        {
            bool wb_Ret = true;

            // Reads the selection stored by Serch_Applicable_IndoorNos, so that method must run
            // first.
            p_IndrUnit = g_AplFstIndrUnit;
            int wi_dan = (g_AplFstIndrUnit).CurrentDan;


            int wi_Start = g_AplFstIndrUnit.index;

            // Returns true only when every selected unit shares one CurrentDan. p_IndrUnit becomes
            // the earliest unit with the highest CurrentDan for pi_Kind 0, and otherwise the
            // earliest with the lowest. For example, Dans 2, 3, 1 with pi_Kind 0 give the second
            // unit and false.
            for (int ii = wi_Start; ii < wi_Start + gi_AplIndrNos; ii++)
            {
                // Comparing against the running wi_dan still catches any mismatch, because the
                // running value moves only at a unit that has already failed this test.
                if (g_IndrUnit[ii].CurrentDan != wi_dan)
                {
                    //どの室内機も指示する配管が異なる場合
                    wb_Ret = false;
                }
                if (pi_Kind == 0)
                {
                    if (g_IndrUnit[ii].CurrentDan > wi_dan)
                    {
                        p_IndrUnit = g_IndrUnit[ii];
                        wi_dan = p_IndrUnit.CurrentDan;
                    }
                }
                else
                {
                    if (g_IndrUnit[ii].CurrentDan < wi_dan)
                    {
                        p_IndrUnit = g_IndrUnit[ii];
                        wi_dan = p_IndrUnit.CurrentDan;
                    }
                }
            }
            return wb_Ret;
        }

        /// <summary>
        /// 指定の室内機スプリットがDXキットなどのケースで繋ぎ先が全室内機と揃っているか判定
        /// </summary>
        /// <returns></returns>
        private bool isSameDanExp_DXKit()
        {
            bool wb_Ret = true;
            int wi_Dan = (g_AplFstIndrUnit).CurrentDan;
            int wi_Start = g_AplFstIndrUnit.index;

            // An SPInfo value of 100 at CurrentDan makes the comparison use one Dan lower. The
            // clamp to 0 applies only to the reference Dan.
            if (g_AplFstIndrUnit.SPInfo[g_AplFstIndrUnit.CurrentDan] == 100)  //スプリット形態
            {
                wi_Dan--; //エキスパンションがある場合はワンランク下が先頭のため変更
            }
            if (wi_Dan < 0) wi_Dan = 0;

            // Trace: a first unit at Dan 3 with SPInfo 100 gives 2. A unit at Dan 2 without 100
            // matches it, while a unit at Dan 3 without 100 makes the result false.
            for (int ii = wi_Start; ii < wi_Start + gi_AplIndrNos; ii++)
            {
                int wi_dan_tmp = g_IndrUnit[ii].CurrentDan;
                if (g_IndrUnit[ii].SPInfo[g_IndrUnit[ii].CurrentDan] == 100)
                {
                    wi_dan_tmp--;
                }
                if (wi_dan_tmp != wi_Dan)
                {
                    //どの室内機も指示する配管が異なる場合
                    wb_Ret = false;
                }
            }
            return wb_Ret;
        }

        #endregion

        #region "ヒストリ処理"


        /// <summary>
        /// 最新の状態をEXLに伝えます(MakeDataExec用）
        /// </summary>
        /// <param name="wb_ClickFlg"></param>
        public void BackUp2Prv(bool wb_ClickFlg)
        {
            // Redo entries after the pointer are dropped first, so a snapshot taken after an undo
            // discards the undone states. This happens even when g_dtViwIndr is null.
            DeleteHistry(g_HistPointer);

            if (g_dtViwIndr == null)
            {
                return;
            }

            // Each snapshot is a pair of arrays with one slot per viewed unit.
            IndoorPipeUnit[] wu_CpyStat = new IndoorPipeUnit[g_dtViwIndr.Count];
            RBPipeUnit[] wu_CpyStat_RB = new RBPipeUnit[g_dtViwIndr.Count];

            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                //クリアして図面上で元の情報を参照しながら作成(参照型なので参照になってしまっている)
                wu_CpyStat[ii] = new IndoorPipeUnit(g_DrawMode, false);
                wu_CpyStat[ii].Text = g_IndrUnit[ii].Text;
                wu_CpyStat[ii].index = g_IndrUnit[ii].index;
                wu_CpyStat[ii].IndoorName = g_IndrUnit[ii].IndoorName;
                wu_CpyStat[ii].Address = g_IndrUnit[ii].Address;
                wu_CpyStat[ii].INDR_Index = g_IndrUnit[ii].INDR_Index;
                wu_CpyStat[ii].ImageControl = g_IndrUnit[ii].ImageControl;
                wu_CpyStat[ii].INDR_ModelCD = g_IndrUnit[ii].INDR_ModelCD;

                // With wb_ClickFlg false, the snapshot stores IsClicked as false.
                if (wb_ClickFlg)
                {
                    wu_CpyStat[ii].IsClicked = g_IndrUnit[ii].IsClicked;
                }
                else
                {
                    wu_CpyStat[ii].IsClicked = false;   //eCXPは強制的にクリック情報を0
                }

                //2020/02/06 add VRF2.0対応 start
                if (Utils._Series == enm_Series.V2.ToString())
                {
                    //2020/03/18 mod 冷媒配管長さ取得箇所対応
                    //配管長さ、DX配管長さを変更
                    //配管長さを反映
                    wu_CpyStat[ii].PipeDLngth = g_IndrUnit[ii].PipeDLngth;
                    // The pipe length lists are copied only for the V2 series. For other series
                    // they are not taken from the live unit here.
                    List<string> ls_list = new List<string>();
                    ls_list.AddRange(g_IndrUnit[ii].PipeCLength);
                    wu_CpyStat[ii].PipeCLength = ls_list;

                    //DX配管長さを反映
                    List<string> ls_list2 = new List<string>();
                    ls_list2.AddRange(g_IndrUnit[ii].PipeDXLength);
                    wu_CpyStat[ii].PipeDXLength = ls_list2;
                }
                //2020/02/06 add VRF2.0対応 end


                List<int> intArry = new List<int>();
                intArry.AddRange(g_IndrUnit[ii].DanGrNo);
                wu_CpyStat[ii].DanGrNo = intArry;
                // CurrentDan is rebuilt as the last index of the copied list rather than copied.
                // DoUndo_Histry restores it by the same rule.
                wu_CpyStat[ii].CurrentDan = wu_CpyStat[ii].DanGrNo.Count - 1;

                wu_CpyStat[ii].HdrInfo = g_IndrUnit[ii].HdrInfo;
                wu_CpyStat[ii].HeaderDan = g_IndrUnit[ii].HeaderDan;

                //パイピングツールの場合は不要
                if (gi_HrFlag == 1 && g_RbUnit != null)
                {
                    wu_CpyStat_RB[ii] = new RBPipeUnit(ii, g_DrawMode);
                    wu_CpyStat_RB[ii].RBinfo = g_RbUnit[ii].RBinfo;
                    wu_CpyStat_RB[ii].NozzleNo = g_RbUnit[ii].NozzleNo;

                    wu_CpyStat_RB[ii].RB_Mconnect = g_RbUnit[ii].RB_Mconnect;
                    wu_CpyStat_RB[ii].CurrentDan = g_RbUnit[ii].CurrentDan;
                }
            }


            //冷媒分岐オプション情報バックアップ
            DataTable wdt_RbOptn_Cpy = new DataTable();

            // The option table is copied only when gi_HrFlag is 1, matching the condition under
            // which g_RbOptionHist grows.
            if (gi_HrFlag == 1)
            {
                if (gdt_RbOption != null)
                {
                    wdt_RbOptn_Cpy = gdt_RbOption.Copy();
                }
            }

            // LimitHistory runs before the add so the oldest snapshot is dropped first once the
            // history is long enough.
            LimitHistory();
            g_IndrHist.Add(wu_CpyStat);
            g_RbHist.Add(wu_CpyStat_RB);

            if (gi_HrFlag == 1)
            {
                g_RbOptionHist.Add(wdt_RbOptn_Cpy);
               
            }

            //室外機バックアップ
            DataRow wdr_Outdr_Cpy = null;
            // NewRow with a copied ItemArray detaches the stored row from later edits to
            // gdtRow_Outdoor. A null entry is stored when there is no outdoor row.
            if (gdtRow_Outdoor != null)
            {
                wdr_Outdr_Cpy = gdtRow_Outdoor.Table.NewRow();
                wdr_Outdr_Cpy.ItemArray = gdtRow_Outdoor.ItemArray;
            }
            gdt_OutdrHist.Add(wdr_Outdr_Cpy);

            // The pointer moves to the snapshot just added.
            g_HistPointer = g_IndrHist.Count - 1;

        }
        /// <summary>
        /// 配管長さをヒストリに登録する。
        /// </summary>
        public void Set_HistryPipeLength()
        {
            int wi_HstPntr = g_HistPointer;
            // Overwrites the pipe length fields of the snapshot at the pointer with copies of the
            // live lists, with no series check. This lets the current snapshot pick up lengths set
            // after it was taken.
            if (wi_HstPntr >= 0)
            {
                for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
                {
                    g_IndrHist[wi_HstPntr][ii].PipeDLngth = g_IndrUnit[ii].PipeDLngth;
                    List<string> ls_list = new List<string>();
                    ls_list.AddRange(g_IndrUnit[ii].PipeCLength);
                    g_IndrHist[wi_HstPntr][ii].PipeCLength = ls_list;

                    List<string> ls_list2 = new List<string>();
                    ls_list2.AddRange(g_IndrUnit[ii].PipeDXLength);
                    g_IndrHist[wi_HstPntr][ii].PipeDXLength = ls_list2;
                }
            }
        }

        /// <summary>
        /// ヒストリ制限
        /// </summary>
        private void LimitHistory()
        {
            // Trace: pointer 51 after truncation means 52 entries; one is removed before the add,
            // so the count stays at 52. With pointer 50, 51 entries grow to 52 without removal.
            if (g_HistPointer > 50)
            {
                g_IndrHist.RemoveAt(0);
                g_RbHist.RemoveAt(0);

                if (gi_HrFlag == 1)
                {
                    g_RbOptionHist.RemoveAt(0);
                }
                gdt_OutdrHist.RemoveAt(0);
            }
        }

        /// <summary>
        /// 内容の初期化
        /// </summary>
        public void initHistory()
        {
            // Clearing and then snapshotting leaves one entry at pointer 0, with IsClicked stored
            // as false.
            DeleteHistry();
            BackUp2Prv(false);
        }

        /// <summary>
        /// これ以上変更した履歴すべてを削除
        /// </summary>
        /// <param name="pi_Pointer"></param>
        public void DeleteHistry(int pi_Pointer)
        {
            // A negative pointer removes nothing. Removal runs backward from the end; for example,
            // with 5 entries and pointer 2, entries 4 and 3 are removed. g_RbOptionHist is trimmed
            // only when gi_HrFlag is 1.
            if (pi_Pointer >= 0)
            {
                if (((g_IndrHist.Count - 1) > pi_Pointer))
                {
                    for (int ii = g_IndrHist.Count - 1; ii > pi_Pointer; ii--)
                    {
                        g_IndrHist.RemoveAt(ii);
                        g_RbHist.RemoveAt(ii);
                        if (gi_HrFlag == 1)
                        {
                            g_RbOptionHist.RemoveAt(ii);
                        }
                        gdt_OutdrHist.RemoveAt(ii);
                    }
                }
            }
        }
        /// <summary>
        /// 履歴をすべて削除
        /// </summary>
        private void DeleteHistry()
        {
            // Removes entries from the end. The count check skips g_RbOptionHist removals beyond
            // its length.
            for (int ii = g_IndrHist.Count; ii > 0; ii--)
            {
                g_IndrHist.RemoveAt(ii - 1);
                g_RbHist.RemoveAt(ii - 1);

                if (gi_HrFlag == 1 && g_RbOptionHist.Count > (ii - 1))
                {
                    g_RbOptionHist.RemoveAt(ii - 1);
                }

                gdt_OutdrHist.RemoveAt(ii - 1);
            }
            // The pointer is reset to 0 even though the history is now empty.
            g_HistPointer = 0;
        }

        /// <summary>
        /// 2015/09/07 Undo処理によるバグ修正
        /// </summary>
        private void DoUndo_Histry()
        {
            // Restores the live units from the entry at g_HistPointer without moving the pointer,
            // so the pointer must be set before this call.
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                g_IndrUnit[ii].Text = g_IndrHist[g_HistPointer][ii].Text;
                g_IndrUnit[ii].index = g_IndrHist[g_HistPointer][ii].index;
                g_IndrUnit[ii].IndoorName = g_IndrHist[g_HistPointer][ii].IndoorName;
                g_IndrUnit[ii].Address = g_IndrHist[g_HistPointer][ii].Address;
                g_IndrUnit[ii].INDR_Index = g_IndrHist[g_HistPointer][ii].INDR_Index;
                g_IndrUnit[ii].ImageControl = g_IndrHist[g_HistPointer][ii].ImageControl;
                g_IndrUnit[ii].INDR_ModelCD = g_IndrHist[g_HistPointer][ii].INDR_ModelCD;
                g_IndrUnit[ii].IsClicked = g_IndrHist[g_HistPointer][ii].IsClicked;

                //2020/02/06 add VRF2.0対応 start
                if (Utils._Series == enm_Series.V2.ToString())
                {
                    //2020/03/18 mod 冷媒配管長さ取得箇所対応
                    //配管長さ、DX配管長さを変更
                    //配管長さを反映
                    g_IndrUnit[ii].PipeDLngth = g_IndrHist[g_HistPointer][ii].PipeDLngth;
                    // New lists are built so later edits to the live unit do not alter the stored
                    // snapshot, which can then be restored again.
                    List<string> ls_list = new List<string>();
                    ls_list.AddRange(g_IndrHist[g_HistPointer][ii].PipeCLength);
                    g_IndrUnit[ii].PipeCLength = ls_list;

                    //DX配管長さを反映
                    List<string> ls_list2 = new List<string>();
                    ls_list2.AddRange(g_IndrHist[g_HistPointer][ii].PipeDXLength);
                    g_IndrUnit[ii].PipeDXLength = ls_list2;
                }
                //2020/02/06 add VRF2.0対応 end

                List<int> intArry = new List<int>();

                intArry.AddRange(g_IndrHist[g_HistPointer][ii].DanGrNo);
                g_IndrUnit[ii].DanGrNo = intArry;

                // CurrentDan is rebuilt as the last index of the restored list, as in BackUp2Prv.
                g_IndrUnit[ii].CurrentDan = g_IndrUnit[ii].DanGrNo.Count - 1;

                g_IndrUnit[ii].HdrInfo = g_IndrHist[g_HistPointer][ii].HdrInfo;
                g_IndrUnit[ii].HeaderDan = g_IndrHist[g_HistPointer][ii].HeaderDan;

                //パイピングツールの場合は不要
                if (gi_HrFlag == 1)
                {
                    // g_RbUnit fields are restored only when gi_HrFlag is 1, the mode in which
                    // they were stored.
                    g_RbUnit[ii].RBinfo = g_RbHist[g_HistPointer][ii].RBinfo;
                    g_RbUnit[ii].NozzleNo = g_RbHist[g_HistPointer][ii].NozzleNo;
                    g_RbUnit[ii].RB_Mconnect = g_RbHist[g_HistPointer][ii].RB_Mconnect;
                    g_RbUnit[ii].CurrentDan = g_RbHist[g_HistPointer][ii].CurrentDan;
                }
            }

            //冷媒分岐オプション情報復元
            if (gi_HrFlag == 1)
            {
                // Copy keeps later edits to gdt_RbOption from changing the stored table.
                gdt_RbOption = g_RbOptionHist[g_HistPointer].Copy();
            }

            //室外機情報
            gdtRow_Outdoor.ItemArray = gdt_OutdrHist[g_HistPointer].ItemArray;
        }
        #endregion "ヒストリ処理"

        /// <summary>
        /// 対象室内機台数の捜査
        /// </summary>
        public int Serch_Applicable_IndoorNos()
        {
            int wi_Ret = 0;
            // A null array returns 0 and leaves g_AplFstIndrUnit, g_AplLastIndrUnit and
            // gi_AplIndrNos untouched.
            if (g_IndrUnit == null)
            {
                return wi_Ret;
            }
            //このタイミングで下記情報を格納する
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                // Only the first contiguous run of clicked units counts. For example, clicked
                // flags F, T, T, F, T give first 1, last 2 and count 2.
                if (g_IndrUnit[ii].IsClicked)
                {
                    if (wi_Ret == 0) { g_AplFstIndrUnit = g_IndrUnit[ii]; }

                    g_AplLastIndrUnit = g_IndrUnit[ii];
                    wi_Ret++;
                }
                else
                {
                    if (wi_Ret != 0)
                    {
                        break;
                    }
                }
            }
            // With nothing clicked, gi_AplIndrNos becomes 0 while the first and last units keep
            // their earlier values.
            gi_AplIndrNos = wi_Ret;
            return wi_Ret;
        }

        /// <summary>
        /// 対象室内機台数の捜査
        /// </summary>
        public int Serch_Real_IndoorNos()
        {
            int wi_Ret = 0;
            if (g_IndrUnit == null)
            {
                return wi_Ret;
            }
            //指示書候補の交互配置の室内機は対象外
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                // Uses the same first run but skips units whose FutureFlag is not 0. It also
                // overwrites gi_AplIndrNos but leaves the first and last units unset.
                if (g_IndrUnit[ii].IsClicked)
                {
                    if (g_IndrUnit[ii].FutureFlag == 0)
                    {
                        wi_Ret++;
                    }
                }
                else
                {
                    // The stop depends on the count, so a run of flagged units does not end the
                    // scan. For example, T with FutureFlag 1, then F, then T with FutureFlag 0
                    // returns 1.
                    if (wi_Ret != 0)
                    {
                        break;
                    }
                }
            }
            gi_AplIndrNos = wi_Ret;
            return wi_Ret;
        }


        #region "添加図面の室内機の変更処理"

        /// <summary>
        /// 室内機の順序変更
        /// </summary>
        /// <param name="pi_UpDown">最上段移動 は -1,最下段移動 は +1</param>
        public void changeOrder(int pi_UpDown)
        {
            IndoorPipeUnit wu_CwkUnit = new IndoorPipeUnit(g_DrawMode, true);

            // Acts only with exactly one unit selected. The call also refreshes g_AplFstIndrUnit.
            if (Serch_Applicable_IndoorNos() == 1)
            {
                //1台だけ上下できる
                IndoorPipeUnit wu_AplFstIndrUnit = g_AplFstIndrUnit;
                int wi_OldIdx = wu_AplFstIndrUnit.index;
                // Moves that would leave the list are ignored, such as index 0 with -1.
                int wi_NewIdx = wi_OldIdx + pi_UpDown;

                if (wi_NewIdx >= 0 && wi_NewIdx < g_dtViwIndr.Count)
                {
                    IndoorPipeUnit wu_CngIndrUnit = g_IndrUnit[wi_NewIdx];

                    //ビューの並び変え
                    changeViewOrder(wu_AplFstIndrUnit.INDR_Index, wi_NewIdx, wu_CngIndrUnit.INDR_Index, wi_OldIdx);

                    //wc_CwkValueに現在値を割り当てる
                    wu_CwkUnit.Text = wu_AplFstIndrUnit.Text;
                    // The swap exchanges field values between the two existing objects through
                    // wu_CwkUnit rather than exchanging array slots. index, DanGrNo, CurrentDan
                    // and other unlisted fields therefore stay with their positions.
                    wu_CwkUnit.INDR_Index = wu_AplFstIndrUnit.INDR_Index;
                    wu_CwkUnit.Address = wu_AplFstIndrUnit.Address;
                    wu_CwkUnit.IndoorName = wu_AplFstIndrUnit.IndoorName;
                    wu_CwkUnit.INDR_Model = wu_AplFstIndrUnit.INDR_Model;
                    wu_CwkUnit.ImageControl = wu_AplFstIndrUnit.ImageControl;
                    wu_CwkUnit.IsClicked = wu_AplFstIndrUnit.IsClicked;
                    wu_CwkUnit.CoolingHeating = wu_AplFstIndrUnit.CoolingHeating;
                    wu_CwkUnit.FutureFlag = wu_AplFstIndrUnit.FutureFlag;
                    wu_CwkUnit.INDR_Type = wu_AplFstIndrUnit.INDR_Type;
                    wu_CwkUnit.INDR_ModelCD = wu_AplFstIndrUnit.INDR_ModelCD;
                    wu_CwkUnit.DXkit_RatedTC = wu_AplFstIndrUnit.DXkit_RatedTC;

                    //現在値に変更値を割り当てる
                    wu_AplFstIndrUnit.Text = wu_CngIndrUnit.Text;
                    wu_AplFstIndrUnit.INDR_Index = wu_CngIndrUnit.INDR_Index;
                    wu_AplFstIndrUnit.Address = wu_CngIndrUnit.Address;
                    wu_AplFstIndrUnit.IndoorName = wu_CngIndrUnit.IndoorName;
                    wu_AplFstIndrUnit.INDR_Model = wu_CngIndrUnit.INDR_Model;
                    wu_AplFstIndrUnit.ImageControl = wu_CngIndrUnit.ImageControl;
                    wu_AplFstIndrUnit.IsClicked = wu_CngIndrUnit.IsClicked;
                    wu_AplFstIndrUnit.CoolingHeating = wu_CngIndrUnit.CoolingHeating;
                    wu_AplFstIndrUnit.FutureFlag = wu_CngIndrUnit.FutureFlag;
                    wu_AplFstIndrUnit.INDR_Type = wu_CngIndrUnit.INDR_Type;
                    wu_AplFstIndrUnit.INDR_ModelCD = wu_CngIndrUnit.INDR_ModelCD;
                    wu_AplFstIndrUnit.DXkit_RatedTC = wu_CngIndrUnit.DXkit_RatedTC;

                    //変更値wc_CwkValueに現在値を割り当てる
                    wu_CngIndrUnit.Text = wu_CwkUnit.Text;
                    wu_CngIndrUnit.INDR_Index = wu_CwkUnit.INDR_Index;
                    wu_CngIndrUnit.Address = wu_CwkUnit.Address;
                    wu_CngIndrUnit.IndoorName = wu_CwkUnit.IndoorName;
                    wu_CngIndrUnit.INDR_Model = wu_CwkUnit.INDR_Model;
                    wu_CngIndrUnit.ImageControl = wu_CwkUnit.ImageControl;
                    // IsClicked is swapped along with the data, so the selection moves with the
                    // moved unit.
                    wu_CngIndrUnit.IsClicked = wu_CwkUnit.IsClicked;
                    wu_CngIndrUnit.CoolingHeating = wu_CwkUnit.CoolingHeating;
                    wu_CngIndrUnit.FutureFlag = wu_CwkUnit.FutureFlag;
                    wu_CngIndrUnit.INDR_Type = wu_CwkUnit.INDR_Type;
                    wu_CngIndrUnit.INDR_ModelCD = wu_CwkUnit.INDR_ModelCD;
                    wu_CngIndrUnit.DXkit_RatedTC = wu_CwkUnit.DXkit_RatedTC;

                    //ヒートリカバリーの場合は処理する
                    //HRユニットの場合は処理する
                    Incriment_RBOption(wi_OldIdx + 1, pi_UpDown);
                }
            }
        }
        #endregion

        /// <summary>
        /// 上の階層にばらすグループが繋がっている場合ヘッダ分岐への接続をが出来るかチェック
        /// 2017/06/09
        /// ヘッダ分岐有りでPAL有りのパターン追加
        /// </summary>
        private void HeaderCorrespondence()
        {
            // Runs AbleAddHeader on each unit in turn. Each call may release a header and rerun
            // the engine steps before the next unit is checked.
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                AbleAddHeader( g_IndrUnit[ii]);
            }
        }

        private void AbleAddHeader(IndoorPipeUnit p_Indr)
        {
            // Units with HdrInfo 0 are skipped.
            if (p_Indr.HdrInfo == 0) { return; }
            int wi_Count = 0;        //グループ内の室内機台数
            // The last index of DanGrNo is taken as the Dan, and the entry there as the group
            // number.
            int wi_SttDan = p_Indr.DanGrNo.Count - 1;
            int wi_DanGr = p_Indr.DanGrNo[wi_SttDan];
            double wd_Tc = 0d;
            // Starts at group number minus one, the group's first unit by the numbering rule. The
            // scan extends while each unit has the same last index and the same group there,
            // stopping at the first unit that differs or at the end.
            for (int ii = wi_DanGr - 1; ii < g_IndrUnit.Length; ii++)
            {
                //枝数が違う場合はだめ
                if (g_IndrUnit[ii].DanGrNo.Count - 1 != wi_SttDan)
                {
                    break;
                }
                //階層番号が違う場合はだめ
                if (g_IndrUnit[ii].DanGrNo[g_IndrUnit[ii].DanGrNo.Count - 1] != wi_DanGr)
                {
                    break;
                }
                // INDR_ModelCD values are summed into the double wd_Tc, and the run length is
                // counted alongside.
                wd_Tc += g_IndrUnit[ii].INDR_ModelCD;
                // A HeaderDan above this Dan is lowered to it.
                wi_Count++;

                //ヘッダ分岐対応
                if (wi_SttDan < g_IndrUnit[ii].HeaderDan)
                { g_IndrUnit[ii].HeaderDan = wi_SttDan; }

            }

            //インデックス番号が同一グループも含めてだめ。
            if (wd_Tc > 0)
            {
                // A run of more than 6 units passes 2 instead of 1 to CM.get_HeaderModel; for
                // example, 7 units give 2.
                int wi_hfg = 1;
                if (wi_Count > 6) { wi_hfg = 2; }
                 if (CM.get_HeaderModel(wi_hfg , wd_Tc) == "@@@")
                {
                    // A "@@@" result releases the header on this group, sets g_Engine to 1, and
                    // then runs Engine_AfterTreatment followed by Engine_Treatment(false).
                    Release_Header(wi_DanGr);
                    //室外機の選択を再度行う
                    g_Engine = 1;
                    Engine_AfterTreatment(p_Indr);
                    Engine_Treatment(false);
                }
            }
        }
        /// <summary>
        /// HR用の系統図で接続室内機がヘッダ分岐のみかを判定する
        /// 2017/09/17
        /// </summary>
        public bool IsConnectHeaderOnly()
        {
            bool ret = false;
            // Returns false whenever the first unit has HdrInfo 0. Otherwise it is true only if
            // every unit's DanGrNo has exactly two entries with the second equal to 1; a second
            // entry of 2, or a third entry, gives false.
            if (g_IndrUnit[0].HdrInfo != 0)
            {
                ret = true;
                for (int ii = 0; ii < g_IndrUnit.Length; ii++)
                {
                    int wi_cur_dan = g_IndrUnit[ii].DanGrNo.Count - 1;
                    if (wi_cur_dan != 1)
                    {
                        ret = false;
                        break;
                    }
                    if (g_IndrUnit[ii].DanGrNo[wi_cur_dan] != 1)
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

    }


}
