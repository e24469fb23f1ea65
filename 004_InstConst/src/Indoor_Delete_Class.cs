/*
 * Moves one indoor unit's entry to a new CnectOrder position and keeps four related DataTables in
 * step: the indoor list, the Connect rows (one per Dan per indoor), the RbConnect rows and the
 * optional pipe-length rows. Engine_Insert_Indoor first takes a copy of the source rows and
 * derives an insertion Dan and kind from the two neighbours. It then opens a gap in each table by
 * shifting CnectOrder, adds copies at the new position, deletes the source through
 * Engine_Delete_Indoor and restores its INDR_Index. Engine_Delete_Indoor removes one order from
 * every table and closes the CnectOrder gap. It then runs cooling, header, Rb4 nozzle, linkage and
 * Dan-grouping checks, and runs Check_DanGroupe again after each check that reset something. The
 * tables, OutdoorIndex and HeatReconery must be assigned through the properties before either
 * engine is called; Dtbl_PpLength may be null, and RbConnect work happens only when HeatReconery
 * is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Management;

using MessageBox = System.Windows.Forms.MessageBox;

using Inst_Const;
using Inst_Const.Modure;

namespace Inst_Const
{
    /// <summary>
    /// Works directly on the rows of the tables handed in through the properties, so callers see
    /// the changes through the same references; the Hld snapshot tables are rebuilt by every
    /// insert.
    /// </summary>
    public class Indoor_Delete_Class
    {
        private CommonModule CM = new CommonModule();
        private UnitConversion UC = new UnitConversion();

        #region global
        /// <summary>
        /// Used in every Select on Indoor through Outdr_Index and to look up the outdoor row for
        /// nozzle limits; it stays 0 unless OutdoorIndex is set.
        /// </summary>
        private int g_Outdr_Index;

        /// <summary>
        /// CnectOrder of the moved indoor as passed to Engine_Insert_Indoor; Insert_Rb4Port reads
        /// the source capacity through this value before Insert_Indoor renumbers the Indoor table.
        /// </summary>
        private int gi_IsScIndrOrder;
        /// <summary>
        /// INDR_Index of the source row, saved by Hold_InsertInfo because the held copy is given 0
        /// so that Correct_IndoorIndex can find it again after the source row is deleted.
        /// </summary>
        private int gi_IsScINDR_Index;

        private DataTable gdt_Indoor;
        private DataTable gdt_Connect;
        private DataTable gdt_RbConnect;
        /// <summary>
        /// May be null; every pipe-length step either checks for null itself or is only reached
        /// after such a check.
        /// </summary>
        private DataTable gdt_IndrPipe;

        /// <summary>
        /// Filled by Delete_IndoorInfo with copies of the rows it removed and recreated on every
        /// delete, so after an insert it holds the source indoor's old row.
        /// </summary>
        private DataTable gdt_RemoveIndoor;
        /// <summary>
        /// Recreated by each call of Del_OverTergetDan_PPLength or Del_TergetPosDan_PP, so it only
        /// keeps the pipe rows removed by the latest such call.
        /// </summary>
        private DataTable gdt_RemoveIndrPipe;

        /// <summary>
        /// Detached row of gdt_Indoor holding a copy of the source indoor; Insert_Indoor adds this
        /// very row, so Hold_InsertInfo must create a fresh one before each insert.
        /// </summary>
        private DataRow gdtr_HldIndoor;
        /// <summary>
        /// Connect, RbConnect and pipe rows of the source indoor, copied before any shifting; the
        /// Connect and pipe copies are sorted by Dan. HldRbConnect and HldIndrPipe stay as new
        /// tables with no columns and no rows when the source has nothing there.
        /// </summary>
        private DataTable gdt_HldConnect;
        private DataTable gdt_HldRbConnect;
        private DataTable gdt_HldIndrPipe;

        /// <summary>
        /// Only the value 1 is tested; it turns on every RbConnect edit and the Rb4 nozzle checks.
        /// </summary>
        private int gi_HrFlag;
        #endregion global
        #region property
        /// <summary>
        /// Write-only; when never set, every Outdr_Index filter uses 0.
        /// </summary>
        public int OutdoorIndex
        {
            set
            {
                g_Outdr_Index = value;
            }
        }
        /// <summary>
        /// Write-only; 1 enables RbConnect handling, any other value skips it.
        /// </summary>
        public int HeatReconery
        {
            set
            {
                gi_HrFlag = value;
            }
        }
        public DataTable Dtbl_Indoor
        {
            get
            {
                return gdt_Indoor;
            }
            set
            {
                gdt_Indoor = value;
            }
        }
        public DataTable Dtbl_Connect
        {
            get
            {
                return gdt_Connect;
            }
            set
            {
                gdt_Connect = value;
            }
        }

        public DataTable Dtbl_RbConnect
        {
            get
            {
                return gdt_RbConnect;
            }
            set
            {
                gdt_RbConnect = value;
            }
        }

        /// <summary>
        /// Null is allowed and turns every pipe-length step into a no-op.
        /// </summary>
        public DataTable Dtbl_PpLength
        {
            get
            {
                return gdt_IndrPipe;
            }
            set
            {
                gdt_IndrPipe = value;
            }
        }

        /// <summary>
        /// Null until the first delete; afterwards it holds only the rows removed by the latest
        /// Delete_IndoorInfo.
        /// </summary>
        public DataTable Removed_Indoors
        {
            get
            {
                return gdt_RemoveIndoor;
            }
        }
        #endregion property
        #region Method
        /// <summary>
        /// Moves the indoor at pi_IsScIndrOrder so that it follows the indoor at pi_TrglIndex. The
        /// new position is pi_TrglIndex + 1; a trigger of 0 means the top and a trigger equal to
        /// the indoor count means the end. Example: moving order 2 with trigger 5 inserts at 6, the
        /// source stays at 2 and is deleted, and the copy ends at 5. The steps run in a fixed order
        /// because each shifts CnectOrder only in its own table while reading the others in their
        /// current numbering.
        /// </summary>
        public void Engine_Insert_Indoor(int pi_IsScIndrOrder, int pi_TrglIndex)
        {
            gi_IsScIndrOrder = pi_IsScIndrOrder;

            int i_InsrtKind = 0;
            int[] i_NozzleNo;
            // Kind and Dan come from the rows of pi_TrglIndex and pi_TrglIndex + 1 before any
            // table changes; kind 0 always comes with Dan 0.
            int i_InsrtDan = Serch_Insert_DistDan(pi_TrglIndex, out i_InsrtKind, out i_NozzleNo);

            int i_InsrtOrder = pi_TrglIndex + 1;

            // Must run before any shift, because it selects the source by its current CnectOrder
            // in each table.
            Hold_InsertInfo(pi_IsScIndrOrder);

            // Kind 6 breaks the existing multi link at the insert position and marks the Dan below
            // it; the remaining steps then work one Dan lower.
            if (i_InsrtKind == 6)
            {
                Reset_Rb4Multi_Linking(i_InsrtOrder, i_InsrtDan);
                i_InsrtDan--;
            }

            // RbConnect is changed first, so in kind 3 Insert_Rb4Port later measures nozzle runs
            // in an RbConnect table that already has the new row at i_InsrtOrder whenever a
            // neighbour row was found to copy.
            Insert_RbConnectInf(i_InsrtOrder, i_InsrtKind);

            // Connect must change before Insert_Indoor adds the held row: Insert_TopEnd and the
            // end-insert pipe copy both use gdt_Indoor.Rows.Count as the count before insertion.
            Insert_ConnectInfo(i_InsrtOrder, i_InsrtDan, i_InsrtKind, i_NozzleNo);

            Insert_Indoor(i_InsrtOrder);

            // The source has to be found again after the insert. If the new position is at or
            // ahead of it, the source moved back by one. For example, a source at 5 with an insert at 3 is
            // now at 6.
            int i_SorceOrder = pi_IsScIndrOrder;
            if (i_InsrtOrder <= i_SorceOrder)
            {
                i_SorceOrder += 1;
            }
            // Deleting the source also runs all grouping and capacity checks on the new layout.
            Engine_Delete_Indoor(i_SorceOrder);

            // The held copy was added with INDR_Index 0, so this puts the source's original index
            // back on it.
            Correct_IndoorIndex(gi_IsScINDR_Index);

        }

        /// <summary>
        /// Adds an RbConnect row for the new position, only when gi_HrFlag is 1. Kind 0 (top or
        /// end) copies the source's own held row if it had one. Kinds 1 to 6 let
        /// Insert_RbConnect_Header choose between the held row and the row now at the insert
        /// position. Example: inserting at 4 with kind 2 passes 4 twice, so the row of the indoor
        /// about to move to 5 is the candidate copy.
        /// </summary>
        private void Insert_RbConnectInf(int pi_InsrtOrder, int pi_InsrtKind)
        {
            if (gi_HrFlag == 1)
            {
                switch(pi_InsrtKind)
                {
                    case 0:
                        if (gdt_HldRbConnect.Rows.Count > 0)
                        {
                            Insert_RbConnect_Pos(pi_InsrtOrder, gdt_HldRbConnect.Rows[0]);
                        }
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        Insert_RbConnect_Header(pi_InsrtOrder, pi_InsrtOrder);
                        break;
                }
            }
        }
        /// <summary>
        /// Looks up the RbConnect row at pi_CopyOrdr before anything is shifted. When its RBInfo is
        /// 0 or more, the new position gets a copy of the source's held row; when RBInfo is
        /// negative, it gets a copy of that neighbour row instead.
        /// </summary>
        private void Insert_RbConnect_Header(int pi_InsrtOrder, int pi_CopyOrdr)
        {
            DataRow[] dr = gdt_RbConnect.Select(
                                        string.Format("CnectOrder = {0}"
                                        , pi_CopyOrdr)
                                        );
            // No row at pi_CopyOrdr means nothing is added.
            if(dr.Length != 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RBInfo"].ToString()) >= 0)
                {
                    //リバースは先頭室内の設定を使用（-1を0にする）
                    Insert_RbConnect_Pos(pi_InsrtOrder, gdt_HldRbConnect.Rows[0]);
                    return;
                }
                
                Insert_RbConnect_Pos(pi_InsrtOrder, dr[0]);
            }
        }
        /// <summary>
        /// Opens a gap at pi_InsrtOrder by adding 1 to every CnectOrder at or above it, then adds a
        /// copy of pdtR_InsCnct there. RB_Mconnect follows when a row is its own master, and rows
        /// met after that master in table order follow too. Example with insert at 3: a row at 4
        /// with RB_Mconnect 4 becomes 5/5, and a later row at 6 with RB_Mconnect 4 becomes 7/5. The
        /// copied row keeps the RB_Mconnect it came with.
        /// </summary>
        private void Insert_RbConnect_Pos(int pi_InsrtOrder, DataRow pdtR_InsCnct)
        {
            if(gi_HrFlag == 1)
            {
                int i_Mconnect = -1;
                for (int rb_ix = 0; rb_ix < gdt_RbConnect.Rows.Count; rb_ix++)
                {
                    int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[rb_ix]["CnectOrder"].ToString());

                    if (i_CnO >= pi_InsrtOrder)
                    {
                        gdt_RbConnect.Rows[rb_ix]["CnectOrder"] = i_CnO + 1;

                        int i_CnM = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[rb_ix]["RB_Mconnect"].ToString());
                        if (i_CnM > 0)
                        {
                            if (i_CnO == i_CnM)
                            {
                                i_Mconnect = i_CnM;
                                gdt_RbConnect.Rows[rb_ix]["RB_Mconnect"] = i_CnO + 1;

                            }
                            else if (i_CnM == i_Mconnect)
                            {
                                gdt_RbConnect.Rows[rb_ix]["RB_Mconnect"] = i_Mconnect + 1;

                            }
                        }
                            
                    }
                }

                DataRow drw = gdt_RbConnect.NewRow();
                drw.ItemArray = pdtR_InsCnct.ItemArray;
                drw["CnectOrder"] = pi_InsrtOrder;
                gdt_RbConnect.Rows.Add(drw);
            }
        }

        /// <summary>
        /// Adds Connect rows for the new indoor according to the kind from Serch_Insert_DistDan,
        /// plus pipe rows when a pipe table is present. The pipe copy always runs after the Connect
        /// change. Its source order is counted in the pipe table's old numbering, because
        /// Shift_IndoorPPLength only runs inside the pipe helpers.
        /// </summary>
        private void Insert_ConnectInfo(int pi_InsrtOrder, int pi_InsrtDan, int pi_InsrtKind, int[] pi_NozzleNo)
        {
            int i_CopyOrdr = 1;
            switch (pi_InsrtKind)
            {
                case 0:
                    //先頭・最後尾への挿入
                    Insert_TopEnd(pi_InsrtOrder, pi_InsrtDan);

                    // For a top insert the pipe rows are copied from order 1, which in the pipe
                    // table is still the old first indoor; for an end insert they come from the
                    // last indoor, whose order equals the indoor count because Insert_Indoor has
                    // not run yet.
                    int i_CopyOrder = pi_InsrtOrder;
                    if (pi_InsrtOrder != 1)
                    {
                        i_CopyOrder = gdt_Indoor.Rows.Count; //直前(=室内の最終）
                    }

                    if (gdt_IndrPipe != null)
                        Insert_Normal_PP(pi_InsrtOrder, pi_InsrtDan, i_CopyOrder, 0);

                    break;
                // Kinds 1, 2 and 6 and kinds 4 and 5 take the same path: Insert_Header returns 0
                // or 1, and that value tells Insert_Normal_PP which held pipe Dans to append.
                case 1:
                case 2:
                case 6:
                    //通常段数への挿入（ヘッダー連結継続・切り替え付）
                    i_CopyOrdr = Insert_Header(pi_InsrtOrder, pi_InsrtDan, pi_InsrtOrder);

                    if (gdt_IndrPipe != null)
                        Insert_Normal_PP(pi_InsrtOrder, pi_InsrtDan, pi_InsrtOrder, i_CopyOrdr);
                    break;
                case 3:
                    //リバースの先頭212以降の挿入（左ポートor右ポート確定）
                    int i_Kind = Insert_Rb4Port(pi_InsrtOrder, out pi_InsrtDan, pi_NozzleNo);

                    if (gdt_IndrPipe != null)
                        Insert_Rb4Nozzle_PP(i_Kind, pi_InsrtOrder, pi_InsrtDan);
                    break;
                case 4:
                case 5:
                    //リバースの左ポートor右ポートでの挿入
                    i_CopyOrdr = Insert_Header(pi_InsrtOrder, pi_InsrtDan, pi_InsrtOrder);

                    if (gdt_IndrPipe != null)
                        Insert_Normal_PP(pi_InsrtOrder, pi_InsrtDan, pi_InsrtOrder, i_CopyOrdr);
                    break;
            }
        }

        /// <summary>
        /// Chooses where in a four-nozzle group the source joins and returns a sub-kind for
        /// Insert_Rb4Nozzle_PP. It returns 0 for a nozzle number lying between the neighbours'
        /// numbers, 1 or 2 to join the preceding nozzle and 3 or 4 to join the following one. Kinds
        /// 1 and 3 are used when that nozzle's run holds one indoor. The preceding nozzle is chosen
        /// only while its run capacity plus the source's capacity stays within d_Mcapa[1].
        /// </summary>
        private int Insert_Rb4Port(int pi_InsrtOrder, out int pi_InsrtDan, int[] pi_NozzleNo)
        {
            int i_InsrtKind = 0;
            pi_InsrtDan = 0;

            #region 個数と容量の取得
            double[] d_Mcapa;
            int i_MaxNz = Get_Rb4NozzleCapa_Limit(g_Outdr_Index, 4, out d_Mcapa);

            //挿入元の始終TCを入れ替える前に取得する（挿入先-1)
            double d_IdTtlCapa = Get_IndoorCapa(gi_IsScIndrOrder);
            #endregion 個数と容量の取得

            // Example: neighbours on nozzles 1 and 3 differ by 2, so the new indoor takes nozzle 2
            // on its own.
            if (pi_NozzleNo[1] - pi_NozzleNo[0] > 1)
            {
                #region 始終NozzleNoの差分が＞１の場合＝214or215挿入
                int i_slctNzlNo = pi_NozzleNo[0] + 1;
                pi_InsrtDan = Insert_Rb4_VacantNozzle(pi_InsrtOrder, i_slctNzlNo);

                i_InsrtKind = 0;
                #endregion 始終NozzleNoの差分が1の場合＝213挿入
            }
            else
            {
                double d_NozzleCapa = 0;
                int i_skpNos = Get_Rb4Nozzle_TotalCapa(pi_InsrtOrder - 1, pi_NozzleNo[0], out d_NozzleCapa); //挿入側Nozzleの室内数と総容量
                // Example: a run of 2.8 plus a source of 2.2 gives 5.0, which must not exceed
                // d_Mcapa[1] for the preceding nozzle to be used.
                d_NozzleCapa += d_IdTtlCapa;
                if (d_NozzleCapa <= d_Mcapa[1])
                {
                    #region 始1or終4室内数と左右ポート容量合計が基準以内の場合＝始1or終4の挿入
                    if (i_skpNos == 1)
                    {
                        pi_InsrtDan = Insert_Rb4_OneNozzle(0, pi_InsrtOrder, pi_NozzleNo[0]);
                        i_InsrtKind = 1;
                    }
                    else
                    {
                        pi_InsrtDan = Insert_Rb4_Nozzle(0, pi_InsrtOrder, pi_NozzleNo[0], i_skpNos);
                        i_InsrtKind = 2;
                    }
                    #endregion 始1or終4室内数と左右ポート容量合計が基準以内の場合＝始1or終4の挿入
                }
                else
                {
                    #region 始1or終4室内数と左右ポート容量合計が基準越えの場合＝始2or終5の挿入
                    int i_skpTotlNos = Get_Rb4Nozzle_TotalCapa(pi_InsrtOrder, pi_NozzleNo[1], out d_NozzleCapa); //挿入側Nozzleの総室内数と総容量
                    // One is taken off the run counted from pi_InsrtOrder before choosing between
                    // the single-indoor path (kind 3) and the run path (kind 4).
                    i_skpTotlNos--;
                    if (i_skpTotlNos == 1)
                    {
                        pi_InsrtDan = Insert_Rb4_OneNozzle(1, pi_InsrtOrder, pi_NozzleNo[1]);
                        i_InsrtKind = 3;
                    }
                    else
                    {
                        pi_InsrtDan = Insert_Rb4_Nozzle(1, pi_InsrtOrder, pi_NozzleNo[1], i_skpTotlNos);
                        i_InsrtKind = 4;
                    }
                    #endregion 始1or終4室内数と左右ポート容量合計が基準越えの場合＝始2or終5の挿入
                        
                    
                }
            }

            return i_InsrtKind;
        }

        /// <summary>
        /// Builds the Connect rows for a new indoor on a nozzle of its own. It copies the rows of
        /// the indoor now at pi_InsrtOrder up to its SPInfo 10 Dan L, then appends the source's
        /// held rows above Dan 1 as L+1, L+2 and so on. Example: L = 2 and held Dans 0 to 3 give
        /// copied Dans 0 to 2 plus held 2 and 3 as 3 and 4. Returns L; with no SPInfo 10 row it is
        /// -1 and no neighbour rows are copied.
        /// </summary>
        private int Insert_Rb4_VacantNozzle(int pi_InsrtOrder, int pi_NozzleNo)
        {
            DataTable dt_Ins = gdt_Connect.Clone();

            #region 挿入室内の左右段数を2段に分割
            int i_NznLDan = -1;
            DataRow[] dr = gdt_Connect.Select(
                                string.Format("CnectOrder = {0}"
                                            , pi_InsrtOrder)
                                            );
            for (int i = 0; i < dr.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString()) == 10)
                {
                    i_NznLDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                    break;
                }
            }
            for (int i = 0; i < dr.Length; i++)
            {
                int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString());
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                if (i_Dan <= i_NznLDan)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = dr[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);
                }
            }
            #endregion 挿入室内の左右段数を2段に分割

            int i_NznRDan = i_NznLDan + 1;
            for (int i = 0; i < gdt_HldConnect.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_HldConnect.Rows[i]["Dan"].ToString()) > 1)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldConnect.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    drw["Dan"] = i_NznRDan;
                    drw["DanInfo"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);

                    i_NznRDan++;
                }
            }

            // The shift runs after the rows at pi_InsrtOrder were read, so they were the
            // neighbour's, and before the new rows are added, so those are not shifted themselves.
            Shift_ConnectInfo(pi_InsrtOrder, true);
            Insert_Connect_Pos(pi_InsrtOrder, dt_Ins, false);

            dr = gdt_RbConnect.Select(
                                string.Format("CnectOrder = {0}"
                                            , pi_InsrtOrder)
                                            );
            // NozzleNo goes on the RbConnect row that Insert_RbConnectInf already placed at
            // pi_InsrtOrder, if there is one.
            if(dr.Length != 0)
            {
                dr[0]["NozzleNo"] = pi_NozzleNo;
            }

            return i_NznLDan;
        }
        /// <summary>
        /// Splits the neighbour at its SPInfo 10 Dan L; the neighbour is the indoor before the
        /// insert when pi_UpDown is 0 and the one at it when 1. The neighbour's rows above L move
        /// up one and a new row is placed at L+1. The new indoor receives the neighbour's rows up
        /// to L, its own row at L+1, and the source's held rows above Dan 1 from L+2. Returns L.
        /// </summary>
        private int Insert_Rb4_OneNozzle(int pi_UpDown, int pi_InsrtOrder, int pi_NozzleNo)
        {
            int i_SlctOrdr = pi_InsrtOrder;
            if(pi_UpDown == 0)
            {
                i_SlctOrdr--;
            }

            DataTable dt_Ins = gdt_Connect.Clone();
            DataTable dt_Shft = gdt_Connect.Clone();

            #region 挿入室内の左右段数を取得
            int i_NznLDan = -1;
            int i_NznRDan = -1;

            DataRow[] dr = gdt_Connect.Select(
                                string.Format("CnectOrder = {0}"
                                            , i_SlctOrdr)
                                            );
            for (int i = 0; i < dr.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString()) == 10)
                {
                    i_NznLDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                    break;
                }
            }
            i_NznRDan = i_NznLDan;

            for (int i = 0; i < dr.Length; i++)
            {
                int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString());
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                if (i_Dan <= i_NznLDan)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = dr[i].ItemArray;
                    dt_Ins.Rows.Add(drw);
                }
                else
                {
                    DataRow drw = dt_Shft.NewRow();
                    drw.ItemArray = dr[i].ItemArray;
                    dt_Shft.Rows.Add(drw);
                }
            }
            #endregion 挿入室内の左右段数を取得

            i_NznLDan++;

            //挿入データの作成
            DataRow drw_ins = dt_Ins.NewRow();
            // The new row copies the neighbour's first selected row and then gets its own Dan,
            // DanInfo, HdrInfo and SPInfo; SPInfo is 1 for the preceding neighbour and 0 for the
            // following one.
            drw_ins.ItemArray = dr[0].ItemArray;
            drw_ins["Dan"] = i_NznLDan;
            drw_ins["DanInfo"] = pi_InsrtOrder;
            if (pi_UpDown == 0)
            {
                drw_ins["DanInfo"] = i_SlctOrdr;
            }
            drw_ins["HdrInfo"] = 0;
            drw_ins["SPInfo"] = 0;
            if(pi_UpDown == 0)
            {
                drw_ins["SPInfo"] = 1;
            }
            dt_Ins.Rows.Add(drw_ins);

            for (int i = 0; i < dt_Shft.Rows.Count; i++)
            {
                dt_Shft.Rows[i]["Dan"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Shft.Rows[i]["Dan"].ToString()) + 1;
            }

            //元の室内の不要データを削除
            for(int i = 0; i < dr.Length; i++)
            {
                gdt_Connect.Rows.Remove(dr[i]);
            }

            //挿入元を変更
            foreach (DataRow drs_ins in dt_Ins.Rows)
            {
                DataRow drw = gdt_Connect.NewRow();
                drw.ItemArray = drs_ins.ItemArray;
                gdt_Connect.Rows.Add(drw);
            }
            foreach (DataRow drs_shft in dt_Shft.Rows)
            {
                DataRow drw = gdt_Connect.NewRow();
                drw.ItemArray = drs_shft.ItemArray;
                gdt_Connect.Rows.Add(drw);
            }

            //挿入データの室内位置を設定
            for(int i = 0; i < dt_Ins.Rows.Count; i++)
            {
                dt_Ins.Rows[i]["CnectOrder"] = pi_InsrtOrder;
                // The neighbour's copy already went into gdt_Connect with the first SPInfo, so the
                // value is swapped only on the new indoor's row at L+1: 0 when pi_UpDown is 0, 1
                // otherwise.
                if(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Ins.Rows[i]["Dan"].ToString()) == i_NznLDan)
                {
                    drw_ins["SPInfo"] = 1;
                    if (pi_UpDown == 0)
                    {
                        drw_ins["SPInfo"] = 0;
                    }
                }
            }

            int i_NzlNRow = i_NznLDan + 1;
            for (int i = 0; i < gdt_HldConnect.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_HldConnect.Rows[i]["Dan"].ToString()) > 1)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldConnect.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    drw["Dan"] = i_NzlNRow;
                    drw["DanInfo"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);

                    i_NzlNRow++;
                }
            }

            // For the following neighbour pb_Top is false: its new row at L+1 carries DanInfo
            // equal to pi_InsrtOrder, and leaving such DanInfo values unshifted keeps it naming
            // the new indoor after the neighbour moves to pi_InsrtOrder + 1.
            bool b_Higher = false;
            if (pi_UpDown == 0)
                b_Higher = true;
            Shift_ConnectInfo(pi_InsrtOrder, b_Higher);
            Insert_Connect_Pos(pi_InsrtOrder, dt_Ins, false);

            dr = gdt_RbConnect.Select(
                                string.Format("CnectOrder = {0}"
                                            , pi_InsrtOrder)
                                            );
            if (dr.Length != 0)
            {
                dr[0]["NozzleNo"] = pi_NozzleNo;
            }

            return i_NznRDan;
        }
        /// <summary>
        /// Builds the Connect rows for a new indoor that joins a nozzle run of two or more. The
        /// neighbour is the indoor before the insert when pi_UpDown is 0 and the one at it when 1.
        /// Its highest Dan with SPInfo 0 or 1 becomes N; its rows up to N are copied and the held
        /// rows above Dan 1 are appended from N+1. Unlike Insert_Rb4_OneNozzle the neighbour is
        /// only shifted. Returns N, or -1 when no such Dan exists.
        /// </summary>
        private int Insert_Rb4_Nozzle(int pi_UpDown, int pi_InsrtOrder, int pi_NozzleNo, int pi_IndrNos)
        {
            int i_SlctOrdr = pi_InsrtOrder;
            if (pi_UpDown == 0)
            {
                i_SlctOrdr--;
            }

            DataTable dt_Ins = gdt_Connect.Clone();

            #region 挿入室内の左右段数を取得
            int i_NznDan = -1;

            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format("CnectOrder = {0}", i_SlctOrdr);
            dv.Sort = "Dan Desc";   //SPInfo = 1（左上）・0(右上）を基準に分岐させる為Dan == SPInfoの値

            for (int i = 0; i < dv.Count; i++)
            {
                int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["SPInfo"].ToString());
                if (i_SPInfo == 0 || i_SPInfo == 1)  //左上または右上
                {
                    i_NznDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["Dan"].ToString());
                    break;
                }
            }

            DataTable dt = dv.ToTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["Dan"].ToString());
                if (i_Dan <= i_NznDan)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = dt.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);
                }
            }
            #endregion 挿入室内の左右段数を取得

            int i_NznDanI = i_NznDan + 1;
            for (int i = 0; i < gdt_HldConnect.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_HldConnect.Rows[i]["Dan"].ToString()) > 1)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldConnect.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    drw["Dan"] = i_NznDanI;
                    drw["DanInfo"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);

                    i_NznDanI++;
                }
            }

            bool b_Higher = false;
            if (pi_UpDown == 0)
                b_Higher = true;
            Shift_ConnectInfo(pi_InsrtOrder, b_Higher);
            Insert_Connect_Pos(pi_InsrtOrder, dt_Ins, false);

            DataRow[] dr = gdt_RbConnect.Select(
                                string.Format("CnectOrder = {0}"
                                            , pi_InsrtOrder)
                                            );
            if (dr.Length != 0)
            {
                dr[0]["NozzleNo"] = pi_NozzleNo;    
            }

            return i_NznDan;
        }
        /// <summary>
        /// Builds the new indoor's Connect rows for a normal or header Dan: the rows of pi_CopyOrdr
        /// up to pi_InsrtDan, then the held source rows renumbered from pi_InsrtDan + 1. The
        /// returned kind is 1 when pi_CopyOrdr has an SPInfo 10 row below pi_InsrtDan, and then
        /// only held rows above Dan 1 are appended; otherwise it is 0 and held rows above Dan 0 are
        /// appended. Example: pi_InsrtDan 2, held Dans 0 to 2, kind 0 give copied Dans 0 to 2 plus
        /// held 1 and 2 as 3 and 4.
        /// </summary>
        private int Insert_Header(int pi_InsrtOrder, int pi_InsrtDan, int pi_CopyOrdr)
        {
            DataTable dt_Ins = gdt_Connect.Clone();

            int i_Hld1Ldan = -1;
            int i_HldrKind = 0;
            DataRow[] dr = gdt_Connect.Select(
                                string.Format("CnectOrder = {0}"
                                            , pi_CopyOrdr)
                                            );
            for (int i = 0; i < dr.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString()) == 10)  //RBはSPInfo=10（左に備えているから）
                {
                    i_Hld1Ldan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                }

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString()) <= pi_InsrtDan)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = dr[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);
                }
            }

            if (i_Hld1Ldan >= 0)
            {
                if (i_Hld1Ldan < pi_InsrtDan)
                {
                    i_HldrKind = 1;
                }
            }

            int i_InsHdrRow = pi_InsrtDan + 1;
            for (int i = 0; i < gdt_HldConnect.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_HldConnect.Rows[i]["Dan"].ToString()) > i_HldrKind)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldConnect.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    drw["Dan"] = i_InsHdrRow;
                    drw["DanInfo"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);

                    i_InsHdrRow++;
                }
            }

            Shift_ConnectInfo(pi_InsrtOrder, true);
            Insert_Connect_Pos(pi_InsrtOrder, dt_Ins, false);

            return i_HldrKind;
        }
        /// <summary>
        /// Handles top and end insertion. Rows from position 1 onward are shifted only for a top
        /// insert, since nothing lies at or after an end position. The held rows go in with
        /// CnectOrder and DanInfo both set to the insert position. Correct_InsertDan then covers
        /// orders 1 to the count plus one, which is every order including the new one, because
        /// Insert_Indoor has not added its row yet.
        /// </summary>
        private void Insert_TopEnd(int pi_InsrtOrder, int pi_InsrtDan)
        {
            if (pi_InsrtOrder == 1)
            {
                Shift_ConnectInfo(pi_InsrtOrder, true);
            }

            Insert_Connect_Pos(pi_InsrtOrder, gdt_HldConnect, true);

            //元段数直下の切り替えを行った場合にDanInfo属性を変更する
            int i_TergetFlToOdr = gdt_Indoor.Rows.Count + 1;
            int[] i_ChngFlToOdr = { 1, i_TergetFlToOdr };
            Correct_InsertDan(i_ChngFlToOdr, pi_InsrtDan);
        }

        /// <summary>
        /// Adds 1 to CnectOrder for every Connect row at or after pi_InsrtOrder. Their DanInfo also
        /// goes up by 1 when it is at or after the insert with pb_Top, or strictly after it
        /// without. Example with insert 3: a row at 4 with DanInfo 3 becomes 5 with DanInfo 4 when
        /// pb_Top is true, and 5 with DanInfo 3 otherwise. Rows before the insert keep their
        /// DanInfo even when it points past it.
        /// </summary>
        private void Shift_ConnectInfo(int pi_InsrtOrder, bool pb_Top)
        {
            for (int i = 0; i < gdt_Connect.Rows.Count; i++)
            {
                int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Connect.Rows[i]["CnectOrder"].ToString());

                if (i_CnO >= pi_InsrtOrder)
                {
                    gdt_Connect.Rows[i]["CnectOrder"] = i_CnO + 1;

                    int i_DnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Connect.Rows[i]["DanInfo"].ToString());
                    if (pb_Top)
                    {
                        if (i_DnO >= pi_InsrtOrder)
                        {
                            gdt_Connect.Rows[i]["DanInfo"] = i_DnO + 1;
                        }
                    }
                    else
                    {
                        if (i_DnO > pi_InsrtOrder)
                        {
                            gdt_Connect.Rows[i]["DanInfo"] = i_DnO + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For orders pi_FrmToOrdr[0] to pi_FrmToOrdr[1] inclusive, points every row at pi_InsrtDan
        /// to the first order through DanInfo, and gives order 1's Dan 0 row SPInfo 1.
        /// </summary>
        private void Correct_InsertDan(int[] pi_FrmToOrdr, int pi_InsrtDan)
        {
            for (int i = 0; i < gdt_Connect.Rows.Count; i++)
            {
                int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Connect.Rows[i]["CnectOrder"].ToString());

                if (i_CnO >= pi_FrmToOrdr[0] && i_CnO <= pi_FrmToOrdr[1])
                {
                    int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Connect.Rows[i]["Dan"].ToString());
                    if (i_Dan == pi_InsrtDan)
                    {
                        gdt_Connect.Rows[i]["DanInfo"] = pi_FrmToOrdr[0];
                    }

                    if(i_Dan == 0 && i_CnO == 1)
                    {
                        gdt_Connect.Rows[i]["SPInfo"] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Adds copies of the given rows, so the source table, either the held table or a scratch
        /// clone, is never attached to gdt_Connect; pb_Chnge also sets DanInfo to the insert order.
        /// </summary>
        private void Insert_Connect_Pos(int pi_InsrtOrder, DataTable pdt_InsCnct, bool pb_Chnge)
        {
            for (int i = 0; i < pdt_InsCnct.Rows.Count; i++)
            {
                DataRow drw = gdt_Connect.NewRow();
                drw.ItemArray = pdt_InsCnct.Rows[i].ItemArray;
                drw["CnectOrder"] = pi_InsrtOrder;
                if(pb_Chnge)
                {
                    drw["DanInfo"] = pi_InsrtOrder;
                }
                gdt_Connect.Rows.Add(drw);
            }
        }
        /// <summary>
        /// Renumbers Indoor rows at or after the insert, then adds the held row itself rather than
        /// a copy.
        /// </summary>
        private void Insert_Indoor(int pi_InsrtOrder)
        {
            for (int i = 0; i < gdt_Indoor.Rows.Count; i++)
            {
                int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["CnectOrder"].ToString());
                if (i_CnO >= pi_InsrtOrder)
                {
                    gdt_Indoor.Rows[i]["CnectOrder"] = i_CnO + 1;
                }
            }

            gdtr_HldIndoor["CnectOrder"] = pi_InsrtOrder;
            gdt_Indoor.Rows.Add(gdtr_HldIndoor);
        }

        /// <summary>
        /// Only the first row Select returns with INDR_Index 0 is changed; when there is none,
        /// nothing happens.
        /// </summary>
        private void Correct_IndoorIndex(int pi_IsScINDR_Index)
        {
            DataRow[] dr = gdt_Indoor.Select("INDR_Index = 0");

            if(dr.Length != 0)
            {
                dr[0]["INDR_Index"] = pi_IsScINDR_Index;
            }
        }
        /// <summary>
        /// Maps the sub-kinds from Insert_Rb4Port: 0 is a nozzle of its own, and 1 and 3 are
        /// single-indoor runs before or after. Kinds 2 and 4 are longer runs and reuse
        /// Insert_Normal_PP, copying from the previous or the current order with held Dans above 1.
        /// </summary>
        private void Insert_Rb4Nozzle_PP(int pi_Kind, int pi_InsrtOrder, int pi_InsrtDan)
        {
            switch (pi_Kind)
            {
                case 0:
                    Insert_Rb4_VacantNozzle_PP(pi_InsrtOrder);
                    break;
                case 1:
                    Insert_Rb4_OneNozzle_PP(0, pi_InsrtOrder);
                    break;
                case 2:
                    Insert_Normal_PP(pi_InsrtOrder, pi_InsrtDan, pi_InsrtOrder - 1, 1);
                    break;
                case 3:
                    Insert_Rb4_OneNozzle_PP(1, pi_InsrtOrder);
                    break;
                case 4:
                    Insert_Normal_PP(pi_InsrtOrder, pi_InsrtDan, pi_InsrtOrder, 1);
                    break;
            }
        }
        /// <summary>
        /// Adds pipe rows for an indoor on a nozzle of its own. L is read from Connect at
        /// pi_InsrtOrder, where Insert_Rb4_VacantNozzle has already placed the new indoor's rows.
        /// Held pipe rows above Dan 2 are renumbered from L+1, rows at Dan -1 are copied unchanged,
        /// and other Dans are left out. Example: L = 1 and held Dans 3 and 4 become 2 and 3.
        /// </summary>
        private void Insert_Rb4_VacantNozzle_PP(int pi_InsrtOrder)
        {
            DataTable dt_Ins = gdt_IndrPipe.Clone();
            dt_Ins.Clear();

            #region 挿入室内の左右段数を取得
            int i_NznLDan = -1;
            DataRow[] dr = gdt_Connect.Select(
                                string.Format("CnectOrder = {0}"
                                            , pi_InsrtOrder)
                                            );
            for (int i = 0; i < dr.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString()) == 10)
                {
                    i_NznLDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                    break;
                }
            }
            #endregion 挿入室内の左右段数を取得

            int i_NznRDan = i_NznLDan + 1;
            for (int i = 0; i < gdt_HldIndrPipe.Rows.Count; i++)
            {
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_HldIndrPipe.Rows[i]["Dan"].ToString());

                if (i_Dan > 2)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldIndrPipe.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    drw["Dan"] = i_NznRDan;
                    dt_Ins.Rows.Add(drw);

                    i_NznRDan++;
                }
                else if (i_Dan == -1)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldIndrPipe.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);

                }
            }

            // The pipe table is not shifted yet, so the rows at pi_InsrtOrder zeroed below L
            // belong to the indoor about to move to pi_InsrtOrder + 1.
            Shift_IndoorPPLength(pi_InsrtOrder, i_NznLDan);
            Insert_IndoorPP_Pos(pi_InsrtOrder, dt_Ins);
        }
        /// <summary>
        /// Pipe counterpart of Insert_Rb4_OneNozzle. The neighbour's pipe rows above L or at Dan -1
        /// are rebuilt: positive Dans move up by one and a zero-length row copied from the first
        /// selected row is added at L+1. The new indoor gets each held row with Dan d &gt; 0 at
        /// L+2+(d-1), plus its Dan -1 rows; held Dan 0 is dropped. Example: L = 1 and held Dans 1
        /// and 2 become 3 and 4.
        /// </summary>
        private void Insert_Rb4_OneNozzle_PP(int pi_UpDown, int pi_InsrtOrder)
        {
            int i_CopyOrder = pi_InsrtOrder;
            if (pi_UpDown == 0)
            {
                i_CopyOrder--;
            }

            DataTable dt_Ins = gdt_IndrPipe.Clone();

            #region 挿入室内の左右段数に該当する配管長を退避
            int i_NznLDan = -1;
            DataRow[] dr = gdt_Connect.Select(
                                string.Format("CnectOrder = {0}"
                                            , i_CopyOrder)
                                            );
            for (int i = 0; i < dr.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString()) == 10)
                {
                    i_NznLDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                    break;
                }
            }

            int i_NzlIndrDan = i_NznLDan;
            dr = gdt_IndrPipe.Select(
                                string.Format("CnectOrder = {0}"
                                            , i_CopyOrder)
                                            );

            for (int i = 0; i < dr.Length; i++)
            {
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                if (i_Dan > i_NznLDan || i_Dan == -1)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = dr[i].ItemArray;
                    dt_Ins.Rows.Add(drw);
                }
            }

            for (int i = 0; i < dt_Ins.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Ins.Rows[i]["Dan"].ToString()) > 0)
                {
                    dt_Ins.Rows[i]["Dan"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Ins.Rows[i]["Dan"].ToString()) + 1;
                }
            }
            #endregion 挿入室内の左右段数に該当する配管長を退避

            i_NznLDan++;
            // When the neighbour has no pipe rows, no zero-length row is added.
            if (dr.Length != 0)
            {
                DataRow drw = dt_Ins.NewRow();
                drw.ItemArray = dr[0].ItemArray;
                drw["Dan"] = i_NznLDan;
                drw["Plength"] = 0;
                drw["Plength_ft"] = "";
                dt_Ins.Rows.Add(drw);
            }

            // The neighbour's old rows are removed by their unchanged Dan values, because the
            // increments were made on the copies in dt_Ins.
            for (int i = 0; i < dr.Length; i++)
            {
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                if (i_Dan > i_NzlIndrDan || i_Dan == -1)
                {
                    gdt_IndrPipe.Rows.Remove(dr[i]);
                }
            }

            foreach (DataRow drs in dt_Ins.Rows)
            {
                DataRow drw = gdt_IndrPipe.NewRow();
                drw.ItemArray = drs.ItemArray;
                gdt_IndrPipe.Rows.Add(drw);
            }

            dt_Ins.Clear();

            int i_NzlNRow = i_NznLDan + 1;
            for (int i = 0; i < gdt_HldIndrPipe.Rows.Count; i++)
            {
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_HldIndrPipe.Rows[i]["Dan"].ToString());

                if (i_Dan > 0)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldIndrPipe.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    drw["Dan"] = i_NzlNRow + (i_Dan - 1);
                    dt_Ins.Rows.Add(drw);
                }
                else if (i_Dan == -1)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldIndrPipe.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);
                }
            }

            // Zeroes lengths below L+1 on the rows still numbered pi_InsrtOrder, then shifts them
            // before the new rows are added.
            Shift_IndoorPPLength(pi_InsrtOrder, i_NznLDan);
            Insert_IndoorPP_Pos(pi_InsrtOrder, dt_Ins);
        }
        /// <summary>
        /// Adds pipe rows for the new indoor: rows of pi_CopyOrder with Dan 0 to pi_InsrtDan, held
        /// rows above pi_CmDan renumbered from pi_InsrtDan + 1, and held Dan -1 rows unchanged. The
        /// copied row at pi_InsrtDan gets zero length. Example: pi_InsrtDan 1, pi_CmDan 0 and held
        /// Dans 0 to 2 give copied 0 and 1, with 1 zeroed, plus held 1 and 2 as 2 and 3. When
        /// pi_CopyOrder has no pipe rows nothing happens, not even the shift.
        /// </summary>
        private void Insert_Normal_PP(int pi_InsrtOrder, int pi_InsrtDan, int pi_CopyOrder, int pi_CmDan)
        {
            DataTable dt_Ins = gdt_IndrPipe.Clone();
            dt_Ins.Clear();

            #region 挿入元の室内データを取得
            DataRow[] dr = gdt_IndrPipe.Select(
                                string.Format("CnectOrder = {0}"
                                            , pi_CopyOrder)
                                            );
            if (dr.Length == 0)
            {
                return;
            }

            for (int i = 0; i < dr.Length; i++)
            {
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                if (i_Dan <= pi_InsrtDan && i_Dan >= 0)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = dr[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);
                }
            }
            #endregion 挿入元の室内データを取得

            int i_NznRDan = pi_InsrtDan + 1;
            for (int i = 0; i < gdt_HldIndrPipe.Rows.Count; i++)
            {
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_HldIndrPipe.Rows[i]["Dan"].ToString());

                if (i_Dan > pi_CmDan)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldIndrPipe.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    drw["Dan"] = i_NznRDan;
                    dt_Ins.Rows.Add(drw);

                    i_NznRDan++;
                }
                else if (i_Dan == -1)
                {
                    DataRow drw = dt_Ins.NewRow();
                    drw.ItemArray = gdt_HldIndrPipe.Rows[i].ItemArray;
                    drw["CnectOrder"] = pi_InsrtOrder;
                    dt_Ins.Rows.Add(drw);

                }
            }

            DataRow[] dr_Ins = dt_Ins.Select(
                                        string.Format("Dan = {0}"
                                                    , pi_InsrtDan)
                                                    );
            if (dr_Ins.Length != 0)
            {
                dr_Ins[0]["Plength"] = 0;
                dr_Ins[0]["Plength_ft"] = "0";
            }

            Shift_IndoorPPLength(pi_InsrtOrder, pi_InsrtDan);
            Insert_IndoorPP_Pos(pi_InsrtOrder, dt_Ins);
        }

        /// <summary>
        /// Before renumbering, rows of the indoor at pi_InsrtOrder with Dan 0 up to pi_InsrtDan - 1
        /// get zero length; Dan -1 is untouched. This must run before Insert_IndoorPP_Pos, or the
        /// new rows would be shifted as well.
        /// </summary>
        private void Shift_IndoorPPLength(int pi_InsrtOrder, int pi_InsrtDan)
        {
            for (int i = 0; i < gdt_IndrPipe.Rows.Count; i++)
            {
                int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_IndrPipe.Rows[i]["CnectOrder"].ToString());
                if (i_CnO == pi_InsrtOrder)
                {
                    int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_IndrPipe.Rows[i]["Dan"].ToString());
                    if (i_Dan >= 0 && i_Dan < pi_InsrtDan)
                    {
                        gdt_IndrPipe.Rows[i]["Plength"] = 0;
                        gdt_IndrPipe.Rows[i]["Plength_ft"] = "";
                    }
                }

                if (i_CnO >= pi_InsrtOrder)
                {
                    gdt_IndrPipe.Rows[i]["CnectOrder"] = i_CnO + 1;
                }
            }
        }

        /// <summary>
        /// Removes Dan pi_Dan from every order from pi_FrmTo[0] to pi_FrmTo[1] and moves higher
        /// positive Dans down one; Dan -1 is untouched. Matching rows are first marked -10 so that
        /// rows renumbered into pi_Dan in the same pass are not removed too. The row that now holds
        /// pi_Dan at the first order gets zero length. A negative pi_Dan does nothing.
        /// </summary>
        private void Delete_OneDan_PP(int[] pi_FrmTo, int pi_Dan)
        {
            if (gdt_IndrPipe == null)
                return;

            if (pi_Dan >= 0)
            {
                DataRow[] dr = gdt_IndrPipe.Select(
                                    string.Format("CnectOrder >= {0} And CnectOrder <= {1}"
                                                            , pi_FrmTo[0], pi_FrmTo[1])
                                                            );
                for (int i = 0; i < dr.Length; i++)
                {
                    int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                    if (i_Dan == pi_Dan)
                    {
                        dr[i]["Dan"] = -10;
                    }
                    else if (i_Dan > pi_Dan && i_Dan > 0)
                    {
                        dr[i]["Dan"] = i_Dan - 1;
                    }
                }

                for (int i = 0; i < dr.Length; i++)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString()) == -10)
                    {
                        gdt_IndrPipe.Rows.Remove(dr[i]);
                    }
                }

                dr = gdt_IndrPipe.Select(
                                    string.Format("CnectOrder = {0} And Dan = {1}"
                                                , pi_FrmTo[0], pi_Dan)
                                                );
                if (dr.Length != 0)
                {
                    dr[0]["Plength"] = 0;
                    dr[0]["Plength_ft"] = "0";
                }
            }
        }

        /// <summary>
        /// Adds copies of the prepared rows, which already carry their CnectOrder.
        /// </summary>
        private void Insert_IndoorPP_Pos(int pi_InsrtOrder, DataTable pdt_IndrPipe)
        {
            for (int i = 0; i < pdt_IndrPipe.Rows.Count; i++)
            {
                DataRow drw = gdt_IndrPipe.NewRow();
                drw.ItemArray = pdt_IndrPipe.Rows[i].ItemArray;
                gdt_IndrPipe.Rows.Add(drw);
            }
        }

        #region 段挿入の準備と段数・リバース位置の取得
        /// <summary>
        /// Copies the source indoor from all tables before any shifting. Only the Indoor lookup is
        /// limited to g_Outdr_Index; Connect, RbConnect and pipe rows are matched by CnectOrder
        /// alone. If no Indoor row matches, the held row stays a blank new row.
        /// </summary>
        private void Hold_InsertInfo(int pi_IsScIndrOrder)
        {
            #region 挿入元をメンバへ格納
            gdtr_HldIndoor = gdt_Indoor.NewRow();

            DataRow[] dr_I = gdt_Indoor.Select(
                                    string.Format("Outdr_Index = {0} And CnectOrder = {1}"
                                                , g_Outdr_Index
                                                , pi_IsScIndrOrder)
                                                );
            if (dr_I.Length != 0)
            {
                gi_IsScINDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_I[0]["INDR_Index"].ToString());
                gdtr_HldIndoor.ItemArray = dr_I[0].ItemArray;
                gdtr_HldIndoor["INDR_Index"] = 0; //挿入後に元のINDR_Indexへ戻す
            }

            gdt_HldConnect = new DataTable();
            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format("CnectOrder = {0}"
                                       , pi_IsScIndrOrder);
            dv.Sort = "Dan";
            gdt_HldConnect = dv.ToTable().Copy();

            gdt_HldRbConnect = new DataTable();
            dv = new DataView(gdt_RbConnect);
            dv.RowFilter = string.Format("CnectOrder = {0}"
                                       , pi_IsScIndrOrder);
            if (dv.Count > 0)
            {
                gdt_HldRbConnect = dv.ToTable().Copy();
            }

            if (gdt_IndrPipe != null)
            {
                gdt_HldIndrPipe = new DataTable();
                dv = new DataView(gdt_IndrPipe);
                dv.RowFilter = string.Format("CnectOrder = {0}"
                                           , pi_IsScIndrOrder);
                dv.Sort = "Dan";
                if (dv.Count > 0)
                {
                    gdt_HldIndrPipe = dv.ToTable().Copy();
                }
            }
            #endregion 挿入元をメンバへ格納
        }

        /// <summary>
        /// Returns the Dan at which the new indoor joins its neighbours and sets the kind. Top (0)
        /// and end (row count) give Dan 0 and kind 0. Otherwise the following indoor's rows are
        /// read to find a Dan that the preceding indoor shares with the same DanInfo. That row's
        /// HdrInfo and SPInfo then pick the kind: 2 or 4 for a header, 3 for SPInfo 10, 1 or 5
        /// otherwise. Kinds 4 and 5 need both neighbours on the same nonzero nozzle. If no Dan is
        /// shared, Dan 0 and kind 0 remain.
        /// </summary>
        private int Serch_Insert_DistDan(int pi_TrglIndex, out int pi_InsrtKind, out int[] pi_NozzleNo)
        {
            pi_NozzleNo = new int[2];

            int i_TargetDan = 0;
            pi_InsrtKind = 0;

            if (pi_TrglIndex == 0)
            {
                i_TargetDan = 0;
                pi_InsrtKind = 0;
                //先頭挿入

            }
            else if (pi_TrglIndex == gdt_Indoor.Rows.Count)
            {
                i_TargetDan = 0;
                pi_InsrtKind = 0;
                //最終挿入
            }
            else
            {
                int[] i_TriggerOrder = { pi_TrglIndex, pi_TrglIndex + 1 };

                DataView dv = new DataView(gdt_Connect);
                dv.RowFilter = string.Format("CnectOrder = {0}", i_TriggerOrder[1]);
                dv.Sort = "Dan Desc";
                // Visiting from the highest Dan down makes the first shared Dan the highest one.
                for (int i = 0; i < dv.Count; i++)
                {
                    int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["Dan"].ToString());
                    int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["SPInfo"].ToString());

                    // Before the shared-Dan test, an SPInfo 10 row is checked for kind 6.
                    if (i_SPInfo == 10)
                    {
                        DataRow[] dr = gdt_RbConnect.Select(
                                                    string.Format("CnectOrder = {0}", i_TriggerOrder[1])
                                                    );
                        if (dr.Length != 0)
                        {
                            int i_RBInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RBInfo"].ToString());
                            int i_RBMcnct = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RB_Mconnect"].ToString());

                            // Kind 6 needs the following indoor's RbConnect row to have RBInfo 2
                            // and a nonzero master other than its own order.
                            if (i_RBInfo == 2 && i_RBMcnct != 0 && i_RBMcnct != i_TriggerOrder[1])
                            {
                                i_TargetDan = i_Dan;
                                pi_InsrtKind = 6;
                                break;
                            }
                        }    
                    }

                    int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["DanInfo"].ToString());
                    string s_flt = string.Format("CnectOrder = {0} And Dan = {1} And DanInfo = {2}"
                                            , i_TriggerOrder[0], i_Dan, i_DanInfo);
                    // Example: order 4 has Dans 2, 1, 0 with DanInfo 4, 1, 1 and order 3 has Dan 1
                    // with DanInfo 1. Dan 2 finds no match, Dan 1 matches, so the target is Dan 1.
                    if (gdt_Connect.Select(s_flt).Length != 0)
                    {
                        i_TargetDan = i_Dan;

                        int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["HdrInfo"].ToString());
                        // A header Dan gives kind 4 when both neighbours sit on the same nonzero
                        // nozzle, and kind 2 otherwise.
                        if (i_HdrInfo > 0)
                        {
                            //ヘッダー設定段：同一ポートなら左右ポート挿入（4）
                            pi_NozzleNo = Get_Rb4Multi_SamePort(i_TriggerOrder);
                            if (pi_NozzleNo[0] == pi_NozzleNo[1] && pi_NozzleNo[0] > 0)
                            {
                                pi_InsrtKind = 4;
                                break;
                            }
                            else
                            {
                                pi_InsrtKind = 2;
                                break;

                            }
                        }
                        else
                        {
                            // Without a header, an SPInfo 10 Dan gives kind 3; other Dans give 5
                            // when both neighbours share a nonzero nozzle, and 1 otherwise.
                            if (i_SPInfo == 10)
                            {
                                pi_NozzleNo = Get_Rb4Multi_SamePort(i_TriggerOrder);
                                pi_InsrtKind = 3;
                                break;
                            }
                            else
                            {
                                pi_NozzleNo = Get_Rb4Multi_SamePort(i_TriggerOrder);
                                if (pi_NozzleNo[0] == pi_NozzleNo[1] && pi_NozzleNo[0] > 0)
                                {
                                    pi_InsrtKind = 5;
                                    break;
                                }
                                else
                                {
                                    pi_InsrtKind = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return i_TargetDan;
        }
        #endregion 段挿入の準備と段数・リバース位置の取得

        /// <summary>
        /// Returns the NozzleNo of the two given orders, or zeros. Both orders need an SPInfo 10
        /// row at the same Dan and DanInfo, and the RbConnect row at that DanInfo order must have
        /// RBInfo 2. Each nozzle is then read from the order's own RbConnect row with RBInfo 2 or
        /// -1. The result is always zeros unless gi_HrFlag is 1.
        /// </summary>
        private int[] Get_Rb4Multi_SamePort(int[] pi_odrs)
        {
            int[] i_Nzl = new int[2];
            if (gi_HrFlag == 1)
            {
                DataRow[] dr = gdt_Connect.Select(
                                            string.Format("CnectOrder = {0} And SPInfo = 10", pi_odrs[0])
                                            );

                if (dr.Length != 0)
                {
                    int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["Dan"].ToString());
                    int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["DanInfo"].ToString());

                    dr = gdt_Connect.Select(
                                string.Format("CnectOrder = {0} And Dan = {1} And DanInfo = {2} And SPInfo = 10"
                                            , pi_odrs[1], i_Dan, i_DanInfo)
                                            );
                    if (dr.Length != 0)
                    {
                        DataRow[] dr_Mcnct = gdt_RbConnect.Select(
                                                        string.Format("CnectOrder = {0} And RBInfo = 2 ", i_DanInfo)
                                                        );

                        if (dr_Mcnct.Length != 0)
                        {
                            // An order whose RbConnect row has another RBInfo keeps 0, and then
                            // the caller's equality test with a nonzero nozzle fails.
                            for (int i = 0; i < 2; i++)
                            {
                                
                                dr_Mcnct = gdt_RbConnect.Select(
                                                        string.Format("CnectOrder = {0} And (RBInfo = 2 Or RBInfo = -1) "
                                                                    , pi_odrs[i])
                                                                    );
                                if (dr_Mcnct.Length != 0)
                                {
                                    i_Nzl[i] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Mcnct[0]["NozzleNo"].ToString());
                                }
                            }


                        }
                    }
                }
            }

            return i_Nzl;
        }

        /// <summary>
        /// Clears RB_Mconnect on every RbConnect row sharing the master of the row at pi_Order, and
        /// gives that order's Connect row at pi_Dan - 1 SPInfo 1. Nothing changes when pi_Order has
        /// no RbConnect row.
        /// </summary>
        private void Reset_Rb4Multi_Linking(int pi_Order, int pi_Dan)
        {
            DataRow[] dr_RBcnct = gdt_RbConnect.Select(
                                            string.Format("CnectOrder = {0}", pi_Order)
                                            );
            if (dr_RBcnct.Length != 0)
            {
                // Every row sharing the master loses its link, not only the one at pi_Order.
                int i_Master = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RBcnct[0]["RB_Mconnect"].ToString());
                dr_RBcnct = gdt_RbConnect.Select(
                                            string.Format("RB_Mconnect = {0}", i_Master)
                                            );
                for (int i = 0; i < dr_RBcnct.Length; i++)
                {
                    dr_RBcnct[i]["RB_Mconnect"] = 0;
                }

                DataRow[] dr = gdt_Connect.Select(
                                            string.Format("CnectOrder = {0} And Dan = {1}"
                                                        , pi_Order, pi_Dan - 1)
                                                        );
                if (dr.Length != 0)
                {
                    dr[0]["SPInfo"] = 1;
                }
            }
        }

        /// <summary>
        /// Returns the indoor-count limit for the outdoor's OutDR_Type and series and fills
        /// pd_Mcapa with two capacity limits, each passed through UC.formatstdDegitDouble. If the
        /// outdoor is not found, the count and both limits are 0. Callers compare one nozzle's run
        /// with index 1 and combined totals with index 0.
        /// </summary>
        private int Get_Rb4NozzleCapa_Limit(int pi_Outdr_Index, int pi_NzlNos, out double[] pd_Mcapa)
        {
            int i_Hen = 0;
            pd_Mcapa = new double[2];

            DataView dv_Outdr = CM.MakeDtView_Outdoor(pi_Outdr_Index.ToString());
            if (dv_Outdr.Count > 0)
            {
                i_Hen = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(
                                                            Utils._Series,
                                                            dv_Outdr[0]["OutDR_Type"].ToString(),
                                                            pi_NzlNos
                                                            );
                pd_Mcapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(
                                                            Utils._Series,
                                                            dv_Outdr[0]["OutDR_Type"].ToString(),
                                                            pi_NzlNos
                                                            );
                pd_Mcapa[0] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_Mcapa[0]);
                pd_Mcapa[1] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_Mcapa[1]);
            }

            return i_Hen;
        }

        /// <summary>
        /// Finds the group that pi_Order's SPInfo 10 row belongs to, from its DanInfo to the
        /// group's last order. It then counts the first unbroken run of pi_NozzleNo in that range
        /// and adds up the run's capacities. Example: nozzle 2 on orders 3, 4 and 6 gives 2 indoors
        /// and the capacities of 3 and 4. With no SPInfo 10 row, both results are 0.
        /// </summary>
        private int Get_Rb4Nozzle_TotalCapa(int pi_Order, int pi_NozzleNo, out double pd_TtlCapa)
        {
            pd_TtlCapa = 0;
            int i_skpNos = 0;

            DataRow[] dr = gdt_Connect.Select(
                                    string.Format("CnectOrder = {0} And SPInfo = 10", pi_Order)  //左上に存在す室内
                                    );

            if (dr.Length != 0)
            {
                int i_TrgDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["DanInfo"].ToString()); //左上に存在す室内の配管と繋がっている室内
                int i_ordr = 0;
                // The group's start is that row's DanInfo, and its end comes from the same Dan and
                // DanInfo.
                int[] i_GrFrTo = Get_SameDanGrIndoor_FroTo(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["Dan"].ToString()), i_TrgDan);

                DataView dv = new DataView(gdt_RbConnect);
                dv.RowFilter = string.Format("CnectOrder >= {0} And CnectOrder <= {1} And NozzleNo = {2}",
                                                    i_TrgDan, i_GrFrTo[1], pi_NozzleNo);
                dv.Sort = "CnectOrder";
                for (int i = 0; i < dv.Count; i++)
                {
                    int i_Cnct = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["CnectOrder"].ToString());

                    if (i == 0)
                    {
                        i_skpNos++;
                        i_ordr = i_Cnct;
                        pd_TtlCapa = Get_IndoorCapa(i_Cnct);
                        continue;
                    }

                    // The run ends at the first CnectOrder that is not exactly i steps after the
                    // first match.
                    if (i_Cnct != i_ordr + i)
                    {
                        break;
                    }
                    else
                    {
                        i_skpNos++;
                        pd_TtlCapa += Get_IndoorCapa(i_Cnct);
                    }
                }
            }

            return i_skpNos;
        }

        /// <summary>
        /// Reads Rer_TC, or Req_TC for the two listed INDR_Type values, from the Indoor row at this
        /// order under g_Outdr_Index; the result is 0 when there is no such row.
        /// </summary>
        private double Get_IndoorCapa(int pi_CnectOrder)
        {
            double d_Tc = 0;

            DataRow[] dr = gdt_Indoor.Select(
                                string.Format("Outdr_Index = {0} And CnectOrder = {1}"
                                            , g_Outdr_Index, pi_CnectOrder)
                                            );
            if (dr.Length != 0)
            {
                d_Tc = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr[0]["Rer_TC"].ToString());
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["INDR_Type"].ToString()) == 30001 ||
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["INDR_Type"].ToString()) == 30002)
                {
                    d_Tc = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr[0]["Req_TC"].ToString());
                }
            }

            return d_Tc;
        }

        /// <summary>
        /// Deletes the indoor at pi_delIndrOrder from all tables, then repairs groupings. Pipe and
        /// RbConnect deletion come before Delete_ConnectInfo because Get_PpLengthTergetDan and
        /// Get_RbTergetOrder read the deleted order's Connect rows. Each check that returns false
        /// has reset something, so Check_DanGroupe runs again to close Dans that became redundant.
        /// </summary>
        public void Engine_Delete_Indoor(int pi_delIndrOrder)
        {
            int i_HldNzl = 0;
            // The group span is taken before any renumbering; only its first order is passed on to
            // Check_Rb4Multi.
            int[] i_ItrNzl = Include_Rb4Multi(pi_delIndrOrder, out i_HldNzl); //削除室内にNzlが連なっているのか

            Delete_PipeLength(pi_delIndrOrder);
            Delete_RbConnectInf(pi_delIndrOrder);
            Delete_ConnectInfo(pi_delIndrOrder);
            Delete_IndoorInfo(pi_delIndrOrder);

            // Rb4FinalPort runs on the renumbered RbConnect table before the checks read nozzle
            // numbers.
            Rb4FinalPort();
            
            Check_CoolingOnlyPcnt();
            Check_DanGroupe();
            if (!Check_Header())
            {
                Check_DanGroupe();
            }

            if (!Check_Rb4Multi(i_ItrNzl[0]))
            {
                Check_DanGroupe();
            }

            if (!Check_Rb4Multi_LinkCapa())
            {
                Check_DanGroupe();
            }
        }

        /// <summary>
        /// Removes all Connect rows of the order. Later orders move down by one, and their DanInfo
        /// also drops by one when it is after the deleted order; DanInfo equal to it then names the
        /// indoor that takes its place. Example: deleting 3 turns a row at 5 with DanInfo 4 into 4
        /// with DanInfo 3, and a row at 4 with DanInfo 3 into 3 with DanInfo 3.
        /// </summary>
        private void Delete_ConnectInfo(int pi_delIndrOrder)
        {
            DataRow[] dr = gdt_Connect.Select(
                                     string.Format("CnectOrder = {0}"
                                                 , pi_delIndrOrder)
                                                 );
            for (int i = 0; i < dr.Length; i++)
            {
                gdt_Connect.Rows.Remove(dr[i]);
            }


            for (int i = 0; i < gdt_Connect.Rows.Count; i++)
            {
                int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Connect.Rows[i]["CnectOrder"].ToString());

                if (i_CnO > pi_delIndrOrder)
                {
                    gdt_Connect.Rows[i]["CnectOrder"] = i_CnO - 1;

                    int i_DnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Connect.Rows[i]["DanInfo"].ToString());
                    if (i_DnO > pi_delIndrOrder)
                    {
                        gdt_Connect.Rows[i]["DanInfo"] = i_DnO - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the matching rows into a fresh gdt_RemoveIndoor, then closes the CnectOrder gap
        /// for every Indoor row, whatever its Outdr_Index.
        /// </summary>
        private void Delete_IndoorInfo(int pi_delIndrOrder)
        {
            gdt_RemoveIndoor = gdt_Indoor.Clone();
            gdt_RemoveIndoor.Clear();

            DataRow[] dr = gdt_Indoor.Select(
                                    string.Format("Outdr_Index = {0} And CnectOrder = {1}"
                                                , g_Outdr_Index
                                                , pi_delIndrOrder)
                                                );
            for (int i = 0; i < dr.Length; i++)
            {
                Remove_Indoor(dr[i]);
            }

            for (int i = 0; i < gdt_Indoor.Rows.Count; i++)
            {
                int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["CnectOrder"].ToString());
                if (i_CnO > pi_delIndrOrder)
                {
                    gdt_Indoor.Rows[i]["CnectOrder"] = i_CnO - 1;
                }
            }
        }

        private void Remove_Indoor(DataRow pdtr_Indoor)
        {
            DataRow drw = gdt_RemoveIndoor.NewRow();
            drw.ItemArray = pdtr_Indoor.ItemArray;
            gdt_RemoveIndoor.Rows.Add(drw);

            gdt_Indoor.Rows.Remove(pdtr_Indoor);
        }

        /// <summary>
        /// Deletes the indoor's pipe rows and renumbers later ones, according to the kind of Dan
        /// found by Get_PpLengthTergetDan. Kind 0 with several SPInfo 1 entries in the group uses
        /// the position: 1 and 2 reset the next Dan's length, anything else the same Dan's. Kinds 1
        /// and 2 move later members' rows from the Dan above down one order. Finally the group's
        /// last order is dropped and the orders after it close the gap.
        /// </summary>
        private void Delete_PipeLength(int pi_delIndrOrder)
        {
            if (gdt_IndrPipe == null)
                return;

            int i_Kind = 0;
            int i_Pos = 0;
            int i_LstPos = 0;
            int i_EfctNos = 0;
            int[] i_FLOder = new int[2];

            int i_DelDan = Get_PpLengthTergetDan(pi_delIndrOrder, out i_Kind, out i_Pos, out i_LstPos, out i_EfctNos, out i_FLOder);
            // Single-indoor groups, and an order with no qualifying Dan (span {0, 0}), leave the
            // first order not below the last, and then nothing is changed.
            if (i_FLOder[0] >= i_FLOder[1])
            {
                return;
            }

            // Kind 0 is a plain Dan; kinds 1 and 2 are a header Dan or an SPInfo 10 Dan with a
            // nozzle.
            if (i_Kind == 0)
            {
                if (i_EfctNos > 1)
                {
                    Del_OverTergetDan_PPLength(pi_delIndrOrder, i_DelDan); //ターゲット削除した段より上は削除する

                    switch (i_Pos)
                    {
                        case 1:
                            Reset_TergetOrderNextDan_PPLength(pi_delIndrOrder + 1, i_DelDan);
                            DecrementOeder_TergetGr_OverDanPP(pi_delIndrOrder, i_FLOder[1], i_DelDan);
                            break;
                        case 2:
                            Reset_TergetOrderNextDan_PPLength(i_LstPos, i_DelDan);
                            break;
                        default:
                            Reset_TergetOrderTergetDan_PPLength(pi_delIndrOrder + 1, i_DelDan);
                            DecrementOeder_TergetGr_OverDanPP(pi_delIndrOrder, i_FLOder[1], i_DelDan);
                            break;
                    }
                }
                else if (i_EfctNos == 1)
                {
                    // The indoor count here still includes the indoor being deleted, because
                    // Delete_IndoorInfo runs later.
                    if (gdt_Indoor.Rows.Count <= 2)
                    {
                        //室内数が2以下は先頭へ挿入された場合のみ判定
                        if (pi_delIndrOrder == 1)
                        {
                            Del_OverTergetDan_PPLength(pi_delIndrOrder, i_DelDan); //ターゲット削除した段より上は削除する
                            DecrementOeder_TergetGr_OverDanPP(2, 2, i_DelDan);
                        }
                    }
                    else
                    {
                        Del_OverTergetDan_PPLength(pi_delIndrOrder, i_DelDan); //ターゲット削除した段より上は削除する
                        // Example: a group spanning orders 4 and 5 differs by 1, so only order 4's
                        // rows from the Dan upward are removed.
                        if (i_FLOder[1] - i_FLOder[0] < 2)
                        {
                            Del_TergetPosDan_PP(i_FLOder[0], i_DelDan);
                        }
                        else if(i_LstPos != i_FLOder[0] || pi_delIndrOrder != i_FLOder[1])
                        {
                            DecrementOeder_TergetGr_OverDanPP(i_FLOder[0], i_FLOder[1], i_DelDan);
                        }
                    }
                }
            }
            else
            {
                // For header and nozzle Dans, removal and moving start one Dan above the target.
                Del_OverTergetDan_PPLength(pi_delIndrOrder, i_DelDan + 1); //ターゲット削除した段より上は削除する
                DecrementOeder_TergetGr_OverDanPP(pi_delIndrOrder, i_FLOder[1], i_DelDan + 1);
            }
            // Example: group 2 to 4, deleting 3 with kind 1 at Dan 1. Order 3 loses Dans 2 and up
            // and its -1 row, and order 4's rows at Dan 2 and up or -1 become order 3. What
            // remains at 4 is removed, and orders after 4 move down one.
            Del_TergetGrLastIndr_PPLength(i_FLOder[1]);
            DecrementOeder_TergetGr_LaterPP(i_FLOder[1]);
        }
        /// <summary>
        /// Removes the order's rows at pi_TergetDan and above and at Dan -1, keeping copies in a
        /// fresh gdt_RemoveIndrPipe.
        /// </summary>
        private void Del_OverTergetDan_PPLength(int pi_delIndrOrder, int pi_TergetDan)
        {
            gdt_RemoveIndrPipe = gdt_IndrPipe.Clone();
            gdt_RemoveIndrPipe.Clear();

            DataRow[] dr = gdt_IndrPipe.Select(
                                string.Format("CnectOrder = {0} And ( Dan >= {1} or Dan = -1)"
                                            , pi_delIndrOrder, pi_TergetDan)
                                            );
            for (int i = 0; i < dr.Length; i++)
            {
                Remove_IndoorPPLength(dr[i]);
            }
        }
        /// <summary>
        /// Works like Del_OverTergetDan_PPLength on pi_IndrOrder, with a fresh gdt_RemoveIndrPipe.
        /// </summary>
        private void Del_TergetPosDan_PP(int pi_IndrOrder, int pi_TergetDan)
        {
            gdt_RemoveIndrPipe = gdt_IndrPipe.Clone();
            gdt_RemoveIndrPipe.Clear();

            DataRow[] dr = gdt_IndrPipe.Select(
                                string.Format("CnectOrder = {0} And Dan >= {1}"
                                            , pi_IndrOrder, pi_TergetDan)
                                            );
            // Dan -1 rows are pulled in only when fewer than two rows lie at or above the target.
            if(dr.Length < 2)
            {
                dr = gdt_IndrPipe.Select(
                                string.Format("CnectOrder = {0} And ( Dan >= {1} or Dan = -1)"
                                            , pi_IndrOrder, pi_TergetDan)
                                            );
            }

            for (int i = 0; i < dr.Length; i++)
            {
                Remove_IndoorPPLength(dr[i]);
            }
        }

        /// <summary>
        /// Copies the row into gdt_RemoveIndrPipe, which both callers create first, then removes it
        /// from the pipe table.
        /// </summary>
        private void Remove_IndoorPPLength(DataRow pdtr_Indoor)
        {
            DataRow drw = gdt_RemoveIndrPipe.NewRow();
            drw.ItemArray = pdtr_Indoor.ItemArray;
            gdt_RemoveIndrPipe.Rows.Add(drw);

            gdt_IndrPipe.Rows.Remove(pdtr_Indoor);
        }

        /// <summary>
        /// Zeroes the length of the order's row at exactly pi_TergetDan, if that row exists.
        /// </summary>
        private void Reset_TergetOrderTergetDan_PPLength(int pi_IndrOrder, int pi_TergetDan)
        {
            DataRow[] dr = gdt_IndrPipe.Select(
                                  string.Format("CnectOrder = {0} And Dan = {1}"
                                              , pi_IndrOrder, pi_TergetDan)
                                              );
            if (dr.Length != 0)
            {
                dr[0]["Plength"] = 0;
                dr[0]["Plength_ft"] = 0;
            }
        }

        /// <summary>
        /// Zeroes the length one Dan above pi_TergetDan. The indoor's top is its Connect row count
        /// minus one, and one less again when CHFlag is 1. Example: target 1 and three Connect rows
        /// give top 2; with CHFlag 1 the top is 1, so Dan 2 is too high and the Dan -1 row is
        /// zeroed instead.
        /// </summary>
        private void Reset_TergetOrderNextDan_PPLength(int pi_IndrOrder, int pi_TergetDan)
        {
            if (gdt_IndrPipe == null)
                return;

            int i_NznLDan = pi_TergetDan + 1;
            int i_CrnDan = Get_IndoorCurrentDan(pi_IndrOrder);
            DataRow drw_Indr = Get_IndoorInfo(pi_IndrOrder);
            if (drw_Indr != null)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw_Indr["CHFlag"].ToString()) == 1)
                {
                    i_CrnDan--;
                }
            }

            // Dan -1 is the fallback row when the next Dan lies above the indoor's top.
            if (i_NznLDan > i_CrnDan)
            {
                i_NznLDan = -1;
            }

            DataRow[] dr = gdt_IndrPipe.Select(
                                string.Format("CnectOrder = {0} And Dan = {1}"
                                            , pi_IndrOrder, i_NznLDan)
                                            );
            if (dr.Length != 0)
            {
                dr[0]["Plength"] = 0;
                dr[0]["Plength_ft"] = 0;
            }
        }

        /// <summary>
        /// Moves rows at pi_TergetDan and above, or at Dan -1, from the orders after pi_IndrOrder
        /// up to pi_LstOrder down by one order. Example: (1, 3, 2) moves such rows of orders 2 and
        /// 3 to 1 and 2.
        /// </summary>
        private void DecrementOeder_TergetGr_OverDanPP(int pi_IndrOrder, int pi_LstOrder, int pi_TergetDan)
        {
            string s_flt = string.Format("(CnectOrder > {0} And CnectOrder <= {1}) And (Dan >= {2} or Dan = -1)"
                                        , pi_IndrOrder, pi_LstOrder, pi_TergetDan);
            // With equal bounds the range would select nothing, so that single order's rows are
            // filtered directly and moved down; (2, 2, 1) moves order 2's rows at Dan 1 and up to
            // order 1.
            if (pi_IndrOrder == pi_LstOrder)
            {
                s_flt = string.Format("CnectOrder = {0} And (Dan >= {1} or Dan = -1)"
                                        , pi_IndrOrder, pi_TergetDan);
            }

            DataRow[] dr = gdt_IndrPipe.Select(s_flt);

            for (int i = 0; i < dr.Length; i++)
            {
                int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["CnectOrder"].ToString());
                if (i_CnO > 0)
                {
                    dr[i]["CnectOrder"] = i_CnO - 1;
                }
            }
        }

        /// <summary>
        /// Removes every pipe row still numbered pi_LstOrder.
        /// </summary>
        private void Del_TergetGrLastIndr_PPLength(int pi_LstOrder)
        {
            DataRow[] dr = gdt_IndrPipe.Select(
                                string.Format("CnectOrder = {0}"
                                            , pi_LstOrder)
                                            );
            for (int i = 0; i < dr.Length; i++)
            {
                gdt_IndrPipe.Rows.Remove(dr[i]);
            }
        }

        /// <summary>
        /// Lowers CnectOrder by one for every row after pi_LstOrder.
        /// </summary>
        private void DecrementOeder_TergetGr_LaterPP(int pi_LstOrder)
        {
            DataRow[] dr = gdt_IndrPipe.Select(
                                string.Format("CnectOrder > {0}"
                                            , pi_LstOrder)
                                            );

            for (int i = 0; i < dr.Length; i++)
            {
                int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["CnectOrder"].ToString());
                if (i_CnO > 0)
                {
                    dr[i]["CnectOrder"] = i_CnO - 1;
                }
            }
        }

        /// <summary>
        /// Removes one RbConnect row and closes the gap, only when gi_HrFlag is 1. The row removed
        /// is the one at Get_RbTergetOrder's result, which can be the last indoor of the deleted
        /// indoor's nozzle run rather than the deleted order. Rows before that target keep their
        /// order and settings. The removed row's RB_Mconnect and RBInfo are kept in i_mst and
        /// i_kind to adjust the rows that follow.
        /// </summary>
        private void Delete_RbConnectInf(int pi_delIndrOrder)
        {
            if(gi_HrFlag == 1)
            {
                int i_e_Rbk = 0;
                int i_e_skp = 0;
                int i_mst = 0;
                int i_kind = 0;

                int i_TrgOrdr = Get_RbTergetOrder(pi_delIndrOrder);
                // A negative result means the deleted order's own row is removed.
                if (i_TrgOrdr < 0)
                {
                    i_TrgOrdr = pi_delIndrOrder;
                }

                DataRow[] dr_RBcnct = gdt_RbConnect.Select(
                                            string.Format("CnectOrder = {0}", i_TrgOrdr)
                                            );
                
                // Without a row, i_mst and i_kind stay 0, and later rows are adjusted as in the
                // RBInfo 0 case.
                if (dr_RBcnct.Length != 0)
                {
                    i_mst = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RBcnct[0]["RB_Mconnect"].ToString());
                    i_kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RBcnct[0]["RBInfo"].ToString());

                    gdt_RbConnect.Rows.Remove(dr_RBcnct[0]);
                }


                bool b_Pono = false;
                for (int i = 0; i < gdt_RbConnect.Rows.Count; i++)
                {
                    int i_CnO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[i]["CnectOrder"].ToString());

                    // Every row at or after the removed order moves down by one.
                    if (i_CnO >= i_TrgOrdr)
                    {
                        gdt_RbConnect.Rows[i]["CnectOrder"] = i_CnO - 1;

                        // The first such row in table order inherits the removed master and RBInfo
                        // when its own RBInfo is negative and the removed RBInfo was positive.
                        if (!b_Pono)
                        {
                            int i_Nzl = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[i]["RBInfo"].ToString());
                            if (i_Nzl < 0)
                            {
                                if (i_kind > 0)
                                {
                                    gdt_RbConnect.Rows[i]["RB_Mconnect"] = i_mst;
                                    gdt_RbConnect.Rows[i]["RBInfo"] = i_kind;
                                }
                            }

                            b_Pono = true;
                        }

                        int i_cnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[i]["RB_Mconnect"].ToString());

                        // When the removed RBInfo was 0 or 1, every shifted master reference
                        // except the removed master drops by one. Otherwise a positive reference
                        // drops only after an RBInfo 2 row has been visited, and only when it
                        // differs from that row's master.
                        if (i_kind == 0 || i_kind == 1)
                        {
                            if (i_cnt != i_mst)
                            {
                                gdt_RbConnect.Rows[i]["RB_Mconnect"] = i_cnt - 1;
                            }
                        }
                        else
                        {
                            if (i_cnt > 0)
                            {
                                int i_cnctNr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[i]["CnectOrder"].ToString());

                                if (i_e_Rbk > 0 && i_cnt != i_e_Rbk)
                                {
                                    gdt_RbConnect.Rows[i]["RB_Mconnect"] = i_cnt - 1;
                                }
                                else if (i_e_skp > 0 && i_cnt != i_e_Rbk)
                                {
                                    gdt_RbConnect.Rows[i]["RB_Mconnect"] = i_cnt - 1;
                                }
                            }
                        }


                    }

                    // Tracks the master of the latest RBInfo 2 row visited in table order, for use
                    // on the rows after it.
                    int i_kd = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[i]["RBInfo"].ToString());
                    int i_ct = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[i]["RB_Mconnect"].ToString());
                    if (i_kd == 2)
                    {
                        i_e_skp = i_kd;
                        i_e_Rbk = i_ct;
                    }
                } //End For
            } //End if RB4

        } //End Func

        /// <summary>
        /// Finds which RbConnect order to remove for a deleted indoor, or -1. It is -1 without
        /// gi_HrFlag 1 or without an SPInfo 10 row. When the deleted indoor's SPInfo 10 Dan and
        /// DanInfo match only one row, it is the deleted order. Otherwise it is the highest order
        /// in that group when the NozzleNo is 0, or the highest order in the group with the same
        /// NozzleNo. Example: group 2 to 6 with nozzle 1 on 2, 3 and 4; deleting 3 gives 4.
        /// </summary>
        private int Get_RbTergetOrder(int pi_delIndrOrder)
        {
            int i_TrgOrdr = -1;

            if (gi_HrFlag == 1)
            {
                int i_LftDn = -1;
                int i_initD = -1;

                DataRow[] dr = gdt_Connect.Select(
                                        string.Format("CnectOrder = {0}", pi_delIndrOrder)
                                        );

                for (int i = 0; i < dr.Length; i++)
                {
                    int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString());
                    if (i_SPInfo == 10)
                    {
                        i_LftDn = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                        i_initD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["DanInfo"].ToString());
                        break;
                    }
                }

                if (i_LftDn >= 0)
                {
                    dr = gdt_Connect.Select(
                                    string.Format("Dan = {0} And DanInfo = {1} And SPInfo = 10"
                                                , i_LftDn, i_initD)
                                                );
                    // A Dan and DanInfo pair found on only one SPInfo 10 row means the deleted
                    // indoor is alone in its group.
                    if (dr.Length == 1)
                    {
                        i_TrgOrdr = pi_delIndrOrder;
                    }
                    else
                    {
                        DataRow[] drRB = gdt_RbConnect.Select(
                                                string.Format("CnectOrder = {0}", pi_delIndrOrder)
                                                );
                        int i_skpNZL = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drRB[0]["NozzleNo"].ToString());
                        if (i_skpNZL == 0)
                        {
                            //左右どちらでもない場合は最終室内を判定
                            int i_skp_ordr = -1;
                            for (int i = 0; i < dr.Length; i++)
                            {
                                int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["CnectOrder"].ToString());
                                if (i_CnctOrdr > i_skp_ordr)
                                {
                                    i_skp_ordr = i_CnctOrdr;
                                }
                            }

                            i_TrgOrdr = i_skp_ordr;

                        }
                        else
                        {

                            #region 左右のNozzleに係る室内位置を把握
                            int i_NzlOrdrF = 10000;
                            int i_NzlOrdrL = -1;

                            for (int i = 0; i < dr.Length; i++)
                            {
                                int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["CnectOrder"].ToString());

                                if (i_CnctOrdr < i_NzlOrdrF)
                                {
                                    i_NzlOrdrF = i_CnctOrdr;
                                }

                                if (i_CnctOrdr > i_NzlOrdrL)
                                {
                                    i_NzlOrdrL = i_CnctOrdr;
                                }
                            }
                            #endregion 左右のNozzleに係る室内位置を把握

                            int i_NzlMax = -1;

                            drRB = gdt_RbConnect.Select(
                                            string.Format("CnectOrder >= {0} And CnectOrder <= {1} And NozzleNo = {2}"
                                                        , i_NzlOrdrF, i_NzlOrdrL, i_skpNZL)
                                                        );
                            for (int i = 0; i < drRB.Length; i++)
                            {
                                int i_skpOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drRB[i]["CnectOrder"].ToString());

                                if (i_skpOrdr > i_NzlMax)
                                {
                                    i_NzlMax = i_skpOrdr;
                                }
                            }

                            i_TrgOrdr = i_NzlMax;
                            
                        } //End If

                    } //End If
                }  //End If
            }

            return i_TrgOrdr;
        } //End Func

        /// <summary>
        /// For each RBInfo 2 row that is not its own master, takes the group headed by that row's
        /// own order at its SPInfo 10 Dan. If no row in that span has NozzleNo 4, rows with
        /// NozzleNo 3 are changed to 4.
        /// </summary>
        private void Rb4FinalPort()
        {
            if (gi_HrFlag == 1)
            {
                //片側にのみ室内が接続している場合
                DataRow[] dr = gdt_RbConnect.Select(
                        "RBInfo = 2 And ( RB_Mconnect = 0 Or RB_Mconnect <> CnectOrder)");
                for (int i = 0; i < dr.Length; i ++)
                {
                    int i_Ordr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["CnectOrder"].ToString());

                    DataRow[] drc = gdt_Connect.Select(
                                                string.Format("CnectOrder = {0} And SPInfo = 10", i_Ordr)
                                                );
                    if (drc.Length != 0)
                    {
                        int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drc[0]["Dan"].ToString());
                        int[] i_Nos, i_Rbs;
                        int i_CHFlag = 0;

                        int[] i_fltOrdr = Get_SameDanGrIndoor(i_Dan, i_Ordr, out i_Nos, out i_Rbs, out i_CHFlag);

                        DataRow[] drr = gdt_RbConnect.Select(
                                string.Format("CnectOrder >= {0} And CnectOrder <= {1} And NozzleNo = 4"
                                            , i_fltOrdr[0], i_fltOrdr[1])
                                            );
                        // Nozzle 3 rows are renumbered only when nothing in the span uses nozzle
                        // 4.
                        if(drr.Length == 0)
                        {
                            drr = gdt_RbConnect.Select(
                                string.Format("CnectOrder >= {0} And CnectOrder <= {1} And NozzleNo = 3"
                                            , i_fltOrdr[0], i_fltOrdr[1])
                                            );
                            for (int j = 0; j < drr.Length; j++)
                            {
                                drr[j]["NozzleNo"] = 4;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when gi_HrFlag is 1. CM.Reset_AllCoolingIndoor is called when
        /// CM.Check_CoolingOnly_Percent returns nonzero. It is called again when
        /// CM.Count_each_RbNos reports i_OnRbL 0 with at most one row. If that result still holds
        /// after the second reset, Reset_Rb4_RbSingle runs.
        /// </summary>
        private void Check_CoolingOnlyPcnt()
        {
            if (gi_HrFlag == 1) 
            {
                if (CM.Check_CoolingOnly_Percent(gdt_Indoor) != 0)
                {
                    CM.Reset_AllCoolingIndoor(ref gdt_Indoor, ref gdt_RbConnect);
                }

                int i_HrRb = 0;
                int i_OnRbL = 0;
                int i_OnRbR = 0;

                int i_Rows = CM.Count_each_RbNos(gdt_Indoor, gdt_RbConnect, out i_HrRb, out i_OnRbL, out i_OnRbR);
                if (i_OnRbL == 0 && i_Rows <= 1)
                {
                    CM.Reset_AllCoolingIndoor(ref gdt_Indoor, ref gdt_RbConnect);

                    i_Rows = CM.Count_each_RbNos(gdt_Indoor, gdt_RbConnect, out i_HrRb, out i_OnRbL, out i_OnRbR);
                    if (i_OnRbL == 0 && i_Rows <= 1)
                    {
                        Reset_Rb4_RbSingle();
                    }
                }

            }
        }

        /// <summary>
        /// Walks indoors by CnectOrder and looks for group heads with SPInfo 10. A head with a
        /// nonzero NozzleNo is reset over the span from Get_Rb4Info. A head without one is reset
        /// only when its group spans more than one order. The walk stops after the indoor where a
        /// reset happened.
        /// </summary>
        private void Reset_Rb4_RbSingle()
        {
            bool b_Pzbl = true;
            if (gi_HrFlag == 1)
            {
                //室内をソートして発見した室内に該当するNozzleのRBと左右CNを解除する
                DataView dv = new DataView(gdt_Indoor);
                dv.Sort = "CnectOrder";
                foreach (DataRowView getView in dv)
                {
                    int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, getView["CnectOrder"].ToString());

                    DataView dv_Cn = new DataView(gdt_Connect);
                    dv_Cn.RowFilter = string.Format("CnectOrder = {0}", i_CnctOrdr);
                    dv_Cn.Sort = "Dan";
                    for (int iRws = 0; iRws < dv_Cn.Count; iRws++)
                    {
                        int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["Dan"].ToString());
                        int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["DanInfo"].ToString());
                        int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["HdrInfo"].ToString());
                        int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["SPInfo"].ToString());

                        // Only a group's head row counts here: its DanInfo is its own order and
                        // its SPInfo is 10.
                        if (i_DanInfo == i_CnctOrdr && i_SPInfo == 10)
                        {
                            DataRow[] dr = gdt_RbConnect.Select(
                                                string.Format("CnectOrder = {0}", i_CnctOrdr)
                                                );
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["NozzleNo"].ToString()) != 0)
                            {
                                int[] i_skpNos, i_skpRbNos;
                                int[] i_NzlVal = Get_Rb4Info(i_Dan, i_DanInfo, out i_skpNos, out i_skpRbNos);

                                Rese_Rb4NozzleInfo(i_NzlVal, i_Dan);
                                b_Pzbl = false;
                            }
                            else
                            {
                                int[] i_NzlFrTo = Get_SameDanGrIndoor_FroTo(i_Dan, i_CnctOrdr);
                                if (i_NzlFrTo[1] != i_NzlFrTo[0])
                                {
                                    Rese_Rb4NozzleInfo(i_NzlFrTo, i_Dan);
                                    b_Pzbl = false;
                                    break;
                                }

                            }
                        }
                    }

                    if (!b_Pzbl)
                        break;
                }
            }

            return;
        }

        /// <summary>
        /// Checks every four-nozzle group headed by an SPInfo 10 row and resets the first one that
        /// fails, returning false. A group with nozzles fails with fewer than three indoors whose
        /// FutureFlag is not 1, with nozzle 4 empty unless the head is its own master, with fewer
        /// than three used nozzles, or on Check_Rb4Multi_Capa. A group without nozzles spanning
        /// several orders fails when all its indoors have FutureFlag 1, when
        /// Is_AllIndoor_ConnectRbSingle holds, or on Check_RbSingleCapa_Nos.
        /// </summary>
        private bool Check_Rb4Multi(int pi_Rb4Fst)
        {
            bool b_OK = true;
            if (gi_HrFlag == 1)
            {

                int[] i_skpOrdrs;
                int[] i_MnOrdrs = new int[2];

                //室内をソートして発見したリバース室内に該当するNozzleひとつずつチェック
                int i_totNzl = 0;
                int i_OtDan = 0;
                DataView dv = new DataView(gdt_Indoor);
                dv.Sort = "CnectOrder";
                foreach (DataRowView getView in dv)
                {
                    int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, getView["CnectOrder"].ToString());

                    DataView dv_Cn = new DataView(gdt_Connect);
                    dv_Cn.RowFilter = string.Format("CnectOrder = {0}", i_CnctOrdr);
                    dv_Cn.Sort = "Dan";
                    for (int iRws = 0; iRws < dv_Cn.Count; iRws++)
                    {
                        int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["Dan"].ToString());
                        int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["DanInfo"].ToString());
                        int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["HdrInfo"].ToString());
                        int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["SPInfo"].ToString());

                        if (i_DanInfo == i_CnctOrdr && i_SPInfo == 10)
                        {
                            DataRow[] dr = gdt_RbConnect.Select(
                                                string.Format("CnectOrder = {0}", i_CnctOrdr)
                                                );
                            // A nonzero NozzleNo on the head's RbConnect row marks a four-nozzle
                            // group.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["NozzleNo"].ToString()) != 0)
                            {
                                    int[] i_NzlVal, i_Rbs;
                                    int[] i_skpNzl = Get_Rb4Info(i_Dan, i_DanInfo, out i_NzlVal, out i_Rbs);

                                    if (i_NzlVal[0] < 3)
                                    {
                                        Rese_Rb4NozzleInfo(i_skpNzl, i_Dan);
                                        b_OK = false;
                                    }
                                    else if(i_Rbs[3] == 0)
                                    {
                                        // With nozzle 4 empty, the group passes this step only
                                        // when the head's RB_Mconnect is nonzero and equal to its
                                        // own order.
                                        int i_rcm = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RB_Mconnect"].ToString());

                                        if (i_rcm != 0 && i_rcm == i_CnctOrdr)
                                        {

                                        }
                                        else
                                        {
                                            Rese_Rb4NozzleInfo(i_skpNzl, i_Dan);
                                            b_OK = false;

                                            break;
                                        }
                                    }else
                                    {
                                        //室内が接続されたNozzleの数を数える
                                        int[] i_Rtn = new int[4];
                                        // Example: per-nozzle counts {2, 1, 0, 1} give three used
                                        // nozzles and pass, while {3, 0, 0, 1} give two and fail.
                                        for (int i = 0; i < i_Rbs.Length; i++) i_Rtn[i] = 0;
                                        for (int i = 0; i < i_Rbs.Length; i++)
                                        {
                                            if (i_Rbs[i] > 0)
                                            {
                                                i_Rtn[i]++;
                                            }
                                        }

                                        int i_TrgVal = 0;
                                        for (int i = 0; i < i_Rtn.Length; i++)
                                        {
                                            if (i_Rtn[i] > 0)
                                            {
                                                i_TrgVal++;
                                            }
                                        }

                                        if (i_TrgVal < 3)
                                        {
                                            Rese_Rb4NozzleInfo(i_skpNzl, i_Dan);
                                            b_OK = false;

                                            break;
                                        }
                                    }

                                    //確定したNzlNosの容量を積算して最大容量未満であることを確認
                                    if (!Check_Rb4Multi_Capa(i_CnctOrdr, i_Dan))
                                    {
                                        Rese_Rb4NozzleInfo(i_skpNzl, i_Dan);
                                        b_OK = false;

                                        break;
                                    }

                                    // Each empty nozzle of a passing group adds to i_totNzl, and
                                    // that group's span and Dan are kept.
                                    for (int i = 0; i < i_Rbs.Length; i++)
                                    {
                                        if (i_Rbs[i] == 0)
                                        {
                                            i_totNzl++;
                                            i_MnOrdrs[0] = i_skpNzl[0];
                                            i_MnOrdrs[1] = i_skpNzl[1];
                                            i_OtDan = i_Dan;
                                        }
                                    }
                            }
                            else
                            {
                                int[] i_NzlFrTo = Get_SameDanGrIndoor_FroTo(i_Dan, i_CnctOrdr);
                                if (i_NzlFrTo[1] - i_NzlFrTo[0] > 0)
                                {
                                    //一段あたりの室内が2以上でリバースなし室内を発見
                                    if (Is_AllIndoor_FutureUnit(i_NzlFrTo))
                                    {
                                        Rese_Rb4NozzleInfo(i_NzlFrTo, i_Dan);
                                        b_OK = false;

                                        break;
                                    }

                                    if (Is_AllIndoor_ConnectRbSingle())
                                    {
                                        Rese_Rb4NozzleInfo(i_NzlFrTo, i_Dan);
                                        b_OK = false;

                                        break;
                                    }

                                    //容量が左右ポート容量を満たしていることを確認
                                    if (!Check_RbSingleCapa_Nos(g_Outdr_Index, i_NzlFrTo))
                                    {
                                        Rese_Rb4NozzleInfo(i_NzlFrTo, i_Dan);
                                        b_OK = false;

                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (!b_OK)
                        break;

                }

                // After every group has passed, more than two empty nozzles in total and a group
                // start recorded before the delete cause the group found at that order number in
                // the current tables to be reset.
                if (b_OK && i_totNzl > 2 && pi_Rb4Fst > 0)
                {
                    i_skpOrdrs = Include_Rb4Multi(pi_Rb4Fst, out i_OtDan);
                    if (i_skpOrdrs[0] > 0)
                    {
                        Rese_Rb4NozzleInfo(i_skpOrdrs, i_OtDan);
                        b_OK = false;
                    }
                }
            }

            return b_OK;
        }
        /// <summary>
        /// Checks linked pairs of four-nozzle groups. For a head with a nonzero NozzleNo and
        /// master, if exactly two RbConnect rows share that master, the values CM.Sum_TotalModelCD
        /// returns for both groups are added and compared with d_Mcapa[0]. Over the limit, the link
        /// is released and the method returns false. Masters shared by any other number of rows are
        /// not checked.
        /// </summary>
        private bool Check_Rb4Multi_LinkCapa()
        {
            bool b_Ret = true;
            bool b_Zngt = true;
            if (gi_HrFlag == 1)
            {
                //室内をソートして発見したリバース室内に該当するNozzleひとつずつチェック
                DataView dv = new DataView(gdt_Indoor);
                dv.Sort = "CnectOrder";
                foreach (DataRowView getView in dv)
                {
                    int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, getView["CnectOrder"].ToString());

                    DataView dv_Cn = new DataView(gdt_Connect);
                    dv_Cn.RowFilter = string.Format("CnectOrder = {0}", i_CnctOrdr);
                    dv_Cn.Sort = "Dan";
                    for (int iRws = 0; iRws < dv_Cn.Count; iRws++)
                    {
                        int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["Dan"].ToString());
                        int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["DanInfo"].ToString());
                        int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["HdrInfo"].ToString());
                        int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["SPInfo"].ToString());

                        if (i_DanInfo == i_CnctOrdr && i_SPInfo == 10)
                        {
                            DataRow[] dr = gdt_RbConnect.Select(
                                                string.Format("CnectOrder = {0}", i_CnctOrdr)
                                                );
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["NozzleNo"].ToString()) != 0)
                            {
                                int i_Mconnect = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RB_Mconnect"].ToString());
                                if (i_Mconnect > 0)
                                {
                                    dr = gdt_RbConnect.Select(
                                                string.Format("RB_Mconnect = {0}", i_Mconnect)
                                                );
                                    // Only a master shared by exactly two rows goes on to the
                                    // capacity comparison.
                                    if (dr.Length == 2)
                                    {
                                        double d_Lcapa = 0;
                                        for (int i = 0; i < dr.Length; i++)
                                        {
                                            int i_Read = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["CnectOrder"].ToString());

                                            // Both groups are looked up at the head's Dan i_Dan,
                                            // each with its own CnectOrder as DanInfo.
                                            int[] i_NzlFrTo = Get_SameDanGrIndoor_FroTo(i_Dan, i_Read);

                                            DataView dv_Cnctd = new DataView(gdt_Indoor);
                                            dv_Cnctd.RowFilter = string.Format("CnectOrder >= {0} And CnectOrder <= {1}",
                                                                        i_NzlFrTo[0], i_NzlFrTo[1]);
                                            d_Lcapa += CM.Sum_TotalModelCD(dv_Cnctd.ToTable());
                                        }

                                        double[] d_Mcapa;
                                        int i_Hen = Get_Rb4NozzleCapa_Limit(g_Outdr_Index, 4, out d_Mcapa);
                                        // Example: groups giving 14.0 and 12.5 add up to 26.5, and
                                        // the link is released when d_Mcapa[0] is below that.
                                        if (d_Lcapa > d_Mcapa[0])
                                        {
                                            Releace_Rb4Linkage(i_Mconnect);

                                            b_Ret = false;
                                            b_Zngt = false;

                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (!b_Zngt)
                            break;
                    }

                    if (!b_Ret)
                        break;

                }

            }

            return b_Ret;
        }

        /// <summary>
        /// True only when the range has rows and every one has FutureFlag 1; an empty range gives
        /// false.
        /// </summary>
        private bool Is_AllIndoor_FutureUnit(int[] pi_Orders)
        {
            bool b_Ret = false;

            DataRow[] dr = gdt_Indoor.Select(string.Format("CnectOrder >= {0} And CnectOrder <= {1}"
                                                    , pi_Orders[0], pi_Orders[1]));
            foreach (DataRow drw in dr)
            {
                b_Ret = true;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw["FutureFlag"].ToString()) != 1)
                {
                    b_Ret = false;
                    break;
                }
            }

            return b_Ret;
        }

        private bool Is_AllIndoor_ConnectHeader(int pi_Dan)
        {
            bool b_Ret = false;

            int i_Cnc = gdt_Indoor.Rows.Count;
            DataRow[] dr = gdt_Connect.Select(string.Format("Dan = {0} And CnectOrder = 1 And ( HdrInfo = 1 or HdrInfo = 2)"
                                                    , pi_Dan));
            if (dr.Length == 1)
            {
                int i_Hdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["HdrInfo"].ToString());

                dr = gdt_Connect.Select(string.Format("Dan = {0} And  HdrInfo = {1} "
                                                    , pi_Dan, i_Hdr));
                if (dr.Length == i_Cnc)
                {
                    b_Ret = true;
                }
            }

            return b_Ret;
        }

        /// <summary>
        /// True when four conditions hold. The number of SPInfo 10 rows must equal the indoor
        /// count, and the group of the first such row Select returns must span order 1 to the
        /// indoor count. RbConnect must then have exactly one RBInfo 0 row and one RBInfo -1 row
        /// for each other indoor. Example with 4 indoors: one 0 and three -1.
        /// </summary>
        private bool Is_AllIndoor_ConnectRbSingle()
        {
            bool b_Ret = false;

            int i_Cnc = gdt_Indoor.Rows.Count;
            DataRow[] dr = gdt_Connect.Select(
                                        "SPInfo = 10"
                                        );
            if(dr.Length == i_Cnc)
            {
                int i_First = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["CnectOrder"].ToString());
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["Dan"].ToString());

                int[] i_LstFst = { -1, -1 };
                i_LstFst = Get_SameDanGrIndoor_FroTo(i_Dan, i_First);
                if(i_LstFst[0] == 1 && i_LstFst[1] == i_Cnc)
                {
                    dr = gdt_RbConnect.Select(
                                            "RBInfo = 0"
                                            );
                    if(dr.Length == 1)
                    {
                        dr = gdt_RbConnect.Select(
                                            "RBInfo = -1"
                                            );
                        if(dr.Length == i_Cnc - 1)
                        {
                            b_Ret = true;
                        }

                    }
                }
            }

            return b_Ret;
                
            
        } 

        /// <summary>
        /// For nozzles 1 to 4, adds up the first unbroken run from Get_Rb4Nozzle_TotalCapa. Fails
        /// when the total exceeds d_Mcapa[0].
        /// </summary>
        private bool Check_Rb4Multi_Capa(int pi_CnectOrder, int pi_Dan)
        {
            bool b_Ret = true;

            #region 個数と容量の取得
            double[] d_Mcapa;
            int i_MaxNz = Get_Rb4NozzleCapa_Limit(g_Outdr_Index, 4, out d_Mcapa);
            #endregion 個数と容量の取得

            double d_NozzleCapa = 0;

            for (int i = 1; i <= 4; i++)
            {
                double d_NzlCapa = 0;

                int n_TotNozzle = Get_Rb4Nozzle_TotalCapa(pi_CnectOrder, i, out d_NzlCapa); //挿入側Nozzleの室内数と総容量

                // A single nozzle over d_Mcapa[1] fails at once, before the total is compared.
                if (d_NzlCapa > d_Mcapa[1])
                {
                    return false;
                }

                d_NozzleCapa += d_NzlCapa;
            }

            if (d_NozzleCapa > d_Mcapa[0])
            {
                b_Ret = false;
            }

            return b_Ret;
        }

        /// <summary>
        /// Checks each header group, whose head row has HdrInfo above 0, and sets HdrInfo on the
        /// whole group at that Dan. A failing group gets 0, a passing one gets 1, or 2 when it has
        /// more than six indoors. It fails with fewer than three indoors whose FutureFlag is not 1,
        /// a FutureFlag 1 indoor last, more than eight indoors, or a failed Check_Header_Capa.
        /// Under gi_HrFlag 1 it also fails on the CHFlag counts. The scan stops at the indoor where
        /// the first failure occurs.
        /// </summary>
        private bool Check_Header()
        {
            bool b_Ret = true;

            DataView dv = new DataView(gdt_Indoor);
            dv.Sort = "CnectOrder";
            foreach (DataRowView getView in dv)
            {
                int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, getView["CnectOrder"].ToString());

                DataView dv_Cn = new DataView(gdt_Connect);
                dv_Cn.RowFilter = string.Format("CnectOrder = {0}", i_CnctOrdr);
                dv_Cn.Sort = "Dan";
                for (int iRws = 0; iRws < dv_Cn.Count; iRws++)
                {
                    int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["Dan"].ToString());
                    int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["DanInfo"].ToString());
                    int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["HdrInfo"].ToString());
                    int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["SPInfo"].ToString());

                    if (i_DanInfo == i_CnctOrdr && i_HdrInfo > 0)
                    {
                        int[] i_Nos, i_Rbs;
                        int i_CHFlag;

                        int[] i_Orders = Get_SameDanGrIndoor(i_Dan, i_DanInfo, out i_Nos, out i_Rbs, out i_CHFlag);
                        // Fewer than three indoors whose FutureFlag is not 1 clears the header.
                        if (i_Nos[0] < 3)
                        {
                            ResetModify_HeaderInfo(i_Orders, i_Dan, i_DanInfo, 0);
                            b_Ret = false;
                        }
                        else
                        {
                            if (i_CHFlag < 0)
                            {
                                ResetModify_HeaderInfo(i_Orders, i_Dan, i_DanInfo, 0);
                                b_Ret = false;

                                break;
                            }

                            // Example: 6 indoors without FutureFlag 1 and 3 with it make 9, which
                            // clears the header.
                            if (i_Nos[0] + i_Nos[1] > 8)
                            {
                                //段内の室内数が8を超過
                                ResetModify_HeaderInfo(i_Orders, i_Dan, i_DanInfo, 0);
                                b_Ret = false;

                                break;
                            }

                            if (!Check_Header_Capa(i_Orders))
                            {
                                ResetModify_HeaderInfo(i_Orders, i_Dan, i_DanInfo, 0);
                                b_Ret = false;

                                break;
                            }


                            if (gi_HrFlag == 1)
                            {
                                // i_Rbs[0] counts indoors whose CHFlag is not 1 and i_Rbs[1] those
                                // with CHFlag 1. With any of the first kind, at least three are
                                // needed and the last indoor's CHFlag must not be 1; otherwise at
                                // least three of the second kind are needed.
                                if (i_Rbs[0] != 0)
                                {
                                        if (i_Rbs[0] < 3)
                                        {
                                            ResetModify_HeaderInfo(i_Orders, i_Dan, i_DanInfo, 0);
                                            b_Ret = false;

                                            break;
                                        }

                                        if (i_CHFlag == 1)
                                        {
                                            ResetModify_HeaderInfo(i_Orders, i_Dan, i_DanInfo, 0);
                                            b_Ret = false;

                                            break;
                                        }
                                }
                                else
                                {
                                    if (i_Rbs[1] < 3)
                                    {
                                        ResetModify_HeaderInfo(i_Orders, i_Dan, i_DanInfo, 0);
                                        b_Ret = false;

                                        break;
                                    }
                                }
                            }
                        }

                        if (b_Ret)
                        {
                            int i_NewFlag = 1;
                            // Example: 7 indoors give HdrInfo 2 and 6 give 1.
                            if (i_Nos[0] + i_Nos[1] > 6)
                            {
                                i_NewFlag = 2;
                            }

                            ResetModify_HeaderInfo(i_Orders, i_Dan, i_DanInfo, i_NewFlag);
                        }
                    }
                }

                if (!b_Ret)
                    break;

            }

            return b_Ret;
        }

        /// <summary>
        /// Passes 1, or 2 for more than six orders, together with the value from
        /// CM.Sum_TotalModelCD for the range to CM.get_HeaderModel. The check fails when that call
        /// returns "@@@".
        /// </summary>
        private bool Check_Header_Capa(int[] pi_Order)
        {
            bool b_OK = true;

            DataView dv = new DataView(gdt_Indoor);
            dv.RowFilter = string.Format("CnectOrder >= {0} And CnectOrder <= {1}"
                                        , pi_Order[0], pi_Order[1]);
            dv.Sort = "CnectOrder";

            double d_tlCpa = CM.Sum_TotalModelCD(dv.ToTable());

            int i_chSkp = 1;
            // Example: orders 2 to 8 are seven, so 2 is passed.
            if (pi_Order[1] - pi_Order[0] + 1 > 6)
            {
                i_chSkp = 2;
            }

            if (CM.get_HeaderModel(i_chSkp, d_tlCpa) == "@@@")
            {
                b_OK = false;
            }

            return b_OK;
        }

        /// <summary>
        /// Fails when the range holds more orders than the count limit for one nozzle, or when the
        /// value CM.Sum_TotalModelCD returns exceeds the first capacity limit. Example: orders 3 to
        /// 7 are five, so a limit of 4 fails.
        /// </summary>
        private bool Check_RbSingleCapa_Nos(int pi_Outdr_Index, int[] pi_Order)
        {
            bool b_Ret = true;

            DataView dv = new DataView(gdt_Indoor);
            dv.RowFilter = string.Format("CnectOrder >= {0} And CnectOrder <= {1}"
                                        , pi_Order[0], pi_Order[1]);
            dv.Sort = "CnectOrder";

            double d_Capa = CM.Sum_TotalModelCD(dv.ToTable());

            double[] i_CpaLmt;
            int i_Hen = Get_Rb4NozzleCapa_Limit(pi_Outdr_Index, 1, out i_CpaLmt);

            if (pi_Order[1] - pi_Order[0] + 1 > i_Hen)
            {
                b_Ret = false;
            }
            else if (d_Capa > i_CpaLmt[0])
            {
                b_Ret = false;
            }

            return b_Ret;

        }

        /// <summary>
        /// Sets HdrInfo on every row in the range at that Dan and DanInfo. Edits made through the
        /// DataView reach the rows, and since HdrInfo is not in the filter, no row leaves the view
        /// during the loop.
        /// </summary>
        private void ResetModify_HeaderInfo(int[] pi_CnectOrders, int pi_Dan, int pi_DanInfo, int pi_HdrInfo)
        {
            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format(
                                    "CnectOrder >= {0} And CnectOrder <= {1} And Dan = {2} And DanInfo = {3}",
                                    pi_CnectOrders[0], pi_CnectOrders[1], pi_Dan, pi_DanInfo
                                    );
            for (int i = 0; i < dv.Count; i++)
            {
                dv[i]["HdrInfo"] = pi_HdrInfo;
            }
        }

        /// <summary>
        /// Removes four-nozzle settings from orders pi_CnectOrders[0] to pi_CnectOrders[1]. It
        /// releases the first order's link if it has a master and zeros RBInfo and NozzleNo. It
        /// then rebuilds the Connect rows from the Dan below pi_Dan upward. The first order is
        /// expected to have an RbConnect row.
        /// </summary>
        private void Rese_Rb4NozzleInfo(int[] pi_CnectOrders, int pi_Dan)
        {
            DataRow[] dr = gdt_RbConnect.Select(
                                    string.Format("CnectOrder = {0}", pi_CnectOrders[0])
                                    );
            int i_Master = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RB_Mconnect"].ToString());
            if (i_Master > 0)
            {
                Releace_Rb4Linkage(i_Master);   
            }

            DataView dv = new DataView(gdt_RbConnect);
            dv.RowFilter = string.Format(
                                    "CnectOrder >= {0} And CnectOrder <= {1}",
                                    pi_CnectOrders[0], pi_CnectOrders[1]
                                    );
            for(int i = 0; i < dv.Count; i++)
            {
                dv[i]["RBInfo"] = 0;
                dv[i]["NozzleNo"] = 0;
            }

            //Dan数-1でDan0の存在を考慮する
            int i_NightDan = pi_Dan - 1;
            // At Dan 0 the lower Dan is clamped to 0.
            if (i_NightDan < 0)
                i_NightDan = 0;

            if (Need_ZeroDan_Header())
            {
                Add_ZeroDan();
            }

            dr = gdt_Connect.Select(
                                    string.Format(
                                    "CnectOrder >= {0} And CnectOrder <= {1} And Dan >= {2} ",
                                    pi_CnectOrders[0], pi_CnectOrders[1], i_NightDan
                                    ));
            // Rows are removed from the table while looping over the Select result, which is a
            // separate array, so every selected row is still visited.
            for(int i = 0; i < dr.Length; i++)
            {
                int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString());
                int i_Dann = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());

                // Example: pi_Dan 3 gives lower Dan 2. Dan 2 rows become plain, and Dan 3 rows
                // become each indoor's own SPInfo 10 row. SPInfo 100 rows move to Dan 4, and every
                // other row above Dan 3 is removed.
                if (i_Dann == i_NightDan)
                {
                    dr[i]["HdrInfo"] = 0;
                    dr[i]["SPInfo"] = 1;

                    // The last indoor, whose order equals the indoor count, gets SPInfo 0 instead
                    // of 1.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["CnectOrder"].ToString()) == gdt_Indoor.Rows.Count)
                    {
                        dr[i]["SPInfo"] = 0;
                    }

                }
                else if (i_Dann == i_NightDan + 1)
                {
                    dr[i]["DanInfo"] = dr[i]["CnectOrder"];
                    dr[i]["HdrInfo"] = 0;
                    dr[i]["SPInfo"] = 10;

                }
                else if (i_SPInfo == 100)
                {
                    dr[i]["Dan"] = i_NightDan + 2;
                    dr[i]["DanInfo"] = dr[i]["CnectOrder"];

                    dr[i]["HdrInfo"] = 0;
                }
                else
                {
                    gdt_Connect.Rows.Remove(dr[i]);
                }
            }

            // Any order left with a single Connect row gets a second one at Dan 1 with DanInfo 0
            // and SPInfo 10.
            for (int i = pi_CnectOrders[0]; i <= pi_CnectOrders[1]; i++)
            {
                dr = gdt_Connect.Select(
                                    string.Format(
                                    "CnectOrder = {0}", i
                                    ));
                if (dr.Length == 1)
                {
                    DataRow drw = gdt_Connect.NewRow();
                    drw["Outdr_Index"] = dr[0]["Outdr_Index"];
                    drw["Series"] = dr[0]["Series"];
                    drw["CnectOrder"] = dr[0]["CnectOrder"];
                    drw["Dan"] = 1;
                    drw["DanInfo"] = 0;
                    drw["SPInfo"] = 10;
                    gdt_Connect.Rows.Add(drw);
                }
            }

        } //End Sub

        /// <summary>
        /// Raises every Connect row's Dan by one and adds a Dan 0 row for each indoor, orders 1 to
        /// the indoor count. All new rows have DanInfo 1, so they form one group headed by order 1.
        /// </summary>
        private void Add_ZeroDan()
        {
            string s_OfdrIx = "";
            for (int i = 0; i < gdt_Connect.Rows.Count; i++)
            {
                gdt_Connect.Rows[i]["Dan"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Connect.Rows[i]["Dan"].ToString()) + 1;
                // Outdr_Index is read once, from the first row.
                if(s_OfdrIx == "")
                {
                    s_OfdrIx = gdt_Connect.Rows[i]["Outdr_Index"].ToString();
                }
            }

            for (int i = 0; i < gdt_Indoor.Rows.Count; i++)
            {
                DataRow drw = gdt_Connect.NewRow();
                drw["Outdr_Index"] = s_OfdrIx;
                drw["Series"] = Utils._Series;
                drw["CnectOrder"] = i + 1;
                drw["Dan"] = 0;
                drw["DanInfo"] = 1;
                drw["HdrInfo"] = 0;
                drw["SPInfo"] = 0;
                // Only the row for order 1 gets SPInfo 1.
                if(i == 0)
                {
                    drw["SPInfo"] = 1;
                }

                drw["Sum_INDR_ModelCD_Hor"] = 0;
                drw["Sum_INDR_ModelCD_Ver"] = 0;
                gdt_Connect.Rows.Add(drw);

            }
        } //End Sub

        /// <summary>
        /// Removes Dans that repeat the span of the Dan below them, running the whole scan again
        /// while a removal asks for another pass. Indoors are visited by CnectOrder and their
        /// group-head rows from the highest Dan down. A plain single-indoor group loses its Dan.
        /// Plain, SPInfo 10 and header groups are removed when Check_SameDanGr or
        /// Check_SameDanGr_Rb4Link finds the same span one Dan lower, with pipe rows following
        /// through Delete_OneDan_PP.
        /// </summary>
        public void Check_DanGroupe()
        {
            bool b_Exec = true;
            bool b_Zngt = true;
            while (b_Exec)
            {
                b_Exec = false;
                DataView dv = new DataView(gdt_Indoor);
                dv.Sort = "CnectOrder";
                foreach (DataRowView getView in dv)
                {
                    int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, getView["CnectOrder"].ToString());

                    DataView dv_Cn =new DataView(gdt_Connect);
                    dv_Cn.RowFilter = string.Format("CnectOrder = {0}", i_CnctOrdr);
                    dv_Cn.Sort = "Dan Desc";
                    for (int iRws = 0; iRws < dv_Cn.Count; iRws++)
                    {
                        int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["Dan"].ToString());
                        int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["DanInfo"].ToString());
                        int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["HdrInfo"].ToString());
                        int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Cn[iRws]["SPInfo"].ToString());

                        if (i_DanInfo == i_CnctOrdr)
                        {
                            int[] i_LstFst;
                            // HdrInfo 0 rows are handled by SPInfo (0 or 1 plain, 10 nozzle, other
                            // values skipped); rows with HdrInfo set go to the final branch.
                            if (i_HdrInfo == 0)
                            {
                                if (i_SPInfo == 0 || i_SPInfo == 1)
                                {
                                    // Example: a plain group at Dan 2 covering only order 4 has
                                    // i_LstFst {4, 4}, so order 4 loses Dan 2.
                                    i_LstFst = Get_SameDanGrIndoor_FroTo(i_Dan, i_CnctOrdr);
                                    if ((i_LstFst[1] - i_LstFst[0]) == 0)
                                    {
                                        // With only one Connect row in total, that row is kept and
                                        // only pipe rows are changed.
                                        if(gdt_Connect.Rows.Count > 1)
                                        {
                                            Delete_VacantDan(i_CnctOrdr, i_CnctOrdr, i_Dan, 0);  //デフォルト作成または全段を通り越した時
                                            Delete_OneDan_PP(i_LstFst, i_Dan);
                                            break;
                                        }
                                        else
                                        {
                                            Delete_OneDan_PP(i_LstFst, i_Dan);
                                            Reset_TergetOrderNextDan_PPLength(1, i_Dan + 1);
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        b_Zngt = Check_SameDanGr
                                                (i_Dan, i_CnctOrdr, out i_LstFst, 0);
                                        if (b_Zngt)
                                        {
                                            // The Dan is removed from order i_CnctOrdr to the
                                            // group's last order, and pipe rows at Dan i_Dan - 1
                                            // are removed for the same span.
                                            Delete_VacantDan(i_CnctOrdr, i_LstFst[1], i_Dan, 0);  //一段使用数減
                                            Delete_OneDan_PP(i_LstFst, i_Dan - 1);
                                            b_Exec = true;

                                            break;
                                        }

                                    }

                                }else if(i_SPInfo == 10)
                                {
                                    // The nozzle branch runs only when the next two RbConnect rows
                                    // from this order show a head followed by an RBInfo -1 row.
                                    if (Is_Rb4orRbSingleLink(i_CnctOrdr))
                                    {
                                        int[] i_Slv = new int[2];
                                        // A linked group is compared with the lower Dan span by
                                        // span and removed with flag 3, which also carries DanInfo
                                        // down; no pipe rows are touched on this path.
                                        if(Is_Rb4Linking(i_CnctOrdr, out i_Slv))
                                        {
                                            b_Zngt = Check_SameDanGr_Rb4Link
                                                (i_Dan, i_CnctOrdr, i_Slv[1]);
                                            if (b_Zngt)
                                            {
                                                Delete_VacantDan(i_CnctOrdr, i_Slv[1], i_Dan, 3);  //一段使用数減
                                                b_Exec = true;

                                                break;
                                            }

                                        }
                                        else
                                        {
                                            // An unlinked head uses the general comparison with
                                            // flag 2, so both ends of the span must match.
                                            b_Zngt = Check_SameDanGr
                                                (i_Dan, i_CnctOrdr, out i_Slv, 2);
                                            if (b_Zngt)
                                            {
                                                Delete_VacantDan(i_CnctOrdr, i_Slv[1], i_Dan, 2);  //一段使用数減
                                                Delete_OneDan_PP(i_Slv, i_Dan - 1);
                                                b_Exec = true;

                                                break;
                                            }

                                        }

                                    }
                                }

                            }
                            else
                            {
                                int[] i_FrRw;
                                b_Zngt = Check_SameDanGr
                                                (i_Dan, i_CnctOrdr, out i_FrRw, 1);

                                if (b_Zngt)
                                {
                                    // A header group at Dan 1 that spans every indoor is kept.
                                    if (!(
                                        i_Dan == 1 && 
                                        i_FrRw[0]== 1 && 
                                        gdt_Indoor.Rows.Count == i_FrRw[1]))
                                    {
                                        Delete_VacantDan(i_CnctOrdr, i_FrRw[1], i_Dan, 1);
                                        Delete_OneDan_PP(i_FrRw, i_Dan - 1);
                                        b_Exec = true;

                                        break;
                                    }
                                }
                            }
                        } //End If

                    } // End For

                    // b_Zngt starts true and only the Check calls change it, so the scan moves on
                    // to the next indoor only while the latest check returned false.
                    if (b_Zngt)
                        break;
                } //Loop End
            }
        } //End Sub

        /// <summary>
        /// Looks at the first two RbConnect rows from pi_CnectOrder on, sorted by order: true when
        /// the first has RBInfo 0 or 2 and the second RBInfo -1. A missing table gives false.
        /// </summary>
        private bool Is_Rb4orRbSingleLink(int pi_CnectOrder)
        {
            int i_CHFlag = 0;
            bool b_Ret = false;

            if (gdt_RbConnect == null)
                return b_Ret;

            DataView dv = new DataView(gdt_RbConnect);
            dv.RowFilter = string.Format("CnectOrder >= {0}", pi_CnectOrder);
            dv.Sort = "CnectOrder";
            for (int i = 0; i < dv.Count; i++)
            {
                int i_RBInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["RBInfo"].ToString());
                int i_NzNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["NozzleNo"].ToString());
                int i_Mst = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["RB_Mconnect"].ToString());

                if(i == 0)
                {
                    if(i_RBInfo == 0 || i_RBInfo == 2)
                    {
                        i_CHFlag = 1;
                    }
                }
                else
                {
                    if(i == 1 && i_CHFlag == 1 && i_RBInfo == -1)
                    {
                        b_Ret = true;
                        break;
                    }

                    break;
                }
            }

            return b_Ret;
        } //End Func

        /// <summary>
        /// True when the row at pi_CnectOrder has RBInfo 2 and a master, and the rows after it, up
        /// to the first that fits neither pattern, end with an RBInfo -1 row after the last RBInfo
        /// 2 row sharing that master. pi_SlvOrder receives those two orders. Example: 3 (RBInfo 2,
        /// master 3), 4 (-1), 5 (2, master 3), 6 (-1), 7 (0) gives {5, 6} and true.
        /// </summary>
        private bool Is_Rb4Linking(int pi_CnectOrder, out int[] pi_SlvOrder)
        {
            bool b_Ret = false;

            pi_SlvOrder = new int[2];
            int i_CHFlag = 0;
            DataView dv = new DataView(gdt_RbConnect);
            dv.RowFilter = string.Format("CnectOrder >= {0}", pi_CnectOrder);
            dv.Sort = "CnectOrder";
            for (int i = 0; i < dv.Count; i++)
            {
                int i_Read = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["CnectOrder"].ToString());

                int i_RBInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["RBInfo"].ToString());
                int i_NzNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["NozzleNo"].ToString());
                int i_Mtr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["RB_Mconnect"].ToString());

                if (i_Read == pi_CnectOrder)
                {
                    if (i_RBInfo == 2 && i_Mtr > 0)
                    {
                        i_CHFlag = i_Mtr;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if(i_RBInfo == 2 && i_Mtr == i_CHFlag)
                    {
                        pi_SlvOrder[0] = i_Read;
                    }
                    else
                    {
                        if(i_RBInfo == -1)
                        {
                            b_Ret = true;

                            pi_SlvOrder[1] = i_Read;
                        }
                        else
                        {
                            break;
                        }
                    }
                }


            }

            if (b_Ret && pi_SlvOrder[0] >= pi_SlvOrder[1])
            {
                b_Ret = false;
            }

            return b_Ret;
        } //End If

        /// <summary>
        /// Returns the span of the group given by the Dan and DanInfo of this order's SPInfo 10
        /// row, and that row's Dan, but only when the order's RbConnect NozzleNo is above 0;
        /// otherwise {0, 0} and Dan 0.
        /// </summary>
        private int[] Include_Rb4Multi(int pi_CnectOrder, out int pi_Dan)
        {
            pi_Dan = 0;
            int[] i_sctOrdr = new int[2];
            if (gdt_RbConnect != null)
            {
                DataRow[] dr = gdt_RbConnect.Select(
                                            string.Format("CnectOrder = {0}", pi_CnectOrder)
                                            );
                if (dr.Length != 0)
                {
                    int i_NzNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["NozzleNo"].ToString());
                    if (i_NzNo > 0)
                    {
                        dr = gdt_Connect.Select(
                                            string.Format("CnectOrder = {0} And SPInfo = 10", pi_CnectOrder)
                                            );
                        if (dr.Length != 0)
                        {
                            pi_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["Dan"].ToString());
                            int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["DanInfo"].ToString());

                            i_sctOrdr = Get_SameDanGrIndoor_FroTo(pi_Dan, i_DanInfo);
                        }
                    }
                }
            }

            return i_sctOrdr;
        }
        /// <summary>
        /// For each order from pi_FromOrder to pi_ToOrder, removes the row at pi_Dan and lowers
        /// higher Dans by one. When pi_Hesder is above 0, the row at pi_Dan - 1 then takes the
        /// removed row's HdrInfo and SPInfo, and with 3 also its DanInfo. Example: Dans 0 to 4 with
        /// pi_Dan 2 become 0 to 3.
        /// </summary>
        private void Delete_VacantDan(int pi_FromOrder, int pi_ToOrder, int pi_Dan, int pi_Hesder)
        {
            int i_GrHnKd = -1;
            int i_GrSPKd = -1;
            int i_GrDIKd = -1;

            for (int i = pi_FromOrder; i <= pi_ToOrder; i++)
            {
                DataView dv = new DataView(gdt_Connect);
                dv.RowFilter = string.Format("CnectOrder = {0} And Dan >= {1}", i, pi_Dan);
                dv.Sort = "Dan";
                foreach (DataRowView dv_iRow in dv)
                {
                    int i_Ddn = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_iRow["Dan"].ToString());

                    DataRow[] dr = gdt_Connect.Select(string.Format("CnectOrder = {0} And Dan = {1}",
                                                                           i, i_Ddn));
                    if (dr.Length != 0)
                    {
                        // The removed row's HdrInfo, SPInfo and DanInfo are kept for the row
                        // below.
                        if (i_Ddn == pi_Dan)
                        {
                            i_GrHnKd = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["HdrInfo"].ToString());
                            i_GrSPKd = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["SPInfo"].ToString());
                            i_GrDIKd = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["DanInfo"].ToString());

                            gdt_Connect.Rows.Remove(dr[0]);

                        }
                        else if (i_Ddn > pi_Dan)
                        {
                            dr[0]["Dan"] = i_Ddn - 1;

                        }
                    }

                }

                // With pi_Hesder 0 the row below keeps its own values.
                if (pi_Hesder > 0)
                {
                    DataRow[] dr = gdt_Connect.Select(
                                                string.Format("CnectOrder = {0} And Dan = {1}",
                                                i, pi_Dan - 1));
                    if (dr.Length != 0)
                    {
                        dr[0]["HdrInfo"] = i_GrHnKd;
                        dr[0]["SPInfo"] = i_GrSPKd;
                        if (pi_Hesder == 3)
                        {
                            dr[0]["DanInfo"] = i_GrDIKd;
                        }
                    }
                }

            } //End
        }

        /// <summary>
        /// Returns false at Dan 0. Otherwise, if pi_FromOrder has a row one Dan lower, that row
        /// must be plain (HdrInfo 0, SPInfo 0 or 1) and its group must span exactly pi_FromOrder to
        /// pi_ToOrder. No lower row gives true.
        /// </summary>
        private bool Check_SameDanGr_Rb4Link(
            int pi_Dan, int pi_FromOrder, int pi_ToOrder)
        {
            bool b_Ret = true;

            int i_LastDn = pi_Dan - 1;
            if (i_LastDn < 0)
                return false;


            DataRow[] dr = gdt_Connect.Select(
                            string.Format("CnectOrder = {0} And Dan = {1}"
                                        , pi_FromOrder, i_LastDn));
            if (dr.Length != 0)
            {
                int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["DanInfo"].ToString());
                int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["HdrInfo"].ToString());
                int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["SPInfo"].ToString());

                // A lower header row, or one with SPInfo other than 0 or 1, gives false.
                if (i_HdrInfo == 0)
                {
                    if (i_SPInfo == 0 || i_SPInfo == 1)
                    {
                        int[] i_Inc = Get_SameDanGrIndoor_FroTo(i_LastDn, i_DanInfo);
                        if (pi_FromOrder != i_Inc[0] || pi_ToOrder != i_Inc[1]) //DanNo -1の範囲にあるか？
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return b_Ret;
        }

        /// <summary>
        /// Sets pi_Orders to the group span at pi_Dan, even when the result is false. It then
        /// compares that span with the plain group one Dan lower at pi_CnectOrder: the last orders
        /// must match, and with pi_Hesder above 0 the first orders too. Dan 0, a lower header row
        /// or another SPInfo gives false; no lower row gives true.
        /// </summary>
        private bool Check_SameDanGr(
            int pi_Dan, int pi_CnectOrder,out int[] pi_Orders, int pi_Hesder)
        {
            bool b_Ret = true;
            pi_Orders = new int[] { -1, -1 };

            pi_Orders = Get_SameDanGrIndoor_FroTo(pi_Dan, pi_CnectOrder);

            int i_LastDn = pi_Dan - 1;
            if (i_LastDn < 0)
                return false;


            DataRow[] dr = gdt_Connect.Select(
                            string.Format("CnectOrder = {0}" +
                                            " And Dan = {1}"
                                        , pi_CnectOrder, i_LastDn));
            if (dr.Length != 0)
            {
                int i_DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["DanInfo"].ToString());
                int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["HdrInfo"].ToString());
                int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["SPInfo"].ToString());

                if (i_HdrInfo == 0)
                {
                    if (i_SPInfo == 0 || i_SPInfo == 1)
                    {
                        int[] i_Inc = Get_SameDanGrIndoor_FroTo(i_LastDn, i_DanInfo);
                        // Plain groups (pi_Hesder 0) only need the last orders to match.
                        if (pi_Orders[1] != i_Inc[1]) //DanNo -1の範囲にあるか？
                        {
                            return false;
                        }
                        else if(pi_Hesder > 0)
                        {
                            if(pi_Orders[0] != i_Inc[0])
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return b_Ret;
        }

        private int What_NextDan(int pi_CnectOrder, int pi_Dan)
        {
            int i_Ret = 0;

            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format("CnectOrder = {0} ANd Dan = {1}"
                                        , pi_CnectOrder, pi_Dan);
            if (dv.Count > 0)
            {
                int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[0]["HdrInfo"].ToString());
                int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[0]["SPInfo"].ToString());
                if (i_HdrInfo != 0)
                {
                    i_Ret = 1;
                }
                else if (i_SPInfo > 1 && i_SPInfo < 100)
                {
                    i_Ret = 2;
                }
                else
                {
                    i_Ret = -1;
                }
            }

            return i_Ret;
        }

        /// <summary>
        /// Returns the Connect row count minus one, which is the top Dan when the indoor's Dans run
        /// 0, 1, 2 and so on without gaps.
        /// </summary>
        private int Get_IndoorCurrentDan(int pi_CnectOrder)
        {
            int i_Dan = 0;

            DataView dv_Cn = new DataView(gdt_Connect);
            dv_Cn.RowFilter = string.Format("CnectOrder = {0}", pi_CnectOrder);
            dv_Cn.Sort = "Dan";
            i_Dan = dv_Cn.Count - 1;

            return i_Dan;
        }

        /// <summary>
        /// Returns the span of the group at pi_Dan and pi_DanInfo and counts its indoors. pi_Nos
        /// separates FutureFlag 1 indoors from the rest, and pi_NzlNos counts the rest by NozzleNo
        /// 1 to 4, ignoring other values. Each order in the group is expected to have an RbConnect
        /// row.
        /// </summary>
        private int[] Get_Rb4Info(int pi_Dan, int pi_DanInfo, out int[] pi_Nos, out int[] pi_NzlNos)
        {
            //同一段の先頭室内と最終室内
            int[] i_Order = { -1, -1 };
            pi_Nos = new int[2];
            pi_NzlNos = new int[4]; //NozzleNo 1～4ごとの室内数

            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format("Dan = {0} And DanInfo = {1}", pi_Dan, pi_DanInfo);
            dv.Sort = "CnectOrder";

            for (int i = 0; i < dv.Count; i++)
            {
                int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["CnectOrder"].ToString());
                if (i == 0)
                {
                    i_Order[0] = i_CnctOrdr;
                }

                if (i == dv.Count - 1)
                {
                    i_Order[1] = i_CnctOrdr;
                }

                DataRow[] dr = gdt_RbConnect.Select(
                                    string.Format("CnectOrder = {0}", i_CnctOrdr)
                                    );
                int i_NzlNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["NozzleNo"].ToString());

                DataRow dr_I = Get_IndoorInfo(i_CnctOrdr);
                if (dr_I != null)
                {
                    // FutureFlag 1 indoors are counted apart and never added to the nozzle counts.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_I["FutureFlag"].ToString()) == 1)
                    {
                        pi_Nos[1]++;
                    }
                    else
                    {
                        pi_Nos[0]++;

                        if (i_NzlNo >= 1 && i_NzlNo <= 4)
                        {
                            pi_NzlNos[i_NzlNo - 1]++;
                        }

                    }

                }
            }

            return i_Order;
        }

        /// <summary>
        /// Gives the same span as Get_SameDanGrIndoor_FroTo, plus counts. pi_CHFlag is the last
        /// indoor's CHFlag, or -1 when that indoor has FutureFlag 1. Orders without an Indoor row
        /// still set the span but are not counted.
        /// </summary>
        private int[] Get_SameDanGrIndoor(int pi_Dan, int pi_DanInfo,
            out int[] pi_Nos, out int[] pi_Rbs, out int pi_CHFlag)
        {
            int[] i_Order = { -1, -1 }; //同一段フィルターにかけられた室内の先頭位置と最終位置の要素値を格納
            pi_Nos = new int[2]; //通常室内数、予備領域室内数
            pi_Rbs = new int[2]; //CHFlagが1でない室内数、CHFlagが1の室内数
            pi_CHFlag = 0; //最終室内のCHFlag、-1は最終室内が予備領域室内

            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format("Dan = {0} And DanInfo = {1}", pi_Dan, pi_DanInfo);
            dv.Sort = "CnectOrder";
            for (int i = 0; i < dv.Count; i++)
            {
                int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["CnectOrder"].ToString());
                if( i == 0)
                {
                    i_Order[0] = i_CnctOrdr;
                }

                if(i == dv.Count - 1)
                {
                    i_Order[1] = i_CnctOrdr;
                }

                DataRow dr = Get_IndoorInfo(i_CnctOrdr);
                if(dr != null)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString()) == 1)
                    {
                        pi_Nos[1]++;
                        if (i == dv.Count - 1)
                        {
                            pi_CHFlag = -1;
                        }
                    }
                    else
                    {
                        pi_Nos[0]++;
                    }


                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["CHFlag"].ToString()) == 1)
                    {
                        pi_Rbs[1]++;
                    }
                    else
                    {
                        pi_Rbs[0]++;
                    }

                    // A -1 already set for a FutureFlag 1 last indoor is kept, because the CHFlag
                    // is copied only while pi_CHFlag is still 0.
                    if(i == dv.Count - 1 && pi_CHFlag == 0)
                    {
                        pi_CHFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["CHFlag"].ToString());
                    }
                }
            }

            return i_Order;
        }

        /// <summary>
        /// Returns the lowest and highest CnectOrder among Connect rows with this Dan and DanInfo,
        /// or {-1, -1} when there are none; gaps between them are not checked.
        /// </summary>
        private int[] Get_SameDanGrIndoor_FroTo(int pi_Dan, int pi_DanInfo)
        {
            int[] i_Order = { -1, -1 };

            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format("Dan = {0} And DanInfo = {1}", pi_Dan, pi_DanInfo);
            dv.Sort = "CnectOrder";
            for (int i = 0; i < dv.Count; i++)
            {
                int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["CnectOrder"].ToString());
                if (i == 0)
                {
                    i_Order[0] = i_CnctOrdr;
                }

                if (i == dv.Count - 1)
                {
                    i_Order[1] = i_CnctOrdr;
                }

            }

            return i_Order;
        }

        /// <summary>
        /// Returns a detached copy of the Indoor row at this order, so changes to it do not reach
        /// the table; it returns null when there is none. Outdr_Index is not part of the filter.
        /// </summary>
        private DataRow Get_IndoorInfo(int pi_CnectOrder)
        {
            DataRow drw = gdt_Indoor.NewRow();

            DataRow[] dr = gdt_Indoor.Select(
                                string.Format("CnectOrder = {0}", pi_CnectOrder)
                                );
            if (dr.Length != 0)
            {
                drw.ItemArray = dr[0].ItemArray;
            }
            else
            {
                drw = null;
            }

            return drw;
        }

        /// <summary>
        /// Within the group at pi_Dan and pi_DanInfo, counts SPInfo 1 rows into pi_EfctNos, keeps
        /// the last such order in pi_trget and the span in pi_FLOrder. With two or more SPInfo 1
        /// rows, the result is 1 when pi_IndrOrder is at or after the last of them but not the
        /// group end, 2 when it is the group end, and 0 otherwise. Example: span 2 to 6 with SPInfo
        /// 1 at 2 and 4: order 5 gives 1, order 6 gives 2, order 3 gives 0.
        /// </summary>
        private int Get_SameDanGr_Position(
            int pi_IndrOrder, int pi_Dan, int pi_DanInfo,
            out int pi_trget, out int pi_EfctNos, out int[] pi_FLOrder)
        {
            int i_Pos = 0;

            pi_EfctNos = 0;
            pi_trget = 0;
            pi_FLOrder = new int[2];

            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format("Dan = {0} And DanInfo = {1}", pi_Dan, pi_DanInfo);
            dv.Sort = "CnectOrder";
            for (int i = 0; i < dv.Count; i++)
            {
                int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["CnectOrder"].ToString());

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["SPInfo"].ToString()) == 1)
                {
                    pi_EfctNos++;
                    pi_trget = i_CnctOrdr;
                }

                if (i == 0)
                {
                    pi_FLOrder[0] = i_CnctOrdr;
                }

                if (i == dv.Count - 1)
                {
                    pi_FLOrder[1] = i_CnctOrdr;
                }
            }

            // With fewer than two SPInfo 1 rows the position is -1.
            if (pi_EfctNos > 1)
            {
                int i_Cn = 0;
                for (int i = 0; i < dv.Count; i++)
                {
                    int i_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["CnectOrder"].ToString());

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["SPInfo"].ToString()) == 1)
                    {
                        i_Cn ++;
                    }

                    if (i_CnctOrdr == pi_IndrOrder)
                    {
                        if (i_Cn == 1 || i_Cn != pi_EfctNos)
                        {
                            break;
                        }
                        else
                        {
                            if (i != dv.Count - 1)
                            {
                                i_Pos = 1;
                                break;
                            }else if(i == dv.Count - 1)
                            {
                                i_Pos = 2;
                                break;
                            }
                        }

                        break;
                    }
                }
            }
            else
            {
                i_Pos = -1;
            }

            return i_Pos;
        }

        /// <summary>
        /// Scans the order's Connect rows from the highest Dan down and takes the first that
        /// qualifies. Kind 1 is a header row, kind 2 an SPInfo 10 row with a nonzero NozzleNo under
        /// gi_HrFlag 1, and kind 0 a row with SPInfo 1 or below. The group position is then filled
        /// through Get_SameDanGr_Position. If no row qualifies, the result is Dan 0, kind 0 and
        /// span {0, 0}.
        /// </summary>
        private int Get_PpLengthTergetDan(
            int pi_CnectOrder, out int pi_Kind, out int pi_Pos, out int pi_LstPrvPos, out int pi_EfctNos, out int[] pi_FLOrder)
        {
            int i_TrgtDan = 0;

            pi_Kind = 0;
            pi_Pos = 0;
            pi_LstPrvPos = 0;
            pi_EfctNos = 0;
            pi_FLOrder = new int[2];

            DataView dv = new DataView(gdt_Connect);
            dv.RowFilter = string.Format("CnectOrder = {0}", pi_CnectOrder);
            dv.Sort = "Dan Desc";
            for (int i = 0; i < dv.Count; i++)
            {
                int i_Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["Dan"].ToString());
                int i_DnInf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["DanInfo"].ToString());
                int i_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["HdrInfo"].ToString());
                int i_SPInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[i]["SPInfo"].ToString());

                if (i_HdrInfo != 0)
                {
                    i_TrgtDan = i_Dan;
                    pi_Kind = 1;
                    pi_Pos = Get_SameDanGr_Position(pi_CnectOrder, i_Dan, i_DnInf, out pi_LstPrvPos,
                                                    out pi_EfctNos, out pi_FLOrder);
                    break;
                }
                else if (i_SPInfo == 10)
                {
                    if (gi_HrFlag == 1)
                    {
                        DataRow[] dr_RB = gdt_RbConnect.Select(
                                                    string.Format("CnectOrder = {0}", pi_CnectOrder)
                                                    );
                        int i_nzlNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RB[0]["NozzleNo"].ToString());
                        // An SPInfo 10 row on nozzle 0 is skipped, so a lower Dan can still be
                        // chosen.
                        if (i_nzlNo == 0)
                        {
                            continue;
                        }

                        i_TrgtDan = i_Dan;
                        pi_Kind = 2;
                        pi_Pos = Get_SameDanGr_Position(pi_CnectOrder, i_Dan, i_DnInf, out pi_LstPrvPos,
                                                    out pi_EfctNos, out pi_FLOrder);
                        break;
                    }
                }
                else if (i_SPInfo <= 1)
                {
                    i_TrgtDan = i_Dan;
                    pi_Kind = 0;
                    pi_Pos = Get_SameDanGr_Position(pi_CnectOrder, i_Dan, i_DnInf, out pi_LstPrvPos,
                                                    out pi_EfctNos, out pi_FLOrder);
                    break;
                }
            }

            return i_TrgtDan;
        }

        /// <summary>
        /// Clears RB_Mconnect on every row sharing this master and then runs Rb4FinalPort;
        /// Add_ZeroDan runs first when CM.Is_AllIndoor_Rb4Multi_Linking returns true.
        /// </summary>
        private void Releace_Rb4Linkage(int pi_RBMconnect)
        {
            if (CM.Is_AllIndoor_Rb4Multi_Linking(gdt_RbConnect))
            {
                //全室左右リンキングの場合は解除後に全室が0段となるため
                //１段分スライドさせて整え直しを行う
                Add_ZeroDan();

            }

            DataRow[] dr = gdt_RbConnect.Select(
                                        string.Format("RB_Mconnect = {0}", pi_RBMconnect)
                                        );
            for (int i = 0; i < dr.Length; i++)
            {
                dr[i]["RB_Mconnect"] = 0;
            }

            Rb4FinalPort();

        }

        /// <summary>
        /// True when order 1's Dan 0 row has HdrInfo 1, or when order 1 has no Dan 0 row with
        /// HdrInfo 0 and SPInfo 0 or 1.
        /// </summary>
        private bool Need_ZeroDan_Header()
        {
            bool b_Ret = false;

            DataRow[] dr = gdt_Connect.Select(
                                        "CnectOrder = 1 And Dan = 0 And HdrInfo = 1"
                                        );
            if (dr.Length == 1)
            {
                b_Ret = true;
            }
            else
            {
                dr = gdt_Connect.Select(
                                    "CnectOrder = 1 And Dan = 0 And HdrInfo = 0 And ( SPInfo = 0 or SPInfo = 1)"
                                    );

                if (dr.Length == 0)
                {
                    b_Ret = true;
                }
            }

            return b_Ret;
        }
        #endregion Method
    }
}
