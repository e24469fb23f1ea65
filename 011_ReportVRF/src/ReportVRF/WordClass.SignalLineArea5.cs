/*
 * Draws the area-5 transmission signal lines and turns Rb-box markers into future-type boxes where
 * Get_FutureRB says so. make_TransLine_Area5 finds each outdoor ball-valve row and collects the
 * signal lines starting from it. It hands each of those lines to Make_RbMulti_SignalLine_Area5,
 * which walks the line's SeqNo chain and writes one rerouted segment per step. The first three
 * steps are positioned here; from the fourth on, DXF_TraClass computes the next point from the
 * DtRow, frmPoint and NewPoint left on it. Every output row is a detached NewRow copy written with
 * UpInsert_T_DXF_New.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NewVRF;
using NewVRF.ClsSTC_GLB;

namespace ReportVRF
{
    partial class WordClass
    {

        /// <summary>
        /// Area5-Transpiping Line 생성 
        /// </summary>
        private void make_TransLine_Area5(DXF_SignalLine_Class DXF_TraClass, DataTable pdt_DXFTra)
        {
            // SignalKind 5 is set before the table is requested, which selects the area-5 signal
            // rows.
            DXF_TraClass.SignalKind = 5;

            DataTable m_TrsltDt = DXF_TraClass.Make_SignalKindLine_DataTable();

            //OutDr Tra Line에 Ball V/V(Param1 = 4)만 선별

            DataView dv_Output_Conected = new DataView(m_TrsltDt);

            // Ball-valve rows are taken top-down by PosY_1, so outdoor units are processed from
            // highest to lowest.
            DataView dv_Output_Conecting = new DataView(pdt_DXFTra);
            dv_Output_Conecting.RowFilter = "ItemKind = 6 And Param1 = 4";
            dv_Output_Conecting.Sort = "PosY_1 Desc";

            foreach (DataRowView drv_Outputing in dv_Output_Conecting)
            {
                // Each valve supplies its outdoor index and a start X (PosX_2). The connected
                // lines are those starting at that X with PosY_1 between the valve's PosY_3 and
                // PosY_1, inclusive.
                int liOutDrIdx = STC_GLB.Cnvrt_int(0, drv_Outputing["Param3"].ToString());
                int liOutBasePosX = STC_GLB.Cnvrt_int(0, drv_Outputing["PosX_2"].ToString());
                int liOutBasePosY = STC_GLB.Cnvrt_int(0, drv_Outputing["PosY_1"].ToString());
                int liOutBasePosY_3 = STC_GLB.Cnvrt_int(0, drv_Outputing["PosY_3"].ToString());

                //Ball V/V로부터 연결되어 있는 Tra Signal Line들 추출
                dv_Output_Conected.RowFilter = string.Format("PosX_1 = {0} And ( PosY_1 <= {1} And PosY_1 >= {2})", liOutBasePosX, liOutBasePosY, liOutBasePosY_3);

                dv_Output_Conected.Sort = "PosY_1 Desc";
                // The loop index becomes pi_Cntr, so the topmost connected line gets counter 0.
                // NewRow rows are detached, so writing them does not change the view being
                // iterated.
                for (int i = 0; i < dv_Output_Conected.Count; i++)
                {
                    Make_RbMulti_SignalLine_Area5(DXF_TraClass, liOutDrIdx, i, m_TrsltDt, dv_Output_Conected[i].Row);
                }

            } // foreach(DataRowView drv_Outputing in dv_Output_Conecting)
        }// private void make_TransLine_Area5(DXF_SignalLine_Class DXF_TraClass, DataTable pdt_DXFTra)


        /// <summary>
        /// Type5 Rb Multi SignalLine 생성
        /// </summary>
        private void Make_RbMulti_SignalLine_Area5(DXF_SignalLine_Class DXF_TraClass,
                                                   int pi_RbOdrIdx, int pi_Cntr, DataTable pdt_SelecFTra, DataRow pdt_1stRow)
        {
            // Offset applied to the start-info X and Y, which moves this group of lines away from
            // the one it starts beside.
            int liLengBias = 3; // 라인 구룹을 조정
            // ptOld1 holds the end of the last segment written. From the fourth step on, it
            // becomes the start of the next segment.
            Point ptOld1 = new Point(-100, 100);
            // Without start info for this counter and outdoor index, nothing is drawn for the
            // line.
            DataRow drStartInfo = DXF_TraClass.Get_Rbmulti_Pipe_StartInfo(pi_Cntr, pi_RbOdrIdx);
            if (drStartInfo == null)
            {
                return;
            }
            int liOldOutInDisLen = 0;
            int liNewposX_From = DXF_TraClass.RbNewposXR;
            int liNewposY_From = 0;
            int liNewposX_To = 0;
            int liNewposY_To = 0;


            int liOutIn_StdPosX = 0; //OutIn Bus 조정

            // The view below holds this line's own row and every row with a higher SeqNo, in SeqNo
            // order. The loop relies on that ordering to tell the steps apart.
            int liSeqNo = STC_GLB.Cnvrt_int(0, pdt_1stRow["SeqNo"].ToString());

            int liParam3, liParam2;


            liParam3 = STC_GLB.Cnvrt_int(0, pdt_1stRow["Param4"].ToString());

            DataView dv_Selected = new DataView(pdt_SelecFTra);
            dv_Selected.RowFilter = string.Format("SeqNo >= {0}", liSeqNo);
            dv_Selected.Sort = "SeqNo";
            for (int i = 0; i < dv_Selected.Count; i++)
            {

                liParam2 = STC_GLB.Cnvrt_int(0, dv_Selected[i]["Param2"].ToString());
                // Param4 is taken from the first row on each row, so every segment of the
                // sequence follows the same branch.
                liParam3 = STC_GLB.Cnvrt_int(0, pdt_1stRow["Param4"].ToString());
                liOutIn_StdPosX = STC_GLB.Cnvrt_int(0, dv_Selected[i]["Param3"].ToString());

                if (i == 0) //Start Area
                {
                    // Counter 0 with Param4 0 is the direct case: no segment or label is drawn at
                    // steps 0 and 1. The line goes straight from RbNewposXR to the indoor side at
                    // step 2.
                    if (pi_Cntr == 0 && liParam3 == 0)
                    {
                        // In the direct case, only the Y is set: the indoor Y of the outdoor index
                        // minus NwLnBiasY. liNewposX_To stays 0 until step 2.
                        liNewposY_From = DXF_TraClass.get_IndoorPosY(1, pi_RbOdrIdx) - DXF_TraClass.NwLnBiasY;
                        liNewposY_To = liNewposY_From;
                    }
                    else
                    {
                        // Otherwise step 0 is a horizontal segment from RbNewposXR to 3 right of
                        // the start-info X, at 3 above its PosY_2.
                        liNewposY_From = STC_GLB.Cnvrt_int(0, drStartInfo["PosY_2"].ToString()) + liLengBias;
                        liNewposY_To = liNewposY_From;
                        liNewposX_To = STC_GLB.Cnvrt_int(0, drStartInfo["PosX_1"].ToString()) + liLengBias;

                        DataRow DrNew = pdt_SelecFTra.NewRow();
                        DrNew.ItemArray = pdt_1stRow.ItemArray;
                        DrNew["PosX_1"] = liNewposX_From;
                        DrNew["PosY_1"] = liNewposY_From;
                        DrNew["PosX_2"] = liNewposX_To;
                        DrNew["PosY_2"] = liNewposY_To;
                        STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                    }

                    // Recording the source row and its end point here gives DXF_TraClass the chain
                    // position that Get_SignalLine_NextPointKind3 continues from at step 3.
                    DXF_TraClass.DtRow = dv_Selected[i].Row;
                    DXF_TraClass.frmPoint = new Point(STC_GLB.Cnvrt_int(0, dv_Selected[i]["PosX_2"].ToString()),
                                                           STC_GLB.Cnvrt_int(0, dv_Selected[i]["PosY_2"].ToString())); //다음 라인의 Start point 갱신 
                    ptOld1 = new Point(liNewposX_To, liNewposY_To);

                    if (pi_Cntr == 0 && liParam3 == 0)
                    {
                    }
                    else
                    {
                        // The Rb text for step 0 goes 24 left of the start and 4 above it, looked
                        // up with Param4 as its last argument.
                        DataRow drY = DXF_TraClass.Get_Rb_TextData(liOutIn_StdPosX, 2, liParam3);
                        if (drY != null)
                        {
                            DataRow DrNew = pdt_SelecFTra.NewRow();
                            DrNew.ItemArray = drY.ItemArray;
                            DrNew["PosX_1"] = liNewposX_From - 24;
                            DrNew["PosY_1"] = liNewposY_From + 4;

                            STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                        }
                    }

                }
                else if (i == 1)
                {
                    if (pi_Cntr == 0 && liParam3 == 0)
                    {
                    }
                    else
                    {
                        // Param2 minus 500 is used as the indoor index for the drop. For example,
                        // Param2 503 makes this vertical segment end at indoor 3's Y minus
                        // NwLnBiasY.
                        liOldOutInDisLen = liParam2 - 500;
                        liNewposX_From = liNewposX_To;
                        liNewposY_From = liNewposY_To;
                        liNewposY_To = DXF_TraClass.get_IndoorPosY(1, liOldOutInDisLen) - DXF_TraClass.NwLnBiasY;

                        DataRow DrNew = pdt_SelecFTra.NewRow();
                        DrNew.ItemArray = dv_Selected[i].Row.ItemArray;
                        DrNew["PosX_1"] = liNewposX_From;
                        DrNew["PosY_1"] = liNewposY_From;
                        DrNew["PosX_2"] = liNewposX_To;
                        DrNew["PosY_2"] = liNewposY_To;
                        STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                    }

                    DXF_TraClass.DtRow = dv_Selected[i].Row;
                    DXF_TraClass.frmPoint = new Point(STC_GLB.Cnvrt_int(0, dv_Selected[i]["PosX_2"].ToString()),
                                                            STC_GLB.Cnvrt_int(0, dv_Selected[i]["PosY_2"].ToString())); //다음 라인의 Start point 갱신 
                    ptOld1 = new Point(liNewposX_To, liNewposY_To);
                }
                else if (i == 2)
                {
                    if (pi_Cntr == 0 && liParam3 == 0)
                    {
                        // Param2 300 ends the horizontal segment at InDoorStdNewposX; any other
                        // value ends it at InDoorNewposXL. The same choice is made in both
                        // branches.
                        if (liParam2 == 300)
                        {
                            liNewposX_To = DXF_TraClass.InDoorStdNewposX;
                        }
                        else
                        {
                            liNewposX_To = DXF_TraClass.InDoorNewposXL;
                        }

                        DataRow DrNew = pdt_SelecFTra.NewRow();
                        DrNew.ItemArray = dv_Selected[i].Row.ItemArray;
                        DrNew["PosX_1"] = liNewposX_From;
                        DrNew["PosY_1"] = liNewposY_From;
                        DrNew["PosX_2"] = liNewposX_To;
                        DrNew["PosY_2"] = liNewposY_To;
                        STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);


                        // The direct case labels its single segment 24 left of the start at line
                        // height, passing the counter (0) instead of Param4.
                        DataRow drY = DXF_TraClass.Get_Rb_TextData(liOutIn_StdPosX, 2, pi_Cntr);
                        if (drY != null)
                        {
                            DataRow DrNew2 = pdt_SelecFTra.NewRow();
                            DrNew2.ItemArray = drY.ItemArray;
                            DrNew2["PosX_1"] = liNewposX_From - 24;
                            DrNew2["PosY_1"] = liNewposY_From;

                            STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew2);

                        }
                    }
                    else
                    {
                        // Step 2 of the rerouted path continues horizontally from the end of the
                        // vertical drop.
                        liNewposX_From = liNewposX_To;
                        liNewposY_From = liNewposY_To;

                        if (liParam2 == 300)
                        {
                            liNewposX_To = DXF_TraClass.InDoorStdNewposX;
                        }
                        else
                        {
                            liNewposX_To = DXF_TraClass.InDoorNewposXL;
                        }

                        DataRow DrNew = pdt_SelecFTra.NewRow();
                        DrNew.ItemArray = dv_Selected[i].Row.ItemArray;
                        DrNew["PosX_1"] = liNewposX_From;
                        DrNew["PosY_1"] = liNewposY_From;
                        DrNew["PosX_2"] = liNewposX_To;
                        DrNew["PosY_2"] = liNewposY_To;
                        STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                    }

                    DXF_TraClass.DtRow = dv_Selected[i].Row;
                    DXF_TraClass.frmPoint = new Point(STC_GLB.Cnvrt_int(0, dv_Selected[i]["PosX_2"].ToString()),
                                                            STC_GLB.Cnvrt_int(0, dv_Selected[i]["PosY_2"].ToString())); //다음 라인의 Start point 갱신 
                    ptOld1 = new Point(liNewposX_To, liNewposY_To);
                }
                else
                {
                    // From step 3 on, the helper is given the last end point and returns the next
                    // one. A null DtRow afterwards stops the walk, and later rows in the view are
                    // ignored.
                    DXF_TraClass.NewPoint = ptOld1;
                    Point ptNew1 = DXF_TraClass.Get_SignalLine_NextPointKind3();
                    if (DXF_TraClass.DtRow == null)
                    {
                        break;
                    }
                    // The segment copies the row DtRow now refers to, not the view row at this
                    // index.
                    DataRow drNew1 = pdt_SelecFTra.NewRow();
                    drNew1.ItemArray = DXF_TraClass.DtRow.ItemArray;

                    drNew1["PosX_1"] = ptOld1.X;
                    drNew1["PosY_1"] = ptOld1.Y;
                    drNew1["PosX_2"] = ptNew1.X;
                    drNew1["PosY_2"] = ptNew1.Y;
                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(drNew1);


                    ptOld1 = ptNew1;
                }

            }
        }


        /// <summary>
        /// Future Type의 Rbox 생성 
        /// </summary>
        private void Change_FutureRbBox(DXF_SignalLine_Class DXF_TraClass)
        {

            // PPDXFNew is read from the signal helper. Only ItemKind 16 rows are processed, in
            // SeqNo order.
            DataTable m_TrNew = DXF_TraClass.PPDXFNew;
            DataView dv = new DataView(m_TrNew);
            dv.RowFilter = "ItemKind = 16";
            dv.Sort = "SeqNo";
            for (int i = 0; i < dv.Count; i++)
            {
                int liPosX = STC_GLB.Cnvrt_int(0, dv[i]["PosX_1"].ToString());
                int liPosY = STC_GLB.Cnvrt_int(0, dv[i]["PosY_1"].ToString());
                int liParam3 = STC_GLB.Cnvrt_int(0, dv[i]["Param3"].ToString());
                // Param3 identifies the box. Get_FutureRB returning 1 marks it as future type.
                int liFuture = Get_FutureRB(DXF_TraClass, liParam3);
                if (liFuture == 1)
                {
                    DataRow drNew = m_TrNew.NewRow();
                    // A future box's values are copied out before Delete_T_DXF receives the row.
                    // The copy is then reinserted with ItemKind 11, keeping position and SeqNo.
                    drNew.ItemArray = dv[i].Row.ItemArray;

                    STC_GLB.mgo_Dba.Delete_T_DXF(1, dv[i].Row);

                    drNew["ItemKind"] = 11;

                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(drNew);
                }
                else
                {
                    // Any other result places the Rb text (kind 1) 4 right of the box and
                    // NwLnBiasY below it. The returned row is edited directly, not copied.
                    DataRow drNew = DXF_TraClass.Get_Rb_TextData(liParam3, 1, 0);
                    if (drNew != null)
                    {
                        drNew["PosX_1"] = liPosX + 4;
                        drNew["PosY_1"] = liPosY - DXF_TraClass.NwLnBiasY;

                        STC_GLB.mgo_Dba.UpInsert_T_DXF_New(drNew);
                    }
                }

            }
        } // private void Change_FutureRbBox(DXF_SignalLine_Class DXF_TraClass)
    }
}
