/*
 * Decides whether a set of planned indoor units can be spread over the ports of a four-port branch
 * header. Each unit is a row with a capacity in INDR_ModelCD and an INDR_Index, and no port may go
 * over its capacity or its limit on unit count. Can_Allocate_FutureUnit2MultiRb reads both limits
 * and rejects at once through Check_Rb4NozzleCapa. For three or four real units it then tries
 * every order of them, pins that order onto ports with Make_RealUnitPort, and hands the leftover
 * port capacities to the placement strategies A, B, C and D in turn. The pinning step and every
 * strategy share one pair of four-long arrays (remaining capacity and free slots per port) and one
 * assignment table, all changed in place, so each fallback rebuilds them from scratch. Every
 * placement appends a row, a strategy succeeds when AlreadySupply finds each planned unit in that
 * table, and the list-based overloads run the same greedy rules over bare capacities, setting an
 * entry to 0 once it is placed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Inst_Const;

namespace Inst_Const.Modure {
    public partial class CommonModule {

        /// <summary>
        /// 2,3,4nozzle‚Éè“®‚ÅŽÀŽ{
        /// </summary>
        /// <param name="pi_PortNos">ƒmƒYƒ‹”(2or3or4)</param>
        /// <param name="pi_maxIndrNos">[“à‘¤Å‘å”Œˆ‚Ü‚è</param>
        /// <param name="pd_MaxCapa">Å‘åƒmƒYƒ‹—e—Ê@Œˆ‚Ü‚è</param>
        /// <param name="pd_IndrCapa">[“à‘¤—e—Ê’lƒŠƒXƒg</param>
        /// <param name="pdt_AssignedRb4">Ä‘z•z”z—ñ/List‚³‚ê‚é</param>
        /// <returns>TRUE[‰Â”\ÝŒv</returns>
        private bool Can_Allocate_Indoors2MultiRb_Method_B(int pi_PortNos,int pi_maxIndrNos,Double pd_MaxCapa,List<double> pd_IndrCapa,ref DataTable pdt_AssignedRb4) {
            // Offset that maps local port k onto the last ports of a four-port header. With 3
            // ports it is 4 - 3 = 1, so ports 0..2 are written as NozzleNbr 1..3; with 4 ports it
            // is 0. More than four ports would give a negative offset, so it is clamped to 0.
            int i_1PortNo = 4-pi_PortNos;
            if (i_1PortNo < 0) { i_1PortNo = 0; }
            bool B_OK = false;
            // Works on a copy so the caller's list keeps its order and values. Sort then Reverse
            // gives descending order, e.g. 3, 7, 5 becomes 7, 5, 3, so the largest units are
            // placed first.
            List<Double> wLstIndoor = new List<double>(pd_IndrCapa);
            wLstIndoor.Sort();
            wLstIndoor.Reverse();
            double[] dl_PortCapa = new double[pi_PortNos];
            int[] i_Nos = new int[pi_PortNos];
            int[] i_NzExtention = new int[pi_PortNos];
            for (int i = 0; i < i_NzExtention.Length; i++) { i_NzExtention[i] = 0; }
            // Every port starts with the full capacity pd_MaxCapa and pi_maxIndrNos free slots,
            // whatever was placed before this call.
            for (int i = 0; i < pi_PortNos; i++) {
                dl_PortCapa[i] = pd_MaxCapa;
                i_Nos[i] = pi_maxIndrNos;
            }
            // k is the port cursor and is not reset between units, so placement goes round-robin.
            // With 3 ports and units 5, 4, 3 that all fit, 5 goes to port 0, 4 to port 1 and 3 to
            // port 2.
            int k = 0;
            int k_First = 0;
            for (int i = 0; i < pd_IndrCapa.Count; i++) {
                // Remembers the port where the search for this unit began, so the loop below can
                // tell when it has gone all the way round.
                k_First = k;
                // Entries already 0, such as ones placed before this call, are skipped. A unit
                // whose value is 0 or less never counts as unplaced.
                while (wLstIndoor[i] > 0) {
                    // A port takes the unit only if its remaining capacity stays at or above zero
                    // and it still has a free slot. Equality is allowed, so a unit of 4 fits a
                    // port with 4 left.
                    if (wLstIndoor[i]>0 && dl_PortCapa[k] - wLstIndoor[i] >= 0 && i_Nos[k] > 0) {
                        i_Nos[k]--;
                        dl_PortCapa[k] -= wLstIndoor[i];
                        // The rounded value from UC.formatstdDegitDouble replaces the raw
                        // difference, so later fit tests compare against the rounded remainder.
                        dl_PortCapa[k] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, dl_PortCapa[k]);
                        i_NzExtention[k]++;
                        DataRow dr = pdt_AssignedRb4.NewRow();
                        // The row records the header port, not the local index; with 3 ports,
                        // local port 0 becomes nozzle 1.
                        dr["NozzleNbr"] = k + i_1PortNo;  // 1nz->1/2nz->2/3nz->3
                        // Carries on from the rows and port loads that Method_C left in these
                        // shared arrays and table, so Method_B sees which units are already placed
                        // and skips them.
                        dr["NzExtention"] = i_NzExtention[k];
                        // INDR_ModelCD receives the capacity value itself. INDR_Index is 0 because
                        // a bare capacity list carries no unit index.
                        dr["INDR_ModelCD"] = wLstIndoor[i];
                        dr["INDR_Index"] = 0;
                        dr["FutureFlag"] = 0;
                        pdt_AssignedRb4.Rows.Add(dr);
                        // Zero marks the entry as placed; the while condition then ends the search
                        // for it.
                        wLstIndoor[i] = 0;
                    }
                    // The cursor advances after every attempt, placed or not, so the next unit
                    // starts at the port after the one just used.
                    k++;
                    if (k >= pi_PortNos) {
                        k = 0;
                    }
                    // Coming back to the starting port means every port was tried for this unit.
                    if (k_First == k) {
                        break;
                    }
                }
                // Because the list is descending, the first unit that no port can take ends the
                // scan. It stays positive, so the final check returns false.
                if (wLstIndoor[i] > 0) { break; }
            }
            B_OK = true;
            // Success means no entry is still above zero; an empty list returns true.
            for (int i = 0; i < pd_IndrCapa.Count; i++) {
                if (wLstIndoor[i] > 0) { B_OK = false; break; }
            }
            return B_OK;
        }
        /// <summary>
        /// 2,3,4nozzle‚Éè“®‚ÅŽÀŽ{
        /// </summary>
        /// <param name="pi_PortNos">ƒmƒYƒ‹”</param>
        /// <param name="pi_maxIndrNos">[“à‘¤Å‘å”</param>
        /// <param name="pd_MaxCapa">Å‘åƒmƒYƒ‹—e—Ê</param>
        /// <param name="pd_IndrCapa">[“à‘¤—e—Ê’l</param>
        /// <param name="pdt_AssignedRb4">Ä‘z•z”z—ñ</param>
        /// <returns>TRUE[‰Â”\ÝŒv</returns>
        private bool Can_Allocate_Indoors2MultiRb_Method_C(int pi_PortNos, int pi_maxIndrNos, Double pd_MaxCapa, List<double> pd_IndrCapa,out List<Double> wLst_Indoor ,out DataTable pdt_AssignedRb4) {
            // Starts a new, empty assignment table on each call; every placement adds a row to it
            // and it is handed back through the out parameter.
            pdt_AssignedRb4 = Make_AssignedRb4Indoors();
            bool B_OK = false;
            // The working list is returned as well, with placed units at 0 and the rest unchanged,
            // so a caller can pass the leftovers to another strategy.
            wLst_Indoor = new List<Double>(pd_IndrCapa);
            double[] dl_PortCapa = new double[pi_PortNos];
            int[] i_Nos = new int[pi_PortNos];
            int[] i_NzExtention = new int[pi_PortNos];
            for (int i = 0; i < i_NzExtention.Length; i++) { i_NzExtention[i] = 0; }
            for (int i = 0; i < pi_PortNos; i++) {
                dl_PortCapa[i] = pd_MaxCapa;
                i_Nos[i] = pi_maxIndrNos;
            }
            // Each port is filled in two passes: the largest remaining unit that fits, then as
            // many of the smallest units as still fit. Example with one port of 10 and units 7, 4,
            // 2, 1: the first pass places 7 (3 left), the second places 1 and then 2 (0 left) and
            // stops, leaving 4 unplaced.
            for (int k = 0; k < pi_PortNos; k++) {
                bool B_bk = false;
                // Sorting again puts the zeroed entries at the end, so the largest remaining unit
                // comes first.
                wLst_Indoor.Sort();
                wLst_Indoor.Reverse();
                for (int i = 0; i < pd_IndrCapa.Count; i++) {
                    // The first pass places at most one unit per port: the first one that fits
                    // when scanning in descending order.
                    if (wLst_Indoor[i] > 0 && dl_PortCapa[k] - wLst_Indoor[i] >= 0) {
                        i_Nos[k]--;
                        dl_PortCapa[k] -= wLst_Indoor[i];
                        dl_PortCapa[k] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, dl_PortCapa[k]);
                        i_NzExtention[k]++;
                        DataRow dr = pdt_AssignedRb4.NewRow();
                        // Here the local port index is written as it is, so a one-port call always
                        // records nozzle 0.
                        dr["NozzleNbr"] = k;  // 1nz->1/2nz->2/3nz->3
                        dr["NzExtention"] = i_NzExtention[k];
                        dr["INDR_ModelCD"] = wLst_Indoor[i];
                        dr["INDR_Index"] = 0;
                        dr["FutureFlag"] = 0;
                        pdt_AssignedRb4.Rows.Add(dr);
                        wLst_Indoor[i] = 0;
                        B_bk = true;
                    }
                    if (B_bk) { break; }
                }
                // An ascending sort puts the zeroed entries first; the > 0 test skips them.
                wLst_Indoor.Sort();
                // In ascending order, once a unit does not fit, every later one is larger and does
                // not fit either, so only the count and capacity limits end the loop early.
                for (int i = 0; i < pd_IndrCapa.Count; i++) {
                    if (wLst_Indoor[i] > 0 && dl_PortCapa[k] - wLst_Indoor[i] >= 0) {
                        i_Nos[k]--;
                        dl_PortCapa[k] -= wLst_Indoor[i];
                        dl_PortCapa[k] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, dl_PortCapa[k]);
                        i_NzExtention[k]++;
                        DataRow dr = pdt_AssignedRb4.NewRow();
                        dr["NozzleNbr"] = k;  // 1nz->1/2nz->2/3nz->3
                        dr["NzExtention"] = i_NzExtention[k];
                        dr["INDR_ModelCD"] = wLst_Indoor[i];
                        dr["INDR_Index"] = 0;
                        dr["FutureFlag"] = 0;
                        pdt_AssignedRb4.Rows.Add(dr);
                        wLst_Indoor[i] = 0;
                    }
                    // Stops the port once its slots are used up or no capacity is left, since
                    // nothing more can go on it.
                    if (i_Nos[k] <= 0 || dl_PortCapa[k]<=0) { break; }
                }
            }
            // True only if every unit was placed. When the ports are not enough, the leftover
            // units keep their values and the method returns false.
            B_OK = true;
            for (int i = 0; i < pd_IndrCapa.Count; i++) {
                if (wLst_Indoor[i] > 0) { B_OK = false; break; }
            }
            return B_OK;
        }
        /// <summary>
        /// 2,3,4‰Â”\(1ƒ|[ƒg‚Ìê‡Ž©“®‚ÅŒŸõAC / Õ“Ë‚Þê‡‚Í•K‚¸Å‘åƒŒƒCƒAƒEƒg‚©‚çŒŸõAD / Å¥‚Éc”nŠ·‚ðŒŸõ)
        /// </summary>
        /// <param name="pi_PortNos">ƒmƒYƒ‹”</param>
        /// <param name="pi_maxIndrNos">[“à‘¤Å‘å”</param>
        /// <param name="pd_MaxCapa">Å‘åƒmƒYƒ‹—e—Ê</param>
        /// <param name="pd_IndrCapa">[“à‘¤—e—Ê’l</param>
        /// <param name="pdt_AssigedRb4">Ä‘z•z”z—ñ</param>
        /// <returns>TRUE[‰Â”\ÝŒv</returns>
        private bool Can_Allocate_Indoors2MultiRb_Method_D(int pi_PortNos, int pi_maxIndrNos, Double pd_MaxCapa, List<Double> pd_IndrCapa, out DataTable pdt_AssigedRb4) {
            bool B_OK = false;
            List<Double> wLst_Indoor;

            // 1ƒ|[ƒg
            B_OK = Can_Allocate_Indoors2MultiRb_Method_C(1, pi_maxIndrNos, pd_MaxCapa, pd_IndrCapa, out wLst_Indoor, out pdt_AssigedRb4);
            // When one port is not enough, the leftovers go round-robin over three more ports.
            // Method_B's offset of 4 - 3 = 1 records them as nozzles 1 to 3 and appends to the
            // table Method_C created, so port 0 keeps its rows from the first step.
            if (!B_OK) {
                // 3ƒ|[ƒg
                B_OK = Can_Allocate_Indoors2MultiRb_Method_B(3, pi_maxIndrNos, pd_MaxCapa, wLst_Indoor, ref pdt_AssigedRb4);
            }
            // If the single port took everything, Method_B is never run and only nozzle 0 rows
            // exist.
            return B_OK;
        }

        /// <summary>
        /// Entry point. It reads the limits for a 4-port header and rejects at once if any unit
        /// exceeds one port or all units together exceed the header. Only then does it try the 3-
        /// or 4-port search. Any other pi_NzlNos returns the plain range-check result.
        /// </summary>
        public Boolean Can_Allocate_FutureUnit2MultiRb(String ps_Series, String ps_OutDR_Type, DataTable pdt_RealUnits, DataTable pdt_Rb4Indoors,int pi_NzlNos) {

            // Limits are always read for a four-port header, whichever port count pi_NzlNos asks
            // for.
            int i_PortMax = 4;
            bool B_OK = false;
            // Å‘åŠ——ÊŽæ“¾
            int i_MaxIndoors =ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(ps_Series, ps_OutDR_Type, i_PortMax);
            // Index 0 is the header total and index 1 is the per-port maximum; Check_Rb4NozzleCapa
            // compares them that way.
            double[] dl_MCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(ps_Series, ps_OutDR_Type, i_PortMax);
            // Both limits go through the same formatting as every capacity later subtracted from
            // them, so all comparisons use values formatted alike.
            dl_MCapa[0] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, dl_MCapa[0]);
            dl_MCapa[1] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, dl_MCapa[1]);

            // Š——p’†‚ÉƒJƒ“ƒJ
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(true);
            // ‰Â”\ÝŒv”ÍˆÍ”»’è
            B_OK = Check_Rb4NozzleCapa(pdt_Rb4Indoors, dl_MCapa);
            if (B_OK) {
                // Only the per-port maximum dl_MCapa[1] goes to the layout search, which starts
                // each port at that value.
                if (pi_NzlNos == 3) {
                    B_OK = Can_Allocate_FutureUnit2MultiRb_3Port(pdt_RealUnits, pdt_Rb4Indoors, dl_MCapa[1], i_MaxIndoors);
                } else if (pi_NzlNos == 4) {
                    B_OK = Can_Allocate_FutureUnit2MultiRb_4Port(pdt_RealUnits, pdt_Rb4Indoors, dl_MCapa[1], i_MaxIndoors);
                }
            }
            // The cursor is reset on every normal return path. An exception in between would leave
            // the wait cursor showing.
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(false);
            return B_OK;
        }
        /// <summary>
        /// ¨ƒ|[ƒg—e—Ê”ÍˆÍ
        /// </summary>
        /// <param name="pdt_Rb4Indoors">2P,3P:3“à‘¤‹@‚É‚àA4“à‘¤‹@‚É‚àŠ„‚èU‚é</param>
        /// <param name="pd_Mcapa">—e—Ê</param>
        public bool Check_Rb4NozzleCapa(DataTable pdt_Rb4Indoors, double[] pd_Mcapa) {
            // Starts true, so an empty table passes. Example with pd_Mcapa = {20, 10}: units 8, 7,
            // 6 each stay within 10 but total 21 > 20, so the result is false. A single unit of 11
            // fails at once, and the loop stops before summing the rest.
            bool B_OK = true;
            double dl_allCapa = 0;
            foreach (DataRow datarow in pdt_Rb4Indoors.Rows) {
                Double dl_IndrCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(datarow["INDR_ModelCD"].ToString());
                if (dl_IndrCapa > pd_Mcapa[1]) {
                    B_OK = false;
                    break;
                }
                dl_allCapa += dl_IndrCapa;
            }
            // The total is compared only if no single unit was too large. Both limits are
            // inclusive, so a total of exactly 20 passes.
            if (B_OK && dl_allCapa > pd_Mcapa[0]) {
                B_OK = false;
            }
            return B_OK;
        }
        /// <summary>
        /// ÅI“Ç‚Ý i‚´‚Á‚»‚­“à‘¤‰ñ‚¹Û—˜—p
        /// </summary>
        private Boolean Can_Allocate_FutureUnit2MultiRb_3Port(DataTable pdt_RealUnits, DataTable pdt_Rb4Indoors,double pd_MaxCapa,int pi_maxIndrNos) {
            bool B_OK = false;
            // Each nesting level walks its own copy of the real units. Together the loops try
            // every ordered triple of rows with distinct INDR_Index values, so three real units
            // give 3 x 2 x 1 = 6 orders. With fewer than three distinct indices the body never
            // runs and the result stays false.
            DataTable dt_Loop1 = pdt_RealUnits.Copy();
            DataTable dt_Loop2 = pdt_RealUnits.Copy();
            DataTable dt_Loop3 = pdt_RealUnits.Copy();
            // Shared across all orders and passed by ref to Check_DoneRealIndoor together with
            // each capacity triple; a true answer skips that triple without building any layout.
            DataTable dt_DoneIndr = make_RealIndrTbl(3); // Š—p[‰Šú‰».. •‰’S‚ª‹­‚¢j
            double[] dl_PortCapa ;
            int[] i_Nos ;
            // Holds the INDR_Index of the real unit at each position in the current order;
            // Make_RealUnitPort copies these into the pinned rows.
            int[] i_Indr = new int[3];  // 3Port:Method_B¥¥¥C-fÌßÝÄ‚ÌÜÃÑ¸ÏÝî—ñ‚ª‰Šú‰»‚³‚ê‚È‚¢ÝÄÞ‚Ì‚½‚ßA‚±‚±‚ŏ‰Šú‰»
            foreach (DataRow WRow0 in dt_Loop1.Rows) {
                // ReÝÄÞ
                i_Indr[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, WRow0["INDR_Index"].ToString());
                foreach (DataRow WRow1 in dt_Loop2.Rows) {
                    // ReÝÄÞ
                    i_Indr[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, WRow1["INDR_Index"].ToString());
                    if (i_Indr[0] != i_Indr[1]) {
                        foreach (DataRow WRow2 in dt_Loop3.Rows) {
                            // ReÝÄÞ
                            i_Indr[2] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, WRow2["INDR_Index"].ToString());
                            if (i_Indr[0] != i_Indr[2] && i_Indr[1] != i_Indr[2]) {
                                // Capacities of the three real units in the current order;
                                // position 0 goes on the first pinned port.
                                Double[] pd_RealCapa = new double[3];
                                pd_RealCapa[0] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(WRow0["INDR_ModelCD"].ToString()));
                                pd_RealCapa[1] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(WRow1["INDR_ModelCD"].ToString()));
                                pd_RealCapa[2] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(WRow2["INDR_ModelCD"].ToString()));
                                // ˜A‘±\ý‚Ì•s‹XŠ| 取り付ける順番で結果が異なる
                                // ™OK 1ƒ|[ƒg‚Å‚àOKcµ¶
                                if (!Check_DoneRealIndoor(ref dt_DoneIndr, pd_RealCapa)) {
                                    // ÉÓÉÀÄÞÚ°Ä¼®Ý•”‚Ìžè“®—pIP1Port‚ª•s—v
                                    DataTable dt_AssigedRb4 = Make_RealUnitPort(i_Indr.Length, 0, i_Indr, pd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out dl_PortCapa, out i_Nos);
                                    // A pinned real unit larger than a port leaves that port
                                    // negative. The layout is rejected before any planned unit is
                                    // tried.
                                    B_OK = Check_RestNozzleCapa(dl_PortCapa);
                                    if (B_OK) { B_OK = Can_Allocate_FutureUnit2MultiRb_Method_A(dl_PortCapa, i_Nos, pdt_Rb4Indoors, ref dt_AssigedRb4); }
                                    // Every fallback rebuilds the table and the port arrays,
                                    // because the failed strategy has already added rows and
                                    // reduced capacities and slots in place.
                                    if (!B_OK) {
                                        // Kind 1 pins the real units the same way as kind 0 (ports
                                        // 1 to 3); only the strategy changes, to round-robin over
                                        // all four ports.
                                        dt_AssigedRb4 = Make_RealUnitPort(i_Indr.Length, 1, i_Indr, pd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out dl_PortCapa, out i_Nos);
                                        B_OK = Check_RestNozzleCapa(dl_PortCapa);
                                        if (B_OK) { B_OK = Can_Allocate_FutureUnit2MultiRb_Method_B(4, 1, dl_PortCapa, i_Nos, pdt_Rb4Indoors, ref dt_AssigedRb4); }
                                        if (!B_OK) {
                                            // Kind 4 with three real units pins them on ports 0 to
                                            // 2 instead, leaving port 3 empty, before the same
                                            // round-robin.
                                            dt_AssigedRb4 = Make_RealUnitPort(i_Indr.Length, 4, i_Indr, pd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out dl_PortCapa, out i_Nos);
                                            B_OK = Check_RestNozzleCapa(dl_PortCapa);
                                            if (B_OK) { B_OK = Can_Allocate_FutureUnit2MultiRb_Method_B(4, 4, dl_PortCapa, i_Nos, pdt_Rb4Indoors, ref dt_AssigedRb4); }
                                            if (!B_OK) {
                                                // Kind 2 again pins on ports 1 to 3. Method_C then
                                                // gives each of the four ports one large unit and
                                                // then small ones.
                                                dt_AssigedRb4 = Make_RealUnitPort(i_Indr.Length, 2, i_Indr, pd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out dl_PortCapa, out i_Nos);
                                                B_OK = Check_RestNozzleCapa(dl_PortCapa);
                                                if (B_OK) { B_OK = Can_Allocate_FutureUnit2MultiRb_Method_C(4, dl_PortCapa, i_Nos, pdt_Rb4Indoors, ref dt_AssigedRb4); }
                                                if (!B_OK) {
                                                    // Kind 3 is the last try. It pins on ports 1 to 3
                                                    // and lets Method_D fill port 0 first and spread the
                                                    // rest over ports 1 to 3.
                                                    dt_AssigedRb4 = Make_RealUnitPort(i_Indr.Length, 3, i_Indr, pd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out dl_PortCapa, out i_Nos);
                                                    B_OK = Check_RestNozzleCapa(dl_PortCapa);
                                                    if (B_OK) { B_OK = Can_Allocate_FutureUnit2MultiRb_Method_D(dl_PortCapa, i_Nos, pdt_Rb4Indoors, ref dt_AssigedRb4); }
                                                }
                                            }
                                        }
                                    }
                                    // Leaving the innermost loop is not enough, so each outer loop
                                    // tests B_OK again and the whole search stops at the first
                                    // valid layout.
                                    if (B_OK) { break; }
                                }
                            }
                        }
                        // Passes the success out of this level so that no further order is tried.
                        if (B_OK) { break; }
                    }
                }
                if (B_OK) { break; }
            }
            // False means no order of the real units and no strategy placed every planned unit.
            // The assignment table built inside is local and is never returned.
            return B_OK;
        }
        /// <summary>
        /// Ž©“®¿‚Þ‚Þê‡c”0‚ÈŠÂ‹«‚ÍˆµiÄÞ§¯ÄÊÞ°‚ª0‚Á‚Ä‚·‚é‚Æ‹ó”’‚ªÄÞ¨®³‚ðìÓºÝÄ‚·‚é‚Ì‚Å–‘‹ó‚·c”nŠ·ê‡‚É—pFunctionj
        /// </summary>
        private bool Check_RestNozzleCapa(double[] pd_PortCapa) {
            // Zero left on a port is still acceptable; only a negative remainder fails, e.g. a
            // real unit of 12 pinned on a port of 10. An empty array returns true.
            bool B_OK = true;
            for (int i = 0; i < pd_PortCapa.Length; i++) {
                if (pd_PortCapa[i]<0) { B_OK = false; break; }
            }
            return B_OK;
        }
        /// <summary>
        /// ÅI“Ç‚Ý i‚´‚Á‚»‚­“à‘¤‰ñ‚¹Û—˜—p
        /// </summary>
        private Boolean Can_Allocate_FutureUnit2MultiRb_4Port(DataTable pdt_RealUnits, DataTable pdt_Rb4Indoors, double pd_MaxCapa, int pi_maxIndrNos) {
            // Same search as the three-port case, but ordered quadruples of distinct real units
            // are pinned on all four ports. At least four distinct INDR_Index values are needed,
            // and Method_A is the only strategy tried.
            bool B_OK = false;
            DataTable dt_Loop1 = pdt_RealUnits.Copy();
            DataTable dt_Loop2 = pdt_RealUnits.Copy();
            DataTable dt_Loop3 = pdt_RealUnits.Copy();
            DataTable dt_Loop4 = pdt_RealUnits.Copy();
            DataTable dt_DoneIndr = make_RealIndrTbl(4); // Š—p[‰Šú‰».. •‰’S‚ª‹­‚¢j
            double[] dl_PortCapa;
            int[] i_Nos;
            int[] i_Indr = new int[4];  // 3Port:Method_B¥¥¥C-fÌßÝÄ‚ÌÜÃÑ¸ÏÝî—ñ‚ª‰Šú‰»‚³‚ê‚È‚¢ÝÄÞ‚Ì‚½‚ßA‚±‚±‚ŏ‰Šú‰»
            foreach (DataRow WRow0 in dt_Loop1.Rows) {
                // ReÝÄÞ
                i_Indr[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, WRow0["INDR_Index"].ToString());
                foreach (DataRow WRow1 in dt_Loop2.Rows) {
                    // ReÝÄÞ
                    i_Indr[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, WRow1["INDR_Index"].ToString());
                    if (i_Indr[0] != i_Indr[1]) {
                        foreach (DataRow WRow2 in dt_Loop3.Rows) {
                            // ReÝÄÞ
                            i_Indr[2] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, WRow2["INDR_Index"].ToString());
                            if (i_Indr[0] != i_Indr[2] && i_Indr[1] != i_Indr[2]) {
                                foreach (DataRow WRow3 in dt_Loop4.Rows) {
                                    // ReÝÄÞ
                                    i_Indr[3] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, WRow3["INDR_Index"].ToString());
                                    if (i_Indr[0] != i_Indr[3] && i_Indr[1] != i_Indr[3] && i_Indr[2] != i_Indr[3]) {
                                        Double[] pd_RealCapa = new double[4];
                                        pd_RealCapa[0] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(WRow0["INDR_ModelCD"].ToString()));
                                        pd_RealCapa[1] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(WRow1["INDR_ModelCD"].ToString()));
                                        pd_RealCapa[2] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(WRow2["INDR_ModelCD"].ToString()));
                                        pd_RealCapa[3] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(WRow3["INDR_ModelCD"].ToString()));
                                        // ˜A‘±\ý‚Ì•s‹XŠ| 取り付ける順番で結果が異なる
                                        // ™OK 1ƒ|[ƒg‚Å‚àOKcµ¶
                                        if (!Check_DoneRealIndoor(ref dt_DoneIndr, pd_RealCapa)) {
                                            // With four real units, Make_RealUnitPort always uses
                                            // ports 0 to 3. Planned units can only go into what
                                            // remains beside them, and each port has already lost
                                            // one slot.
                                            DataTable dt_AssigedRb4 = Make_RealUnitPort(i_Indr.Length, 0, i_Indr, pd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out dl_PortCapa, out i_Nos);
                                            B_OK = Check_RestNozzleCapa(dl_PortCapa);
                                            if (B_OK) { B_OK = Can_Allocate_FutureUnit2MultiRb_Method_A(dl_PortCapa, i_Nos, pdt_Rb4Indoors, ref dt_AssigedRb4); }
                                            // Stops at the first order that works; each outer
                                            // level checks B_OK to leave as well.
                                            if (B_OK) { break; }
                                        }
                                    }
                                }
                                if (B_OK) { break; }
                            }
                        }
                        if (B_OK) { break; }
                    }
                }
                if (B_OK) { break; }
            }

            // The assignment table built for the winning order stays local; only the yes or no
            // answer is returned.
            return B_OK;
        }
        /// <summary>
        /// 2,3,4‰Â”\(ƒ|[ƒg”‚ðŽw’è)
        /// </summary>
        /// <param name="pd_MaxCapa">Å‘åƒmƒYƒ‹—e—Ê</param>
        /// <param name="pi_maxIndrNos">[“à‘¤Å‘å”</param>
        /// <param name="pi_NzlNos">ƒmƒYƒ‹”(3or4)</param>
        /// <param name="pd_RealCapa">—\’èÝ’u—e—Ê(4•Ï”ŒÅ’è)</param>
        /// <param name="pd_PortCapa">Ä–³‹—pƒRƒs[‚µ‚Ä‚­‚é‚Ì‚ÅOUT‚Æ‚·‚é</param>
        /// <param name="pi_Nos">Ä–³‹—pƒRƒs[‚µ‚Ä‚­‚é‚Ì‚ÅOUT‚Æ‚·‚é</param>
       private DataTable Make_RealUnitPort(int pi_NzlNos, int pi_Kind, int[] pi_INDR_Index, double[] pd_RealCapa, double pd_MaxCapa, int pi_maxIndrNos, out double[] pd_PortCapa, out int[] pi_Nos) {
            // Both arrays are always four long, matching the header, whatever pi_NzlNos is.
            pd_PortCapa = new double[4];
            pi_Nos = new int[4];
            // The table starts empty for each layout, so rows from an earlier try never carry into
            // this one.
            DataTable dt_AssigedRb4 = Make_AssignedRb4Indoors();
            // By default real units go on ports 1 to 3 (i_Loop0 1, i_Loop1 4).
            int i_Loop0 = 1;    // 2,3Portƒpƒ^[ƒ“
            int i_Loop1 = pd_PortCapa.Length;
            // Four real units use all ports 0 to 3. With fewer, kind 4 shifts them to ports 0 to
            // 2, and any other kind keeps ports 1 to 3. Example: three units of 5, 3, 2 on ports
            // of 10 give {10, 5, 7, 8} by default and {5, 7, 8, 10} with kind 4.
            if (pi_NzlNos == 4) {
                i_Loop0 = 0;
            } else if (pi_Kind == 4) {
                i_Loop0 = 0;
                i_Loop1 = pd_PortCapa.Length - 1;
            }
            // Every port starts full, even the ones that get no real unit.
            for (int i = 0; i < pd_PortCapa.Length; i++) {
                pd_PortCapa[i] = pd_MaxCapa;
                pi_Nos[i] = pi_maxIndrNos;
            }
            // i_Wk counts real units separately from the port index, because the first port used
            // can be 1.
            int i_Wk = 0;
            // Example: pd_MaxCapa 10 and a real unit of 4 leaves 6 on that port. The result is not
            // clamped, so it can go below zero; Check_RestNozzleCapa catches that. pd_RealCapa
            // needs one entry per port in the loop.
            for (int w = i_Loop0; w < i_Loop1; w++) {
                double dl_None = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_RealCapa[i_Wk]);
                pd_PortCapa[w] = pd_PortCapa[w] - dl_None;
                DataRow dr = dt_AssigedRb4.NewRow();
                dr["NozzleNbr"] = w;
                // Each pinned unit is the first on its port, so its extension number is 1. Later
                // strategies continue from there through Get_NzExtention.
                dr["NzExtention"] = 1;
                dr["INDR_ModelCD"] = dl_None;
                dr["INDR_Index"] = pi_INDR_Index[i_Wk];
                dr["FutureFlag"] = 0;
                dt_AssigedRb4.Rows.Add(dr);
                // A pinned unit also uses one of the port's free slots.
                pi_Nos[w]--;
                i_Wk++;
            }
            return dt_AssigedRb4;
        }
        /// <summary>
        /// 2,3,4‰Â”\(ƒ|[ƒg”‚ðŽw’è)
        /// </summary>
        /// <param name="pd_PortCapa">Ä–³‹—pƒRƒs[‚µ‚Ä‚­‚é‚Ì‚ÅOUT‚Æ‚·‚é</param>
        /// <param name="pi_Nos">Ä–³‹—pƒRƒs[‚µ‚Ä‚­‚é‚Ì‚ÅOUT‚Æ‚·‚é</param>
        /// <param name="pdt_Rb4Indoors">ReÝÄÞ‚Æ‰Ä–³‹—p‚ÆÕÝÄÎÝ³¨ÄÞŽ‘æìÏÝ‚ª“Ç‚ÝŸèŽp</param>
        /// <returns>True=OK</returns>
        private bool Can_Allocate_FutureUnit2MultiRb_Method_A(double[] pd_PortCapa, int[] pi_Nos, DataTable pdt_Rb4Indoors,ref DataTable pdt_AssignedRb4) {

            // wdt_AssignedRb4 is a snapshot of the rows present on entry, used for AlreadySupply
            // and extension counts. New rows go into pdt_AssignedRb4 itself, which the caller sees
            // through ref, and pd_PortCapa and pi_Nos are changed in place as well.
            DataTable wdt_AssignedRb4 = pdt_AssignedRb4.Copy();              // ®ÌÞŽg—p—pˆêŽž‘ðî•ñ       
            DataTable wdt_IndoorAll = pdt_Rb4Indoors.Copy();                 // ®ÌÞŽg—p—í—Ž‘ðî•ñ
            bool B_OK = true;
            // Planned units are visited largest first.
            DataView dv_Ds4Indoors = new DataView(wdt_IndoorAll);
            dv_Ds4Indoors.Sort = "INDR_ModelCD Desc";
            int[] i_NzExtention = new int[4];
            // Extension numbers carry on from the rows already in the table, so new units get the
            // next number on each port.
            Get_NzExtention(ref i_NzExtention, wdt_AssignedRb4);
            // k is the view index of the last placed unit (-1 while none), and l is where the next
            // port resumes its scan.
            int k = -1;
            int l = 0;

            // Ports are filled one after another, 0 to 3. Example with four ports of 10 and free
            // units 6, 5, 3: port 0 takes 6 (4 left) and 5 does not fit, so port 1 resumes at 5
            // and takes 5 and then 3.
            for (int i = 0; i < pd_PortCapa.Length; i++) {
                for (int n = l; n < dv_Ds4Indoors.Count; n++) {
                    int j = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Ds4Indoors[n]["INDR_Index"].ToString()); // •K—v‚ÈÒ²½ÙÀ²Ý¼®Ý‚Ì½Ì§²Ý±²Ý½Ì§²Ý±²Ý
                    // Units pinned before this call are checked against the copy. Units placed
                    // during this call are not in the copy, but the resume index already moves
                    // past them.
                    if (!AlreadySupply(j, wdt_AssignedRb4)) {
                        // •s‹XŠ|‚ÈŽû‘©‚Ì‚½‚߃Rƒs[‚ÅˆêŽž*2‚É•ÏXi¬”“_UœŽZ‚Å98‚µ‚©cµ’j
                        Double dl_IndoorCapa = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(dv_Ds4Indoors[n]["INDR_ModelCD"].ToString()));
                        // A unit fits when the port keeps zero or more capacity and still has a
                        // free slot.
                        if ((pd_PortCapa[i] - dl_IndoorCapa) >= 0 && pi_Nos[i] > 0) {
                            pi_Nos[i]--;
                            pd_PortCapa[i] -= dl_IndoorCapa;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);
                            //                                ˜A‘±İ’u—ñ‚ÍÅ‘å2‚Â‚Ü‚Å‚È‚Ì‚Å 7.5‹Õ‚Í˜A‘±‚ÝÄ–³‚µŽc‚è3‚Íˆê‚­ƒ|[ƒgÆu‚É‚·‚é
                            i_NzExtention[i]++;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = i_NzExtention[i];
                            dr["INDR_ModelCD"] = dl_IndoorCapa;
                            dr["INDR_Index"] = dv_Ds4Indoors[n]["INDR_Index"];
                            dr["FutureFlag"] = dv_Ds4Indoors[n]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);
                            // Moving the resume index past the placed unit means later ports never
                            // revisit it.
                            k = n;
                            l = k + 1;
                            // A port with no free slots or no capacity left is done; the next port
                            // resumes right after the last placed unit.
                            if (pi_Nos[i] <= 0) {
                                l = k + 1;
                                break;
                            } else if (pd_PortCapa[i] <= 0) {
                                l = k + 1;
                                break;
                            }
                        } else {
                            // The first free unit that does not fit ends this port. The next port
                            // starts again just after the last placed unit, so that unit is tried
                            // there.
                            l = k + 1;
                            break;
                        }
                    }
                }
            }
            // k stays -1 when nothing was placed, and then every planned unit must already be
            // assigned.
            if (k < dv_Ds4Indoors.Count) {
                // Only units after the last placed one are checked, against the live table that
                // holds both the pinned rows and the ones added here.
                for (int i = k + 1; i < dv_Ds4Indoors.Count; i++) {
                    int indr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Ds4Indoors[i]["INDR_Index"].ToString());
                    if (!AlreadySupply(indr_Index, pdt_AssignedRb4)) {
                        B_OK = false;
                        break;
                    }
                }
            }
            return B_OK;
        }
        /// <summary>
        /// 2,3,4‰Â”\(3ƒ|[ƒg)
        /// </summary>
        /// <param name="pd_PortCapa">Ä–³‹—pƒRƒs[‚µ‚Ä‚­‚é‚Ì‚ÅOUT‚Æ‚·‚é</param>
        /// <param name="pi_Nos">Ä–³‹—pƒRƒs[‚µ‚Ä‚­‚é‚Ì‚ÅOUT‚Æ‚·‚é</param>
        /// <param name="pdt_Rb4Indoors">ReÝÄÞ‚Æ‰Ä–³‹—p‚ÆÕÝÄÎÝ³¨ÄÞŽ‘æìÏÝ‚ª“Ç‚ÝŸèŽp</param>
        /// <returns>True=OK</returns>
        private bool Can_Allocate_FutureUnit2MultiRb_Method_B(int pi_PortNos, int pi_Kind, double[] pd_PortCapa, int[] pi_Nos, DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4) {
            // Offset for the first port: 4 ports start at 0 and 3 ports start at 1, so ports 1 to
            // 3 are used and port 0 is left as it is.
            int i_1PortNo = 4 - pi_PortNos;
            if (i_1PortNo < 0) { i_1PortNo = 0; }
            // Snapshot taken on entry for AlreadySupply and extension counts. Rows added during
            // this call are not in it, but each unit is visited only once.
            DataTable wdt_AssignedRb4 = pdt_AssignedRb4.Copy();              // ®ÌÞŽg—p—pˆêŽž‘ðî•ñ       
            DataTable wdt_IndoorAll = pdt_Rb4Indoors.Copy();                 // ®ÌÞŽg—p—í—Ž‘ðî•ñ
            bool B_OK = true;
            DataView dv_Ds4Indoors = new DataView(wdt_IndoorAll);
            dv_Ds4Indoors.Sort = "INDR_ModelCD Desc";
            int[] i_NzExtention = new int[4];
            Get_NzExtention(ref i_NzExtention, wdt_AssignedRb4);
            int indr_Index = 0;
            int k = -1;
            int l = 0;
            // i is the port cursor. It carries over from unit to unit and wraps from 3 back to
            // i_1PortNo, so units go round-robin. Example with ports 1 to 3 at {4, 6, 8} and units
            // 7, 5, 3: 7 goes to port 3 (1 left), 5 to port 2 (1 left) and 3 to port 1.
            int i = i_1PortNo;
            int m_First = 0;
            for (int m = l; m < dv_Ds4Indoors.Count; m++) {
                // The port where this unit's search began. Coming back to it means every port was
                // tried.
                m_First = i;
                indr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Ds4Indoors[m]["INDR_Index"].ToString());// •K—v‚ÈÒ²½ÙÀ²Ý¼®Ý‚Ì½Ì§²Ý±²Ý½Ì§²Ý±²Ý
                if (!AlreadySupply(indr_Index, wdt_AssignedRb4)) {
                    Double dl_IndoorCapa = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(dv_Ds4Indoors[m]["INDR_ModelCD"].ToString()));
                    bool B_wb = true;
                    // Tries ports from the cursor onward until one takes the unit or the cursor
                    // comes back to where it started.
                    while (B_wb) {
                        if ((pd_PortCapa[i] - dl_IndoorCapa) >= 0 && pi_Nos[i] > 0) {
                            pi_Nos[i]--;
                            pd_PortCapa[i] -= dl_IndoorCapa;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);
                            //                                ˜A‘±İ’u—ñ‚ÍÅ‘å2‚Â‚Ü‚Å‚È‚Ì‚Å 7.5‹Õ‚Í˜A‘±‚ÝÄ–³‚µŽc‚è3‚Íˆê‚­ƒ|[ƒgÆu‚É‚·‚é
                            i_NzExtention[i]++;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = i_NzExtention[i];
                            dr["INDR_ModelCD"] = dl_IndoorCapa;
                            dr["INDR_Index"] = dv_Ds4Indoors[m]["INDR_Index"];
                            dr["FutureFlag"] = dv_Ds4Indoors[m]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);
                            k = m;
                            // -1 marks the unit as handled, whether placed or already supplied.
                            // Any other value after the loop means a unit found no port.
                            indr_Index = -1; // ˜a‚ð‚·‚é‚½‚ßÅI¼®Ý‚Å‚¢‚«‚È‚èÃÞØ°À‚µ‚½‚±‚Æ‚ð“`‚¦‚é
                            // After a placement the cursor moves to the next port, so the next
                            // unit starts there.
                            i++;
                            if (i >= 4) {
                                i = i_1PortNo;
                            }
                            B_wb = false;
                            break;
                        } else {
                            i++;
                            if (i >= 4) {
                                i = i_1PortNo;
                            }
                            // Back at the starting port means no port can take this unit, and it
                            // leaves the loop with indr_Index not -1.
                            if (m_First == i) {
                                B_wb = false;
                                break;
                            }
                        }
                    }
                } else {
                    indr_Index = -1; // ˜a‚ð‚·‚é‚½‚ßÅI¼®Ý‚Å‚¢‚«‚È‚èÃÞØ°À‚µ‚½‚±‚Æ‚ð“`‚¦‚é”’l
                }
                // A unit that found no port ends the scan. The final check then fails, because
                // that unit lies after k and is not in the table.
                if (indr_Index != -1) { break; }
            }
            // Units after the last placed one must all be assigned, either before this call or
            // during it.
            if (k < dv_Ds4Indoors.Count) {
                // Starts after the last placed unit; with k = -1, every planned unit must already
                // be in the table.
                for (int m = k + 1; m < dv_Ds4Indoors.Count; m++) {
                    indr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Ds4Indoors[m]["INDR_Index"].ToString());
                    // ·New‹ó”’Ý’u—ñ‚É—R—ˆ‚·‚éƒƒbƒZ[ƒW‚Í‚Å‚½‚ç‚ß
                    // ’Êí‹ó”’Ý’u—ñ‚É—R—ˆ‚·‚ê‚»‚»‚¤‚µ[ƒ‹‚Æ‚µ‚ÄˆÓ–¡ƒ‚[
                    if (!AlreadySupply(indr_Index, pdt_AssignedRb4)) {
                        B_OK = false;
                        break;
                    }
                }
            }
            return B_OK;
        }
        /// <summary>
        /// 2,3,4‰Â”\(3ƒ|[ƒg)
        /// </summary>
        /// <param name="pd_PortCapa">Ä–³‹—pƒRƒs[‚µ‚Ä‚­‚é‚Ì‚ÅOUT‚Æ‚·‚é</param>
        /// <param name="pi_Nos">Ä–³‹—pƒRƒs[‚µ‚Ä‚­‚é‚Ì‚ÅOUT‚Æ‚·‚é</param>
        /// <param name="pdt_Rb4Indoors">ReÝÄÞ‚Æ‰Ä–³‹—p‚ÆÕÝÄÎÝ³¨ÄÞŽ‘æìÏÝ‚ª“Ç‚ÝŸèŽp</param>
        /// <returns>True=OK</returns>
        private bool Can_Allocate_FutureUnit2MultiRb_Method_C(int pi_PortNos, double[] pd_PortCapa, int[] pi_Nos, DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4) {
            // Two views over the same copy: descending for the one large unit per port, ascending
            // for the small ones that follow.
            DataTable wdt_IndoorAll = pdt_Rb4Indoors.Copy();                 // ®ÌÞŽg—p—í—Ž‘ðî•ñ
            bool B_OK = true;
            DataView dv_Ds4Indoors = new DataView(wdt_IndoorAll);
            dv_Ds4Indoors.Sort = "INDR_ModelCD Desc";
            DataView dv4 = new DataView(wdt_IndoorAll);
            dv4.Sort = "INDR_ModelCD";
            int[] i_NzExtention = new int[4];
            // Counts are taken from the live table, so units pinned earlier keep their extension
            // numbers.
            Get_NzExtention(ref i_NzExtention, pdt_AssignedRb4);
            // b_OK2 records whether the current pass placed anything. k is the last placed view
            // index, and l and l2 are the resume points in the descending and ascending views.
            bool b_OK2 = false;
            int k = -1;
            int l = 0;
            int l2 = 0;
            // Each port gets the largest free unit that fits, then as many of the smallest free
            // units as fit. Example with two ports of 10 and units 8, 6, 3, 1: port 0 takes 8 then
            // 1 (1 left, 3 does not fit), and port 1 takes 6 then 3 (1 left).
            for (int i = 0; i < pi_PortNos; i++) {
                b_OK2 = false;
                for (int n = l; n < dv_Ds4Indoors.Count; n++) {
                    int j = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Ds4Indoors[n]["INDR_Index"].ToString()); // •K—v‚ÈÒ²½ÙÀ²Ý¼®Ý‚Ì½Ì§²Ý±²Ý½Ì§²Ý±²Ý
                    // AlreadySupply looks at the live table, so units placed on an earlier port in
                    // this call are skipped at once.
                    if (!AlreadySupply(j, pdt_AssignedRb4)) {
                        Double dl_IndoorCapa = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(dv_Ds4Indoors[n]["INDR_ModelCD"].ToString()));
                        if ((pd_PortCapa[i] - dl_IndoorCapa) >= 0 && pi_Nos[i] > 0) {
                            pi_Nos[i]--;
                            pd_PortCapa[i] -= dl_IndoorCapa;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);
                            //                                ˜A‘±İ’u—ñ‚ÍÅ‘å2‚Â‚Ü‚Å‚È‚Ì‚Å 7.5‹Õ‚Í˜A‘±‚ÝÄ–³‚µŽc‚è3‚Íˆê‚­ƒ|[ƒgÆu‚É‚·‚é
                            i_NzExtention[i]++;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = i_NzExtention[i];
                            dr["INDR_ModelCD"] = dl_IndoorCapa;
                            dr["INDR_Index"] = dv_Ds4Indoors[n]["INDR_Index"];
                            dr["FutureFlag"] = dv_Ds4Indoors[n]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);
                            b_OK2 = true;
                            k = n;
                            // Later ports resume the descending pass after this unit, so entries
                            // before it are not tried again there.
                            l = n + 1;
                            break;
                        }
                        // A free unit that does not fit here is looked at by the next free unit;
                        // B_OK may be cleared on the way and is set again before the final check.
                        B_OK = false;
                    }
                }
                // If no free unit fits this port, the remaining ports are not tried.
                if (!b_OK2) {
                    break;
                }
                b_OK2 = false;
                // The ascending pass resumes at l2; a placement here also counts as progress for
                // this port.
                for (int n = l2; n < dv4.Count; n++) {
                    int j = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv4[n]["INDR_Index"].ToString()); // •K—v‚ÈÒ²½ÙÀ²Ý¼®Ý‚Ì½Ì§²Ý±²Ý½Ì§²Ý±²Ý
                    if (!AlreadySupply(j, pdt_AssignedRb4)) {
                        Double dl_IndoorCapa = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(dv4[n]["INDR_ModelCD"].ToString()));
                        if ((pd_PortCapa[i] - dl_IndoorCapa) >= 0 && pi_Nos[i] > 0) {
                            pi_Nos[i]--;
                            pd_PortCapa[i] -= dl_IndoorCapa;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);
                            //                                ˜A‘±İ’u—ñ‚ÍÅ‘å2‚Â‚Ü‚Å‚È‚Ì‚Å 7.5‹Õ‚Í˜A‘±‚ÝÄ–³‚µŽc‚è3‚Íˆê‚­ƒ|[ƒgÆu‚É‚·‚é
                            i_NzExtention[i]++;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = i_NzExtention[i];
                            dr["INDR_ModelCD"] = dl_IndoorCapa;
                            dr["INDR_Index"] = dv4[n]["INDR_Index"];
                            dr["FutureFlag"] = dv4[n]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);
                            b_OK2 = true;
                            k = n;
                            // Stops the port when its slots or its capacity run out.
                            if (pi_Nos[i] <= 0) {
                                l2 = k + 1;
                                break;
                            } else if (pd_PortCapa[i] <= 0) {
                                l2 = k + 1;
                                break;
                            }
                        } else {
                            l2 = k + 1;
                            break;
                        }
                    }
                }
                // A port that got its large unit but no small one ends the search over further
                // ports.
                if (!b_OK2) {
                    break;
                }
            }
            // For a single port, success only needs one placement; the leftovers are for the
            // caller to assign. For more ports, every unit must be assigned.
            B_OK = true;
            if (pi_PortNos  == 1){
                if( k == -1) {
                    B_OK = false;
                }
            } else {
                // Every planned unit is checked against the live table, whatever its position in
                // the view.
                for (int i = 0; i < dv4.Count; i++) {
                    int indr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv4[i]["INDR_Index"].ToString());
                    // ·New‹ó”’Ý’u—ñ‚É—R—ˆ‚·‚éƒƒbƒZ[ƒW‚Í‚Å‚½‚ç‚ß
                    // ’Êí‹ó”’Ý’u—ñ‚É—R—ˆ‚·‚ê‚»‚»‚¤‚µ[ƒ‹‚Æ‚µ‚ÄˆÓ–¡ƒ‚[
                    if (!AlreadySupply(indr_Index, pdt_AssignedRb4)) {
                        B_OK = false;
                        break;
                    }
                }
            }
            return B_OK;
        }

        /// <summary>
        /// Two-pass variant. The first pass places only one largest unit over all ports. The second
        /// pass fills ports smallest first from a fresh start.
        /// </summary>
        private bool Can_Allocate_FutureUnit2MultiRb_Method_C_Old(int pi_PortNos, double[] pd_PortCapa, int[] pi_Nos, DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4) {
            // Snapshot used by the first pass for AlreadySupply. The second pass checks the live
            // table instead, so it skips the unit the first pass just placed.
            DataTable wdt_AssignedRb4 = pdt_AssignedRb4.Copy();              // ®ÌÞŽg—p—pˆêŽž‘ðî•ñ       
            DataTable wdt_IndoorAll = pdt_Rb4Indoors.Copy();                 // ®ÌÞŽg—p—í—Ž‘ðî•ñ
            bool B_OK = true;
            DataView dv_Ds4Indoors = new DataView(wdt_IndoorAll);
            dv_Ds4Indoors.Sort = "INDR_ModelCD Desc";
            DataView dv4 = new DataView(wdt_IndoorAll);
            dv4.Sort = "INDR_ModelCD";
            int[] i_NzExtention = new int[4];
            Get_NzExtention(ref i_NzExtention, wdt_AssignedRb4);
            bool b_OK2 = false;
            int k = -1;
            int l = 0;
            // Only the first free unit in descending order is tried on each port. If it does not
            // fit, the next port tries the same unit; once it is placed, the pass ends for all
            // ports.
            for (int i = 0; i < pi_PortNos; i++) {
                for (int n = l; n < dv_Ds4Indoors.Count; n++) {
                    int j = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Ds4Indoors[n]["INDR_Index"].ToString()); // •K—v‚ÈÒ²½ÙÀ²Ý¼®Ý‚Ì½Ì§²Ý±²Ý½Ì§²Ý±²Ý
                    if (!AlreadySupply(j, wdt_AssignedRb4)) {
                        Double dl_IndoorCapa = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(dv_Ds4Indoors[n]["INDR_ModelCD"].ToString()));
                        if ((pd_PortCapa[i] - dl_IndoorCapa) >= 0 && pi_Nos[i] > 0) {
                            pi_Nos[i]--;
                            pd_PortCapa[i] -= dl_IndoorCapa;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);
                            //                                ˜A‘±İ’u—ñ‚ÍÅ‘å2‚Â‚Ü‚Å‚È‚Ì‚Å 7.5‹Õ‚Í˜A‘±‚ÝÄ–³‚µŽc‚è3‚Íˆê‚­ƒ|[ƒgÆu‚É‚·‚é
                            i_NzExtention[i]++;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = i_NzExtention[i];
                            dr["INDR_ModelCD"] = dl_IndoorCapa;
                            dr["INDR_Index"] = dv_Ds4Indoors[n]["INDR_Index"];
                            dr["FutureFlag"] = dv_Ds4Indoors[n]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);
                            b_OK2 = true;
                            k = n;
                            break;
                        }
                        l = k + 1;
                        break;
                    }
                }
                if (b_OK2) { break; }
            }
            // If the largest free unit fits no port, the method fails without running the second
            // pass.
            if (k == -1) {
                return false;
            }
            dv4.Sort = "INDR_ModelCD";
            // The second pass starts again from port 0 and from the smallest unit, so ports,
            // including the one that took the large unit, are topped up with small ones.
            k = -1;
            l = 0;
            for (int i = 0; i < pi_PortNos; i++) {
                for (int n = l; n < dv4.Count; n++) {
                    int j = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv4[n]["INDR_Index"].ToString()); // •K—v‚ÈÒ²½ÙÀ²Ý¼®Ý‚Ì½Ì§²Ý±²Ý½Ì§²Ý±²Ý
                    if (!AlreadySupply(j, pdt_AssignedRb4)) {
                        Double dl_IndoorCapa = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(dv4[n]["INDR_ModelCD"].ToString()));
                        if ((pd_PortCapa[i] - dl_IndoorCapa) >= 0 && pi_Nos[i] > 0) {
                            pi_Nos[i]--;
                            pd_PortCapa[i] -= dl_IndoorCapa;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);
                            //                                ˜A‘±İ’u—ñ‚ÍÅ‘å2‚Â‚Ü‚Å‚È‚Ì‚Å 7.5‹Õ‚Í˜A‘±‚ÝÄ–³‚µŽc‚è3‚Íˆê‚­ƒ|[ƒgÆu‚É‚·‚é
                            i_NzExtention[i]++;
                            DataRow dr = pdt_AssignedRb4.NewRow();
                            dr["NozzleNbr"] = i;
                            dr["NzExtention"] = i_NzExtention[i];
                            dr["INDR_ModelCD"] = dl_IndoorCapa;
                            dr["INDR_Index"] = dv4[n]["INDR_Index"];
                            dr["FutureFlag"] = dv4[n]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(dr);
                            k = n;
                            if (pi_Nos[i] <= 0) {
                                l = k + 1;
                                break;
                            } else if (pd_PortCapa[i] <= 0) {
                                l = k + 1;
                                break;
                            }
                        } else {
                            l = k + 1;
                            break;
                        }
                    }
                }
            }
            if (pi_PortNos == 1) {
                if (k == -1) {
                    B_OK = false;
                }
            } else {
                // Only units after the last placed index in the ascending view are checked.
                if (k < dv4.Count) {
                    for (int i = k + 1; i < dv4.Count; i++) {
                        int indr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv4[i]["INDR_Index"].ToString());
                        // ·New‹ó”’Ý’u—ñ‚É—R—ˆ‚·‚éƒƒbƒZ[ƒW‚Í‚Å‚½‚ç‚ß
                        // ’Êí‹ó”’Ý’u—ñ‚É—R—ˆ‚·‚ê‚»‚»‚¤‚µ[ƒ‹‚Æ‚µ‚ÄˆÓ–¡ƒ‚[
                        if (!AlreadySupply(indr_Index, pdt_AssignedRb4)) {
                            B_OK = false;
                            break;
                        }
                    }
                }
            }
            return B_OK;
        }
        /// <summary>
        /// 1ƒ|[ƒgˆÈŠO4“à‘¤‚Ü‚Å‰Â”\‚È
        /// </summary>
        private bool Can_Allocate_FutureUnit2MultiRb_Method_D(double[] pd_PortCapa, int[] pi_Nos, DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4) {
            bool B_OK = false;
            // Port 0 is filled first: one largest unit, then the smallest ones that still fit.
            B_OK = Can_Allocate_FutureUnit2MultiRb_Method_C(1, pd_PortCapa, pi_Nos, pdt_Rb4Indoors, ref pdt_AssignedRb4);
            if (B_OK) {
                // The rest go round-robin over ports 1 to 3 (start index 4 - 3 = 1).
                B_OK = Can_Allocate_FutureUnit2MultiRb_Method_B(3, 1, pd_PortCapa, pi_Nos, pdt_Rb4Indoors, ref pdt_AssignedRb4);
            }
            // Method_C with one port succeeds only if it placed at least one unit on port 0.
            // Method_B copies the table after that, so its AlreadySupply check skips what port 0
            // took.
            return B_OK;
        }
    }

}
