/*
 * Turns the edited import grids (outdoor units, indoor units, DX-kit inlet and outlet rows) into
 * the project's in-memory data sets `Utils._dstOutdoor` and `Utils._dstIndoor`. The `Make_*`
 * methods copy each grid table, drop rows whose ModFlg is negative, convert the display strings of
 * changed rows into standard-unit fields, and strip display-only columns. `Add_DtIndoorTable` then
 * gathers indoor and DX-kit rows into `gdt_DIndoor`, and `Calc_Capacity_VRF` recalculates each
 * outdoor unit with its sorted indoor units before upserting both by (index, series). The order of
 * calls matters: `Make_DtOutdoorTable` registers units through `Set_ModOutdoor_List`, the later
 * steps walk `glst_ModOutdoor`, and `gdt_DxKitDIn`/`gdt_DxKitDOut` must be built before
 * `Add_DtIndoorTable` reads them. Separate methods handle name-only updates, deletions and DX-kit
 * connection data.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using ClosedXML.Excel;
using NewVRF.Modure;
using System.Reflection.Emit;

namespace NewVRF.Forms
{
    public partial class ImPortExcel_Form : Form
    {
        #region Make_DtDxKitInTable()
        /// <summary>
        /// Builds `gdt_DxKitDIn` from the DX-kit inlet grid. `AcceptChanges` runs before `Copy` so
        /// the copy starts with every row Unchanged and carries no pending row states from grid
        /// editing.
        /// </summary>
        private void Make_DtDxKitInTable()
        {
            gdt_DXKit_In.AcceptChanges();
            gdt_DxKitDIn = gdt_DXKit_In.Copy();

            // The loop walks backwards so that removing row i does not shift the rows not yet
            // visited. Only rows with ModFlg below zero are removed.
            for (int i = gdt_DxKitDIn.Rows.Count - 1; i >= 0; i--)
            {
                if (STC_GLB.Cnvrt_int(0, gdt_DxKitDIn.Rows[i]["ModFlg"].ToString()) < 0)
                {
                    gdt_DxKitDIn.Rows.Remove(gdt_DxKitDIn.Rows[i]);
                }
            }
            // Commits the removals so that later `AcceptChanges` calls or change tracking do not
            // see them as pending.
            gdt_DxKitDIn.AcceptChanges();

            for (int r = 0; r < gdt_DxKitDIn.Rows.Count; r++)
            {
                // Per the file's own flag legend (-1 delete, 0 info update, 1 new), only rows with
                // ModFlg above zero get their standard fields recomputed. ModFlg 0 rows keep the
                // values already in the table.
                if (STC_GLB.Cnvrt_int(0, gdt_DxKitDIn.Rows[r]["ModFlg"].ToString()) > 0)
                {
                    gdt_DxKitDIn.Rows[r]["Temp_H"] = UC.CnvertStdTemperature(gdt_DxKitDIn.Rows[r]["xTempH"].ToString());

                    double ld_Temp_C = 0;
                    double ld_RH = 0;
                    // One call turns the two display strings xTmp_C and xRH_TmH into both the
                    // standard cooling temperature and the relative humidity, returned through the
                    // out parameters.
                    UC.CnvertStdIndrCondition(gdt_DxKitDIn.Rows[r]["xTmp_C"].ToString(), gdt_DxKitDIn.Rows[r]["xRH_TmH"].ToString(), out ld_Temp_C, out ld_RH);
                    gdt_DxKitDIn.Rows[r]["Temp_C"] = ld_Temp_C;
                    gdt_DxKitDIn.Rows[r]["RHumidity"] = ld_RH;
                    gdt_DxKitDIn.Rows[r]["xTempC"] = gdt_DxKitDIn.Rows[r]["xTmp_C"].ToString();

                    // Each required capacity (total, sensible, heating) is converted from its
                    // x-prefixed display text. `set_Cooling_Heating_Only_default` is called on the
                    // row only after all three are written.
                    gdt_DxKitDIn.Rows[r]["Req_TC"] = UC.CnvertStdCapacity(gdt_DxKitDIn.Rows[r]["xRqTC"].ToString());
                    gdt_DxKitDIn.Rows[r]["Req_SC"] = UC.CnvertStdCapacity(gdt_DxKitDIn.Rows[r]["xRqSC"].ToString());
                    gdt_DxKitDIn.Rows[r]["Req_HC"] = UC.CnvertStdCapacity(gdt_DxKitDIn.Rows[r]["xRqHC"].ToString());
                    set_Cooling_Heating_Only_default(gdt_DxKitDIn.Rows[r]);

                    gdt_DxKitDIn.Rows[r]["DXK_HtExchng"] = UC.CnvertStdVolume(gdt_DxKitDIn.Rows[r]["xDXK_HtExchng"].ToString());
                }
            }

            // The scratch table is built only to collect the names of display columns. Removing
            // those names from `gdt_DxKitDIn` leaves the stored-data layout.
            // `DataColumnCollection.Remove(string)` throws if a name is absent, so the grid table
            // must contain every one of these columns.
            NewVRF.Modure.Excel_Class EC = new NewVRF.Modure.Excel_Class();
            System.Data.DataTable ldt_Etc = new System.Data.DataTable();
            EC.Add_Column_Unit_DgvData(ref ldt_Etc);
            EC.Add_Column_DxKit2(ref ldt_Etc);
            for (int i = 0; i < ldt_Etc.Columns.Count; i++)
            {
                gdt_DxKitDIn.Columns.Remove(ldt_Etc.Columns[i].ColumnName);
            }
        }
        #endregion

        #region Make_DtDxKitOutTable()
        /// <summary>
        /// Builds `gdt_DxKitDOut` from the DX-kit outlet grid in the same steps as the inlet
        /// version. It also converts the discharge temperatures and rebuilds the inside-temperature
        /// display text.
        /// </summary>
        private void Make_DtDxKitOutTable()
        {
            gdt_DXKit_Out.AcceptChanges();
            gdt_DxKitDOut = gdt_DXKit_Out.Copy();

            for (int i = gdt_DxKitDOut.Rows.Count - 1; i >= 0; i--)
            {
                if (STC_GLB.Cnvrt_int(0, gdt_DxKitDOut.Rows[i]["ModFlg"].ToString()) < 0)
                {
                    gdt_DxKitDOut.Rows.Remove(gdt_DxKitDOut.Rows[i]);
                }
            }
            gdt_DxKitDOut.AcceptChanges();

            for (int r = 0; r < gdt_DxKitDOut.Rows.Count; r++)
            {
                if (STC_GLB.Cnvrt_int(0, gdt_DxKitDOut.Rows[r]["ModFlg"].ToString()) > 0)
                {
                    gdt_DxKitDOut.Rows[r]["Temp_H"] = UC.CnvertStdTemperature(gdt_DxKitDOut.Rows[r]["xTempH"].ToString());

                    // The discharge dry-bulb and wet-bulb temperatures for cooling, and the
                    // dry-bulb temperature for heating, are converted here. The xInsideTmp lines
                    // further down read the converted Discg_DBT values back.
                    gdt_DxKitDOut.Rows[r]["Discg_DBT_C"] = UC.CnvertStdTemperature(gdt_DxKitDOut.Rows[r]["xDiscg_DBT_C"].ToString());
                    gdt_DxKitDOut.Rows[r]["Discg_WBT_C"] = UC.CnvertStdTemperature(gdt_DxKitDOut.Rows[r]["xDiscg_WBT_C"].ToString());
                    gdt_DxKitDOut.Rows[r]["Discg_DBT_H"] = UC.CnvertStdTemperature(gdt_DxKitDOut.Rows[r]["xDiscg_DBT_H"].ToString());

                    double ld_Temp_C = 0;
                    double ld_RH = 0;
                    UC.CnvertStdIndrCondition(gdt_DxKitDOut.Rows[r]["xTmp_C"].ToString(), gdt_DxKitDOut.Rows[r]["xRH_TmH"].ToString(), out ld_Temp_C, out ld_RH);
                    gdt_DxKitDOut.Rows[r]["Temp_C"] = ld_Temp_C;
                    gdt_DxKitDOut.Rows[r]["RHumidity"] = ld_RH;
                    gdt_DxKitDOut.Rows[r]["xTempC"] = gdt_DxKitDOut.Rows[r]["xTmp_C"].ToString();

                    gdt_DxKitDOut.Rows[r]["Req_TC"] = UC.CnvertStdCapacity(gdt_DxKitDOut.Rows[r]["xRqTC"].ToString());
                    gdt_DxKitDOut.Rows[r]["Req_SC"] = UC.CnvertStdCapacity(gdt_DxKitDOut.Rows[r]["xRqSC"].ToString());
                    gdt_DxKitDOut.Rows[r]["Req_HC"] = UC.CnvertStdCapacity(gdt_DxKitDOut.Rows[r]["xRqHC"].ToString());
                    set_Cooling_Heating_Only_default(gdt_DxKitDOut.Rows[r]);

                    gdt_DxKitDOut.Rows[r]["DXK_HtExchng"] = UC.CnvertStdVolume(gdt_DxKitDOut.Rows[r]["xDXK_HtExchng"].ToString());

                    // The inside-temperature display text is regenerated from the just-converted
                    // standard values rather than copied from the input. This keeps the display
                    // and stored values consistent.
                    gdt_DxKitDOut.Rows[r]["xInsideTmp_C"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(gdt_DxKitDOut.Rows[r]["Discg_DBT_C"].ToString()));
                    gdt_DxKitDOut.Rows[r]["xInsideTmp_H"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(gdt_DxKitDOut.Rows[r]["Discg_DBT_H"].ToString()));
                    // CHFlag 1 blanks the heating inside temperature and CHFlag 2 blanks the
                    // cooling one. Any other value, including 0, keeps both.
                    if (STC_GLB.Cnvrt_int(0, gdt_DxKitDOut.Rows[r]["CHFlag"].ToString()) == 1)
                    {
                        gdt_DxKitDOut.Rows[r]["xInsideTmp_H"] = null;
                    }
                    else if (STC_GLB.Cnvrt_int(0, gdt_DxKitDOut.Rows[r]["CHFlag"].ToString()) == 2)
                    {
                        gdt_DxKitDOut.Rows[r]["xInsideTmp_C"] = null;
                    }
                }
            }

            NewVRF.Modure.Excel_Class EC = new NewVRF.Modure.Excel_Class();
            System.Data.DataTable ldt_Etc = new System.Data.DataTable();
            EC.Add_Column_Unit_DgvData(ref ldt_Etc);
            EC.Add_Column_DxKit2(ref ldt_Etc);
            // The outlet table drops one more set of columns (`Add_Column_DxKit`) than the inlet
            // table does.
            EC.Add_Column_DxKit(ref ldt_Etc);
            for (int i = 0; i < ldt_Etc.Columns.Count; i++)
            {
                gdt_DxKitDOut.Columns.Remove(ldt_Etc.Columns[i].ColumnName);
            }
        }

        #endregion 

        #region Make_DtOutdoorTable()
        /// <summary>
        /// Builds `gdt_DOutdoor` from the outdoor grid. The first steps are the same as for the
        /// DX-kit tables. For each changed row it also registers the unit's Outdr_Index through
        /// `Set_ModOutdoor_List` and converts temperatures and pipe lengths.
        /// </summary>
        private void Make_DtOutdoorTable()
        {
            gdt_Outdoor.AcceptChanges();
            gdt_DOutdoor = gdt_Outdoor.Copy();

            for (int i = gdt_DOutdoor.Rows.Count - 1; i >= 0; i--)
            {
                if (STC_GLB.Cnvrt_int(0, gdt_DOutdoor.Rows[i]["ModFlg"].ToString()) < 0)
                {
                    gdt_DOutdoor.Rows.Remove(gdt_DOutdoor.Rows[i]);
                }
            }
            gdt_DOutdoor.AcceptChanges();

            for (int r = 0; r < gdt_DOutdoor.Rows.Count; r++)
            {
                if (STC_GLB.Cnvrt_int(0, gdt_DOutdoor.Rows[r]["ModFlg"].ToString()) > 0)
                {
                    // The first argument is -1 only when RfgSysNo is not positive and AddFlg is 0.
                    // For example, RfgSysNo 0 with AddFlg 1 passes 0, and RfgSysNo 3 passes 0
                    // whatever AddFlg is.
                    if (STC_GLB.Cnvrt_int(0, gdt_DOutdoor.Rows[r]["RfgSysNo"].ToString()) > 0)
                    {
                        Set_ModOutdoor_List(0, gdt_DOutdoor.Rows[r]["Outdr_Index"].ToString());
                    }
                    else if (STC_GLB.Cnvrt_int(0, gdt_DOutdoor.Rows[r]["AddFlg"].ToString()) == 0)
                    {
                        Set_ModOutdoor_List(-1, gdt_DOutdoor.Rows[r]["Outdr_Index"].ToString());
                    }
                    else
                    {
                        Set_ModOutdoor_List(0, gdt_DOutdoor.Rows[r]["Outdr_Index"].ToString());
                    }

                    gdt_DOutdoor.Rows[r]["Temp_C"] = UC.CnvertStdTemperature(gdt_DOutdoor.Rows[r]["xTemp_C"].ToString());
                    gdt_DOutdoor.Rows[r]["Temp_H"] = UC.CnvertStdTemperature(gdt_DOutdoor.Rows[r]["xTemp_H"].ToString());

                    // The feet columns are filled from the length preference. A preference value
                    // of 1 copies the entered text as is, and any other value passes the number
                    // through `UC.m2ft`.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                    {
                        gdt_DOutdoor.Rows[r]["ActPLength_ft"] = gdt_DOutdoor.Rows[r]["xActPLength"].ToString();
                        gdt_DOutdoor.Rows[r]["HeightDiff_ft"] = gdt_DOutdoor.Rows[r]["xHeightDiff"].ToString();
                    }
                    else
                    {
                        gdt_DOutdoor.Rows[r]["ActPLength_ft"] = UC.m2ft(STC_GLB.Cnvrt_Double(gdt_DOutdoor.Rows[r]["xActPLength"].ToString()));
                        gdt_DOutdoor.Rows[r]["HeightDiff_ft"] = UC.m2ft(STC_GLB.Cnvrt_Double(gdt_DOutdoor.Rows[r]["xHeightDiff"].ToString()));
                    }

                    // The standard-unit length and height difference are always converted from the
                    // same display text, whichever branch filled the feet columns.
                    gdt_DOutdoor.Rows[r]["ActPLength"] = UC.CnvertStdLemgth(gdt_DOutdoor.Rows[r]["xActPLength"].ToString());
                    gdt_DOutdoor.Rows[r]["HeightDiff"] = UC.CnvertStdLemgth(gdt_DOutdoor.Rows[r]["xHeightDiff"].ToString());
                }
            }

            // Outdoor rows lose only the common unit/grid display columns. They have none of the
            // DX-kit column sets.
            NewVRF.Modure.Excel_Class ExC = new NewVRF.Modure.Excel_Class();
            System.Data.DataTable ldt_Etc = new System.Data.DataTable();
            ExC.Add_Column_Unit_DgvData(ref ldt_Etc);
            for (int i = 0; i < ldt_Etc.Columns.Count; i++)
            {
                gdt_DOutdoor.Columns.Remove(ldt_Etc.Columns[i].ColumnName);
            }
        }
        #endregion

        #region Add_DtIndoorTable()
        /// <summary>
        /// Fills `gdt_DIndoor` with the indoor rows needed for recalculation. For each unit in
        /// `glst_ModOutdoor` it copies qualifying rows already stored under that Outdr_Index, then
        /// appends every remaining DX-kit inlet and outlet row. `ItemArray` copies are positional,
        /// so every source table must have the same column order as `gdt_DIndoor`.
        /// </summary>
        private void Add_DtIndoorTable()
        {
            for (int i = 0; i < glst_ModOutdoor.Count; i++)
            {
                int li_idx = glst_ModOutdoor[i][0];
                // The first element of each `glst_ModOutdoor` entry is used as the Outdr_Index to
                // filter the stored indoor table.
                foreach (System.Data.DataRow r in Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", li_idx)))
                {
                    bool lb_Chk = false;
                    int li_type = STC_GLB.Cnvrt_int(0, r["INDR_Type"].ToString());
                    // Type 30000 or any type from 30005 up is copied. So is any row with
                    // FutureFlag 1. For example, type 30003 with FutureFlag 0 is skipped, while
                    // 30007 is copied.
                    if (li_type == 30000 || li_type >= 30005)
                    {
                        lb_Chk = true;
                    }
                    else if (STC_GLB.Cnvrt_int(0, r["FutureFlag"].ToString()) == 1)
                    {
                        lb_Chk = true;
                    }

                    if (lb_Chk)
                    {
                        System.Data.DataRow dr = gdt_DIndoor.NewRow();
                        dr.ItemArray = r.ItemArray;
                        gdt_DIndoor.Rows.Add(dr);
                    }
                }
            }

            // The DX-kit rows are added without any Outdr_Index filter, so every non-deleted inlet
            // and outlet row reaches `gdt_DIndoor`.
            foreach (System.Data.DataRow r in gdt_DxKitDIn.Rows)
            {
                System.Data.DataRow dr = gdt_DIndoor.NewRow();
                dr.ItemArray = r.ItemArray;
                gdt_DIndoor.Rows.Add(dr);
            }

            foreach (System.Data.DataRow r in gdt_DxKitDOut.Rows)
            {
                System.Data.DataRow dr = gdt_DIndoor.NewRow();
                dr.ItemArray = r.ItemArray;
                gdt_DIndoor.Rows.Add(dr);
            }
        }

        #endregion 

        #region Calc_Capacity_VRF()
        /// <summary>
        /// Runs the capacity calculation once per unit in `glst_ModOutdoor`. The shared
        /// `Utils._dtRowOutdoor` row and the reused `ldtIndoor` table are loaded with that unit's
        /// data. Results are written back through `Set_Memmory_Outdoor` and `Set_Memmory_Indoor`,
        /// V2 checks follow, and then pressure-sensor-kit handling.
        /// </summary>
        private void Calc_Capacity_VRF()
        {
            NewVRF.Modure.Outdoor_Capa_Class clsOcc = new NewVRF.Modure.Outdoor_Capa_Class();
            // `Clone` gives an empty table with the stored indoor schema. It is cleared and
            // refilled on every pass.
            System.Data.DataTable ldtIndoor = Utils._dstIndoor.Tables[0].Clone();

            for (int i = 0; i < glst_ModOutdoor.Count; i++)
            {
                int li_idx = glst_ModOutdoor[i][0];

                System.Data.DataRow[] ldr = gdt_DOutdoor.Select(string.Format("Outdr_Index = {0}", li_idx));
                // Indices with no row in `gdt_DOutdoor` are skipped, so nothing is calculated or
                // saved for them.
                if (ldr.Length == 0) continue;

                // The shared outdoor row is overwritten positionally with this unit's values, and
                // SlmPPFlg is reset to 0 before calculating.
                Utils._dtRowOutdoor.ItemArray = ldr[0].ItemArray;
                Utils._dtRowOutdoor["SlmPPFlg"] = 0;


                string filterString = string.Format("Outdr_Index = {0}", li_idx);
                // The view limits rows to this unit's indoor units and sorts them by CnectOrder.
                // The calculation therefore receives them in connection order. `ToTable` produces
                // a detached copy.
                System.Data.DataView dv = new System.Data.DataView(gdt_DIndoor);
                dv.RowFilter = filterString;
                dv.Sort = "CnectOrder";

                System.Data.DataTable CopyTable = dv.ToTable();


                // Clearing first drops the previous unit's indoor rows. Copying through
                // `ItemArray` places the sorted rows into the stored indoor schema.
                ldtIndoor.Clear();
                foreach (System.Data.DataRow r in CopyTable.Rows)
                {
                    System.Data.DataRow dr = ldtIndoor.NewRow();
                    dr.ItemArray = r.ItemArray;
                    ldtIndoor.Rows.Add(dr);
                }

                // The FM series uses its own calculation with an extra `true` argument, and every
                // other series uses the general one. Both receive `ldtIndoor` by ref.
                if (Utils._Series == enm_Series.FM.ToString())
                {
                    clsOcc.OutdoorSystemizedCalc_FM(Utils._dtRowOutdoor, true, ref ldtIndoor);
                }
                else
                {
                    clsOcc.OutdoorSystemizedCalc(Utils._dtRowOutdoor, ref ldtIndoor);
                }

                // The results are saved before the V2 checks. Those checks can then change only
                // the outdoor status, which is why the outdoor row is saved again at the end of
                // the V2 block.
                Set_Memmory_Outdoor(Utils._dtRowOutdoor);
                Set_Memmory_Indoor(ldtIndoor);

                // 가동대수 증감에 대한 배관검토. 
                //  V2 실내기를 변경하여 Capa를 변경할때 배관경 체크하여 배관경 결정

                if (Utils._Series == enm_Series.V2.ToString())
                {
                    // AddFlg is read from the original grid table `gdt_Outdoor`, not from
                    // `gdt_DOutdoor`. Piping recalculation runs only when a row exists there with
                    // AddFlg 0.
                    DataRow[] drA = gdt_Outdoor.Select(string.Format("Outdr_Index = {0}", li_idx));

                    if (drA.Length != 0 && STC_GLB.Cnvrt_int(0, drA[0]["AddFlg"].ToString()) == 0)
                    {
                        UnitCapaChange_Piping UnitCapaChange_Piping1 = new UnitCapaChange_Piping
                        {
                            dtRowOutoor = Utils._dtRowOutdoor,
                            dtIndoor = ldtIndoor
                        };
                        // `Get_ConnectionIndoor` is called before `Do_UnitCapaChange_Piping` on
                        // the same instance.
                        UnitCapaChange_Piping1.Get_ConnectionIndoor();
                        UnitCapaChange_Piping1.Do_UnitCapaChange_Piping();
                    }

                    string ls_Msg = "", ls_Msg1 = "";
                    // The cooling outdoor temperature is turned back into display text and passed
                    // to both temperature checks.
                    string langTemp = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_C"].ToString()));

                    // Either failed check sets Outdr_Status to 2. The returned messages are not
                    // used here, and a passing check leaves the status unchanged.
                    if (!DA.Check_Temp_ConnectIndoor(Utils._dtRowOutdoor, ldtIndoor, langTemp, out ls_Msg, out ls_Msg1))
                    {
                        Utils._dtRowOutdoor["Outdr_Status"] = 2;
                    }

                    int li_Pos = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
                    if (!DA.Check_Temp_LowPos(Utils._dtRowOutdoor, li_Pos, langTemp, out ls_Msg, out ls_Msg1))
                    {
                        Utils._dtRowOutdoor["Outdr_Status"] = 2;
                    }

                    // The second save stores any status set by the temperature checks.
                    Set_Memmory_Outdoor(Utils._dtRowOutdoor);
                }

                // This runs for every calculated unit, whatever the series, after the indoor rows
                // have been saved.
                Add_PressSensorKit(Utils._dtRowOutdoor, ldtIndoor);
            }
        }

        /// <summary>
        /// Adds the default pressure sensor kit to the indoor table when the outdoor row needs one,
        /// and removes it otherwise.
        /// </summary>
        private void Add_PressSensorKit(System.Data.DataRow pdr_Outdoor, System.Data.DataTable pdt_Indoor)
        {
            if (DA.IsNecessary_PressSensorKit(pdr_Outdoor))
            {
                DA.Put_PressSensorKit_DefaultIndoor(pdt_Indoor);
            }
            else
            {
                DA.Remove_PressSensorKit(pdt_Indoor);
            }
        }
        #endregion 

        #region Set_Memmory_Outdoor()
        /// <summary>
        /// Upserts an outdoor row into `Utils._dstOutdoor.Tables[0]`. `Rows.Find` with two values
        /// requires that table's primary key to be (Outdr_Index, series) in that order. Both insert
        /// and update copy the whole `ItemArray` positionally.
        /// </summary>
        private void Set_Memmory_Outdoor(System.Data.DataRow pdtRow_Outr)
        {
            int li_Outdr_Index = STC_GLB.Cnvrt_int(0, pdtRow_Outr["Outdr_Index"].ToString());
            var dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { li_Outdr_Index, Utils._Series });
            if (dr == null)
            {
                dr = Utils._dstOutdoor.Tables[0].NewRow();
                dr.ItemArray = pdtRow_Outr.ItemArray;

                Utils._dstOutdoor.Tables[0].Rows.Add(dr);
            }
            else
            {
                dr.ItemArray = pdtRow_Outr.ItemArray;
            }
        }

        /// <summary>
        /// For each indoor row, the remote-controller types are validated first, then the row is
        /// upserted, then `Treat_NoNieworkGroupIndoor` is applied to the passed row.
        /// </summary>
        private void Set_Memmory_Indoor(System.Data.DataTable pdt_Indr)
        {
            foreach (System.Data.DataRow r in pdt_Indr.Rows)
            {
                Check_AtatchedRC(r);
                Set_Memmory_Indoor(r);
                DA.Treat_NoNieworkGroupIndoor(r);
            }
            
        }

        /// <summary>
        /// Checks the RC1_Type and RC2_Type columns. A value of 0 or less is left alone. A positive
        /// type that `IsAttachableRC` reports as "0" for this series, indoor type and model is
        /// replaced by the series' default RC type for the indoor type.
        /// </summary>
        private void Check_AtatchedRC(System.Data.DataRow pdtR_Indr)
        {
            for (int i = 0; i < 2; i++)
            {
                string ls_rc = "RC" + (i + 1).ToString() + "_Type";
                if (STC_GLB.Cnvrt_int(0, pdtR_Indr[ls_rc].ToString()) > 0)
                {
                    string ls_chk = STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, pdtR_Indr["INDR_Type"].ToString(), pdtR_Indr["INDR_Model"].ToString(), pdtR_Indr[ls_rc].ToString());
                    if (ls_chk == "0")
                    {
                        pdtR_Indr[ls_rc] = STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, STC_GLB.Cnvrt_int(0, pdtR_Indr["INDR_Type"].ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Upserts an indoor row keyed by (INDR_Index, series). PipeDia is looked up only for newly
        /// inserted rows. An update takes PipeDia from the incoming row like every other column.
        /// Both paths then run the DX-kit copy step.
        /// </summary>
        private void Set_Memmory_Indoor(System.Data.DataRow pdtR_Indr)
        {
            int li_Indr_Index = STC_GLB.Cnvrt_int(0, pdtR_Indr["INDR_Index"].ToString());
            var dr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { li_Indr_Index, Utils._Series });
            if (dr == null)
            {
                dr = Utils._dstIndoor.Tables[0].NewRow();
                dr.ItemArray = pdtR_Indr.ItemArray;
                dr["PipeDia"] = Get_IndoorPipeDia(dr["INDR_Model"].ToString());

                Copy_xxValue4DxKit(dr);
                Utils._dstIndoor.Tables[0].Rows.Add(dr);
            }
            else
            {
                dr.ItemArray = pdtR_Indr.ItemArray;
                Copy_xxValue4DxKit(dr);
            }
        }

        /// <summary>
        /// Applies only to types 30001 and 30002. It mirrors the required capacities into the
        /// xx-prefixed fields and the xCapa fields, and copies Req_* into Rer_*. For CHFlag 1 or 2
        /// it fills the unused mode's blank values with a default and blanks that mode's xCapa
        /// field.
        /// </summary>
        private void Copy_xxValue4DxKit(System.Data.DataRow pdtRow)
        {
            int li_type = STC_GLB.Cnvrt_int(0, pdtRow["INDR_Type"].ToString());
            if (li_type == 30001 || li_type == 30002)
            {
                pdtRow["xxCapaC"] = pdtRow["xRqTC"];
                pdtRow["xxRqTC"] = pdtRow["xRqTC"];
                pdtRow["xxRqSC"] = pdtRow["xRqSC"];

                pdtRow["xxCapaH"] = pdtRow["xRqHC"];
                pdtRow["xxTempH"] = pdtRow["xTempH"];
                pdtRow["xxRqHC"] = pdtRow["xRqHC"];

                pdtRow["Rer_TC"] = pdtRow["Req_TC"];
                pdtRow["Rer_SC"] = pdtRow["Req_SC"];
                pdtRow["Rer_HC"] = pdtRow["Req_HC"];

                pdtRow["xCapaC"] = pdtRow["xRqTC"];
                pdtRow["xCapaH"] = pdtRow["xRqHC"];

                int li_chh = STC_GLB.Cnvrt_int(0, pdtRow["CHFlag"].ToString());
                if (li_chh > 0)
                {
                    if (li_chh == 1)    // 냉풍기인 경우
                    {
                        // CHFlag 1 (marked cooler-only in the existing comment) fills blank
                        // heating fields with the minimum from `get_default_Req_TCHC(8)`. Req_HC
                        // is set as well, but only when xxRqHC was blank.
                        string[] lsAry = get_default_Req_TCHC(8);
                        if (pdtRow["xxCapaH"].ToString() == "")
                        {
                            pdtRow["xxCapaH"] = lsAry[0];
                        }
                        if (pdtRow["xxRqHC"].ToString() == "")
                        {
                            pdtRow["xxRqHC"] = lsAry[0];
                            pdtRow["Req_HC"] = UC.CnvertStdCapacity(lsAry[0]);
                        }
                        pdtRow["xCapaH"] = null;

                    }
                    else if (li_chh == 2)  // 난풍기인 경우
                    {
                        // CHFlag 2 is the mirror case: blank cooling fields take the minimum from
                        // `get_default_Req_TCHC(3)`, and xCapaC is blanked.
                        string[] lsAry = get_default_Req_TCHC(3);
                        if (pdtRow["xxCapaC"].ToString() == "")
                        {
                            pdtRow["xxCapaC"] = lsAry[0];
                        }
                        if (pdtRow["xxRqTC"].ToString() == "")
                        {
                            pdtRow["xxRqTC"] = lsAry[0];
                            pdtRow["Req_TC"] = UC.CnvertStdCapacity(lsAry[0]);
                        }
                        pdtRow["xCapaC"] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a two-element array: the minimum and maximum that `NmTxtDigit` reports after
        /// formatting for the capacity preference with the given index. The callers in this class
        /// use only element 0.
        /// </summary>
        private string[] get_default_Req_TCHC(int pi_idx)
        {
            string[] ls_tchc = { "", "" };

            NewVRF.Modure.NmTxtDigit dd = new NewVRF.Modure.NmTxtDigit(1, 7);
            dd.Do_DigitFormat(enm_Preference.enm_Capacity, 0, pi_idx);
            ls_tchc[0] = dd.minVal.ToString();
            ls_tchc[1] = dd.maxVal.ToString();
            return ls_tchc;

        }
        #endregion

        #region Get_IndoorPipeDia()
        /// <summary>
        /// The model text is parsed to an int before the lookup. When the first returned element is
        /// empty the result is an empty string. Otherwise the result is the two elements joined
        /// with " x ", so {"A","B"} gives "A x B".
        /// </summary>
        private string Get_IndoorPipeDia(string pw_INDR_Model)
        {
            string ls_PipeDia = "";
            NewVRF.Modure.DataAccess_Class DA = new NewVRF.Modure.DataAccess_Class();
            string[] sArray = DA.Get_Indoor_PipeDis(STC_GLB.Cnvrt_int(0, pw_INDR_Model));

            if (sArray[0] != "")
            {
                ls_PipeDia = sArray[0] + " x " + sArray[1];
            }
            return ls_PipeDia;
        }
        #endregion

        #region Set_Non_Connected_Indoor()
        /// <summary>
        /// Walks `gdt_Indoor`, `gdt_DXKit_In` and `gdt_DXKit_Out` in that order. New or changed
        /// rows with Outdr_Index 0 are not reached by `Calc_Capacity_VRF`, so they are saved here
        /// from `gdt_DIndoor`. ModFlg 0 rows only update name and comment, and deleted rows are
        /// ignored.
        /// </summary>
        private void Set_Non_Connected_Indoor()
        {
            System.Data.DataTable dt = null;
            for (int i = 0; i < 3; i++)
            {
                dt = gdt_Indoor;
                if (i == 1)
                {
                    dt = gdt_DXKit_In;
                }
                else if (i == 2)
                {
                    dt = gdt_DXKit_Out;
                }

                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    // -1 : 삭제, 0 : 정보업데이트, 1 : 신규
                    if (STC_GLB.Cnvrt_int(0, dt.Rows[r]["ModFlg"].ToString()) > 0)
                    {
                        if (STC_GLB.Cnvrt_int(0, dt.Rows[r]["Outdr_Index"].ToString()) == 0)
                        {
                            int li_idx = STC_GLB.Cnvrt_int(0, dt.Rows[r]["INDR_Index"].ToString());
                            // Rows not present in `gdt_DIndoor` are skipped. When the model is 0,
                            // xModel is filled with the indoor type's name before the upsert.
                            DataRow[] ldr = gdt_DIndoor.Select(string.Format("INDR_Index = {0}", li_idx));
                            if (ldr.Length == 0) continue;
                            if (STC_GLB.Cnvrt_int(0, ldr[0]["INDR_Model"].ToString()) == 0)
                            {
                                ldr[0]["xModel"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, ldr[0]["INDR_Type"].ToString());
                            }

                            Set_Memmory_Indoor(ldr[0]);
                        }
                    }
                    else if (STC_GLB.Cnvrt_int(0, dt.Rows[r]["ModFlg"].ToString()) == 0)
                    {
                        int li_idx = STC_GLB.Cnvrt_int(0, dt.Rows[r]["INDR_Index"].ToString());
                        // Only an indoor row already stored for this series is touched. Its other
                        // columns are left as stored.
                        var dr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { li_idx, Utils._Series });
                        if (dr == null)
                            continue;
                        else
                        {
                            dr["INDR_UName"] = dt.Rows[r]["INDR_UName"].ToString();
                            dr["INDR_Comment"] = dt.Rows[r]["INDR_Comment"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same work as `Set_Non_Connected_Indoor`, but only for `gdt_Indoor`; the DX-kit
        /// tables are not visited.
        /// </summary>
        private void Set_Non_Connected_Indoor_Old()
        {
            for (int i = 0; i < gdt_Indoor.Rows.Count; i++)
            {
                // -1 : 삭제, 0 : 정보업데이트, 1 : 신규
                if (STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["ModFlg"].ToString()) > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["Outdr_Index"].ToString()) == 0)
                    {
                        int li_idx = STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["INDR_Index"].ToString());
                        DataRow[] ldr = gdt_DIndoor.Select(string.Format("INDR_Index = {0}", li_idx));
                        if (ldr.Length == 0) continue;
                        if (STC_GLB.Cnvrt_int(0, ldr[0]["INDR_Model"].ToString()) == 0)
                        {
                            ldr[0]["xModel"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, ldr[0]["INDR_Type"].ToString());
                        }

                        Set_Memmory_Indoor(ldr[0]);
                    }
                }
                else if (STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["ModFlg"].ToString()) == 0)
                {
                    int li_idx = STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["INDR_Index"].ToString());
                    var dr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { li_idx, Utils._Series });
                    if (dr == null)
                        continue;
                    else
                    {
                        dr["INDR_UName"] = gdt_Indoor.Rows[i]["INDR_UName"].ToString();
                        dr["INDR_Comment"] = gdt_Indoor.Rows[i]["INDR_Comment"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// For outdoor rows with ModFlg 0, copies only the user name and comment into the stored
        /// row, and only when that row exists for the current series.
        /// </summary>
        private void Update_UName_Outdoor()
        {
            for (int i = 0; i < gdt_Outdoor.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, gdt_Outdoor.Rows[i]["ModFlg"].ToString()) == 0)
                {
                    int li_idx = STC_GLB.Cnvrt_int(0, gdt_Outdoor.Rows[i]["Outdr_Index"].ToString());
                    var dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { li_idx, Utils._Series });
                    if (dr == null)
                        continue;
                    else
                    {
                        dr["Outdr_UName"] = gdt_Outdoor.Rows[i]["Outdr_UName"].ToString();
                        dr["Outdr_Comment"] = gdt_Outdoor.Rows[i]["Outdr_Comment"].ToString();
                    }
                }
            }
        }
        #endregion 

        #region Delete_Indoor()
        /// <summary>
        /// Removes indoor rows marked ModFlg -1 whose AddFlg is 0 and that are stored for the
        /// current series. Options, DX-kit connections and room assignments for the index are
        /// cleared first, and the data row is removed last.
        /// </summary>
        private void Delete_Indoor()
        {
            CF_Indoor CFI = new CF_Indoor();
            System.Data.DataRow[] drs = gdt_Indoor.Select("ModFlg = -1");
            for (int i = 0; i < drs.Length; i++)
            {
                if (STC_GLB.Cnvrt_int(0, drs[i]["AddFlg"].ToString()) == 0)
                {
                    int li_idx = STC_GLB.Cnvrt_int(0, drs[i]["INDR_Index"].ToString());
                    var dr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { li_idx, Utils._Series });
                    if (dr != null)
                    {
                        CFI.delIndrOption(li_idx.ToString());
                        STC_GLB.mgo_Dba.Delete_D_DXK_CnctUnt(Utils._Series, li_idx.ToString());
                        CFI.Remove_RoomIndoor_NewIndoor(Utils._Series, li_idx.ToString());
                        Utils._dstIndoor.Tables[0].Rows.Remove(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Removes outdoor rows marked ModFlg -1 with AddFlg 0 and stored for the current series.
        /// Outdoor options, heat-recovery data, wiring rows and user options are cleared first,
        /// then the row itself.
        /// </summary>
        private void Delete_Outdoor()
        {
            System.Data.DataRow[] drs = gdt_Outdoor.Select("ModFlg = -1");
            for (int i = 0; i < drs.Length; i++)
            {
                if (STC_GLB.Cnvrt_int(0, drs[i]["AddFlg"].ToString()) == 0)
                {
                    int li_idx = STC_GLB.Cnvrt_int(0, drs[i]["Outdr_Index"].ToString());
                    var dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { li_idx, Utils._Series });
                    if (dr != null)
                    {
                        STC_GLB.mgo_Dba.Delete_D_OutdrOption(Utils._Series, li_idx.ToString(), 0);
                        CM.Delete_HeatRecoveryInfo(li_idx.ToString());
                        DeleteWiringInfo(li_idx.ToString());

                        STC_GLB.mgo_Dba.Delete_D_UserOption(Utils._Series, li_idx.ToString(), 0);
                        Utils._dstOutdoor.Tables[0].Rows.Remove(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Marks every row in `Tables[4]` with this Outdr_Index as Deleted rather than removing it.
        /// Such rows stay in the table until changes are accepted, except rows still in the Added
        /// state, which `DataRow.Delete` removes at once.
        /// </summary>
        protected void DeleteWiringInfo(string ps_Outdr_Index)
        {
            DataRow[] lDr = Utils._dstOutdoor.Tables[4].Select(string.Format("Outdr_Index = {0} ", ps_Outdr_Index));
            for (int i = lDr.Length - 1; i >= 0; i--)
            {
                lDr[i].Delete();
            }
        }
        #endregion

        #region Is_Dx_Kit_OAU_Status()
        /// <summary>
        /// Uses the file's own kind legend: 0 OAU, 1 DX, 2 AHU. The kind must first be marked
        /// available (value 1). With `pb_DxUse` false that is enough. With true, the matching
        /// preference column must also equal 1, and a kind outside 0–2 falls back to the DX_Use
        /// column.
        /// </summary>
        private bool Is_Dx_Kit_OAU_Status(int pi_Kind, bool pb_DxUse)
        {
            bool lb_result = false;

            // 0 : OAU , 1 : DX, 2 : AHU
            if (CM.Is_IndrType_OAUDx_Available()[pi_Kind] == 1)
            {
                if (pb_DxUse)
                {
                    string w_UseKind = "DX_Use";
                    switch (pi_Kind)
                    {
                        case 0:
                            w_UseKind = "OAU_Use";
                            break;
                        case 1:
                            w_UseKind = "DX_Use";
                            break;
                        case 2:
                            w_UseKind = "AHU_Use";
                            break;
                    }
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][w_UseKind].ToString()) == 1)
                    {
                        lb_result = true;
                    }
                }
                else
                {
                    lb_result = true;
                }
            }

            return lb_result;
        }
        #endregion

        #region Is_DxKit_ReadWorning()
        /// <summary>
        /// Shows message 2967 only when at least one DX-kit row was read, DX kits are available,
        /// and the DX_Use preference is not 1. For example, 2 inlet rows, 0 outlet rows and DX_Use
        /// 0 shows the dialog.
        /// </summary>
        private void Is_DxKit_ReadWorning(int wi_readNos_DxKIn, int wi_readNos_DxKOut)
        {
            if ((wi_readNos_DxKIn + wi_readNos_DxKOut) > 0)
            {
                if (Is_Dx_Kit_OAU_Status(1, false) && Is_Dx_Kit_OAU_Status(1, true) == false)
                {
                    Utils.ShowOKDialog(STC_GLB.mgo_Dba.Get_Language(2967));
                }
            }
        }
        #endregion

        #region Set_DXK_CnctUntData
        /// <summary>
        /// Hands the whole `gdt_DXK_CnctUnt` table to the database layer for the current series.
        /// </summary>
        private void Set_DXK_CnctUntData()
        {
            STC_GLB.mgo_Dba.Ins_D_DXK_CnctUnt(Utils._Series, gdt_DXK_CnctUnt);
        }
        #endregion

        /// <summary>
        /// Disposes the designer `components` container only for an explicit dispose (`disposing`
        /// true), then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
