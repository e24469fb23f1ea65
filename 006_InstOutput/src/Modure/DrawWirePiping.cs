/*
 * Implements piping-diagram rules for a unit layout held in parallel arrays. The arrays are
 * g_IndrUnit for indoor units and g_RbUnit for the matching branch units, and both are indexed by
 * the same position. The checks decide which segments are drawn, which segments get a
 * minimum-length limit and whether cooling-only mode applies. A primary-keyed DataTable records
 * which connection and step pairs are available. Future (planned) units are left out of capacity
 * sums and supply lists, and in drawing decisions they defer to the CM future preference. Group
 * membership is tested by comparing DanGrNo at a step with a 1-based unit index.
 */
namespace Inst_Output.Modure
{
    using ClosedXML;
    using Inst_Output.CustomTool;
    using GalraTra;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using ClosedXML.Excel;

    public partial class DrawPiping
    {
        /// <summary>
        /// Returns false when cooling-model capacity is more than half of the total, with future
        /// units excluded from both sums. For example, 30 of 50 gives 60% and returns false. A zero
        /// total gives NaN when both sums are zero, which returns true, and infinity when cooling
        /// is positive, which returns false.
        /// </summary>
        public bool Check_CoolingOnly()
        {
            bool flag = true;
            double num = this.Sum_TotalModelCD_ExcFuture();
            if ((this.Sum_CoolingModelCD_ExcFuture() / num) * 100.0 > 50.0)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Switches every indoor unit whose CoolingHeating is 1 back to 0, except the two type
        /// codes tested, and flags its branch unit as clicked. g_RbUnit must be at least as long as
        /// g_IndrUnit. Engine_CoolingOnly runs once after the loop, and only if at least one unit
        /// changed.
        /// </summary>
        public void Reset_AllCoolingRb()
        {
            bool flag = false;
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                int num2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type);
                if ((this.g_IndrUnit[i].CoolingHeating == 1) && (num2 != 0x7531) && (num2 != 0x7532))
                {
                    this.g_IndrUnit[i].CoolingHeating = 0;
                    this.g_RbUnit[i].IsClicked = true;
                    flag = true;
                }
            }
            if (flag)
            {
                this.Engine_CoolingOnly();
            }
        }

        /// <summary>
        /// Rows.Find with a key array needs a primary key made of Cnect_Index and Dan, in that
        /// order. Checking first skips duplicates, which would otherwise break the key constraint
        /// on Add.
        /// </summary>
        private void Add_PPAblTable(int pi_Cnect_Index, int pi_Dan)
        {
            if (this.gdt_PPAblTbl.Rows.Find(new object[] { pi_Cnect_Index, pi_Dan }) == null)
            {
                DataRow row = this.gdt_PPAblTbl.NewRow();
                row["Cnect_Index"] = pi_Cnect_Index;
                row["Dan"] = pi_Dan;
                this.gdt_PPAblTbl.Rows.Add(row);
            }
        }

        /// <summary>
        /// Looks up the pair that Add_PPAblTable recorded, using the same two-column key.
        /// </summary>
        public bool Is_AvailablePipe(int pi_Cnect_Index, int pi_Dan)
        {
            bool flag = false;
            if (this.gdt_PPAblTbl.Rows.Find(new object[] { pi_Cnect_Index, pi_Dan }) != null)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// A step beyond the unit's PipeDiameter list is never drawn. Otherwise a segment that has
        /// a real indoor unit under either kind argument is drawn, and if it has none, the future
        /// preference decides. Heat-recovery mode (gi_HrFlag 1) uses the _HR lookup, and other
        /// modes use _V2. The single | evaluates both calls.
        /// </summary>
        private bool doDrawSP(int pi_idx, int pi_dan)
        {
            bool flag = true;
            if (this.g_IndrUnit[pi_idx].PipeDiameter.Count > pi_dan)
            {
                if (this.gi_HrFlag == 1)
                {
                    if (this.HasRealIndoorUnit_HR(pi_idx, pi_dan, 1) | this.HasRealIndoorUnit_HR(pi_idx, pi_dan, 0))
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = this.CM.Preference_Future(this.gb_ReportVRF);
                    }
                }
                else if (this.HasRealIndoorUnit_V2(pi_idx, pi_dan, 1) | this.HasRealIndoorUnit_V2(pi_idx, pi_dan, 0))
                {
                    flag = true;
                }
                else
                {
                    flag = this.CM.Preference_Future(this.gb_ReportVRF);
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Only branch units with RBinfo 0 are tested, and every other RBinfo value draws. Within
        /// RBinfo 0, a null SP_Model hides the unit, an empty one defers to the future preference,
        /// and any other model draws.
        /// </summary>
        private bool doDrawRb(int pi_idx)
        {
            bool flag = true;
            if (this.g_RbUnit[pi_idx].RBinfo == 0)
            {
                if (this.g_RbUnit[pi_idx].PipeDiameter.SP_Model != null)
                {
                    if (this.g_RbUnit[pi_idx].PipeDiameter.SP_Model == "")
                    {
                        flag = this.CM.Preference_Future(this.gb_ReportVRF);
                    }
                }
                else
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns an empty string unless the view contains future units and the future preference
        /// is off. In that case it returns the localized text stored under that message id.
        /// </summary>
        public string Future_Unit_Message(DataView pdtVew_Indoors)
        {
            string msg = "";
            if (this.CM.IsInclude_FutureUnit(pdtVew_Indoors) && !this.CM.Preference_Future(this.gb_ReportVRF))
            {
                msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(0x46a);
            }
            return msg;
        }

        /// <summary>
        /// A pi_Dan of -1 checks the unit's current pipe rather than a given step. When the
        /// matching Judge method does not apply a lower limit, any length passes and the result is
        /// true.
        /// </summary>
        public bool Check_LowLimit_PipingLength(int pi_idx, int pi_Dan, double pd_Val)
        {
            bool flag = true;
            if (pi_Dan == -1)
            {
                if (this.Judge_LowLimt_CurrentPipe(pi_idx))
                {
                    flag = this.Check_LowLimit_PipingLength_Value(pd_Val);
                }
                return flag;
            }
            if (!this.Judge_LowLimit_PipingArea(pi_idx, pi_Dan))
            {
                return flag;
            }
            flag = this.Check_LowLimit_PipingLength_Value(pd_Val);
            return flag;
        }

        /// <summary>
        /// The minimum is 0.5, or 2.0 when the preference at _strPref[5] in the first standard-unit
        /// row is 1. For example, 1.0 passes under the default and fails under the 2.0 limit.
        /// </summary>
        public bool Check_LowLimit_PipingLength_Value(double pd_Val)
        {
            bool flag = true;
            double num = 0.5;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
            {
                num = 2.0;
            }
            if (pd_Val < num)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// The limit applies only when the current step's SPInfo value is 100 and the model's DX
        /// kit kind is 2.
        /// </summary>
        private bool Judge_LowLimt_CurrentPipe(int pi_idx)
        {
            bool flag = false;
            if ((this.g_IndrUnit[pi_idx].SPInfo[this.g_IndrUnit[pi_idx].CurrentDan] == 100) && (this.DA.Get_DXKitKind(this.g_IndrUnit[pi_idx].INDR_Model) == 2))
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// A step past the end of SPInfo never gets a limit.
        /// </summary>
        private bool Judge_LowLimit_PipingArea(int pi_idx, int pi_Dan)
        {
            bool flag = false;
            if (this.g_IndrUnit[pi_idx].SPInfo.Count > pi_Dan)
            {
                int num = this.g_IndrUnit[pi_idx].SPInfo[pi_Dan];
                // A positive SPInfo value is decided here and the method returns at once. The
                // first unit's first step always qualifies, as does any step with value 1, and
                // value 100 qualifies only for a kind-2 DX kit on a step after the first.
                if (num > 0)
                {
                    if ((pi_idx == 0) && (pi_Dan == 0))
                    {
                        flag = true;
                    }
                    else if (num == 1)
                    {
                        flag = true;
                    }
                    else if ((num == 100) && ((this.DA.Get_DXKitKind(this.g_IndrUnit[pi_idx].INDR_Model) == 2) && (pi_Dan > 0)))
                    {
                        flag = true;
                    }
                    return flag;
                }
                // For zero or negative SPInfo values in heat-recovery mode, a branch unit with
                // RBinfo 2 on this step, in the group led by this unit, gets the limit.
                if (((this.gi_HrFlag == 1) && (this.g_RbUnit[pi_idx].CurrentDan == pi_Dan)) && ((this.g_RbUnit[pi_idx].RBinfo == 2) && (this.g_IndrUnit[pi_idx].DanGrNo[pi_Dan] == (pi_idx + 1))))
                {
                    if ((this.g_RbUnit[pi_idx].RB_Mconnect == 0) || (this.g_RbUnit[pi_idx].RB_Mconnect == (pi_idx + 1)))
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                // A header placed on this step, in the group led by this unit, also gets the
                // limit.
                if (((this.g_IndrUnit[pi_idx].HdrInfo != 0) && (this.g_IndrUnit[pi_idx].HeaderDan == pi_Dan)) && (this.g_IndrUnit[pi_idx].DanGrNo[pi_Dan] == (pi_idx + 1)))
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        private bool Judge_LowLimit_OutdoorArea()
        {
            return false;
        }

        /// <summary>
        /// Scans every step of every indoor unit and returns true at the first SPInfo value of 100.
        /// </summary>
        public bool Hr_HasDxKit()
        {
            bool flag = false;
            int length = this.g_IndrUnit.Length;
            for (int i = 0; i < length; i++)
            {
                int num3 = this.g_IndrUnit[i].SPInfo.Count;
                for (int j = 0; j < num3; j++)
                {
                    if (this.g_IndrUnit[i].SPInfo[j] == 100)
                    {
                        flag = true;
                        return flag;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// A null branch array yields false. Otherwise it stops at the first clicked branch unit
        /// with RBinfo 0 whose group contains a future unit.
        /// </summary>
        private bool Has_FutureUnit_Clicked_Rb()
        {
            bool flag = false;
            if (this.g_RbUnit == null)
            {
                return false;
            }
            int length = this.g_RbUnit.Length;
            for (int i = 0; i < length; i++)
            {
                if (((this.g_RbUnit[i].RBinfo >= 0) && this.g_RbUnit[i].IsClicked) && ((this.g_RbUnit[i].RBinfo == 0) && this.HasFutureUnit_SameRb(i, 1)))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Checks units from pi_idx to the end of dtViwIndoor that share the branch unit's current
        /// step and belong to its group, where DanGrNo equals pi_idx + 1. A wi_Kind of 1 looks for
        /// a future unit (FutureFlag 1), and any other value looks for a real unit (FutureFlag 0).
        /// </summary>
        private bool HasFutureUnit_SameRb(int pi_idx, int wi_Kind)
        {
            bool flag = false;
            int currentDan = this.g_RbUnit[pi_idx].CurrentDan;
            int count = this.dtViwIndoor.Count;
            for (int i = pi_idx; i < count; i++)
            {
                if ((this.g_RbUnit[i].CurrentDan == currentDan) && (this.g_IndrUnit[i].DanGrNo[currentDan] == (pi_idx + 1)))
                {
                    if (wi_Kind == 1)
                    {
                        if (this.g_IndrUnit[i].FutureFlag != 1)
                        {
                            continue;
                        }
                        flag = true;
                        break;
                    }
                    if (this.g_IndrUnit[i].FutureFlag == 0)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Only real units are considered. A unit is copied while the running count for its
        /// capacity is at or below pi_SupplyNozzle, and its source row is then set to Supply 0. For
        /// example, with a nozzle limit of 2 and three units of equal capacity, the first two are
        /// copied and the third is not. Copying by ItemArray assumes the new table has the same
        /// column order.
        /// </summary>
        public DataTable Make_SupplyRealIndoor(ref DataTable pdt_Indoors, int pi_SupplyNozzle)
        {
            List<RealUnitsNos> pList = new List<RealUnitsNos>();
            DataTable table = this.CM.Make_SupplyRb4Indoors();
            int count = pdt_Indoors.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoors.Rows[i]["FutureFlag"].ToString()) == 0)
                {
                    int num4 = this.SupplyRealIndoors(pdt_Indoors.Rows[i], ref pList);
                    if (num4 <= pi_SupplyNozzle)
                    {
                        DataRow row = table.NewRow();
                        row.ItemArray = pdt_Indoors.Rows[i].ItemArray;
                        table.Rows.Add(row);
                        pdt_Indoors.Rows[i]["Supply"] = 0;
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Capacities are rounded with the capacity format before they are compared, so values that
        /// round to the same figure share one counter. The list element is read, incremented and
        /// stored back, and the updated count is returned. A capacity seen for the first time adds
        /// an entry and returns 1.
        /// </summary>
        private int SupplyRealIndoors(DataRow wdtRow, ref List<RealUnitsNos> p_List)
        {
            bool flag = false;
            int nos = 0;
            double num3 = this.uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["INDR_ModelCD"].ToString()));
            int num5 = p_List.Count;
            for (int i = 0; i < num5; i++)
            {
                if (this.uc.formatstdDegitDouble(enm_Preference.enm_Capacity, p_List[i].INDR_ModelCD) == num3)
                {
                    RealUnitsNos nos2 = p_List[i];
                    nos2.Nos = nos2.Nos + 1;
                    nos = nos2.Nos;
                    p_List[i] = nos2;
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                RealUnitsNos nos3 = new RealUnitsNos();
                nos3.INDR_ModelCD = num3;
                nos3.Nos = 1;
                nos = nos3.Nos;
                p_List.Add(nos3);
            }
            return nos;
        }

        /// <summary>
        /// True only in heat-recovery mode when the branch unit is on this step with RBinfo 2 and
        /// leads its own group. Its RB_Mconnect must also point to a different unit, as a positive
        /// 1-based index.
        /// </summary>
        public bool IsRb4JointPipeLine(int pi_idx, int pi_Dan)
        {
            bool flag = false;
            if ((((this.gi_HrFlag == 1) && (this.g_RbUnit[pi_idx].CurrentDan == pi_Dan)) && ((this.g_RbUnit[pi_idx].RBinfo == 2) && (this.g_RbUnit[pi_idx].RbDanInfo == (pi_idx + 1)))) && ((this.g_RbUnit[pi_idx].RB_Mconnect > 0) && (this.g_RbUnit[pi_idx].RB_Mconnect != (pi_idx + 1))))
            {
                flag = true;
            }
            return flag;
        }
    }

    /// <summary>
    /// Holds one wired unit's display text, address, remote-control types and wiring step.
    /// </summary>
    public struct structWiredUnit
    {
        public string Text;
        public int index;
        public string IndoorName;
        public string Address;
        public string INDR_Index;
        public int ImageControl;
        public int[] RcType;
        public int RCGr;
        public int WireDan;
        public bool IsClicked;
        /// <summary>
        /// Allocates a new two-element RcType array and leaves the other fields unchanged.
        /// </summary>
        public void Reset()
        {
            this.RcType = new int[2];
        }
    }
}
