using System;
using System.Data;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const
{
    /// <summary>
    /// Display items of the screens and default airflows, as the design program holds them (this
    /// program's own copy of the two members it calls).
    /// </summary>
    public class SimpleSetting_Class
    {
        /// <summary>
        /// 入力欄の表示をコントロールする
        /// </summary>
        /// <param name="pi_idx">表示コントロールテーブルのインデックス番号</param>
        /// <returns>true表示可能、false表示不可</returns>
        public bool Enable_displayItem(int pi_idx)
        {
            bool bRet = false;
            DataView dtView = new DataView(Utils._dtDispItem);
            // The filter text is built from an int, so it is always a numeric comparison.
            dtView.RowFilter = string.Format("xIndex = {0}", pi_idx);
            if (dtView.Count > 0)
            {
                // Only DispMode 1 shows the item. A missing index or any other value hides it.
                if (STC_GLB.Cnvrt_int(0, dtView[0]["DispMode"].ToString()) == 1)
                {
                    bRet = true;
                }
            }
            
            return bRet;
        }
        // Unitによって定格風量をDefaultにセットする。
        public double[] Get_AirFlowDefault_StdUnit(string ps_Series, string ps_INDR_Type)
        {
            double[] datas = new double[2] { 0, 0 };
            string str_AirFlow = "0";
            string str_Pressure = "0";
            STC_GLB.mgo_Dba.Get_IndrType_RerAirFlow(ps_Series, ps_INDR_Type, out str_AirFlow, out str_Pressure);

            double tmpAirFlow = 0;
            // A failed parse becomes 0 rather than an error.
            if (double.TryParse(str_Pressure, out tmpAirFlow) == false)
            {
                tmpAirFlow = 0;
            }
            datas[0] = tmpAirFlow;

            double tmpPress = 0;
            if (double.TryParse(str_AirFlow, out tmpPress) == false)
            {
                tmpPress = 0;
            }
            datas[1] = tmpPress;
            return datas;
        }
    }
}
