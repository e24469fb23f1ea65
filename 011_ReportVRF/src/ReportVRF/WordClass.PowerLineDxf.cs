/*
 * Builds the power-wiring drawing for one outdoor unit and writes every resulting row through
 * STC_GLB.mgo_Dba.UpInsert_T_DXF_New. A DXF_PowerLine_Class is initialized with the series and
 * outdoor index, and a chain of helpers then uses it. Each helper asks it for a source DataTable,
 * copies each source row with ItemArray, and overwrites the position fields (sometimes also
 * ItemKind, SeqNo or Data fields). Rb-box and indoor runs end at the main bus X (TtlPwrLineX). The
 * vertical bus is drawn at that X, using the same get_IndoorPosY base Y offsets, so the pieces
 * meet. Several helpers set PwerKind on the shared object just before requesting their table.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using NewVRF;
using NewVRF.ClsSTC_GLB;

namespace ReportVRF
{
    partial class WordClass
    {

        /// <summary>
        /// 전원선에 대한 New DXF Table 생성
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        private void Copy_DXF2DXFNew_Power(string ps_Series, string ps_Outdr_Index)
        {
            // One helper object is shared by every step below. The Rb lines sit at indoor base Y -
            // 6 and the indoor lines at base Y + 2, which are the same offsets the vertical-bus
            // cases use for their ends, so the horizontal runs join the bus.
            DXF_PowerLine_Class DXF_PwrClass = new DXF_PowerLine_Class();

            DXF_PwrClass.Inittialize_ClassData(ps_Series, ps_Outdr_Index);

            //전원 신호선 
            DataTable m_PwDXF = DXF_PwrClass.DXFPwr;

            //InDoor RB - PowerLine Making
            make_Power_RbLine(DXF_PwrClass, m_PwDXF);

            //InDoor전원 Bus
            make_Power_IndoorLine(DXF_PwrClass, m_PwDXF);

            //전원 메인 Bus
            make_Power_VerticalLine(DXF_PwrClass, m_PwDXF);

            //Outdoor 전원Bus
            make_Power_Outdoor(DXF_PwrClass, m_PwDXF);

            //주의 Comment 생성 - Usage guide , Power supply requirement
            make_Power_UsageGuide(DXF_PwrClass);


            //좌측 Comment 생성 - Listing,Circuit breaker size(for reference)
            make_Power_Comment(DXF_PwrClass, m_PwDXF);

            //Exp Kit Auto 배관 생성
            make_Power_ExpLine(DXF_PwrClass);

            //Shutoff Kit Auto 배관 생성
            make_Power_ShutOffLine(DXF_PwrClass);
        }





        /// <summary>
        /// 전원의 Vertical Bus 배관 정리
        /// </summary>
        private void make_Power_VerticalLine(DXF_PowerLine_Class DXF_PwrClass, DataTable pdt_DXFPwr)
        {
            //Main Bus X 좌표
            int liBsX = DXF_PwrClass.TtlPwrLineX;
            // These hold the current segment's left/right X and upper/lower Y. They live outside
            // the loop, so a row whose Param1 matches none of the cases 10 to 14 is written with
            // the previous row's coordinates.
            int liBsX_L = 0;
            int liBsX_R = 0;
            int liBsY_U = 0;
            int liBsY_D = 0;

            // liBsY_OutLn keeps the upper Y set by the last case 11 or 12 row, and case 10 draws
            // at that height. liBsY_LwLn keeps the last lower end, so cases 13 and 14 continue the
            // bus downward from where the previous piece stopped.
            int liBsY_OutLn = 0;
            int liBsY_LwLn = 0;


            int liMaxMinX;
            int liParam2;
            int liOutIn_StdPosX = 0; //OutIn Bus 조정
            // Rows are handled in table order, and that order matters: cases 10, 13 and 14 read Y
            // values left behind by earlier rows. If no 11 or 12 row has come first, they start
            // from Y 0.
            DataTable m_PowerLn = DXF_PwrClass.Make_PowerKind_VerticalLine_Data();

            foreach (DataRow drPower in m_PowerLn.Rows)
            {
                liOutIn_StdPosX = STC_GLB.Cnvrt_int(0, drPower["Param3"].ToString());
                liMaxMinX = STC_GLB.Cnvrt_int(0, drPower["Param1"].ToString());
                liParam2 = STC_GLB.Cnvrt_int(0, drPower["Param2"].ToString());
                // Param3 picks the indoor position whose base Y anchors this piece. Param2 is only
                // consulted by case 11.
                int ind_BasePosY = DXF_PwrClass.get_IndoorPosY(2, liOutIn_StdPosX);
                // Case 10 draws a short horizontal piece across the bus at the last upper Y and
                // lists the total-amp texts beside it. For example, with TtlPwrLineX 400 the piece
                // runs from 392 to 408.
                if (liMaxMinX == 10)
                {

                    // Amp texts go at TtlPwrLineX + 4, stacked 8 units apart, starting 2 below the
                    // bus top. With liBsY_OutLn 122 they land at 120, 112, 104, and so on.
                    int liY1 = liBsY_OutLn - 2;

                    DataRow[] drSelected = DXF_PwrClass.Get_TotalAmp_LineData(liOutIn_StdPosX);

                    for (int i = 0; i < drSelected.Length; i++)
                    {
                        // A null entry writes nothing, but i still advances, so the next text
                        // keeps its slot and leaves a gap.
                        if (drSelected[i] != null)
                        {
                            DataRow DrYN = m_PowerLn.NewRow();
                            DrYN.ItemArray = drSelected[i].ItemArray;
                            DrYN["PosX_1"] = DXF_PwrClass.TtlPwrLineX + 4;
                            DrYN["PosY_1"] = liY1 - 8 * i;

                            STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrYN);
                        }
                    }

                    liBsX_L = liBsX - 8;
                    liBsX_R = liBsX + 8;
                    liBsY_U = liBsY_OutLn;
                    liBsY_D = liBsY_OutLn;

                }
                else if (liMaxMinX == 11)
                {
                    // Case 11 is a vertical piece on the bus starting at base Y - 6. It rises to
                    // base Y - 1 when Param2 is 1, otherwise to base Y + 22. With base 100 that
                    // gives 94 to 99, or 94 to 122.
                    liBsX_L = liBsX;
                    liBsX_R = liBsX;
                    liBsY_D = ind_BasePosY - 6;

                    if (liParam2 == 1)
                    {
                        liBsY_U = ind_BasePosY - 1;
                    }
                    else
                    {
                        liBsY_U = ind_BasePosY + 2 + 20;
                    }
                    liBsY_OutLn = liBsY_U;
                    liBsY_LwLn = liBsY_D;

                }
                else if (liMaxMinX == 12)
                {
                    // Case 12 is a vertical piece from base Y + 2 up 20 units; base 100 gives 102
                    // to 122. Both ends are saved for the pieces that follow.
                    liBsX_L = liBsX;
                    liBsX_R = liBsX;
                    liBsY_D = ind_BasePosY + 2;
                    liBsY_U = liBsY_D + 20;

                    liBsY_OutLn = liBsY_U;
                    liBsY_LwLn = liBsY_D;
                }
                else if (liMaxMinX == 13)
                {
                    // Case 13 extends the bus from the previous lower end down to this indoor
                    // position's base Y - 6, the height of its Rb line.
                    liBsX_L = liBsX;
                    liBsX_R = liBsX;
                    liBsY_U = liBsY_LwLn;
                    liBsY_D = ind_BasePosY - 6;

                    liBsY_LwLn = liBsY_D;
                }
                else if (liMaxMinX == 14)
                {
                    // Case 14 extends the bus from the previous lower end to base Y + 2, the
                    // height of this indoor position's indoor line.
                    liBsX_L = liBsX;
                    liBsX_R = liBsX;
                    liBsY_U = liBsY_LwLn;
                    liBsY_D = ind_BasePosY + 2;


                    liBsY_LwLn = liBsY_D;
                }


                // Every row writes one segment here, case 10 included, using the coordinates left
                // in the four variables.
                DataRow DrNew = m_PowerLn.NewRow();
                DrNew.ItemArray = drPower.ItemArray;
                DrNew["PosX_1"] = liBsX_L;
                DrNew["PosY_1"] = liBsY_U;
                DrNew["PosX_2"] = liBsX_R;
                DrNew["PosY_2"] = liBsY_D;

                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
            }
        }


        /// <summary>
        /// 실내전원 Drawing생성 
        /// </summary>
        private void make_Power_IndoorLine(DXF_PowerLine_Class DXF_PwrClass, DataTable pdt_DXFPwr)
        {
            //End point 보정 X좌표
            DXF_PwrClass.PwerKind = 6;
            // PwerKind is set to 6 before the table is requested. Each row becomes a horizontal
            // line from InDrNewposXR toward the bus.
            DataTable m_PowerLn = DXF_PwrClass.Make_PowerKind689Line_DataTable();

            foreach (DataRow drPower in m_PowerLn.Rows)
            {
                int liOutIn_StdPosX = STC_GLB.Cnvrt_int(0, drPower["Param3"].ToString());
                int liParam1 = STC_GLB.Cnvrt_int(0, drPower["Param1"].ToString()); //실내기 케이블 이므로 Parameter 는 기준으로 사용한다.

                int liPosX_From = DXF_PwrClass.InDrNewposXR;
                int liPosX_To = DXF_PwrClass.TtlPwrLineX;

                if (liParam1 == 8) // Local pot / 제어선 간의 선 간격을 벌리기 위해 각각 30 & 50만큼 차이가 나도록 조절
                {
                    liPosX_To = liPosX_To - 30;
                }
                else if (liParam1 == 9)
                {
                    liPosX_To = liPosX_To - 50;
                }

                // Base Y + 2 matches the lower end used by vertical-bus cases 12 and 14, so this
                // line meets the bus.
                int liPosY = DXF_PwrClass.get_IndoorPosY(2, liOutIn_StdPosX) + 2;
                DataRow DrNew = m_PowerLn.NewRow();
                DrNew.ItemArray = drPower.ItemArray;
                DrNew["PosX_1"] = liPosX_From;
                DrNew["PosY_1"] = liPosY;
                DrNew["PosX_2"] = liPosX_To;
                DrNew["PosY_2"] = liPosY;
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);

                // The Rb text (kind 1) is placed 20 left of the line start and 8 above it. It is
                // written only when the lookup returns a row.
                DataRow drP1 = DXF_PwrClass.Get_IndoorRb_TextData(1, liOutIn_StdPosX);
                if (drP1 != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drP1.ItemArray;
                    DrNew["PosX_1"] = liPosX_From - 20;
                    DrNew["PosY_1"] = liPosY + 8;
                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);

                }

                // Slot 1 of the kind-50 line texts sits 8 above the line and slot 2 sits 1 below
                // it. Both are 50 left of the bus, near the line's end.
                DataRow drW = DXF_PwrClass.Get_LineDia_TextData(50, liOutIn_StdPosX, 1);
                if (drW != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drW.ItemArray;
                    DrNew["PosX_1"] = DXF_PwrClass.TtlPwrLineX - 50;
                    DrNew["PosY_1"] = liPosY + 8;

                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }

                drW = DXF_PwrClass.Get_LineDia_TextData(50, liOutIn_StdPosX, 2);

                if (drW != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drW.ItemArray;
                    DrNew["PosX_1"] = DXF_PwrClass.TtlPwrLineX - 50;
                    DrNew["PosY_1"] = liPosY - 1;

                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }
            }
        }


        /// <summary>
        /// RB전원 Drawing생성
        /// </summary>
        private void make_Power_RbLine(DXF_PowerLine_Class DXF_PwrClass, DataTable pdt_DXFPwr)
        {
            // PwerKind 7 selects the Rb-box power rows. Each row becomes a line from RbNewposXR to
            // the bus at indoor base Y - 6.
            DXF_PwrClass.PwerKind = 7;
            DataTable m_PowerLn = DXF_PwrClass.Make_PowerKindLine_DataTable();


            foreach (DataRow drPower in m_PowerLn.Rows)
            {
                int liParam3 = STC_GLB.Cnvrt_int(0, drPower["Param3"].ToString());
                // A result of 1 draws the line as is. Any other value routes it through
                // Aboid_OverLapping_Line, which writes the line itself and may move it to a new Y.
                int liSingleOrMulti = DXF_PwrClass.Is_RbSingleMulti(liParam3);

                int liPosX_From = DXF_PwrClass.RbNewposXR;
                int liPosX_To = DXF_PwrClass.TtlPwrLineX;
                int liPosY = DXF_PwrClass.get_IndoorPosY(2, liParam3) - 6;


                DataRow DrNew = m_PowerLn.NewRow();
                DrNew.ItemArray = drPower.ItemArray;
                DrNew["PosX_1"] = liPosX_From;
                DrNew["PosY_1"] = liPosY;
                DrNew["PosX_2"] = liPosX_To;
                DrNew["PosY_2"] = liPosY;

                // In the other branch the returned Y replaces liPosY, so all labels below follow
                // the line if it was rerouted.
                if (liSingleOrMulti == 1)
                {
                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }
                else
                {
                    //STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew)의 Simulation
                    liPosY = Aboid_OverLapping_Line(DXF_PwrClass, m_PowerLn, DrNew);
                }

                //Rb Box Text
                DataRow drP1 = DXF_PwrClass.Get_IndoorRb_TextData(4, liParam3);
                if (drP1 != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drP1.ItemArray;
                    DrNew["PosX_1"] = liPosX_From - 20;

                    // A single line gets its box text 8 above; a rerouted line gets it only 3
                    // above.
                    if (liSingleOrMulti == 1)
                    {
                        DrNew["PosY_1"] = liPosY + 8;
                    }
                    else
                    {
                        DrNew["PosY_1"] = liPosY + 3;
                    }

                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }

                // The kind-51 line texts sit at RbNewposXR + 4, with slot 1 at 8 above the line
                // and slot 2 at 1 below it.
                DataRow drW = DXF_PwrClass.Get_LineDia_TextData(51, liParam3, 1);
                if (drW != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drW.ItemArray;
                    DrNew["PosX_1"] = DXF_PwrClass.RbNewposXR + 4;
                    DrNew["PosY_1"] = liPosY + 8;

                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }

                drW = DXF_PwrClass.Get_LineDia_TextData(51, liParam3, 2);

                if (drW != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drW.ItemArray;
                    DrNew["PosX_1"] = DXF_PwrClass.RbNewposXR + 4;
                    DrNew["PosY_1"] = liPosY - 1;

                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }
            }
        }

        /// <summary>
        /// 기존 Rbox 의 Multi 선과 다른 기종의 Rbox 의 Multi 간의 중복 회피 
        /// </summary>
        private int Aboid_OverLapping_Line(DXF_PowerLine_Class DXF_PwrClass, DataTable pdt_SelecFPwr, DataRow pdtRow)
        {

            // pdtRow arrives with its endpoints set by make_Power_RbLine.
            int liPosX_From = STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString());
            int liNewposY_From = STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString());
            int liNewposX_To = STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString());
            int liNewposY_To = STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString());
            int liParam3 = STC_GLB.Cnvrt_int(0, pdtRow["Param3"].ToString());

            // A positive result is an X where another line already occupies this start point. Zero
            // or less means no clash.
            int liOverFind_X = DXF_PwrClass.Get_OverLapping_SignalLine(liPosX_From, liNewposY_From);
            if (liOverFind_X > 0)
            {
                // On a clash, the line's start moves 4 past the found X and the row is written
                // shortened. Note that pdtRow itself is modified.
                liOverFind_X = liOverFind_X + 4;
                pdtRow["PosX_1"] = liOverFind_X;
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(pdtRow);


                // A two-segment jog is then added: a vertical at the shifted X from the original Y
                // to the Rb box Y + 8, and a horizontal from the original start back to it. SeqNo
                // values of 1000 + SeqNo and 1001 + SeqNo keep these rows separate from the source
                // row. For example, start 200, found 260, original Y 94: the jog runs from 200 to
                // 264 at the Rb Y + 8, then vertically from there to 94 at X 264.
                int liNewposY_1 = DXF_PwrClass.get_RbPosY(2, liParam3) + 8;

                int liSeqNo = STC_GLB.Cnvrt_int(0, pdtRow["SeqNo"].ToString());
                DataRow drNew = pdt_SelecFPwr.NewRow();
                drNew.ItemArray = pdtRow.ItemArray;
                drNew["PosX_1"] = liOverFind_X;
                drNew["PosY_1"] = liNewposY_From;
                drNew["PosX_2"] = liOverFind_X;
                drNew["PosY_2"] = liNewposY_1;
                drNew["SeqNo"] = 1000 + liSeqNo;
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(drNew);

                drNew = pdt_SelecFPwr.NewRow();
                drNew.ItemArray = pdtRow.ItemArray;
                drNew["PosX_1"] = liPosX_From;
                drNew["PosY_1"] = liNewposY_1;
                drNew["PosX_2"] = liOverFind_X;
                drNew["PosY_2"] = liNewposY_1;
                drNew["SeqNo"] = 1000 + liSeqNo + 1;
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(drNew);


                liNewposY_From = liNewposY_1;
            }
            else
            {
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(pdtRow);
            }

            // The jog's Y is returned after a clash, otherwise the original Y, so the caller can
            // position its labels.
            return liNewposY_From;
        }

        /// <summary>
        /// Oudtoor 전원 Drawing생성
        /// </summary>
        private void make_Power_Outdoor(DXF_PowerLine_Class DXF_PwrClass, DataTable pdt_DXFPwr)
        {
            // PwerKind 3 selects the outdoor feed rows. Param3 on each row is the position of its
            // outdoor unit in get_Outdoor_NewDatatable.
            DXF_PwrClass.PwerKind = 3;
            DataTable m_PowerLn = DXF_PwrClass.Make_PowerKindLine_DataTable();

            DataTable dtOutdr = DXF_PwrClass.get_Outdoor_NewDatatable();
            for (int i = 0; i < dtOutdr.Rows.Count; i++)
            {
                // Units with no feed row are skipped. When several rows match, only the first is
                // drawn.
                DataRow[] dr_Out = m_PowerLn.Select(string.Format("Param3 = {0}", i));
                if (dr_Out.Length == 0)
                {
                    continue;
                }
                int liPosX_From = 2;
                int liPosX_To = DXF_PwrClass.OutDrNewposXL;
                // The feed runs from X 2 to the unit's left edge, 8 above the unit's PosY_3.
                int liPosY = STC_GLB.Cnvrt_int(0, dtOutdr.Rows[i]["PosY_3"].ToString()) + 8;

                DataRow DrNew = m_PowerLn.NewRow();
                DrNew.ItemArray = dr_Out[0].ItemArray;
                DrNew["PosX_1"] = liPosX_From;
                DrNew["PosY_1"] = liPosY;
                DrNew["PosX_2"] = liPosX_To;
                DrNew["PosY_2"] = liPosY;
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);


                // Kind-40 texts go at X 2, slot 1 at 8 above the line and slot 2 at 2 below. Data4
                // "1" is set on both, and on the kind-50 slot-4 text placed 18 above.
                DataRow drW = DXF_PwrClass.Get_LineDia_TextData(40, i, 1);

                if (drW != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drW.ItemArray;
                    DrNew["PosX_1"] = liPosX_From;
                    DrNew["PosY_1"] = liPosY + 8;
                    DrNew["Data4"] = "1"; // OutDrLineText Type으로 만듦
                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }
                drW = DXF_PwrClass.Get_LineDia_TextData(40, i, 2);

                if (drW != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drW.ItemArray;
                    DrNew["PosX_1"] = liPosX_From;
                    DrNew["PosY_1"] = liPosY - 2;
                    DrNew["Data4"] = "1"; // OutDrLineText Type으로 만듦

                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }

                //전원파트7                                             
                drW = DXF_PwrClass.Get_LineDia_TextData(50, i, 4);

                if (drW != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drW.ItemArray;
                    DrNew["PosX_1"] = liPosX_From;
                    DrNew["PosY_1"] = liPosY + 18;
                    DrNew["Data4"] = "1"; // OutDrLineText Type으로 만듦
                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }
                // The kind-3 slot-3 text sits at the unit's left edge + 2, on the line, without a
                // Data4 override.
                drW = DXF_PwrClass.Get_LineDia_TextData(3, i, 3);
                if (drW != null)
                {
                    DrNew = m_PowerLn.NewRow();
                    DrNew.ItemArray = drW.ItemArray;
                    DrNew["PosX_1"] = DXF_PwrClass.OutDrNewposXL + 2;
                    DrNew["PosY_1"] = liPosY;
                    STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                }
                //전원파트7   
            }

        }

        /// <summary>
        /// 각각의 전원 배관에 Comment 생성
        /// </summary>
        private void make_Power_Comment(DXF_PowerLine_Class DXF_PwrClass, DataTable pdt_DXFPwr)
        {
            // The comment column sits 250 right of the outdoor left edge, with its top 150 above
            // the highest Y that get_MaxY_Coordinate reports.
            int liBasePosX = DXF_PwrClass.OutDrNewposXL + 250;
            int liBasePosY = DXF_PwrClass.get_MaxY_Coordinate() + 150;

            int liStdPosY = 0;

            DXF_PwrClass.PwerKind = 70;
            DataTable m_PowerLn = DXF_PwrClass.Make_PowerLine_Comment();

            for (int i = 0; i < m_PowerLn.Rows.Count; i++)
            {
                if (i == 0)
                {
                    // The first row fixes the offset that moves it onto the base Y. Every later
                    // row keeps its spacing relative to the first. With base 650 and a first
                    // PosY_1 of 40, the offset is 610, so a row with 25 lands at 635. An empty
                    // table writes nothing.
                    liStdPosY = liBasePosY - STC_GLB.Cnvrt_int(0, m_PowerLn.Rows[0]["PosY_1"].ToString());
                }

                int liNewPosY = liStdPosY + STC_GLB.Cnvrt_int(0, m_PowerLn.Rows[i]["PosY_1"].ToString());

                DataRow DrNew = m_PowerLn.NewRow();
                DrNew.ItemArray = m_PowerLn.Rows[i].ItemArray;
                DrNew["PosX_1"] = liBasePosX;
                DrNew["PosY_1"] = liNewPosY;
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
            }
        }





        /// <summary>
        /// Exp Kit 정보추가 
        /// </summary>
        private void make_Power_ExpLine(DXF_PowerLine_Class DXF_PwrClass)
        {
            // Passing true requests the Exp Kit rows. Each row becomes an ItemKind 9 line plus one
            // text per entry in its pipe-separated Data3 listing.
            DataTable DxfTable = DXF_PwrClass.Make_PowerLine_ExpKitSutoff(true);
            int iBaseSeqNo = 20000;
            for (int i = 0; i < DxfTable.Rows.Count; i++)
            {
                DataRow DrNew = DxfTable.NewRow();
                DrNew.ItemArray = DxfTable.Rows[i].ItemArray;
                DrNew["ItemKind"] = 9; //Line 배관
                // The chained assignment stores the parsed start X both in the row and in
                // objPosX_From. PosX_2 must hold an integer as text, or int.Parse throws.
                object objPosX_From = DrNew["PosX_1"] = int.Parse(string.Format("{0}", DrNew["PosX_2"]));
                DrNew["PosX_2"] = DXF_PwrClass.TtlPwrLineX;
                // The line is drawn 20 below the source PosY_1 and runs horizontally to the bus.
                // objPosY_From keeps that Y for the texts.
                object objPosY_From = DrNew["PosY_1"] = int.Parse(string.Format("{0}", DrNew["PosY_1"])) - 20;
                DrNew["PosY_2"] = DrNew["PosY_1"];

                string strListing = string.Format("{0}", DrNew["Data3"]); //실내기 목록 누적값

                // Line rows use SeqNo 10000 + i, while the texts draw from a separate counter
                // starting at 20000 that runs on across all rows.
                DrNew["SeqNo"] = 10000 + i;
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);

                //RBOX 정보 추가
                if (strListing != "")
                {
                    string[] stringSeparators = new string[] { "|" };
                    // A null or DBNull Data3 formats to an empty string and gets no text.
                    // StringSplitOptions.None keeps empty entries between pipes, each as its own
                    // text row.
                    string[] aryListindr = strListing.Split(stringSeparators, StringSplitOptions.None);
                    for (int j = 0; j < aryListindr.Length; j++)
                    {
                        DrNew = DxfTable.NewRow();
                        DrNew.ItemArray = DxfTable.Rows[i].ItemArray;
                        DrNew["ItemKind"] = 7; //Text 추가
                        DrNew["Data4"] = "1"; //Text 수정 가능

                        DrNew["PosX_1"] = int.Parse(objPosX_From.ToString()) + 2;
                        DrNew["Data1"] = aryListindr[j];
                        // With line Y 80 and Data2 "4.5" (truncated to 4), the first text lands at
                        // 80 + 4 + 2 = 86. Each further entry goes 7 lower: 79, 72, and so on.
                        // Data2 must parse as a float.
                        DrNew["PosY_1"] = int.Parse(objPosY_From.ToString()) + (int)float.Parse(string.Format("{0}", DrNew["Data2"])) + 2 - ((int)float.Parse(string.Format("{0}", DrNew["Data2"])) + 3) * j;
                        DrNew["SeqNo"] = iBaseSeqNo++;
                        STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                    }

                }
            }

        }



        /// <summary>
        /// Shutoff Kit 정보추가 
        /// </summary>
        private void make_Power_ShutOffLine(DXF_PowerLine_Class DXF_PwrClass)
        {

            int i;
            // Passing false requests the Shutoff Kit rows. They are handled like
            // make_Power_ExpLine apart from the Y offset and SeqNo ranges.
            DataTable DxfTable = DXF_PwrClass.Make_PowerLine_ExpKitSutoff(false);
            int iBaseSeqNo = 21000;
            for (i = 0; i < DxfTable.Rows.Count; i++)
            {
                DataRow DrNew = DxfTable.NewRow();
                DrNew.ItemArray = DxfTable.Rows[i].ItemArray;

                DrNew["ItemKind"] = 9; //Line 배관
                object objPosX_From = DrNew["PosX_1"] = int.Parse(string.Format("{0}", DrNew["PosX_2"]));
                DrNew["PosX_2"] = DXF_PwrClass.TtlPwrLineX;
                // The line sits 12 below the source PosY_1 (-20 + 8), i.e. 8 above where an Exp
                // Kit line from the same Y would go.
                object objPosY_From = DrNew["PosY_1"] = int.Parse(string.Format("{0}", DrNew["PosY_1"])) - 20 + 8;
                DrNew["PosY_2"] = DrNew["PosY_1"];

                // Line rows use 15000 + i, and texts count up from 21000.
                DrNew["SeqNo"] = 15000 + i;
                string strListing = string.Format("{0}", DrNew["Data3"]); //실내기 목록 누적값
                STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);

                //RBOX 정보 추가
                if (strListing != "")
                {
                    string[] stringSeparators = new string[] { "|" };
                    string[] aryListindr = strListing.Split(stringSeparators, StringSplitOptions.None);
                    for (int j = 0; j < aryListindr.Length; j++)
                    {
                        DrNew = DxfTable.NewRow();
                        DrNew.ItemArray = DxfTable.Rows[i].ItemArray;
                        DrNew["ItemKind"] = 7; //Text 추가
                        DrNew["Data1"] = aryListindr[j];
                        DrNew["Data4"] = "1"; //Text 수정 가능

                        DrNew["PosX_1"] = int.Parse(objPosX_From.ToString()) + 2;
                        DrNew["PosY_1"] = int.Parse(objPosY_From.ToString()) + (int)float.Parse(string.Format("{0}", DrNew["Data2"])) + 2 - ((int)float.Parse(string.Format("{0}", DrNew["Data2"])) + 3) * j;
                        DrNew["SeqNo"] = iBaseSeqNo++;
                        STC_GLB.mgo_Dba.UpInsert_T_DXF_New(DrNew);
                    }

                }
            }

        }

    }
}
