using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Inst_Draw.Module.ClsSTC_GLB;
using CF_Piping = NewVRF.Modure.CF_Piping;
using DataAccess_Class = NewVRF.Modure.DataAccess_Class;
using DataAccessIF_Class = NewVRF.Modure.DataAccessIF_Class;
using UnitConversion = NewVRF.Modure.UnitConversion;
using _TtlIndrModelCD = NewVRF._TtlIndrModelCD;
using UnitCapaChange_Piping = NewVRF.Modure.UnitCapaChange_Piping;
using enm_Preference = NewVRF.enm_Preference;

namespace Inst_Draw.Module
{
    /// <summary>
    /// Write-only setters (dvOutdoor, dvIndoor, sSeries, iOutdrIndex) must be given values before
    /// CheckPipingCapacityMain is called. Every other field is rebuilt or reset during that call.
    /// The instance keeps the tree and dictionaries from its last run.
    /// </summary>
    public class CheckPipingWork
    {
        #region Property

        /// <summary>
        /// Keeps a reference to the caller's view, not a copy. getRowOutdoor changes its RowFilter,
        /// so the caller's view is left filtered to this series and outdoor index after a check.
        /// </summary>
        public DataView dvOutdoor
        {
            set { _dView_D_Outdoor = value; }
        }

        /// <summary>
        /// Keeps a reference to the caller's indoor view. Many helpers (getTableIndoor,
        /// addFuture2Treeview, get_INDR_ModelCD, getPipeDiaDX, set_Pipe_Dia) overwrite its
        /// RowFilter. After a check it holds whatever filter the last lookup set.
        /// </summary>
        public DataView dvIndoor
        {
            set { _dView_D_Indoor = value; }
        }

        /// <summary>
        /// Compared by string with enm_Series V2, ML and SN names. A value that matches none of
        /// them skips every series branch, so the capacity result stays true and sizing falls to
        /// the generic paths.
        /// </summary>
        public string sSeries
        {
            set { _sSeries = value; }
        }

        /// <summary>
        /// Outdoor index used with the series in every filter on indoor rows, connection rows and
        /// draw items for this system.
        /// </summary>
        public int iOutdrIndex
        {
            set { _iOutdrIndex = value; }
        }

        #endregion


        #region gloval variable

        /// <summary>
        /// Receives a copy of Utils._dstOutdoor each time the main check runs past its early WARN
        /// returns.
        /// </summary>
        private DataSet DS_Outdoor_Back = null;

        private DataView _dView_D_Outdoor = null;
        private DataView _dView_D_Indoor = null;
        private DataView _dView_D_ConnectInfo = null;

        private string _sSeries = "";
        private int _iOutdrIndex = 0;

        private DataRow _dRow_D_Outdoor = null;         // From _dView_D_Outdoor  
        private DataTable _dTbl_D_Indoor = null;        // From _dView_D_Indoor        

        /// <summary>
        /// Views over the Utils master tables. CheckPipingCapacityMain recreates them on every
        /// call, so filters left by an earlier run do not carry over into a new check.
        /// </summary>
        private DataView dView_M_Outdoor = null;
        private DataView dView_M_Outdoor_Mlt = null;
        private DataView dView_M_RB_Unit = null;

        /// <summary>
        /// Pipe-size master views. A, B and C are read for outdoor, combination and branch sizes.
        /// D, D_Hr, D_ML, D_SN, DX, E_Hr and F_Hr are read for unit-side and heat-recovery sizes. L
        /// is read by outdoor model and the slim index. Lookups reuse the same view, so a later
        /// filter replaces an earlier one.
        /// </summary>
        private DataView dView_M_PipeSize_A = null;
        private DataView dView_M_PipeSize_B = null;
        private DataView dView_M_PipeSize_B_up = null;
        private DataView dView_M_PipeSize_C = null;
        private DataView dView_M_PipeSize_D = null;
        private DataView dView_M_PipeSize_D_Hr = null;
        private DataView dView_M_PipeSize_D_ML = null;
        private DataView dView_M_PipeSize_D_SN = null;
        private DataView dView_M_PipeSize_DX = null;
        private DataView dView_M_PipeSize_E_Hr = null;
        private DataView dView_M_PipeSize_F_Hr = null;
        private DataView dView_M_PipeSize_L = null;

        private DataView dView_M_Refrigent = null;          // SHOW.M_Refrigent
        private DataView dView_M_Refrigent_ML = null;
        private DataView dView_M_Refrigent_SN = null;
        /// <summary>
        /// Table read by getModel2Symbol and getPipe2Symbol. GroupName selects the kind of item and
        /// Fld1 supplies the symbol prefix written in front of models and sizes.
        /// </summary>
        private DataTable dTbl_M_DRW_Explanatory = null;
        private DataView dView_M_DRW_Explanatory = null;    // SHOW.M_DRW_Explanatory
        /// <summary>
        /// The view over this table is narrowed to HrFlag=2 rows when it is loaded.
        /// CheckPipeSizedown scans it.
        /// </summary>
        private DataTable dTbl_M_DRW_Limit_Exception = null; // SHOW.M_DRW_Limit_Exception
        private DataView dView_M_DRW_Limit_Exception = null; // SHOW.M_DRW_Limit_Exception
        private DataTable dTbl_M_OutdoorMS = null;
        private DataView dView_M_OutdoorMS = null;          // SHOW.M_OutdoorMS
        /// <summary>
        /// FloorDraw row order defines the level index that createConnectInfo keeps in each level
        /// node's Tag and in lstLevel.
        /// </summary>
        private DataTable dTbl_D_FloorDraw = null;
        private DataView dView_D_FloorDraw = null;          // BUILD.D_FloorDraw   
        private DataTable dTbl_D_ConnectInfo = null;        // BUILD.D_ConnectInfo
        private DataView dView_D_ConnectInfo = null;        // BUILD.D_ConnectInfo         

        private CF_Piping gCF_Piping = new CF_Piping();
        private CommonModule CM = new CommonModule();
        private DrawData_Class _DrawD = new DrawData_Class();
        private DataAccess_Class DA = new DataAccess_Class();
        private Outdoor_Capa_Class Occ = new Outdoor_Capa_Class();
        private UnitConversion UC = new UnitConversion();
        private UnitCapaChange_Piping UCCP = new UnitCapaChange_Piping();

        /// <summary>
        /// Holds one entry per non-deleted drawn pipe. The key is "floor|item|kind" of the pipe
        /// itself. The value is "floor|item|kind-floor|item|kind" for its From and To ends; for
        /// example "1|3|K1-1|9|K2" when the ends are items 3 and 9 on floor 1.
        /// </summary>
        private Dictionary<string, string> dictPipe = new Dictionary<string, string>();
        /// <summary>
        /// Holds every node key that the level pass attached to the tree, mapped to its parent's
        /// name. CheckIndoorFuture and addFuture2Treeview use it to tell whether a drawn unit is
        /// already connected.
        /// </summary>
        private Dictionary<string, string> dictWork = new Dictionary<string, string>();
        /// <summary>
        /// Used only as an in-memory tree. Nodes[0] is the root built from the first DK20 draw
        /// item. Node Name and Text both hold "FloorIndex|ItemIndex|Kind", and later steps split on
        /// '|' to read these fields back.
        /// </summary>
        private TreeView tvConnect = new TreeView();

        private double[] gd_Outr_Th_Magnification = { 1.0, 1.0, 1.0, 1.0, 1.0 };

        #region check data

        /// <summary>
        /// Views narrowed by CommonModule to this series and outdoor. setPipeLengthSimML writes
        /// pipe lengths into the rows under g_dtViwIndrPP.
        /// </summary>
        private DataView g_dtViwIndr = null;
        private DataView g_dtViwConnect = null;
        private DataView g_dtViwIndrPP = null;
        private DataView g_dtViwOutdrPP = null;

        private string gs_OutdrIdx = "";
        private string gs_OutDR_Model = "";
        /// <summary>
        /// HrFlag of the outdoor row. 1 makes get_OutdrPipeDia return three sizes (liquid x
        /// discharge x gas), 2 selects the ML simultaneous refrigerant path and the length-limit
        /// lookup, and any non-zero value changes branch sizing in getPipeDiaC and getPipeDiaD.
        /// </summary>
        private int gi_HrFlag = 0;
        /// <summary>
        /// Number of DK20 draw items. When it is 1, getPipeDiaC caps branch sizes at the main-pipe
        /// sizes stored in Utils.
        /// </summary>
        private int gi_OutdrNos = 0;

        /// <summary>
        /// Slim-pipe flags copied from UnitCapaChange_Piping by Set_SlimingFlag. They choose the
        /// Th_ (thin) columns in get_OutdrPipeDia, getPipeDiaC and getPipeDiaD.
        /// </summary>
        private bool gb_PPSlm_Lq = false;
        private bool gb_PPSlm_AB = false;
        private bool gb_PPSlm_C = false;
        /// <summary>
        /// Reset to 1 at the start of each get_OutdrPipeDia call. It is set from Th_Magnification
        /// only when a slim A/B size is produced.
        /// </summary>
        private double gd_Th_Magnification = 1f;

        /// <summary>
        /// Outdoor type used for pipe-size A lookups. It is set in the main check and set again
        /// from the outdoor row in getPipeDiaC before an A lookup.
        /// </summary>
        private int gi_OutDR_Type = 0;
        /// <summary>
        /// Inputs rounded to one decimal (for example 52.46 becomes 52.5). Pipe-length
        /// coefficients, slim checks and the manifold refrigerant term read these rounded values.
        /// </summary>
        private double gd_ActPLength = 0;
        private double gd_height_Max = 0;
        private double gd_1SP_Indoor = 0.0;
        /// <summary>
        /// Sum of all drawn pipe lengths from GetPipeLength. A value of 0 turns the final result
        /// into WARN, and the refrigerant calculations compare it against limits.
        /// </summary>
        private double gd_TtlPLength = 0;

        #endregion

        #endregion

        #region Check Main

        #region Result

        /// <summary>
        /// The numeric values are the return contract of CheckPipingCapacityMain, so callers
        /// compare against 0, 1 and 2.
        /// </summary>
        private enum status
        {
            OK = 0,
            WARN = 1,
            NG = 2
        }

        #endregion

        /// <summary>
        /// The constructor only clears the row and table slots. All other setup happens inside
        /// CheckPipingCapacityMain.
        /// </summary>
        public CheckPipingWork()
        {
            _dRow_D_Outdoor = null;
            _dTbl_D_Indoor = null;
        }

        /// <summary>
        /// Check Method
        /// </summary>
        /// <param name="pt_DrawItem">Unit/Pipe/Header Data</param>
        /// <param name="pd_length_Max">Max pipe length</param>
        /// <param name="pd_height_Max">Height difference between Max pipe length</param>
        /// <param name="pd_length_Max2">Min pipe length</param>
        /// <returns>OK : 0, WARN : 1, NG : 2</returns>
        public int CheckPipingCapacityMain(DataTable pt_DrawItem, double pd_length_Max, double pd_height_Max, double pd_length_Max2)
        {
            // Utils._Series is set first because the spec lookup in CheckOutdoorCapa_V2 and
            // Get_Refrigent_Coeff read the series from Utils rather than from this class.
            Utils._Series = _sSeries;
            // The stored row keeps the raw pd_length_Max and pd_height_Max (written further down).
            // These rounded copies feed the coefficient and slim calculations.
            gd_ActPLength = Utils.RoundNumber(pd_length_Max, 1);
            gd_height_Max = Utils.RoundNumber(pd_height_Max, 1);
            gd_1SP_Indoor = Utils.RoundNumber(pd_length_Max2, 1);

            // With no outdoor row for this series and index the check ends with WARN before
            // anything is loaded or written.
            _dRow_D_Outdoor = getRowOutdoor(_sSeries, _iOutdrIndex);
            if (_dRow_D_Outdoor == null)
            {
                return (int)status.WARN;
            }
            // These values are read once from the outdoor row; the branches below and the
            // pipe-sizing helpers use the fields rather than the row.
            gi_OutDR_Type = Convert.ToInt32(_dRow_D_Outdoor["Outdr_Type"]);
            gi_HrFlag = Convert.ToInt32(_dRow_D_Outdoor["HrFlag"]);

            // getTableIndoor returns a new table built with ToTable, so later capacity
            // calculations that change indoor rows work on this copy, not on the caller's view.
            _dTbl_D_Indoor = getTableIndoor(_sSeries, _iOutdrIndex);

            // When the outdoor has no indoor rows, getTableIndoor returns null and the check stops
            // with WARN before any master data is loaded or the drawing is changed.
            if (_dRow_D_Outdoor == null || _dTbl_D_Indoor == null)
            {
                return (int)status.WARN;
            }

            DS_Outdoor_Back = Utils._dstOutdoor.Copy();

            // INDR_Index plus Series becomes the key of the indoor copy. Setting a primary key
            // fails if two rows share the same pair.
            _dTbl_D_Indoor.PrimaryKey = new DataColumn[] { _dTbl_D_Indoor.Columns["INDR_Index"], _dTbl_D_Indoor.Columns["Series"] };

            dView_M_Outdoor = new DataView(Utils._M_Outdoor);
            dView_M_Outdoor_Mlt = new DataView(Utils._M_Outdoor_Mlt);
            dView_M_RB_Unit = new DataView(Utils._M_RbUnit);

            dView_M_PipeSize_A = new DataView(Utils._M_PipeSize_A);
            dView_M_PipeSize_B = new DataView(Utils._M_PipeSize_B);
            dView_M_PipeSize_B_up = new DataView(Utils._M_PipeSize_B_up);
            dView_M_PipeSize_C = new DataView(Utils._M_PipeSize_C);
            dView_M_PipeSize_D = new DataView(Utils._M_PipeSize_D);
            dView_M_PipeSize_D_Hr = new DataView(Utils._M_PipeSize_D_Hr);
            dView_M_PipeSize_D_ML = new DataView(Utils._M_PipeSize_D_ML);
            dView_M_PipeSize_D_SN = new DataView(Utils._M_PipeSize_D_SN);
            dView_M_PipeSize_DX = new DataView(Utils._M_PipeSize_DX);
            dView_M_PipeSize_E_Hr = new DataView(Utils._M_PipeSize_E_Hr);
            dView_M_PipeSize_F_Hr = new DataView(Utils._M_PipeSize_F_Hr);
            dView_M_PipeSize_L = new DataView(Utils._M_PipeSize_L);
            dView_M_Refrigent = new DataView(Utils._M_Refrigent);
            dView_M_Refrigent_ML = new DataView(Utils._M_Refrigent_ML);
            dView_M_Refrigent_SN = new DataView(Utils._M_Refrigent_SN);

            // The explanatory, exception, OutdoorMS, FloorDraw and ConnectInfo tables are read
            // again from the database on every call.
            dTbl_M_DRW_Explanatory = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_DRW_Explanatory", "");
            dView_M_DRW_Explanatory = new DataView(dTbl_M_DRW_Explanatory);

            dTbl_M_DRW_Limit_Exception = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_DRW_Limit_Exception", "");
            dView_M_DRW_Limit_Exception = new DataView(dTbl_M_DRW_Limit_Exception);
            // CheckPipeSizedown reads only exception rows with HrFlag 2.
            dView_M_DRW_Limit_Exception.RowFilter = "HrFlag=2";

            dTbl_M_OutdoorMS = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_OutdoorMS("");
            dView_M_OutdoorMS = new DataView(dTbl_M_OutdoorMS);

            dTbl_D_FloorDraw = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_FloorDraw", "");
            dView_D_FloorDraw = new DataView(dTbl_D_FloorDraw);

            // The second argument lists Series, Outdr_Index, CnectOrder and Dan for the
            // ConnectInfo read.
            dTbl_D_ConnectInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectInfo", "Series, Outdr_Index, CnectOrder, Dan");
            dView_D_ConnectInfo = new DataView(dTbl_D_ConnectInfo);

            g_dtViwIndr = CM.MakeDtView_Indoor_S(_dView_D_Indoor, _iOutdrIndex.ToString(), _sSeries);
            g_dtViwConnect = CM.MakeDtView_Connect_S(dView_D_ConnectInfo, _iOutdrIndex.ToString(), _sSeries);
            g_dtViwOutdrPP = CM.MakeDtView_PPLengthOntr_S(_iOutdrIndex.ToString(), _sSeries);
            g_dtViwIndrPP = CM.MakeDtView_PPLengthInner_S(_iOutdrIndex.ToString(), _sSeries);

            // The order of these steps matters. The total length must exist before
            // Calc_RefrigerantCharge reads gd_TtlPLength. Slim flags must exist before
            // checkConnectInfo sizes pipes. checkConnectInfo writes the pipe labels (sValue1) that
            // the refrigerant calculation then parses. Position is stored before the ML
            // refrigerant path reads it.
            gd_TtlPLength = GetPipeLength(pt_DrawItem);
            Set_SlimingFlag(pt_DrawItem);
            checkConnectInfo(pt_DrawItem);
            // Position is 0 when indoor units lie mostly below the outdoor floor, 1 when all are
            // on the same floor and 2 when they lie mostly above (see OutdoorPosition).
            _dRow_D_Outdoor["Position"] = OutdoorPosition(pt_DrawItem);
            Calc_RefrigerantCharge(_dRow_D_Outdoor);

            // Gives UnitCapaChange_Piping the current outdoor row and indoor copy before it
            // resolves the connected indoor units.
            UCCP.dtRowOutoor = _dRow_D_Outdoor;
            UCCP.dtIndoor = _dTbl_D_Indoor;
            UCCP.Get_ConnectionIndoor();

            // These flags and lengths are written after the refrigerant step, so
            // Calc_RefrigerantCharge saw the row's previous ActPLength and HeightDiff. Position is
            // recomputed from the same draw table.
            _dRow_D_Outdoor["MA_Flag"] = 1;
            _dRow_D_Outdoor["PipeInFlg"] = 1;
            _dRow_D_Outdoor["ActPLength"] = pd_length_Max;
            _dRow_D_Outdoor["HeightDiff"] = pd_height_Max;
            _dRow_D_Outdoor["Position"] = OutdoorPosition(pt_DrawItem);

            bool bChecked = true;

            // V2 first runs the rule-based capacity check. Only if that fails does it run the
            // systemized calculation and retry at partial load.
            if (_sSeries == enm_Series.V2.ToString())
            {
                bChecked = CheckOutdoorCapa_V2(pt_DrawItem);

                if (!bChecked)
                {
                    Occ.OutdoorSystemizedCalc(_dRow_D_Outdoor, ref _dTbl_D_Indoor);

                    // Despite the variable names, d_ActConnect holds the Connect column and
                    // d_Connect holds ActConnect. The test passes when Connect >= ActConnect; for
                    // example Connect 95 against ActConnect 100 fails and triggers the 80 %
                    // partial-load retry.
                    double d_ActConnect = Convert.ToDouble(_dRow_D_Outdoor["Connect"]);
                    double d_Connect = Convert.ToDouble(_dRow_D_Outdoor["ActConnect"]);

                    if (d_ActConnect < d_Connect)     // 부분부하율 계산
                    {
                        // The partial-load flag and the 80 % cooling and heating ratios stay in
                        // the outdoor row and are then used by the second systemized calculation.
                        _dRow_D_Outdoor["PercialFlg"] = 1;  // '실내유닛연결능력率 80%
                        _dRow_D_Outdoor["Parcial_C"] = 80;
                        _dRow_D_Outdoor["Parcial_H"] = 80;

                        Occ.OutdoorSystemizedCalc(_dRow_D_Outdoor, ref _dTbl_D_Indoor);

                        d_ActConnect = Convert.ToDouble(_dRow_D_Outdoor["Connect"]);
                        d_Connect = Convert.ToDouble(_dRow_D_Outdoor["ActConnect"]);
                    }

                    bChecked = d_ActConnect >= d_Connect;
                }
            }
            else if (_sSeries == enm_Series.ML.ToString())
            {
                bChecked = CheckOutdoorCapa_ML();
            }
            else if (_sSeries == enm_Series.SN.ToString())
            {
                bChecked = CheckOutdoorCapa_SN();
            }

            // A zero total pipe length gives WARN even when the capacity test failed, so the
            // length check takes precedence over NG.
            if (gd_TtlPLength == 0)
            {
                return (int)status.WARN;
            }

            if (!bChecked)
            {
                return (int)status.NG;
            }

            return (int)status.OK;
        }

        #region Check Main Sub Method / Variable

        /// <summary>
        /// Returns the first outdoor row for the series and index, or null. The caller's view keeps
        /// this filter afterwards.
        /// </summary>
        private DataRow getRowOutdoor(string ps_Series, int pi_OutdrIndex)
        {
            _dView_D_Outdoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(ps_Series), pi_OutdrIndex);
            if (_dView_D_Outdoor.Count != 0)
            {
                return _dView_D_Outdoor[0].Row;
            }
            return null;
        }

        /// <summary>
        /// Returns a detached copy of this outdoor's indoor rows, or null when there are none; an
        /// empty table is never returned.
        /// </summary>
        private DataTable getTableIndoor(string ps_Series, int pi_OutdrIndex)
        {
            _dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(ps_Series), pi_OutdrIndex);
            if (_dView_D_Indoor.Count != 0)
            {
                return _dView_D_Indoor.ToTable();
            }
            return null;
        }

        #endregion

        #region Check Capacity

        /// <summary>
        /// Check for VRF V2 Series
        /// </summary>
        /// <returns>True : Pass, False : Fail</returns>
        private bool CheckOutdoorCapa_V2(DataTable pt_DrawItem)
        {
            // Cooling capacity comes from the model's spec row. The cooling ratio is the indoor
            // load over the spec C_Capa times 100. The actual capacity is then scaled by the
            // cooling pipe-length coefficient. For example, a load of 40 against C_Capa 50 gives a
            // ratio of 80; with a coefficient of 0.95 and lstResult_Capa[21] at 110, the
            // requirement is 40 x 0.95 x 110 / 100 = 41.8.
            bool bChecked = true;
            double d_Ocp1 = 0.0;
            double d_Ocp2 = 0.0;
            double d_PipeCoeffC = Occ.Calc_CoolingPipeLengthCoeff(Convert.ToInt32(_dRow_D_Outdoor["Position"]), gd_height_Max, gd_ActPLength);
            double d_PipeCoeffH = Occ.Calc_HeatingPipeLengthCoeff(gd_ActPLength);
            double d_Option_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dRow_D_Outdoor["Temp_C"].ToString());
            double d_Option_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dRow_D_Outdoor["Temp_H"].ToString());
            double d_DEFWetBulb = ClsSTC_GLB.STC_GLB.Cnvrt_Double(UC.getDafaultDBT2WBT("H", d_Option_H));
            List<double> lstResult_Capa = new List<double>();

            // The copy lets CheckIndoorFuture drop future units for this calculation without
            // removing them from _dTbl_D_Indoor.
            DataTable dTbl1 = _dTbl_D_Indoor.Copy();
            CheckIndoorFuture(dTbl1, pt_DrawItem);
            lstResult_Capa = Occ.CalcTotalCapacity(dTbl1, Convert.ToInt32(_dRow_D_Outdoor["OutDR_Type"]), _dRow_D_Outdoor);
            DataTable dTblSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpecInfoOrderBy(Utils._Series, Convert.ToInt32(_dRow_D_Outdoor["OutDR_Type"]));
            DataRow dRowSpec = null;
            // If no spec row has the outdoor's Outdr_Model, the loop ends without a check and the
            // method returns true.
            for (int j = 0; j < dTblSpec.Rows.Count; j++)
            {
                dRowSpec = dTblSpec.Rows[j];
                if (Convert.ToInt32(dRowSpec["Outdr_Model"]) == Convert.ToInt32(_dRow_D_Outdoor["Outdr_Model"]))
                {
                    double d_CoolingRatio = (lstResult_Capa[0] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dRowSpec["C_Capa"].ToString())) * 100.0;
                    // The heating ratio is fixed at 100. The heating capacity is scaled but the
                    // pass test compares only cooling.
                    double d_HeatingRatio = 100.0;

                    Occ.CalcOutdoorActualCapa(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dRow_D_Outdoor["OutDR_Type"].ToString()), dRowSpec, d_HeatingRatio, d_CoolingRatio, d_Option_C, d_DEFWetBulb, lstResult_Capa[6], lstResult_Capa[7], out d_Ocp1, out d_Ocp2);

                    d_Ocp1 = d_Ocp1 * d_PipeCoeffC;
                    d_Ocp2 = d_Ocp2 * d_PipeCoeffH;

                    double d_ReqOcp = lstResult_Capa[0] * d_PipeCoeffC * lstResult_Capa[21] / 100.0;

                    // Both sides are rounded to two decimals, so float noise such as 41.799999
                    // against 41.8 does not fail the check.
                    if (Utils.RoundNumber(d_Ocp1, 2) < Utils.RoundNumber(d_ReqOcp, 2))
                    {
                        bChecked = false;
                    }

                    break;
                }
            }

            return bChecked;
        }

        /// <summary>
        /// V2 Capacity Check
        /// </summary>
        /// <param name="dTbl_Indoor_Copy"> Indoor Data for Calculation</param>
        /// <param name="pt_DrawItem">Unit/Header/Pipe Data</param>
        private void CheckIndoorFuture(DataTable dTbl_Indoor_Copy, DataTable pt_DrawItem)
        {
            // Walks backwards because RemoveAt shifts later rows. A unit with a non-zero
            // FutureFlag stays only if it is drawn (DL3, DK30, same series, outdoor and index, not
            // deleted) and its drawn key is in dictWork. dictWork is filled by checkConnectInfo,
            // which the main check runs before this. Units with FutureFlag 0 are always kept.
            DataView dView_DrawItemUnit = new DataView(pt_DrawItem);
            for (int i = dTbl_Indoor_Copy.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dRow_D_Indoor = dTbl_Indoor_Copy.Rows[i];
                if (Convert.ToInt32(dRow_D_Indoor["FutureFlag"]) != 0)
                {
                    dView_DrawItemUnit.RowFilter = string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3} AND UnitInfo1={4} AND Delete=0",
                                                                 (int)enm_DL.DL3,
                                                                 (int)enm_DK.DK30,
                                                                 Utils.StringAdd(_sSeries),
                                                                 _iOutdrIndex,
                                                                 Convert.ToInt32(dRow_D_Indoor["INDR_Index"]));
                    if (dView_DrawItemUnit.Count == 0)
                    {
                        dTbl_Indoor_Copy.Rows.RemoveAt(i);
                    }
                    else
                    {
                        string key = string.Format("{0}|{1}|{2}",
                                                    Convert.ToInt32(dView_DrawItemUnit[0]["FloorIndex"]),
                                                    Convert.ToInt32(dView_DrawItemUnit[0]["ItemIndex"]),
                                                    Convert.ToInt32(dView_DrawItemUnit[0]["Kind"]));
                        if (!dictWork.ContainsKey(key))
                        {
                            dTbl_Indoor_Copy.Rows.RemoveAt(i);
                        }
                    }
                }
            }
            // Commits the copy's row state before CalcTotalCapacity reads it.
            dTbl_Indoor_Copy.AcceptChanges();
        }

        /// <summary>
        /// Check for VRF ML Series
        /// </summary>
        /// <returns>True : Pass, False : Fail</returns>
        private bool CheckOutdoorCapa_ML()
        {
            // The systemized calculation fills Connect and ActConnect on the outdoor row and may
            // change _dTbl_D_Indoor through the ref argument. Equal values pass.
            Occ.OutdoorSystemizedCalc(_dRow_D_Outdoor, ref _dTbl_D_Indoor);

            double d_Connect = Convert.ToDouble(_dRow_D_Outdoor["Connect"]);
            double d_ActConnect = Convert.ToDouble(_dRow_D_Outdoor["ActConnect"]);

            if (d_Connect < d_ActConnect)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check for VRF SN Series
        /// </summary>
        /// <returns>True : Pass, False : Fail</returns>
        private bool CheckOutdoorCapa_SN()
        {
            // IndoorSelection_SN fills the required and actual cooling and heating values, and
            // only the first indoor row is read. If either actual value is 0 or less the
            // comparison is skipped and the check passes; for example Act_TC 0 passes even when
            // Req_TC is 10.
            Occ.IndoorSelection_SN(_dRow_D_Outdoor, _dTbl_D_Indoor);

            double Req_c = Convert.ToDouble(_dTbl_D_Indoor.Rows[0]["Req_TC"]);
            double Req_h = Convert.ToDouble(_dTbl_D_Indoor.Rows[0]["Req_HC"]);

            double Act_c = Convert.ToDouble(_dTbl_D_Indoor.Rows[0]["Act_TC"]);
            double Act_h = Convert.ToDouble(_dTbl_D_Indoor.Rows[0]["Act_HC"]);

            bool bChecked = true;
            if (Act_c > 0 && Act_h > 0)
            {
                bChecked = Req_c <= Act_c && Req_h <= Act_h;
            }
            return bChecked;
        }

        #endregion

        #region Check Piping Size

        #region Check Pipe Length

        /// <summary>
        /// Adds fValue1 of every non-deleted DK50 row in pt_DrawItem, with no series or outdoor
        /// filter. Two pipes of 12.5 and 7.5 give 20. With no pipes the result is 0, which the main
        /// check turns into WARN.
        /// </summary>
        private double GetPipeLength(DataTable pt_DrawItem)
        {
            double dPipeMaxLength = 0.0;

            DataView dView_DrawPipe = new DataView(pt_DrawItem);
            dView_DrawPipe.RowFilter = string.Format("Kind={0} AND Delete=0", (int)enm_DK.DK50);
            for (int i = 0; i < dView_DrawPipe.Count; i++)
            {
                dPipeMaxLength += Convert.ToDouble(dView_DrawPipe[i]["fValue1"]);
            }
            return dPipeMaxLength;
        }

        #endregion

        #region Check PipeSizeGap

        /// <summary>
        /// The flags are cleared first, so a failed UnitCapaChange_Piping check leaves them false.
        /// A non-zero SlmPPFlg asks for slim pipe, and the real length and the length to the first
        /// indoor decide which parts may be thinned.
        /// </summary>
        private void Set_SlimingFlag(DataTable pt_DrawItem)
        {
            gb_PPSlm_Lq = false;
            gb_PPSlm_AB = false;
            gb_PPSlm_C = false;

            UCCP.dtRowOutoor = _dRow_D_Outdoor;
            UCCP.dtIndoor = _dTbl_D_Indoor;
            UCCP.Slim_Pipe = (Convert.ToInt32(_dRow_D_Outdoor["SlmPPFlg"]) == 0) ? false : true;
            UCCP.realActPipeLength = gd_ActPLength;
            UCCP.FstSP2Indoor = gd_1SP_Indoor;
            UCCP.Check_Pipe_Sliming_Enable();

            gb_PPSlm_Lq = UCCP.Pipe_Slm_Lquid;
            gb_PPSlm_AB = UCCP.Pipe_Slm_AB;
            gb_PPSlm_C = UCCP.Pipe_Slm_C;
        }

        #endregion

        #region Connect Info

        /// <summary>
        /// Both views wrap the same draw table, and each helper sets its own RowFilter. The tree
        /// must be built first because the RB unit (V2 only), tube, header and diameter steps all
        /// walk tvConnect.Nodes[0].
        /// </summary>
        private void checkConnectInfo(DataTable pt_DrawItem)
        {
            DataView dView_DrawItemUnit = new DataView(pt_DrawItem);
            DataView dView_DrawItemPipe = new DataView(pt_DrawItem);

            createConnectInfo(dView_DrawItemUnit, dView_DrawItemPipe);      // Create Connect Information Treeview

            if (_sSeries == enm_Series.V2.ToString())
            {
                set_RB_Unit_Model(dView_DrawItemUnit);          // Heat Recovery Unit
            }

            set_SeparationTube(dView_DrawItemUnit);         // Slect Tube

            set_Header(dView_DrawItemUnit);                 // Slect Header

            set_Pipe_Dia(dView_DrawItemUnit, dView_DrawItemPipe);
        }

        /// <summary>
        /// Create Connect Information Treeview
        /// </summary>
        /// <param name="dView_DrawItemUnit">Unit Data</param>
        /// <param name="dView_DrawItemPipe">Pipe Data</param>
        private void createConnectInfo(DataView dView_DrawItemUnit, DataView dView_DrawItemPipe)
        {
            // All three structures are cleared so that a repeated check rebuilds the tree from
            // scratch instead of adding to the previous one.
            dictPipe.Clear();
            dictWork.Clear();
            tvConnect.Nodes.Clear();

            // DK20 rows are sorted by UnitInfo1 and the first becomes the root. When there are
            // none the method returns with an empty tree and empty dictionaries.
            dView_DrawItemUnit.RowFilter = string.Format("Kind={0}", (int)enm_DK.DK20);
            dView_DrawItemUnit.Sort = "UnitInfo1";
            gi_OutdrNos = dView_DrawItemUnit.Count;
            if (gi_OutdrNos == 0)
            {
                return;
            }

            // Outdoor Node
            int i_FloorIndex = Convert.ToInt32(dView_DrawItemUnit[0]["FloorIndex"]);
            int i_ItemIndex = Convert.ToInt32(dView_DrawItemUnit[0]["ItemIndex"]);

            TreeNode tnRoot = new TreeNode();
            // Names use "FloorIndex|ItemIndex|Kind"; floor 2 and item 15 give "2|15|" followed by
            // the numeric value of DK20.
            tnRoot.Name = tnRoot.Text = string.Format("{0}|{1}|{2}", i_FloorIndex, i_ItemIndex, (int)enm_DK.DK20);
            tvConnect.Nodes.Add(tnRoot);

            // Dictionary<PipeIndex, [enm_DK.DK50, 20, From_FloorIndex|From_ItemIndex|Kind, To_FloorIndex|To_ItemIndex|Kind]> from dView_DrawItemPipe
            dView_DrawItemPipe.RowFilter = string.Format("Kind={0} AND Delete=0", (int)enm_DK.DK50);

            int[] i_tFloor = new int[2] { 0, 0 };
            int[] i_tItem = new int[2] { 0, 0 };
            int[] i_tKind = new int[2] { 0, 0 };
            string key = string.Empty;
            string value = string.Empty;
            for (int i = 0; i < dView_DrawItemPipe.Count; i++)
            {
                i_tFloor[0] = Convert.ToInt32(dView_DrawItemPipe[i]["FloorIndex"]);
                i_tItem[0] = Convert.ToInt32(dView_DrawItemPipe[i]["ItemIndex"]);
                key = string.Format("{0}|{1}|{2}", i_tFloor[0], i_tItem[0], (int)enm_DK.DK50);

                i_tFloor[0] = Convert.ToInt32(dView_DrawItemPipe[i]["From_FloorIndex"]);
                i_tItem[0] = Convert.ToInt32(dView_DrawItemPipe[i]["From_ItemIndex"]);
                // getKindFromFloorItem replaces the unit view's RowFilter on every call. The unit
                // view is therefore re-filtered before each later use.
                i_tKind[0] = getKindFromFloorItem(dView_DrawItemUnit, i_tFloor[0], i_tItem[0]);

                i_tFloor[1] = Convert.ToInt32(dView_DrawItemPipe[i]["To_FloorIndex"]);
                i_tItem[1] = Convert.ToInt32(dView_DrawItemPipe[i]["To_ItemIndex"]);
                i_tKind[1] = getKindFromFloorItem(dView_DrawItemUnit, i_tFloor[1], i_tItem[1]);

                value = string.Format("{0}|{1}|{2}-{3}|{4}|{5}", i_tFloor[0], i_tItem[0], i_tKind[0], i_tFloor[1], i_tItem[1], i_tKind[1]);
                dictPipe.Add(key, value);
            }

            #region Level Setting

            string[] strTmp = null;
            List<TreeNode> lstLevel = new List<TreeNode>();
            // Builds one lstLevel entry per FloorDraw row, in that row order. The outdoor floor
            // gets the root node. Another floor gets a node for its first DK85 item, or null when
            // it has none. Tag keeps the FloorDraw row index.
            for (int i = 0; i < dView_D_FloorDraw.Count; i++)
            {
                TreeNode tnChild = null;
                int floor = Convert.ToInt32(dView_D_FloorDraw[i]["FloorIndex"]);

                if (floor == i_FloorIndex)
                {
                    tnRoot.Tag = i;
                    tnChild = tnRoot;
                }
                else
                {
                    dView_DrawItemUnit.RowFilter = string.Format("FloorIndex={0} AND Kind={1}", floor, (int)enm_DK.DK85);
                    if (dView_DrawItemUnit.Count > 0)
                    {
                        tnChild = new TreeNode
                        {
                            Name = string.Format("{0}|{1}|{2}", floor, Convert.ToInt32(dView_DrawItemUnit[0]["ItemIndex"]), (int)enm_DK.DK85),
                            Text = string.Format("{0}|{1}|{2}", floor, Convert.ToInt32(dView_DrawItemUnit[0]["ItemIndex"]), (int)enm_DK.DK85),
                            Tag = i
                        };
                    }
                }

                lstLevel.Add(tnChild);

                // Attaches the pipes whose two ends both lie on this floor. In each pass, a pipe
                // with one end already under tnChild gets its other end added as a child and
                // recorded in dictWork. bFind marks a pipe with neither end anchored, which forces
                // another pass (up to dictPipe.Count passes). For example, with pipes A-B and
                // root-A, pass one adds A, pass two adds B, and the loop stops.
                if (tnChild != null)
                {
                    bool bFind = false;
                    for (int j = 0; j < dictPipe.Count; j++)
                    {
                        foreach (KeyValuePair<string, string> kvp in dictPipe)
                        {
                            string[] fromTo = kvp.Value.Split('-');
                            for (int k = 0; k < fromTo.Length; k++)
                            {
                                strTmp = fromTo[k].Split('|');
                                // 0 : FloorIndex, 1 : ItemIndex, 2 : Kind
                                i_tFloor[k] = Convert.ToInt32(strTmp[0]);
                                i_tItem[k] = Convert.ToInt32(strTmp[1]);
                                i_tKind[k] = Convert.ToInt32(strTmp[2]);
                            }
                            if (floor == i_tFloor[0] && floor == i_tFloor[1])
                            {
                                int iFromTo;
                                // iFromTo names the end that was not found, which is the one to
                                // attach. If both ends are found, the To match decides and the
                                // existing From end key is skipped by the dictWork test.
                                TreeNode tPN = getParentNode(tnChild, i_tFloor, i_tItem, i_tKind, out iFromTo);
                                if (tPN != null)
                                {
                                    string dKey = string.Format("{0}|{1}|{2}", i_tFloor[iFromTo], i_tItem[iFromTo], i_tKind[iFromTo]);
                                    if (!dictWork.ContainsKey(dKey))
                                    {
                                        TreeNode tnChildNode = new TreeNode
                                        {
                                            Name = dKey,
                                            Text = dKey
                                        };
                                        tPN.Nodes.Add(tnChildNode);
                                        dictWork.Add(dKey, tPN.Name);
                                    }
                                }
                                else
                                {
                                    bFind = true;
                                }
                            }
                        }
                        if (!bFind)
                        {
                            break;
                        }
                        else
                        {
                            bFind = false;
                        }
                    }
                }
            }

            // Move Level when Requird
            int iWork = 0;
            int iLevelSel = 0;
            int iTop = 0;
            for (int i = 0; i < lstLevel.Count; i++)
            {
                if (lstLevel[i] != null)
                {
                    TreeNode tWork = lstLevel[i];
                    if (GetChildNodes(tWork).Count != 0)
                    {
                        iWork++;
                        if (Convert.ToInt32(tWork.Tag) == Convert.ToInt32(tnRoot.Tag))
                        {
                            iLevelSel = i;
                        }
                        else
                        {
                            iTop = i;
                        }
                    }
                }
            }

            if (iWork > 1)
            {
                int iOutdr = Convert.ToInt32(tnRoot.Tag);
                // Walks from the far end of the FloorDraw order toward the outdoor level: upward
                // from 0 when the outdoor row index is larger, otherwise downward from the last
                // row. Each populated level is hung under the first DK85 descendant of the next
                // populated level, or under that level node when it has none.
                int i1 = (iLevelSel > iTop ? 0 : dView_D_FloorDraw.Count - 1);
                int iAdd = (iLevelSel > iTop ? 1 : -1);
                int iAdd1 = 0;
                while (i1 != iOutdr)
                {
                    if (lstLevel[i1] != null)
                    {
                        iAdd1 = i1 + iAdd;
                        if (lstLevel[iAdd1] != null)
                        {
                            if (iAdd1 == iOutdr)
                            {
                                break;
                            }
                            else
                            {
                                List<TreeNode> lstChildNode = GetChildNodes(lstLevel[iAdd1]);
                                TreeNode tnChild = lstLevel[iAdd1];
                                for (int j = 0; j < lstChildNode.Count; j++)
                                {
                                    // The node name is split and indexed with enm_DL.DL0, DL1 and
                                    // DL2 as positions of the floor, item and kind fields.
                                    if (Convert.ToInt32(lstChildNode[j].Name.Split('|')[(int)enm_DL.DL2]) == (int)enm_DK.DK85)
                                    {
                                        tnChild = lstChildNode[j];
                                        break;
                                    }
                                }
                                tnChild.Nodes.Add(lstLevel[i1]);
                            }
                        }
                    }

                    i1 = i1 + iAdd;
                }

                // The level next to the outdoor level in the walk direction is then hung under the
                // root's last child, which links the chain of floors to the outdoor tree.
                iAdd1 = (iLevelSel > iTop ? iOutdr - 1 : iOutdr + 1);
                if (lstLevel[iAdd1] != null)
                {
                    tnRoot.LastNode.Nodes.Add(lstLevel[iAdd1]);
                }
            }
            #endregion  

            // Future indoor units are added only after all drawn connections are in the tree,
            // because getFutureParent looks for the deepest tube or header node.
            addFuture2Treeview(dView_DrawItemUnit, dictWork);
        }

        /// <summary>
        /// Returns the kind of the first draw item at this floor and item, or 0 when there is none.
        /// The view's filter is left set.
        /// </summary>
        private int getKindFromFloorItem(DataView dView_DrawItemUnit, int pi_Floor, int pi_Item)
        {
            dView_DrawItemUnit.RowFilter = string.Format("FloorIndex={0} AND ItemIndex={1}", pi_Floor, pi_Item);
            if (dView_DrawItemUnit.Count != 0)
            {
                return Convert.ToInt32(dView_DrawItemUnit[0]["Kind"]);
            }
            return 0;
        }

        /// <param name="tnFloorTop">Level Top</param>
        /// <param name="pi_Floor">[FLOORINDEX][x, 0] : From, [FLOORINDEX][x, 1] : To</param>
        /// <param name="pi_Item">[ITEMINDEX][x, 0] : From, [ITEMINDEX][x, 1] : To</param>
        /// <param name="pi_Kind">[KIND][x, 0] : From, [KIND][x, 1] : To</param>
        /// <param name="pi_FromTo">0 : From, 1 : To</param>
        private TreeNode getParentNode(TreeNode tnFloorTop, int[] pi_Floor, int[] pi_Item, int[] pi_Kind, out int pi_FromTo)
        {
            // Searches tnFloorTop first and then its descendants in pre-order. A node matching the
            // From end sets pi_FromTo to 1 (attach the To end); a match on the To end sets 0. The
            // first node matching either end stops the search, and null means neither end is under
            // tnFloorTop yet.
            TreeNode tnParent = null;
            pi_FromTo = 0;

            List<TreeNode> tnChildList = GetChildNodes(tnFloorTop);
            if (!tnChildList.Contains(tnFloorTop))
            {
                tnChildList.Insert(0, tnFloorTop);
            }
            foreach (TreeNode tn in tnChildList)
            {
                string[] strTmp = tn.Name.Split('|');
                if (pi_Floor[(int)enm_DL.DL0] == Convert.ToInt32(strTmp[(int)enm_DL.DL0]) &&
                    pi_Item[(int)enm_DL.DL0] == Convert.ToInt32(strTmp[(int)enm_DL.DL1]))
                {
                    tnParent = tn;
                    pi_FromTo = 1;
                }
                if (pi_Floor[(int)enm_DL.DL1] == Convert.ToInt32(strTmp[(int)enm_DL.DL0]) &&
                    pi_Item[(int)enm_DL.DL1] == Convert.ToInt32(strTmp[(int)enm_DL.DL1]))
                {
                    tnParent = tn;
                    pi_FromTo = 0;
                }
                if (tnParent != null)
                {
                    break;
                }
            }
            return tnParent;
        }

        /// <summary>
        /// Returns all descendants in pre-order, without targetNode itself. A root with child A
        /// (which has A1) and child B gives [A, A1, B].
        /// </summary>
        private List<TreeNode> GetChildNodes(TreeNode targetNode)
        {
            List<TreeNode> childNodes = new List<TreeNode> { };
            foreach (TreeNode childNode in targetNode.Nodes)
            {
                childNodes.Add(childNode);
                childNodes.AddRange(GetChildNodes(childNode));
            }
            return childNodes;
        }

        /// <summary>
        /// Only FutureFlag=1 units of this outdoor are added, under a new parent from
        /// getFutureParent. A future unit that is not drawn gets the key
        /// "outdoorIndex|INDR_Index|DK30". get_INDR_ModelCD_UnderNode reads ItemIndex as the indoor
        /// index when no drawn row matches, so its model code still counts. Drawn units already in
        /// dictWork are skipped.
        /// </summary>
        private void addFuture2Treeview(DataView dView_DrawItemUnit, Dictionary<string, string> dictWork)
        {
            // Serach in Indoor Table for Future Unit
            _dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND FutureFlag=1", Utils.StringAdd(_sSeries), _iOutdrIndex);
            if (_dView_D_Indoor.Count == 0)
            {
                return;
            }

            TreeNode tn_Future_Parent = getFutureParent(dictWork);
            if (tn_Future_Parent == null)
            {
                return;
            }

            string key = string.Empty;
            for (int i = 0; i < _dView_D_Indoor.Count; i++)
            {
                int i_IndrIndex = Convert.ToInt32(_dView_D_Indoor[i]["INDR_Index"]);
                dView_DrawItemUnit.RowFilter = string.Format("Series={0} AND Outdoor_Index={1} AND UnitInfo1={2} AND Delete=0", Utils.StringAdd(_sSeries), _iOutdrIndex, i_IndrIndex);
                if (dView_DrawItemUnit.Count == 0)
                {
                    key = string.Format("{0}|{1}|{2}", _iOutdrIndex, i_IndrIndex, (int)enm_DK.DK30);
                }
                else
                {
                    key = string.Format("{0}|{1}|{2}",
                                        Convert.ToInt32(dView_DrawItemUnit[0]["FloorIndex"]),
                                        Convert.ToInt32(dView_DrawItemUnit[0]["ItemIndex"]),
                                        Convert.ToInt32(dView_DrawItemUnit[0]["Kind"]));
                    if (dictWork.ContainsKey(key))
                    {
                        continue;
                    }
                }

                TreeNode tnChildNode = new TreeNode
                {
                    Name = key,
                    Text = key
                };
                tn_Future_Parent.Nodes.Add(tnChildNode);
            }
        }

        /// <summary>
        /// Picks the deepest tree node whose key in dictWork is a DK72, DK73, DK83 or DK84 item.
        /// Among equal depths the first found wins, and a level-0 node can never be chosen because
        /// depth must exceed 0. A new DK70 node is added under it; without such a node the method
        /// returns null and no future units are added.
        /// </summary>
        private TreeNode getFutureParent(Dictionary<string, string> dictWork)
        {
            TreeNode tn_FutureParent = null;
            TreeNode tn_Deepest = null;
            int i_depth = 0;
            string[] values = null;

            foreach (KeyValuePair<string, string> kvp in dictWork)
            {
                values = kvp.Key.Split('|');
                int kind = Convert.ToInt32(values[2]);
                if (kind == (int)enm_DK.DK72 || kind == (int)enm_DK.DK73 || kind == (int)enm_DK.DK83 || kind == (int)enm_DK.DK84)
                {
                    TreeNode[] tns1 = tvConnect.Nodes.Find(kvp.Key, true);
                    foreach (TreeNode tn in tns1)
                    {
                        if (i_depth < tn.Level)
                        {
                            tn_Deepest = tn;
                            i_depth = tn.Level;
                        }
                    }
                }
            }

            if (tn_Deepest != null)
            {
                tn_FutureParent = new TreeNode();
                string keyNew = string.Format("{0}|{1}|{2}", values[0], values[1], (int)enm_DK.DK70);
                tn_FutureParent.Name = tn_FutureParent.Text = keyNew;
                tn_Deepest.Nodes.Add(tn_FutureParent);
            }

            return tn_FutureParent;
        }

        #endregion

        #region Set Structure

        /// <summary>
        /// For each DK40 node, UnitInfo2 of the drawn item is used as NozzleNos. With one nozzle it
        /// picks the smallest Max_Capa that is at least the summed indoor model code under the node
        /// (for example 16.8 against 14, 22.4 and 28 picks 22.4), or the largest one if none is big
        /// enough. "symbol|" plus the model goes into sValue1.
        /// </summary>
        private void set_RB_Unit_Model(DataView dView_DrawItemUnit)
        {
            List<TreeNode> lstNode = GetChildNodes(tvConnect.Nodes[0]);
            int[] i_HF = new int[3];
            for (int i = 0; i < lstNode.Count; i++)
            {
                string[] strTmp = lstNode[i].Name.Split('|');
                i_HF[0] = Convert.ToInt32(strTmp[(int)enm_DL.DL0]);
                i_HF[1] = Convert.ToInt32(strTmp[(int)enm_DL.DL1]);
                i_HF[2] = Convert.ToInt32(strTmp[(int)enm_DL.DL2]);
                if (i_HF[2] == (int)enm_DK.DK40)
                {
                    dView_DrawItemUnit.RowFilter = string.Format("FloorIndex={0} AND ItemIndex={1} AND Kind={2}", i_HF[0], i_HF[1], i_HF[2]);
                    if (dView_DrawItemUnit.Count != 0)
                    {
                        string SP_Symbol = string.Empty;
                        string SP_Model = string.Empty;
                        int i_IndoorNos = Convert.ToInt32(dView_DrawItemUnit[0]["UnitInfo2"]);
                        if (i_IndoorNos == 1)
                        {
                            int i_Index = 0;
                            _TtlIndrModelCD strModelCD = get_INDR_ModelCD_UnderNode(lstNode[i], dView_DrawItemUnit, out i_Index);
                            double d_ModelCD = strModelCD.Hol + strModelCD.Ver;
                            dView_M_RB_Unit.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND NozzleNos={2} AND Max_Capa >= {3}",
                                                                 Utils.StringAdd(_sSeries),
                                                                 Convert.ToInt32(_dRow_D_Outdoor["OutDR_Type"]),
                                                                 i_IndoorNos,
                                                                 Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2).ToString()));
                            dView_M_RB_Unit.Sort = "Max_Capa";
                            if (dView_M_RB_Unit.Count == 0)
                            {
                                dView_M_RB_Unit.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND NozzleNos={2}",
                                                                 Utils.StringAdd(_sSeries),
                                                                 Convert.ToInt32(_dRow_D_Outdoor["OutDR_Type"]),
                                                                 i_IndoorNos);
                                dView_M_RB_Unit.Sort = "Max_Capa DESC";
                            }
                            SP_Model = (dView_M_RB_Unit.Count == 0) ? string.Empty : dView_M_RB_Unit[0]["Rb_Model_F"].ToString();
                            SP_Symbol = getModel2Symbol("SeparationTube_Symbol/RB_unit_Symbol", SP_Model);
                        }
                        else
                        {
                            // With more than one nozzle, no capacity filter applies and the first
                            // row in the view's current order is taken.
                            dView_M_RB_Unit.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND NozzleNos={2}",
                                                                 Utils.StringAdd(_sSeries),
                                                                 Convert.ToInt32(_dRow_D_Outdoor["OutDR_Type"]),
                                                                 i_IndoorNos);
                            SP_Model = (dView_M_RB_Unit.Count == 0) ? string.Empty : dView_M_RB_Unit[0]["Rb_Model_F"].ToString();
                            SP_Symbol = getModel2Symbol("SeparationTube_Symbol/RB_unit_Symbol", SP_Model);
                        }
                        string filter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Kind={3}", (int)enm_DL.DL3, i_HF[0], i_HF[1], (int)enm_DK.DK40);
                        _DrawD.UpdateStrSelectRows(Utils._dt_D_DrawItem, enm_DI.sValue1.ToString(), SP_Symbol + SP_Model, filter);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a separation tube model for each DK71, DK72 and DK73 node. DK71 uses the fixed
        /// pair: the second for heat recovery (gi_HrFlag 1), the first otherwise. iNosV counts the
        /// DK72/DK73 nodes in tree order, and only the first (NosV 0) may take the HP-based B-table
        /// model.
        /// </summary>
        private void set_SeparationTube(DataView dView_DrawItemUnit)
        {
            string[] strModel = { "UTP-CX567A", "UTP-DX567A" };
            int iNosV = 0;
            // Tubes are visited in pre-order from the root, and iNosV follows that order. The node
            // nearest the root in this walk is the one that may use the B-table model.
            List<TreeNode> lstNode = GetChildNodes(tvConnect.Nodes[0]);
            int[] i_HF = new int[3];
            for (int i = 0; i < lstNode.Count; i++)
            {
                string[] strTmp = lstNode[i].Name.Split('|');
                i_HF[0] = Convert.ToInt32(strTmp[(int)enm_DL.DL0]);
                i_HF[1] = Convert.ToInt32(strTmp[(int)enm_DL.DL1]);
                i_HF[2] = Convert.ToInt32(strTmp[(int)enm_DL.DL2]);
                if (i_HF[2] == (int)enm_DK.DK71 || i_HF[2] == (int)enm_DK.DK72 || i_HF[2] == (int)enm_DK.DK73)
                {
                    dView_DrawItemUnit.RowFilter = string.Format("FloorIndex={0} AND ItemIndex={1} AND Kind={2}", i_HF[0], i_HF[1], i_HF[2]);
                    if (dView_DrawItemUnit.Count != 0)
                    {
                        string SP_Symbol = string.Empty;
                        string SP_Model = string.Empty;
                        if (i_HF[2] == (int)enm_DK.DK71)
                        {
                            SP_Model = strModel[gi_HrFlag == 1 ? 1 : 0];
                            SP_Symbol = getModel2Symbol("SeparationTube_Symbol/RB_unit_Symbol", SP_Model);
                        }
                        if (i_HF[2] == (int)enm_DK.DK72 || i_HF[2] == (int)enm_DK.DK73)
                        {
                            int i_Index = 0;
                            _TtlIndrModelCD strModelCD = get_INDR_ModelCD_UnderNode(lstNode[i], dView_DrawItemUnit, out i_Index);
                            strModelCD.NosV = iNosV++;
                            // With ML and a non-zero HrFlag, fewer than four indoor units (or a
                            // first child that is a DK30 unit) selects the C-table path (1);
                            // otherwise the B-table path (0) is used. Other series choose 2-pipe
                            // (DK72) or 3-pipe (DK73) columns in get_SeparationModel.
                            if (_sSeries == enm_Series.ML.ToString() && gi_HrFlag != 0)
                            {
                                int i_1P_2P = 0;
                                if (_dTbl_D_Indoor.Rows.Count < 4)
                                {
                                    i_1P_2P = 1;
                                }
                                else
                                {
                                    i_1P_2P = Convert.ToInt32(lstNode[i].Nodes[0].Name.Split('|')[2]) == (int)enm_DK.DK30 ? 1 : 0;
                                }
                                SP_Model = get_SimML_Model(strModelCD, i_1P_2P);
                            }
                            else
                            {
                                int iPipeBC = (i_HF[2] == (int)enm_DK.DK72) ? 0 : 1;
                                SP_Model = get_SeparationModel(strModelCD, iPipeBC);
                            }
                            SP_Symbol = getModel2Symbol("SeparationTube_Symbol/RB_unit_Symbol", SP_Model);
                        }
                        string filter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Kind={3}", (int)enm_DL.DL3, i_HF[0], i_HF[1], i_HF[2]);
                        _DrawD.UpdateStrSelectRows(Utils._dt_D_DrawItem, enm_DI.sValue1.ToString(), SP_Symbol + SP_Model, filter);
                    }
                }
            }
        }

        /// <summary>
        /// Path 0 takes the first B row for the series and type, with no sort. Path 1 takes the C
        /// row with the largest TtlINDR_ModelCD not above the summed model code, retrying with
        /// OutDR_Type 0. Brand 0 reads the _F column; any other value reads _G. Returns empty when
        /// nothing matches.
        /// </summary>
        private string get_SimML_Model(_TtlIndrModelCD strModelCD, int iPipeBC)
        {
            string SP_Model = string.Empty;
            DataView dView_M_Pipe = null;
            double d_ModelCD = strModelCD.Hol + strModelCD.Ver;
            if (iPipeBC == 0)
            {
                dView_M_Pipe = dView_M_PipeSize_B;
                dView_M_Pipe.RowFilter = string.Format("Series={0} AND OutDR_Type={1}",
                                                       Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                       _dRow_D_Outdoor["OutDR_Type"].ToString());
            }
            else
            {
                dView_M_Pipe = dView_M_PipeSize_C;
                dView_M_Pipe.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND TtlINDR_ModelCD<={2}",
                                                       Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                       _dRow_D_Outdoor["OutDR_Type"].ToString(),
                                                       Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                if (dView_M_Pipe.Count == 0)
                {
                    dView_M_Pipe.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND TtlINDR_ModelCD<={2}",
                                                           Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                           0,
                                                           Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                }
                dView_M_Pipe.Sort = "TtlINDR_ModelCD DESC";
            }

            string column = (Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Brand"]) == 0) ? "SP_Model_F" : "SP_Model_G";
            if (dView_M_Pipe.Count != 0)
            {
                SP_Model = dView_M_Pipe[0][column].ToString();
            }
            return SP_Model;
        }

        /// <summary>
        /// Hol is the first indoor unit's model code under the node and Ver is the sum of the rest.
        /// Only the first tube (NosV 0) tries the B row with the largest HP not above the outdoor
        /// HP. An empty result then falls back to the C table, chosen by the total code.
        /// </summary>
        private string get_SeparationModel(_TtlIndrModelCD strModelCD, int i2P3P)
        {
            string SP_Model = string.Empty;

            if (strModelCD.NosV == 0)
            {
                dView_M_PipeSize_B.RowFilter = string.Format("Series={0} AND HP<={1} AND OutDR_Type={2}",
                                                             Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                             Convert.ToInt32(_dRow_D_Outdoor["HP"]),
                                                             Convert.ToInt32(_dRow_D_Outdoor["OutDR_Type"]));
                dView_M_PipeSize_B.Sort = "HP DESC";
                if (dView_M_PipeSize_B.Count > 0)
                {
                    int iBrand = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Brand"]);
                    string column = string.Empty;
                    if (i2P3P == 0)
                    {
                        column = (iBrand == 0) ? "SP_Model_F" : "SP_Model_G";
                    }
                    else
                    {
                        column = (iBrand == 0) ? "SP3_Model_F" : "SP3_Model_G";
                    }
                    SP_Model = dView_M_PipeSize_B[0][column].ToString().Trim();
                }
            }
            if (SP_Model == string.Empty)
            {
                double d_ModelCD = strModelCD.Hol + strModelCD.Ver;
                dView_M_PipeSize_C.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND TtlINDR_ModelCD<={2}",
                                                             Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                             Convert.ToInt32(_dRow_D_Outdoor["OutDR_Type"]),
                                                             Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                dView_M_PipeSize_C.Sort = "TtlINDR_ModelCD DESC";
                if (dView_M_PipeSize_C.Count > 0)
                {
                    int iBrand = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Brand"]);
                    string column = string.Empty;
                    double d_SP_UpModelCD = Convert.ToDouble(dView_M_PipeSize_C[0]["SP_UpModelCD"]);
                    double d_SP_UpModelCD_D = Convert.ToDouble(dView_M_PipeSize_C[0]["SP_UpModelCD_D"]);
                    // The "Up" model applies when both thresholds are positive and either part
                    // reaches SP_UpModelCD; for example Hol 9 and Ver 5.6 against 9 selects it.
                    // SP_UpModelCD_D only has to be positive.
                    if (d_SP_UpModelCD > 0 && d_SP_UpModelCD_D > 0)
                    {
                        if (strModelCD.Hol >= d_SP_UpModelCD || strModelCD.Ver >= d_SP_UpModelCD)
                        {
                            if (i2P3P == 0)
                            {
                                column = (iBrand == 0) ? "SP_UpModel_F" : "SP_UpModel_G";
                            }
                            else
                            {
                                column = (iBrand == 0) ? "SP3_UpModel_F" : "SP3_UpModel_G";
                            }
                        }
                    }
                    if (column.Trim() == string.Empty)
                    {
                        if (i2P3P == 0)
                        {
                            column = (iBrand == 0) ? "SP_Model_F" : "SP_Model_G";
                        }
                        else
                        {
                            column = (iBrand == 0) ? "SP3_Model_F" : "SP3_Model_G";
                        }
                    }
                    SP_Model = dView_M_PipeSize_C[0][column].ToString();
                }
            }
            return SP_Model;
        }

        /// <summary>
        /// For each DK83 or DK84 node, picks from the fixed 2x2x2 model table by kind (DK83 gives
        /// 0, DK84 gives 1), size and main or sub (Detail 1 gives main), and writes "symbol|model"
        /// to sValue1.
        /// </summary>
        private void set_Header(DataView dView_DrawItemUnit)
        {
            string[,,] HF_Model = { {
                                { "UTR-H0906L", "UTR-H0908L" },
                                { "UTR-H1806L", "UTR-H1808L" }
                            },
                            {
                                { "UTP-J0906A", "UTP-J0908A" },
                                { "UTP-J1806A", "UTP-J1808A" }
                            }
                        };
            double[] dModelCD = { 28, 56 };
            List<TreeNode> lstNode = GetChildNodes(tvConnect.Nodes[0]);
            int[] i_HF = new int[3];
            for (int i = 0; i < lstNode.Count; i++)
            {
                string[] strTmp = lstNode[i].Name.Split('|');
                i_HF[0] = Convert.ToInt32(strTmp[(int)enm_DL.DL0]);
                i_HF[1] = Convert.ToInt32(strTmp[(int)enm_DL.DL1]);
                i_HF[2] = Convert.ToInt32(strTmp[(int)enm_DL.DL2]);
                if (i_HF[2] == (int)enm_DK.DK83 || i_HF[2] == (int)enm_DK.DK84)
                {
                    dView_DrawItemUnit.RowFilter = string.Format("FloorIndex={0} AND ItemIndex={1} AND Kind={2}", i_HF[0], i_HF[1], i_HF[2]);
                    if (dView_DrawItemUnit.Count != 0)
                    {
                        string HF_ModelH = string.Empty;
                        string HF_ModelV = string.Empty;
                        int B_P = i_HF[2] == (int)enm_DK.DK83 ? 0 : 1;
                        int M_S = Convert.ToInt32(dView_DrawItemUnit[0]["Detail"]) == 1 ? 0 : 1;      // 0:MAIN, 1:SUB
                        int iIndoor = 0;
                        _TtlIndrModelCD strModelCD = get_INDR_ModelCD_UnderNode(lstNode[i], dView_DrawItemUnit, out iIndoor);
                        double d_ModelCD = strModelCD.Hol + strModelCD.Ver;
                        int iTmpCheck = 0;
                        // The size index is 0 when the summed code is below 28 and 1 when it is
                        // below 56. A total of 56 or more leaves the loop at 2, which is clamped
                        // back to 1; for example 30 gives 1 and 60 also gives 1.
                        for (iTmpCheck = 0; iTmpCheck < dModelCD.Length; iTmpCheck++)
                        {
                            if (d_ModelCD < dModelCD[iTmpCheck]) break;
                        }
                        iTmpCheck = (iTmpCheck < dModelCD.Length) ? iTmpCheck : iTmpCheck - 1;
                        HF_ModelH = HF_Model[B_P, iTmpCheck, M_S];
                        HF_ModelV = getModel2Symbol("Header_Symbol", HF_ModelH);
                        string filter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Kind={3}", (int)enm_DL.DL3, i_HF[0], i_HF[1], i_HF[2]);
                        _DrawD.UpdateStrSelectRows(Utils._dt_D_DrawItem, enm_DI.sValue1.ToString(), HF_ModelV + HF_ModelH, filter);
                    }
                }
            }
        }

        /// <summary>
        /// Sums the model codes of DK30, DK31 and DK35 units under tn, in pre-order. The indoor
        /// index is the drawn row's UnitInfo1, or the node's ItemIndex when not drawn. Indexes of 0
        /// or less are skipped. The first unit fills Hol and later ones add to Ver: codes 5.6, 4.5
        /// and 2.8 give Hol 5.6, Ver 7.3 and a count of 3.
        /// </summary>
        private _TtlIndrModelCD get_INDR_ModelCD_UnderNode(TreeNode tn, DataView dView_DrawItemUnit, out int iIndoor)
        {
            _TtlIndrModelCD strModelCD = default(_TtlIndrModelCD);
            strModelCD.Hol = 0;
            strModelCD.Ver = 0;
            iIndoor = 0;

            List<TreeNode> lstNode = GetChildNodes(tn);
            for (int i = 0; i < lstNode.Count; i++)
            {
                string[] strTmp = lstNode[i].Name.Split('|');

                int i_FloorIndex = 0;
                int i_ItemIndex = 0;
                int i_Kind = 0;

                i_FloorIndex = Convert.ToInt32(strTmp[(int)enm_DL.DL0]);
                i_ItemIndex = Convert.ToInt32(strTmp[(int)enm_DL.DL1]);
                i_Kind = Convert.ToInt32(strTmp[(int)enm_DL.DL2]);

                if (i_Kind == (int)enm_DK.DK30 || i_Kind == (int)enm_DK.DK31 || i_Kind == (int)enm_DK.DK35)
                {
                    dView_DrawItemUnit.RowFilter = string.Format("FloorIndex={0} AND ItemIndex={1} AND Kind={2}", i_FloorIndex, i_ItemIndex, i_Kind);
                    int i_IndrIndex = (dView_DrawItemUnit.Count == 0) ? i_ItemIndex : Convert.ToInt32(dView_DrawItemUnit[0]["UnitInfo1"]);
                    if (i_IndrIndex > 0)
                    {
                        if (iIndoor == 0)
                        {
                            strModelCD.Hol += get_INDR_ModelCD(_sSeries, i_IndrIndex);
                        }
                        else
                        {
                            strModelCD.Ver += get_INDR_ModelCD(_sSeries, i_IndrIndex);
                        }
                        iIndoor++;
                    }
                }
            }
            return strModelCD;
        }

        #endregion

        #region Set Dia

        /// <param name="dView_DrawItemUnit">Unit Data</param>
        /// <param name="dView_DrawItemPipe">Pipe Data</param>
        private void set_Pipe_Dia(DataView dView_DrawItemUnit, DataView dView_DrawItemPipe)
        {
            int i_Ffloor = 0;
            int i_Fitem = 0;
            int i_Tfloor = 0;
            int i_Titem = 0;
            int i_Fkind = 0;
            int i_Tkind = 0;

            DataRow tmp_ffrom_tmp = null;
            DataRow tmp_fforto_tmp = null;
            Utils.pd_PipeBLiquid = 0.0;
            Utils.pd_PipeBGas = 0.0;
            Utils.pd_PipeBDsc = 0.0;

            string sPipeDia = string.Empty;

            dView_DrawItemPipe.RowFilter = string.Format("Kind={0}", (int)enm_DK.DK50);
            for (int i = 0; i < dView_DrawItemPipe.Count; i++)
            {
                i_Ffloor = Convert.ToInt32(dView_DrawItemPipe[i]["From_FloorIndex"]);
                i_Fitem = Convert.ToInt32(dView_DrawItemPipe[i]["From_ItemIndex"]);
                i_Tfloor = Convert.ToInt32(dView_DrawItemPipe[i]["To_FloorIndex"]);
                i_Titem = Convert.ToInt32(dView_DrawItemPipe[i]["To_ItemIndex"]);

                // Both ends must exist as DL3 items; otherwise the pipe keeps its current labels.
                // The filter is cleared once both end rows are held.
                dView_DrawItemUnit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", (int)enm_DL.DL3, i_Ffloor, i_Fitem);
                if (dView_DrawItemUnit.Count != 0)
                {
                    tmp_ffrom_tmp = dView_DrawItemUnit[0].Row;
                    dView_DrawItemUnit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", (int)enm_DL.DL3, i_Tfloor, i_Titem);
                    if (dView_DrawItemUnit.Count != 0)
                    {
                        tmp_fforto_tmp = dView_DrawItemUnit[0].Row;
                        dView_DrawItemUnit.RowFilter = "";
                        i_Fkind = Convert.ToInt32(tmp_ffrom_tmp["Kind"]);
                        i_Tkind = Convert.ToInt32(tmp_fforto_tmp["Kind"]);

                        if (i_Fkind == (int)enm_DK.DK20 || i_Tkind == (int)enm_DK.DK20)
                        {
                            sPipeDia = string.Empty;

                            // V2 sizes the outdoor pipe from the A table. ML does so from the L
                            // table only when HrFlag is non-zero, and SN always uses the L table.
                            // ML without heat recovery gets an empty string, which update_PipeDia
                            // ignores.
                            if (_sSeries == enm_Series.V2.ToString())
                            {
                                sPipeDia = getPipeDiaA(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, tmp_ffrom_tmp, tmp_fforto_tmp);
                            }
                            if (_sSeries == enm_Series.ML.ToString())
                            {
                                _dView_D_Indoor.RowFilter = "";
                                if (gi_HrFlag != 0)
                                {
                                    sPipeDia = getPipeDiaL(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                }
                            }
                            if (_sSeries == enm_Series.SN.ToString())
                            {
                                sPipeDia = getPipeDiaL(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                            }
                            update_PipeDia(sPipeDia, dView_DrawItemPipe[i]);
                        }
                    }
                }
            }
            for (int i = 0; i < dView_DrawItemPipe.Count; i++)
            {
                i_Ffloor = Convert.ToInt32(dView_DrawItemPipe[i]["From_FloorIndex"]);
                i_Fitem = Convert.ToInt32(dView_DrawItemPipe[i]["From_ItemIndex"]);
                i_Tfloor = Convert.ToInt32(dView_DrawItemPipe[i]["To_FloorIndex"]);
                i_Titem = Convert.ToInt32(dView_DrawItemPipe[i]["To_ItemIndex"]);

                dView_DrawItemUnit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", (int)enm_DL.DL3, i_Ffloor, i_Fitem);
                if (dView_DrawItemUnit.Count != 0)
                {
                    tmp_ffrom_tmp = dView_DrawItemUnit[0].Row;
                    dView_DrawItemUnit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", (int)enm_DL.DL3, i_Tfloor, i_Titem);
                    if (dView_DrawItemUnit.Count != 0)
                    {
                        tmp_fforto_tmp = dView_DrawItemUnit[0].Row;
                        dView_DrawItemUnit.RowFilter = "";
                        i_Fkind = Convert.ToInt32(tmp_ffrom_tmp["Kind"]);
                        i_Tkind = Convert.ToInt32(tmp_fforto_tmp["Kind"]);
                        // The first matching rule in this chain sizes the pipe, in this order:
                        // indoor DK30, then DK31, DK35, DK74, DK71 on both or one end, DK85 as
                        // From end, DK73, DK72, DK84, DK83, DK40 on both or one end, and DK32. A
                        // pipe that matches none keeps its labels.
                        if (i_Fkind != (int)enm_DK.DK20 && i_Tkind != (int)enm_DK.DK20)
                        {
                            sPipeDia = string.Empty;
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK30 || i_Tkind == (int)enm_DK.DK30)
                                {
                                    // When the To end row has a non-zero HrFlag, the literal
                                    // "Future" is written; update_PipeDia stores it unchanged in
                                    // both labels. SN sizes indoor pipes from the L table, the
                                    // other series from the D tables.
                                    if (Convert.ToInt32(tmp_fforto_tmp["HrFlag"]) == 0)
                                    {
                                        sPipeDia = (_sSeries != enm_Series.SN.ToString()) ? getPipeDiaD(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind) : getPipeDiaL(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                    }
                                    else
                                    {
                                        sPipeDia = "Future";
                                    }
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK31 || i_Tkind == (int)enm_DK.DK31)
                                {
                                    sPipeDia = getPipeDiaD(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK35 || i_Tkind == (int)enm_DK.DK35)
                                {
                                    sPipeDia = getPipeDiaD(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK74 || i_Tkind == (int)enm_DK.DK74)
                                {
                                    sPipeDia = getPipeDia_ML_Unit(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, tmp_ffrom_tmp, tmp_fforto_tmp);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK71 && i_Tkind == (int)enm_DK.DK71)
                                {
                                    sPipeDia = getPipeDiaB(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, 1);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK71 || i_Tkind == (int)enm_DK.DK71)
                                {
                                    sPipeDia = getPipeDiaB(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, 0);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK85)
                                {
                                    sPipeDia = getPipeDiaC(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK73 || i_Tkind == (int)enm_DK.DK73)
                                {
                                    sPipeDia = getPipeDiaC(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK72 || i_Tkind == (int)enm_DK.DK72)
                                {
                                    sPipeDia = getPipeDiaC(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK84 || i_Tkind == (int)enm_DK.DK84)
                                {
                                    sPipeDia = getPipeDiaC(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK83 || i_Tkind == (int)enm_DK.DK83)
                                {
                                    sPipeDia = getPipeDiaC(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK40 && i_Tkind == (int)enm_DK.DK40)
                                {
                                    sPipeDia = getPipeDiaC(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK40 || i_Tkind == (int)enm_DK.DK40)
                                {
                                    sPipeDia = getPipeDiaC(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, i_Fkind, i_Tkind);
                                }
                            }
                            if (sPipeDia == string.Empty)
                            {
                                if (i_Fkind == (int)enm_DK.DK32 || i_Tkind == (int)enm_DK.DK32)
                                {
                                    sPipeDia = getPipeDiaDX(dView_DrawItemUnit, dView_DrawItemPipe[i].Row, tmp_ffrom_tmp);
                                }
                            }
                            update_PipeDia(sPipeDia, dView_DrawItemPipe[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty size leaves the labels unchanged. Two or three sizes joined by 'x' are matched
        /// against Pipe2_Symbol or Pipe3_Symbol rows. When found, sValue1 gets "symbol|" plus the
        /// metric sizes and sValue2 gets "symbol|" plus the inch sizes; when not found, both get
        /// the raw string, such as "Future".
        /// </summary>
        private void update_PipeDia(string sPipeDia, DataRowView dView_DrawItemPipe)
        {
            if (sPipeDia == string.Empty)
            {
                return;
            }

            List<string> lstPipeDia = new List<string> { };
            string[] strSize = sPipeDia.Split('x');
            // PipeSize to Explvec Index and sValue String
            if (strSize.Length == 2)
            {
                lstPipeDia = getPipe2Symbol("Pipe2_Symbol", sPipeDia);
            }
            if (strSize.Length == 3)
            {
                lstPipeDia = getPipe2Symbol("Pipe3_Symbol", sPipeDia);
            }

            string sFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Kind={3}", (int)enm_DL.DL3, Convert.ToInt32(dView_DrawItemPipe["FloorIndex"]), Convert.ToInt32(dView_DrawItemPipe["ItemIndex"]), Convert.ToInt32(dView_DrawItemPipe["Kind"]));

            if (lstPipeDia.Count == 0)
            {
                _DrawD.UpdateStrSelectRows(Utils._dt_D_DrawItem, enm_DI.sValue1.ToString(), sPipeDia, sFilter);
                _DrawD.UpdateStrSelectRows(Utils._dt_D_DrawItem, enm_DI.sValue2.ToString(), sPipeDia, sFilter);
            }
            else
            {
                _DrawD.UpdateStrSelectRows(Utils._dt_D_DrawItem, enm_DI.sValue1.ToString(), lstPipeDia[0] + lstPipeDia[1], sFilter);
                _DrawD.UpdateStrSelectRows(Utils._dt_D_DrawItem, enm_DI.sValue2.ToString(), lstPipeDia[0] + lstPipeDia[2], sFilter);
            }
        }

        /// <summary>
        /// The outdoor main pipe for V2 is sized per module from the A table by that module's HP. A
        /// multi-module layout uses the outdoor end's UnitInfo1 − 1 as the module index. If there
        /// is no A size, the B-pipe size for the combination is used.
        /// </summary>
        private string getPipeDiaA(DataView dView_DrawItemUnit, DataRow pd_Row, DataRow pd_RowFrom, DataRow pd_RowTo)
        {
            string sPipeDia = string.Empty;
            // The index is the DK20 end's UnitInfo1 minus 1, or 0 when UnitInfo1 is 0; UnitInfo1 2
            // reads the second OutdoorMS row of the model in Conpo_No order.
            int iHPTotalV = Convert.ToInt32((Convert.ToInt32(pd_RowFrom["Kind"]) == (int)enm_DK.DK20 ? pd_RowFrom : pd_RowTo)["UnitInfo1"]);
            int iIndx = (iHPTotalV == 0) ? 0 : iHPTotalV - 1;
            dView_M_OutdoorMS.RowFilter = string.Format("OutDR_Model={0}", Convert.ToInt32(_dRow_D_Outdoor["Outdr_Model"]));
            dView_M_OutdoorMS.Sort = "Conpo_No";
            sPipeDia = get_OutdrPipeDia(0, iIndx, dView_M_OutdoorMS.ToTable());
            if (sPipeDia == string.Empty)
            {
                sPipeDia = getPipeDiaB(dView_DrawItemUnit, pd_Row, 1);
            }
            return sPipeDia;
        }

        /// <summary>
        /// Sizes from the B table for the whole outdoor model. iCombi changes the result only for
        /// three-row models in get_OutdrPipeDia.
        /// </summary>
        private string getPipeDiaB(DataView dView_DrawItemUnit, DataRow pd_Row, int iCombi)
        {
            string sPipeDia = string.Empty;
            dView_M_OutdoorMS.RowFilter = string.Format("OutDR_Model={0}", Convert.ToInt32(_dRow_D_Outdoor["Outdr_Model"]));
            dView_M_OutdoorMS.Sort = "Conpo_No";
            sPipeDia = get_OutdrPipeDia(1, iCombi, dView_M_OutdoorMS.ToTable());
            return sPipeDia;
        }

        /// <summary>
        /// Kind 0 reads the A row for the HP of row pi_Outeridx. Kind 1 reads the B row for the HP
        /// of one row, the sum of two rows, or for three rows the sum of all (index 0) or of rows
        /// with Conpo_No above 1. For HP 10, 8 and 8 that gives 26 or 16. A model with more rows
        /// gets no B row and returns empty.
        /// </summary>
        private string get_OutdrPipeDia(int piKind, int pi_Outeridx, DataTable pdtTbl)
        {
            gd_Th_Magnification = 1f;
            string sPipeDia = "";
            DataTable dt = null;

            // 1st outdoor
            if (pdtTbl.Rows.Count == 0) return sPipeDia;

            if (piKind == 0)
            {
                // HP_Outdoor
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_A(_sSeries,
                                      ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[pi_Outeridx]["HP"].ToString()),
                                      gi_OutDR_Type);
            }
            else if (piKind == 1)
            {
                if (pdtTbl.Rows.Count == 1)
                {
                    int iHP = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[0]["HP"].ToString());
                    int iOutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dRow_D_Outdoor["Outdr_Type"].ToString());
                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, _sSeries, iHP, iOutDR_Type, gd_ActPLength);
                }

                if (pdtTbl.Rows.Count == 2)
                {
                    int iHpTotal = 0;
                    for (int i = 0; i < pdtTbl.Rows.Count; i++)
                    {
                        int iConpo_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["Conpo_No"].ToString());
                        iHpTotal += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
                    }
                    int iOutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dRow_D_Outdoor["Outdr_Type"].ToString());
                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, _sSeries, iHpTotal, iOutDR_Type, gd_ActPLength);
                }

                if (pdtTbl.Rows.Count == 3)
                {
                    int iHP = 0;
                    for (int i = 0; i < pdtTbl.Rows.Count; i++)
                    {
                        int iConpo_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["Conpo_No"].ToString());
                        if (pi_Outeridx == 0)
                        {
                            iHP += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
                        }
                        else if (iConpo_No > 1)
                        {
                            iHP += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
                        }
                    }
                    int iOutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dRow_D_Outdoor["Outdr_Type"].ToString());
                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, _sSeries, iHP, iOutDR_Type, gd_ActPLength);
                }
            }
            else if (pdtTbl.Rows.Count >= 2)
            {
                int iHpTotal = 0;
                for (int i = 0; i < pdtTbl.Rows.Count; i++)
                {
                    iHpTotal += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
                }
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_A(_sSeries, iHpTotal, gi_OutDR_Type);
                if (((dt != null) && (dt.Rows.Count > 0)))
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                        sPipeDia = dt.Rows[0]["SP_Model_F"].ToString();
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                        sPipeDia = dt.Rows[0]["SP_Model_G"].ToString();
                    else
                        sPipeDia = dt.Rows[0]["SP_Model_X"].ToString();
                }
            }

            if (piKind < 2)
            {
                if (dt != null)
                {
                    if ((dt.Rows.Count > 0))
                    {
                        // Piping 1 formats inch (_ft) columns; any other value formats metric
                        // ones. HrFlag 1 gives liquid x discharge x gas. Slim A/B gives the thin
                        // gas size, plus thin liquid when liquid slimming is also on, stores
                        // Th_Magnification and calls Slim_Success_Flag. Otherwise it gives liquid
                        // x gas.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                        {
                            if (gi_HrFlag == 1)
                            {
                                sPipeDia = dt.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + dt.Rows[0]["PPDia_Dsc_ft"].ToString() + "x" + dt.Rows[0]["PPDia_Gas_ft"].ToString();
                            }
                            else if (gb_PPSlm_AB)
                            {
                                gd_Th_Magnification = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Th_Magnification"].ToString());
                                string s_PPDia_Liquid_ft = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid_ft"].ToString());
                                if (gb_PPSlm_Lq)
                                {
                                    s_PPDia_Liquid_ft = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Liquid_ft"].ToString());
                                    CM.Slim_Success_Flag("L", dt.Rows[0]);
                                }
                                sPipeDia = s_PPDia_Liquid_ft + "x" + Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Gas_ft"].ToString());
                                CM.Slim_Success_Flag("G", dt.Rows[0]);
                            }
                            else
                            {
                                sPipeDia = dt.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + dt.Rows[0]["PPDia_Gas_ft"].ToString();
                            }
                        }
                        else
                        {
                            if (gi_HrFlag == 1)
                            {
                                sPipeDia = dt.Rows[0]["PPDia_Liquid"].ToString() + "x" + dt.Rows[0]["PPDia_Dsc"].ToString() + "x" + dt.Rows[0]["PPDia_Gas"].ToString();
                            }
                            else if (gb_PPSlm_AB)
                            {
                                gd_Th_Magnification = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Th_Magnification"].ToString());
                                string s_PPDia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                                if (gb_PPSlm_Lq)
                                {
                                    s_PPDia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Liquid"].ToString());
                                    CM.Slim_Success_Flag("L", dt.Rows[0]);
                                }
                                sPipeDia = s_PPDia_Liquid + "x" + Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Gas"].ToString());
                                CM.Slim_Success_Flag("G", dt.Rows[0]);
                            }
                            else
                            {
                                sPipeDia = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());
                            }
                        }


                        // The standard B-row sizes are stored in Utils for every kind-0 or kind-1
                        // lookup that found a row. The last call in a check wins, and getPipeDiaC
                        // compares branch sizes against these values.
                        Utils.pd_PipeBLiquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                        Utils.pd_PipeBGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                        Utils.pd_PipeBDsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString())), 2);

                        Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                        Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());
                        Utils.ps_PipeBDsc = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString());

                        Utils.ps_PipeBLiquid_ft = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                        Utils.ps_PipeBGas_ft = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                        Utils.ps_PipeBDsc_ft = dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                    }
                }
            }

            return sPipeDia;
        }

        private string getPipeDiaC(DataView dView_DrawItemUnit, DataRow pd_Row, int iFrKind, int iToKind)
        {
            string sPipeDia = string.Empty;
            DataView dView_SP = null;
            int i_fFloor = Convert.ToInt32(pd_Row["From_FloorIndex"]);
            int i_fItem = Convert.ToInt32(pd_Row["From_ItemIndex"]);
            int i_Kind = iFrKind;

            // The pipe is sized from its To end when that end is a tube, header, DK85, DK40, DK32
            // or DK33 item; otherwise from its From end. The matching tree node is found by floor,
            // item and kind, with DK20 mapped to the root. No node means an empty size.
            if (iToKind == (int)enm_DK.DK83 || iToKind == (int)enm_DK.DK84 || iToKind == (int)enm_DK.DK72 ||
                iToKind == (int)enm_DK.DK73 || iToKind == (int)enm_DK.DK85 || iToKind == (int)enm_DK.DK40 ||
                iToKind == (int)enm_DK.DK32 || iToKind == (int)enm_DK.DK33)
            {
                i_fFloor = Convert.ToInt32(pd_Row["To_FloorIndex"]);
                i_fItem = Convert.ToInt32(pd_Row["To_ItemIndex"]);
                i_Kind = iToKind;
            }

            TreeNode tn_Pipe = null;
            if (iFrKind == (int)enm_DK.DK20)
            {
                tn_Pipe = tvConnect.Nodes[0];
            }
            else
            {
                List<TreeNode> lstNode = GetChildNodes(tvConnect.Nodes[0]);
                for (int i = 0; i < lstNode.Count; i++)
                {
                    string[] strTmp = lstNode[i].Name.Split('|');
                    if (i_fFloor == Convert.ToInt32(strTmp[(int)enm_DL.DL0]) && i_fItem == Convert.ToInt32(strTmp[(int)enm_DL.DL1]) && i_Kind == Convert.ToInt32(strTmp[(int)enm_DL.DL2]))
                    {
                        tn_Pipe = lstNode[i];
                        break;
                    }
                }
            }

            if (tn_Pipe == null)
            {
                return sPipeDia;
            }

            // For V2 it walks up parents while they are DK85 nodes, for at most FloorDraw.Count+1
            // steps. If the first other ancestor is the DK20 root, the pipe gets the first
            // module's A-table outdoor size.
            if (_sSeries == enm_Series.V2.ToString())
            {
                TreeNode tn_Parent = tn_Pipe;
                for (int i = 0; i < dView_D_FloorDraw.Count + 1; i++)
                {
                    tn_Parent = tn_Parent.Parent;
                    if (!CheckhNodeKind(tn_Parent, (int)enm_DK.DK85))
                    {
                        if (CheckhNodeKind(tn_Parent, (int)enm_DK.DK20))
                        {
                            gi_OutDR_Type = Convert.ToInt32(_dRow_D_Outdoor["Outdr_Type"]);
                            dView_M_OutdoorMS.RowFilter = string.Format("OutDR_Model={0}", Convert.ToInt32(_dRow_D_Outdoor["Outdr_Model"]));
                            dView_M_OutdoorMS.Sort = "Conpo_No";
                            sPipeDia = get_OutdrPipeDia(0, 0, dView_M_OutdoorMS.ToTable());
                        }
                        break;
                    }
                }
                if (sPipeDia != string.Empty)
                {
                    return sPipeDia;
                }
            }

            // For ML with heat recovery: a DK85 node whose first child is a DK30 unit has that
            // unit written into the pipe row's From columns and is sized from the D table. A DK85
            // parent that sits directly under DK20 uses the L table.
            if (_sSeries == enm_Series.ML.ToString() && gi_HrFlag != 0)
            {
                TreeNode tn_Parent = null;
                if (CheckhNodeKind(tn_Pipe, (int)enm_DK.DK85))
                {
                    tn_Parent = tn_Pipe.Nodes[0];
                    if (CheckhNodeKind(tn_Parent, (int)enm_DK.DK30))
                    {
                        string[] strTmp = tn_Parent.Name.Split('|');
                        pd_Row["From_FloorIndex"] = Convert.ToInt32(strTmp[(int)enm_DL.DL0]);
                        pd_Row["From_ItemIndex"] = Convert.ToInt32(strTmp[(int)enm_DL.DL1]);
                        sPipeDia = getPipeDiaD(dView_DrawItemUnit, pd_Row, (int)enm_DK.DK85);
                        return sPipeDia;
                    }
                }
                tn_Parent = tn_Pipe.Parent;
                if (CheckhNodeKind(tn_Parent, (int)enm_DK.DK85))
                {
                    tn_Parent = tn_Parent.Parent;
                    if (CheckhNodeKind(tn_Parent, (int)enm_DK.DK20))
                    {
                        sPipeDia = getPipeDiaL(dView_DrawItemUnit, pd_Row, iFrKind, iToKind);
                        return sPipeDia;
                    }
                }
            }

            int i_Index = 0;
            _TtlIndrModelCD strModelCD = get_INDR_ModelCD_UnderNode(tn_Pipe, dView_DrawItemUnit, out i_Index);
            double d_ModelCD = strModelCD.Hol + strModelCD.Ver;

            // The table is chosen by priority. A DK40 item with exactly one indoor unit uses D_Hr.
            // V2 heat recovery with a DK72 or DK32 end uses E_Hr. Anything else uses the C table
            // by total model code, retrying with OutDR_Type 0.
            if ((dView_SP == null) && (i_Kind == (int)enm_DK.DK40) && (i_Index == 1))
            {
                dView_SP = dView_M_PipeSize_D_Hr;
                dView_SP.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND INDR_ModelCD<={2}",
                                                    Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                    _dRow_D_Outdoor["OutDR_Type"].ToString(),
                                                    Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                dView_SP.Sort = "INDR_ModelCD DESC";
            }

            if (dView_SP == null)
            {
                if ((_sSeries == enm_Series.V2.ToString()) && (gi_HrFlag != 0))
                {
                    if (iFrKind == (int)enm_DK.DK72 || iToKind == (int)enm_DK.DK72 || iFrKind == (int)enm_DK.DK32 || iToKind == (int)enm_DK.DK32)
                    {
                        dView_SP = dView_M_PipeSize_E_Hr;
                        dView_SP.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND INDR_ModelCD<={2}",
                                                        Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                        _dRow_D_Outdoor["OutDR_Type"].ToString(),
                                                        Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                        dView_SP.Sort = "INDR_ModelCD DESC";
                    }
                }
            }

            if (dView_SP == null)
            {
                dView_SP = dView_M_PipeSize_C;
                dView_SP.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND TtlINDR_ModelCD<={2}",
                                                    Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                    _dRow_D_Outdoor["OutDR_Type"].ToString(),
                                                    Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                if (dView_SP.Count == 0)
                {
                    dView_SP.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND TtlINDR_ModelCD<={2}",
                                                        Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                        0,
                                                        Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                }
                dView_SP.Sort = "TtlINDR_ModelCD DESC";
            }

            if (dView_SP.Count > 0)
            {
                if (gi_HrFlag == 0)
                {
                    double dA_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Liquid"].ToString())), 2);
                    double dA_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Gas"].ToString())), 2);

                    string sA_Liquid = string.Empty;
                    string sA_Gas = string.Empty;
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                    {
                        if (!gb_PPSlm_AB && !gb_PPSlm_C)
                        {
                            sA_Liquid = dView_SP[0]["PPDia_Liquid"].ToString();
                            sA_Gas = dView_SP[0]["PPDia_Gas"].ToString();
                            // With one outdoor unit, a branch size larger than the stored
                            // main-pipe size is replaced by the main-pipe string: liquid 12.7
                            // against a main liquid of 9.52 becomes 9.52. A stored value of 0
                            // disables the cap.
                            if (gi_OutdrNos == 1)
                            {
                                sA_Liquid = (Utils.pd_PipeBLiquid > 0) && (dA_Liquid > Utils.pd_PipeBLiquid) ? Utils.ps_PipeBLiquid : sA_Liquid;
                                sA_Gas = (Utils.pd_PipeBGas > 0) && (dA_Gas > Utils.pd_PipeBGas) ? Utils.ps_PipeBGas : sA_Gas;
                            }
                            sPipeDia = string.Format("{0}x{1}", Utils.ConvertLocalDecimalSeparator(sA_Liquid), Utils.ConvertLocalDecimalSeparator(sA_Gas));
                        }
                        else
                        {
                            sPipeDia = string.Format("{0}x{1}", Utils.ConvertLocalDecimalSeparator(dView_SP[0]["Th_PPDia_Liquid"].ToString()), Utils.ConvertLocalDecimalSeparator(dView_SP[0]["Th_PPDia_Gas"].ToString()));
                        }
                    }
                    else
                    {
                        if (!gb_PPSlm_AB && !gb_PPSlm_C)
                        {
                            sA_Liquid = dView_SP[0]["PPDia_Liquid_ft"].ToString();
                            sA_Gas = dView_SP[0]["PPDia_Gas_ft"].ToString();
                            if (gi_OutdrNos == 1)
                            {
                                sA_Liquid = (Utils.pd_PipeBLiquid > 0) && (dA_Liquid > Utils.pd_PipeBLiquid) ? Utils.ps_PipeBLiquid_ft : sA_Liquid;
                                sA_Gas = (Utils.pd_PipeBGas > 0) && (dA_Gas > Utils.pd_PipeBGas) ? Utils.ps_PipeBGas_ft : sA_Gas;
                            }
                            sPipeDia = string.Format("{0}x{1}", sA_Liquid, sA_Gas);
                        }
                        else
                        {
                            sPipeDia = string.Format("{0}x{1}", dView_SP[0]["Th_PPDia_Liquid_ft"].ToString(), dView_SP[0]["Th_PPDia_Gas_ft"].ToString());
                        }
                    }
                }
                else
                {
                    // With heat recovery, a pipe from DK20 or touching DK72 or DK32 gets two
                    // sizes, and one starting at the outdoor may take a reduced gas size from
                    // CheckPipeSizedown. Other pipes get liquid x discharge x gas.
                    if ((iFrKind == (int)enm_DK.DK20) || (iFrKind == (int)enm_DK.DK72 || iToKind == (int)enm_DK.DK72) || (iFrKind == (int)enm_DK.DK32 || iToKind == (int)enm_DK.DK32))
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                        {
                            sPipeDia = string.Format("{0}x{1}", Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Liquid"].ToString()), Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Gas"].ToString()));
                        }
                        else
                        {
                            sPipeDia = string.Format("{0}x{1}", dView_SP[0]["PPDia_Liquid_ft"].ToString(), dView_SP[0]["PPDia_Gas_ft"].ToString());
                        }

                        if (iFrKind == (int)enm_DK.DK20)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                            {
                                string s_Gas = CheckPipeSizedown(dView_SP[0]["PPDia_Gas"].ToString(), 0);
                                sPipeDia = string.Format("{0}x{1}", Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Liquid"].ToString()), Utils.ConvertLocalDecimalSeparator(s_Gas));
                            }
                            else
                            {
                                string s_Gas = CheckPipeSizedown(dView_SP[0]["PPDia_Gas_ft"].ToString(), 1);
                                sPipeDia = string.Format("{0}x{1}", dView_SP[0]["PPDia_Liquid_ft"].ToString(), s_Gas);
                            }
                        }
                    }
                    else
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                        {
                            sPipeDia = string.Format("{0}x{1}x{2}",
                                                      Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Liquid"].ToString()),
                                                      Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Dsc"].ToString()),
                                                      Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Gas"].ToString()));
                        }
                        else
                        {
                            sPipeDia = string.Format("{0}x{1}x{2}",
                                                      dView_SP[0]["PPDia_Liquid_ft"].ToString(),
                                                      dView_SP[0]["PPDia_Dsc_ft"].ToString(),
                                                      dView_SP[0]["PPDia_Gas_ft"].ToString());
                        }
                    }
                }
            }
            return sPipeDia;
        }

        /// <summary>
        /// Returns true only for a non-null node whose kind field equals iKInd.
        /// </summary>
        private bool CheckhNodeKind(TreeNode tnCheck, int iKInd)
        {
            if (tnCheck == null)
            {
                return false;
            }
            if (Convert.ToInt32(tnCheck.Name.Split('|')[(int)enm_DL.DL2]) != iKInd)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The first exception row for this series whose Model text appears in the outdoor's F or G
        /// name supplies Sizedown_mm or Sizedown_in. When no row matches, the standard size is
        /// returned unchanged.
        /// </summary>
        private string CheckPipeSizedown(string Standard, int i_mm_inch)
        {
            bool bException = false;
            int i = 0;

            for (i = 0; i < dView_M_DRW_Limit_Exception.Count; i++)
            {
                string model_short_name = dView_M_DRW_Limit_Exception[i]["Model"].ToString();
                if (dView_M_DRW_Limit_Exception[i]["Series"].ToString() == _sSeries)
                {
                    if (_dRow_D_Outdoor["OutDR_Name_F"].ToString().IndexOf(model_short_name) >= 0 || _dRow_D_Outdoor["OutDR_Name_G"].ToString().IndexOf(model_short_name) >= 0)
                    {
                        bException = true;
                        break;
                    }
                }
            }

            string filename = (i_mm_inch == 0) ? "Sizedown_mm" : "Sizedown_in";
            if (bException)
            {
                return dView_M_DRW_Limit_Exception[i][filename].ToString();
            }

            return Standard;
        }

        /// <summary>
        /// V2 without heat recovery first checks whether the From node is a DK85 directly under
        /// DK20, which takes the B-table combination size. Otherwise the table is D for V2, F_Hr
        /// for V2 with heat recovery, D_ML for ML and D_SN for SN. Any other series returns empty.
        /// </summary>
        private string getPipeDiaD(DataView dView_DrawItemUnit, DataRow pd_Row, int iFrKind)
        {
            string sPipeDia = string.Empty;
            int[] i_Floor = new int[2] { 0, 0 };
            int[] i_Item = new int[2] { 0, 0 };
            DataView dView_SP = null;
            string series = _dRow_D_Outdoor["Series"].ToString();
            if (series == enm_Series.V2.ToString())
            {
                if (gi_HrFlag == 0)
                {
                    TreeNode tmpNode = GetFromNode(pd_Row, iFrKind);
                    if (tmpNode != null)
                    {
                        TreeNode tn_Temp = tmpNode;
                        if (CheckhNodeKind(tn_Temp, (int)enm_DK.DK85))
                        {
                            tn_Temp = tn_Temp.Parent;
                            if (CheckhNodeKind(tn_Temp, (int)enm_DK.DK20))
                            {
                                sPipeDia = getPipeDiaB(dView_DrawItemUnit, pd_Row, 1);
                                return sPipeDia;
                            }
                        }
                    }
                    dView_SP = dView_M_PipeSize_D;
                }
                else
                {
                    dView_SP = dView_M_PipeSize_F_Hr;
                }
            }
            if (series == enm_Series.ML.ToString())
            {
                dView_SP = dView_M_PipeSize_D_ML;
            }
            if (series == enm_Series.SN.ToString())
            {
                dView_SP = dView_M_PipeSize_D_SN;
            }

            if (dView_SP == null)
            {
                return sPipeDia;
            }

            double d_ModelCD = 0;
            // SN uses the first indoor unit of the outdoor; other series use the first pipe end
            // that is a DK30, DK31 or DK35 unit. The row with the largest INDR_ModelCD not above
            // that code is taken, so 5.6 against 2.8, 5.6 and 7.1 picks 5.6, with a retry at
            // OutDR_Type 0.
            if (series == enm_Series.SN.ToString())
            {
                d_ModelCD = get_INDR_ModelCD_SN(series, _iOutdrIndex);
            }
            else
            {
                i_Floor[0] = Convert.ToInt32(pd_Row["From_FloorIndex"]);
                i_Item[0] = Convert.ToInt32(pd_Row["From_ItemIndex"]);
                i_Floor[1] = Convert.ToInt32(pd_Row["To_FloorIndex"]);
                i_Item[1] = Convert.ToInt32(pd_Row["To_ItemIndex"]);
                for (int i = 0; i < i_Floor.Length; i++)
                {
                    dView_DrawItemUnit.RowFilter = string.Format("FloorIndex={0} AND ItemIndex={1} AND (Kind={2} OR Kind={3} OR Kind={4})",
                                                                    i_Floor[i], i_Item[i], (int)enm_DK.DK30, (int)enm_DK.DK31, (int)enm_DK.DK35);
                    if (dView_DrawItemUnit.Count > 0)
                    {
                        d_ModelCD = get_INDR_ModelCD(series, Convert.ToInt32(dView_DrawItemUnit[0]["UnitInfo1"]));
                        break;
                    }
                }
            }
            dView_SP.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND INDR_ModelCD<={2}",
                                               Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                               _dRow_D_Outdoor["OutDR_Type"].ToString(),
                                               Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
            dView_SP.Sort = "INDR_ModelCD DESC";
            if (dView_SP.Count == 0)
            {
                dView_SP.RowFilter = string.Format("Series={0} AND OutDR_Type=0 AND INDR_ModelCD<={1}",
                                               Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                               Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                dView_SP.Sort = "INDR_ModelCD DESC";
            }

            if (dView_SP.Count > 0)
            {
                string s_Liquid = Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Liquid"].ToString());
                string s_Gas = Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Gas"].ToString());
                string liquid = dView_SP[0]["PPDia_Liquid_ft"].ToString();
                string gas = dView_SP[0]["PPDia_Gas_ft"].ToString();
                if ((series == enm_Series.V2.ToString()) && gb_PPSlm_C)
                {
                    s_Liquid = Utils.ConvertLocalDecimalSeparator(dView_SP[0]["Th_PPDia_Liquid"].ToString());
                    s_Gas = Utils.ConvertLocalDecimalSeparator(dView_SP[0]["Th_PPDia_Gas"].ToString());
                    liquid = dView_SP[0]["Th_PPDia_Liquid_ft"].ToString();
                    gas = dView_SP[0]["Th_PPDia_Gas_ft"].ToString();
                }

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                {
                    sPipeDia = string.Format("{0}x{1}", s_Liquid, s_Gas);
                }
                else
                {
                    sPipeDia = string.Format("{0}x{1}", liquid, gas);
                }
            }
            return sPipeDia;
        }

        /// <summary>
        /// Looks up the From end's indoor model, or the fixed model number 4009 when that indoor
        /// row is not found, and returns the DX sizes for it in metric or inch by the Piping
        /// preference.
        /// </summary>
        private string getPipeDiaDX(DataView dView_DrawItemUnit, DataRow pd_Row, DataRow pd_RowFrom)
        {
            string sPipeDia = string.Empty;
            DataView dView_SP = dView_M_PipeSize_DX;
            _dView_D_Indoor.RowFilter = string.Format("Series={0} AND INDR_Index={1}",
                                                       Utils.StringAdd(pd_RowFrom["Series"].ToString()),
                                                       Convert.ToInt32(pd_RowFrom["UnitInfo1"]));

            int iINDR_Model = (_dView_D_Indoor.Count == 0) ? 4009 : Convert.ToInt32(_dView_D_Indoor[0]["INDR_Model"]);
            dView_SP.RowFilter = string.Format("INDR_Model={0}", iINDR_Model);
            if (dView_SP.Count > 0)
            {
                string s_Liquid = Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Liquid"].ToString());
                string s_Gas = Utils.ConvertLocalDecimalSeparator(dView_SP[0]["PPDia_Gas"].ToString());
                string liquid = dView_SP[0]["PPDia_Liquid_ft"].ToString();
                string gas = dView_SP[0]["PPDia_Gas_ft"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                {
                    sPipeDia = string.Format("{0}x{1}", s_Liquid, s_Gas);
                }
                else
                {
                    sPipeDia = string.Format("{0}x{1}", liquid, gas);
                }
            }
            return sPipeDia;
        }

        /// <summary>
        /// DK20 maps to the root. Otherwise it returns the first descendant in pre-order with the
        /// same floor, item and kind. For DK85, the first DK85 node met in that order is taken even
        /// if its floor and item differ.
        /// </summary>
        private TreeNode GetFromNode(DataRow pd_Row, int iFrKind)
        {
            TreeNode tmpNode = null;
            int i_FloorIndex = Convert.ToInt32(pd_Row["From_FloorIndex"]);
            int i_ItemIndex = Convert.ToInt32(pd_Row["From_ItemIndex"]);
            int i_Kind = iFrKind;
            if (iFrKind == (int)enm_DK.DK20)
            {
                tmpNode = tvConnect.Nodes[0];
            }
            else
            {
                List<TreeNode> lstNode = GetChildNodes(tvConnect.Nodes[0]);
                for (int i = 0; i < lstNode.Count; i++)
                {
                    string[] tKeys = lstNode[i].Name.Split('|');
                    if (i_FloorIndex == Convert.ToInt32(tKeys[(int)enm_DL.DL0]) && i_ItemIndex == Convert.ToInt32(tKeys[(int)enm_DL.DL1]) && i_Kind == Convert.ToInt32(tKeys[(int)enm_DL.DL2]))
                    {
                        tmpNode = lstNode[i];
                        break;
                    }
                    else if (i_Kind == (int)enm_DK.DK85 && i_Kind == Convert.ToInt32(tKeys[(int)enm_DL.DL2]))
                    {
                        tmpNode = lstNode[i];
                        break;
                    }
                }
            }
            return tmpNode;
        }


        /// <summary>
        /// Returns the first E_Hr row's sizes for the outdoor's series and type, with no model-code
        /// filter.
        /// </summary>
        private string getPipeDiaRBunit(DataView dView_DrawItemUnit, DataRow pd_Row, int iFrKind, int iToKind)
        {
            string sPipeDia = string.Empty;

            dView_M_PipeSize_E_Hr.RowFilter = string.Format("Series={0} AND OutDR_Type={1}",
                                                            Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                            _dRow_D_Outdoor["OutDR_Type"].ToString());
            if (dView_M_PipeSize_E_Hr.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                {
                    sPipeDia = string.Format("{0}x{1}", Utils.ConvertLocalDecimalSeparator(dView_M_PipeSize_E_Hr[0]["PPDia_Liquid"].ToString()), Utils.ConvertLocalDecimalSeparator(dView_M_PipeSize_E_Hr[0]["PPDia_Gas"].ToString()));
                }
                else
                {
                    sPipeDia = string.Format("{0}x{1}", dView_M_PipeSize_E_Hr[0]["PPDia_Liquid_ft"].ToString(), dView_M_PipeSize_E_Hr[0]["PPDia_Gas_ft"].ToString());
                }
            }

            return sPipeDia;
        }

        /// <summary>
        /// The L table is keyed by series, outdoor model and xindex equal to SlmPPFlg, so a
        /// slim-pipe outdoor (SlmPPFlg 1) reads the xindex 1 row.
        /// </summary>
        private string getPipeDiaL(DataView dView_DrawItemUnit, DataRow pd_Row, int iFrKind, int iToKind)
        {
            string sPipeDia = string.Empty;
            dView_M_PipeSize_L.RowFilter = string.Format("Series={0} AND OutDR_Model={1} AND xindex={2}",
                                                          Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                          Convert.ToInt32(_dRow_D_Outdoor["OutDR_Model"]),
                                                          Convert.ToInt32(_dRow_D_Outdoor["SlmPPFlg"]));

            if (dView_M_PipeSize_L.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                {
                    sPipeDia = string.Format("{0}x{1}", Utils.ConvertLocalDecimalSeparator(dView_M_PipeSize_L[0]["PPDia_Liquid"].ToString()), Utils.ConvertLocalDecimalSeparator(dView_M_PipeSize_L[0]["PPDia_Gas"].ToString()));
                }
                else
                {
                    sPipeDia = string.Format("{0}x{1}", dView_M_PipeSize_L[0]["PPDia_Liquid_ft"].ToString(), dView_M_PipeSize_L[0]["PPDia_Gas_ft"].ToString());
                }
            }
            return sPipeDia;
        }

        /// <summary>
        /// ObjectID of the DK74 end picks a position among this outdoor's indoor units ordered by
        /// Req_TC, largest first. The loop overwrites the size on each step, so the result comes
        /// from the unit at position ObjectID: ObjectID 2 sizes by the second-largest unit, and
        /// ObjectID 0 returns empty.
        /// </summary>
        private string getPipeDia_ML_Unit(DataView dView_DrawItemUnit, DataRow pd_Row, DataRow pd_RowFrom, DataRow pd_RowTo)
        {
            string sPipeDia = string.Empty;
            int iUnitNo = (Convert.ToInt32(pd_RowFrom["Kind"]) == (int)enm_DK.DK74) ? Convert.ToInt32(pd_RowFrom["ObjectID"]) : Convert.ToInt32(pd_RowTo["ObjectID"]);
            DataView dView_DrawItemIndoor = new DataView(_dTbl_D_Indoor);
            dView_DrawItemIndoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}",
                                                            Utils.StringAdd(_sSeries),
                                                            _iOutdrIndex);

            dView_DrawItemIndoor.Sort = "Req_TC DESC";
            for (int i = 0; i < dView_DrawItemIndoor.Count; i++)
            {
                if (i == iUnitNo) break;

                double d_ModelCD = get_INDR_ModelCD(_sSeries, Convert.ToInt32(dView_DrawItemIndoor[i]["INDR_Index"]));
                dView_M_PipeSize_D_ML.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND INDR_ModelCD<={2}",
                                                                  Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                                  _dRow_D_Outdoor["OutDR_Type"].ToString(),
                                                                  Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                dView_M_PipeSize_D_ML.Sort = "INDR_ModelCD DESC";
                if (dView_M_PipeSize_D_ML.Count == 0)
                {
                    dView_M_PipeSize_D_ML.RowFilter = string.Format("Series={0} AND OutDR_Type=0 AND INDR_ModelCD<={1}",
                                                      Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                      Utils.ConvertDecimalSeparator(Utils.RoundNumber(d_ModelCD, 2)));
                    dView_M_PipeSize_D_ML.Sort = "INDR_ModelCD DESC";
                }

                if (dView_M_PipeSize_D_ML.Count > 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                    {
                        sPipeDia = string.Format("{0}x{1}", Utils.ConvertLocalDecimalSeparator(dView_M_PipeSize_D_ML[0]["PPDia_Liquid"].ToString()), Utils.ConvertLocalDecimalSeparator(dView_M_PipeSize_D_ML[0]["PPDia_Gas"].ToString()));
                    }
                    else
                    {
                        sPipeDia = string.Format("{0}x{1}", dView_M_PipeSize_D_ML[0]["PPDia_Liquid_ft"].ToString(), dView_M_PipeSize_D_ML[0]["PPDia_Gas_ft"].ToString());
                    }
                }
            }
            return sPipeDia;
        }

        /// <summary>
        /// Air-handling units use Act_TC as their model code; other units use INDR_ModelCD. The
        /// filter has no outdoor index, and a missing unit returns 0.
        /// </summary>
        private double get_INDR_ModelCD(string ps_Series, int pi_Index)
        {
            _dView_D_Indoor.RowFilter = string.Format("Series={0} AND INDR_Index={1}", Utils.StringAdd(ps_Series), pi_Index);

            double d_ModelCD = 0;
            if (_dView_D_Indoor.Count == 0)
            {
                return d_ModelCD;
            }
            String columns = (_DrawD.IsAirHandlingUnit(_dView_D_Indoor[0])) ? "Act_TC" : "INDR_ModelCD";
            d_ModelCD = Convert.ToDouble(_dView_D_Indoor[0][columns]);

            return d_ModelCD;
        }

        /// <summary>
        /// pi_Index is an outdoor index here, and the code of that outdoor's first indoor row is
        /// returned, or 0.
        /// </summary>
        private double get_INDR_ModelCD_SN(string ps_Series, int pi_Index)
        {
            _dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(ps_Series), pi_Index);
            if (_dView_D_Indoor.Count != 0)
            {
                return Convert.ToDouble(_dView_D_Indoor[0]["INDR_ModelCD"]);
            }
            return 0;
        }

        /// <summary>
        /// Returns "Fld1|" of the row whose Fld2 equals the model in the given group, or an empty
        /// string, so callers can prepend it directly.
        /// </summary>
        private string getModel2Symbol(string ps_Group, string ps_Model)
        {
            string tmp = string.Empty;
            dView_M_DRW_Explanatory.RowFilter = string.Format("GroupName={0} AND Fld2={1}",
                                                              Utils.StringAdd(ps_Group),
                                                              Utils.StringAdd(ps_Model));
            if (dView_M_DRW_Explanatory.Count > 0)
            {
                tmp = dView_M_DRW_Explanatory[0]["Fld1"].ToString() + "|";
            }
            return tmp;
        }

        /// <summary>
        /// The local decimal separator is first turned into '.', so "12,7x19,05" is matched as 12.7
        /// and 19.05. Metric sizes are compared with Fld2 and Fld3 (Fld2 to Fld4 for three sizes),
        /// inch sizes with Fld4 and Fld5 (Fld5 to Fld7). The list is [symbol|, metric string, inch
        /// string], or empty when nothing matches.
        /// </summary>
        private List<string> getPipe2Symbol(string ps_Group, string ps_PipeDia)
        {
            List<string> lstPipe = new List<string> { };
            string pd_PipeBLiquid = string.Empty;
            string pd_PipeBLiquid_ft = string.Empty;
            string[] strSize = ps_PipeDia.Split('x');
            string sep = Utils.DecimalSeparator();
            for (int i = 0; i < strSize.Length; i++)
            {
                strSize[i] = strSize[i].Replace(sep, ".");
            }
            if (strSize.Length == 2)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                {
                    dView_M_DRW_Explanatory.RowFilter = string.Format("GroupName={0} AND Fld2={1} AND Fld3={2}",
                                                    Utils.StringAdd(ps_Group),
                                                    Utils.StringAdd(strSize[0]),
                                                    Utils.StringAdd(strSize[1]));
                }
                else
                {
                    dView_M_DRW_Explanatory.RowFilter = string.Format("GroupName={0} AND Fld4={1} AND Fld5={2}",
                                                                          Utils.StringAdd(ps_Group),
                                                                          Utils.StringAdd(strSize[0]),
                                                                          Utils.StringAdd(strSize[1]));
                }

                if (dView_M_DRW_Explanatory.Count > 0)
                {
                    string Fld2 = dView_M_DRW_Explanatory[0]["Fld2"].ToString();
                    string Fld3 = dView_M_DRW_Explanatory[0]["Fld3"].ToString();
                    pd_PipeBLiquid = string.Format("{0}x{1}", Utils.ConvertLocalDecimalSeparator(Fld2), Utils.ConvertLocalDecimalSeparator(Fld3));
                    pd_PipeBLiquid_ft = string.Format("{0}x{1}", dView_M_DRW_Explanatory[0]["Fld4"].ToString(), dView_M_DRW_Explanatory[0]["Fld5"].ToString());
                }
            }
            else if (strSize.Length == 3)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                {
                    dView_M_DRW_Explanatory.RowFilter = string.Format("GroupName={0} AND Fld2={1} AND Fld3={2} AND Fld4={3}",
                                Utils.StringAdd(ps_Group),
                                Utils.StringAdd(strSize[0]),
                                Utils.StringAdd(strSize[1]),
                                Utils.StringAdd(strSize[2]));
                }
                else
                {
                    dView_M_DRW_Explanatory.RowFilter = string.Format("GroupName={0} AND Fld5={1} AND Fld6={2} AND Fld7={3}",
                                    Utils.StringAdd(ps_Group),
                                    Utils.StringAdd(strSize[0]),
                                    Utils.StringAdd(strSize[1]),
                                    Utils.StringAdd(strSize[2]));
                }
                if (dView_M_DRW_Explanatory.Count > 0)
                {
                    string Fld2 = dView_M_DRW_Explanatory[0]["Fld2"].ToString();
                    string Fld3 = dView_M_DRW_Explanatory[0]["Fld3"].ToString();
                    string Fld4 = dView_M_DRW_Explanatory[0]["Fld4"].ToString();
                    pd_PipeBLiquid = string.Format("{0}x{1}x{2}", Utils.ConvertLocalDecimalSeparator(Fld2), Utils.ConvertLocalDecimalSeparator(Fld3), Utils.ConvertLocalDecimalSeparator(Fld4));
                    pd_PipeBLiquid_ft = string.Format("{0}x{1}x{2}",
                                                      dView_M_DRW_Explanatory[0]["Fld5"].ToString(),
                                                      dView_M_DRW_Explanatory[0]["Fld6"].ToString(),
                                                      dView_M_DRW_Explanatory[0]["Fld7"].ToString());
                }
            }
            else
            {
                return lstPipe;
            }

            if (dView_M_DRW_Explanatory.Count > 0)
            {
                lstPipe.Add(dView_M_DRW_Explanatory[0]["Fld1"].ToString() + "|");
                lstPipe.Add(pd_PipeBLiquid);
                lstPipe.Add(pd_PipeBLiquid_ft);
            }

            return lstPipe;
        }

        #endregion

        #region Check Refrigerant Amount

        /// <summary>
        /// Check Refrigerant Amount
        /// </summary>
        /// <returns>0 : Pass, -1 : Fail</returns>
        private int checkRefrigerant()
        {
            int rtn = 0;
            double RefgCheckVal = 0.0;
            Utils._dtRowOutdoor = _dRow_D_Outdoor;
            gCF_Piping.Calc_RefrigerantCharge();
            double CalcRefg = gCF_Piping.Calc_RefrigerantChargePlusFuct();
            RefgCheckVal = gCF_Piping.get_RefrgCheckVal(_dRow_D_Outdoor["Outdr_Type"].ToString());
            if (RefgCheckVal > 0)
            {
                RefgCheckVal = UC.formatstdDegitDouble(enm_Preference.enm_Weight, RefgCheckVal);
                CalcRefg = UC.formatstdDegitDouble(enm_Preference.enm_Weight, CalcRefg);
                if (RefgCheckVal > 0 && CalcRefg > RefgCheckVal)
                {
                    rtn = -1;
                }
            }
            return rtn;
        }

        /// <summary>
        /// ML with HrFlag 2 first writes pipe lengths and then sums per-pipe charges. Other ML
        /// systems and SN use database formulas, and SN clamps negative results to 0. All other
        /// series add the spec rows' Refrg_Add to the per-pipe amount. The rounded result goes to
        /// fValue1 of this outdoor's DL3 DK20 item.
        /// </summary>
        private void Calc_RefrigerantCharge(DataRow pdtRowOutr)
        {
            string Outdr_Model = pdtRowOutr["Outdr_Model"].ToString();
            string Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            string Series = pdtRowOutr["Series"].ToString();
            string Refrigerant = pdtRowOutr["Refrigerant"].ToString();
            string OutDR_Type = pdtRowOutr["OutDR_Type"].ToString();

            double additionalRefrigerant = 0.0;
            if (Series == enm_Series.ML.ToString())
            {
                if (gi_HrFlag == 2)
                {
                    setPipeLengthSimML(pdtRowOutr);
                    additionalRefrigerant = getRefrigerantChargeSimML(pdtRowOutr);
                }
                else
                {
                    double pi_TtlPLength = gd_TtlPLength;
                    int pi_Position = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["Position"].ToString());
                    additionalRefrigerant = ClsSTC_GLB.STC_GLB.mgo_Dba.Calc_additionalRefrigerant_ML(Series, OutDR_Type, Outdr_Model, Refrigerant, pi_TtlPLength, pi_Position);
                    additionalRefrigerant = ClsSTC_GLB.STC_GLB.Cnvrt_Double(UC.CnvertActWeight(additionalRefrigerant));
                }
            }
            else if (Series == enm_Series.SN.ToString())
            {
                additionalRefrigerant = ClsSTC_GLB.STC_GLB.mgo_Dba.Calc_additionalRefrigerant_SN(_sSeries, pdtRowOutr["Outdr_Model"].ToString(), Refrigerant, gd_TtlPLength, 0);
                if (additionalRefrigerant < 0)
                    additionalRefrigerant = 0;
            }
            else
            {
                DataTable dtTblOutdrSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombSpec(Outdr_Model); ;
                int Combi = dtTblOutdrSpec.Rows.Count;
                double RefrgAdd = 0;
                double RefrgFuct = 0;
                for (int i = 0; i < Combi; i++)
                {
                    RefrgFuct += ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTblOutdrSpec.Rows[i]["Refrg_Fuct"].ToString());
                    RefrgAdd += ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTblOutdrSpec.Rows[i]["Refrg_Add"].ToString());
                }

                // When the per-pipe amount is 0 or less, including -1 for a zero-length pipe, the
                // charge stays 0 and the spec's fixed additions are not applied.
                double PipeLenthAmount = 0;
                PipeLenthAmount = CalcAddAmountForPipeLength();
                if (PipeLenthAmount > 0)
                {
                    additionalRefrigerant = RefrgAdd + PipeLenthAmount;
                }
            }
            string sFilter = string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3}", (int)enm_DL.DL3, (int)enm_DK.DK20, Utils.StringAdd(Series), Outdr_Index);
            _DrawD.UpdateDblSelectRows(Utils._dt_D_DrawItem, enm_DI.fValue1.ToString(), Utils.RoundNumber(additionalRefrigerant, 2), sFilter);
        }

        /// <summary>
        /// For each non-deleted DL3 DK50 pipe of this outdoor, the coefficient for its liquid size
        /// times its length is added; 10 at 0.054 plus 5 at 0.022 gives 0.65. Any pipe length that
        /// rounds to 0 returns -1 at once.
        /// </summary>
        private double CalcAddAmountForPipeLength()
        {
            double PipectAddAmt = 0;
            DataView dView_PipeLength = new DataView(Utils._dt_D_DrawItem);
            dView_PipeLength.RowFilter = string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3} AND Delete=0", (int)enm_DL.DL3, (int)enm_DK.DK50, Utils.StringAdd(_sSeries), _iOutdrIndex);
            for (int i = 0; i < dView_PipeLength.Count; i++)
            {
                double selPipeLength = Utils.RoundNumber(Convert.ToDouble(dView_PipeLength[i]["fValue1"]), 1);
                if (selPipeLength == 0)
                {
                    PipectAddAmt = -1;
                    break;
                }
                else
                {
                    double dbl_Refrg_Add = get_Refrg_Add(dView_PipeLength[i]["sValue1"].ToString());
                    if (dbl_Refrg_Add != 0)
                    {
                        PipectAddAmt = PipectAddAmt + (dbl_Refrg_Add * selPipeLength);
                    }
                }
            }
            if (PipectAddAmt < 0)
            {
                return PipectAddAmt;
            }

            // 수액메니폴드 용접 
            PipectAddAmt += get_Refrg_PS_EPS(dView_PipeLength);

            return PipectAddAmt;
        }

        /// <summary>
        /// Reads the liquid size from a "symbol|LxG" label, so "S|9.52x15.88" looks up 9.52 in
        /// M_Refrigent. A blank label, a label without '|' or an unknown size gives 0.
        /// </summary>
        private double get_Refrg_Add(string sPipeDia)
        {
            double dbl_Refrg_Add = 0.0;
            if (sPipeDia.Trim() == string.Empty)
            {
                return dbl_Refrg_Add;
            }
            string[] strTmp = sPipeDia.Split('|');
            if (strTmp.Length < 2)
            {
                return dbl_Refrg_Add;
            }
            string[] SelPipeDia = strTmp[1].Split('x');
            dView_M_Refrigent.RowFilter = string.Format("Series={0} AND PPDia_Liquid={1}", Utils.StringAdd(_sSeries), Utils.StringAdd(Utils.ConvertDecimalSeparator(SelPipeDia[0])));

            dbl_Refrg_Add = (dView_M_Refrigent.Count == 0) ? 0.0 : Convert.ToDouble(dView_M_Refrigent[0]["Refrg_Add"]);
            return dbl_Refrg_Add;
        }

        /// <summary>
        /// Only applies when some non-deleted DL3 DK85 item exists in the draw table, with no
        /// series filter. The first dictPipe entry whose To end is DK85 selects the pipe joining
        /// its ends in either direction. That pipe's coefficient times gd_height_Max is returned:
        /// 0.054 x 12 gives 0.648.
        /// </summary>
        private double get_Refrg_PS_EPS(DataView dView_DrawPipe)
        {
            double PSEPSAmt = 0;
            dView_DrawPipe.RowFilter = string.Format("Layer={0} AND Kind={1} AND Delete=0", (int)enm_DL.DL3, (int)enm_DK.DK85);
            if (dView_DrawPipe.Count == 0)
            {
                return PSEPSAmt;
            }

            dView_DrawPipe.RowFilter = string.Format("Layer={0} AND Kind={1} AND Delete=0", (int)enm_DL.DL3, (int)enm_DK.DK50);
            dView_DrawPipe.Sort = enm_DI.FloorIndex.ToString();
            if (dView_DrawPipe.Count == 0)
            {
                return PSEPSAmt;
            }

            string[] strStg = null;
            int[] From_FloorIndex = new int[2] { 0, 0 };
            int[] From_ItemIndex = new int[2] { 0, 0 };
            int[] From_Kind = new int[2] { 0, 0 };
            foreach (KeyValuePair<string, string> kvp in dictPipe)
            {
                string[] tKV_Str = kvp.Value.Split('-');
                for (int i = 0; i < tKV_Str.Length; i++)
                {
                    strStg = tKV_Str[i].Split('|');
                    From_FloorIndex[i] = Convert.ToInt32(strStg[(int)enm_DL.DL0]);
                    From_ItemIndex[i] = Convert.ToInt32(strStg[(int)enm_DL.DL1]);
                    From_Kind[i] = Convert.ToInt32(strStg[(int)enm_DL.DL2]);
                }
                if (From_Kind[1] == (int)enm_DK.DK85)
                {
                    dView_DrawPipe.RowFilter = string.Format("Layer={0} AND Kind={1} AND ((From_FloorIndex={2} AND From_ItemIndex={3} AND To_FloorIndex={4} AND To_ItemIndex={5}) OR (From_FloorIndex={6} AND From_ItemIndex={7} AND To_FloorIndex={8} AND To_ItemIndex={9})) AND Delete=0",
                                                                (int)enm_DL.DL3, (int)enm_DK.DK50,
                                                                From_FloorIndex[0],
                                                                From_ItemIndex[0],
                                                                From_FloorIndex[1],
                                                                From_ItemIndex[1],
                                                                From_FloorIndex[1],
                                                                From_ItemIndex[1],
                                                                From_FloorIndex[0],
                                                                From_ItemIndex[0]);
                    if (dView_DrawPipe.Count <= 0)
                    {
                        break;
                    }
                    PSEPSAmt = get_Refrg_Add(dView_DrawPipe[0]["sValue1"].ToString()) * gd_height_Max;
                    break;
                }
            }
            return PSEPSAmt;
        }

        #region ML Refg

        /// <summary>
        /// For each non-zero pipe of this outdoor it looks at both end items. A DK20 end sets the
        /// outdoor row's ActPLength, so the last such pipe wins. A DK30 end writes the length, and
        /// its feet value, into the PP rows with the same outdoor, series and CnectOrder and Dan
        /// -1.
        /// </summary>
        private void setPipeLengthSimML(DataRow pdtRowOutr)
        {
            DataView dvDwgPipe = new DataView(Utils._dt_D_DrawItem);
            DataView dvDwgPipe1 = new DataView(Utils._dt_D_DrawItem.Copy());
            DataView dView_DrawItemIndoor = new DataView(_dTbl_D_Indoor);
            dvDwgPipe.RowFilter = string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3} AND Delete=0", (int)enm_DL.DL3, (int)enm_DK.DK50, Utils.StringAdd(_sSeries), _iOutdrIndex);
            for (int i = 0; i < dvDwgPipe.Count; i++)
            {
                double SelPipeLength = Utils.RoundNumber(Convert.ToDouble(dvDwgPipe[i]["fValue1"]), 1);
                if (SelPipeLength == 0)
                {
                    continue;
                }
                else
                {
                    dvDwgPipe1.RowFilter = string.Format("Layer={0} AND ((FloorIndex={1} AND ItemIndex={2}) OR (FloorIndex={3} AND ItemIndex={4})) AND Series={5} AND Outdoor_Index={6}",
                                                         (int)enm_DL.DL3,
                                                         Convert.ToInt32(dvDwgPipe[i]["From_FloorIndex"]),
                                                         Convert.ToInt32(dvDwgPipe[i]["From_ItemIndex"]),
                                                         Convert.ToInt32(dvDwgPipe[i]["To_FloorIndex"]),
                                                         Convert.ToInt32(dvDwgPipe[i]["To_ItemIndex"]),
                                                         Utils.StringAdd(_sSeries),
                                                         _iOutdrIndex);
                    if (dvDwgPipe1.Count == 0)
                    {
                        continue;
                    }
                    else
                    {
                        for (int j = 0; j < dvDwgPipe1.Count; j++)
                        {
                            int iKind = Convert.ToInt32(dvDwgPipe1[j]["Kind"]);
                            if (iKind == (int)enm_DK.DK20)
                            {
                                pdtRowOutr["ActPLength"] = SelPipeLength;
                            }

                            if (iKind == (int)enm_DK.DK30)
                            {
                                dView_DrawItemIndoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND INDR_Index={2}", Utils.StringAdd(_sSeries), _iOutdrIndex, Convert.ToInt32(dvDwgPipe1[j]["UnitInfo1"]));
                                int CnectOrder = (dView_DrawItemIndoor.Count == 0) ? 0 : Convert.ToInt32(dView_DrawItemIndoor[0]["CnectOrder"]);
                                for (int p = 0; p < g_dtViwIndrPP.Count; p++)
                                {
                                    DataRow dView_PPLengthList = g_dtViwIndrPP[p].Row;
                                    if (Convert.ToInt32(dView_PPLengthList["Outdr_Index"]) == _iOutdrIndex)
                                    {
                                        if (dView_PPLengthList["Series"].ToString() == _sSeries)
                                        {
                                            if (Convert.ToInt32(dView_PPLengthList["CnectOrder"]) == CnectOrder)
                                            {
                                                if (Convert.ToInt32(dView_PPLengthList["Dan"]) == -1)
                                                {
                                                    dView_PPLengthList["Plength"] = SelPipeLength;
                                                    dView_PPLengthList["Plength_ft"] = UC.m2ft(SelPipeLength);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when the total length is within the limit; the limit is 0 unless HrFlag is 2.
        /// Otherwise each labelled pipe adds length times Refg_Coeff for its liquid size, rounded
        /// to two decimals, then adds Lmt_PipeLength_a and divides by 1000. For example 20 x 25 +
        /// 10 x 12 + 300 = 920 gives 0.92.
        /// </summary>
        private double getRefrigerantChargeSimML(DataRow pdtRowOutr)
        {
            double dSimML = 0;

            double Lmt_PipeLength = UC.CnvertStd2mLemgth(Get_PipeLength_Limit(1, pdtRowOutr));
            if (gd_TtlPLength <= Lmt_PipeLength)
            {
                return dSimML;
            }

            DataView dView_DrawPipe = new DataView(Utils._dt_D_DrawItem);   // DrawItem
            dView_DrawPipe.RowFilter = string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3} AND Delete=0",
                                                     (int)enm_DL.DL3,
                                                     (int)enm_DK.DK50,
                                                     Utils.StringAdd(_sSeries),
                                                     _iOutdrIndex);

            for (int i = 0; i < dView_DrawPipe.Count; i++)
            {
                double dPipeLength = Convert.ToSingle(dView_DrawPipe[i]["fValue1"]);
                if (dPipeLength == 0)
                {
                    continue;
                }

                string SelPipeDia = dView_DrawPipe[i]["sValue1"].ToString();
                if (SelPipeDia.Trim() == string.Empty)
                {
                    continue;
                }

                string[] strStg = SelPipeDia.Split('|');
                if (strStg.Length < 2)
                {
                    continue;
                }
                string[] strShow = strStg[1].Split('x');
                dView_M_PipeSize_D_ML.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND PPDia_Liquid={2}",
                                                                Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                                _dRow_D_Outdoor["OutDR_Type"].ToString(),
                                                                Utils.StringAdd(Utils.Convert_Decial_Separator(strShow[0])));

                double dbl_temp = 0.0;
                if (dView_M_PipeSize_D_ML.Count == 0)
                {
                    dView_M_PipeSize_L.RowFilter = string.Format("Series={0} AND OutDR_Model={1} AND xindex=0",
                                                     Utils.StringAdd(_dRow_D_Outdoor["Series"].ToString()),
                                                     Convert.ToInt32(_dRow_D_Outdoor["OutDR_Model"]));
                    if (dView_M_PipeSize_L.Count > 0)
                    {
                        dbl_temp = Convert.ToSingle(dView_M_PipeSize_L[0]["Refg_Coeff"]);
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    dbl_temp = Convert.ToSingle(dView_M_PipeSize_D_ML[0]["Refg_Coeff"]);       // 냉매계수
                }
                dSimML += Utils.RoundNumber((dPipeLength * dbl_temp), 2);
            }

            dView_M_Outdoor_Mlt.RowFilter = string.Format("OutDR_Model={0}", Convert.ToInt32(_dRow_D_Outdoor["OutDR_Model"]));
            double pd_Outr_Refg_Add = (dView_M_Outdoor_Mlt.Count == 0) ? 0 : Convert.ToSingle(dView_M_Outdoor_Mlt[0]["Lmt_PipeLength_a"]);
            dSimML += pd_Outr_Refg_Add;

            return dSimML / 1000.0;
        }

        /// <summary>
        /// Calculate Additional Refrigerant by Model. 
        /// </summary>
        /// <param name="pdtRowOutr">Outdoor Data</param>
        /// <param name="p_dtViwIndr">Indoor Data</param>
        /// <param name="p_dtViwIndrPP">Indoor Pipe Length Data</param>
        private double Calc_AddRefrg_Simul_ML(DataRow pdtRowOutr, DataView p_dtViwIndr, DataView p_dtViwIndrPP)
        {
            double dSimML = 0;
            int pi_outdr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Model"].ToString());
            string pi_outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            string pstrSeries = pdtRowOutr["Series"].ToString();
            string kind_of_Refrigent = pdtRowOutr["Refrigerant"].ToString();

            int pi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["OutDR_Type"].ToString());
            double pd_PipeLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRowOutr["ActPLength"].ToString());
            DataTable dtTblOutdrSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_outdr_Model);
            double Limit_1_Pipe = UC.CnvertStd2mLemgth(Get_PipeLength_Limit(1, pdtRowOutr));

            // 냉매추가충전량 : Simultaneous
            if (gd_ActPLength > Limit_1_Pipe)
            {
                double Fst_Pip_add = 0;
                if (p_dtViwIndr.Count < 4)       // 실내기 3대 이하 비례
                {
                    DataView dViwDumpIndrPP = new DataView(p_dtViwIndrPP.ToTable());
                    dViwDumpIndrPP.RowFilter = "CnectOrder = 1 And Dan = 1";        // CnectOrder, Dan
                    if (dViwDumpIndrPP.Count > 0)
                    {
                        double Fst_Pip_Len = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dViwDumpIndrPP[0]["Plength"].ToString());
                        Fst_Pip_Len = UC.CnvertStd2mLemgth(Fst_Pip_Len);
                        Fst_Pip_add = Fst_Pip_Len * Get_PipeLength_Limit(2, pdtRowOutr);
                    }
                }
                else  // 실내기 4대 이상 유니크.
                {
                    double _IndrModelCD = 0;
                    double Fst_Pip_Len = 0;

                    for (int i = 0; i < 2; i++)
                    {
                        _IndrModelCD = CM.Calc_Total_Indoor_ModelCD_SmlML4(i, p_dtViwIndr);
                        DataTable dtbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(Utils._Series,
                                                                                       _IndrModelCD,
                                                                                       pi_OutDR_Type);
                        if (dtbl.Rows.Count > 0)
                        {
                            DataView pView = new DataView(p_dtViwIndrPP.ToTable());
                            if (i == 0)
                                pView.RowFilter = "CnectOrder = 1 And Dan = 1";        // CnectOrder, Dan
                            else if (i == 1)
                                pView.RowFilter = "CnectOrder = 3 And Dan = 1";        // CnectOrder, Dan

                            if (pView.Count > 0)
                            {
                                Fst_Pip_Len = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pView[0]["Plength"].ToString());
                                Fst_Pip_Len = UC.CnvertStd2mLemgth(Fst_Pip_Len);

                                double dbl_Refg_add = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbl.Rows[0]["Th_PPDia_Liquid"].ToString());
                                Fst_Pip_add += (Fst_Pip_Len * dbl_Refg_add);
                            }
                        }
                    }

                    DataView pvFW = new DataView(p_dtViwIndrPP.ToTable());
                    pvFW.RowFilter = "CnectOrder = 1 And Dan = 2";
                    if (pvFW.Count > 0)
                    {
                        Fst_Pip_Len = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pvFW[0]["Plength"].ToString());
                        Fst_Pip_Len = UC.CnvertStd2mLemgth(Fst_Pip_Len);

                        Fst_Pip_add += (Fst_Pip_Len * Get_PipeLength_Limit(2, pdtRowOutr));
                    }
                }

                // Each indoor unit i then adds its Dan -1 pipe length at CnectOrder i+1 times a
                // D_ML coefficient. The model and position come from Utils._dtRowOutdoor, and the
                // position is passed as the combination number.
                for (int i = 0; i < p_dtViwIndr.Count; i++)
                {
                    double pd_INDR_ModelCD = DA.Get_INDR_ModelCD(p_dtViwIndr[i]["INDR_Model"].ToString());
                    int iOutdr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                    int iPosition = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());

                    DataView pViwPP = new DataView(p_dtViwIndrPP.ToTable());
                    pViwPP.RowFilter = "CnectOrder = " + (i + 1) + " And Dan = -1";          // CnectOrder, Dan
                    if (pViwPP.Count > 0)
                    {
                        double Fst_Pip_Len = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pViwPP[0]["Plength"].ToString());
                        Fst_Pip_Len = UC.CnvertStd2mLemgth(Fst_Pip_Len);
                        double dbl_Refrg_Coeff = Get_Refrigent_Coeff(pi_OutDR_Type,
                                                          iOutdr_Model,
                                                          iPosition,
                                                          pd_INDR_ModelCD);
                        Fst_Pip_add += (Fst_Pip_Len * dbl_Refrg_Coeff);
                    }
                }

                double pd_Outr_Refg_Add = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTblOutdrSpec.Rows[0]["Lmt_PipeLength_a"].ToString());

                // The spec's fixed amount is added, a negative total is clamped to 0, and the
                // value is divided by 1000 before conversion to the standard weight unit.
                dSimML = Fst_Pip_add + pd_Outr_Refg_Add;
                if (dSimML < 0)
                    dSimML = 0;
                dSimML = UC.CnvertKg2StdWeight(dSimML / 1000);          // kg -> Std
            }

            return dSimML;
        }

        /// <summary>
        /// 냉매계수 추출 함수
        /// </summary>
        /// <param name="pi_OutDR_Type"></param>
        /// <param name="pi_Outdr_Model"></param>
        /// <param name="pi_CombinationNo"></param>
        /// <param name="pd_INDR_ModelCD"></param>
        private double Get_Refrigent_Coeff(int pi_OutDR_Type, int pi_Outdr_Model, int pi_CombinationNo, double pd_INDR_ModelCD)
        {
            // Uses a new DataAccessIF_Class with the series from Utils, and returns the first
            // row's Refg_Coeff or 0.
            double dbSimML = 0;
            string pstrSeries = Utils._Series;
            DataAccessIF_Class DA = new DataAccessIF_Class();

            DataTable dt = DA.Get_M_PipeSize_DML(pstrSeries,
                                                    pi_OutDR_Type,
                                                    pi_Outdr_Model,
                                                    pi_CombinationNo,
                                                    pd_INDR_ModelCD);

            if (dt.Rows.Count > 0)
            {
                dbSimML = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Refg_Coeff"].ToString());
            }
            return dbSimML;
        }


        /// <param name="pi_kind"></param>
        /// <param name="pdtRowOutr"></param>
        private double Get_PipeLength_Limit(int pi_kind, DataRow pdtRowOutr)
        {
            // Only HrFlag 2 queries a limit by kind, series, outdoor model and slim flag. Every
            // other outdoor gets 0.
            double dResult = 0;
            string pstrSeries = pdtRowOutr["Series"].ToString();
            string pstrOutdr_Model = "";

            if (gi_HrFlag == 2)
            {
                pstrOutdr_Model = pdtRowOutr["Outdr_Model"].ToString();
                int iSlm = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["SlmPPFlg"].ToString());
                dResult = DA.Get_PipeLength_Limit(pi_kind,
                                                   pstrSeries,
                                                   pstrOutdr_Model,
                                                   iSlm);
            }
            return dResult;
        }

        #endregion

        #region Additional Method

        /// <summary>
        /// Outdoor Position
        /// Change of Refrigerent amount
        /// 0 : Below
        /// 1 : Equal
        /// 2 : Higher
        /// </summary>
        /// <param name="pt_DrawItem">Draw Data List</param>
        private int OutdoorPosition(DataTable pt_DrawItem)
        {
            // The outdoor floor is that of the first DK20 row, or 0 when there is none. Over the
            // DK30 units it keeps the largest distance below and above. For an outdoor on floor 5
            // with units on 2, 5 and 7, lower is 3 and higher is 2, giving 0. Ties also give 0,
            // and no units off the outdoor floor give 1.
            int i_Position = 1;     // 1 : Equal
            int heigher = 0;        // heigher from outdoor
            int lower = 0;          // lower from outdoor

            DataView dView_DrawItem = new DataView(pt_DrawItem);
            dView_DrawItem.RowFilter = string.Format("Kind={0}", (int)enm_DK.DK20);
            int i_FromOutdoor = (dView_DrawItem.Count == 0) ? 0 : Convert.ToInt32(dView_DrawItem[0]["FloorIndex"]);

            dView_DrawItem.RowFilter = string.Format("Kind={0}", (int)enm_DK.DK30);
            dView_DrawItem.Sort = "FloorIndex";
            if (dView_DrawItem.Count > 0)
            {
                for (int i = 0; i < dView_DrawItem.Count; i++)
                {
                    int i_draw = Convert.ToInt32(dView_DrawItem[i]["FloorIndex"]);
                    if (i_FromOutdoor != i_draw)
                    {
                        if (i_FromOutdoor > i_draw)
                        {
                            lower = (i_FromOutdoor - i_draw > lower) ? i_FromOutdoor - i_draw : lower;
                        }
                        else
                        {
                            heigher = (i_draw - i_FromOutdoor > heigher) ? i_draw - i_FromOutdoor : heigher;
                        }
                    }
                }
                i_Position = (lower == 0 && heigher == 0) ? 1 : (lower >= heigher) ? 0 : 2;
            }
            return i_Position;
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
