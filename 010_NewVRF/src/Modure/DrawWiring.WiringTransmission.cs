/*
 * Draws the wiring table of the installation drawing on the shared Graphics _g and sends every
 * line and label to the DXF output as well, through DXF_SignalLine and DXF_MLTEXT. draw_Wiring and
 * draw_Wiring_transmission both call Calc_DaishiWidth and Make_WiringRcInfo_Datatable, reset
 * gi_WrngErr, and then run the remote-controller group checks. Each failed check turns that wire
 * red and overwrites gi_WrngErr, so the last failure drawn is the one left.
 * draw_Wiring_transmission first walks the indoor rows top to bottom with one moving pen position,
 * drawing the transmission trunk and the taps of each branch box (g_RbUnit). The Engine_ methods
 * edit RCGr or RcType on the units marked IsClicked, rebuild g_WiredGroup with makeRCGrInfo, call
 * BackUp2Prv and clear the selection. The group drawing loops need that rebuild first, because
 * only groups given a WireDan lane are drawn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// More of DrawWiring: methods its callers use that no NewVRF file held. Those that stand in
    /// Inst_Const (004) or Inst_Output (006), programs NewVRF cannot reference, are NewVRF's own
    /// copies of them, changed only to compile against DrawWiring's members (the source is named
    /// above each).
    /// </summary>
    public partial class DrawWiring
    {
        // From 006_InstOutput/src/Modure/DrawWiringNew.PowerExplanations.cs (Inst_Output, DrawWiringNew.draw_Wiring).
        public void draw_Wiring()
        {
            // Runs before any drawing so that the power and remote columns, and gi_Pwidth, already
            // fit the widest indoor box.
            Calc_DaishiWidth();

            Make_WiringRcInfo_Datatable();//配線テーブルの作成

            // -1 is the starting value; any check below that fails replaces it, and later failures
            // overwrite earlier ones.
            gi_WrngErr = -1;
            Pen piColor1;
            int RcNos;
            int RcKind;

            //Indoor Unit Wireing
            foreach (WireGroup li_WiredGroup in g_WiredGroup)
            {
                // makeRCGrInfo gives lanes from 1 upward, so a group with WireDan 0 or less has no
                // lane and is not drawn.
                if (li_WiredGroup.WireDan > 0)
                {
                    RcKind = 0;
                    piColor1 = Bluepen[1];
                    // Holds the error value from before this group's checks, so the OAU test below
                    // can tell whether any earlier check in this same group has already failed.
                    int li_GrWrngErr = gi_WrngErr;
                    RcNos = get_RCGrRCNos(li_WiredGroup.RCGr);
                    // A group with no remote at all is an error (-611) unless Is_RCGrDXKOne
                    // accepts it or gb_NoRc_Permit allows groups without remotes.
                    if (RcNos == 0)
                    {
                        if (!Is_RCGrDXKOne(li_WiredGroup) && gb_NoRc_Permit == false)
                        {
                            piColor1 = Redepen[1];
                            gi_WrngErr = -611;
                        }
                    }
                    // When the group mixes remote kinds it gets -610, and the count and OAU tests
                    // in the else branch are skipped; otherwise RcKind comes back through the out
                    // value and sets the limit.
                    if (Is_RCGr_MultipleKind(li_WiredGroup.RCGr, out RcKind))
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -610;
                    }
                    else
                    {
                        // The limit is 2 remotes per group, or 4 when RcKind is 2. For example, 3
                        // remotes with RcKind 2 stay blue, but with RcKind 0 they turn red; this
                        // branch changes only the pen and not gi_WrngErr.
                        gi_RCMaxNos = 2;
                        if (RcKind == 2)
                        {   //6대 이상이 있는 경우 4대까지 허용
                            gi_RCMaxNos = 4;
                        }
                        if (RcNos > gi_RCMaxNos)
                        {
                            piColor1 = Redepen[1];
                        }

                        //OAU는 배선된 RCContrl이 없다. 그러나 매치가 안되는 경우는 없도록 
                        if (gi_WrngErr == li_GrWrngErr && Is_Mixed_OAU(li_WiredGroup.RCGr) == false)
                        {
                            piColor1 = Redepen[1];
                            gi_WrngErr = -898;
                        }
                    }

                    // The group is drawn from its leader row, RCGr - 1. The bounds test skips a
                    // group whose leader index falls outside g_IndrUnit, and the lane passed is
                    // the one makeRCGrInfo stored on that leader unit.
                    int ji_IdrLogicIdx = li_WiredGroup.RCGr - 1;  
                    if (ji_IdrLogicIdx >= 0 && g_IndrUnit.Length > ji_IdrLogicIdx)
                    {
                        draw_eachWiring(ji_IdrLogicIdx, piColor1, g_IndrUnit[ji_IdrLogicIdx].WireDan, true);
                    }  


                }
            }


            //Individual XK RC배선
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                //RC GROUP이 0이면 개별 XK배선
                if (g_IndrUnit[i].RCGr == 0)
                {
                    // Units of group 0 have their own remote wire; it is drawn in blue here and
                    // drawn again further down with the pen the checks choose.
                    draw_eachRCWire(i, Bluepen[1]);
                }

                piColor1 = Bluepen[1];
                //RC GROUP이 0이면 개별 XK배선
                if (g_IndrUnit[i].RCGr == 0)
                {
                    // && binds looser than &, so every part must hold: both remote slots empty,
                    // INDR_Type neither 30001 nor 30002, FutureFlag 0, and gb_NoRc_Permit false.
                    // Only then is the single unit marked -611.
                    if (g_IndrUnit[i].RcType[0] == 0 && g_IndrUnit[i].RcType[1] == 0
                     & ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30001
                     & ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30002
                     & g_IndrUnit[i].FutureFlag == 0 && gb_NoRc_Permit == false)
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -611;
                    }
                    // Two remotes on this one unit with different LineNos values give -610.
                    if (Is_RCGr_MultipleKind_OneIndoor(i))
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -610;
                    }


                    // Draws over the blue wire above with the pen these checks chose.
                    draw_eachRCWire(i, piColor1);
                }
            }


            //ODU Power Wire
            int li_INDRMca = gi_OutDrBiasX - gi_LnBiasX;
            // The outdoor power wires are green, or dashed blue when gi_drawType is 1. The same
            // pen is used for the signal line below.
            Pen ai_pw_pen = Greenpen[1];
            if (gi_drawType == 1)
            {
                ai_pw_pen = dashBluPen;
            }

            // The first outdoor unit gets no link to a preceding unit. The H1/H2 link is drawn
            // only when there is more than one outdoor unit.
            for (int i = 0; i < gi_OutdrNos; i++)
            {
                if (i != 0)
                {
                    draw_eachOntdr_PwLine(i, li_INDRMca, ai_pw_pen);
                }

                if (gi_OutdrNos != 1)
                {
                    draw_Outdr_H1H2(i, li_INDRMca);
                }
            }

            // 무전압접점 신호선
            draw_Outdoor2Indoor(ai_pw_pen);
        }

        // From 004_InstConst/src/Modure/DrawWiring.cs (Inst_Const, DrawWiring.draw_Wiring_transmission).
        /// <summary>
        /// 交互式の配線描写
        /// </summary>
        public void draw_Wiring_transmission()
        {
          // The row loop below reads g_RbUnit and dtViwIndoor with the same index, so the method
          // draws nothing unless the two have the same length.
          if (g_RbUnit == null) { return; }
          if (this.g_RbUnit.Length != this.dtViwIndoor.Count) { return; }


          // A vertical line beside the outdoor unit, offset gi_AutoPosx to the right, from three
          // quarters of its height down 500 px. For example, with gi_OutDrBiasY 100 and
          // gi_Outdrheight 80 it runs from y 160 to y 600.
          int cstX = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
          int EX = cstX;
          int SY = gi_OutDrBiasY + gi_Outdrheight * 3 / 4;
          int EY = gi_OutDrBiasY + 500;

          int cstY = gi_OutDrBiasY + gi_Outdrheight / 2;

          _g.DrawLine(Greenpen[1], cstX, SY, EX, EY);

          //DXF出力
          DXF_SignalLine(cstX, SY, EX, EY, new int[4]);


          // The outdoor row's WiredAuto value decides whether drawAutoAdressLine draws the joint
          // to that vertical line or paints it out.
          gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());

          this.drawAutoAdressLine(this.gi_WiredAuto);


          cstX = gi_OutDrBiasX - gi_LnBiasX;
          //アース線室外機間の描写	2016/1/16
          int li_outdrCount = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model).Rows.Count;
          for (int li_loop = 0; li_loop < li_outdrCount; li_loop++)
          {
            if (li_loop != 0)   //室外機が複数台 
            {
              draw_eachOntdr_PwLine(li_loop, cstX, Greenpen[1]);
            }
            if (li_outdrCount != 1)       //複数台の場合の表示
            {
              this.draw_Outdr_H1H2(li_loop, cstX);
            }
          }


          // x1 is 10 px left of the branch box column's left edge, and x2 is the indoor column
          // where the taps end.
          int x1 = this.gi_BiasX - this.gi_Rbwidth - 10;
          int x2 = gi_BiasX + gi_BiasIndrX;
          cstX = gi_OutDrBiasX + gi_OutdrWidth;
          cstY = gi_OutDrBiasY + gi_Outdrheight / 2;
          EY = cstY;

          // The trunk runs left at mid outdoor height. It stops at x1 when row 0 has a real indoor
          // unit on its box; otherwise it goes one gi_LnBiasX further left, so the trunk can pass
          // by the box.
          if (this.HasRealIndoor_SameRb(0))//表示対象
          {
            EX = x1;
            _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);

            //DXF出力
            DXF_SignalLine(cstX, cstY, EX, cstY, new int[4]);
          }
          else
          {
            EX = x1 - gi_LnBiasX;
            _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);

            //DXF出力
            DXF_SignalLine(cstX, cstY, EX, cstY, new int[4]);
          }


          // The gs_LN label sits just above the trunk, one text height up. The DXF copy of it is
          // placed 4 px lower.
          string ls_LN = gs_LN;
          SizeF size = _g.MeasureString(ls_LN, g_fntX);
          int li_SY = cstY - (int)size.Height;
          _g.DrawString(ls_LN, g_fntX, g_Brush, cstX + 2, li_SY);

          //DXF出力
          DXF_MLTEXT(ls_LN, g_fntX, g_Brush, cstX + 2, li_SY + 4, new int[4]);


          //描写済みの室内概要情報を確認する///////////////////////////
          cstX = EX;
          // cstX/cstY is the pen position carried across rows: each segment starts where the
          // previous one ended, so the order of the segments below matters.
          cstY = EY;
          // li_lastUnit is the RBinfo of the previous row. li_lastIndrIdx is the RBinfo of the
          // last row whose RBinfo was 0 or 2, and -1 until such a row is seen.
          int li_lastUnit = 0;
          int li_lastIndrIdx = -1;
          int li_otPw_cstX = EX - gi_LnBiasX;
          int li_otPw_cstY = EY - gi_LnBiasX;
          int li_otPw_cstEY = EY + gi_LnBiasX;
          int li_otPw_cstEX = 0;
          for (int li_loop = 0; li_loop < this.dtViwIndoor.Count; li_loop++)
          {
            bool lb_Rbflag = false;

            // Set on a row of RBinfo 1 that follows a row of another kind, or that follows a unit
            // with FutureFlag 1. A connected unit in such a row then gets the trunk extended right
            // to x2.
            if ((li_lastUnit != 1) && (this.g_RbUnit[li_loop].RBinfo == 1))
            {
              lb_Rbflag = true;//交互式から多台交互
            }
            else
            {
              if (li_loop > 0 && g_IndrUnit[li_loop - 1].FutureFlag == 1 && g_RbUnit[li_loop].RBinfo == 1)
              {
                lb_Rbflag = true;//交互式から多台交互
              }
            }
            if (lb_Rbflag && this.g_IndrUnit[li_loop].FutureFlag == 0)
            {
              EX = x2;
              _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);

              //DXF出力
              DXF_SignalLine(cstX, cstY, EX, cstY, new int[4]);
              cstX = EX;
              cstY = EY;
            }

            //---xxx---:予約中の室内機は取り除く
            if (!this.IsEnableLastRb(li_loop))   //最後の室内機にかかる配線群標準
            {
              bool lb_EnblGo = true;
              if (li_loop > 0)
              {
                lb_EnblGo = this.HasRealIndoorRb_AfterMe(li_loop);//後続する交互通信に対象の室内機がいなければ標準描写しない
              }

              if (lb_EnblGo)//後続する交互通信に対象の室内機がいなければ標準描写しない
              {

                // The first step down is straight for RBinfo -1, and a diagonal one gi_LnBiasX
                // down and to the left when this box has a real unit. Otherwise the x position is
                // left where the last segment ended.
                if (this.g_RbUnit[li_loop].RBinfo == -1)
                {
                  EY = cstY + gi_LnBiasX;
                  EX = cstX;
                }
                else if (this.HasRealIndoor_SameRb(li_loop))
                {
                  EY = cstY + gi_LnBiasX;
                  EX = cstX - gi_LnBiasX;
                }
                else
                {
                  cstX = EX;
                  EY = cstY + gi_LnBiasX;
                }

                _g.DrawLine(Greenpen[1], EX, EY, cstX, cstY);

                //DXF出力
                DXF_SignalLine(EX, EY, cstX, cstY, new int[4]);

                cstX = EX;
                cstY = EY;


                // For a row of RBinfo 1 followed by a multi box or by nothing, a connected unit
                // sends the trunk left to x1 and then one diagonal step down-left. A unit with
                // FutureFlag set gets only a short vertical drop.
                int li_rbKind = this.What_RealUnit_NextRb(li_loop);
                if (this.g_RbUnit[li_loop].RBinfo == 1)//交互から多台交互へ
                {
                  if ((li_rbKind == (int)enm_RBKind.Murti) || (li_rbKind == (int)enm_RBKind.None))//交互式の後に多台交互か無しの場合
                  {
                    if (this.g_IndrUnit[li_loop].FutureFlag != 0)//	未接続のIDUは右からポスト
                    {
                      cstX = EX;
                      EY = cstY + gi_LnBiasX;
                      _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);
                      DXF_SignalLine(cstX, cstY, EX, cstY, new int[4]);     //DXF出力
                    }
                    else
                    {
                      EX = x1;
                      _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);
                      DXF_SignalLine(cstX, cstY, EX, cstY, new int[4]);     //DXF出力
                      cstX = EX;
                      cstY = EY;

                      EY = cstY + gi_LnBiasX;
                      EX = cstX - gi_LnBiasX;
                      _g.DrawLine(Greenpen[1], EX, EY, cstX, cstY);
                      DXF_SignalLine(EX, EY, cstX, cstY, new int[4]);     //DXF出力

                      cstX = EX;
                      cstY = EY;
                    }
                  }

                }

                // Reaching this point means IsEnableLastRb found a later row, so li_loop + 1 is a
                // valid index into g_RbUnit. The drop ends 2 * gi_LnBiasX above the next row's
                // line. For a next row of RBinfo 0 or 2 with gi_BiasY 50, gi_PHeight 60,
                // gi_Rbheight 30 and gi_LnBiasX 5, row 0 ends at 50 + 60 + 5 + 30 - 10 = 135.
                EX = cstX;
                EY = cstY + gi_PHeight - gi_LnBiasX * 2;  //EYは下になる
                if (this.g_RbUnit[li_loop + 1].RBinfo == 1)//交互式の室内機が次に描写される場合
                {
                  EY = this.g_IndrUnit[li_loop + 1].Location.Y + g_IndrUnit[li_loop + 1].Height - gi_LnBiasX * 2;
                }
                else if ((this.g_RbUnit[li_loop + 1].RBinfo == 0) || (this.g_RbUnit[li_loop + 1].RBinfo == 2))//シングル、多台交互の場合次
                {
                  EY = gi_BiasY + gi_PHeight * (li_loop + 1) + 5 + gi_Rbheight - gi_LnBiasX * 2;
                }


                _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);

                //DXF出力
                DXF_SignalLine(cstX, cstY, EX, EY, new int[4]);

                cstX = EX;
                cstY = EY;


                // The last bend before the next row is straight down for RBinfo -1. Otherwise it
                // reaches one gi_LnBiasX above the next row's line, and slants right by gi_LnBiasX
                // when that row's box has a real unit.
                if (this.g_RbUnit[li_loop + 1].RBinfo == -1)//交互式の室内機が次に描写される場合
                {
                  EY = cstY + gi_LnBiasX;
                  EX = cstX;
                }
                else
                {
                  EY = gi_BiasY + gi_PHeight * (li_loop + 1) + 5 + gi_Rbheight - gi_LnBiasX;
                  if (this.g_RbUnit[li_loop + 1].RBinfo == 1)
                  {
                    EY = this.g_IndrUnit[li_loop + 1].Location.Y + g_IndrUnit[li_loop + 1].Height - gi_LnBiasX;
                  }

                  if (this.HasRealIndoor_SameRb(li_loop + 1))//次に描写の対象あり
                  {
                    EX = cstX + gi_LnBiasX;
                  }
                  else
                  {
                    EX = cstX;
                  }
                }

                _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);

                //DXF出力
                DXF_SignalLine(cstX, cstY, EX, EY, new int[4]);

                cstX = EX;
                cstY = EY;
              }
            }
            //---xxx---
            #region *****

            //交互式の場合の配線線の先を探す
            if (this.g_RbUnit[li_loop].RBinfo == -1) //交互式	//この室内機の描写
            {
              // li_lastIndrIdx is 0 only after an earlier single-box row, so li_loop - 1 is valid
              // here. The tap is drawn only for a real unit sharing the box: first a diagonal off
              // x2 at the previous unit's line, using mid outdoor height when that previous row is
              // row 0.
              if ((li_lastIndrIdx == 0) && (this.HasRealIndoor_SameRb(li_loop)))
              {
                li_otPw_cstX = x2;

                li_otPw_cstEY = g_IndrUnit[li_loop - 1].Location.Y + g_IndrUnit[li_loop - 1].Height - gi_LnBiasX;
                if (li_loop - 1 == 0)
                {
                  li_otPw_cstEY = gi_OutDrBiasY + gi_Outdrheight / 2;
                }
                li_otPw_cstEX = li_otPw_cstX - gi_LnBiasX;

                // A unit with FutureFlag 1 moves this part of the route one gi_LnBiasX left of x2
                // and makes it vertical rather than diagonal.
                if (g_IndrUnit[li_loop - 1].FutureFlag == 1)//室内機が未接続の場合
                {
                  li_otPw_cstX = x2 - gi_LnBiasX;
                  li_otPw_cstEX = li_otPw_cstX;
                }

                _g.DrawLine(Greenpen[1], li_otPw_cstX, li_otPw_cstEY, li_otPw_cstEX, li_otPw_cstEY + gi_LnBiasX);

                //DXF出力
                DXF_SignalLine(li_otPw_cstX, li_otPw_cstEY, li_otPw_cstEX, li_otPw_cstEY + gi_LnBiasX, new int[4]);


                li_otPw_cstX = li_otPw_cstEX;
                li_otPw_cstY = li_otPw_cstEY + gi_LnBiasX;
                li_otPw_cstEX = li_otPw_cstX;
                // The tap then runs down to 2 * gi_LnBiasX above this unit's bottom and slants
                // back to x2, or stays vertical for a unit with FutureFlag 1.
                li_otPw_cstEY = g_IndrUnit[li_loop].Location.Y + g_IndrUnit[li_loop].Height - gi_LnBiasX * 2;

                _g.DrawLine(Greenpen[1], li_otPw_cstX, li_otPw_cstY, li_otPw_cstEX, li_otPw_cstEY);

                //DXF出力
                DXF_SignalLine(li_otPw_cstX, li_otPw_cstY, li_otPw_cstEX, li_otPw_cstEY, new int[4]);

                li_otPw_cstX = li_otPw_cstEX;
                li_otPw_cstY = li_otPw_cstEY;
                li_otPw_cstEX = x2;
                li_otPw_cstEY = li_otPw_cstY + gi_LnBiasX;

                if (g_IndrUnit[li_loop].FutureFlag == 1)//室内機が未接続の場合
                {
                  li_otPw_cstX = x2 - gi_LnBiasX;
                  li_otPw_cstEX = li_otPw_cstX;
                }
                _g.DrawLine(Greenpen[1], li_otPw_cstX, li_otPw_cstY, li_otPw_cstEX, li_otPw_cstEY);

                //DXF出力
                DXF_SignalLine(li_otPw_cstX, li_otPw_cstY, li_otPw_cstEX, li_otPw_cstEY, new int[4]);
              }


            }
            else if (g_RbUnit[li_loop].RBinfo == 0)
            {
              // Rows of RBinfo 0 and 2 draw their own taps. Rows of RBinfo 1 get only the trunk
              // drawn above.
              this.draw_RbSingle_Transmission_Line(li_loop);
            }
            else if (g_RbUnit[li_loop].RBinfo == 2)
            {
              this.draw_RbMurti_Transmission_Line(li_loop);
            }
            #endregion
            li_lastUnit = g_RbUnit[li_loop].RBinfo;

            // Only box rows of kind 0 or 2 update li_lastIndrIdx, so the RBinfo -1 rows that
            // follow a box still see that box's kind.
            if (g_RbUnit[li_loop].RBinfo == 0 || g_RbUnit[li_loop].RBinfo == 2)
            {
              li_lastIndrIdx = g_RbUnit[li_loop].RBinfo;
            }
          }//for (li_indr---

          //*****避け分量調整****************
          this.Calc_DaishiWidth();
          //*********************************

          this.Make_WiringRcInfo_Datatable();//配線テーブルの作成

          // The error value is reset after the transmission drawing, so only the remote checks
          // below decide the final value.
          gi_WrngErr = -1;
          //RC制御線の描写
          int li_TargetPosX = 0;
          foreach (WireGroup oneWire in this.g_WiredGroup)//リストから、配線群に分けて詰め込んでいく
          {
            if (oneWire.WireDan <= 0) { continue; }

            //RC配線描写
            int li_mixedIndr = -99, li_kindNos = 0, li_rbMultiKind = 0;
            Pen penX = Bluepen[1];

            int li_rcNos;
            // This overload returns all remotes in the group but puts into li_rcNos only those
            // whose M_RCType row has LineNos above 0. The emptiness test uses the total; the limit
            // test further down uses li_rcNos.
            if (get_RCGrRCNos(oneWire.RCGr, out li_rcNos) == 0)
            {
              if (!this.Is_RCGrDXKOne(oneWire) && !gb_NoRc_Permit)//内外連絡線設計ｶﾞｲﾄﾞで決められている1:n以外でNoRc非容認なら判定する,2017/3/27, 2016/12/7	NoRc容認だと判定しない 個別制御再設定で0が抜けるので判定が必要
              {
                penX = Redepen[1];
                gi_WrngErr = (int)enm_WrngErr.No_UnitRC;//RC制御線未設定
              }
            }



            // A mixture with li_TargetPosX -1 or -2 is marked as an error. Any other out value
            // keeps the pen blue. Because the later checks sit in else branches, a group reported
            // as mixed skips them either way.
            if (this.Is_SeveralRbMixtured(oneWire.RCGr, out li_TargetPosX, out li_kindNos, out li_mixedIndr))//配線群内に複数のRB混合がないか
            {
              if (li_TargetPosX == -1)
              {
                penX = Redepen[1];
                gi_WrngErr = (int)enm_WrngErr.Not_SameRB_Group;//配線接続</br>（同一RB内）
              }
              else if (li_TargetPosX == -2)//近くの位置が開いている場合
              {
                penX = Redepen[1];
                gi_WrngErr = (int)enm_WrngErr.RCConnect_And_SameRB_Group;//配線接続</br>（同一RB内）/RC制御線設定数
              }
            }
            else if (this.Is_RCGr_MultipleKind(oneWire.RCGr, out li_rbMultiKind))
            {
              penX = Redepen[1];
              gi_WrngErr = (int)enm_WrngErr.RcConnectedDifferent_KindRb;//同一配線群にRB2重種別混合接続
            }
            else //占有配線用かを調べる
            {
              gi_RCMaxNos = 2;  //同一配線群内のRC制御線の最大本数

              // li_rbMultiKind is the out value of the Is_RCGr_MultipleKind call just made. It
              // raises the limit from 2 to 4 when it is 2.
              if (li_rbMultiKind == 2) //配線群内が2問多台の場合は、RC制御線は4本まで
              {
                gi_RCMaxNos = 4;
              }

              if (li_rcNos > gi_RCMaxNos)
              {
                penX = Redepen[1];
                // Here the error value becomes the group's own RCGr number, not one of the
                // enm_WrngErr codes.
                gi_WrngErr = oneWire.RCGr;//大型OUTDR割当本数超過
              }
              else
              {
                // When the group spans more than one box kind, li_mixedIndr names the row whose
                // RBMultiInfo is tested. The OAU test runs only if the pen is still blue.
                if (li_kindNos > 1)   //単位が交互式と多台交互式だったり、ｼﾝｸﾞﾙと多台交互式だったりする場合
                {
                  if ((this.g_RbUnit[li_mixedIndr].RBMultiInfo > 0) && (this.Is_RCGr_Connect_DifferentMultipleRb(oneWire.RCGr)))
                  {
                    penX = Redepen[1];
                    gi_WrngErr = (int)enm_WrngErr.Mixtured_AndRB_Group;//多台交互</br>別の多台交互に接続</br>【同一配線群  】
                  }

                  if ((penX == Bluepen[1]) && (!this.Is_Mixed_OAU(oneWire.RCGr)))
                  {
                    penX = Redepen[1];
                    gi_WrngErr = (int)enm_WrngErr.OAU_And_Normal_IDU_Mixing;//このRB内でOAUと通常の室内機が混在している	2019/1/31
                  }

                }

              }
            }
            // The wire starts at the leader row, RCGr - 1, and runs in the lane stored on that
            // leader unit.
            int li_indrIdx = oneWire.RCGr - 1;//室内機のこのインデックスが、この配線群の図でのスタート位置になる

            draw_eachWiring(li_indrIdx, penX, g_IndrUnit[li_indrIdx].WireDan, true);//配線を実際に描写する

          }

          //個別配線の処理
          for (int li_indr = 0; li_indr < this.dtViwIndoor.Count; li_indr++)
          {
            Pen penX = Bluepen[1];
            //実際にRC線を表示する室内機の配線群
            if (this.g_IndrUnit[li_indr].RCGr == 0)
            {
              // The same test as in draw_Wiring, written with &&: both slots empty, INDR_Type not
              // 30001 or 30002, FutureFlag 0, and no-remote not permitted.
              if (this.g_IndrUnit[li_indr].RcType[0] == 0 && this.g_IndrUnit[li_indr].RcType[1] == 0 &&
                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.dtViwIndoor[li_indr]["INDR_Type"].ToString()) != 30001 &&
                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.dtViwIndoor[li_indr]["INDR_Type"].ToString()) != 30002/*2019/1/31*/
                && this.g_IndrUnit[li_indr].FutureFlag == 0 && !gb_NoRc_Permit)
              {
                penX = Redepen[1];
                gi_WrngErr = -611;
              }

              int li_rbMultiKind = 0;
              if (this.Is_RCGr_MultipleKind_Dttbl(li_indr, out li_rbMultiKind))
              {
                penX = Redepen[1];
                gi_WrngErr = -610;
              }

              // Each ungrouped unit's remote wire is drawn once here, with the pen the checks
              // chose.
              draw_eachRCWire(li_indr, penX);//RC配線を実際に描写する
            }
          }//for (li_indr--//個別配線
        }

        // From 004_InstConst/src/Modure/DrawWiring_Pub.cs (Inst_Const, DrawWiring.get_RCGrRCNos).
        /// <summary>
        /// Returns the number of remotes in group pi_RCGr, counting both slots of each unit. The
        /// out value counts only those whose M_RCType has LineNos &gt; 0. Group 0 or less returns 0
        /// and 0.
        /// </summary>
        private int get_RCGrRCNos(int pi_RCGr, out int pi_WiredRCGrNos)
        {
            int iret = 0;
            pi_WiredRCGrNos = 0;
            if (pi_RCGr > 0)
            {
                for (int ix = 0; ix < dtViwIndoor.Count; ix++ )
                {
                    if (g_IndrUnit[ix].RCGr == pi_RCGr)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            if (g_IndrUnit[ix].RcType[j] > 0)
                            {
                                iret++;

                                // One master lookup per filled slot. For example, with RcType {3,
                                // 5}, where type 3 has LineNos 2 and type 5 has no master row, the
                                // method returns 2 and the out value is 1.
                                DataTable dt2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[ix].RcType[j]);
                                if (dt2.Rows.Count > 0
                                 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt2.Rows[0]["LineNos"].ToString()) > 0)
                                {
                                    pi_WiredRCGrNos = pi_WiredRCGrNos + 1;
                                }
                            }
                        }
                    }
                }
            }
            return iret;
        }

        // From 006_InstOutput/src/Modure/DrawWiringNew.RcGroupsMca.cs (Inst_Output, DrawWiringNew.get_RCGrRCNos).
        /// <summary>
        ///　指定したRCGrにあるRemocon台数を返すメソッド
        /// </summary>
        /// <param name="pi_RCGr"></param>
        /// <returns></returns>
        private int get_RCGrRCNos(int pi_RCGr)
        {
            // Counts filled remote slots of every unit in the group without any database lookup.
            // For example, units with RcType {3, 0} and {4, 4} give 3; group 0 or less gives 0.
            int rcNos = 0;
            //RC Grでdata View からIndoorを検索し、合計remocon台数をget
            if (pi_RCGr > 0)
            {
                for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
                {
                    if (g_IndrUnit[ii].RCGr == pi_RCGr)
                    {
                        for (int jj = 0; jj < 2; jj++)
                        {
                            if (g_IndrUnit[ii].RcType[jj] > 0)
                            {
                                rcNos++;
                            }
                        }
                    }
                }
            }
            return rcNos;
        }

        // From 006_InstOutput/src/Modure/DrawWiringNew.RcGroupsMca.cs (Inst_Output, DrawWiringNew.Is_RCGr_MultipleKind_OneIndoor).
        /// <summary>
        /// 指定したIndoor内RemoconにRemocon間Lineが異なるものがあるかどうか判定
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <returns></returns>
        private bool Is_RCGr_MultipleKind_OneIndoor(int pi_Idx)
        {
            // Only slots whose master row has LineNos above 0 take part. For example, LineNos 2
            // and 3 give true, while 2 and 0, or a slot with no master row, give false.
            int firstLineNos = 0;
            bool res = false;

            for (int jj = 0; jj < 2; jj++)
            {
                if (g_IndrUnit[pi_Idx].RcType[jj] > 0)
                {
                    //M_RemoconTypeの中からLineNos取得
                    DataTable dtMRC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[pi_Idx].RcType[jj]);

                    if (dtMRC.Rows.Count > 0)
                    {
                        int lineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtMRC.Rows[0]["LineNos"].ToString());
                        if (lineNos > 0)
                        {
                            if (firstLineNos == 0)
                            {
                                firstLineNos = lineNos;
                            }
                            else if (firstLineNos != lineNos)
                            {
                                res = true;
                                break;
                            }
                        }
                    }
                }
            }
            return res;
        }

        // From 004_InstConst/src/Modure/DrawWiring.cs (Inst_Const, DrawWiring.draw_explanation).
        /// <summary>
        /// 説明図
        /// </summary>
        private void draw_explanation(int pi_posX, int pi_baseY)
        {
          string ls_Rtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);     // ブレーカ
          SizeF size1 = _g.MeasureString(ls_Rtn, g_fntX);
          // One text height is the line spacing. Each of the three legend lines keeps its own row
          // even when a line above it is hidden.
          int pi_Height = (int)size1.Height;

          // Each legend line is drawn only when its project flag (dsp_Breaker, dsp_MCA,
          // dsp_Voltage) converts to 0.
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
          {
            _g.DrawString(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY);
            DXF_MLTEXT(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY, new int[4]);
          }

          ls_Rtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
          {
            _g.DrawString(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY + pi_Height);
            DXF_MLTEXT(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY + pi_Height, new int[4]);
          }

          ls_Rtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);      // 電源ｹｰﾌﾞﾙ
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
          {
            _g.DrawString(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY + (pi_Height * 2));
            DXF_MLTEXT(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY + (pi_Height * 2), new int[4]);
          }

        }

        // From 004_InstConst/src/Modure/DrawWiring.cs (Inst_Const, DrawWiring.Power_Line_explanation); NewVRF's
        // callers also pass whether the indoor legend is drawn, and V2's per-unit legend is
        // Power_nonTotalLine_explanation here.
        /// <summary>
        /// 説明図
        /// </summary>
        /// 
        private void Power_Line_explanation(int pi_BiasY, bool pb_Indr_exp = true)
        {
          // The series is compared with enum names as strings. V2 with WiringPline "0" gets the
          // total legend with true as the second argument, V2 otherwise the per-unit legend, and
          // SN the total legend with false. All other series get the per-unit legend without the
          // 10 px offset.
          if (Utils._Series == enm_Series.V2.ToString()) //シリーズがV2の場合	2012/10/09, 2015/12/10
          {
            if (Utils._dtProject.Rows[0]["WiringPline"].ToString() == "0")//総配線 
            {
              Power_TotalLine_explanation(pi_BiasY + 10, true, pb_Indr_exp);       //ブレーカー有り
            }
            else
            {
              Power_nonTotalLine_explanation(pi_BiasY + 10);    //ブレーカー有り
            }
          }
          else if (Utils._Series == enm_Series.SN.ToString())//st-c	2012/10/09, 2015/12/10
          {
            Power_TotalLine_explanation(pi_BiasY + 10, false, pb_Indr_exp);
          }
          else//S-C
          {
            Power_nonTotalLine_explanation(pi_BiasY);
          }
        }
    
        // From 004_InstConst/src/Modure/DrawWiring.cs (Inst_Const, DrawWiring.draw_RbSingle_Transmission_Line).
        /// <summary>
        /// シングルRB描写
        /// </summary>
        private void draw_RbSingle_Transmission_Line(int pi_idx)
        {
          // Nothing is drawn for a box with no real indoor unit.
          if (this.HasRealIndoor_SameRb(pi_idx))
          {
            //RBのY最となるのと同じ高さの信号線までの線
            int x1 = this.gi_BiasX - this.gi_Rbwidth - 10;
            int x2 = this.gi_BiasX + gi_BiasIndrX;

            int cstX = x1 + this.gi_Rbwidth;
            // cstY holds an x coordinate here, x2, and is passed as the line's end x. The line
            // runs horizontally from the box's right edge (x1 + gi_Rbwidth) at the unit's line
            // level.
            int cstY = x2;
            int li_y = this.g_IndrUnit[pi_idx].Location.Y + this.g_IndrUnit[pi_idx].Height - gi_LnBiasX;
            // Row 0 is drawn at mid outdoor height so that it meets the trunk leaving the outdoor
            // unit at that level.
            if (pi_idx == 0)
            {
              li_y = gi_OutDrBiasY + gi_Outdrheight / 2;
            }
            int EY = li_y;    //220-230-270の件

            // A unit with FutureFlag 1 gets a line that stops one gi_LnBiasX short of x2, at the
            // same place where the trunk's unconnected branches turn.
            if (g_IndrUnit[pi_idx].FutureFlag == 1)//室内機が未接続の場合
            {
              cstY = x2 - gi_LnBiasX;
            }

            _g.DrawLine(Greenpen[1], cstX, li_y, cstY, EY);

            //DXF出力
            DXF_SignalLine(cstX, li_y, cstY, EY, new int[4]);


            string ls_msg = "X1,X2";

            SizeF size = _g.MeasureString(ls_msg, g_fntX);
            // The terminal label is right-aligned to the box's right edge; the second label is
            // placed just inside its left edge at x1 + 2.
            _g.DrawString(ls_msg, g_fntX, g_Brush, x1 + this.gi_Rbwidth - (int)size.Width, li_y);

            //DXF出力
            DXF_MLTEXT(ls_msg, g_fntX, g_Brush, x1 + this.gi_Rbwidth - (int)size.Width, li_y, new int[4]);

            ls_msg = "X1,X2";
            size = _g.MeasureString(ls_msg, g_fntX);
            _g.DrawString(ls_msg, g_fntX, g_Brush, x1 + 2, li_y);

            //DXF出力
            DXF_MLTEXT(ls_msg, g_fntX, g_Brush, x1 + 2, li_y, new int[4]);
          }
        }

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (Inst_Output, DrawWiring.draw_RbMurti_Transmission_Line).
        /// <summary>
        /// 集合Rbの伝送線を描画する
        /// </summary>
        /// <param name="pi_idx">Rb行</param>
        private void draw_RbMurti_Transmission_Line(int pi_idx)
        {
            string[] lst = { "A", "B", "C", "D" };
            string sx;
            SizeF sf;

            int posX = gi_BiasX - 10;

            int posX_Rm1 = gi_BiasX + gi_BiasIndrX;
            int[] posY_Rm1 = new int[4];
            // The multi box is get_RbHeight(2) tall, and the four terminals are spaced by a
            // quarter of the extra height. For example, with gi_Rbheight 30, h2 = 35 * 3 - 5 = 100
            // and hs = (100 - 30) / 4 = 17, so the terminals sit 17 px apart below the first
            // unit's line.
            int h2 = get_RbHeight(2);
            int h1 = gi_Rbheight;
            int hs = (h2 - h1) / 4;

            posY_Rm1[0] = g_IndrUnit[pi_idx].Location.Y
                + g_IndrUnit[pi_idx].Height - gi_LnBiasX;
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                    posY_Rm1[i] = posY_Rm1[i - 1] + hs;
                // Draw "X1,X2"
                sx = "X1,X2";
                sf = _g.MeasureString(sx, g_fntX);
                // Each terminal's "X1,X2" is right-aligned to posX. Its nozzle letter A to D sits
                // one text height above it and further left, at posX minus twice the letter's
                // width.
                float lx1 = (posX - (int)sf.Width);
                float ly1 = (posY_Rm1[i]);

                _g.DrawString(sx, g_fntX, g_Brush,
                    lx1, ly1);
                DXF_MLTEXT(sx, g_fntX, g_Brush, (posX - (int)sf.Width), posY_Rm1[i], new int[4]);

                // Draw "A"
                sx = lst[i];
                sf = _g.MeasureString(sx, g_fntX);
                float lx2 = (posX - ((int)sf.Width * 2));
                float ly2 = (posY_Rm1[i] - (int)sf.Height);

                _g.DrawString(sx, g_fntX, g_Brush,
                    lx2, ly2);
                DXF_MLTEXT(sx, g_fntX, g_Brush, posX - ((int)sf.Width * 2), posY_Rm1[i] - ((int)sf.Height), new int[4]);
            }
            // Draw "X1,X2"
            sx = "X1,X2";
            sf = _g.MeasureString(sx, g_fntX);
            // One more "X1,X2" label is drawn inside the box's left edge, level with terminal A.
            float lx3 = (posX - gi_Rbwidth + 2);
            float ly3 = (posY_Rm1[0]);

            _g.DrawString(sx, g_fntX, g_Brush,
                lx3, ly3);
            DXF_MLTEXT(sx, g_fntX, g_Brush, (posX - gi_Rbwidth + 2), posY_Rm1[0], new int[4]);

            int posXFrom = 0;
            int posYFrom = 0;
            int posXTo = 0;
            int posYTo = 0;

            _StEdIndx[] recIdxs = get_EachNozzle_Indoor(pi_idx);
            for (int cnt = 0; cnt < recIdxs.Length; cnt++)
            {
                // Nozzles with no rows (strtIdx -1) and nozzles without a real unit get no lines.
                if (recIdxs[cnt].strtIdx >= 0)
                {
                    if (HasRealIndoor_SameRb4Nozzle(recIdxs[cnt].strtIdx))
                    {
                        if (g_IndrUnit[recIdxs[cnt].strtIdx].FutureFlag == 0)
                        {
                            // 現ノズル事前ライン
                            posXFrom = posX;
                            posYFrom = posY_Rm1[cnt];
                            // The stub from each terminal is gi_LnBiasX * (4 - cnt) long, so the
                            // four vertical runs lie side by side without overlap. With gi_LnBiasX
                            // 5 the stubs for A, B, C and D are 20, 15, 10 and 5 px.
                            posXTo = posXFrom + gi_LnBiasX * (4 - cnt);
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posXFrom;
                            posYTo = g_IndrUnit[recIdxs[cnt].strtIdx].Location.Y
                                + g_IndrUnit[recIdxs[cnt].strtIdx].Height - gi_LnBiasX;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            // The route then goes down to the first unit's line level and across
                            // to the indoor column. For a unit with FutureFlag set it stops one
                            // gi_LnBiasX short of that column.
                            posXTo = posX_Rm1;
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);
                            posXFrom = posXTo;
                            posYFrom = posYTo;
                        }
                        else
                        {
                            // 現ノズル事前ライン
                            posXFrom = posX;
                            posYFrom = posY_Rm1[cnt];
                            posXTo = posXFrom + gi_LnBiasX * (4 - cnt);
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posXFrom;
                            posYTo = g_IndrUnit[recIdxs[cnt].strtIdx].Location.Y
                                + g_IndrUnit[recIdxs[cnt].strtIdx].Height - gi_LnBiasX;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posX_Rm1 - gi_LnBiasX;
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);
                            posXFrom = posXTo;
                            posYFrom = posYTo;
                        }
                        // The tap is chained through the remaining rows of the nozzle. Each next
                        // row with a real unit gets a step down off the indoor column, a vertical
                        // run to 2 * gi_LnBiasX above its bottom, and a return to the column. Rows
                        // with FutureFlag set stay one gi_LnBiasX left and use vertical steps.
                        for (int cnt1 = recIdxs[cnt].strtIdx; cnt1 < recIdxs[cnt].endIdx; cnt1++)
                        {
                            if (HasRealIndoor_SameRb4Nozzle(cnt1 + 1))
                            {
                                if (g_IndrUnit[cnt1].FutureFlag == 0)
                                {
                                    posXFrom = posX_Rm1;
                                    posYFrom = g_IndrUnit[cnt1].Location.Y
                                        + g_IndrUnit[cnt1].Height - gi_LnBiasX;

                                    posXTo = posXFrom - gi_LnBiasX;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }
                                else
                                {
                                    posXFrom = posX_Rm1 - gi_LnBiasX;
                                    posYFrom = g_IndrUnit[cnt1].Location.Y
                                        + g_IndrUnit[cnt1].Height - gi_LnBiasX;

                                    posXTo = posXFrom;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                                posXFrom = posXTo;
                                posYFrom = posYTo;
                                posXTo = posXFrom;
                                posYTo = g_IndrUnit[cnt1 + 1].Location.Y
                                    + g_IndrUnit[cnt1 + 1].Height
                                    - gi_LnBiasX * 2;

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                                posXFrom = posXTo;
                                posYFrom = posYTo;
                                if (g_IndrUnit[cnt1 + 1].FutureFlag == 0)
                                {
                                    posXTo = posX_Rm1;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }
                                else
                                {
                                    posXTo = posXFrom;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);
                            }
                        }
                    }
                }
            }
        }

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (Inst_Output, DrawWiring.get_EachNozzle_Indoor).
        /// <summary>
        /// Returns the first and last indoor row of each of the four nozzles of the box at pi_idx.
        /// </summary>
        private _StEdIndx[] get_EachNozzle_Indoor(int pi_idx)
        {
            _StEdIndx[] ret;

            ret = new _StEdIndx[4];
            for (int i = 0; i < ret.Length; i++)
            {
                // -1 marks a nozzle with no row; draw_RbMurti_Transmission_Line skips these.
                ret[i].strtIdx = -1;
                ret[i].endIdx = -1;
            }

            int capacity = g_RbUnit[pi_idx].CurrentDan;
            // Rows attached to the box are expected to follow it without a gap: the walk stops at
            // the first row whose gi_RbCnnctIdx is not pi_idx.
            for (int i = pi_idx; i < g_IndrUnit.Length; i++)
            {
                if (gi_RbCnnctIdx[i] != pi_idx)
                    break;

                for (int j = 0; j < ret.Length; j++)
                {
                    // NozzleNo 1 to 4 maps to slots 0 to 3, and any other number is ignored. For
                    // example, rows 3, 4 and 5 with NozzleNo 1, 1 and 2 give slot 0 = (3, 4), slot
                    // 1 = (5, 5), and -1 for the other slots.
                    if (g_RbUnit[i].NozzleNo == (j + 1))
                    {
                        if (ret[j].strtIdx == -1)
                            ret[j].strtIdx = i;
                        ret[j].endIdx = i;
                    }
                }
            }
            return ret;
        }

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (Inst_Output, DrawWiring.IsEnableLastRb).
        /// <summary>
        /// Returns true only when no later row holds another box. A later RBinfo above 0, or a
        /// later RBinfo 0 with a real indoor unit, gives false; rows with negative RBinfo are
        /// ignored.
        /// </summary>
        private bool IsEnableLastRb(int pi_idx)
        {
            bool ret = true;
            // For the last row the loop body never runs, so the result is true.
            for (int i = pi_idx + 1; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit[i].RBinfo >= 0)
                {
                    if (g_RbUnit[i].RBinfo == 0)
                    {
                        if (HasRealIndoor_SameRb(i)) // SameRb
                        {
                            ret = false;
                            break;
                        }
                    }
                    else
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (Inst_Output, DrawWiring.get_RbHeight), the
        // form draw_RbMurti_Transmission_Line calls.
        private int get_RbHeight(int pi_Rbinfo)
        {
            int ret = gi_Rbheight;
            if (pi_Rbinfo == 2)
                ret = (gi_Rbheight + 5) * 3 - 5;
            return ret;
        }

        // ---- Members with no copy in another program ----

        /// <summary>
        /// Makes the indoor column wide enough for the widest indoor unit box: the power line
        /// column (gi_Daishi[0]) stays at least 20 px right of the box, and the remote column
        /// (gi_Daishi[1], the page width gi_Pwidth) moves with it. The layout's own widths are
        /// kept when they are wide enough, so calling it again changes nothing.
        /// </summary>
        public void Calc_DaishiWidth()
        {
            int li_MaxWidth = 0;
            if (g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    // Units that are null are skipped, so a partly filled array still gives the
                    // widest box present.
                    if (g_IndrUnit[i] != null && g_IndrUnit[i].Width > li_MaxWidth)
                    {
                        li_MaxWidth = g_IndrUnit[i].Width;
                    }
                }
            }

            // For example, with gi_BiasIndrX 100 and a widest box of 150, the column needs 270. A
            // gi_Daishi[0] of 250 then grows by 20, and gi_Daishi[1] grows by the same 20.
            int li_Need = gi_BiasIndrX + li_MaxWidth + 20;
            if (gi_Daishi[0] < li_Need)
            {
                int li_Add = li_Need - gi_Daishi[0];
                gi_Daishi[0] += li_Add;
                gi_Daishi[1] += li_Add;
            }
            gi_Pwidth = gi_Daishi[1];
        }

        /// <summary>
        /// Background of the wiring table: one band in the Daishi colour per indoor unit row,
        /// across the page width. The bitmap itself was already painted white when it was set.
        /// </summary>
        public void draw_Back()
        {
            if (_g == null || g_dtViwIndr == null)
            {
                return;
            }
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Each band is 4 px shorter than the row pitch gi_PHeight, leaving a gap between
                // rows. The row count comes from g_DtViwIndr, not dtViwIndoor.
                _g.FillRectangle(g_DaishiBrush, gi_BiasX, gi_BiasY + gi_PHeight * i, gi_Pwidth, gi_PHeight - 4);
            }
        }

        /// <summary>
        /// Rebuilds the remote-controller wiring groups (g_WiredGroup) from the units' RCGr.
        /// A group (RCGr above 0) is drawn from unit RCGr - 1; its vertical line runs in lane
        /// WireDan, the lowest lane that no group with overlapping rows uses yet, so the lines of
        /// interleaved groups do not lie on one another. Units of group 0 are wired singly.
        /// </summary>
        public void makeRCGrInfo()
        {
            g_WiredGroup.Clear();
            if (g_IndrUnit == null)
            {
                return;
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // Every unit's lane is reset first, so only group leaders end up with a non-zero
                // WireDan.
                g_IndrUnit[i].WireDan = 0;
            }

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                int li_Gr = g_IndrUnit[i].RCGr;
                // The first unit seen with a group number creates the entry and becomes FstIdx;
                // later members of the same group are skipped.
                if (li_Gr <= 0 || g_WiredGroup.Exists(w => w.RCGr == li_Gr))
                {
                    continue;
                }

                WireGroup wg = new WireGroup();
                wg.RCGr = li_Gr;
                wg.FstIdx = i;
                wg.LstIdx = i;
                int li_Nos = 0;
                for (int j = i; j < g_IndrUnit.Length; j++)
                {
                    if (g_IndrUnit[j].RCGr == li_Gr)
                    {
                        wg.LstIdx = j;
                        li_Nos++;
                    }
                }
                // Units of other groups lying between the first and the last member.
                wg.btweenNos = wg.LstIdx - wg.FstIdx + 1 - li_Nos;

                int li_Dan = 1;
                // Lanes are given first come, first served by group order. For example, group A on
                // rows 0-3 takes lane 1, group B on rows 2-5 overlaps A and takes lane 2, and
                // group C on rows 4-6 overlaps only B and takes lane 1 again.
                while (g_WiredGroup.Exists(w => w.WireDan == li_Dan && w.FstIdx <= wg.LstIdx && wg.FstIdx <= w.LstIdx))
                {
                    li_Dan++;
                }
                wg.WireDan = li_Dan;
                g_WiredGroup.Add(wg);

                // The lane is stored on unit RCGr - 1, which draw_Wiring reads as the group's
                // leader; it is skipped when that index lies beyond the array.
                if (li_Gr - 1 < g_IndrUnit.Length)
                {
                    g_IndrUnit[li_Gr - 1].WireDan = li_Dan;
                }
            }
        }

        /// <summary>
        /// How many indoor units belong to remote-controller group pi_Gr.
        /// </summary>
        private int getSameRcGrNos(int pi_Gr)
        {
            int li_Nos = 0;
            if (g_IndrUnit == null)
            {
                return 0;
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // With pi_Gr 0 this counts the units that belong to no group.
                if (g_IndrUnit[i].RCGr == pi_Gr)
                {
                    li_Nos++;
                }
            }
            return li_Nos;
        }

        /// <summary>
        /// The joint of the D line to the outdoor unit for automatic addressing: drawn (green,
        /// and into the DXF table) when pi_WiredAuto is 1, painted out in white otherwise, so the
        /// check box can switch it on the drawn table.
        /// </summary>
        private void drawAutoAdressLine(int pi_WiredAuto)
        {
            if (_g == null)
            {
                return;
            }
            int[] draw_DXFAdd = new int[4];
            int li_X1 = gi_OutDrBiasX + gi_OutdrWidth;
            int li_X2 = li_X1 + gi_AutoPosx;
            // The joint runs horizontally at three quarters of the outdoor height, from the
            // outdoor right edge to the vertical line that draw_Wiring_transmission draws
            // gi_AutoPosx further right.
            int li_Y = gi_OutDrBiasY + ((gi_Outdrheight * 3) / 4);

            if (pi_WiredAuto == 1)
            {
                _g.DrawLine(Greenpen[1], li_X1, li_Y, li_X2, li_Y);
                DXF_SignalLine(li_X1, li_Y, li_X2, li_Y, draw_DXFAdd);
            }
            else
            {
                // The white line is inset 1 px at each end so the lines it meets keep their ends.
                // No DXF entry is written, so the DXF output simply lacks the joint.
                _g.DrawLine(Whitepen[1], li_X1 + 1, li_Y, li_X2 - 1, li_Y);
            }
        }

        /// <summary>
        /// The R32 safety options of unit pi_idx that need power (expansion kit, shut-off valve)
        /// as boxes of pi_Size on the unit's power line, left of pi_PosX, each with its
        /// breaker/MCA; the DXF rectangle carries the option kind and that text.
        /// </summary>
        private void drawExpKitAndSutoff(int pi_PosX, int pi_PosY, int pi_Size, int[] pi_LayerColor, int[] pi_In,
                                         List<RcOptionUnit> p_Options, int pi_idx)
        {
            if (p_Options == null)
            {
                return;
            }
            int li_No = 0;
            foreach (RcOptionUnit rc in p_Options)
            {
                // Options of any other R32 kind are skipped and take no place in the row.
                if (rc.R32SafeType != enm_R32Safe.ExpKit && rc.R32SafeType != enm_R32Safe.ShutValve)
                {
                    continue;
                }
                li_No++;
                // Boxes go right to left, with the nth one (size + 10) * n left of pi_PosX. For
                // example, size 20 and pi_PosX 300 place two boxes at 270 and 240, each centred on
                // pi_PosY.
                int li_X = pi_PosX - (pi_Size + 10) * li_No;
                int li_Y = pi_PosY - (pi_Size / 2);
                // The text is the breaker, the enum name A, a slash, then the MCA with two
                // decimals and A again. For example, breaker 15 and MCA 2.5 give "15A/2.50A",
                // written just above the box.
                string ls_Amp = rc.Breaker.ToString() + eum_Amp.A.ToString() + "/" + rc.MCA.ToString("0.00") + eum_Amp.A.ToString();

                _g.FillRectangle(g_WhiteBrush, li_X, li_Y, pi_Size, pi_Size);
                _g.DrawRectangle(Blackpen[0], li_X, li_Y, pi_Size, pi_Size);
                DXF_Rectangle(li_X, li_Y, pi_Size, pi_Size, false, pi_LayerColor, rc.R32SafeType, ls_Amp, g_fnt7.Size.ToString());

                SizeF sf = _g.MeasureString(ls_Amp, g_fnt7);
                _g.DrawString(ls_Amp, g_fnt7, g_Brush, li_X, li_Y - sf.Height);
                DXF_MLTEXT(ls_Amp, g_fnt7, g_Brush, li_X, li_Y - sf.Height, pi_In);
            }
        }

        /// <summary>
        /// Clears the selection of every indoor unit and remote controller.
        /// </summary>
        public void Reset_Applicable_Indoor()
        {
            if (g_IndrUnit == null)
            {
                return;
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].IsClicked = false;
                // g_RCUnit is indexed [slot, unit]. Units past its second dimension keep only
                // their own flag cleared.
                if (g_RCUnit != null && i < g_RCUnit.GetLength(1))
                {
                    for (int j = 0; j < g_RCUnit.GetLength(0); j++)
                    {
                        g_RCUnit[j, i].IsClicked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the selected indoor units, with the groups they belong to, into one remote
        /// controller group led by the first of them (RCGr = its row + 1). False, with nothing
        /// changed, when fewer than two units are selected or the group would exceed 16 units.
        /// </summary>
        public bool Engine_Groupine()
        {
            bool lb_Ret = false;
            int li_Fst = -1;
            List<int> li_Grs = new List<int>();
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked)
                {
                    // li_Fst is the first selected row, and li_Grs collects the group numbers of
                    // the selected rows; 0 is never added, so ungrouped units are not pulled in.
                    if (li_Fst < 0)
                    {
                        li_Fst = i;
                    }
                    if (g_IndrUnit[i].RCGr > 0 && !li_Grs.Contains(g_IndrUnit[i].RCGr))
                    {
                        li_Grs.Add(g_IndrUnit[i].RCGr);
                    }
                }
            }

            int li_Nos = 0;
            // Every member of those groups joins too, and the leader moves to the lowest row among
            // them. For example, if rows 1 and 4 are selected and row 4 shares group 3 with row 2,
            // the count is 3 and all three rows get RCGr 2.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked || li_Grs.Contains(g_IndrUnit[i].RCGr))
                {
                    li_Nos++;
                    if (i < li_Fst)
                    {
                        li_Fst = i;
                    }
                }
            }

            // With nothing selected li_Fst stays -1 and nothing changes. Groups are also refused
            // when they would have only one unit or more than 16 units.
            if (li_Fst >= 0 && li_Nos >= 2 && li_Nos <= 16)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].IsClicked || li_Grs.Contains(g_IndrUnit[i].RCGr))
                    {
                        g_IndrUnit[i].RCGr = li_Fst + 1;
                    }
                }
                makeRCGrInfo();
                BackUp2Prv(false);
                lb_Ret = true;
            }
            // The selection is cleared whether or not the grouping was made.
            Reset_Applicable_Indoor();
            return lb_Ret;
        }

        /// <summary>
        /// Takes the selected indoor units out of their remote controller groups (RCGr 0). A
        /// group that loses its first unit is led by the first unit left in it.
        /// </summary>
        public bool Engine_GroupingRelease()
        {
            bool lb_Ret = false;
            List<int> li_Grs = new List<int>();
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked && g_IndrUnit[i].RCGr > 0)
                {
                    if (!li_Grs.Contains(g_IndrUnit[i].RCGr))
                    {
                        li_Grs.Add(g_IndrUnit[i].RCGr);
                    }
                    g_IndrUnit[i].RCGr = 0;
                    lb_Ret = true;
                }
            }

            // Each group that lost a unit is renumbered to its first remaining row + 1. For
            // example, if group 2 holds rows 1, 3 and 5 and row 1 is released, rows 3 and 5 get
            // RCGr 4. A group left with one unit keeps a group number.
            foreach (int li_Gr in li_Grs)
            {
                int li_Fst = -1;
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].RCGr == li_Gr)
                    {
                        if (li_Fst < 0)
                        {
                            li_Fst = i;
                        }
                        g_IndrUnit[i].RCGr = li_Fst + 1;
                    }
                }
            }

            // The groups are rebuilt and backed up only when at least one selected unit was in a
            // group.
            if (lb_Ret)
            {
                makeRCGrInfo();
                BackUp2Prv(false);
            }
            Reset_Applicable_Indoor();
            return lb_Ret;
        }

        /// <summary>
        /// Removes the selected remote controllers from their indoor units.
        /// </summary>
        public bool Engine_DeleteRC()
        {
            bool lb_Ret = false;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                for (int j = 0; j < g_RCUnit.GetLength(0); j++)
                {
                    // Slot j of g_RCUnit matches RcType[j] of the unit, and both are cleared
                    // together. Only a selected slot that holds a remote counts as a change.
                    if (g_RCUnit[j, i].IsClicked && g_RCUnit[j, i].RCType != 0)
                    {
                        g_RCUnit[j, i].RCType = 0;
                        g_RCUnit[j, i].RCTypeName = "";
                        g_IndrUnit[i].RcType[j] = 0;
                        lb_Ret = true;
                    }
                }
            }
            // Group numbers are not touched, so the wiring groups are not rebuilt; the undo backup
            // is taken only when a remote was removed.
            if (lb_Ret)
            {
                BackUp2Prv(false);
            }
            Reset_Applicable_Indoor();
            return lb_Ret;
        }

        /// <summary>
        /// The outdoor unit of an F/M system. The branch boxes (pi_BranchNos of kind
        /// pi_BranchType) are drawn with the indoor units by Draw_IndoorUnitW_FM.
        /// </summary>
        public void draw_Outdoor_FM(int pi_OutdrNos, int pi_BranchNos, int pi_BranchType)
        {
            draw_Outdoor();
        }
    }
}
