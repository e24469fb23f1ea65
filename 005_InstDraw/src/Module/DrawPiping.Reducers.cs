/*
 * Builds and draws the reducer legend for the piping drawing. It counts reducers in the shared
 * gdt_Reducer table and keeps the pressure-sensor-kit choice among indoor units. The
 * Set_ReducerData overloads bump a matching row's Nos count and return its display character.
 * Make_ReduserComment turns the rows of one Kind into legend text, and Disp_ReducerComment draws
 * two headed legends when any count is above zero. Set_PressSensorKit and
 * Search_PrssSensorKit_IndoorUnit share the PressSensorKit flags in g_IndrUnit.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Inst_Draw.Module.ClsSTC_GLB;
using Inst_Draw.CustomTool;

using System.Reflection;
using ClosedXML.Excel;
using Ionic.Zip;
using System.Data.SqlClient;

namespace Inst_Draw.Module
{
    public partial class DrawPiping
    {
        #region Method

        /// <summary>
        /// Draws only in draw mode 0, and only when at least one reducer has been counted. The text
        /// sits 200 px right of the outdoor bias, just below the indoor unit rows; e.g. BiasY 50,
        /// PHeight 100 and 3 units give Y = 50 + 300 - 50 + 10 = 310.
        /// </summary>
        public void Disp_ReducerComment()
        {
            if (g_DrawMode != 0) return;
            if (gdt_Reducer.Rows.Count <= 0 || Get_Total_ReducerNos() <= 0) return;
            int tmpX = gi_OutDrBiasX + 200;
            int tmpY = gi_BiasY + gi_PHeight * g_IndrUnit.Length - (gi_PHeight/ 2) + 10;
            
            string s = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1387);
            _g.DrawString(s, g_fntX1, g_RedBrush, tmpX, tmpY);
            SizeF tmpSize = _g.MeasureString(s, g_fntX1);
            tmpY += Convert.ToInt32(tmpSize.Height);
            s = Make_ReduserComment(1);
            _g.DrawString(s, g_fntX1, g_RedBrush, tmpX + 4, tmpY);
            // The kind-1 list holds a line break once it has seven or more entries, so Y then
            // moves down two text heights instead of one to keep the next header from overlapping
            // it.
            if (s.IndexOf("\n") > 0)
            {
                tmpY += Convert.ToInt32(tmpSize.Height * 2);
            }
            else
            {
                tmpY += Convert.ToInt32(tmpSize.Height);
            }


            s = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1388);
            _g.DrawString(s, g_fntX1, g_RedBrush, tmpX, tmpY);
            tmpY += Convert.ToInt32(tmpSize.Height);
            s = Make_ReduserComment(2);
            _g.DrawString(s, g_fntX1, g_RedBrush, tmpX + 4, tmpY);



        }

        /// <summary>
        /// Adds up the Nos column over every row, so a table whose rows all have zero counts gives
        /// 0 and suppresses the legend.
        /// </summary>
        private int Get_Total_ReducerNos()
        {
            int ret = 0;

            for (int i = 0; i < gdt_Reducer.Rows.Count; i++)
            {
                ret = ret + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[i]["Nos"].ToString());
            }

            return ret;
        }

        /// <summary>
        /// Finds the reducer row whose pipe and unit diameters match, adds one to its Nos, and
        /// returns its Disp_Char. It returns an empty string when nothing matches. Only the first
        /// matching row is counted.
        /// </summary>
        private string Set_ReducerData(string ps_PPDia, string ps_UnitDia)
        {
            string ret = "";
            if (gdt_Reducer.Rows.Count == 0)
            {
                DataAccess_Class DA = new DataAccess_Class();
                gdt_Reducer = DA.Make_ReducerDataTable();
            }

            DataView tmpDV = new DataView(gdt_Reducer);
            string tmpFmt = "Dia_PP = {0} And Dia_Unit = {1}";
            // A Piping preference of 1 makes the match use the _ft diameter columns instead of the
            // plain ones.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
            {
                tmpFmt = "Dia_PP_ft = {0} And Dia_Unit_ft = {1}";
            }

            tmpDV.RowFilter = string.Format(tmpFmt, Utils.StringAdd(ps_PPDia), Utils.StringAdd(ps_UnitDia));
            if (tmpDV.Count > 0)
            {
                tmpDV[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tmpDV[0]["Nos"].ToString()) + 1;
                ret = tmpDV[0]["Disp_Char"].ToString();

            }

            return ret;
        }

        /// <summary>
        /// Same counting as the diameter overload, but it looks the row up by its xIndex value. An
        /// index of zero or below, or one with no row, leaves counts unchanged and returns an empty
        /// string.
        /// </summary>
        private string Set_ReducerData(string ps_RdcrIdx)
        {
            // ps_RdcrIdx 는 index로 
            string ret = "";

            int tmpIdx = 0;
            if (gdt_Reducer.Rows.Count == 0)
            {
                DataAccess_Class DA = new DataAccess_Class();
                gdt_Reducer = DA.Make_ReducerDataTable();
            }

            tmpIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RdcrIdx);

            if (tmpIdx > 0)
            {
                DataRow[] tmpRows = gdt_Reducer.Select(string.Format("xIndex = {0}", tmpIdx));

                if (tmpRows.Length > 0)
                {
                    tmpRows[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tmpRows[0]["Nos"].ToString()) + 1;
                    ret = tmpRows[0]["Disp_Char"].ToString();
                }
            }



            return ret;

        }

        /// <summary>
        /// Lists the rows of one Kind in xIndex order as "Disp:PipeDia&lt;-UnitDia", separated by
        /// the local group separator. A Piping preference of 1 switches to the _ft columns without
        /// decimal-separator conversion.
        /// </summary>
        private string Make_ReduserComment(int pi_Kind)
        {
            string ret = "";
            DA.Make_ReducerDataTable();
            DataView tmpDV = new DataView(gdt_Reducer);
            tmpDV.RowFilter = string.Format("Kind = {0}", pi_Kind);
            tmpDV.Sort = "xIndex";
            for (int i = 0; i < tmpDV.Count; i++)
            {
                if (i == 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                    {
                        ret = tmpDV[i]["Disp_Char"].ToString() + ":" + tmpDV[i]["Dia_PP_ft"].ToString() + "<-" + tmpDV[i]["Dia_Unit_ft"].ToString();

                    }
                    else
                    {
                        ret = uc.ConvertLocalDecimalSeparator_PPDia(tmpDV[i]["Disp_Char"].ToString()) + ":" + uc.ConvertLocalDecimalSeparator_PPDia(tmpDV[i]["Dia_PP"].ToString()) + "<-" + uc.ConvertLocalDecimalSeparator_PPDia(tmpDV[i]["Dia_Unit"].ToString());
                    }

                }
                else
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                    {
                        // A break goes in only before the seventh entry, e.g. 8 rows give 6 on the
                        // first line and ", G:...,H:..." on the second. Every later entry stays on
                        // that second line.
                        if (i == 6)
                        {

                            ret = ret + "\r\n";
                        }

                        ret = ret + Utils.ConvertLocalGroupSeparator(", ") + tmpDV[i]["Disp_Char"].ToString() + ":" + tmpDV[i]["Dia_PP_ft"].ToString() + "<-" + tmpDV[i]["Dia_Unit_ft"].ToString();

                    }
                    else
                    {
                        if (i == 6)
                        {

                            ret = ret + "\r\n";
                        }

                        ret = ret + Utils.ConvertLocalGroupSeparator(", ") + uc.ConvertLocalDecimalSeparator_PPDia(tmpDV[i]["Disp_Char"].ToString()) + ":" + uc.ConvertLocalDecimalSeparator_PPDia(tmpDV[i]["Dia_PP"].ToString()) + "<-" + uc.ConvertLocalDecimalSeparator_PPDia(tmpDV[i]["Dia_Unit"].ToString());
                    }
                }

            }

            return ret;

        }

        private void ExChenge_PPDia_SN(int pi_idx)
        {
            // 실내기에서 invertor 단독시에 배관구경을 따로 설정하기 위한 함수
            _PipeDia tmpDia = new _PipeDia();
            // Only the first diameter entry of the chosen indoor unit gets the outdoor unit's
            // liquid and gas diameters, and any other entries keep their values.
            DA.Change_SimulOutrPP_Info(Utils._dtRowOutdoor, ref tmpDia); // 실외기의 배관구경 정보
            g_IndrUnit[pi_idx].PipeDiameter[0][0].Dia_Liquid = tmpDia.Dia_Liquid;
            g_IndrUnit[pi_idx].PipeDiameter[0][0].Dia_Gas = tmpDia.Dia_Gas;
        }



        #endregion

        #region PressSensorKit 관련 2010.11.01
        /// <summary>
        /// Clears the flag on every indoor unit before setting it on pi_idx, so at most one unit
        /// carries the kit afterwards.
        /// </summary>
        public void Set_PressSensorKit(int pi_idx)
        {
            for (int i=0; i<g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].PressSensorKit = false;
            }

            g_IndrUnit[pi_idx].PressSensorKit = true;

        }

        public IndoorPipeUnit Search_PrssSensorKit_IndoorUnit()
        {
            IndoorPipeUnit ret = null;

            // When gb_PSSneed is false the flags are ignored and null is returned, as it also is
            // when no unit is flagged.
            if (gb_PSSneed == true)
            {
                for (int i =0; i<g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].PressSensorKit == true)
                    {
                        ret = g_IndrUnit[i];
                        break;
                    }
                }
            }

            return ret;

        }

        #endregion // END - PressSensorKit 관련
    } // END - Class
}
