/*
 * Draws the outdoor-unit part of a piping diagram. Each line, label and image goes onto the GDI+
 * surface _g and is echoed as a DXF entity through the matching DXF_* helper. DrawOuterPipe_Vert
 * lays out the pipe run for one outdoor unit index from 0 to 3 and places branch images. When
 * g_DrawMode is 0 it also writes diameter labels, stores label anchors in g_OutrPPos and shows
 * pipe lengths. It then passes up to three reducer positions, each with a position code, to
 * Draw_Outdoor_Reducer, which looks up reducer rows for the model. The indices share class fields:
 * case 3 reads the second branch point gi_SndSpPt, which case 0 sets only when more than three
 * units exist.
 */
namespace NewVRF.Modure;

using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

partial
class DrawPiping {  //class

    /// <summary>
    /// Draws the pipe run for outdoor unit pi_Outeridx. Each unit's row sits gi_OutrBitwn times its
    /// index below pi_odrLn1Y, so with pi_odrLn1Y 100, gi_OutrBitwn 40 and index 2 the horizontal
    /// pipe is at y 180. An index outside 0 to 3 matches no case, and only the reducer, rise-mark
    /// and length steps after the switch run. pdtTbl is handed to get_OutdrPipeDia, and in case 0
    /// it also decides whether a label is drawn.
    /// </summary>
    private void DrawOuterPipe_Vert( int pi_Outeridx, Pen p_pen,int pi_odrLn1Y, int pi_Position, DataTable pdtTbl)
    {
        var dao = new DataAccessIF_Class();
        Point OutrRedPos = new Point();
        Point OutrRedPos2 = new Point();
        Point OutrRedPos3 = new Point();
        // Width of a sample parenthesised pair. Case 3 uses it to shift the second and third
        // reducer positions left of the shared branch point.
        SizeF sizef	= _g.MeasureString("(A,B) ", g_fntX);
        // One position code for each of the three reducer positions, with -1 meaning no code was
        // chosen. Slot 0 is passed to Draw_Outdoor_Reducer even when it is still -1.
        var argPsnArry = new int[3] { -1, -1, -1 };
        string tmpBffr;
        Boolean[] toKnow;
        int kf = 0;
        int mf = 0;
        string Dm = "";
        string CM;
    
       // Resets every magnification slot to 1. The cases then copy gd_Th_Magnification into slots
       // 1 to 4 right after their get_OutdrPipeDia(0 or 1, ...) calls, so a slot not touched for
       // this index stays 1.
       for (int i = 0; i < gd_Outr_Th_Magnification.Length; i++)
        {
            gd_Outr_Th_Magnification[i] = 1;
        }
    
        double times;
        // Multiplier for gi_OutDrBiasX2 that fixes the x of the vertical collector line as
        // gi_BiasX - 1.2 * gi_OutDrBiasX2. With gi_BiasX 500 and gi_OutDrBiasX2 100 that is x 380.
        times = 1.2;

        Image imge;
        imge = (Image)_rm.GetObject("img_position_same");
            
        tmpBffr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);
        // Only pi_Position 0 and 2 replace the default text and image. Any other value keeps the
        // ones loaded just above.
        if (pi_Position == 0)
        { 
            tmpBffr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
            imge = (Image)_rm.GetObject("img_position_high");
        }
        else if (pi_Position == 2)
        { 
            tmpBffr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);
            imge = (Image)_rm.GetObject("img_position_low");
        }
        // toKnow[0] decides whether cases 1 and 2 draw an X mark where the unit's pipe starts.
        // toKnow[1] is passed on to draw_XMark to choose whether its caption is added.
        toKnow = this.CM.toStop_Outdoor(
          Utils._dtRowOutdoor["Outdr_Model"].ToString(),
          Utils._dtRowOutdoor["stopNos"].ToString(),
          pi_Outeridx);
        kf = 0;
        mf = 0;
        CM = "";
        // Sets the caller's pen to a solid line. The change stays on that Pen object after this
        // method returns.
        p_pen.DashStyle = DashStyle.Solid;
        SizeF tsz1;
        switch( pi_Outeridx)
        {
            case 0:
                // Unit 0 runs from the right edge of the unit box to the offset collector x
                // (gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX). It then drops to gi_BiasY and
                // finally runs across to gi_BiasX.
                _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, pi_odrLn1Y);
                DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, pi_odrLn1Y);

                // With four or more units, records the second branch point on unit 0's row at the
                // scaled collector x plus gi_UpDnBiasX. Case 3 later draws its riser and branch
                // images from this point.
                if (gi_OutdrNos > 3)
                { 
                    gi_SndSpPt.X = (int)(gi_BiasX - times * gi_OutDrBiasX2 + gi_UpDnBiasX);
                    gi_SndSpPt.Y = pi_odrLn1Y;
                }
                // Skipped when unit 0's row already lies on gi_BiasY, so no zero-length vertical
                // segment is drawn or exported.
                if( pi_odrLn1Y != gi_BiasY)
                {
                    _g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY);
                    DXF_Pipe(gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY);
                }
                _g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY, gi_BiasX, gi_BiasY);
                DXF_Pipe(gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY, gi_BiasX, gi_BiasY);

                tsz1 = _g.MeasureString(tmpBffr, g_fntX);
                // In mode 0 with more than one table row, the main diameter label is right-aligned
                // against the collector x and placed one text height above the pipe.
                if (g_DrawMode == 0 && pdtTbl.Rows.Count > 1)
                {
                    // Reset to 1.0 before the call, so slot 1 receives only what this
                    // get_OutdrPipeDia call leaves in gd_Th_Magnification.
                    gd_Th_Magnification = 1.0;
                    CM = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl,"" );
                    gd_Outr_Th_Magnification[1] = gd_Th_Magnification;
                    kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                    mf = pi_odrLn1Y;
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    // Right-aligns the label by subtracting its width. For example, kf 380 and
                    // width 60 give 320, and the text is then drawn 2 px further left at 318.
                    kf = kf - (int)(tsz1.Width * 1.0f);
                    mf = mf - (int)tsz1.Height;
                    _g.DrawString(CM, g_fntPP, g_Brush, kf - 2, mf);
                    DXF_MLTEXT(CM, g_fntX, g_Brush, kf - 2, mf);

                    // The reducer text goes 20 px right of and 20 px above the label's origin.
                    // Code 1 is what Draw_Outdoor_Reducer matches for unit 0.
                    OutrRedPos.X = kf + 20;
                    OutrRedPos.Y = mf - 20;
                    argPsnArry[0] = 1;
                    Point tmpBfrPt = new Point();

                    tmpBfrPt.X = kf + (int)tsz1.Width;
                    tmpBfrPt.Y = mf;
                    // Stores the label's top-right corner as this unit's anchor. disp_OudrPPLength
                    // and the '#' mark in Draw_Outdoor_Reducer read it later, so it must be set
                    // before they run.
                    g_OutrPPos[pi_Outeridx] = tmpBfrPt;
                }
                else if (g_DrawMode == 0)
                { 
                    // With one row or fewer no label is drawn. The anchor is still computed, from
                    // the width of "#" and 0.1 * gi_OutDrBiasX2 further left, so later text for
                    // this unit has a position.
                    tsz1 = _g.MeasureString("#", g_fntX);
                    Point tmpBfrPt = new Point();
                    kf = (int)(gi_BiasX - (times + 0.1) * gi_OutDrBiasX2);
                    mf = pi_odrLn1Y - Convert.ToInt32(tsz1.Height);

                    tmpBfrPt.X = kf + (int)tsz1.Width;
                    tmpBfrPt.Y = mf;
                    g_OutrPPos[pi_Outeridx] = tmpBfrPt;
                }
                break;
            case 1:
                // Unit 1 runs to the scaled collector x, which has no gi_UpDnBiasX added. It then
                // rises one row gap to unit 0's row level, and that corner becomes the first
                // branch point gi_FstSpPt.
                _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx,
                            (int)(gi_BiasX - times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx,
                            (int)(gi_BiasX - times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);

                // The stop X mark sits at the unit-box edge of this unit's row.
                if( toKnow[0])
                { 
                    draw_XMark(toKnow[1], gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                }
                kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                mf = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1);
                gi_FstSpPt.X = kf;
                gi_FstSpPt.Y = mf;
                _g.DrawLine(p_pen, (int)(gi_BiasX - times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, kf, mf);
                DXF_Pipe((int)(gi_BiasX - times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, kf, mf);

                // Centres the branch image on the branch point. The screen image is 2 px higher
                // than the DXF block placed by DXF_SP.
                _g.DrawImage(g_SPImage,
                            kf - g_SPImage.Width / 2,
                            mf - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                DXF_SP(kf - g_SPImage.Width / 2, mf - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);

                if (g_DrawMode == 0)
                { 
                    // Writes a type-2 diameter label 5 px below the branch point. It then writes
                    // the main label above unit 1's pipe, with reducer code 2.
                    CM = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl, "");
                    kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    kf = kf - (int)(tsz1.Width * 1.0f);
                    mf = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1) + 5;
                    _g.DrawString(CM, g_fntX, g_Brush, kf, mf);
                    DXF_MLTEXT(CM, g_fntX, g_Brush, kf + 2, mf + 8);

                    gd_Th_Magnification = 1.0;
                    CM = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl, "");
                    gd_Outr_Th_Magnification[2] = gd_Th_Magnification;
                    kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                    mf = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx;
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    kf = kf - (int)(tsz1.Width * 1.0f);
                    mf = mf - (int)tsz1.Height;
                    _g.DrawString(CM, g_fntPP, g_Brush, kf - 2, mf);
                    DXF_MLTEXT(CM, g_fntPP, g_Brush, kf - 2, mf);
                    OutrRedPos.X = kf + 20;
                    OutrRedPos.Y = mf - 20;
                    argPsnArry[0] = 2;
                    Point tmpBfrPt = new Point();

                    tmpBfrPt.X = kf + (int)tsz1.Width;
                    tmpBfrPt.Y = mf;
                    g_OutrPPos[pi_Outeridx] = tmpBfrPt;
                }
                break;
            case 2:
                // Unit 2's horizontal pipe extends gi_UpDnBiasX further right than unit 1's,
                // ending at the same x as the second branch point.
                _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx,
                            (int)(gi_BiasX - times * gi_OutDrBiasX2 + gi_UpDnBiasX), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx,
                            (int)(gi_BiasX - times * gi_OutDrBiasX2 + gi_UpDnBiasX), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                if (toKnow[0])
                {
                    draw_XMark(toKnow[1], gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                }
                // With exactly four units, reducer position 2 is put 50 px left of the pipe end
                // with code 7. With three units, code 7 is set later, relative to the label.
                if (gi_OutdrNos == 4)
                {
                    OutrRedPos2.X = (int)(gi_BiasX - times * gi_OutDrBiasX2 + gi_UpDnBiasX) - 50;
                    OutrRedPos2.Y = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx - 20;
                    argPsnArry[1] = 7;
                }
                // With up to three units, unit 2 rises to unit 1's row and gets its own branch
                // image. With four units no riser is drawn here, and case 3 draws the vertical
                // through gi_SndSpPt.
                if (gi_OutdrNos <= 3)
                {
                    kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                    mf = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1);
                    _g.DrawLine(p_pen, (int)(gi_BiasX - times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, kf, mf);
                    DXF_Pipe((int)(gi_BiasX - times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, kf, mf);
                    _g.DrawImage(g_SPImage,
                                kf - g_SPImage.Width / 2,
                                mf - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                    DXF_SP(kf - g_SPImage.Width / 2, mf - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);
                }
                if (g_DrawMode == 0)
                {
                    if (gi_OutdrNos <= 3)
                    {
                        CM = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl,"" );
                        kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                        tsz1 = _g.MeasureString(CM, g_fntX);
                        kf = kf - (int)(tsz1.Width * 1.0f);
                        mf = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1) + 5;
                        _g.DrawString(CM, g_fntX, g_Brush, kf, mf);
                        DXF_MLTEXT(CM, g_fntX, g_Brush, kf + 2, mf + 8);
                    }
                    gd_Th_Magnification = 1.0;
                    CM = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl, "");
                    gd_Outr_Th_Magnification[3] = gd_Th_Magnification;
                    kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                    mf = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx;
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    kf = kf - (int)(tsz1.Width * 1.0f);
                    mf = mf - (int)tsz1.Height;
                    _g.DrawString(CM, g_fntPP, g_Brush, kf - 2, mf);
                    DXF_MLTEXT(CM, g_fntPP, g_Brush, kf - 2, mf);
                    if (gi_OutdrNos == 3)
                    {
                        OutrRedPos2.X = kf + 20;
                        OutrRedPos2.Y = mf - 20;
                        argPsnArry[1] = 7;
                    }
                    Point tmpBfrPt = new Point();

                    tmpBfrPt.X = kf + (int)tsz1.Width;
                    tmpBfrPt.Y = mf;
                    g_OutrPPos[pi_Outeridx] = tmpBfrPt;

                    // Only with up to three units: draws the type-1 label half a row gap below
                    // pi_odrLn1Y minus 10 and stores it as anchor slot 3. It sets reducer code 0
                    // for the first position and shows the slot-3 length.
                    if (gi_OutdrNos <= 3)
                    {
                        gd_Th_Magnification = 1.0;
                        CM = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl, "" );
                        gd_Outr_Th_Magnification[4] = gd_Th_Magnification;
                        tsz1 = _g.MeasureString(CM, g_fntX);
                        kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                        // Reducer X is taken before kf is shifted left by the text width, so the
                        // reducer text starts 5 px right of the collector line.
                        OutrRedPos.X = kf + 5;
                        kf = kf - (int)(tsz1.Width * 1.0f);
                        mf = pi_odrLn1Y + gi_OutrBitwn / 2 - 10;
                        _g.DrawString(CM, g_fntPP, g_Brush, kf - 2, mf);
                        DXF_MLTEXT(CM, g_fntPP, g_Brush, kf - 2, mf);

                        OutrRedPos.Y = mf - 10;
                        argPsnArry[0] = 0;

                        tmpBfrPt = new Point();

                        tmpBfrPt.X = kf + (int)tsz1.Width;
                        tmpBfrPt.Y = mf;
                        g_OutrPPos[3] = tmpBfrPt;
                        if (g_DrawMode == 0)
                        { disp_OudrPPLength(3); }
                    }
                }
                break;
            case 3:
                // Unit 3 runs to the second branch point's x. A vertical then joins its row to
                // gi_SndSpPt, which must already hold case 0's value.
                _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, (int)(gi_BiasX - times * gi_OutDrBiasX2 + gi_UpDnBiasX), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, (int)(gi_BiasX - times * gi_OutDrBiasX2 + gi_UpDnBiasX), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);

                mf = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx;

                _g.DrawLine(p_pen, gi_SndSpPt.X, mf, gi_SndSpPt.X, gi_SndSpPt.Y);
                DXF_Pipe(gi_SndSpPt.X, mf, gi_SndSpPt.X, gi_SndSpPt.Y);
                // The first reducer position is 50 px left of the vertical and 20 px above unit
                // 3's row, with code 8.
                OutrRedPos.X = gi_SndSpPt.X - 50;
                OutrRedPos.Y = mf - 20;
                argPsnArry[0] = 8;
                _g.DrawImage(g_SPImage, gi_SndSpPt.X - g_SPImage.Width / 2, gi_SndSpPt.Y - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                DXF_SP(gi_SndSpPt.X - g_SPImage.Width / 2, gi_SndSpPt.Y - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);
                if (g_DrawMode == 0)
                {
                    // Type-2 label right-aligned to the vertical, 5 px below the second branch
                    // point.
                    CM = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl, "");
                    kf = gi_SndSpPt.X;
                    mf = gi_SndSpPt.Y + 5;
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    kf = kf - (int)(tsz1.Width);
                    _g.DrawString(CM, g_fntX, g_Brush, kf, mf);
                    DXF_MLTEXT(CM, g_fntX, g_Brush, kf, mf + 3);
                }

                // A second branch image one row gap above unit 3's row, on the same vertical.
                mf = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1);

                _g.DrawImage(g_SPImage, gi_SndSpPt.X - g_SPImage.Width / 2, mf - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                DXF_SP(gi_SndSpPt.X - g_SPImage.Width / 2, mf - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);
                if (g_DrawMode == 0)
                {
                    CM = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl, "C");
                    kf = gi_SndSpPt.X;
                    mf = mf + 5;
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    kf = kf - (int)(tsz1.Width);
                    _g.DrawString(CM, g_fntX, g_Brush, kf, mf);
                    DXF_MLTEXT(CM, g_fntX, g_Brush, kf, mf + 3, 7);

                    gd_Th_Magnification = 1.0;
                    CM = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl , "");

                    kf = (int)(gi_BiasX - times * gi_OutDrBiasX2);
                    mf = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx;
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    kf = kf - (int)(tsz1.Width * 1.0f);
                    mf = mf - (int)tsz1.Height;
                    _g.DrawString(CM, g_fntPP, g_Brush, kf - 2, mf);

                    DXF_MLTEXT(CM, g_fntPP, g_Brush, kf - 2, mf );
                    Point tmpBfrPt = new Point();
                    tmpBfrPt.X = kf + (int)tsz1.Width;
                    tmpBfrPt.Y = mf;
                    g_OutrPPos[pi_Outeridx] = tmpBfrPt;

                    // Labels on the vertical get their own anchor slots: 5 for the lower label
                    // with code 10 and 4 for the upper label with code 9. Each length is shown as
                    // soon as its slot is filled.
                    CM = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl, "2"  );
                    kf = gi_SndSpPt.X;
                    mf = pi_odrLn1Y + gi_OutrBitwn + 20;
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    kf = kf - (int)(tsz1.Width);
                    _g.DrawString(CM, g_fntPP, g_Brush, kf - 2, mf);
                    DXF_MLTEXT(CM, g_fntPP, g_Brush, kf - 2, mf);

                    // The third reducer position is one sample width left of the vertical and 25
                    // px above the label.
                    OutrRedPos3.X = gi_SndSpPt.X - (int)sizef.Width;
                    OutrRedPos3.Y = mf - 25;
                    argPsnArry[2] = 10;
                    Point tmpBfrPt2 = new Point();
                    tmpBfrPt2.X = kf + (int)tsz1.Width;
                    tmpBfrPt2.Y = mf;
                    g_OutrPPos[5] = tmpBfrPt2;
                    disp_OudrPPLength(5);

                    CM = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl, "1" );
                    kf = gi_SndSpPt.X;
                    mf = pi_odrLn1Y;
                    tsz1 = _g.MeasureString(CM, g_fntX);
                    kf = kf - (int)(tsz1.Width);
                    mf = mf - (int)tsz1.Height;
                    _g.DrawString(CM, g_fntPP, g_Brush, kf - 2, mf);
                    DXF_MLTEXT(CM, g_fntX, g_Brush, kf - 2, mf );

                    OutrRedPos2.X = gi_SndSpPt.X - (int)sizef.Width;
                    OutrRedPos2.Y = mf - 25;
                    argPsnArry[1] = 9;
                    tmpBfrPt2 = new Point();
                    tmpBfrPt2.X = kf + (int)tsz1.Width;
                    tmpBfrPt2.Y = mf;
                    g_OutrPPos[4] = tmpBfrPt2;
                    disp_OudrPPLength(4);
                }

                break;
        }


        // The first reducer position is always passed on. The second and third are passed only
        // when both coordinates are positive, because an unset Point stays at (0,0).
        Dm = Utils._dtRowOutdoor["Outdr_Model"].ToString();
        Draw_Outdoor_Reducer(pi_Outeridx, Utils._dtRowOutdoor, OutrRedPos, argPsnArry[0]);
        if (OutrRedPos2.X > 0 && OutrRedPos2.Y > 0 )
            { Draw_Outdoor_Reducer(pi_Outeridx, Utils._dtRowOutdoor, OutrRedPos2, argPsnArry[1]); }
        if (OutrRedPos3.X > 0 && OutrRedPos3.Y > 0)
            { Draw_Outdoor_Reducer(pi_Outeridx, Utils._dtRowOutdoor, OutrRedPos3, argPsnArry[2]); }

        // The rise marker is drawn only for unit 1.
        if ( pi_Outeridx == 1)
        {
            Draw_Rise_Mark(Dm, pi_Outeridx, times, pi_odrLn1Y);
        }
        // Shows this unit's length only after its anchor in g_OutrPPos has been written above.
        if (g_DrawMode == 0)
        {
            disp_OudrPPLength(pi_Outeridx);
        }
    }

    /// <summary>
    /// Draws a red cross of two diagonals 10 px across, centred on the point. At (100,50) the lines
    /// are (95,45)-(105,55) and (95,55)-(105,45). When pb_xCmmnt is true, a caption is added 12 px
    /// below and 2 px left of the point.
    /// </summary>
    private void draw_XMark(Boolean pb_xCmmnt, int pi_posX, int pi_posY)
    {
        int i_size = 5;
        int odrPX = 0;
        int odrPY = 0;
        int bfrPX = 0;
        int bfrPY = 0;
        odrPX = pi_posX - i_size;
        odrPY = pi_posY - i_size;
        bfrPX = pi_posX + i_size;
        bfrPY = pi_posY + i_size;
        _g.DrawLine(Redepen[2], odrPX, odrPY, bfrPX, bfrPY);
        odrPX = pi_posX - i_size;
        odrPY = pi_posY + i_size;
        bfrPX = pi_posX + i_size;
        bfrPY = pi_posY - i_size;
        _g.DrawLine(Redepen[2], odrPX, odrPY, bfrPX, bfrPY);

        DXF_XMARK(pi_posX, pi_posY, i_size);

        if (pb_xCmmnt == true)
        {
            string tmsp;
            tmsp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1547);
            SizeF t_size;
            t_size = _g.MeasureString( tmsp, g_fntX1);
            odrPX = pi_posX - 2;
            odrPY = pi_posY + 12;
            _g.DrawString(tmsp, g_fntX1, g_RedBrush, odrPX, odrPY);
            DXF_MLTEXT(tmsp, g_fntX1, g_RedBrush, odrPX + 4, odrPY, 1);
        }
    }

    /// <summary>
    /// Draws only the red caption text, 2 px right of the point, with no cross. The DXF copy uses
    /// the same position.
    /// </summary>
    private void draw_XMark_OFF(int pi_posX, int pi_posY)
    {
        string tmspa;
        tmspa = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1548);
        SizeF t_size;
        t_size = _g.MeasureString(tmspa, g_fntX1);

        int offX = pi_posX + 2;
        int offY = pi_posY;
        _g.DrawString(tmspa, g_fntX1, g_RedBrush, offX, offY);

        DXF_MLTEXT(tmspa, g_fntX1, g_RedBrush, offX, offY, 1);
    }

    /// <summary>
    /// Does nothing when DA.NumberOfRisingPipe reports zero or fewer rising pipes for the model.
    /// </summary>
    private void Draw_Rise_Mark(string ps_Outdr_Model, int pi_Outeridx, double pb_times, int pi_odrLn1Y )
    {
        if (DA.NumberOfRisingPipe(ps_Outdr_Model) <= 0)
        { return; }

        string RisImark = "@";

        // "@" goes 15 px left of the collector line, halfway between this unit's row and the row
        // above. With pi_odrLn1Y 100, gap 40 and index 1, y = 100 + 0 + 20 = 120.
        int kf = (int)(gi_BiasX - pb_times * gi_OutDrBiasX2) - 15;
        int mf = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1) + gi_OutrBitwn / 2;

        _g.DrawString(RisImark, g_fntX1, g_RedBrush, kf, mf);
        DXF_MLTEXT(RisImark, g_fntX1, g_RedBrush, kf, mf, 1);
    }

    /// <summary>
    /// Draws reducer annotations for one unit, in mode 0 only. Rows with codes 0 to 2 or 7 to 10
    /// produce parenthesised text at p_OutrRedPos, but only when the code equals pi_argPos and
    /// belongs to this unit. Rows with codes 3 to 6 produce a '#' at the unit-box edge, whatever
    /// pi_argPos is.
    /// </summary>
    private void Draw_Outdoor_Reducer(int pi_Outeridx, DataRow pdtRowOutdoor, Point p_OutrRedPos, int pi_argPos)
    {
        if (g_DrawMode != 0) { return; }
        //「室外機①配管」: 上降り( ppT3 ) ( Liq, Gas) : argPosition  = 3
        //「室外機②配管」: 上降り( ppT4 ) ( Liq, Gas) : argPosition  = 4
        //「室外機①配管」: 下降り( ppT5 ) ( Liq, Gas) : argPosition  = 5
        //「室外機②配管」: 下降り( ppT6 ) ( Liq, Gas) : argPosition  = 6
        //「室外機①配管」: 主管    ( ppT1 ) ( Liq, Gas) : argPosition  = 1
        //「室外機②配管」: P2      ( ppT1 ) ( Liq, Gas) : argPosition  = 2
        //「室外機①配管」: 室外主管( ppT8 ) ( Liq, Gas) : argPosition  = 8
        //「室外機①配管」: 降り管  ( ppT9 ) ( Liq, Gas) : argPosition  = 9
        //「室外機①配管」: 立上り管( ppT10) ( Liq, Gas) : argPosition  = 10

        DataAccessIF_Class dao = new DataAccessIF_Class();
        String model = pdtRowOutdoor["Outdr_Model"].ToString();
        int What_Con = CM.What_OutdoorSP_Condition(pdtRowOutdoor, gd_First_Lngth);//全配管長の範囲番号検証
        // A negative range number is treated as 0, so the base reducer rows are used.
        if (What_Con < 0) { What_Con = 0; }
        DataTable pdtRedBfr;
        // For range 0, one query supplies both the parenthesised text and the '#' marks. For a
        // positive range, the text comes from range-specific rows and the '#' marks still come
        // from range 0 rows.
        if (What_Con == 0)
        {
            pdtRedBfr = dao.get_M_Outdr_ReducerData(model, 0);
            for (int i = 0; i < pdtRedBfr.Rows.Count; i++)
            {
                int PPT = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRedBfr.Rows[i]["position"].ToString());
                // && binds tighter than ||, so this reads as code 0 to 2, or code 7 to 10.
                if (PPT >= 0 && PPT <= 2 || PPT >= 7 && PPT <= 10)
                {
                    if (PPT == pi_argPos)
                    {
                        // Both indices are converted before the unit check, so Set_ReducerData
                        // runs for every row whose code equals pi_argPos.
                        String cls_adrd = Set_ReducerData(pdtRedBfr.Rows[i]["xIndex_Liq"].ToString());
                        String csl_adrg = Set_ReducerData(pdtRedBfr.Rows[i]["xIndex_Gas"].ToString());
                        Boolean bPosition = false;
                        // Pairs units with codes: unit 0 takes 1, unit 1 takes 2, unit 2 takes 0
                        // or 7, and unit 3 takes 8 to 10. A matching code passed with the wrong
                        // unit index draws nothing.
                        switch (pi_Outeridx)
                        {
                            case 0:
                                if (PPT == 1 && PPT == pi_argPos) { bPosition = true; }
                                break;
                            case 1:
                                if (PPT == 2 && PPT == pi_argPos) { bPosition = true; }
                                break;
                            case 2:
                                if ((PPT == 0 || PPT == 7) && PPT == pi_argPos) { bPosition = true; }
                                break;
                            case 3:
                                if (PPT >= 8 && PPT <= 10 && PPT == pi_argPos) { bPosition = true; }
                                break;
                        }

                        if (bPosition == true)
                        {
                            // Builds "(liquid,gas)" using the locale's group separator. If one
                            // side is empty, its value stands alone with no separator. If both are
                            // empty, the text is "()".
                            String adr = "(";
                            if (cls_adrd != "") { adr += cls_adrd; }
                            if (csl_adrg != "")
                            {
                                if (adr == "(")
                                { adr += csl_adrg; }
                                else
                                { adr = adr + Utils.ConvertLocalGroupSeparator(",") + csl_adrg; }
                            }
                            adr += ")";
                            // Change_Reducer_Brush picks the colour from the finished text.
                            Brush Bsh = Change_Reducer_Brush(adr);
                            _g.DrawString(adr, g_fntPP, Bsh, p_OutrRedPos.X, p_OutrRedPos.Y);
                            DXF_MLTEXT(adr, g_fntPP, Bsh, p_OutrRedPos.X, p_OutrRedPos.Y, 1);

                        }
                    }
                }
                else if (PPT >= 3 && PPT <= 6)
                {
                    Boolean bPosition = false;
                    switch (pi_Outeridx)
                    {
                        case 0:
                            if (PPT == 3) { bPosition = true; }
                            break;
                        case 1:
                            if (PPT == 4) { bPosition = true; }
                            break;
                        case 2:
                            if (PPT == 5) { bPosition = true; }
                            break;
                        case 3:
                            if (PPT == 6) { bPosition = true; }
                            break;
                    }
                    if (bPosition == true)
                    {
                        Set_ReducerData("-1");
                        String adr = "#";
                        // The '#' is placed at the unit box's right edge, 2 px above this unit's
                        // stored anchor y. It depends on DrawOuterPipe_Vert having written
                        // g_OutrPPos for this index.
                        int mX = gi_OutDrBiasX + gi_OutdrWidth;
                        int mY = g_OutrPPos[pi_Outeridx].Y - 2;
                        Brush Bsh = Change_Reducer_Brush(adr);
                        _g.DrawString(adr, g_fntX1, Bsh, mX, mY);
                        DXF_MLTEXT(adr, g_fntX1, Bsh, mX + 3, mY, 1);

                    }
                }
            }
        }
        else
        if (What_Con > 0)
        {
            // Range-specific rows are searched only for the parenthesised codes. Codes 3 to 6 in
            // these rows are ignored.
            pdtRedBfr = dao.get_M_Outdr_ReducerData(model, What_Con);
            for (int i = 0; i < pdtRedBfr.Rows.Count; i++)
            {
                int PPT = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRedBfr.Rows[i]["position"].ToString());
                if (PPT >= 0 && PPT <= 2 || PPT >= 7 && PPT <= 10)
                {
                    if (PPT == pi_argPos)
                    {
                        String cls_adrd = Set_ReducerData(pdtRedBfr.Rows[i]["xIndex_Liq"].ToString());
                        String csl_adrg = Set_ReducerData(pdtRedBfr.Rows[i]["xIndex_Gas"].ToString());
                        Boolean bPosition = false;
                        switch (pi_Outeridx)
                        {
                            case 0:
                                if (PPT == 1 && PPT == pi_argPos) { bPosition = true; }
                                break;
                            case 1:
                                if (PPT == 2 && PPT == pi_argPos) { bPosition = true; }
                                break;
                            case 2:
                                if ((PPT == 0 || PPT == 7) && PPT == pi_argPos) { bPosition = true; }
                                break;
                            case 3:
                                if (PPT >= 8 && PPT <= 10 && PPT == pi_argPos) { bPosition = true; }
                                break;
                        }

                        if (bPosition == true)
                        {
                            String adr = "(";
                            if (cls_adrd != "") { adr += cls_adrd; }
                            if (csl_adrg != "")
                            {
                                if (adr == "(")
                                { adr += csl_adrg; }
                                else
                                { adr = adr + Utils.ConvertLocalGroupSeparator(",") + csl_adrg; }
                            }
                            adr += ")";
                            Brush Bsh = Change_Reducer_Brush(adr);

                            _g.DrawString(adr, g_fntPP, Bsh, p_OutrRedPos.X, p_OutrRedPos.Y);
                            DXF_MLTEXT(adr, g_fntPP, Bsh, p_OutrRedPos.X, p_OutrRedPos.Y, 1);

                        }
                    }
                }
            }


            // '#' marks always come from the range 0 rows, even when the length range is positive.
            pdtRedBfr = dao.get_M_Outdr_ReducerData(model, 0);
            for (int i = 0; i < pdtRedBfr.Rows.Count; i++)
            {
                int PPT = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRedBfr.Rows[i]["position"].ToString());
                if (PPT >= 3 && PPT <= 6)
                {
                    Boolean bPosition = false;
                    switch (pi_Outeridx)
                    {
                        case 0:
                            if (PPT == 3) { bPosition = true; }
                            break;
                        case 1:
                            if (PPT == 4) { bPosition = true; }
                            break;
                        case 2:
                            if (PPT == 5) { bPosition = true; }
                            break;
                        case 3:
                            if (PPT == 6) { bPosition = true; }
                            break;
                    }
                    if (bPosition == true)
                    {
                        // Same '#' placement as the range 0 branch: unit-box edge, 2 px above this
                        // unit's stored anchor.
                        Set_ReducerData("-1");
                        String adr = "#";
                        int mX = gi_OutDrBiasX + gi_OutdrWidth;
                        int mY = g_OutrPPos[pi_Outeridx].Y - 2;
                        Brush Bsh = Change_Reducer_Brush(adr);
                        _g.DrawString(adr, g_fntX1, Bsh, mX, mY);
                        DXF_MLTEXT(adr, g_fntX1, Bsh, mX + 3, mY, 1);

                    }
                }
            }

        }
    }

}    // class
