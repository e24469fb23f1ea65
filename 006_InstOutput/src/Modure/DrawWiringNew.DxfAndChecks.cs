/*
 * Records drawing entities as rows through Ins_T_DXF, and only when gb_DXFMode is set. Each writer
 * first resets the shared gd_PosX, gd_PosY and gs_Data arrays with init_DXFPara. It then fills the
 * slots it needs and writes the row with the current gs_OutdrIdx, gs_Series, gi_WrngKind and a
 * number from get_DXFSeqNo. Alongside these sit forward scans over g_IndrUnit and g_RbUnit that
 * look for non-future indoor units from a given index. make_List_bmp sizes a list-page bitmap from
 * the document kind and series and uses getCtrlCnvt to count EZ outdoor nodes next to an outdoor
 * unit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;
using Inst_Output.CustomTool;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        #region Drawing DXF Function
        /// <summary>
        /// DXF 실내기 Name Function.
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="ps_Outdr_UName"></param>
        private void DXF_Outdr_UnName(int pi_Outdr_Index, string ps_Outdr_UName)
        {
            // No position is set here, so the row carries whatever gd_PosX and gd_PosY hold after
            // init_DXFPara.
            if (gb_DXFMode)
            {
                
                init_DXFPara();

                // Slot order is unit name, then outdoor index as text, then an empty third field;
                // ToString on ps_Outdr_UName needs a non-null name.
                gs_Data[0] = ps_Outdr_UName.ToString();
                gs_Data[1] = pi_Outdr_Index.ToString();
                gs_Data[2] = "";

                // The row takes its sequence number from get_DXFSeqNo at call time, together with
                // the current shared gs_OutdrIdx, gs_Series and gi_WrngKind values.
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXF_Kind.Out_Name, gd_PosX, gd_PosY, gs_Data);
                
            }
        }

        private void DXF_Circle(Pen pp_Pen, int pi_PosX, int pi_PosY, int pi_Rudius, int pi_Color = (int)DXF_color.GREEN, int pi_Width = (int)DXF_Width.Normal, bool pi_Dash = false)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                // Param_11 holds the centre and Param_12's X holds the radius; Param_21 and
                // Param_22 are zeroed so no leftover line endpoints ride along.
                gd_PosX[(int)DXF_Para.Param_11] = pi_PosX;
                gd_PosY[(int)DXF_Para.Param_11] = pi_PosY;

                gd_PosX[(int)DXF_Para.Param_12] = pi_Rudius;
                gd_PosY[(int)DXF_Para.Param_12] = 0;

                gd_PosX[(int)DXF_Para.Param_21] = 0;
                gd_PosY[(int)DXF_Para.Param_21] = 0;
                gd_PosX[(int)DXF_Para.Param_22] = 0;
                gd_PosY[(int)DXF_Para.Param_22] = 0;

                // Every Y slot is negated to turn screen coordinates, where Y grows downward, into
                // drawing coordinates, where Y grows upward: a centre at (100, 40) is stored as
                // (100, -40), while the zero Y slots stay zero.
                for (int i = 0; i < (int)DXF_Para.Param_MAX; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }

                gs_Data[(int)DXF_Data.Data_1] = pi_Color.ToString();
                gs_Data[(int)DXF_Data.Data_2] = pi_Width.ToString();    // Thick
                // The dash style is written as the text "1" for dashed and "0" for solid.
                gs_Data[(int)DXF_Data.Data_3] = pi_Dash == false ? "0" : "1";   // Dash

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXF_Kind.Line_Circle, gd_PosX, gd_PosY, gs_Data);
            }
        }



        private void DXF_Size()
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                // Width and height go into Param_11 unflipped, unlike the circle positions,
                // because they are sizes rather than points.
                gd_PosX[(int)DXF_Para.Param_11] = g_Bitmap.Width;
                gd_PosY[(int)DXF_Para.Param_11] = g_Bitmap.Height;

                // gs_OutdrIdx is recomputed before the write and stays in the shared field, so
                // later DXF rows that read it use this value.
                gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXF_Kind.Size, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// 실내기 아니며, DXK 하나만 묶인 경우는 Return True
        /// </summary>
        /// <param name="p_RG"></param>
        /// <returns></returns>
        private bool Is_RCGrDXKOne(WireGroup p_RG)
        {
            bool rb_Ret = false;

            // Only a group whose first and last index match, meaning a single unit, can qualify; a
            // group of several units always returns false.
            if (p_RG.FstIdx == p_RG.LstIdx)
            {
                if (g_IndrUnit[p_RG.FstIdx].INDR_Type == (int)WiredUnitKind.DXK || g_IndrUnit[p_RG.FstIdx].INDR_Type == (int)WiredUnitKind.ChildDXK)
                {
                    rb_Ret = true;
                }
            }
            return rb_Ret;
        }

        //이후에 실내기가 있다면,
        private bool HasRealIndoor_AfterMe(int pi_idx)
        {
            bool rb_Ret = false;


            // The scan includes pi_idx itself and stops at the first NonFuture unit; an index at
            // or past dtViwIndoor.Count returns false.
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].FutureFlag == (int)enmFutureFlag.NonFuture)
                {
                    rb_Ret = true;
                    break;
                }
            }
            return rb_Ret;
        }

        //Rb unit 일때, 이후에 실내기가 있나?
        private bool HasRealIndoorRb_AfterMe(int pi_idx)
        {
            bool rb_Ret = false;

            // The scan starts after pi_idx and checks only indices that are also inside g_RbUnit.
            // An index qualifies when its RBinfo is non-negative and HasRealIndoor_SameRb finds a
            // NonFuture unit in its stage group.
            int i = pi_idx + 1;

            if (dtViwIndoor.Count > i)
            {
                for (int j = i; j < dtViwIndoor.Count; j++)
                {
                    if (j < g_RbUnit.Length)
                    {
                        if (g_RbUnit[j].RBinfo >= 0)
                        {
                            if (HasRealIndoor_SameRb(j) == true)
                            {
                                rb_Ret = true;
                                break;
                            }
                        }
                    }
                }
            }

            return rb_Ret;
        }
        /// <summary>
        /// 다음 Kind == Indoor 인데, FF 아닌 놈을 찾아서 Rb 인덱스 리턴
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <returns></returns>
        private int What_RealUnit_NextRb(int pi_idx)
        {
            int ri_Ret = -1;

            // This returns the RBinfo of the first NonFuture unit after pi_idx, or -1 if there is
            // none. The scan also stops at that unit when it lies past g_RbUnit, leaving -1.
            // Example: with pi_idx 2, unit 3 future and unit 4 NonFuture, the result is
            // g_RbUnit[4].RBinfo.
            int i = pi_idx + 1;

            if (dtViwIndoor.Count > i)
            {
                for (int j = i; j < dtViwIndoor.Count; j++)
                {
                    if (g_IndrUnit[j].FutureFlag == (int)enmFutureFlag.NonFuture)
                    {
                        if (j < g_RbUnit.Length)
                        {
                            ri_Ret = g_RbUnit[j].RBinfo;
                        }
                        break;
                    }

                }
            }

            return ri_Ret;
        }

        /// <summary>
        /// 내가 RB인 경우, 같은 Rbinfo 내에 진짜 Indoor가 있나?
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <returns></returns>
        private bool HasRealIndoor_SameRb(int pi_idx)
        {
            bool rb_Ret = false;

            if (pi_idx < g_RbUnit.Length)
            {
                // The group is defined by pi_idx's CurrentDan and RbDanInfo. The loop skips
                // non-matching units instead of stopping, so a matching unit further on still
                // counts across gaps.
                int i4 = g_RbUnit[pi_idx].CurrentDan;

                // Indexes run up to the indoor count, or to the end of g_RbUnit if that is
                // shorter than the view.
                for (int j = pi_idx; j < dtViwIndoor.Count && j < g_RbUnit.Length; j++)
                {
                    if (g_RbUnit[j].CurrentDan == i4)
                    {
                        if (g_RbUnit[j].RbDanInfo == g_RbUnit[pi_idx].RbDanInfo)
                        {
                            if (g_IndrUnit[j].FutureFlag == (int)enmFutureFlag.NonFuture)
                            {
                                rb_Ret = true;
                                break;
                            }
                        }
                    }
                }
            }

            return rb_Ret;
        }

        /// <summary>
        /// 내가 RB 이며, Indoor 일때.
        /// )20160321, Nozzle_No
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <returns></returns>
        private bool HasRealIndoor_SameRb4Nozzle(int pi_idx)
        {
            bool rb_Ret = false;

            if (pi_idx < g_RbUnit.Length)
            {
                //내 노즐번호.
                int i = g_RbUnit[pi_idx].NozzleNo;

                // Unlike the stage-group check, this scan ends at the first unit with a different
                // NozzleNo, so only the contiguous run sharing pi_idx's nozzle is examined.
                for (int j = pi_idx; j < dtViwIndoor.Count; j++)
                {
                    if (g_RbUnit[j].NozzleNo != i)
                    {
                        break;
                    }
                    if (g_IndrUnit[j].FutureFlag == (int)enmFutureFlag.NonFuture)
                    {
                        rb_Ret = true;
                        break;
                    }
                }
            }

            return rb_Ret;
        }


        #endregion

        //Bitmap 이미지. Draw export 생각해서 reference 가 나을듯.
        public void make_List_bmp(out Bitmap p_bmp, int pi_DocKind, String VRF_Index, String ps_Outdr_Index)
        {
            // i_Heigth stays 0 in branches that never compute it; those branches set gi_Height
            // directly.
            int i_Heigth = 0;
            string s_VRFIndex_Code = "1";

            // pi_DocKind picks the list page: 1, 2 and 3 are sized below, and any other value
            // falls to a fixed 640 x 1000. The chosen size is left in gi_Width and gi_Height for
            // the bitmap at the end.
            switch (pi_DocKind)
            {
                // 바닥형 도면 List P1
                case 1:
                    if (Utils._Series == enm_Series.FM.ToString() || Utils._Series == enm_Series.ML.ToString())
                    {
                        // 1020 x 1400 stays in effect when the lookups below find no rows.
                        gi_Width = 1020;
                        gi_Height = 1400;

                        // VRF 전부를 대상으로.
                        if (VRF_Index == "0")
                        {
                            DataTable dT = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, "", 0, 0, 0);
                            if (dT.Rows.Count > 0)
                            {
                                // Height grows with the outdoor row count. With gi_OutrBitwnY at
                                // 200 and 5 rows, FM gives 5*200+100 = 1100 and ML gives (5+1)*200
                                // = 1200.
                                int i_Div = gi_OutrBitwnY;
                                int i_Count = dT.Rows.Count;
                                if (Utils._Series == enm_Series.FM.ToString())
                                {
                                    i_Heigth = i_Count * i_Div + 100;
                                }
                                else
                                {
                                    i_Heigth = (i_Count + 1) * i_Div;
                                }
                                gi_Height = i_Heigth;
                            }
                        }
                        else
                        {
                            // Outdr Index 기반해서.
                            DataView dTView_VRF_Outdr = new DataView(Utils._dstOutdoorVRF.Tables[0]);
                            // ps_Outdr_Index is inserted into the filter unquoted, so it must be
                            // numeric text for the expression to parse.
                            dTView_VRF_Outdr.RowFilter = "Series='" + Utils._Series.ToString() + "' AND NetConv_Index=" + ps_Outdr_Index;
                            s_VRFIndex_Code = "1";
                            // If no outdoor row matches, the VRF code stays "1" and the height
                            // stays 1400.
                            if (dTView_VRF_Outdr.Count > 0)
                            {
                                s_VRFIndex_Code = dTView_VRF_Outdr[0]["VRF_Index"].ToString();

                                DataView dTView_VRF_Node = new DataView(Utils._dstVRFNode.Tables[0]);
                                dTView_VRF_Node.RowFilter = "VRF_Index=" + s_VRFIndex_Code.ToString() + " AND Series='" + Utils._Series + "' AND NetConv_Index=" + ps_Outdr_Index.ToString() + " AND Node_Kind='Outdoor'";
                                dTView_VRF_Node.Sort = "Node_Index";

                                int i_Div = gi_OutrBitwnY;
                                int i_Count = dTView_VRF_Node.Count;
                                if (Utils._Series == enm_Series.FM.ToString())
                                {
                                    i_Heigth = i_Count * i_Div + 100;
                                }
                                else
                                {
                                    // In this per-outdoor path ML adds 100 on top of the extra
                                    // row, unlike the all-VRF path above.
                                    i_Heigth = (i_Count + 1) * i_Div + 100;
                                }
                                gi_Height = i_Heigth;
                            }
                        }
                    }
                    else if (Utils._Series == enm_Series.SN.ToString())
                    {
                        gi_Width = 1020;
                        gi_Height = 1400;

                    }
                    else
                    {
                        DataView DTView_Indoor = CM.MakeDtView_Indoor(ps_Outdr_Index);


                        int i_Div = gi_IndrBitwn_Y;
                        // RB spacing replaces indoor spacing whenever any RB unit exists.
                        if (get_RB_UnitCount() != 0) i_Div = gi_RB_Bitwn_Y;

                        // 2019-11-12-화)

                        int i_RBA = getCtrlCnvt(Convert.ToInt32(ps_Outdr_Index));

                        // Displayed items are the indoor rows plus the EZ converters from
                        // getCtrlCnvt, split into rows of gi_IndrDrawMax, rounding up. Example: 13
                        // items with 6 per row gives 2 remainder 1, so 3 rows, and a height of
                        // (3+1)*i_Div, plus 200 below.
                        int i_DispCount = DTView_Indoor.Count + i_RBA;

                        int i_Count = i_DispCount / gi_IndrDrawMax;

                        if ((i_DispCount % gi_IndrDrawMax) > 0)
                        {
                            i_Count++;
                        }

                        i_Heigth = (i_Count + 1) * i_Div;

                        Calc_DaishiWidth();

                        gi_Width = 940;
                        gi_Height = i_Heigth + 200;
                    }
                    break;
                // 수배전반+리모컨 + (실내기+리모컨) + 기초공사 도면 List P2
                case 2:
                    string s_UpSeries = Utils._Series;
                    // 2017-09-12. 중국은 Node Table 을
                    // SNU 는 V2 테이블 Node 정보를 가져온다.
                    if (Utils._Series == enm_Series.SN.ToString() || Utils._Series == enm_Series.ML.ToString())
                    {
                        // For SN and ML, connection 0 is selected and V2 becomes the query series.
                        // The controller and outdoor lookups run before the switch back to 1, so
                        // moving them past that call changes which data they read.
                        CM.ChangeConnectMDB(0);
                        s_UpSeries = enm_Series.V2.ToString();
                    }

                    // 2017-09-12, 중국이면 UpSeries , SNU 면 V2, 본사면 SNU, FM
                    DataTable dst_VRF = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Q_VRF_Controller(s_UpSeries, "");

                    DataView DTView_VRF = new DataView(Utils._dstOutdoorVRF.Tables[0]);
                    DTView_VRF.RowFilter = "Outdr_Index=" + ps_Outdr_Index + " AND Series='" + s_UpSeries + "'";
                    // "1" is the fallback VRF code when no outdoor row matches.
                    s_VRFIndex_Code = "1";
                    if (DTView_VRF.Count > 0)
                    {
                        s_VRFIndex_Code = DTView_VRF[0]["VRF_Index"].ToString();
                    }


                    if (Utils._Series == enm_Series.SN.ToString() || Utils._Series == enm_Series.ML.ToString())
                    {
                        CM.ChangeConnectMDB(1);
                    }

                    int i_List_Count = 0;

                    DataView dTView = new DataView(dst_VRF);
                    // Controllers are listed two per line, rounding up: 5 matching controllers
                    // need 3 lines. An empty controller table leaves the count at 0.
                    if (dTView.Count > 0)
                    {
                        dTView.RowFilter = "VRF_Index=" + s_VRFIndex_Code.ToString() + " AND Series='" + s_UpSeries + "' AND OutdoorIndex=" + ps_Outdr_Index;
                        i_List_Count = dTView.Count / 2;
                        //홀수일때, 
                        if (dTView.Count % 2 != 0)
                        {
                            i_List_Count++;
                        }
                    }
                    i_Heigth = gi_List_Cntr_Height * i_List_Count;

                    // 2017-06-03. 컨트롤러 리스트 가로 조정.
                    if (Utils._Series == enm_Series.FM.ToString() || Utils._Series == enm_Series.ML.ToString())
                    {
                        gi_Width = 1280;
                        // FM and ML pages with no controller lines get 800 of extra space instead
                        // of 200.
                        if (i_List_Count == 0)
                        {
                            gi_Height = i_Heigth + gi_List_RC_Height + 800;
                        }
                        else
                        {
                            gi_Height = i_Heigth + gi_List_RC_Height + 200;
                        }

                    }
                    else if (Utils._Series == enm_Series.SN.ToString())
                    {
                        gi_Width = 1280;
                        gi_Height = i_Heigth + gi_List_Outdr_Height_SN + 200;
                    }
                    else
                    {
                        Calc_DaishiWidth();

                        gi_Width = 940;
                        gi_Height = i_Heigth + gi_List_Outdr_Height + gi_List_Indr_Height + 400;
                    }

                    break;
                // 실외기 리스트 P3
                case 3:
                    gi_Width = 960;
                    gi_Height = 1400;
                    break;
                default:
                    if (Utils._Series == enm_Series.FM.ToString() || Utils._Series == enm_Series.ML.ToString())
                    {
                        gi_Width = 640;
                        gi_Height = 1000;
                    }
                    else if (Utils._Series == enm_Series.SN.ToString())
                    {
                        gi_Width = 640;
                        gi_Height = 1000;

                    }
                    else
                    {
                        Calc_DaishiWidth();
                        gi_Width = 640;
                        gi_Height = 1000;
                    }
                    break;
            }

            // The same new bitmap is handed out through p_bmp and kept in bitMap, so both refer to
            // one instance.
            p_bmp = new Bitmap(gi_Width, gi_Height);
            bitMap = p_bmp;
        }

        /// <summary>
        /// This counts EZ-type outdoor nodes next to the given outdoor's node in SA_Seqno order,
        /// within gi_VRF_Index, looking both backward and forward.
        /// </summary>
        private int getCtrlCnvt(int pi_OutdoorIndex)
        {
            int ri_Ret = 0;

            DataView dTV = new DataView(dTbl_D_SA_Node);
            dTV.RowFilter = string.Format("VRF_Index={0} AND Outdr_Index={1} AND Node_Kind='Outdoor'"
                                          , gi_VRF_Index
                                          , pi_OutdoorIndex);

            // If the outdoor has no Outdoor node row, the count is 0.
            if (dTV.Count == 0) return ri_Ret;

            int i_SA_Seqno = Convert.ToInt32(dTV[0]["SA_Seqno"]);

            // The backward walk goes from the nearest lower sequence. It stops at a row owned by
            // another outdoor (a positive, different Outdr_Index) or at a Network node. Rows with
            // index 0 or this outdoor's index add one when their Outdr_Type is EZ.
            dTV.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno<{1}"
                                          , gi_VRF_Index
                                          , i_SA_Seqno);
            dTV.Sort = "SA_Seqno DESC";

            for (int i = 0, j = dTV.Count; i < j; i++)
            {
                int i_Outdr_Index = Convert.ToInt32(dTV[i]["Outdr_Index"]);

                if (i_Outdr_Index > 0 && i_Outdr_Index != pi_OutdoorIndex)
                {
                    break;
                }
                else if (dTV[i]["Node_Kind"].ToString() == "Network")
                {
                    break;
                }
                else
                {
                    if (Convert.ToInt32(dTV[i]["Outdr_Type"]) == (int)OutdrType.EZ)
                    {
                        ri_Ret++;
                    }
                }
            }

            // The forward walk uses the same rules. Example: sequences 3 and 4 are EZ rows with
            // index 0, sequence 5 is this outdoor, and sequence 6 is Network, which gives 2.
            dTV.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1}"
                                      , gi_VRF_Index
                                      , i_SA_Seqno);
            if (dTV.Count == 0) return ri_Ret;

            dTV.Sort = "SA_Seqno";

            for (int i = 0, j = dTV.Count; i < j; i++)
            {
                int i_Outdr_Index = Convert.ToInt32(dTV[i]["Outdr_Index"]);

                if (i_Outdr_Index > 0 && i_Outdr_Index != pi_OutdoorIndex)
                {
                    break;
                }
                else if (dTV[i]["Node_Kind"].ToString() == "Network")
                {
                    break;
                }
                else
                {
                    if (Convert.ToInt32(dTV[i]["Outdr_Type"]) == (int)OutdrType.EZ)
                    {
                        ri_Ret++;
                    }
                }
            }

            return ri_Ret;
        }

        /// <summary>
        /// The constructor copies only the four positions; the three lists keep their fresh empty
        /// instances.
        /// </summary>
        public class PskInfo
        {
            public List<int> outdoor_Index = new List<int>();
            public List<int> indoor_Index = new List<int>();
            public List<string> indoor_Name = new List<string>();
            public int posX_MasterOutdoor = -1;
            public int posY_MasterOutdoor = -1;
            public int posX_PskIcon = -1;
            public int posY_PskIcon = -1;

            public PskInfo(List<int> outdoor_Index_, List<int> indoor_Index_, List<string> indoor_Name_, int posX_MasterOutdoor_, int posY_MasterOutdoor_, int posX_PskIcon_, int posY_PskIcon_)
            {
                posX_MasterOutdoor = posX_MasterOutdoor_;
                posY_MasterOutdoor = posY_MasterOutdoor_;
                posX_PskIcon = posX_PskIcon_;
                posY_PskIcon = posY_PskIcon_;
            }
        }
    }
}
