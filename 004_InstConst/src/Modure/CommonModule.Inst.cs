/*
 * Helpers on the shared CommonModule class that read and write the global state held in Utils (the
 * current outdoor row, the outdoor and project tables, the refrigerant and the dry/wet fields).
 * DoesChangeVU5_PipeD_PipeF_Dia runs up to four pipe-length master conditions in a fixed order and
 * stops at the first one that passes. The edit-time and estimate helpers switch the connected MDB
 * to kind 0, read, then switch back to the kind saved beforehand. ForcedDeleteDirectory first
 * clears read-only attributes down the whole tree, then deletes it recursively.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;
using static Inst_Const.ClsSTC_LOG;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Common helpers as the design program holds them (own copy, only what this program calls).
    /// </summary>
    public partial class CommonModule
    {
        /// <summary>パイプサイズ変更対象のときにパイピメッセージを表示</summary>
        /// <param name="ps_INDR_Model">室内機型名</param>
        /// <param name="ps_PLngth">配管長</param>
        /// <param name="ps_PDLngth">室内機との配管相当長</param>
        /// <param name="pi_ppIdx">配管サイズ変更特殊仕様の一覧KEY</param>
        /// <param name="heat_recovery_pipe_d">リクルーティング配管D期初期指定 true</param>
        /// <returns></returns>
        /// <remarks>VU5配管サイズ変更対象</remarks>
        public bool DoesChangeVU5_PipeD_PipeF_Dia(string ps_INDR_Model, string ps_PLngth, string ps_PDLngth, out int pi_ppIdx, bool heat_recovery_pipe_d = false)
        {
            DataAccess_Class cls_DA = new DataAccess_Class();
            UnitConversion cls_UCV = new UnitConversion();
            pi_ppIdx = 0;
            bool _isExtend = false;

            cls_DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            int _iV3TypeFlg = cls_DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            // && binds tighter than ||, so V3 type flags 5 and 6 always qualify, but flag 8
            // qualifies only when heat_recovery_pipe_d is true. Any other flag returns false with
            // pi_ppIdx left at 0.
            if (_iV3TypeFlg == 5 || _iV3TypeFlg == 6 || heat_recovery_pipe_d && _iV3TypeFlg == 8)
            {
                int iPipeInFlg = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString());
                double dbActPLength = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());

                // Conditions are tried in the order 9, 10, 11, 8, and each later one runs only
                // while _isExtend is still false. For example, if condition 9 has Length1 = 90 and
                // ActPLength is 100 with PipeInFlg 1, the result is true and nothing else is
                // checked.
                System.Data.DataTable dt = STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(9);
                if (dt.Rows.Count > 0)
                {
                    if (iPipeInFlg == 1)
                    {
                        double dbLength1 = STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                        if (dbActPLength > dbLength1)
                        {
                            _isExtend = true;
                        }
                    }
                }

                if (!_isExtend)
                {
                    dt = STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(10);
                    if (dt.Rows.Count > 0)
                    {
                        if (iPipeInFlg == 1)
                        {
                            double dbLength1 = STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                            // This is the length beyond this indoor unit's pipe. For example,
                            // ActPLength 120 minus ps_PLngth 40 gives 80, and 80 is then compared
                            // with condition 10's Length1.
                            double dbWkPLngthChk = dbActPLength - STC_GLB.Cnvrt_Double(ps_PLngth);
                            if (dbWkPLngthChk > dbLength1)
                            {
                                _isExtend = true;
                            }
                        }
                    }
                }

                if (!_isExtend)
                {
                    // Bit 4 of the indoor model's flag must be set. A flag of 6 (binary 110)
                    // passes, but 3 (binary 011) does not.
                    if ((cls_DA.Get_Indoor_SlmConFlg(ps_INDR_Model) & 4) == 4)
                    {
                        dt = STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(11);
                        if (dt.Rows.Count > 0)
                        {
                            if (iPipeInFlg == 1)
                            {
                                double dbLength1 = STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                                // Only this check passes its length through CnvertStdLemgth before
                                // comparing it. The other checks compare the stored values
                                // directly.
                                double dbPDLngthCnvert = cls_UCV.CnvertStdLemgth(ps_PDLngth);
                                if (dbPDLngthCnvert > dbLength1)
                                {
                                    _isExtend = true;
                                }
                            }
                        }
                    }
                }

                if (!_isExtend)
                {
                    // Condition 8 does not depend on PipeInFlg; it needs Position 2 and a
                    // HeightDiff above Length1. It is the only path that sets pi_ppIdx, to 2.
                    dt = STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(8);
                    if (dt.Rows.Count > 0)
                    {
                        double dbLength1 = STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                        double dbHeightDiff = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString());
                        if (STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString()) == 2 &&
                            dbHeightDiff > dbLength1)
                        {
                            _isExtend = true;
                            pi_ppIdx = 2;
                        }
                    }
                }
            }

            // The result is also false when a condition table returns no rows, because the missing
            // check is simply skipped.
            return _isExtend;
        }

        /// <summary>室内機を使用しているネットワーク番号を候補番号で応答 </summary>
        public int Get_Assigned_Network(string ws_INDR_Index, DataTable pdt_NetworkDetail)
        {
            int pi_NetW_Index = 0;
            // The index is formatted straight into the filter text, so it must be numeric text.
            // The first matching row gives the network, and the result is 0 when there is no
            // match.
            DataRow[] dr = pdt_NetworkDetail.Select(string.Format("InOutDr_Index = {0}", ws_INDR_Index));
            if (dr.Length > 0)
            {
                pi_NetW_Index = STC_GLB.Cnvrt_int(0, dr[0]["NetW_Index"].ToString());
            }
            return pi_NetW_Index;
        }

        /// <summary>室内機を使用しているネットワーク行を応答 </summary>
        public DataRow Get_Assigned_Network(int pi_NetW_Index, DataTable pdt_Network)
        {
            DataRow dr_Rtn = null;
            if (pdt_Network != null)
            {
                // The method returns null when the table is null or no row has this NetW_Index.
                DataRow[] dr = pdt_Network.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));
                if (dr.Length > 0)
                {
                    dr_Rtn = dr[0];
                }
            }
            return dr_Rtn;
        }

        /// <summary>
        /// Inverter・チラーユニット名称 Language2
        /// </summary>
        /// <param name="pi_xIndex">DB内検出インデックス</param>
        /// <returns>Language名称</returns>
        public string Get_InverterChiller_Uname(int pi_xIndex) {
            return STC_GLB.mgo_Dba.Get_Language(33, 1, 2, pi_xIndex);
        }

        /// <summary>
        /// RB台数を指定RBモデルで使用されているポート数に変換する
        /// </summary>
        /// <param name="pi_Rbinfo"></param>
        /// <returns></returns>
        public int Get_RbMulti_PortNos(int pi_Rbinfo) {
            // Input 2 gives 4 ports, 3 gives 8 and 4 gives 12, so 3 maps to 8. Every other value
            // gives 0.
            int rl_PortNos = 0;
            if (pi_Rbinfo == 2) {
                rl_PortNos = 4;
            } else if (pi_Rbinfo == 3) {
                rl_PortNos = 8;
            } else if (pi_Rbinfo == 4) {
                rl_PortNos = 12;
            }
            return rl_PortNos;

        }

        /// <summary>
        /// ポートマージのための、連続したレンジを適用できるか。
        /// </summary>
        public bool IsSupportedPortMerge(double[] pd_Capas)
        {
            double[] dummy;
            // The method is true if either the 2-port or the 4-port layout yields a range; the
            // range itself is discarded.
            return IsSupportedPortMerge(pd_Capas, 2, out dummy) ||
                IsSupportedPortMerge(pd_Capas, 4, out dummy);
        }

        public bool IsSupportedPortMerge(double[] pd_Capas, int pi_PortNos, out double[] pd_CapaRange)
        {
            // The range array is always allocated, so callers get {0, 0} whenever the method
            // returns false.
            pd_CapaRange = new double[2];
            bool ret = false;
            int iArrayStart = 0;
            switch (pi_PortNos)
            {
                // The port count picks the array slot the range starts at: 2 ports start at index
                // 2 and 4 ports at index 3. Any other count returns false.
                case 2: iArrayStart = 2; break;
                case 4: iArrayStart = 3; break;
                default:
                    return ret;
            }
            // The start slot must exist and hold a positive capacity. The range ends at the first
            // positive capacity after it. With {0, 0, 2.8, 0, 5.6} and 2 ports the range is {2.8,
            // 5.6}; with 4 ports, index 3 is 0, so the result is false.
            if (pd_Capas.Length <= iArrayStart || !(pd_Capas[iArrayStart] > 0)) return ret;
            for (int i = iArrayStart + 1; i < pd_Capas.Length; i++)
            {
                if (pd_Capas[i] > 0)
                {
                    pd_CapaRange[0] = pd_Capas[iArrayStart];
                    pd_CapaRange[1] = pd_Capas[i];
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        public string SystemRef(int pi_Outdr_Index)
        {
            // When no outdoor row matches, the current global refrigerant is returned unchanged
            // and is not written back.
            string ls_RefKind = Utils._Refrigerant;
            string ls_WhereOne = string.Format("Outdr_Index = {0}", pi_Outdr_Index);
            System.Data.DataRow[] ldtRow1;
            // Select runs on a copy of the first outdoor table, so the rows it returns belong to
            // that copy.
            ldtRow1 = Utils._dstOutdoor.Tables[0].Copy().Select(ls_WhereOne);

            if (ldtRow1.Length == 0)
                return ls_RefKind;
            else
            {
                // Only "R32" is kept as it is; an empty value or any other refrigerant becomes
                // "R410A".
                switch (ldtRow1[0]["Refrigerant"].ToString())
                {
                    case "R32": ls_RefKind = "R32"; break;
                    case "":
                    case "R410A": ls_RefKind = "R410A"; break;
                    default: ls_RefKind = "R410A"; break;
                }
            }

            // The resolved refrigerant becomes the global one, so later callers that read
            // Utils._Refrigerant see this outdoor unit's value.
            Utils._Refrigerant = ls_RefKind;
            return ls_RefKind;
        }

        public void reset_DryWet_Para()
        {
            Utils._DW_Series = "";
            Utils._DW_OutDR_Model = "";
            Utils._DW_HC_Kind = "";
        }

        /// <summary>フォルダを強制的に削除する</summary>
        public void ForcedDeleteDirectory(string dir)
        {
            //指定したフォルダ以下にあるフォルダ、ファイルのすべての読み取り専用属性を解除する
            DirectoryInfo di = new DirectoryInfo(dir);
            // DirectoryInfo.Delete(true) fails on read-only entries, so attributes are cleared
            // across the whole tree before deleting.
            RemoveReadonlyAttribute(di);
            //フォルダを根こそぎ削除する
            di.Delete(true);
        }

        /// <summary>
        /// 経過時間と見積金額を設定する
        /// </summary>
        public void Set_EditTime_QuotationPrice() {
            // Nothing is done without a project row. EditTime is added to the stored value, while
            // QuotationPrice is replaced by the new total.
            if (Utils._dtProject.Rows.Count > 0) {
                //経過時間
                Utils._dtProject.Rows[0]["EditTime"] = STC_GLB.Cnvrt_Double(Utils._dtProject.Rows[0]["EditTime"].ToString()) + this.Get_EditTime_vrfmdb();
                //見積金額（C,S）
                Utils._dtProject.Rows[0]["QuotationPrice"] = this.Get_Total_EstinationPrice_vrfmdb();
            }
        }

        /// <summary>編集時間を試算する(VRF.mdbからEditTime取得)</summary>
        private double Get_EditTime_vrfmdb()
        {
            DataAccess_Class dbo = new DataAccess_Class();
            double pd_EditTime = 0;
            // The current MDB kind is saved so it can be restored after the read against kind 0.
            int pi_ORGConnectKind = Get_ConnectMDBKind();
            ChangeConnectMDB(0);    //VRF.mdbのみ参照
            string ls_FileIndex = "";
            double pd_EditTime_Which = 0;
            dbo.Get_CurrentInfo((int)enm_CrntInfo.EdtTm_GET, out ls_FileIndex, out pd_EditTime_Which);

            if (ls_FileIndex != "")
            {
                DateTime dtWhen = Utils.Cnvrt_DateType(ls_FileIndex, "yyyy/MM/dd HH:mm:ss");
                TimeSpan timeBetween = DateTime.Now - dtWhen;
                // Only whole minutes count. For example, 1 day 2 h 5 m 40 s gives 1440 + 120 + 5 =
                // 1565.
                pd_EditTime = ((timeBetween.Days * 24 * 60) + (timeBetween.Hours * 60) + timeBetween.Minutes);
            }
            ChangeConnectMDB(pi_ORGConnectKind);
            return pd_EditTime;
        }

        /// <summary>
        /// VRF MDBのOutdoor見積価格ベースで見積金額を取得する
        /// </summary>
        /// <returns></returns>
        private double Get_Total_EstinationPrice_vrfmdb() {
            // This uses the same save, switch-to-0 and restore pattern as the edit time.
            // Total_EstinationPrice sums D_Estination.Price and gives 0 when it gets no row.
            DataAccessIF_Class objDtb = new DataAccessIF_Class();
            int ConnectDb = this.Get_ConnectMDBKind();
            this.ChangeConnectMDB(0);
            double estMoney = objDtb.Total_EstinationPrice();
            this.ChangeConnectMDB(ConnectDb);
            return estMoney;
        }

        public void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            //基のフォルダが読み取り専用属性の時は、強制的に解除 
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Setting the attributes to Normal clears every attribute, not only read-only; the
                // same happens to files below.
                dirInfo.Attributes = FileAttributes.Normal;
            }
            //フォルダ以下のすべてのファイル、フォルダの属性を削除
            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
            }

            //再帰を使って、サブフォルダ以下の読み取り専用属性を解除 
            foreach (DirectoryInfo di in dirInfo.GetDirectories())
            {
                RemoveReadonlyAttribute(di);
            }
        }

    }
}
