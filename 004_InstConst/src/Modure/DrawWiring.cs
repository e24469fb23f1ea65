/*
 * Draws the explanatory legend for power and earth lines and the signal (transmission) wiring of
 * the air-conditioning wiring diagram. Each element is drawn twice: once on the screen Graphics
 * `_g` and once through the matching `DXF_` call at the same coordinates, so the DXF export
 * mirrors the screen. Power_Line_explanation picks one of three legend layouts by series and
 * wiring setting. draw_Wiring_transmission first lays the signal trunk down the indoor units, then
 * colours each RC wire group blue or red from a chain of checks, recording the last error in
 * `gi_WrngErr`. Visibility is driven by `dsp_*` columns of the first row of `Utils._dtProject`,
 * where 0 means shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
   public partial class DrawWiring
   {
      #region << private draw_explanation >>
      /// <summary>
      /// 説明図
      /// </summary>
      private void draw_explanation(int pi_posX, int pi_baseY)
      {
        // The height of language entry 649 in `g_fntX` is used as the row pitch for all three
        // rows, so every row has the same height whichever rows are shown.
        string ls_Rtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);     // ブレーカ
        SizeF size1 = _g.MeasureString(ls_Rtn, g_fntX);
        int pi_Height = (int)size1.Height;

        // Each row has a fixed slot (baseY, baseY+h, baseY+2h). A hidden row leaves a gap instead
        // of moving the rows below it up. With h = 12 and baseY = 100, the rows sit at 100, 112
        // and 124.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
        {
          _g.DrawString(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY);
          DXF_MLTEXT(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY);
        }

        ls_Rtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
        {
          _g.DrawString(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY + pi_Height);
          DXF_MLTEXT(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY + pi_Height);
        }

        ls_Rtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);      // 電源ｹｰﾌﾞﾙ
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
        {
          _g.DrawString(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY + (pi_Height * 2));
          DXF_MLTEXT(ls_Rtn, g_fntX, g_Brush, pi_posX, pi_baseY + (pi_Height * 2));
        }

      }
      #endregion

      #region << private Power_Line_explanation >>
      /// <summary>
      /// 説明図
      /// </summary>
      /// 
      private void Power_Line_explanation(int pi_BiasY)
      {
        // Only the V2 series checks `WiringPline`. V2 and SN use the total-line layout or the V2
        // layout, both shifted down by 10. All other series use the plain non-total layout with no
        // extra offset.
        if (Utils._Series == enm_Series.V2.ToString()) //シリーズがV2の場合	2012/10/09, 2015/12/10
        {
          // The value is compared as the string "0", not through Cnvrt_int like the `dsp_*` flags.
          if (Utils._dtProject.Rows[0]["WiringPline"].ToString() == "0")//総配線 
          {
            Power_TotalLine_explanation(pi_BiasY + 10, true);       //ブレーカー有り
          }
          else
          {
            Power_nonTotalLine_explanationV2(pi_BiasY + 10);    //ブレーカー有り
          }
        }
        else if (Utils._Series == enm_Series.SN.ToString())//st-c	2012/10/09, 2015/12/10
        {
          // SN passes false, so it skips the extra text and the stacked draw_explanation list that
          // V2 total wiring adds.
          Power_TotalLine_explanation(pi_BiasY + 10, false);
        }
        else//S-C
        {
          Power_nonTotalLine_explanation(pi_BiasY);
        }
      }

      /// <summary>
      /// //ブレーカー有り V2電源線非統合
      /// </summary>
      /// <param name="pi_BiasY"></param>
      private void Power_nonTotalLine_explanationV2(int pi_BiasY)
      {
        string ls_msg = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);//アース線（黒）
        // The first legend line starts 30 below the outdoor bias plus the caller's offset. It runs
        // from x = 5 to 40 past the outdoor bias X.
        int li_SY = gi_OutDrBiasY + pi_BiasY + 30;
        int li_SX = 5;
        int li_EX = gi_OutDrBiasX + 40;
        SizeF size1;

        _g.DrawLine(dashBluPen, li_SX, li_SY, li_EX, li_SY);

        //DXF出力
        DXF_DashLine(li_SX, li_SY, li_EX, li_SY);

        size1 = _g.MeasureString(ls_msg, g_fntX);

        //アース線（黒）追加  2012/10/09
        int li_dspY = li_SY;
        // `li_dspX`/`li_dspY` keep the start of this first dashed line as the anchor. The labels
        // and the small legend dash below are placed relative to it.
        int li_dspX = li_SX;
        li_SY -= (int)size1.Height / 2;

        li_SX = li_EX + 2;
        string ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28);      //アース線
        size1 = _g.MeasureString(ls_msgX1, g_fntX1);

        // The label in `g_fntX1` sits two of its own heights plus 1 pixel above the dashed line.
        // For a 14-pixel height on a line at y = 200, it is drawn at 171.
        li_SY = li_dspY - (int)size1.Height * 2 - 1;    //1単語は2問

        _g.DrawString(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);   //文字表示

        // The short 10-pixel legend dash sits three label heights plus 5 above the anchor line,
        // above the label just drawn. With height 14 and anchor 200, it is at y = 153.
        li_SY = li_dspY - (int)size1.Height * 3 - 5;    //1単語は2問
        li_EX = li_dspX + 10;

        _g.DrawLine(dashBluPen, li_dspX, li_SY, li_EX, li_SY);

        //DXF出力
        DXF_DashLine(li_dspX, li_SY, li_EX, li_SY);


        size1 = _g.MeasureString(ls_msg, g_fntX);
        // Moving up half a text height centres the caption that follows vertically on the legend
        // dash.
        li_SY -= (int)size1.Height / 2;

        li_SX = li_EX + 2;
        string ls_msg2 = ls_msg;
        string ls_msg3 = "";
        // The caption is cut at 20 characters. The remainder goes on the next row, indented 15
        // pixels. A 27-character caption becomes 20 + 7 characters. A caption of 20 or fewer
        // characters leaves `ls_msg3` empty, and an empty string is drawn.
        int li_wrdLen = 20;
        if (ls_msg.Length > li_wrdLen)
        {
          ls_msg2 = ls_msg.Substring(0, li_wrdLen);
          ls_msg3 = ls_msg.Substring(li_wrdLen);
        }

        _g.DrawString(ls_msg2, g_fntX, g_Brush, li_SX, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msg2, g_fntX, g_Brush, li_SX, li_SY);

        li_SY += (int)size1.Height;
        li_SX += 15;

        _g.DrawString(ls_msg3, g_fntX, g_Brush, li_SX, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msg3, g_fntX, g_Brush, li_SX, li_SY);


        //*****2015/12/1
        string ls_Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);   //ブレーカ
        string ls_MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);   //MCA
        // The label above the line combines entries 649 and 238 from the two flags: both shown
        // gives "649/238", one shown gives that one alone, and neither gives an empty label.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)       //MCA表示
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)  //ブレーカー表示
          {
            ls_msgX1 = ls_Breaker + "/" + ls_MCA;
          }
          else                                                                                          //ブレーカー非表示
          {
            ls_msgX1 = ls_MCA;
          }
        }
        else
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)  //ブレーカー表示
          {
            ls_msgX1 = ls_Breaker;
          }
          else                                                                                          //ブレーカー非表示
          {
            ls_msgX1 = "";
          }
        }

        // An empty label is not measured. `size1` then keeps the earlier measurement of the
        // caption in `g_fntX`, and that height still positions the empty label.
        if (ls_msgX1 != "")       //一方でも表示がある場合
        {
          size1 = _g.MeasureString(ls_msgX1, g_fntX);
        }

        // This label sits one text height plus 1 pixel above the line, directly under the
        // `g_fntX1` label that is two heights up.
        li_SY = li_dspY - (int)size1.Height - 1;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);


        ls_msgX1 = "";
        // Entry 650 is drawn 2 pixels below the line only when `dsp_Cable` is 0. Otherwise an
        // empty string is drawn at that spot.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)       //電源ｹｰﾌﾞﾙ表示
        {
          ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);  //電源ｹｰﾌﾞﾙ
        }

        li_SY = li_dspY + 2;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);


        ls_msg = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);//アース線（黒）
        // The second dashed line is four heights plus 2 pixels below the first. The height comes
        // from whichever string `size1` measured last, so hiding labels can change this spacing.
        li_SY = li_dspY + (int)size1.Height * 4 + 2;
        li_SX = li_dspX;
        li_EX = gi_OutDrBiasX + 40;

        _g.DrawLine(dashBluPen, li_SX, li_SY, li_EX, li_SY);

        //DXF出力
        DXF_DashLine(li_SX, li_SY, li_EX, li_SY);


        size1 = _g.MeasureString(ls_msg, g_fntX);

        // The anchor moves to the second line. Every label after this point is placed relative to
        // it.
        li_dspY = li_SY;
        li_dspX = li_SX;
        li_SY -= (int)size1.Height / 2;     //|

        li_SX = li_EX + 2;

        // Entries 602 and 948 are appended with ", " only when `gi_HrFlag` is 1 and
        // `gb_IncludeDXK` is set. The combined text is measured afterwards so its height matches
        // what is drawn.
        ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);      //EX 表示

        if (gi_HrFlag == 1)
        {
          ls_msgX1 += ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602);//EX 表示 + //湿度
        }
        if (gb_IncludeDXK) //内外連絡線設計ガイドを含む場合	2015/12/10
        {
          ls_msgX1 += ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);//内外連絡線 
        }

        size1 = _g.MeasureString(ls_msgX1, g_fntX1);

        li_SY = li_dspY - (int)size1.Height * 2 - 1;

        _g.DrawString(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);

        //*****2015/12/1
        ls_msgX1 = "";
        ls_Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);  //ブレーカ
        ls_MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);  //MCA
        // Same breaker/MCA combination as for the first line. It is rebuilt from the flags, and
        // `ls_msgX1` is cleared before it.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)       //MCA表示
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)  //ブレーカー表示
          {
            ls_msgX1 = ls_Breaker + "/" + ls_MCA;
          }
          else                                                                                          //ブレーカー非表示
          {
            ls_msgX1 = ls_MCA;
          }
        }
        else
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)  //ブレーカー表示
          {
            ls_msgX1 = ls_Breaker;
          }
          else                                                                                          //ブレーカー非表示
          {
            ls_msgX1 = "";
          }
        }

        if (ls_msgX1 != "")       //一方でも表示がある場合
        {
          size1 = _g.MeasureString(ls_msgX1, g_fntX);
        }

        li_SY = li_dspY - (int)size1.Height - 1;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);

        ls_msgX1 = "";
        ls_Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);  //電源
        ls_MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);      //連絡ｹｰﾌﾞﾙ
        // Below the second line, entries 651 and 650 are combined by `dsp_Voltage` and `dsp_Cable`
        // the same way as the label above: both, one, or empty.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)       //ｹｰﾌﾞﾙ表示
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)   //電源線表示
          {
            ls_msgX1 = ls_Breaker + "/" + ls_MCA;
          }
          else
          {
            ls_msgX1 = ls_MCA;
          }
        }
        else
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)   //電源線表示
          {
            ls_msgX1 = ls_Breaker;
          }
          else
          {
            ls_msgX1 = "";
          }
        }


        li_SY = li_dspY + 2;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);
      }

      /// <summary>
      /// 総配線
      /// </summary>
      /// <param name="pi_BiasY"></param>
      /// <param name="pb_sumFlg"></param>
      private void Power_TotalLine_explanation(int pi_BiasY, bool pb_sumFlg)
      {
        string ls_msg = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);//アース線（黒）
        // The first half of this layout, up to the second dashed line, repeats the V2 non-total
        // layout step for step.
        int li_SY = gi_OutDrBiasY + pi_BiasY + 30;
        int li_SX = 5;
        int li_EX = gi_OutDrBiasX + 40;
        SizeF size1;

        _g.DrawLine(dashBluPen, li_SX, li_SY, li_EX, li_SY);

        //DXF出力
        DXF_DashLine(li_SX, li_SY, li_EX, li_SY);

        size1 = _g.MeasureString(ls_msg, g_fntX);

        //アース線（黒）追加  2012/10/09
        int li_dspY = li_SY;
        int li_dspX = li_SX;
        li_SY -= (int)size1.Height / 2;

        li_SX = li_EX + 2;
        string ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28);      //アース線
        size1 = _g.MeasureString(ls_msgX1, g_fntX1);

        li_SY = li_dspY - (int)size1.Height * 2 - 1;    //1単語は2問

        _g.DrawString(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);   //文字表示

        li_SY = li_dspY - (int)size1.Height * 3 - 5;    //1単語は2問
        li_EX = li_dspX + 10;

        _g.DrawLine(dashBluPen, li_dspX, li_SY, li_EX, li_SY);

        //DXF出力
        DXF_DashLine(li_dspX, li_SY, li_EX, li_SY);


        size1 = _g.MeasureString(ls_msg, g_fntX);
        li_SY -= (int)size1.Height / 2;

        li_SX = li_EX + 2;
        string ls_msg2 = ls_msg;
        string ls_msg3 = "";
        int li_wrdLen = 20;
        if (ls_msg.Length > li_wrdLen)
        {
          ls_msg2 = ls_msg.Substring(0, li_wrdLen);
          ls_msg3 = ls_msg.Substring(li_wrdLen);
        }

        _g.DrawString(ls_msg2, g_fntX, g_Brush, li_SX, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msg2, g_fntX, g_Brush, li_SX, li_SY);

        li_SY += (int)size1.Height;
        li_SX += 15;

        _g.DrawString(ls_msg3, g_fntX, g_Brush, li_SX, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msg3, g_fntX, g_Brush, li_SX, li_SY);


        //*****2015/12/1
        string ls_Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);   //ブレーカ
        string ls_MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);   //MCA
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)       //MCA表示
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)  //ブレーカー表示
          {
            ls_msgX1 = ls_Breaker + "/" + ls_MCA;
          }
          else                                                                                          //ブレーカー非表示
          {
            ls_msgX1 = ls_MCA;
          }
        }
        else
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)  //ブレーカー表示
          {
            ls_msgX1 = ls_Breaker;
          }
          else                                                                                          //ブレーカー非表示
          {
            ls_msgX1 = "";
          }
        }

        if (ls_msgX1 != "")       //一方でも表示がある場合
        {
          size1 = _g.MeasureString(ls_msgX1, g_fntX);
        }

        li_SY = li_dspY - (int)size1.Height - 1;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);


        ls_msgX1 = "";
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)       //電源ｹｰﾌﾞﾙ表示
        {
          ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);  //電源ｹｰﾌﾞﾙ
        }

        li_SY = li_dspY + 2;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);


        ls_msg = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);//アース線（黒）
        li_SY = li_dspY + (int)size1.Height * 4 + 2;
        li_SX = li_dspX;
        li_EX = gi_OutDrBiasX + 40;

        _g.DrawLine(dashBluPen, li_SX, li_SY, li_EX, li_SY);

        //DXF出力
        DXF_DashLine(li_SX, li_SY, li_EX, li_SY);


        size1 = _g.MeasureString(ls_msg, g_fntX);

        li_dspY = li_SY;
        li_dspX = li_SX;
        li_SY -= (int)size1.Height / 2;     //|

        li_SX = li_EX + 2;

        ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);      //EX 表示

        if (gi_HrFlag == 1)
        {
          ls_msgX1 += ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602);//EX 表示 + //湿度
        }
        if (gb_IncludeDXK) //内外連絡線設計ガイドを含む場合	2015/12/10
        {
          ls_msgX1 += ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);//内外連絡線 
        }

        size1 = _g.MeasureString(ls_msgX1, g_fntX1);

        li_SY = li_dspY - (int)size1.Height * 2 - 1;

        _g.DrawString(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);

        //*****2015/12/1
        ls_msgX1 = "";
        // Unlike the V2 layout, the label above the second line is only entry 238 under `dsp_MCA`,
        // with no breaker part.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)       //MCA表示
        {
          ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);  //MCA
        }

        if (ls_msgX1 != "")       //一方でも表示がある場合
        {
          size1 = _g.MeasureString(ls_msgX1, g_fntX);
        }

        li_SY = li_dspY - (int)size1.Height - 1;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);


        ls_msgX1 = "";
        // Only `dsp_Cable` controls this label: entry 650 or an empty string.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)       //ｹｰﾌﾞﾙ表示
        {
          ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);      //連絡ｹｰﾌﾞﾙ
        }

        li_SY = li_dspY + 2;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);


        // When `pb_sumFlg` is true, entry 647 is placed 1.5 of its heights below the second line.
        // Below it, draw_explanation stacks the three visibility-controlled items starting one row
        // further down.
        if (pb_sumFlg)  //総配線の場合
        {
          ls_msgX1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(647);      //配線は省配線可能
          size1 = _g.MeasureString(ls_msgX1, g_fntX1);

          li_SY = li_dspY + (int)(size1.Height * 1.5);
          _g.DrawString(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);   //文字表示

          //DXF出力
          DXF_MLTEXT(ls_msgX1, g_fntX1, g_Brush, li_dspX + 2, li_SY);

          // The list begins one `g_fntX1` height below the text. From there draw_explanation
          // spaces its rows by its own `g_fntX` height.
          draw_explanation(li_dspX + 2, li_SY + (int)size1.Height);
        }
      }
      /// <summary>
      /// //ﾌﾞﾚｰｶｰ無し場合
      /// </summary>
      /// <param name="pi_BiasY"></param>
      private void Power_nonTotalLine_explanation(int pi_BiasY)
      {

        string ls_msg = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);//アース線（黒）
        // This layout has a single dashed line and no `g_fntX1` label, so the legend dash sits
        // only two caption heights plus 5 above the anchor.
        int li_SY = gi_OutDrBiasY + pi_BiasY + 30;
        int li_SX = 5;
        int li_EX = gi_OutDrBiasX + 40;
        SizeF size1;

        _g.DrawLine(dashBluPen, li_SX, li_SY, li_EX, li_SY);

        //DXF出力
        DXF_DashLine(li_SX, li_SY, li_EX, li_SY);


        size1 = _g.MeasureString(ls_msg, g_fntX);

        //アース線（黒）追加  2012/10/09
        int li_dspY = li_SY;
        int li_dspX = li_SX;
        li_SY -= (int)size1.Height / 2;

        li_SX = li_EX + 2;

        // With a 12-pixel caption height and an anchor at y = 200, the dash is drawn at y = 171.
        // The caption is then centred on it.
        li_SY = li_dspY - (int)size1.Height * 2 - 5;    //1単語は2問
        li_EX = li_dspX + 10;

        _g.DrawLine(dashBluPen, li_dspX, li_SY, li_EX, li_SY);

        //DXF出力
        DXF_DashLine(li_dspX, li_SY, li_EX, li_SY);

        size1 = _g.MeasureString(ls_msg, g_fntX);
        li_SY -= (int)size1.Height / 2;

        li_SX = li_EX + 2;
        string ls_msg2 = ls_msg;
        string ls_msg3 = "";
        int li_wrdLen = 20;
        if (ls_msg.Length > li_wrdLen)
        {
          ls_msg2 = ls_msg.Substring(0, li_wrdLen);
          ls_msg3 = ls_msg.Substring(li_wrdLen);
        }

        _g.DrawString(ls_msg2, g_fntX, g_Brush, li_SX, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msg2, g_fntX, g_Brush, li_SX, li_SY);

        li_SY += (int)size1.Height;
        li_SX += 15;

        _g.DrawString(ls_msg3, g_fntX, g_Brush, li_SX, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msg3, g_fntX, g_Brush, li_SX, li_SY);


        //*****2015/12/1
        string ls_msgX1 = "";
        string ls_Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);   //ブレーカ
        string ls_MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);   //MCA
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)       //MCA表示
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)  //ブレーカー表示
          {
            ls_msgX1 = ls_Breaker + "/" + ls_MCA;
          }
          else                                                                                          //ブレーカー非表示
          {
            ls_msgX1 = ls_MCA;
          }
        }
        else
        {
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)  //ブレーカー表示
          {
            ls_msgX1 = ls_Breaker;
          }
          else                                                                                          //ブレーカー非表示
          {
            ls_msgX1 = "";
          }
        }

        if (ls_msgX1 != "")       //一方でも表示がある場合
        {
          size1 = _g.MeasureString(ls_msgX1, g_fntX);
        }

        li_SY = li_dspY - (int)size1.Height - 1;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);

        ls_msgX1 = "";
        // Only `ls_MCA` (entry 650) is used below the line, and only when `dsp_Cable` is 0.
        ls_Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);  //電源
        ls_MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);      //連絡ｹｰﾌﾞﾙ
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)       //ｹｰﾌﾞﾙ表示
        {
          ls_msgX1 = ls_MCA;
        }

        li_SY = li_dspY + 2;
        _g.DrawString(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);   //文字表示

        //DXF出力
        DXF_MLTEXT(ls_msgX1, g_fntX, g_Brush, li_dspX + 2, li_SY);
      }

      #endregion

      #region << public draw_Wiring_FM >>
      /// <summary>
      /// 室内機群の配線情報で、配線図を描写する
      /// </summary>
      /// <param name="pi_BranchType"></param>
      /// <param name="pl_IndrInfo"></param>
      /// <param name="p_BrnchSize"></param>
      public void draw_Wiring_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo, Size p_BrnchSize)
      {
        // The wiring table is rebuilt before any branch is drawn, and the error code is reset to
        // -1, so a previous call leaves no state behind.
        this.Make_WiringRcInfo_Datatable();//配線テーブルの作成

        gi_WrngErr = -1;
        //室内機群をそれぞれ描写する
        //配線を、それぞれの室内機に繋げるために、最初に作っておく。
        int li_DanDan = 0;
        // Exactly three branches are visited, so `pi_BranchType` and `pl_IndrInfo` must each hold
        // at least three entries. A branch type of 0 is skipped.
        for (int li_brn = 0; li_brn < 3; li_brn++)
        {
          if (pi_BranchType[li_brn] == 0) { continue; }

          //室内機群ごとに描写
          li_DanDan = draw_eachIndoorWire_FM(li_brn, li_DanDan, pl_IndrInfo[li_brn], p_BrnchSize, Bluepen[1], pi_BranchType[li_brn]);

        }
      }
      #endregion

      #region << public draw_Wiring_transmission >>
      /// <summary>
      /// 交互式の配線描写
      /// </summary>
      public void draw_Wiring_transmission()
      {
        // Nothing is drawn unless there is one RB entry per indoor row. The loop below indexes
        // `g_RbUnit`, `g_IndrUnit` and `dtViwIndoor` with the same index.
        if (g_RbUnit == null) { return; }
        if (this.g_RbUnit.Length != this.dtViwIndoor.Count) { return; }


        // A vertical signal line runs 500 pixels down from three quarters of the outdoor unit's
        // height. Its x is the outdoor unit's right edge plus `gi_AutoPosx`.
        int cstX = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
        int EX = cstX;
        int SY = gi_OutDrBiasY + gi_Outdrheight * 3 / 4;
        int EY = gi_OutDrBiasY + 500;

        int cstY = gi_OutDrBiasY + gi_Outdrheight / 2;

        _g.DrawLine(Greenpen[1], cstX, SY, EX, EY);

        //DXF出力
        DXF_SignalLine(cstX, SY, EX, EY);


        // `WiredAuto` from the outdoor row is stored in `gi_WiredAuto` before the auto-address
        // line is drawn with it.
        gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());

        this.drawAutoAdressLine(this.gi_WiredAuto);


        cstX = gi_OutDrBiasX - gi_LnBiasX;
        //アース線室外機間の描写	2016/1/16
        int li_outdrCount = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model).Rows.Count;
        // The loop count is the number of rows returned for the outdoor model combination. Links
        // between outdoor units start from the second unit. The H1H2 marks are drawn for every
        // unit, but only when there is more than one.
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


        // `x1` is 10 pixels left of the RB column and `x2` is the indoor line column. The
        // horizontal trunk from the outdoor unit's right mid-point ends at `x1`.
        int x1 = this.gi_BiasX - this.gi_Rbwidth - 10;
        int x2 = gi_BiasX + gi_BiasIndrX;
        cstX = gi_OutDrBiasX + gi_OutdrWidth;
        cstY = gi_OutDrBiasY + gi_Outdrheight / 2;
        EY = cstY;

        // If the first RB group has no real indoor unit, the trunk stops one `gi_LnBiasX` further
        // left, so it lines up with the bypass column used further down.
        if (this.HasRealIndoor_SameRb(0))//表示対象
        {
          EX = x1;
          _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);

          //DXF出力
          DXF_SignalLine(cstX, cstY, EX, cstY);
        }
        else
        {
          EX = x1 - gi_LnBiasX;
          _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);

          //DXF出力
          DXF_SignalLine(cstX, cstY, EX, cstY);
        }


        // On screen the trunk label sits one text height above the trunk. The DXF copy is placed 4
        // pixels lower than the screen text.
        string ls_LN = gs_LN;
        SizeF size = _g.MeasureString(ls_LN, g_fntX);
        int li_SY = cstY - (int)size.Height;
        _g.DrawString(ls_LN, g_fntX, g_Brush, cstX + 2, li_SY);

        //DXF出力
        DXF_MLTEXT(ls_LN, g_fntX, g_Brush, cstX + 2, li_SY + 4);


        //描写済みの室内概要情報を確認する///////////////////////////
        cstX = EX;
        cstY = EY;
        // `cstX`/`cstY` track the current pen end as segments are chained. `li_lastUnit` holds the
        // previous RBinfo. `li_lastIndrIdx` holds the last RBinfo that was 0 or 2 and starts at
        // -1.
        int li_lastUnit = 0;
        int li_lastIndrIdx = -1;
        int li_otPw_cstX = EX - gi_LnBiasX;
        int li_otPw_cstY = EY - gi_LnBiasX;
        int li_otPw_cstEY = EY + gi_LnBiasX;
        int li_otPw_cstEX = 0;
        for (int li_loop = 0; li_loop < this.dtViwIndoor.Count; li_loop++)
        {
          bool lb_Rbflag = false;

          // A jump right to `x2` is needed when this unit has RBinfo 1 and either the previous
          // unit did not, or the previous indoor has FutureFlag 1. The jump is only drawn when
          // this indoor's FutureFlag is 0.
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
            DXF_SignalLine(cstX, cstY, EX, cstY);
            cstX = EX;
            cstY = EY;
          }

          //---xxx---:予約中の室内機は取り除く
          if (!this.IsEnableLastRb(li_loop))   //最後の室内機にかかる配線群標準
          {
            // When this is not the last enabled RB, the trunk is carried down to the next unit.
            // This block reads `li_loop + 1`, so it needs a following entry. From the second unit
            // on, it is skipped when HasRealIndoorRb_AfterMe finds no real indoor later.
            bool lb_EnblGo = true;
            if (li_loop > 0)
            {
              lb_EnblGo = this.HasRealIndoorRb_AfterMe(li_loop);//後続する交互通信に対象の室内機がいなければ標準描写しない
            }

            if (lb_EnblGo)//後続する交互通信に対象の室内機がいなければ標準描写しない
            {

              // First step: RBinfo -1 drops straight down by `gi_LnBiasX`. A group with a real
              // indoor steps diagonally down-left. Otherwise the x snaps to the previous end `EX`
              // and only drops.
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
              DXF_SignalLine(EX, EY, cstX, cstY);

              cstX = EX;
              cstY = EY;


              // After an RBinfo 1 unit followed by a Murti or None kind, a connected indoor
              // returns the line to `x1` and steps down-left again. An unconnected one only drops
              // straight down.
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
                    DXF_SignalLine(cstX, cstY, EX, cstY);     //DXF出力
                  }
                  else
                  {
                    EX = x1;
                    _g.DrawLine(Greenpen[1], cstX, cstY, EX, EY);
                    DXF_SignalLine(cstX, cstY, EX, cstY);     //DXF出力
                    cstX = EX;
                    cstY = EY;

                    EY = cstY + gi_LnBiasX;
                    EX = cstX - gi_LnBiasX;
                    _g.DrawLine(Greenpen[1], EX, EY, cstX, cstY);
                    DXF_SignalLine(EX, EY, cstX, cstY);     //DXF出力

                    cstX = EX;
                    cstY = EY;
                  }
                }

              }

              // The long drop defaults to one row pitch minus two biases. For a next unit with
              // RBinfo 1, it targets that indoor's bottom minus 2·`gi_LnBiasX`. For RBinfo 0 or 2,
              // it targets the next row's RB line: with `gi_BiasY` = 50, `gi_PHeight` = 100,
              // `li_loop` = 0, `gi_Rbheight` = 40 and bias 10, that is 50+100+5+40−20 = 175.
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
              DXF_SignalLine(cstX, cstY, EX, EY);

              cstX = EX;
              cstY = EY;


              // The final step lands one bias lower, 185 in the example. It also shifts right by
              // one bias only when the next RB group has a real indoor. A next RBinfo of -1
              // continues straight down.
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
              DXF_SignalLine(cstX, cstY, EX, EY);

              cstX = EX;
              cstY = EY;
            }
          }
          //---xxx---
          #region *****

          //交互式の場合の配線線の先を探す
          if (this.g_RbUnit[li_loop].RBinfo == -1) //交互式	//この室内機の描写
          {
            // `li_lastIndrIdx` is only 0 after an earlier iteration has set it, so `li_loop - 1`
            // is never negative here.
            if ((li_lastIndrIdx == 0) && (this.HasRealIndoor_SameRb(li_loop)))
            {
              li_otPw_cstX = x2;

              // The jog starts at the previous indoor's line height, or at the outdoor mid-height
              // when the previous index is 0. It steps down-left by one bias, drops to this
              // indoor's bottom minus two biases, then steps back right to `x2`.
              li_otPw_cstEY = g_IndrUnit[li_loop - 1].Location.Y + g_IndrUnit[li_loop - 1].Height - gi_LnBiasX;
              if (li_loop - 1 == 0)
              {
                li_otPw_cstEY = gi_OutDrBiasY + gi_Outdrheight / 2;
              }
              li_otPw_cstEX = li_otPw_cstX - gi_LnBiasX;

              // For an unconnected indoor, that part of the jog is drawn vertically at `x2 -
              // gi_LnBiasX` and not diagonally.
              if (g_IndrUnit[li_loop - 1].FutureFlag == 1)//室内機が未接続の場合
              {
                li_otPw_cstX = x2 - gi_LnBiasX;
                li_otPw_cstEX = li_otPw_cstX;
              }

              _g.DrawLine(Greenpen[1], li_otPw_cstX, li_otPw_cstEY, li_otPw_cstEX, li_otPw_cstEY + gi_LnBiasX);

              //DXF出力
              DXF_SignalLine(li_otPw_cstX, li_otPw_cstEY, li_otPw_cstEX, li_otPw_cstEY + gi_LnBiasX);


              li_otPw_cstX = li_otPw_cstEX;
              li_otPw_cstY = li_otPw_cstEY + gi_LnBiasX;
              li_otPw_cstEX = li_otPw_cstX;
              li_otPw_cstEY = g_IndrUnit[li_loop].Location.Y + g_IndrUnit[li_loop].Height - gi_LnBiasX * 2;

              _g.DrawLine(Greenpen[1], li_otPw_cstX, li_otPw_cstY, li_otPw_cstEX, li_otPw_cstEY);

              //DXF出力
              DXF_SignalLine(li_otPw_cstX, li_otPw_cstY, li_otPw_cstEX, li_otPw_cstEY);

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
              DXF_SignalLine(li_otPw_cstX, li_otPw_cstY, li_otPw_cstEX, li_otPw_cstEY);
            }


          }
          else if (g_RbUnit[li_loop].RBinfo == 0)
          {
            this.draw_RbSingle_Transmission_Line(li_loop);
          }
          else if (g_RbUnit[li_loop].RBinfo == 2)
          {
            this.draw_RbMurti_Transmission_Line(li_loop);
          }
          #endregion
          // Both trackers are updated only after drawing, so the next iteration sees this unit as
          // the previous one.
          li_lastUnit = g_RbUnit[li_loop].RBinfo;

          if (g_RbUnit[li_loop].RBinfo == 0 || g_RbUnit[li_loop].RBinfo == 2)
          {
            li_lastIndrIdx = g_RbUnit[li_loop].RBinfo;
          }
        }//for (li_indr---

        //*****避け分量調整****************
        this.Calc_DaishiWidth();
        //*********************************

        this.Make_WiringRcInfo_Datatable();//配線テーブルの作成

        // Offsets are recalculated and the wiring table rebuilt after the trunk is drawn. The
        // error code is reset before the RC checks, which can overwrite it, so only the last error
        // found remains.
        gi_WrngErr = -1;
        //RC制御線の描写
        int li_TargetPosX = 0;
        // Each group with `WireDan` above 0 is checked and drawn. Its pen starts blue and turns
        // red at the first failed check. Later checks can replace the error code but never turn
        // the pen blue again.
        foreach (WireGroup oneWire in this.g_WiredGroup)//リストから、配線群に分けて詰め込んでいく
        {
          if (oneWire.WireDan <= 0) { continue; }

          //RC配線描写
          int li_mixedIndr = -99, li_kindNos = 0, li_rbMultiKind = 0;
          Pen penX = Bluepen[1];

          int li_rcNos;
          // A group whose RC count lookup returns 0 is an error, unless Is_RCGrDXKOne accepts the
          // group or `gb_NoRc_Permit` is set.
          if (get_RCGrRCNos(oneWire.RCGr, out li_rcNos) == 0)
          {
            if (!this.Is_RCGrDXKOne(oneWire) && !gb_NoRc_Permit)//内外連絡線設計ｶﾞｲﾄﾞで決められている1:n以外でNoRc非容認なら判定する,2017/3/27, 2016/12/7	NoRc容認だと判定しない 個別制御再設定で0が抜けるので判定が必要
            {
              penX = Redepen[1];
              gi_WrngErr = (int)enm_WrngErr.No_UnitRC;//RC制御線未設定
            }
          }



          // The mixture check comes first. Only when it finds no mixture are the multiple-kind
          // check and the RC count limit applied, in that order. The two error codes come from
          // `li_TargetPosX` values -1 and -2.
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
            // At this point `li_rbMultiKind` holds the out value from the multiple-kind check that
            // returned false. A value of 2 raises the allowed RC count from 2 to 4.
            gi_RCMaxNos = 2;  //同一配線群内のRC制御線の最大本数

            if (li_rbMultiKind == 2) //配線群内が2問多台の場合は、RC制御線は4本まで
            {
              gi_RCMaxNos = 4;
            }

            // Exceeding the limit stores the group number itself in `gi_WrngErr`, not an
            // `enm_WrngErr` value.
            if (li_rcNos > gi_RCMaxNos)
            {
              penX = Redepen[1];
              gi_WrngErr = oneWire.RCGr;//大型OUTDR割当本数超過
            }
            else
            {
              // When the group mixes more than one kind, the check on a different multiple RB is
              // made only if the mixed indoor has `RBMultiInfo` above 0. The OAU mixing check runs
              // only while the pen is still blue.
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
          // `RCGr` counts from 1, so group n starts drawing at indoor index n − 1.
          int li_indrIdx = oneWire.RCGr - 1;//室内機のこのインデックスが、この配線群の図でのスタート位置になる

          draw_eachWiring(li_indrIdx, penX, g_IndrUnit[li_indrIdx].WireDan, true);//配線を実際に描写する

        }

        //個別配線の処理
        for (int li_indr = 0; li_indr < this.dtViwIndoor.Count; li_indr++)
        {
          // Indoor units with `RCGr` 0 are not in any group and get their own RC wire here. Each
          // starts with a fresh blue pen.
          Pen penX = Bluepen[1];
          //実際にRC線を表示する室内機の配線群
          if (this.g_IndrUnit[li_indr].RCGr == 0)
          {
            // Code -611 is set only when both RC types are 0, the indoor type is neither 30001 nor
            // 30002, the unit is connected (FutureFlag 0) and `gb_NoRc_Permit` is not set.
            if (this.g_IndrUnit[li_indr].RcType[0] == 0 && this.g_IndrUnit[li_indr].RcType[1] == 0 &&
              ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.dtViwIndoor[li_indr]["INDR_Type"].ToString()) != 30001 &&
              ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.dtViwIndoor[li_indr]["INDR_Type"].ToString()) != 30002/*2019/1/31*/
              && this.g_IndrUnit[li_indr].FutureFlag == 0 && !gb_NoRc_Permit)
            {
              penX = Redepen[1];
              gi_WrngErr = -611;
            }

            int li_rbMultiKind = 0;
            // The -610 check runs after the -611 check, so when both apply, -610 is left in
            // `gi_WrngErr`.
            if (this.Is_RCGr_MultipleKind_Dttbl(li_indr, out li_rbMultiKind))
            {
              penX = Redepen[1];
              gi_WrngErr = -610;
            }

            draw_eachRCWire(li_indr, penX);//RC配線を実際に描写する
          }
        }//for (li_indr--//個別配線
      }
      #endregion
      /// <summary>
      /// シングルRB描写
      /// </summary>
      private void draw_RbSingle_Transmission_Line(int pi_idx)
      {
        // Nothing is drawn for a single RB whose group has no real indoor unit.
        if (this.HasRealIndoor_SameRb(pi_idx))
        {
          //RBのY最となるのと同じ高さの信号線までの線
          int x1 = this.gi_BiasX - this.gi_Rbwidth - 10;
          int x2 = this.gi_BiasX + gi_BiasIndrX;

          // The line starts at the RB's right edge, `x1 + gi_Rbwidth`, which is `gi_BiasX − 10`.
          // `cstY` holds the end X, `x2`. With `gi_BiasX` = 300 and `gi_Rbwidth` = 60, the line
          // runs from x = 290 to `x2`.
          int cstX = x1 + this.gi_Rbwidth;
          int cstY = x2;
          // The line runs one bias above the indoor's bottom. For index 0 it runs at the outdoor
          // mid-height, the same height as the trunk drawn in draw_Wiring_transmission.
          int li_y = this.g_IndrUnit[pi_idx].Location.Y + this.g_IndrUnit[pi_idx].Height - gi_LnBiasX;
          if (pi_idx == 0)
          {
            li_y = gi_OutDrBiasY + gi_Outdrheight / 2;
          }
          int EY = li_y;    //220-230-270の件

          // For an unconnected indoor, the line stops one bias short of `x2`, matching the bypass
          // column used by the alternate-wiring jog.
          if (g_IndrUnit[pi_idx].FutureFlag == 1)//室内機が未接続の場合
          {
            cstY = x2 - gi_LnBiasX;
          }

          _g.DrawLine(Greenpen[1], cstX, li_y, cstY, EY);

          //DXF出力
          DXF_SignalLine(cstX, li_y, cstY, EY);


          // The same fixed text is drawn twice at the line height. The first copy is right-aligned
          // to the RB's right edge using its measured width. The second is 2 pixels inside the
          // RB's left edge.
          string ls_msg = "X1,X2";

          SizeF size = _g.MeasureString(ls_msg, g_fntX);
          _g.DrawString(ls_msg, g_fntX, g_Brush, x1 + this.gi_Rbwidth - (int)size.Width, li_y);

          //DXF出力
          DXF_MLTEXT(ls_msg, g_fntX, g_Brush, x1 + this.gi_Rbwidth - (int)size.Width, li_y);

          ls_msg = "X1,X2";
          size = _g.MeasureString(ls_msg, g_fntX);
          _g.DrawString(ls_msg, g_fntX, g_Brush, x1 + 2, li_y);

          //DXF出力
          DXF_MLTEXT(ls_msg, g_fntX, g_Brush, x1 + 2, li_y);
        }
      }
   }
}
