/*
 * Computes refrigerant-charge limits for a room from its floor area and an effective height, then
 * classifies a given charge into a zone. The constructor loads one of two constant sets depending
 * on the US flag. Callers set the public fields (heights, charge, HasIndoorUnit) before calling
 * the limit methods, because each limit reads them at call time. Hr picks the smallest positive
 * height, and the LFL-based limits multiply it by area and by the altitude factor _AF, which stays
 * 1 until GetAF runs. determineZone chains these limits, while IsOverLFL and IsOverATEL compare a
 * charge against a single limit.
 */
using NewVRF.Modure;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NewVRF
{
    /// <summary>
    /// IECエリアのクラス
    /// </summary>
    public class ClsIEC
    {
        /// <summary>
        /// Used only by GetAF to obtain the altitude value before the factor lookup.
        /// </summary>
        CommonModule CM = new CommonModule();
        private double _RefLimit;
        private double _RefLowA;
        private double _LFL;
        private double _LFL_Z2;
        private double _LFL_Z1;
        private double _ATEL;
        /// <summary>
        /// Altitude factor multiplied into every area-based limit; 1 leaves limits unscaled.
        /// </summary>
        private double _AF;
        private double _AF0;
        private bool _US;

        #region 設置場所の情報
        /// <summary>
        /// 室名
        /// </summary>
        public string gs_Room;
        /// <summary>
        /// 室内機設置高
        /// </summary>
        public double gd_H;
        /// <summary>
        /// 室内機設置高（配管計算タブで入力される室内機の高さ）
        /// </summary>
        public double gd_H0;
        /// <summary>
        /// 冷媒封入量
        /// </summary>
        public double gd_RefCharge;
        /// <summary>
        /// RLS
        /// </summary>
        public double gd_RefLimitSystem;
        /// <summary>
        /// LFL 低位面設置
        /// </summary>
        public bool gb_LowGround;
        /// <summary>
        /// 設置地点の標高
        /// </summary>
        public double gd_Halt;
        /// <summary>
        /// 換気装置 有り 無し
        /// </summary>
        public bool gb_Circ;
        /// <summary>
        /// 非冷却 （AT用の冷媒規制量を用いるかどうか）
        /// </summary>
        public bool gb_NonAT;
        /// <summary>
        /// 遮断弁高
        /// </summary>
        public double gd_ShutoffDeviceHeight;
        #endregion
        /// <summary>
        /// 室内機がある場合にtrue
        /// </summary>
        public bool HasIndoorUnit;

        /// <summary>
        /// 部屋の高さ (ディフューザー吹出し高さで入力された値)
        /// </summary>
        public double gd_Room_H;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsIEC(bool pb_US = false)
        {
            _RefLimit = 79.82; //Refrigerant Concentration Limit
            _RefLowA = 1.842; //最低必要ファン稼働面積の係数（a=1.842）
            _LFL = 0.307;
            _LFL_Z2 = 0.75;
            _LFL_Z1 = 0.5;
            gd_H = 2.2;
            gd_H0 = 2.2;
            _ATEL = 0.3;
            _US = pb_US;

            // The US set overrides only RLC, the area coefficient and LFL; _LFL_Z1, _LFL_Z2 and
            // _ATEL are shared by both sets.
            if ( _US == true)
            {
                _RefLimit = 79.56; //Refrigerant Concentration Limit
                _RefLowA = 1.836; //最低必要ファン稼働面積の係数（a=1.836）
                _LFL = 0.306;
            }

            gd_Halt = 0;

            _AF0 = 1;
            _AF = 1;
            gb_Circ = false;
            gb_NonAT = false;
            gd_ShutoffDeviceHeight = 0;
        }
        #region プロパティ
        /// <summary>
        /// RLC
        /// 冷媒種類により、79.82kg/m3（IEC）又は79.56㎏/m3
        /// （UL）の値をとる。冷媒封入量がこれより大きい場合は、使用不可。
        /// </summary>
        public double RefLimit
        {
            get
            {
                return _RefLimit;
            }
        }
        /// <summary>
        /// Required Minimum Area Coefficient
        /// 冷媒種類により、1.842（IEC）、1.836（UL）の値をとる。
        /// 冷媒封入量がこれより小さい場合は、換気装置の必要はない。
        /// </summary>
        public double RefLowA
        {
            get
            {
                return _RefLowA;
            }
        }
        /// <summary>
        /// US仕様
        /// </summary>
        public bool US
        {
            get
            {
                return _US;
            }
        }

        /// <summary>
        /// ATEL
        /// </summary>
        public double ATEL
        {
            get
            {
                return _ATEL;
            }
        }
        #endregion
        #region 区画有効面積Acの計算
        /// <summary>
        /// LFL基準の区画有効面積。
        /// 冷媒種類により、0.3070（IEC）、0.3060kg/m3
        /// （UL）の値をとる。冷媒封入量（機器が2台以上の場合は合計
        /// 量）が大きいほど、区画有効面積が小さくなる。
        /// 計算対象区画の面積がこの値より大きい場合は換気装置が必要。
        /// </summary>
        public double RefLimit_LFL(double pd_area, bool not_write = true)
        {
            // not_write is forwarded to Hr as its draw_graph flag, which Hr passes to each of its
            // log calls.
            double pd_require_h = Hr(gd_H0, gd_ShutoffDeviceHeight, gd_Room_H, not_write);
            // Hr returns -1 when no height is usable, which makes the limit 0. Example: H0 2.0 is
            // raised to 2.2, so with area 10 and _AF 1 the limit is 0.307*2.2*10 = 6.754.
            return _LFL * (pd_require_h == -1 ? 0 : pd_require_h) * pd_area * _AF;
        }
        
        /// <summary>
        /// ATELベースの区画有効面積
        /// </summary>
        public double RefLimit_ATEL(double pd_area)
        {
            // Uses gd_H directly, so this limit skips Hr's clamping and minimum. Example:
            // 0.3*2.2*10 = 6.6.
            return _ATEL * gd_H * pd_area * _AF;
        }

        /// <summary>
        /// 換気装置が不要な場合の区画有効面積。
        /// </summary>
        public double RefLimit_NoSM(double pd_area, bool not_write = false)
        {
            double pd_require_h = Hr(gd_H0, gd_ShutoffDeviceHeight, gd_Room_H, not_write);
            // Grows with the square root of area. Example: 0.307^1.25 ≈ 0.2285, so with height 2.2
            // and area 25 the limit is 2.5*0.2285*2.2*5 ≈ 6.28.
            return 2.5 * Math.Pow(_LFL, 1.25) * (pd_require_h == -1 ? 0 : pd_require_h) * Math.Pow(pd_area, 0.5) * _AF;
        }

        /// <summary>
        /// 高濃度時ベースの轄区画有効面積
        /// </summary>
        public double RefLimit_Z1(double pd_area, bool not_write = false)
        {
            double pd_require_h = Hr(gd_H0, gd_ShutoffDeviceHeight, gd_Room_H, not_write);
            // This limit is half the LFL limit; the Z2 limit below uses 0.75 of it, so the Z1
            // limit is always the lower of the two.
            return _LFL * _LFL_Z1 * (pd_require_h == -1 ? 0 : pd_require_h) * pd_area * _AF;
        }

        /// <summary>
        /// 通常濃度ベースの区画有効面積
        /// </summary>
        public double RefLimit_Z2(double pd_area, bool not_write = false)
        {
            double pd_require_h = Hr(gd_H0, gd_ShutoffDeviceHeight, gd_Room_H, not_write);
            return _LFL * _LFL_Z2 * (pd_require_h == -1 ? 0 : pd_require_h) * pd_area * _AF;
        }
        #endregion

        #region ゾーンの判定
        /// <summary>
        /// Checks run from the highest threshold down. Example with area 20 and height 2.2: Z1 =
        /// 6.754, Z2 = 10.131 and NoSM ≈ 5.62. A charge of 8 gives LFL_Z2, 6 gives LFL_Z1, 5 gives
        /// NoSafety, and 1.5 (below 1.842) gives NoSafety.
        /// </summary>
        public enum_IEC determineZone(double pd_area, double pd_ref = 0)
        {
            // A pd_ref of 0 means "use gd_RefCharge", so a zero charge cannot be tested
            // explicitly.
            if (pd_ref == 0) pd_ref = gd_RefCharge;
            // A charge above RLC is forbidden whatever the area.
            if (_RefLimit < pd_ref) return enum_IEC.Forbid;
            else if (pd_ref < _RefLowA) return enum_IEC.NoSafety;
            else if (pd_ref < RefLimit_Z1(pd_area))
            {
                // Within the Z1 range, a charge below the no-safety-measure limit still needs no
                // safety measure.
                if (pd_ref < RefLimit_NoSM(pd_area)) return enum_IEC.NoSafety;
                else return enum_IEC.LFL_Z1;
            }
            else if (pd_ref < RefLimit_Z2(pd_area)) return enum_IEC.LFL_Z2;
            else return enum_IEC.LFL_Z3;
        }

        /// <summary>
        /// LFL(低位置), Z1, Z2のいずれかになる
        /// </summary>
        public bool IsOverLFL(double pd_area, double pd_ref = 0)
        {
            if (pd_ref == 0) pd_ref = gd_RefCharge;
            // Calls RefLimit_LFL with its default not_write of true.
            if (RefLimit_LFL(pd_area) < pd_ref) return true;
            return false;
        }

        /// <summary>
        /// 有効高さの取得
        /// 室内機設置高、RB（遮断弁）設置高、部屋の高さを比較して、最小値を返す
        /// （1.8以上 2.2以下の時は2.2に、0.6未満の時は0.6に、1000.0を超える時は1000.0として扱う）
        /// </summary>
        internal double Hr(double pd_H0, double pd_shutoff_height, double pd_room_H, bool draw_graph = false)
        {
            Utils.WriteLog("#### 有効高さ取得開始 ------------------>", draw_graph);
            double pd_result = -1;
            string pd_result_name = "";

            // H0 from 1.8 to 2.2 becomes 2.2, values above 1000 are capped, and positive values
            // below 0.6 become 0.6. Values from 0.6 to 1.8 and from 2.2 to 1000 pass unchanged,
            // and room height is never clamped.
            if (1.8 <= pd_H0 && pd_H0 <= 2.2) pd_H0 = 2.2;  
            if (1000.0 < pd_H0) pd_H0 = 1000.0;
            if (0 < pd_H0 && pd_H0 < 0.6) pd_H0 = 0.6;

            if (1.8 <= pd_shutoff_height && pd_shutoff_height <= 2.2) pd_shutoff_height = 2.2;
            if (1000.0 < pd_shutoff_height) pd_shutoff_height = 1000.0;
            if (0 < pd_shutoff_height && pd_shutoff_height < 0.6) pd_shutoff_height = 0.6;

            Utils.WriteLog($"#### 室内機設置高（H0） = {pd_H0}", draw_graph);
            Utils.WriteLog($"#### RB（遮断弁）設置高（SOV H） = {pd_shutoff_height}", draw_graph);
            Utils.WriteLog($"#### 部屋の高さ（H） = {pd_room_H}", draw_graph);

            double[] pd_list = { pd_H0, pd_shutoff_height, pd_room_H};
            string[] pd_name = { "室内機の設置高", "RB（遮断弁）の設置高", "部屋の高さ" };

            for ( int i = 0; i < pd_list.Length; i++ )
            {
                // Without an indoor unit, H0 is ignored even if it was set.
                if (i == 0 && HasIndoorUnit == false) // 室内機が無いとき
                {
                    Utils.WriteLog("#### 室内機設置高（H0） 室内機がないため使用しない", draw_graph);
                    continue;
                }

                // Zero or negative heights are skipped. If all three are skipped, the result stays
                // -1.
                if ( 0 < pd_list[i] )
                {
                    // 10000 serves as the starting minimum before any height is taken. The name
                    // changes only on a strictly smaller value, so on a tie the earlier entry
                    // keeps its name. Example: H0 1.9 becomes 2.2, the shutoff height 0 is
                    // excluded and the room height is 2.5, giving 2.2 from the indoor unit.
                    if (pd_list[i] < (pd_result == -1 ? 10000 : pd_result)) pd_result_name = pd_name[i];
                    pd_result = Math.Min(pd_result == -1 ? 10000 : pd_result, pd_list[i]);
                    
                }
                else
                {
                    Utils.WriteLog($"#### {pd_name[i]} 未入力のため除外", draw_graph);
                    continue;
                }
            }

            Utils.WriteLog($"#### 有効高さ {pd_result_name} = {pd_result} m とする", draw_graph);

            Utils.WriteLog("#### 有効高さ取得終了 <------------------", draw_graph);
            return pd_result;
        }
        
        /// <summary>
        /// 冷媒密度
        /// </summary>
        public double RefDensity(double pd_area, double pd_ref = 0)
        {
            if (pd_ref == 0) pd_ref = gd_RefCharge;
            double rt = 0;
            // Uses gd_H rather than Hr. A zero area, height or charge returns 0 instead of
            // dividing.
            if (pd_area != 0 && gd_H != 0 && pd_ref != 0) rt = pd_ref / ( pd_area * gd_H );
            return rt;
            
        }

        /// <summary>
        /// ATELを超えるかどうかの判定
        /// </summary>
        public bool IsOverATEL(double pd_area, double pd_ref = 0)
        {
            if ( pd_ref == 0 ) pd_ref = gd_RefCharge;
            // Example: a charge of 7 in 10 m² at 2.2 m gives about 0.318, which is above 0.3 and
            // so returns true.
            if (_ATEL < RefDensity(pd_area, pd_ref)) return true;
            return false;
        }
        #endregion
        #region 標高の取得
        /// <summary>
        /// 酸素濃度の修正係数を取得
        /// </summary>
        public void GetAF(double pd_Halt)
        {
            // gd_Halt takes the value returned by CM.Halt, and the factor is then looked up for
            // that altitude with the refrigerant key Utils._RefrigR32. The factor scales every
            // later limit call.
            gd_Halt = CM.Halt(pd_Halt);

            _AF = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_AltitudeAF( Utils._RefrigR32 , gd_Halt );
            
        }
        #endregion



    }
}
