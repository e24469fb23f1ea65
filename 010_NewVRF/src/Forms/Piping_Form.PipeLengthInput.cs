/*
 * Rebuilds the T_PipeLength rows for the current outdoor index and series, totals and checks the
 * entered refrigerant pipe lengths, and refreshes the piping form after an item is selected in the
 * list. set_PipeDia2TPipeLength and PipeLengthInput both walk the indoor units in g_IndrUnit stage
 * by stage through DanGrNo, then the outdoor combination rows from Get_OutdoorCombineName, taking
 * lengths from PipeCLength, PipeDLngth, PipeDXLength and _drawP.OutdrPLength. Both branch on
 * gi_HrFlag and filter pipes through _drawP.Is_AvailablePipe. The selection handler chains
 * rebuild, length check, slim-piping calculation, redraw and the RB nozzle check, in that order.
 * Shared form state (gd_TtlPPLength, g_IndrPipeLength, g_OutdrPipeLength, label8, the undo
 * buttons) is reset or refilled along the way.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using ClosedXML.Excel;
using NewVRF.Resources;
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using System.Drawing.Text;
using Ionic.Zip;

namespace NewVRF.Forms
{
	public partial class Piping_Form : Base_Form
	{

        /// <summary>
        /// T_PipeLengthに管径と配管長を登録
        /// </summary>
        private void set_PipeDia2TPipeLength()
        {
            // With no indoor units the method returns before the delete, so rows already stored
            // for this outdoor index stay untouched.
            if (g_IndrUnit == null) return;
            int iMaxdan = 0;
            string[] OutdrPLength;
            string sOutdr_Model;
            DataTable dtData;
            int iCnt;

            // When gi_HrFlag is 1, the deepest stage is the sum of the two values Hr_getMaxDan
            // returns, e.g. {3, 2} gives 5; otherwise getMaxMinDan returns it directly. The stage
            // loop below runs from 0 to iMaxdan inclusive.
            if (gi_HrFlag == 1)
            {
                int[] retD = _drawP.Hr_getMaxDan(g_IndrUnit[0], g_dtViwIndr.Count);
                iMaxdan = retD[0] + retD[1];
            }
            else
            {
                iMaxdan = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            }
            /* 現図面にあるﾃﾞｰﾀの削除 */
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series);
            // Outer loop over indoor units i, inner loop over stages ii; a stage at or beyond this
            // unit's DanGrNo.Count is skipped by the test just below, so units with fewer stages
            // simply stop early.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                for (int ii = 0; ii <= iMaxdan; ii++)
                {
                    if (ii < g_IndrUnit[i].DanGrNo.Count)
                    {
                        // 最後の段の場合
                        if (ii == g_IndrUnit[i].DanGrNo.Count - 1)
                        {
                            // ヘッダー
                            if (g_IndrUnit[i].HdrInfo != 0)
                            {
                                // A header is written only by the unit whose 1-based index equals
                                // DanGrNo at this stage, e.g. unit 0 when the value is 1, so other
                                // units sharing the stage do not write it.
                                if (g_IndrUnit[i].DanGrNo[ii] == i + 1)
                                {
                                    // kankin2 starts true and is cleared when SPInfo at this stage
                                    // is 100 or 200; when gi_HrFlag is 1 it is also cleared when
                                    // HeaderDan is below the RB unit's CurrentDan.
                                    bool kankin2 = true;
                                    if (gi_HrFlag == 1)
                                    {
                                        if (g_IndrUnit[i].HeaderDan < g_RbUnit[i].CurrentDan)
                                        {
                                            kankin2 = false;
                                        }
                                        else
                                        if (g_IndrUnit[i].SPInfo[ii] == 100 || g_IndrUnit[i].SPInfo[ii] == 200)
                                        {
                                            kankin2 = false;
                                        }
                                    }
                                    else
                                    {
                                        if (g_IndrUnit[i].SPInfo[ii] == 100 || g_IndrUnit[i].SPInfo[ii] == 200)
                                        {
                                            kankin2 = false;
                                        }
                                    }
                                    if (kankin2)
                                    {
                                        // Header diameters come from HdrInfo and the summed indoor
                                        // CD of this stage; the gas and liquid rows share one
                                        // length, PipeCLength[ii] converted by CnvertStdLemgth.
                                        double sumCd = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], ii);
                                        _PipeDia hdb = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, sumCd);
                                        string wipdia = hdb.Dia_Gas;
                                        double wpLeng = UC.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[ii]);
                                        // Wherever a diameter comes from a _PipeDia in this
                                        // method, kind 1 rows carry Dia_Gas and kind 2 rows carry
                                        // Dia_Liquid.
                                        if( _drawP.Is_AvailablePipe(i,ii))
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                                g_Outdr_Index.ToString(), Utils._Series, 1, wipdia, wpLeng);

                                        wipdia = hdb.Dia_Liquid;
                                        if (_drawP.Is_AvailablePipe(i, ii))
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                                g_Outdr_Index.ToString(), Utils._Series, 2, wipdia, wpLeng);

                                    }
                                }
                            }
                            //----本管指定可能箇所の管径をＤＢにインサート
                            //---ガスパイプ
                            string wdia = g_IndrUnit[i].PipeDiameter[ii][0].Dia_Gas;
                            // On the last stage the main pipe between indoor and outdoor units
                            // uses the first diameter entry PipeDiameter[ii][0] and the unit's
                            // PipeDLngth; availability is asked with stage -1, the same key
                            // PipeLengthInput uses for PipeDLngth.
                            double wLeng = UC.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                            if( _drawP.Is_AvailablePipe(i,-1 ))
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                    g_Outdr_Index.ToString(), Utils._Series, 1, wdia, wLeng);
                            //---液
                            wdia = g_IndrUnit[i].PipeDiameter[ii][0].Dia_Liquid;
                            if (_drawP.Is_AvailablePipe(i, -1))
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                    g_Outdr_Index.ToString(), Utils._Series, 2, wdia, wLeng);

                            // DX kit rows apply only to external DX kit types whose DXKitKind is
                            // 2; unlike the rows above, they are inserted without an
                            // Is_AvailablePipe check.
                            if( CM.Is_External_DxKit_Type( g_IndrUnit[ i ].INDR_Type ) )
                                if (DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == 2)
                                {
                                    string[] dxdia = DA.Get_PipeSize_DX(g_IndrUnit[i].INDR_Model,
                                        gb_PPSlm_C, gb_PPSlm_Lq);
                                    // The sizes from Get_PipeSize_DX are passed with the indoor
                                    // unit count to Change_GasPipe_PipeSizeB_2DXKit, and the
                                    // returned array supplies index 3 for gas rows and index 2 for
                                    // liquid rows.
                                    dxdia = CM.Change_GasPipe_PipeSizeB_2DXKit(g_dtViwIndr.Count, dxdia);
                                    //配管長のみが異なるので以下ループで分ける
                                    List<string> lstDXLng = g_IndrUnit[i].PipeDXLength;
                                    // Every PipeDXLength entry gives a kind 2 row, and only the
                                    // first two also give a kind 1 row; three lengths, for
                                    // example, yield three kind 2 rows and two kind 1 rows.
                                    for (int iDX = 0; iDX < lstDXLng.Count; iDX++)
                                    {
                                        wLeng = UC.CnvertStdLemgth(lstDXLng[iDX]);
                                        if (iDX < 2)
                                        {
                                            wdia = dxdia[3];
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                                g_Outdr_Index.ToString(), Utils._Series, 1, wdia, wLeng);
                                        }
                                        wdia = dxdia[2];
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                            g_Outdr_Index.ToString(), Utils._Series, 2, wdia, wLeng);
                                    }
                                }
                        }
                        else
                        {
                            // ヘッダー
                            bool kankin = false;
                            // For a stage that is not the last, kankin starts false. Without
                            // gi_HrFlag 1 it is always true; with it, it is true when HeaderDan is
                            // below CurrentDan or when the next stage's SPInfo is 100 or 200. This
                            // mirrors the last-stage test, which looks at the current stage
                            // instead.
                            if (gi_HrFlag == 1)
                            {
                                if (g_IndrUnit[i].HeaderDan < g_RbUnit[i].CurrentDan)
                                {
                                    kankin = true;
                                }
                                else
                                if (g_IndrUnit[i].SPInfo[ii + 1] == 100 || g_IndrUnit[i].SPInfo[ii + 1] == 200)
                                {
                                    kankin = true;
                                }
                            }
                            else
                            {
                                kankin = true;
                            }

                            // The header is written only at the stage equal to HeaderDan, and only
                            // by the unit whose 1-based index matches DanGrNo there.
                            if( kankin )
                                if (g_IndrUnit[i].HeaderDan == ii && g_IndrUnit[i].DanGrNo[ii] == i + 1)
                                {
                                    double sumCd = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], ii);
                                    _PipeDia hdb = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, sumCd);
                                    string wipdia = hdb.Dia_Gas;
                                    double wpLeng = UC.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[ii]);
                                    if (_drawP.Is_AvailablePipe(i, ii))
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                            g_Outdr_Index.ToString(), Utils._Series, 1, wipdia, wpLeng);

                                    wipdia = hdb.Dia_Liquid;
                                    if (_drawP.Is_AvailablePipe(i, ii))
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                            g_Outdr_Index.ToString(), Utils._Series, 2, wipdia, wpLeng);

                                }
                        }


                        //----本管指定可能箇所の管径をＤＢにインサート
                        // 接続配管有りの場合
                        if (g_IndrUnit[i].SPInfo[ii] == 1 || g_IndrUnit[i].SPInfo[ii] == 100 || g_IndrUnit[i].SPInfo[ii] == 200)
                        {
                            //---ガスパイプ
                            string wdia = g_IndrUnit[i].PipeDiameter[ii][2].Dia_Gas;
                            // Connecting pipe rows are written at every stage, the last included,
                            // when SPInfo is 1, 100 or 200; they use the third diameter entry
                            // PipeDiameter[ii][2] and the stage's PipeCLength.
                            double wLeng = UC.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[ii]);
                            if (_drawP.Is_AvailablePipe(i, ii))
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                    g_Outdr_Index.ToString(), Utils._Series, 1, wdia, wLeng);
                            //---液
                            wdia = g_IndrUnit[i].PipeDiameter[ii][2].Dia_Liquid;
                            if (_drawP.Is_AvailablePipe(i, ii))
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                    g_Outdr_Index.ToString(), Utils._Series, 2, wdia, wLeng);

                        }
                        
                        // RB unit rows apply only when gi_HrFlag is 1, g_RbUnit exists, the RB
                        // unit's CurrentDan equals this stage and RBinfo is 0, 2, 3 or 4; RBinfo 1
                        // or 5, for example, writes nothing here.
                        if (gi_HrFlag == 1)
                        {
                            if (g_RbUnit != null)
                            {
                                if (g_RbUnit[i].CurrentDan == ii)
                                {
                                    if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))
                                    {
                                        // Both branches insert the RB unit's gas and liquid
                                        // diameters with the stage's PipeCLength and skip any side
                                        // whose diameter is null.
                                        if (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].RB_Mconnect > 0 && g_RbUnit[i].RB_Mconnect != i + 1)
                                        {
                                            double wLeng = UC.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[ii]);
                                            string wdia = g_RbUnit[i].PipeDiameter.Dia_Gas;
                                            if (wdia != null)
                                                if (_drawP.Is_AvailablePipe(i, ii))
                                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                                        g_Outdr_Index.ToString(), Utils._Series, 1, wdia, wLeng);
                                            // 液部分
                                            wdia = g_RbUnit[i].PipeDiameter.Dia_Liquid;
                                            if (wdia != null)
                                                if (_drawP.Is_AvailablePipe(i, ii) )
                                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                                        g_Outdr_Index.ToString(), Utils._Series, 2, wdia, wLeng);
                                        }
                                        else
                                        {
                                            // ガスパイプ
                                            double wLeng = UC.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[ii]);
                                            string wdia = g_RbUnit[i].PipeDiameter.Dia_Gas;
                                            if (wdia != null)
                                                if (_drawP.Is_AvailablePipe(i, ii))
                                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                                        g_Outdr_Index.ToString(), Utils._Series, 1, wdia, wLeng);
                                            // 液部分
                                            wdia = g_RbUnit[i].PipeDiameter.Dia_Liquid;
                                            if (wdia != null)
                                                if (_drawP.Is_AvailablePipe(i, ii))
                                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                                        g_Outdr_Index.ToString(), Utils._Series, 2, wdia, wLeng);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The outdoor connection section reads segment lengths from _drawP.OutdrPLength by
            // position and takes diameters per combination row.
            OutdrPLength = _drawP.OutdrPLength;

            sOutdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            dtData = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(sOutdr_Model);
            iCnt = dtData.Rows.Count;
            // Only combinations of more than one outdoor unit add rows here; a single outdoor unit
            // adds none.
            if (iCnt > 1)
            {
                for (int ii = 0; ii < iCnt; ii++)
                {
                    // get_OutdrPipeDia returns sizes joined by 'x'. With gi_HrFlag 1, index 2 goes
                    // to kind 1 and index 0 to kind 2; otherwise index 1 and index 0. Row ii
                    // always uses OutdrPLength[ii].
                    string[] wdia = _drawP.get_OutdrPipeDia(0, ii, dtData,"").Split('x');
                    double wLeng = UC.CnvertStdLemgth(OutdrPLength[ii]);
                    if (gi_HrFlag == 1)     // ガス配管・液配管の入替え
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                            g_Outdr_Index.ToString(),Utils._Series, 1, wdia[2], wLeng);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                            g_Outdr_Index.ToString(), Utils._Series, 2, wdia[0], wLeng);

                        // At the third row (ii 2) a second segment is added from
                        // get_OutdrPipeDia(1, ...) with length OutdrPLength[3].
                        if (ii == 2 )
                        {
                            string[] wdia3 = _drawP.get_OutdrPipeDia(1, ii, dtData, "").Split('x');
                            wLeng = UC.CnvertStdLemgth(OutdrPLength[3]);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                g_Outdr_Index.ToString(), Utils._Series, 1, wdia3[2], wLeng);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                g_Outdr_Index.ToString(), Utils._Series, 2, wdia3[0], wLeng);
                        }
                    }
                    else
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                            g_Outdr_Index.ToString(), Utils._Series, 1, wdia[1], wLeng);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                            g_Outdr_Index.ToString(), Utils._Series, 2, wdia[0], wLeng);

                        // Without gi_HrFlag 1, the extra segments depend on the count. Three units
                        // add OutdrPLength[3] at ii 2. Four units add two segments at ii 3, with
                        // ids "1" and "2" and lengths OutdrPLength[4] and [5], so four units give
                        // six rows per kind.
                        if (iCnt < 4)
                        {
                            if (ii == 2 )
                            {
                                string[] wdia3 = _drawP.get_OutdrPipeDia(1, ii, dtData, "").Split('x');
                                wLeng = UC.CnvertStdLemgth(OutdrPLength[3]);
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                    g_Outdr_Index.ToString(), Utils._Series, 1, wdia3[1], wLeng);
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                    g_Outdr_Index.ToString(), Utils._Series, 2, wdia3[0], wLeng);
                            }
                        }
                        else
                        {
                            if (iCnt == 4 && ii == 3 )
                            {
                                for (int idiv = 0; idiv < 2; idiv++)
                                {
                                    string iID = (idiv + 1).ToString();
                                    string[] wdia3 = _drawP.get_OutdrPipeDia(1, ii, dtData, iID).Split('x');
                                    wLeng = UC.CnvertStdLemgth(OutdrPLength[idiv + 4]);

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                        g_Outdr_Index.ToString(), Utils._Series, 1, wdia3[1], wLeng);
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(
                                        g_Outdr_Index.ToString(), Utils._Series, 2, wdia3[0], wLeng);
                                }
                            }
                        }
                    }
                }
            }
        }

        #region PipeLengthInput()

        /// <summary>
        /// 配管長を集計し、未入力・下限値未満の配管をチェックする
        /// </summary>
        /// <param name="pi_Kind">
        /// 配管長が下限値未満の場合は1
        /// </param>
        private int PipeLengthInput(out int pi_Kind)
        {
            // The result is 0 when nothing is flagged, i+1 for indoor unit i, or a negative code
            // for an outdoor connection segment. Later findings overwrite earlier ones, so the
            // last pipe flagged wins. pi_Kind stays 1 once set, even if a later zero-length
            // finding replaces iRes.
            int iRes = 0;
            // gd_TtlPPLength is rebuilt from zero on every call; gd_TotalRefg is only zeroed here.
            gd_TtlPPLength = 0;
            gd_TotalRefg = 0;
            double iPipLeng = 0;
            pi_Kind = 0;

            // The pen is handed to the per-unit drawing calls below, which are used here for the
            // piping length they return.
            Pen penRed = new Pen(Color.Blue, 3);
            // Both lists are refilled in order: one entry per indoor unit, and one entry per
            // outdoor segment plus the first-stage length.
            g_IndrPipeLength.Clear();  //インドア機器連結パイプ長を初期化
            g_OutdrPipeLength.Clear(); //アウトドア連結パイプ長を初期化

            // The longest and shortest indoor lengths are tracked by index. Because the
            // comparisons are strict, ties keep the first index; the max index stays -1 unless
            // some length exceeds 0, and the min index stays -1 unless some length is below 90000.
            // For example, lengths 12, 30 and 8 give max index 1 and min index 2.
            double lastonebyone = 0;
            gi_MaxPlengthIndrIdx = -1;
            double maxonebyone = 90000;
            gi_MinPlengthIndrIdx = -1;

            #region 液管配管関数
            // ガス管配管情報
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                double tm1 = 0;
                double plength = 0;
                int[] ret = new int[2];
                // When gi_HrFlag is 1, the Hr drawing call also fills ret, which later decides
                // which branch pipes count; the V2 call's extra outputs _wd2w and plength are not
                // used here.
                if (gi_HrFlag == 1)
                    tm1 = _drawP.Draw_EachIndoorPiping_Hr(penRed, i, false, true, out ret);
                else
                {
		    double _wd2w;
                    tm1 = _drawP.Draw_EachIndoorPiping_V2(penRed, i, false, true, out _wd2w, out plength);
                }
                g_IndrPipeLength.Add(tm1);

                if (lastonebyone < tm1)
                {
                    lastonebyone = tm1;
                    gi_MaxPlengthIndrIdx = i;
                }
                if (maxonebyone > tm1)
                {
                    maxonebyone = tm1;
                    gi_MinPlengthIndrIdx = i;
                }


                #region singleIndrPipeLength
                // 単管配管情報(室内外機間)
                string inPipeLength = g_IndrUnit[i].PipeDLngth;
                // A blank or zero main length flags unit i only when Is_AvailablePipe(i, -1). A
                // non-zero length on an available pipe must pass the lower-limit check, and a
                // failure sets pi_Kind to 1. On an unavailable pipe the length is reset to 0, so
                // only available pipes add to the total.
                if (inPipeLength.Trim() != "")
                {
                    // パイプ長さを取得
                    iPipLeng = UC.CnvertStdLemgth(inPipeLength);

                    if (iPipLeng == 0)
                    {
                        if (_drawP.Is_AvailablePipe(i, -1))
                            iRes = (i + 1);  //配管長エラーMSG
                    }
                    else
                        if (_drawP.Is_AvailablePipe(i, -1))
                            if (!_drawP.Check_LowLimit_PipingLength(i, -1, iPipLeng))
                            {
                                iRes = (i + 1);  //配管長エラーMSG
                                pi_Kind = 1;
                            }
                            else { }
                        else
                        {
                            iPipLeng = 0;
                        }

                }
                else
                {
                    iPipLeng = 0;
                    if (_drawP.Is_AvailablePipe(i, -1))
                        iRes = (i + 1);
                }
                gd_TtlPPLength = gd_TtlPPLength + iPipLeng;

                /* DX GasI/F の配管長加算 */
                if( DA.Get_DXKitKind( g_IndrUnit[ i ].INDR_Model ) == 2 )
                {
                    // For DXKitKind 2, each PipeDXLength entry is added to the total, and a zero
                    // entry flags the unit whether or not the pipe is available; these lengths get
                    // no lower-limit check.
                    List<string> lstDxLeng = g_IndrUnit[i].PipeDXLength;
                    for (int kDX = 0; kDX < lstDxLeng.Count; kDX++)
                    {
                        iPipLeng = UC.CnvertStdLemgth(lstDxLeng[kDX]);
                        if (iPipLeng == 0)
                            iRes = (i + 1);  //配管長エラーMSG
                        gd_TtlPPLength = gd_TtlPPLength + iPipLeng;
                    }
                }
                #endregion

                #region splitpath
                // 分流管配管情報
                for (int j = 0; j < g_IndrUnit[i].DanGrNo.Count; j++)
                {
                    // When gi_HrFlag is 1, for units after the first and stages after the first, a
                    // ret value other than 1 zeroes the first diameter entry's X and Y. The test
                    // below then skips this pipe, and because the write goes into g_IndrUnit, the
                    // zeroed position stays for any later reader.
                    if (gi_HrFlag == 1 && i != 0 && j != 0)
                    {
                        if (ret[j] != 1)
                        {
                            g_IndrUnit[i].PipeDiameter[j][0].X = 0;
                            g_IndrUnit[i].PipeDiameter[j][0].Y = 0;
                        }
                    }
                    // A branch pipe is counted only when its first diameter entry has a non-zero X
                    // or Y position.
                    if (g_IndrUnit[i].PipeDiameter[j][0].X != 0 || g_IndrUnit[i].PipeDiameter[j][0].Y != 0)
                    {
                        // 接続管がある時
                        if (g_IndrUnit[i].PipeCLength[j] != "")
                        {
                            // パイプ長さを取得
                            iPipLeng = UC.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                            // A zero or empty branch length flags the unit only if the pipe is
                            // available and adds 0 to the total.
                            if (iPipLeng == 0)
                            {
                                if (_drawP.Is_AvailablePipe(i, j))
                                    iRes = (i + 1);
                            }
                            else
                            {
                                if (_drawP.Is_AvailablePipe(i, j))
                                {
                                    // A pipe on which IsRb4JointPipeLine is true is exempt from
                                    // the lower-limit check but still counts its length.
                                    if (!_drawP.IsRb4JointPipeLine(i, j) &&
                                        !_drawP.Check_LowLimit_PipingLength(i, j, iPipLeng))
                                    {
                                        iRes = (i + 1);  //配管長エラーMSG
                                        pi_Kind = 1;
                                    }
                                    else { }
                                }
                                else
                                {
                                    // A non-zero length on an unavailable branch pipe is dropped
                                    // from the total.
                                    iPipLeng = 0;
                                }
                            }

                        }
                        else  // 入力しない場合は
                        {
                            iPipLeng = 0;
                            if (_drawP.Is_AvailablePipe(i, j))
                                iRes = (i + 1);
                        }
                        gd_TtlPPLength = gd_TtlPPLength + iPipLeng;
                    }
                }
                #endregion
            }

            #endregion
            #region 室外ガス管配管関数
            // 室外機ガス管配管情報
            iPipLeng = 0;
            // The number of outdoor combination rows decides how many OutdrPLength entries are
            // read: none for 1, two for 2, four for 3 and six for 4. Any other count reads nothing
            // and adds nothing to g_OutdrPipeLength.
            string sOutdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable dtData = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(sOutdr_Model);
            int icnt = dtData.Rows.Count;
            const int iMaxSetKind = 6;
            double[] OutLength = new double[iMaxSetKind];

            string[] OutdrPLength = _drawP.OutdrPLength;
            switch (icnt)
            {
                // For a single outdoor unit nothing is added to the total. When a header is
                // connected in the drawing and gi_HrFlag is 0, unit 0's first-stage PipeCLength is
                // overwritten with "0.0" in g_IndrUnit before being recorded.
                case 1: // 単体機
                    iPipLeng = 0;
                    if (_drawP.IsConnectHeaderatDraw() && gi_HrFlag == 0)
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    double avalue = UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]);
                    g_OutdrPipeLength.Add(avalue); // 外機箇所の配管データ挿入
                    break;
                case 2: // 2連結
                    OutLength[0] = UC.CnvertStdLemgth(OutdrPLength[0]);
                    OutLength[1] = UC.CnvertStdLemgth(OutdrPLength[1]);
                    // For two units, a zero first segment gives -1; a zero second segment, or one
                    // below the lower limit (which also sets pi_Kind 1), gives -2. The first
                    // segment is only tested for zero; for example, lengths 5 and 0 give -2.
                    if (OutLength[0] == 0)
                        iRes = -1;
                    else
                        if (OutLength[1] == 0)
                            iRes = -2;
                        else
                            if (!_drawP.Check_LowLimit_PipingLength_Value(OutLength[1]))
                            {
                                iRes = -2;
                                pi_Kind = 1;
                            }
                            else { }

                    // Both lengths go into the total even when an error was found, and
                    // g_OutdrPipeLength gets three entries: the first-stage length, then the two
                    // segments.
                    iPipLeng = OutLength[0] + OutLength[1];
                    if (_drawP.IsConnectHeaderatDraw() && gi_HrFlag == 0)
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    g_OutdrPipeLength.Add(UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0])); // 外機箇所の配管データ挿入
                    for (int idiv = 0; idiv < 2; idiv++)
                        g_OutdrPipeLength.Add(OutLength[idiv]);
                    break;
                case 3: // 3連結
                    OutLength[0] = UC.CnvertStdLemgth(OutdrPLength[0]);
                    OutLength[1] = UC.CnvertStdLemgth(OutdrPLength[1]);
                    OutLength[2] = UC.CnvertStdLemgth(OutdrPLength[2]);
                    OutLength[3] = UC.CnvertStdLemgth(OutdrPLength[3]);
                    // For three units the codes are -1 for segment 0, -2 for segment 1, and -3 for
                    // segment 2 or 3 being zero or below the lower limit; segments 0 and 1 get no
                    // lower-limit check.
                    if (OutLength[0] == 0) { iPipLeng = 0; iRes = -1; }
                    else
                    if (OutLength[1] == 0) { iPipLeng = 0; iRes = -2; }
                    else
                    if (OutLength[2] == 0 || OutLength[3] == 0) { iPipLeng = 0; iRes = -3; }
                    else
                        if (!_drawP.Check_LowLimit_PipingLength_Value(OutLength[2]))
                        {
                            iRes = -3;
                            pi_Kind = 1;
                        }
                        else
                            if (!_drawP.Check_LowLimit_PipingLength_Value(OutLength[3]))
                            {
                                iRes = -3;
                                pi_Kind = 1;
                            }
                            else { }
                    // The total sums all four lengths regardless of the code set above, so the
                    // iPipLeng = 0 inside the error branches does not carry through.
                    iPipLeng = UC.CnvertStdLemgth(OutdrPLength[0]) + UC.CnvertStdLemgth(OutdrPLength[1]);
                    iPipLeng = iPipLeng + UC.CnvertStdLemgth(OutdrPLength[2]) + UC.CnvertStdLemgth(OutdrPLength[3]);
                    if (_drawP.IsConnectHeaderatDraw() && gi_HrFlag == 0)
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    // g_OutdrPipeLength gets five entries here: the first-stage length, then four
                    // segments.
                    g_OutdrPipeLength.Add(UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0])); // 外機箇所の配管データ挿入
                    for (int idiv = 0; idiv < 4; idiv++)
                        g_OutdrPipeLength.Add(OutLength[idiv]);
                    break;
                case 4:
                    // 混合 ４系統
                    int icDivMax = 6;
                    for (int i = 0; i < icDivMax; i++)
                    {
                        OutLength[i] = UC.CnvertStdLemgth(OutdrPLength[i]);
                    }
                    // For four units the first zero segment in order sets the code: index 0 to 3
                    // give -(i+1), index 4 gives -1 and index 5 gives -4. For example, lengths {3,
                    // 4, 2, 6, 0, 5} stop at index 4 and give -1.
                    for (int i = 0; i < icDivMax; i++)
                    {
                        if (OutLength[i] == 0)
                        {
                            iRes = -(i + 1);
                            if (i == 4)
                            {
                                iRes = -1;
                                break;
                            }
                            if (i == 5)
                            {
                                iRes = -4;
                                break;
                            }
                            break;
                        }
                    }
                    // The lower-limit pass runs only when iRes is still 0. That value also
                    // reflects indoor findings, so an indoor code skips this pass, and it uses the
                    // same index-to-code mapping as the zero check.
                    if (iRes == 0)
                    {
                        for (int i = 0; i < icDivMax; i++)
                        {
                            if (!_drawP.Check_LowLimit_PipingLength_Value(OutLength[i]))
                            {
                                pi_Kind = 1;
                                iRes = -(i + 1);
                                if (i == 4)
                                {
                                    iRes = -1;
                                    break;
                                }
                                if (i == 5)
                                {
                                    iRes = -4;
                                    break;
                                }
                                break;
                            }
                        }
                    }

                    // All six lengths are summed regardless of any error code.
                    iPipLeng = 0;
                    for (int i = 0; i < icDivMax; i++)
                        iPipLeng = iPipLeng + UC.CnvertStdLemgth(OutdrPLength[i]);
                    if (_drawP.IsConnectHeaderatDraw() && gi_HrFlag == 0)
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    // g_OutdrPipeLength gets seven entries here: the first-stage length, then six
                    // segments.
                    g_OutdrPipeLength.Add(UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0])); // 外機箇所の配管データ挿入
                    for (int i = 0; i < icDivMax; i++)
                        g_OutdrPipeLength.Add(OutLength[i]);
                    break;
            }
            // The outdoor segment total is added to the indoor main, DX and branch total built in
            // the loop above.
            gd_TtlPPLength += iPipLeng;
            return iRes;

            #endregion
        }
        /// <summary>
        /// 適正冷媒量と実際冷媒量のﾗﾍﾞﾙを空欄にする初期化
        /// </summary>
        private void init_ActualValue()
        {
            // Blanks the four result labels and zeros dg_CheckRefg, gd_TotalRefg and
            // gd_TtlPPLength; PipeLengthInput also zeros the last two on its own.
            lbl_ActPLength.Text = "";
            lbl_TtalPLength.Text = "";
            lbl_Refrigirant.Text = "";
            lbl_RefrigirantMass.Text = "";
            dg_CheckRefg = 0; //適正冷媒量
            gd_TotalRefg = 0; //実際の冷媒量
            gd_TtlPPLength = 0; //主管と分岐管の配管長の合計
        }

        #endregion

        #region リスト選択後処理

        /// <summary>
        /// Runs after a list item is selected. It rebuilds connection data, lets Ontdoor_ReSelect
        /// decide whether to go on, recomputes lengths and slim piping while checkBox3 is checked
        /// in draw mode 0, redraws, then clears undo history and reruns the RB nozzle check.
        /// </summary>
        private void evviren_ListView1_AfterItemeSelectd(object sender, System.EventArgs e)
        {
            // The picture and result values are cleared first, so a half-finished refresh never
            // shows the previous drawing's figures.
            pictureBox1.Image = null;
            // 図面情報クリア
            this.init_ActualValue();

            Cursor.Current = Utils.WaitCursol(true);
            set_stsMessage = "";
            gi_UnitKind = 0;
            // Connection info is rebuilt, the slim-success state is set from the current outdoor
            // row, and the undo backup file is cleared before any length work.
            this.MakeConnectInfo();
            CM.Set_SlimSuccess(Utils._dtRowOutdoor);
            CM.Clear_UndoBackUpFile();

            // 配管長に関する処理
            if (checkBox3.Checked && gb_Plengthchange)
            {
                // Pipe-length info is rebuilt only when checkBox3 is checked and gb_Plengthchange
                // is set; the flag is then cleared, so the rebuild happens once per change.
                gCF_Piping.MakePipeLengthInfo(this._drawP, this.g_dtViwIndr, this.g_IndrUnit); // 配管長に関する処理
                gb_Plengthchange = false;
            }
            Serch_PressSensor_Index(false);

            // When Ontdoor_ReSelect returns false, only the slim group box and press-sensor box
            // visibility are updated before returning, so the redraw, the undo reset and the
            // nozzle check below are skipped.
            if (!Ontdoor_ReSelect())
            {
                groupBox4.Visible = CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                PressSensorKit_SmilmBoxVisible();
                return;
            }

            label8.Visible = false;
            // gb_PLngthChange is a separate field from gb_Plengthchange above; it is set before
            // each PipeLengthCheckStream call in this form.
            gb_PLngthChange = true;
            if (checkBox3.Checked && g_DrawMode == 0)
            {
                PipeLengthCheckStream();  
                bool blMade = true;
                // If the stored ActPLength differs from realActPLength, the length change is
                // applied and SlmAppFlg is reset to 0, which later forces blRes to true.
                double mcmClt = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());
                double mcmDBD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
                if (mcmClt != mcmDBD)
                {
                    blMade = PipeLengthChange(false);
                    Utils._dtRowOutdoor["SlmAppFlg"] = 0;
                }
                if (blMade)
                {
                    // blRes is true when SlmAppFlg is 0, or when it is not 0 and Outdr_Status is
                    // 3; it is passed to Calc_SlimPiping.
                    bool blRes = false;
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
                        Utils._dtRowOutdoor["SlmAppFlg"].ToString()) == 0)
                    {
                        blRes = true;
                    }
                    else
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
                            Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 3)
                        {
                            blRes = true;
                        }
                    }
                    // label8 is shown only when Calc_SlimPiping succeeds and _SlmSuccess is set,
                    // and in that case the outcome is stored in the row as SlmSuccess 1 or 0; on
                    // any failure path label8 stays hidden.
                    if (Calc_SlimPiping(blRes))
                    {
                        if (Utils._SlmSuccess)
                        {
                            label8.Visible = true;
                        }
                        else
                        {
                            label8.Visible = false;
                        }
                        Utils._dtRowOutdoor["SlmSuccess"] = Utils._SlmSuccess ? 1 : 0;
                    }
                    else
                    {
                        label8.Visible = false;
                    }
                }
                else
                {
                    label8.Visible = false;
                }
            }

            // After the redraw the length check runs again, under the same checkBox3 and
            // draw-mode-0 condition, so it sees the new drawing.
            DrawPipingForm(false);

            if (checkBox3.Checked && g_DrawMode == 0)
            {
                gb_PLngthChange = true;
                PipeLengthCheckStream();
            }
            // With the error panel visible, the selection-changed handler is called directly so
            // that the error view follows the new drawing.
            if (checkBox3.Checked && panel5.Visible)
            {
                dg_Error_SelectionChanged(dg_Error, null);
            }
            // リストﾎﾞｯｸｽのｱｲﾃﾑ選択後はUnDoﾎﾞﾀﾝを使わせず
            _drawP.initHistory();
            // A new selection starts a fresh history: both undo and redo are disabled and the form
            // is marked unmodified.
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;
            _ModifyFlg = false;

            // RBマルチのノズル能力チェック
            Check_RBMulch_NozzleCapa();
            // The nozzle check may edit and redraw the layout, so button enabling and group box
            // visibility are set only after it runs.
            PipingFormObjectEnable();
            groupBox4.Visible = CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            // A layout that includes a future unit always hides the slim piping group box,
            // whatever SlimPipeGrBox_Visible returned.
            if (_drawP.Is_IncludeFutureUnit())
                groupBox4.Visible = false;
            PressSensorKit_SmilmBoxVisible();

            // The wait cursor is restored before Disp_Rise_Information runs.
            Cursor.Current = Utils.WaitCursol(false);

            Disp_Rise_Information();
        }

        #endregion


        /// <summary>
        /// RBマルチのノズル能力チェック
        /// </summary>
        private void Check_RBMulch_NozzleCapa()
        {
            // RB4の場合の多連RBユニットのノズル能力チェック
            if (gi_HrFlag == 1)
            {
                // blRes records whether at least one automatic edit was applied; idxz starts at 1
                // so the loop body runs at least once.
                bool blRes = false;
                int idxz = 1;
                // The check repeats while Rb4NozzleCapaCheck returns an index of 0 or more. The
                // loop ends on a negative result or when the automatic edit is not made, so it
                // keeps going until the check passes, returns -9999 or another negative value, or
                // the edit fails. An edit that never clears the condition would loop forever.
                while (idxz >= 0)
                {
                    // Rb4NozzleCapaCheck receives the outdoor type and the RB unit shut-off valve
                    // flag from the current outdoor row.
                    idxz = Rb4NozzleCapaCheck(Utils._dtRowOutdoor["Outdr_Type"].ToString(), // 外機型式
                        Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));     // Shut-Offﾊﾞﾙﾌﾞの有無

                    if (idxz >= 0)
                    {
                        // On a successful edit the indoor units are re-read from _drawP, actions
                        // are reset, the form is redrawn, marked modified and given outdoor status
                        // 0, and the next pass checks the edited layout.
                        if (_drawP.Engine_EditRbMulti())
                        {
                            g_IndrUnit = _drawP.IndoorUnits;
                            resetAction();
                            DrawPipingForm(false);
                            _ModifyFlg = true;
                            blRes = true;
                            this.setStatusOfOutdoorInfo(0);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else if (idxz == -9999)
                    {
                        // Reset_Narabi runs once, just before the loop exits on this code.
                        Reset_Narabi();
                    }

                }
                // The length check reruns only when checkBox3 is checked and at least one edit was
                // applied; with two bool operands, & gives the same result as &&.
                if (checkBox3.Checked & blRes)
                {
                    gb_PLngthChange = true;
                    PipeLengthCheckStream();
                }
                // resetOutdoorStatus runs whenever gi_HrFlag is 1, whether or not any edit was
                // made.
                resetOutdoorStatus();
            }
        }

        #region MenuStrip_Image()

        /// <summary>
        /// 各toolStripButtonに画像とツールチップを設定する
        /// </summary>
        private void MenuStrip_Image()
        {
            // 配管情報toolbar
            this.tsBtn.BackgroundImage = ResourceGif.base_toolbar;
            // The base_toolbar image is tiled across the strip background. Each button uses
            // ImageScaling None, so its icon is drawn at its own pixel size instead of being
            // stretched, and every tooltip is looked up by numeric id through Get_Language.
            this.tsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.tsBtn_Combine.Image = ResourceGif.p_combine;
            this.tsBtn_Combine.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Combine.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(155);
            this.tsBtn_Header.Image = ResourceGif.header;
            this.tsBtn_Header.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Header.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(156);
            this.tsBtn_Release.Image = ResourceGif.p_release;
            this.tsBtn_Release.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Release.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(157);
            this.tsBtn_UpDwn.Image = ResourceGif.updown;
            this.tsBtn_UpDwn.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_UpDwn.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(158);
            this.tsBtn_Unit.Image = ResourceGif.Unit_update;
            this.tsBtn_Unit.ImageScaling = ToolStripItemImageScaling.None;
            // The unit update button follows the same image, scaling and tooltip pattern as the
            // piping buttons above.
            this.tsBtn_Unit.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1109);
            // others
            this.tsBtn_DelInsrt.Image = ResourceGif.PpSubMenu;
            this.tsBtn_DelInsrt.ImageScaling = ToolStripItemImageScaling.None;
            // The delete/insert button uses the sub-menu icon.
            this.tsBtn_DelInsrt.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1255);

            // UNDO・DO
            this.tsBtn2.BackgroundImage = ResourceGif.base_toolbar;
            // The second strip holds undo, redo, reset and the cooling-only button, each set up
            // the same way.
            this.tsBtn2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            // 元に戻す
            this.tsBtn_Undo.Image = ResourceGif.Undo;
            this.tsBtn_Undo.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Undo.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(160);
            // やり直し
            this.tsBtn_Do.Image = ResourceGif._do;
            this.tsBtn_Do.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Do.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(161);
            // リセット
            this.tsBtn_Reset.Image = ResourceGif.Reset;
            this.tsBtn_Reset.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Reset.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(162);
            this.tsBtn_CoolOnly.Image = ResourceGif.ts_CoolingOnly;
            this.tsBtn_CoolOnly.ImageScaling = ToolStripItemImageScaling.None;
            // The cooling-only button's tooltip comes from id 568, which sits between the RB
            // toolbar ids 564 to 569.
            this.tsBtn_CoolOnly.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(568);

            /* RB1,RB4 toolbar */
            this.tsBtn3.BackgroundImage = ResourceGif.base_toolbar;
            // The RB1/RB4 strip covers the RB1, RB4, edit, joint and release buttons.
            this.tsBtn3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.tsBtn3_RB1.Image = ResourceGif.ts_RB1;
            this.tsBtn3_RB1.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn3_RB1.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(564);
            this.tsBtn3_RB4.Image = ResourceGif.ts_RB4;
            this.tsBtn3_RB4.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn3_RB4.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(565);
            this.tsBtn3_Edit.Image = ResourceGif.ts_EditRB4;
            this.tsBtn3_Edit.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn3_Edit.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(566);
            this.tsBtn3_Joint.Image = ResourceGif.ts_Joint;
            this.tsBtn3_Joint.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn3_Joint.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(567);
            this.tsBtn3_Release.Image = ResourceGif.ts_Release;
            this.tsBtn3_Release.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn3_Release.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(569);

            /* スリム配管 toolbar */
            this.tsBtn4.BackgroundImage = ResourceGif.base_toolbar;
            this.tsBtn4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            // The slim piping buttons take their images from NewVRF.Properties.Resources rather
            // than ResourceGif, and their tooltip ids are 10000 and 10001.
            this.tsBtn4_CombineS.Image = NewVRF.Properties.Resources.s_combine; 
            this.tsBtn4_CombineS.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn4_CombineS.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(10000);

            this.tsBtn4_ReleaseS.Image = NewVRF.Properties.Resources.s_release;
            this.tsBtn4_ReleaseS.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn4_ReleaseS.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(10001);

        }
        #endregion

    }

}
