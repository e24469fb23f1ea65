/*
 * Derives wiring and power-layout figures for a row-ordered list of indoor units, and draws those
 * units. The arrays g_IndrUnit and g_RbUnit and the rows of dtViwIndoor share one position index.
 * A remote-controller group is the set of units with the same RCGr value, and the group queries
 * scan the rows for that value. Set_RbMultInfo fills RBMultiInfo, so it has to run before the
 * group checks that compare RBMultiInfo. get_RbMCAs builds a per-row branch-unit MCA array that
 * calc_IndoorMCA_Hr and the two Search_ methods read, where 0 means no branch unit at that row.
 * Draw_IndoorUnitW paints the units to _g, repeats boxes and labels through the DXF_ calls, and
 * stores each drawn position in Location.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Inst_Draw.CustomTool;

namespace Inst_Draw.Module
{
  public partial class DrawWiring
  {

    #region Function RC_Group
    /// <summary>
    /// Counts the remote controllers in group pi_RCGr. Each member row has two RcType slots, and
    /// every slot above 0 adds one to the result. For each counted slot, the M_RCType lookup feeds
    /// the out tallies: LineNos above 0 counts as wired, then no_Group of 1, Only_One of 1 (with
    /// the wired ones among them), and Only_One of 2. A slot whose lookup returns no row counts in
    /// the result but in no tally. Example: members with RcType {5,0} and {5,7} give 3. A group of
    /// 0 or less returns 0 with all tallies 0.
    /// </summary>
    private int get_RCGrRCNos(int pi_RCGr,out int pi_WiredRCGrNos,out int pi_noGrRcNos,out int pi_onlyRcNos
      , out int pi_onlyWdRcNos, out int pi_only2RcNos)
    {
      int li_rc = 0;
      pi_WiredRCGrNos = 0;
      pi_noGrRcNos = 0;
      pi_onlyRcNos = 0;
      pi_onlyWdRcNos = 0;
      pi_only2RcNos = 0;
      if (pi_RCGr > 0)
      {
        // g_IndrUnit is read at the same positions as dtViwIndoor, so it must hold at least
        // dtViwIndoor.Count entries.
        for (int i = 0; i < dtViwIndoor.Count; i++)
        {
          if (g_IndrUnit[i].RCGr == pi_RCGr)
          {
            for (int j = 0; j < 2; j++)
            {
              if (g_IndrUnit[i].RcType[j] > 0)
              {
                li_rc++;
                DataTable ldt_tmp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[i].RcType[j]);
                if (ldt_tmp.Rows.Count > 0)
                {
                  int li_wire = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_tmp.Rows[0]["LineNos"].ToString());
                  if (li_wire > 0)
                  {
                    pi_WiredRCGrNos++;
                  }
                  if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_tmp.Rows[0]["no_Group"].ToString()) == 1)
                  {
                    pi_noGrRcNos++;
                  }
                  int li_only = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_tmp.Rows[0]["Only_One"].ToString());
                  if (li_only == 1)
                  {
                    pi_onlyRcNos++;
                    // pi_onlyWdRcNos is a subset of pi_onlyRcNos and reuses the LineNos value read
                    // above.
                    if (li_wire > 0)
                    {
                      pi_onlyWdRcNos++;
                    }
                  }
                  else if (li_only == 2)
                  {
                    pi_only2RcNos++;
                  }
                }
              }
            }
          }
        }
      }
      return li_rc;
    }

    /// <summary>
    /// Sums WiredOptionNos over the gdt_IndoorRcLine rows of one unit (when pi_RCGr is 0) or of the
    /// whole group. pi_RCGr_LineNos keeps the last positive RCGr_LineNos in row order; zero or
    /// negative values never replace it. With no table loaded, both results are 0.
    /// </summary>
    private int get_WiredOptionGrRCNos(int pi_Idx, int pi_RCGr,out int pi_RCGr_LineNos)
    {
      int li_Opt = 0;
      pi_RCGr_LineNos = 0;
      if (gdt_IndoorRcLine != null)
      {
        DataRow[] ldr_tmp;
        if (pi_RCGr == 0)
        {
          // For an ungrouped unit, pi_Idx is compared with the INDR_Index column rather than with
          // a row position.
          ldr_tmp = gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_Idx));
        }
        else
        {
          ldr_tmp = gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGr));
        }
        for (int i = 0; i < ldr_tmp.Length; i++)
        {
          li_Opt += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_tmp[i]["WiredOptionNos"].ToString());
          int li_RC = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_tmp[i]["RCGr_LineNos"].ToString());
          if (li_RC > 0)
          {
            pi_RCGr_LineNos = li_RC;
          }
        }
      }
      return li_Opt;
    }

    /// <summary>
    /// Single-unit counterpart of get_RCGrRCNos: the same slot count and tallies for row pi_Idx
    /// only, without the no_Group tally. There is no group test, so it also works for units whose
    /// RCGr is 0.
    /// </summary>
    private int get_onlyRCGrRCNos(int pi_Idx, out int pi_WiredRCGrNos, out int pi_onlyRcNos
      , out int pi_onlyWdRcNos, out int pi_only2RcNos)
    {
      int li_rc = 0;
      pi_WiredRCGrNos = 0;
      pi_onlyRcNos = 0;
      pi_onlyWdRcNos = 0;
      pi_only2RcNos = 0;
      for (int i = 0; i < 2; i++)
      {
        if (g_IndrUnit[pi_Idx].RcType[i] > 0)
        {
          li_rc++;
          DataTable ldt_tmp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[pi_Idx].RcType[i]);
          if (ldt_tmp.Rows.Count > 0)
          {
            int li_wire = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_tmp.Rows[0]["LineNos"].ToString());
            if (li_wire > 0)
            {
              pi_WiredRCGrNos++;
            }
            int li_only = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_tmp.Rows[0]["Only_One"].ToString());
            if (li_only == 1)
            {
              pi_onlyRcNos++;
              if (li_wire > 0)
              {
                pi_onlyWdRcNos++;
              }
            }
            else if (li_only == 2)
            {
              pi_only2RcNos++;
            }
          }
        }
      }
      return li_rc;
    }

    /// <summary>
    /// Only the first row in the group is inspected, and its gdt_IndoorRcLine entry decides the
    /// answer for the whole group. An empty group, or pi_RCGr of 0 or less, gives false and 0.
    /// </summary>
    private bool Is_RCGr_MultipleKind(int pi_RCGr , out int pi_RC_LineNos)
    {
      pi_RC_LineNos = 0;
      bool lb_MultiKind = false;
      if (pi_RCGr > 0)
      {
        for (int i = 0; i < dtViwIndoor.Count; i++)
        {
          if (g_IndrUnit[i].RCGr == pi_RCGr)
          {
            lb_MultiKind = Is_RCGr_MultipleKind_Dttbl(i, out pi_RC_LineNos);
            break;
          }
        }
      }
      return lb_MultiKind;
    }

    /// <summary>
    /// Returns true as soon as one member row's INDR_Index makes DA.IsThere_PressSensorKit return
    /// true; the scan stops there.
    /// </summary>
    private bool IsExist_PressSensorKit_SameGr(int pi_RCGr)
    {
      bool lb_Exist = false;
      if (pi_RCGr > 0)
      {
        for (int i = 0; i < dtViwIndoor.Count; i++)
        {
          if (g_IndrUnit[i].RCGr == pi_RCGr && DA.IsThere_PressSensorKit(g_IndrUnit[i].INDR_Index))
          {
            lb_Exist = true;
            break;
          }
        }
      }
      return lb_Exist;
    }

    /// <summary>
    /// CnectOrder is compared with pi_Idx + 1, so row position 0 matches CnectOrder 1. A negative
    /// RCGr_LineNos marks the multiple-kind case, and the out value carries that raw number with
    /// its sign. Only the first matching row is read; no match gives false and 0.
    /// </summary>
    private bool Is_RCGr_MultipleKind_Dttbl(int pi_Idx, out int pi_RC_LineNos)
    {
      pi_RC_LineNos = 0;
      bool lb_MultiKind = false;
      DataRow[] rows = gdt_IndoorRcLine.Select(string.Format("CnectOrder = {0}", pi_Idx + 1));
      if (rows.Length > 0)
      {
        pi_RC_LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rows[0]["RCGr_LineNos"].ToString());
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rows[0]["RCGr_LineNos"].ToString()) < 0)
        {
          lb_MultiKind = true;
        }
      }
      return lb_MultiKind;
    }


    /// <summary>
    /// Reports whether any RBMultiInfo value seen in group pi_RCGr is also carried by a row outside
    /// the group. Values are collected in row order, adding one whenever it differs from the
    /// previous member's value. A value that reappears after another can therefore be listed twice,
    /// which only repeats a check. Example: members with 2, 2, 5 collect {2, 5}; if a row in
    /// another group has 5, the result is true. The values -1 and 0 are compared like any other
    /// value.
    /// </summary>
    private bool Is_RCGr_Connect_DifferentMultipleRb(int pi_RCGr)
    {
      int li_RBMultInfo = 0;
      List<int> li_RBMultInfoKind = new List<int>();
      bool lb_First = false;
      bool lb_Find = false;
      if (pi_RCGr > 0)
      {
        for (int i = 0; i < dtViwIndoor.Count; i++)
        {
          if (g_IndrUnit[i].RCGr == pi_RCGr)
          {
            if (!lb_First)
            {
              li_RBMultInfo = g_RbUnit[i].RBMultiInfo;
              li_RBMultInfoKind.Add(li_RBMultInfo);
              lb_First = true;
            }
            else
            {
              if (li_RBMultInfo != g_RbUnit[i].RBMultiInfo)
              {
                li_RBMultInfo = g_RbUnit[i].RBMultiInfo;
                li_RBMultInfoKind.Add(li_RBMultInfo);
              }
            }
          }
        }

        // The inner break only leaves the row scan; lb_Find then ends the outer loop over the
        // collected values.
        for (int i = 0; i < li_RBMultInfoKind.Count; i++)
        {
          for (int j = 0; j < dtViwIndoor.Count; j++)
          {
            if (g_RbUnit[j].RBMultiInfo == li_RBMultInfoKind[i] && g_IndrUnit[j].RCGr != pi_RCGr)
            {
              lb_Find = true;
              break;
            }
          }
          if (lb_Find)
          {
            break;
          }
        }
      }
      return lb_Find;
    }

    /// <summary>
    /// Returns true when group pi_RCGr has at least one member and every member falls in the same
    /// type class. Every INDR_Type below 30000 is folded to 0, and the others are compared exactly.
    /// Example: types 100 and 200 both fold to 0, giving true; 100 and 30000 give false. res also
    /// marks that the first member has been read, so an empty group stays false.
    /// </summary>
    private bool Is_Mixed_OAU(int pi_RCGr)
    {
      bool res = false;
      int li_type = -1;
      if (pi_RCGr > 0)
      {
        for (int i = 0; i < dtViwIndoor.Count; i++)
        {
          if (g_IndrUnit[i].RCGr == pi_RCGr)
          {
            if (!res)
            {
              li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString());
              if (li_type < 30000)
              {
                li_type = 0;
              }
              res = true;
            }
            else
            {
              int li_type2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString());
              if (li_type2 < 30000)
              {
                li_type2 = 0;
              }
              if (li_type != li_type2)
              {
                res = false;
                break;
              }
            }
          }
        }
      }
      return res;
    }

    /// <summary>
    /// Walks the members of group pi_RCGr in row order and compares each RBMultiInfo with li_Info,
    /// which starts from the first member; that member's row goes to pi_FstIdx (-99 when there is
    /// none). pi_RbNos counts the first member, each repeat of a value of 0 or less, and each
    /// switch to a new positive value; repeats of a positive value are not counted. A mismatch
    /// involving -1 sets pi_Err to -1, and one between 0 and a positive value sets -2; either makes
    /// the result true. Example: 3, 3, 6 gives 2 and false; 0, 0, -1 gives 2, -1 and true.
    /// </summary>
    private bool Is_SeveralRbMixtured(int pi_RCGr, out int pi_Err, out int pi_RbNos, out int pi_FstIdx)
    {
      pi_FstIdx = -99;
      pi_Err = 0;
      bool res = false;
      int li_num = 0;
      int li_Info = -1;
      if (pi_RCGr > 0)
      {
        for (int i = 0; i < dtViwIndoor.Count; i++)
        {
          if (g_IndrUnit[i].RCGr == pi_RCGr)
          {
            if (li_num == 0)
            {
              pi_FstIdx = i;
              li_Info = g_RbUnit[i].RBMultiInfo;
              li_num++;
            }
            else
            {
              if (li_Info == g_RbUnit[i].RBMultiInfo)
              {
                if (li_Info <= 0)
                {
                  li_num++;
                }
              }
              else
              {
                if (li_Info == -1)
                {
                  pi_Err = -1;
                  res = true;
                }
                else if (li_Info == 0)
                {
                  if (g_RbUnit[i].RBMultiInfo == -1)
                  {
                    pi_Err = -1;
                    res = true;
                  }
                  else if (g_RbUnit[i].RBMultiInfo != 0)
                  {
                    pi_Err = -2;
                    res = true;
                  }
                }
                else
                {
                  if (g_RbUnit[i].RBMultiInfo == -1)
                  {
                    pi_Err = -1;
                    res = true;
                  }
                  else if (g_RbUnit[i].RBMultiInfo == 0)
                  {
                    pi_Err = -2;
                    res = true;
                  }
                  else
                  {
                    // li_Info changes only here, so after an error the remaining members are still
                    // compared with the old value, and a later mismatch can overwrite pi_Err.
                    li_Info = g_RbUnit[i].RBMultiInfo;
                    li_num++;
                  }
                }
              }
            }
          }
        }
      }
      pi_RbNos = li_num;
      return res;
    }

    /// <summary>
    /// Y1Y2Y3接続かどうか+
    /// iDM1本の場合の1系統, 0系統をさらに判断+
    /// 複数台Y1Y2Y3のなかで同系統が何台あるかを判断+
    /// </summary>
    private void Set_RbMultInfo()
    {
      // First pass: RBinfo 1 rows get -1, and each row with RBinfo 0 or 2 starts a run numbered by
      // Set_Rb4MultiIndex. Rows with any other RBinfo keep the value a preceding run gave them or
      // the value they already held.
      for (int i = 0; i < g_RbUnit.Length; i++)
      {
        if (g_RbUnit[i].RBinfo == 1)
        {
          //Y1Y2Y3以外
          g_RbUnit[i].RBMultiInfo = -1;
        }
        else if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
        {
          Set_Rb4MultiIndex(g_RbUnit[i].index);
        }
      }
      // Second pass, run after every run is numbered so the counts are complete. A positive number
      // carried by a single row becomes 0, so positive values remain only on numbers shared by two
      // or more rows.
      for (int i = 0; i < g_RbUnit.Length; i++)
      {
        if (g_RbUnit[i].RBMultiInfo > 0 && calc_SameRBMultiInfo(g_RbUnit[i].RBMultiInfo) == 1)
        {
          g_RbUnit[i].RBMultiInfo = 0;
        }
      }
    }

    /// <summary>
    /// Counts the rows carrying the given positive RBMultiInfo; a value of 0 or less returns 0.
    /// </summary>
    private int calc_SameRBMultiInfo(int pi_RBMultiInfo)
    {
      int pi_Nos = 0;
      if (pi_RBMultiInfo > 0)
      {
        for (int i = 0; i < g_RbUnit.Length; i++)
        {
          if (g_RbUnit[i].RBMultiInfo == pi_RBMultiInfo)
          {
            pi_Nos++;
          }
        }
      }
      return pi_Nos;
    }

    /// <summary>
    /// Numbers the run that starts at pi_index. The head gets pi_index + 1, which keeps numbers
    /// positive and apart from 0 and -1. Following rows with RBinfo -1 join the run until the first
    /// row with another RBinfo. After an RBinfo 0 head, all followers share the head's number.
    /// After an RBinfo 2 head, a follower whose NozzleNo differs from the previous one starts a new
    /// number equal to its own position + 1. Example: head at 4 with nozzle 1, then RBinfo -1 rows
    /// 5 (nozzle 1), 6 and 7 (nozzle 2), then row 8 with RBinfo 0: rows 4 to 7 get 5, 5, 7, 7 and
    /// the run stops at 8.
    /// </summary>
    private void Set_Rb4MultiIndex(int pi_index)
    {
      if (g_RbUnit[pi_index].RBinfo == 0 || g_RbUnit[pi_index].RBinfo == 2)
      {
        int li_MultiInfo = pi_index + 1;
        int li_NzlNo = 0;
        for (int i = pi_index; i < g_RbUnit.Length; i++)
        {
          if (i == pi_index)
          {
            g_RbUnit[i].RBMultiInfo = li_MultiInfo;
            li_NzlNo = g_RbUnit[i].NozzleNo;
          }
          else
          {
            if (g_RbUnit[i].RBinfo != -1)
            {
              break;
            }
            else
            {
              if (g_RbUnit[pi_index].RBinfo == 0)
              {
                g_RbUnit[i].RBMultiInfo = li_MultiInfo;
              }
              else if (g_RbUnit[pi_index].RBinfo == 2)
              {
                if (li_NzlNo != g_RbUnit[i].NozzleNo)
                {
                  li_MultiInfo = i + 1;
                  li_NzlNo = g_RbUnit[i].NozzleNo;
                }
                g_RbUnit[i].RBMultiInfo = li_MultiInfo;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Scans the members of group pi_RcGr in row order up to and including row pi_idx, keeping the
    /// answer from the last member that gives one. An RBinfo 0 or 2 row names itself. An RBinfo -1
    /// row names the group's first row when its NozzleNo is 0, and otherwise the first group row
    /// with RBinfo -1 or 2 and the same NozzleNo. Rows with other RBinfo values leave the answer
    /// unchanged. If pi_idx is not in the group, the whole group is scanned; -1 means nothing was
    /// found.
    /// </summary>
    private int serch_Avl_justRb(int pi_idx, int pi_RcGr)
    {
      //pi_idx番目のIndoor直前で一番近い分岐数出力ユニットのjust Rb のindexを抜き出す
      int li_RbIdx = -1;
      for (int i = 0; i < dtViwIndoor.Count; i++)
      {
        if (g_IndrUnit[i].RCGr == pi_RcGr)
        {
          if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
          {
            li_RbIdx = i;
          }
          else if (g_RbUnit[i].RBinfo == -1)
          {
            if (g_RbUnit[i].NozzleNo == 0)
            {
              li_RbIdx = getSameRCGrFstIndoorIndex(pi_RcGr);
            }
            else
            {
              li_RbIdx = serch_sameNozzle_FstRb(pi_RcGr, g_RbUnit[i].NozzleNo);
            }
          }
          if (i == pi_idx)
          {
            break;
          }
        }
      }
      return li_RbIdx;
    }

    /// <summary>
    /// Returns the first group row with RBinfo -1 or 2 whose NozzleNo equals pi_NzlNo, or -1.
    /// </summary>
    private int serch_sameNozzle_FstRb(int pi_RcGr,int pi_NzlNo)
    {
      int li_RbIdx = -1;
      for (int i = 0; i < dtViwIndoor.Count; i++)
      {
        if (g_IndrUnit[i].RCGr == pi_RcGr)
        {
          if (g_RbUnit[i].RBinfo == -1 || g_RbUnit[i].RBinfo == 2)
          {
            if (g_RbUnit[i].NozzleNo == pi_NzlNo)
            {
              li_RbIdx = i;
              break;
            }
          }
        }
      }
      return li_RbIdx;
    }

    /// <summary>
    /// Returns the next row after pi_Idx in the same group, bounded by g_dtViwIndr.Count. An RCGr
    /// of 0 or less, or no later member, gives -1.
    /// </summary>
    private int getSameRCGrNextIndoorIndex(int pi_Idx)
    {
      int li_Idx = -1;
      if (g_IndrUnit[pi_Idx].RCGr > 0)
      {
        for (int i = pi_Idx+1; i < g_dtViwIndr.Count; i++)
        {
          if (g_IndrUnit[pi_Idx].RCGr == g_IndrUnit[i].RCGr)
          {
            li_Idx = i;
            break;
          }
        }
      }
      return li_Idx;
    }

    /// <summary>
    /// Same search as getSameRCGrNextIndoorIndex, keyed on NetW_Index instead of RCGr.
    /// </summary>
    private int getSameNetworkNextIndoorIndex(int pi_Idx)
    {
      int li_Idx = -1;
      if (g_IndrUnit[pi_Idx].NetW_Index > 0)
      {
        for (int i = pi_Idx + 1; i < g_dtViwIndr.Count; i++)
        {
          if (g_IndrUnit[pi_Idx].NetW_Index == g_IndrUnit[i].NetW_Index)
          {
            li_Idx = i;
            break;
          }
        }
      }
      return li_Idx;
    }

    /// <summary>
    /// Returns the first row whose RCGr equals pi_RCGr, or -1. There is no check that the group is
    /// above 0, so pi_RCGr 0 returns the first row with RCGr 0.
    /// </summary>
    private int getSameRCGrFstIndoorIndex(int pi_RCGr)
    {
      int li_Idx = -1;
      for (int i = 0; i < g_dtViwIndr.Count; i++)
      {
        if (g_IndrUnit[i].RCGr == pi_RCGr)
        {
          li_Idx = i;
          break;
        }
      }
      return li_Idx;
    }
    #endregion Functions RC Group

    /// <summary>
    /// Leaves g_AplFstIndrUnit null when no unit is clicked; otherwise it holds the first clicked
    /// unit in array order.
    /// </summary>
    public void Serch_Applicable_FstIndoor()
    {
      g_AplFstIndrUnit = null;
      for (int i = 0; i < g_IndrUnit.Length; i++)
      {
        if (g_IndrUnit[i].IsClicked)
        {
          g_AplFstIndrUnit = g_IndrUnit[i];
          return;
        }
      }
    }

    /// <summary>
    /// Counts clicked units over the whole g_IndrUnit array, not only the first dtViwIndoor.Count
    /// rows.
    /// </summary>
    private int Serch_Applicable_IndoorNos()
    {
      int li_Cnt = 0;
      for (int j = 0; j < g_IndrUnit.Length; j++)
      {
        if (g_IndrUnit[j].IsClicked)
        {
          li_Cnt++;
        }
      }
      return li_Cnt;
    }

    #region 空調
    /// <summary>
    /// Packs indoor units from pi_sttIdx into one batch limited by two budgets. The rounded MCA sum
    /// must not exceed gd_MaxMCA. The per-unit numbers (2 for INDR_Type 30000, otherwise the value
    /// DA.Get_Leakage_Nos returns for INDR_Model) must not exceed gi_LeakPWNos. Rows with
    /// FutureFlag set or IndrKind 1 are skipped and use neither budget. The result is the last row
    /// kept, and ps_MCA is the batch sum with two decimals. pi_OKPrv tracks the last row known to
    /// fit and moves one row ahead when the next unit's number still fits.
    /// </summary>
    private int calc_IndoorMCA(int pi_sttIdx, out string ps_MCA)
    {
      int ii_Rnd = 2;
      ps_MCA = "";
      double ld_MCA = 0;
      double ld_MCAPrv = 0;
      int li_ElecNosWk = 0;
      int pi_OKPrv = 0;
      int pi_OK = 0;

      for (int i = pi_sttIdx; i < dtViwIndoor.Count; i++)
      {
        int li_Femal = 1;
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0
          && g_IndrUnit[i].IndrKind != 1)
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30000)
          {
            li_Femal = 2;
          }
          else
          {
            li_Femal = DA.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Model"].ToString()));
          }
          li_ElecNosWk = li_ElecNosWk + li_Femal;
          ld_MCAPrv = ld_MCA;
          ld_MCA = ld_MCA + g_IndrUnit[i].MCA;

          //MCA超過？
          if (Utils.RoundNumber(ld_MCA, ii_Rnd) > gd_MaxMCA)
          {
            // MCA overflow: if pi_OKPrv had already moved to this row, it steps back one so the
            // overflowing unit is left out, and the code after the loop returns it with the sum
            // before this unit. Example: max 10, MCAs 4, 4, 4, numbers 1 each, limit 4: the sums
            // run 4, 8, 12, so rows 0 and 1 are kept and ps_MCA is 8.00.
            pi_OK = pi_OKPrv;
            if (pi_OKPrv != i)
            {
              break;
            }
            else
            {
              pi_OKPrv--;
              break;
            }
          }
          //electrical Boxに入りきっているか？
          else if (li_ElecNosWk == gi_LeakPWNos)
          {
            // The number budget is met exactly. The check after the loop then reports the sum
            // including this unit, and pi_OK keeps the pi_OKPrv value taken before the decrement.
            pi_OK = pi_OKPrv;
            if (pi_OKPrv != i)
            {
              break;
            }
            else
            {
              pi_OKPrv--;
              break;
            }
          }
          else
          {
            // Neither budget is hit, so the code looks ahead. If the next row's unit would push
            // the number past gi_LeakPWNos, the batch ends at this row, and the number is set to
            // the limit so the code after the loop reports the current sum. Example: with limit 4,
            // a running number of 3 and a next unit worth 2, the batch ends here.
            if (i < dtViwIndoor.Count - 1)
            {
              if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i + 1]["FutureFlag"].ToString()) == 0)
              {
                if (g_IndrUnit[i + 1].IndrKind != 1)
                {
                  int li_Femal1 = 0;
                  if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i + 1]["INDR_Type"].ToString()) == 30000)
                  {
                    li_Femal1 = 2;
                  }
                  else
                  {
                    li_Femal1 = DA.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i + 1]["INDR_Model"].ToString()));
                  }

                  if (li_ElecNosWk + li_Femal1 > gi_LeakPWNos)
                  {
                    li_ElecNosWk = gi_LeakPWNos;
                    pi_OK = i;
                    break;
                  }
                  // The next unit fits by number, so it becomes the tentative last row; its MCA is
                  // tested when the loop reaches it.
                  pi_OKPrv = i + 1;
                }
                else
                {
                  pi_OKPrv = i;
                }
              }
              else
              {
                pi_OKPrv = i;
              }
            }
            else if (i == dtViwIndoor.Count - 1)
            {
              pi_OKPrv = i;
            }
          }
        }
      }

      // The number test comes first, so a batch that filled the number budget reports ld_MCA
      // unchanged.
      if (li_ElecNosWk == gi_LeakPWNos)
      {
        ps_MCA = ld_MCA.ToString("0.00");
      }
      else if (Utils.RoundNumber(ld_MCA, ii_Rnd) > gd_MaxMCA)
      {
        ps_MCA = ld_MCAPrv.ToString("0.00");
        pi_OK = pi_OKPrv;
      }
      else
      {
        ps_MCA = ld_MCA.ToString("0.00");
        pi_OK = pi_OKPrv;
      }
      return pi_OK;
    }

    /// <summary>
    /// Variant that interleaves branch units with indoor units. At each row, the indoor unit (when
    /// not future and IndrKind is not 1) is taken first, then the branch unit whose MCA pd_RbMCA
    /// holds, when above 0. A nonzero pi_prvItem skips the first row's indoor unit, so a batch can
    /// resume between a row's two items. Each item adds one to pi_Num. li_TotalNos adds 1 per item,
    /// 1 more for INDR_Type 30000, and for other indoor units the Get_Leakage_Nos value less 1 when
    /// that is positive. The batch ends when the rounded MCA reaches gd_MaxMCA or the count reaches
    /// gi_LeakPWNos.
    /// </summary>
    private int calc_IndoorMCA_Hr(int pi_sttIdx, double[] pd_RbMCA,int pi_prvItem,out string ps_MCA,out int pi_endItem,out int pi_Nos)
    {
      int ii_Rnd = 2;
      ps_MCA = "";
      double ld_MCA = 0;
      double ld_MCAPrv = 0;
      int pi_Num = 0;
      int pi_OK = 0;
      int li_rsltFlg = 0;  //0:end by index finish., 1:end by elect, 2:MAC >
      pi_endItem = 0;

      int li_OK_PrvItem = pi_prvItem;
      int li_TotalNos = 0;
      for (int i = pi_sttIdx; i < dtViwIndoor.Count; i++)
      {
        if (li_OK_PrvItem == 0
          && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0
          && g_IndrUnit[i].IndrKind != 1)
        {
              pi_Num++;
              li_TotalNos++;
              //LeakageBox & Hr-UnitはHr-Unitのindexを番号とする
              int li_Femal = 0;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30000)
            {
              //AHUの場合
              li_TotalNos++;
            }
            else
            { 
              li_Femal = DA.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Model"].ToString()));
                //Item = 0の台数を勘定する    DXマルチはHR-Unitが間に入る為補正
                li_Femal = li_Femal - 1;
                if (li_Femal > 0)
                {
                    li_TotalNos = li_TotalNos + li_Femal;
                }
            }

            ld_MCAPrv = ld_MCA;
            ld_MCA = ld_MCA + g_IndrUnit[i].MCA;

            //MCA超過？
            if (Utils.RoundNumber(ld_MCA, ii_Rnd) >= gd_MaxMCA)
            {
              // An exact hit keeps this unit, and ld_MCAPrv is set to the full sum because the
              // code after the loop reports ld_MCAPrv for result flag 2. Above the limit,
              // Search_LastAbrable_Indoor_RB picks the last usable item before this indoor unit.
              if (Utils.RoundNumber(ld_MCA, ii_Rnd) == gd_MaxMCA)
              {
                //リミットまで入りきった場合
                pi_OK = i;
                ld_MCAPrv = ld_MCA;
                pi_endItem = 0;
              }
              else
              {
                int li_ItemsWk;
                pi_OK = Search_LastAbrable_Indoor_RB(i, 0, pd_RbMCA, out li_ItemsWk);
                pi_endItem = li_ItemsWk;
              }
              li_rsltFlg = 2;
              break;
            }
            //electrical Boxに入りきっているか？
            else if (li_TotalNos == gi_LeakPWNos)
            {
              //Indoorが入りきった
              pi_OK = i;
              pi_endItem = 0;
              li_rsltFlg = 1;
              break;
            }
            else if (li_TotalNos > gi_LeakPWNos)
            {
                // An indoor unit can add more than 1 to the count and overshoot the limit. The
                // batch then ends at the last usable item before it, as for an MCA overflow.
                int li_ItemsWk;
                pi_OK = Search_LastAbrable_Indoor_RB(i, 0, pd_RbMCA, out li_ItemsWk);
                pi_endItem = li_ItemsWk;
                li_rsltFlg = 2;
                break;
            }
            pi_endItem = 1;
        }
        // Cleared after the first row, so only that row's indoor unit can be skipped.
        li_OK_PrvItem = 0;
        if (pd_RbMCA[i] > 0)
        {
          pi_Num++;
          li_TotalNos++;
          ld_MCAPrv = ld_MCA;
          ld_MCA = ld_MCA + pd_RbMCA[i];
          //MCA超過？
          if (Utils.RoundNumber(ld_MCA, ii_Rnd) >= gd_MaxMCA)
          {
            // Same rule as for indoor units, but the search gets item 1 so it can first offer this
            // row's own indoor unit.
            if (Utils.RoundNumber(ld_MCA, ii_Rnd) == gd_MaxMCA)
            {
              //リミットまで入りきった場合
              pi_OK = i;
              ld_MCAPrv = ld_MCA;
              pi_endItem = 1;
            }
            else
            {
              int li_ItemsWk;
              pi_OK = Search_LastAbrable_Indoor_RB(i, 1,pd_RbMCA,out li_ItemsWk);
              pi_endItem = li_ItemsWk;
            }
            li_rsltFlg = 2;
            break;
          }
          //electrical Boxに入りきっているか？
          else if (li_TotalNos == gi_LeakPWNos)
          {
            //Indoorが入りきった
            pi_OK = i;
            pi_endItem = 0;
            li_rsltFlg = 1;
            break;
          }
          pi_endItem = 0;
        }
      }

      if (li_rsltFlg == 1)
      {
        //Electrical boxに入りきったので終わり
        ps_MCA = ld_MCA.ToString("0.00");
      }
      else if (li_rsltFlg == 2)
      {
        //MCAがいっぱいになったので終わり
        ps_MCA = ld_MCAPrv.ToString("0.00");
        // pi_Num drops by one whenever the batch ended with flag 2.
        pi_Num--;
      }
      else
      {
        //Indoorユニットを入りきって終わり
        ps_MCA = ld_MCA.ToString("0.00");
        int li_ItemsWk;
        // All rows were used, so the end point is found by searching back from past the last row.
        // It lands on the last branch unit or usable indoor unit.
        pi_OK = Search_LastAbrable_Indoor_RB(dtViwIndoor.Count, 0, pd_RbMCA, out li_ItemsWk);
        pi_endItem = li_ItemsWk;
      }
      pi_Nos = pi_Num;
      return pi_OK;
    }

    //指定されたpi_SttIdxから前に進み通路を作りたいUnitを検索。
    //現在のLast Unitが”通路開始不可”の為、MCA超過したので現在のunitは含めない
    private int Search_LastAbrable_Indoor_RB(int pi_SttIdx,int pi_SttItem,double[] pd_RbMCA, out int pi_ablItem)
    {
      // Returns the row of the last usable item before the starting point. pi_ablItem is 1 for an
      // indoor unit that is not future and not IndrKind 1, and 0 for a branch unit whose pd_RbMCA
      // value is above 0. When nothing qualifies, the result is row 0 with item 0, which is the
      // same as a branch hit at row 0.
      int li_OK = 0;
      pi_ablItem = 0;
      bool lb_OK = false;

      int li_Idx = pi_SttIdx;
      // With pi_SttItem 1, the overflow came from this row's branch unit, so the indoor unit
      // before it in the same row is the answer when usable. The && order stops the row lookup
      // when pi_SttIdx is dtViwIndoor.Count, which calc_IndoorMCA_Hr passes with item 0.
      if (pi_SttItem - 1 == 0 && 
        ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[li_Idx]["FutureFlag"].ToString()) == 0
        && g_IndrUnit[li_Idx].IndrKind != 1 )
      {
        li_OK = li_Idx;
        pi_ablItem = 1;
        lb_OK = true;
      }

      if (!lb_OK)
      {
        // Every branch here starts the scan one row back.
        if (pi_SttIdx != dtViwIndoor.Count - 1)
        {
          li_Idx = pi_SttIdx - 1;
        }
        else
        {
          if (pi_SttItem == 0)
          {
            li_Idx = pi_SttIdx - 1;
          }
          else if (pi_SttItem == 1)
          {
            li_Idx = pi_SttIdx - 1;
          }
        }
        // Scanning backward meets a row's branch unit before its indoor unit, the reverse of the
        // forward order in calc_IndoorMCA_Hr. Example: starting at row 5 with item 0, a branch MCA
        // at row 4 returns 4 with item 0.
        for (int i = li_Idx; i >= 0; i--)
        {
          if (pd_RbMCA[i] > 0)
          {
              li_OK = i;
              pi_ablItem = 0;
              lb_OK = true;
              break;

          }
          else
          {
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0
              && g_IndrUnit[i].IndrKind != 1 )
            {
              li_OK = i;
              pi_ablItem = 1;
              lb_OK = true;
              break;
            }
          }
        }
      }
      if (!lb_OK)
      {
        li_OK = 0;
        pi_ablItem = 0;
      }

      return li_OK;
    }

    //指定されたpi_SttIdxから後ろに進み通路を作りたいUnitを検索。
    //現在のLast Unitが”通路開始不可”の為、
    private int Search_StartAbrable_Indoor_RB(int pi_SttIdx, int pi_SttItem, double[] pd_RbMCA, out int pi_ablItem)
    {
      // Forward counterpart that returns the first usable item after the starting point. Here
      // pi_ablItem is 1 for a branch unit and 0 for an indoor unit, the reverse of
      // Search_LastAbrable_Indoor_RB. With pi_SttItem 1, the row's own branch unit is taken when
      // its MCA is above 0. Otherwise the rows after pi_SttIdx are scanned, indoor unit before
      // branch unit. Nothing found gives row 0, item 0.
      int li_OK = 0;
      pi_ablItem = 0;
      bool lb_OK = false;

      if (pi_SttItem - 1 == 0 && pd_RbMCA[pi_SttIdx] > 0)
      {
        li_OK = pi_SttIdx;
        pi_ablItem = 1;
        lb_OK = true;
      }

      if (!lb_OK)
      {
        for (int i = pi_SttIdx+1; i < dtViwIndoor.Count; i++)
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0
            && g_IndrUnit[i].IndrKind != 1)
          {
              li_OK = i;
              pi_ablItem = 0;
              lb_OK = true;
              break;
          }
          else
          {
            if (pd_RbMCA[i] > 0)
            {
              li_OK = i;
              pi_ablItem = 1;
              lb_OK = true;
              break;
            }
          }
        }
      }
      if (!lb_OK)
      {
        li_OK = 0;
        pi_ablItem = 0;
      }

      return li_OK;
    }

    /// <summary>
    /// Builds per-row branch-unit MCA and breaker arrays sized to dtViwIndoor.Count. Only rows with
    /// RBinfo 0 or 2 and RbModel above 0 are looked up in M_RbUnit, by series, outdoor type, branch
    /// count (1 for RBinfo 0, 4 for RBinfo 2) and that row's gd_Rbcapa. The first matching row
    /// supplies MCA and Breaker. Every other row, and a lookup with no rows, yields 0 and an empty
    /// string, which the MCA batching reads as no branch unit.
    /// </summary>
    private double[] get_RbMCAs(out string[] ps_Breakers)
    {
      double[] pd_Rbmcas = new double[dtViwIndoor.Count];
      ps_Breakers = new string[dtViwIndoor.Count];
      double ld_mca = 0;
      string ls_Breaker = "";
      for (int i = 0; i < dtViwIndoor.Count; i++)
      {
        ld_mca = 0;
        ls_Breaker = "";
        if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
        {
          if (g_RbUnit[i].RbModel > 0)
          {
            int li_Branch = 1;
            if (g_RbUnit[i].RBinfo == 2)
            {
              li_Branch = 4;
            }
            DataTable ldt_tmp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), li_Branch, gd_Rbcapa[i]);
            if (ldt_tmp.Rows.Count > 0)
            {
              ld_mca = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_tmp.Rows[0]["MCA"].ToString());
              ls_Breaker = ldt_tmp.Rows[0]["Breaker"].ToString();
            }
          }
        }
        pd_Rbmcas[i] = ld_mca;
        ps_Breakers[i] = ls_Breaker;
      }
      return pd_Rbmcas;
    }
    #endregion 空調

    #region 配管プロット
    /// <summary>
    /// Sums MCA over all rows, including future units and IndrKind 1, unlike the batching in
    /// calc_IndoorMCA.
    /// </summary>
    private double Calc_IndoorSumMCA()
    {
      double ld_Sum = 0;
      for (int i = 0; i < dtViwIndoor.Count; i++)
      {
        ld_Sum = ld_Sum + g_IndrUnit[i].MCA;
      }
      return ld_Sum;
    }
    #endregion 配管プロット



    /// <summary>
    /// 室内ユニットの接続線の校正
    /// </summary>
    /// <param name="pi_LineMode">0:配線 1:室内組み合わせ</param>
    public void Draw_IndoorUnitW(int pi_LineMode)
    {
      SizeF size = new SizeF();
      int li_X = 0, li_Y = 0, li_W = 0, li_TxtH = 0, li_H = 0;

      // Every unit shares one left edge; only Y changes per row.
      li_X = gi_BiasX + gi_BiasIndrX;

      for (int i = 0; i < g_IndrUnit.Length; i++)
      {
        bool lb_Draw = true;
        bool lb_Dash = false;
        // A future unit is drawn only when CM.Preference_Future returns true for gb_ReportVRF.
        if (g_IndrUnit[i].FutureFlag == 1)
        {
          lb_Draw = CM.Preference_Future(this.gb_ReportVRF);
        }
        if (lb_Draw)
        {
          // Y comes from the row position, not from a count of drawn units, so a hidden future
          // unit leaves an empty slot. Example: gi_BiasY 10 and gi_PHeight 40 put row 2 at 92.
          li_Y = gi_BiasY + gi_PHeight * i+2;

          // Every box uses Bluepen[0], so its dash style is set for each unit and put back to
          // Solid after drawing.
          Bluepen[0].DashStyle = DashStyle.Solid;
          if (g_IndrUnit[i].FutureFlag == 1)
          {
            Bluepen[0].DashStyle = DashStyle.Dash;
            lb_Dash = true;
          }
          _g.DrawRectangle(Bluepen[0], li_X, li_Y, g_IndrUnit[i].Width, g_IndrUnit[i].Height);
          //******** DXFプロット *********             
          DXF_Indoor(li_X, li_Y, g_IndrUnit[i].Width, g_IndrUnit[i].Height, lb_Dash);
          //******** DXFプロット *********
          Bluepen[0].DashStyle = DashStyle.Solid;
          // Location is stored only for units that are drawn; hidden units keep their previous
          // value.
          g_IndrUnit[i].Location = new Point(li_X, li_Y);

          Size imgSize = g_IndrUnit[i].IndrImgSize;

          // Image priority: a DX kit type uses its controller picture, then an AH unit type uses
          // its own picture, then a future unit uses the first future image if there is one;
          // otherwise the model picture stays.
          Image ImageSrc = CM.get_IndoorPictureImage_S(g_dtViwIndr[i]["INDR_Model"].ToString(), Utils._Series);
          if (CM.Is_DxKit_Type(g_IndrUnit[i].INDR_Type.ToString()))
          {
            ImageSrc = CM.get_ControllerPictureImage(DA.Get_Controller_PictFile(g_IndrUnit[i].INDR_Model));
          }
          else if (CM.Is_AH_Unit_Type(g_IndrUnit[i].INDR_Type.ToString()))
          {
            ImageSrc = CM.get_AH_UnitPictureImage(g_dtViwIndr[i]);
          }
          else if (g_IndrUnit[i].FutureFlag == 1)
          {
            Image[] imgs = CM.Get_FutureUnit_Image(1);
            if (imgs[0] != null) ImageSrc = imgs[0];
          }
          if (ImageSrc != null)
          {
            _g.DrawImage(ImageSrc, li_X + 1, li_Y + 2, imgSize.Width, imgSize.Height);
          }

          if (g_IndrUnit[i].Text.Length > 0)
          {
            size = _g.MeasureString(g_IndrUnit[i].Text, g_fntX);
            // Centres the unit text vertically and lifts it 2 pixels; the name is placed one text
            // height above this offset and the address one text height below. Example: height 40
            // and text height 12 give 14 − 2 = 12.
            li_TxtH = (int)((g_IndrUnit[i].Height - size.Height) / 2f);
            li_TxtH = li_TxtH - 2;
            _g.DrawString(g_IndrUnit[i].Text, g_fntX, g_Brush, (float)(li_X + imgSize.Width + 2), (float)(li_Y + li_TxtH));
            //******** DXFプロット *********
            DXF_MLTEXT(g_IndrUnit[i].Text, g_fntX, g_Brush, li_X + 5, li_Y + li_TxtH);
            //******** DXFプロット *********
          }

          if (g_IndrUnit[i].IndoorName.Length > 0)
          {
            //名前
            size = _g.MeasureString(g_IndrUnit[i].IndoorName, g_fntX);
            li_H = (int)(li_TxtH - size.Height);
            _g.DrawString(g_IndrUnit[i].IndoorName, g_fntX, g_Brush, (float)(li_X + imgSize.Width + 2), (float)(li_Y + li_H + 1));
            //******** DXFプロット *********
            DXF_MLTEXT(g_IndrUnit[i].IndoorName, g_fntX, g_Brush, li_X + 5, li_Y + li_H + 1);
            //******** DXFプロット *********
          }

          if (g_IndrUnit[i].Address.Length > 0)
          {
            //住所
            size = _g.MeasureString(g_IndrUnit[i].Address, g_fntX);
            li_H = (int)(li_TxtH + size.Height);
            _g.DrawString(g_IndrUnit[i].Address, g_fntX, g_Brush, (float)(li_X + imgSize.Width + 2), (float)(li_Y + li_H-1));
            //******** DXFプロット *********
            DXF_MLTEXT(g_IndrUnit[i].Address, g_fntX, g_Brush, li_X + 5, li_Y + li_H-1);
            //******** DXFプロット *********
          }

          string ls_Prnt = "";
          if (pi_LineMode == 0)
          {
            //Y1Y2Y3
            ls_Prnt = g_IndrUnit[i].Y1Y2Y3;
            //字数が高くなると広くなる
            size = _g.MeasureString(ls_Prnt, g_fntX);

            li_H = 0;   //上を見ているので上のＹ座標で表示
            // Right-aligns the Y1Y2Y3 label at the top edge by subtracting its measured width; the
            // DXF copy sits 3 units lower.
            li_W = (int)(g_IndrUnit[i].Width - size.Width);
            _g.DrawString(ls_Prnt, g_fntX, g_Brush, (float)(li_X + li_W), (float)(li_Y + li_H));
            //******** DXFプロット *********
            DXF_MLTEXT(ls_Prnt, g_fntX, g_Brush, li_X + li_W, li_Y + li_H + 3);
            //******** DXFプロット *********

            //X1X2
            if (gi_drawType == 0)
            {
              ls_Prnt = gs_x1x2;
              //字数が高くなると広くなる
              size = _g.MeasureString(ls_Prnt, g_fntX);

              li_H = (int)(g_IndrUnit[i].Height - size.Height);   //下を見ているので下のＹ座標で表示
              li_W = 0;
              _g.DrawString(ls_Prnt, g_fntX, g_Brush, (float)(li_X + li_W), (float)(li_Y + li_H));
              //******** DXFプロット *********
              DXF_MLTEXT(ls_Prnt, g_fntX, g_Brush, li_X + li_W, li_Y + li_H);
              //******** DXFプロット *********
            }
            //SN-V X1X2
            if (Utils._Series == enm_Series.SN.ToString())
            {
              ls_Prnt = g_IndrUnit[i].x1x2;
              //字数が高くなると広くなる
              size = _g.MeasureString(ls_Prnt, g_fntX);

              li_H = (int)(g_IndrUnit[i].Height - size.Height);   //下を見ているので下のＹ座標で表示
              li_W = 0;
              _g.DrawString(ls_Prnt, g_fntX, g_Brush, (float)(li_X + li_W), (float)(li_Y + li_H));
              //******** DXFプロット *********
              DXF_MLTEXT(ls_Prnt, g_fntX, g_Brush, li_X + li_W, li_Y + li_H);
              //******** DXFプロット *********
            }
          }
          else
          {
            //室内組み合わせ
            if (!CM.Is_AH_Unit_Type(g_IndrUnit[i].INDR_Type.ToString()))
            {
              // AH unit types skip this block, so in this mode they get no bottom label. With
              // gi_drawType 0, the label is right-aligned at the bottom, 2 pixels in from the
              // edge, and becomes L1,L2 when Destination in the first preference row is 2.
              if (gi_drawType == 0)
              {
                ls_Prnt = "L.N";

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                {
                  ls_Prnt = "L1,L2";
                }
                size = _g.MeasureString(ls_Prnt, g_fntX);
                li_H = (int)(g_IndrUnit[i].Height - size.Height);
                li_W = (int)(g_IndrUnit[i].Width - size.Width);
                _g.DrawString(ls_Prnt, g_fntX, g_Brush, (float)(li_X + li_W - 2), (float)(li_Y + li_H));

                DXF_MLTEXT(ls_Prnt, g_fntX, g_Brush, li_X + li_W - 2, li_Y + li_H);
              }
              else
              {
                ls_Prnt = gs_x1x2;
                //字数が高くなると広くなる
                size = _g.MeasureString(ls_Prnt, g_fntX);

                li_H = (int)(g_IndrUnit[i].Height - size.Height);   //下を見ているので下のＹ座標で表示
                li_W = 0;
                _g.DrawString(ls_Prnt, g_fntX, g_Brush, (float)(li_X + li_W), (float)(li_Y + li_H));
                //******** DXFプロット *********
                DXF_MLTEXT(ls_Prnt, g_fntX, g_Brush, li_X + li_W, li_Y + li_H);
                //******** DXFプロット *********
              }
            }
          }
        }
      }
    }

  }
}
