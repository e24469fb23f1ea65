/*
 * Writes estimate, outdoor-option, indoor-connection and floor data into an Access database by
 * building SQL text with string.Format and passing it to executeQuery or executeSelectQuery. Text
 * values go through StringAdd, and numbers go through the STC_GLB converters and
 * Utils.ConvertDecimalSeparator before they are placed in the SQL, while keys such as Outdr_Index,
 * MDB_Kind and Material_Kind are placed as given. Several methods follow an upsert pattern: a
 * SELECT or a Get_/get_ lookup on the key decides between UPDATE and INSERT. Each method catches
 * its own failures and reports them through SubMessageOut, and methods returning int turn a
 * failure into -1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

// ****************************************************************************************
// *   Fuction Library for Access DB (for 3.6.0.0)
// ****************************************************************************************
namespace NewVRF
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Rewrites every descriptive and price column of one D_Est_UnitPrice row, identified by
        /// Material_Kind, Series, MDB_Kind, Unit_ID, the three SrchKy values and Currency_No. All
        /// values come from pdtRow, so the row must hold every named column or the indexer throws.
        /// Otherwise the result is whatever executeQuery returns.
        /// </summary>
        public int Update_D_Est_UnitPrice(DataRow pdtRow)
        {
            string qry = "";
            int ires = 0;
            try
            {
                // Placeholders {0}-{30} are SET values and {31}-{38} the key. Six price tiers, 0
                // to 5, each carry four numbers (unit price, discount rate, discount amount,
                // price), so tier n fills placeholders 5+4n to 8+4n; for example tier 2 is
                // {13}-{16}.
                qry = @"Update D_Est_UnitPrice
                        Set Model_Name = {0}, Type_Name = {1}, Custun_Code = {2}, Family_Name = {3}, Remarks = {4},
                        Unit_Price0 = {5}, Discount_Rate0 = {6}, Discount_amount0 = {7}, Price0 = {8},
                        Unit_Price1 = {9}, Discount_Rate1 = {10}, Discount_amount1 = {11}, Price1 = {12},
                        Unit_Price2 = {13}, Discount_Rate2 = {14}, Discount_amount2 = {15}, Price2 = {16},
                        Unit_Price3 = {17}, Discount_Rate3 = {18}, Discount_amount3 = {19}, Price3 = {20},
                        Unit_Price4 = {21}, Discount_Rate4 = {22}, Discount_amount4 = {23}, Price4 = {24},
                        Unit_Price5 = {25}, Discount_Rate5 = {26}, Discount_amount5 = {27}, Price5 = {28},
                        Discon_Flg = {29}, disp_Series = {30}
                        Where Material_Kind = {31} And Series = {32} And MDB_Kind = {33} And Unit_ID = {34}
                        And SrchKy1 = {35} And SrchKy2 = {36} And SrchKy3 = {37} And Currency_No = {38}";
                // The argument order must match the placeholder numbers exactly, since
                // string.Format binds by position. Tier values are converted with Cnvrt_Double and
                // then ConvertDecimalSeparator. Material_Kind, MDB_Kind and Currency_No are
                // inserted raw, while the other key strings go through StringAdd.
                qry = string.Format(qry, StringAdd(pdtRow["Model_Name"].ToString()), StringAdd(pdtRow["Type_Name"].ToString()), StringAdd(pdtRow["Custun_Code"].ToString()), StringAdd(pdtRow["Family_Name"].ToString()), StringAdd(pdtRow["Remarks"].ToString()),
                                            Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Unit_Price0"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate0"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_amount0"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Price0"].ToString())),
                                            Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Unit_Price1"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate1"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_amount1"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Price1"].ToString())),
                                            Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Unit_Price2"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate2"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_amount2"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Price2"].ToString())),
                                            Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Unit_Price3"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate3"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_amount3"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Price3"].ToString())),
                                            Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Unit_Price4"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate4"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_amount4"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Price4"].ToString())),
                                            Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Unit_Price5"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate5"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_amount5"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Price5"].ToString())),
                                            STC_GLB.Cnvrt_int(0, pdtRow["Discon_Flg"].ToString()), StringAdd(pdtRow["disp_Series"].ToString()),
                                            pdtRow["Material_Kind"].ToString(), StringAdd(pdtRow["Series"].ToString()), pdtRow["MDB_Kind"].ToString(), StringAdd(pdtRow["Unit_ID"].ToString()),
                                            StringAdd(pdtRow["SrchKy1"].ToString()), StringAdd(pdtRow["SrchKy2"].ToString()), StringAdd(pdtRow["SrchKy3"].ToString()), pdtRow["Currency_No"].ToString());
                ires = executeQuery(qry);
            }
            catch (Exception exp)
            {
                // Failures, including a column missing from pdtRow, are logged with the exception
                // message and reported as -1.
                SubMessageOut(1, "Update_D_Est_UnitPrice Err[" + exp.Message + "]");
                ires = -1;
            }
            return ires;
        }


        /// <summary>
        /// Copies Series into disp_Series for every D_Est_UnitPrice row whose Series differs from
        /// the literal @@@, so rows holding that literal keep their current disp_Series. Returns
        /// the executeQuery result, or -1 on an exception.
        /// </summary>
        public int Update_D_Est_UnitPrice_Series()
        {
            string qry = "";
            int ires = 0;
            try
            {
                qry = @"Update D_Est_UnitPrice Set disp_Series = Series Where Series <> {0}";
                // The comparison literal goes through StringAdd, like every other text value this
                // class places in SQL.
                qry = string.Format(qry, StringAdd("@@@"));
                ires = executeQuery(qry);
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "Update_D_Est_UnitPrice_Series: " + exp.Message.ToString());
                ires = -1;
            }
            return ires;
        }

        /// <summary>
        /// Adds a quantity to one D_Estination line, or creates the line when its key is not found.
        /// ps_Key supplies the values: index 0 is Outdr_Index, 1 Series, 2 MDB_Kind, 4
        /// Material_Kind, 5 Unit_ID, 6 the quantity and 7 a model name used only on the kind
        /// 5/11/16 insert. p_dtRow is read only for TypeNo, yet a null p_dtRow makes the call
        /// return 0 without touching the database.
        /// </summary>
        public int UpInsert_D_Estination_Quantity(string[] ps_Key, DataRow p_dtRow)
        {
            NewVRF.Modure.UnitConversion cls_UConv = new NewVRF.Modure.UnitConversion();

            int ists = 0;
            string qry = "";
            DataTable rdt = null;

            if (p_dtRow == null)
            {
                return 0;
            }

            try
            {
                // An empty Outdr_Index at ps_Key[0] skips all work and leaves the result at 0.
                if (ps_Key[0] != "")
                {

                    // exist data checking
                    qry =
                        " SELECT * FROM D_Estination" +
                        " WHERE Outdr_Index = {0} And Series = {1} And MDB_Kind = {2} And Material_Kind = {3}" +
                        " And Unit_ID = {4}";
                    // ps_Key[4] (Material_Kind) fills placeholder {3} and ps_Key[5] (Unit_ID)
                    // fills {4}, so the array index and the placeholder number differ from {3} on.
                    qry = string.Format(qry, ps_Key[0], StringAdd(ps_Key[1]), ps_Key[2], ps_Key[4], StringAdd(ps_Key[5]));
                    // Only the returned count is used, and the fetched table is released at once,
                    // so idt > 0 simply means the key already exists.
                    int idt = executeSelectQuery(qry, ref rdt);
                    releaseDataTable(ref rdt);

                    // Existing lines accumulate rather than being replaced: with Quantity 3 stored
                    // and ps_Key[6] equal to 2, the update leaves Quantity 5. Calling again with
                    // the same key adds the amount again.
                    if (idt > 0)
                    {
                        // Update
                        qry =
                            " UPDATE D_Estination " +
                            " SET Quantity = Quantity + {5} " +
                            " WHERE Outdr_Index = {0} And Series = {1} And MDB_Kind = {2} And Material_Kind = {3}" +
                            " And Unit_ID = {4}";
                        // The increment is ps_Key[6] converted with Cnvrt_Double and
                        // ConvertDecimalSeparator, the same value the insert paths store as the
                        // starting Quantity.
                        qry = string.Format(qry, ps_Key[0], StringAdd(ps_Key[1]), ps_Key[2], ps_Key[4], StringAdd(ps_Key[5]), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(ps_Key[6])));

                    }
                    else if ((ps_Key[4] == "5") || (ps_Key[4] == "11") || (ps_Key[4] == "16"))
                    {
                        // Only Material_Kind 5, 11 and 16 reach this branch, and they also store
                        // Model_Name and a Type_Name chosen here. sPiping starts as language text
                        // 119 and keeps it for kind 11. Kind 5 replaces it with the enum member
                        // name, inch when the preference Piping value converts to nonzero and mm
                        // otherwise. Kind 16 uses language text 1522, or 1523 when p_dtRow's
                        // TypeNo converts to 2.
                        string sPiping = STC_GLB.mgo_Dba.Get_Language(119);
                        if (ps_Key[4] == "5")
                        {
                            // Reads row 0 of Utils._dtPrefernce, so that table needs at least one
                            // row with a Piping column whenever a kind 5 line is inserted;
                            // otherwise the indexer throws and -1 is returned.
                            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) != 0)
                            {
                                sPiping = enm_Piping.inch.ToString();
                            }
                            else
                            {
                                sPiping = enm_Piping.mm.ToString();
                            }
                        }
                        else if (ps_Key[4] == "16")
                        {
                            sPiping = STC_GLB.mgo_Dba.Get_Language(1522);
                            if (STC_GLB.Cnvrt_int(0, p_dtRow["TypeNo"].ToString()) == 2)
                            {
                                sPiping = STC_GLB.mgo_Dba.Get_Language(1523);
                            }
                        }
                        // Insert
                        qry = @"
Insert Into D_Estination 
(
  Outdr_Index, Series, MDB_Kind, Material_Kind, Unit_ID
  , Quantity, Model_Name, Type_Name
) Values 
(
  {0}, {1}, {2}, {3}, {4}
  , {5}, {6}, {7}
)";

                        // sPiping becomes the Type_Name of the new line, and ps_Key[7] the
                        // Model_Name.
                        qry = string.Format(qry, ps_Key[0], StringAdd(ps_Key[1]), ps_Key[2], ps_Key[4], StringAdd(ps_Key[5])
                                                    , Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(ps_Key[6])), StringAdd(ps_Key[7]), StringAdd(sPiping)
                                                );
                    }
                    else
                    {
                        // Insert
                        qry = @"
Insert Into D_Estination 
(
  Outdr_Index, Series, MDB_Kind, Material_Kind, Unit_ID
  , Quantity
) Values 
(
  {0}, {1}, {2}, {3}, {4}
  , {5}
)";

                        qry = string.Format(qry, ps_Key[0], StringAdd(ps_Key[1]), ps_Key[2], ps_Key[4], StringAdd(ps_Key[5]), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(ps_Key[6])));
                    }

                    // Exactly one statement runs, from whichever branch was taken. The result is
                    // that statement's executeQuery value, 0 when ps_Key[0] was empty, or -1 after
                    // an exception.
                    ists = executeQuery(qry);
                }
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "UpInsert_D_Est_UnitPrice: " + exp.Message.ToString());
                ists = -1;
            }
            return ists;
        }

        /// <summary>
        /// Refreshes the descriptive and pricing columns of D_Estination lines from D_Est_UnitPrice
        /// for one currency, always using the tier-0 unit price, discount rate and discount amount.
        /// Four UPDATE ... LEFT JOIN statements run in sequence, one per group of Material_Kind
        /// values. Each group matches on a different set of key columns.
        /// </summary>
        public int Update_D_Estination_CustunCD(int pi_Currency_No)
        {
            string qry = "";
            int ires = 0;
            try
            {
                // Kinds 1, 2, 3, 4, 8, 12, 13, 14 and 15 match on all four keys: Material_Kind,
                // Unit_ID, MDB_Kind and Series.
                qry = @"Update D_Estination 
                        LEFT JOIN D_Est_UnitPrice ON (D_Estination.Material_Kind = D_Est_UnitPrice.Material_Kind) AND (D_Estination.Unit_ID = D_Est_UnitPrice.Unit_ID) 
                                                 AND (D_Estination.MDB_Kind = D_Est_UnitPrice.MDB_Kind) AND (D_Estination.Series = D_Est_UnitPrice.Series) 
                        Set D_Estination.Model_Name = D_Est_UnitPrice.Model_Name, D_Estination.Type_Name = D_Est_UnitPrice.Type_Name, D_Estination.Custun_Code = D_Est_UnitPrice.Custun_Code,
                            D_Estination.Family_Name = D_Est_UnitPrice.Family_Name, D_Estination.Remarks = D_Est_UnitPrice.Remarks, D_Estination.Unit_Price = D_Est_UnitPrice.Unit_Price0,
                            D_Estination.Discount_Rate = D_Est_UnitPrice.Discount_Rate0, D_Estination.Discount_amount = D_Est_UnitPrice.Discount_amount0 
                        WHERE D_Estination.Material_Kind in  (1, 2, 3, 4, 8, 12, 13, 14, 15) And Currency_No = {0}";
                qry = string.Format(qry, pi_Currency_No);
                // Each executeQuery result replaces the previous one in ires, so only the last
                // statement's result is returned. An exception at any step skips the remaining
                // statements and returns -1.
                ires = executeQuery(qry);

                // Kinds 6, 7, 9 and 10 match without Series, so a price row with the same
                // Material_Kind, Unit_ID and MDB_Kind under any series can supply the values.
                qry = @"Update D_Estination 
                        LEFT JOIN D_Est_UnitPrice ON (D_Estination.Material_Kind = D_Est_UnitPrice.Material_Kind) AND (D_Estination.Unit_ID = D_Est_UnitPrice.Unit_ID) 
                                                 AND (D_Estination.MDB_Kind = D_Est_UnitPrice.MDB_Kind)
                        Set D_Estination.Model_Name = D_Est_UnitPrice.Model_Name, D_Estination.Type_Name = D_Est_UnitPrice.Type_Name, D_Estination.Custun_Code = D_Est_UnitPrice.Custun_Code,
                            D_Estination.Family_Name = D_Est_UnitPrice.Family_Name, D_Estination.Remarks = D_Est_UnitPrice.Remarks, D_Estination.Unit_Price = D_Est_UnitPrice.Unit_Price0,
                            D_Estination.Discount_Rate = D_Est_UnitPrice.Discount_Rate0, D_Estination.Discount_amount = D_Est_UnitPrice.Discount_amount0 
                        WHERE (D_Estination.Material_Kind = 6 
                          Or D_Estination.Material_Kind = 7 
                          Or D_Estination.Material_Kind = 9 
                          Or D_Estination.Material_Kind = 10) And Currency_No = {0}";
                qry = string.Format(qry, pi_Currency_No);
                ires = executeQuery(qry);

                // Kinds 5, 11 and 16 match on Material_Kind and Unit_ID only, ignoring both
                // MDB_Kind and Series.
                qry = @"Update D_Estination 
                        LEFT JOIN D_Est_UnitPrice ON (D_Estination.Material_Kind = D_Est_UnitPrice.Material_Kind) AND (D_Estination.Unit_ID = D_Est_UnitPrice.Unit_ID) 
                        Set D_Estination.Model_Name = D_Est_UnitPrice.Model_Name, D_Estination.Type_Name = D_Est_UnitPrice.Type_Name, D_Estination.Custun_Code = D_Est_UnitPrice.Custun_Code,
                            D_Estination.Family_Name = D_Est_UnitPrice.Family_Name, D_Estination.Remarks = D_Est_UnitPrice.Remarks, D_Estination.Unit_Price = D_Est_UnitPrice.Unit_Price0,
                            D_Estination.Discount_Rate = D_Est_UnitPrice.Discount_Rate0, D_Estination.Discount_amount = D_Est_UnitPrice.Discount_amount0 
                        WHERE D_Estination.Material_Kind in  (5, 11, 16) And Currency_No = {0}";
                qry = string.Format(qry, pi_Currency_No);
                ires = executeQuery(qry);

                // Option
                qry = @"Update D_Estination 
                        LEFT JOIN D_Est_UnitPrice ON (D_Estination.Material_Kind = D_Est_UnitPrice.Material_Kind) AND (D_Estination.Unit_ID = D_Est_UnitPrice.Unit_ID) 
                        Set D_Estination.Model_Name = D_Est_UnitPrice.Model_Name, D_Estination.Type_Name = D_Est_UnitPrice.Type_Name, D_Estination.Custun_Code = D_Est_UnitPrice.Custun_Code,
                            D_Estination.Family_Name = D_Est_UnitPrice.Family_Name, D_Estination.Remarks = D_Est_UnitPrice.Remarks, D_Estination.Unit_Price = D_Est_UnitPrice.Unit_Price0,
                            D_Estination.Discount_Rate = D_Est_UnitPrice.Discount_Rate0, D_Estination.Discount_amount = D_Est_UnitPrice.Discount_amount0 
                        WHERE D_Estination.Material_Kind = 100 And Currency_No = {0}";
                // Material_Kind 100 is matched the same way as the previous group, on
                // Material_Kind and Unit_ID alone.
                qry = string.Format(qry, pi_Currency_No);
                ires = executeQuery(qry);
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "Update_D_Estination_CustunCD Err[" + exp.Message + "]");
                ires = -1;
            }
            return ires;

        }


        /// <summary>
        /// Writes only the Price column of the D_Estination line keyed by pdtRow's Outdr_Index,
        /// Series, MDB_Kind, Material_Kind and Unit_ID. The value comes from pd_price, not from the
        /// row. A null row returns 0 with no database call.
        /// </summary>
        public int Update_D_Estination_Price(DataRow pdtRow, double pd_price)
        {
            string qry = "";
            int ires = 0;

            if (pdtRow == null)
            {
                return 0;
            }

            try
            {
                qry =
                    " UPDATE D_Estination SET Price = {5} " +
                    " WHERE Outdr_Index = {0} And Series = {1} And MDB_Kind = {2} And Material_Kind = {3}" +
                    " And Unit_ID = {4}";
                qry = string.Format(qry, pdtRow["Outdr_Index"].ToString(), StringAdd(pdtRow["Series"].ToString()), pdtRow["MDB_Kind"].ToString(), pdtRow["Material_Kind"].ToString(), StringAdd(pdtRow["Unit_ID"].ToString()), Utils.ConvertDecimalSeparator(pd_price));
                ires = executeQuery(qry);

            }
            catch (Exception exp)
            {
                SubMessageOut(1, "Update_D_Estination_Price: " + exp.Message.ToString());
                ires = -1;
            }
            return ires;
        }

        /// <summary>
        /// Writes a table of estimate lines into D_Estination. With pi_way 1 only pending changes
        /// are applied, in the order deletions, modifications, additions. Any other pi_way treats
        /// every non-deleted row as current and upserts it after a key lookup. pi_kind is passed
        /// through to Update_D_Estination and Ins_D_Estination. Per-row results are not collected,
        /// so the return is 0 unless an exception reaches the catch, which gives -1.
        /// </summary>
        public int UpInsert_D_Estination(int pi_way, int pi_kind, DataTable p_dttbl)
        {
            int ires = 0;
            string qry = "";
            DataTable rdt = null;

            if (p_dttbl == null)
            {
                return 0;
            }


            try
            {
                if (pi_way == 1) // delta
                {
                    // Delete
                    DataTable tmpdtt = p_dttbl.GetChanges(DataRowState.Deleted);
                    if (tmpdtt != null)
                    {
                        // GetChanges returns a copy, and the field values of a Deleted row cannot
                        // be read in its current version. Rejecting changes on the copy restores
                        // those rows so Delete_D_Estination can read their keys, while p_dttbl
                        // itself keeps its pending deletions.
                        tmpdtt.RejectChanges();
                        foreach (DataRow dtRow in tmpdtt.Rows)
                        {
                            Delete_D_Estination(dtRow);
                        }
                    }

                    // Modified
                    tmpdtt = p_dttbl.GetChanges(DataRowState.Modified);
                    // Modified rows go through Update_D_Estination, which rewrites the whole line
                    // from the row's current values.
                    if (tmpdtt != null)
                    {
                        foreach (DataRow dtRow in tmpdtt.Rows)
                        {
                            Update_D_Estination(pi_kind, dtRow);
                        }
                    }

                    // Added
                    tmpdtt = p_dttbl.GetChanges(DataRowState.Added);
                    // Added rows go straight to Ins_D_Estination, without the existence check used
                    // in the full mode below.
                    if (tmpdtt != null)
                    {
                        foreach (DataRow dtRow in tmpdtt.Rows)
                        {
                            Ins_D_Estination(pi_kind, dtRow);
                        }
                    }

                }
                else
                {
                    // Full mode visits every row but skips Deleted ones, whose fields cannot be
                    // read and which this mode does not remove from the database.
                    foreach (DataRow dtRow in p_dttbl.Rows)
                    {
                        if (dtRow.RowState != DataRowState.Deleted)
                        {
                            // exist data checking
                            qry =
                                " SELECT * FROM D_Estination" +
                                " WHERE Outdr_Index = {0} And Series = {1} And MDB_Kind = {2} And Material_Kind = {3}" +
                                " And Unit_ID = {4}";
                            qry = string.Format(qry, dtRow["Outdr_Index"].ToString(), StringAdd(dtRow["Series"].ToString()), dtRow["MDB_Kind"].ToString(), dtRow["Material_Kind"].ToString(), StringAdd(dtRow["Unit_ID"].ToString()));
                            // As in UpInsert_D_Estination_Quantity, existence is decided from the
                            // row count alone, and the fetched rows are released immediately.
                            int idt = executeSelectQuery(qry, ref rdt);
                            releaseDataTable(ref rdt);

                            if (idt > 0)
                            {
                                // Update
                                Update_D_Estination(pi_kind, dtRow);
                            }
                            else
                            {
                                // Insert
                                Ins_D_Estination(pi_kind, dtRow);
                            }

                        }
                    }
                }

            }
            catch (Exception exp)
            {
                SubMessageOut(1, "UpInsert_D_Est_UnitPrice: " + exp.Message.ToString());
                ires = -1;
            }
            return ires;


        }

        /// <summary>
        ///  Update D_Estination
        /// </summary>
        /// <param name="pi_kind"></param>
        /// <param name="pdtRow"></param>
        /// <returns></returns>
        public int Update_D_Estination(int pi_kind, DataRow pdtRow)
        {
            int ires = 0;
            string qry = "";

            // A null row returns 0 without touching the database.
            if (pdtRow == null)
            {
                return 0;
            }

            // With pi_kind 1, the discount amount, quantity and price are read from
            // Sum_Discount_amount, Sum_Quantity and Sum_Price, but they are still written to the
            // plain Discount_amount, Quantity and Price columns. For example, a row with
            // Sum_Quantity 4 and Quantity 1 stores 4 when pi_kind is 1 and 1 otherwise.
            string sDiscount = "Discount_amount";
            string sQty = "Quantity";
            string sPrice = "Price";

            if (pi_kind == 1)
            {
                sDiscount = "Sum_Discount_amount";
                sQty = "Sum_Quantity";
                sPrice = "Sum_Price";
            }


            try
            {
                // Overwrites every descriptive, price and tax column, plus disp_Series, on the
                // line matched by the five key columns {0}-{4}. The row must carry all these
                // columns, or the indexer throws and -1 is returned.
                qry =
                    " UPDATE D_Estination SET Model_Name = {5},  Type_Name = {6},  Custun_Code = {7},  Family_Name = {8}, " +
                    " Remarks = {9},  Unit_Price = {10}, Discount_Rate = {11}, Discount_amount = {12}, Quantity = {13}, " +
                    "Price = {14}, Tax = {15}, disp_Series = {16} " +
                    " WHERE Outdr_Index = {0} And Series = {1} And MDB_Kind = {2} And Material_Kind = {3}" +
                    " And Unit_ID = {4}";
                qry = string.Format(qry, pdtRow["Outdr_Index"].ToString(), StringAdd(pdtRow["Series"].ToString()), pdtRow["MDB_Kind"].ToString(), pdtRow["Material_Kind"].ToString(), StringAdd(pdtRow["Unit_ID"].ToString())
                                        , StringAdd(pdtRow["Model_Name"].ToString()), StringAdd(pdtRow["Type_Name"].ToString()), StringAdd(pdtRow["Custun_Code"].ToString()), StringAdd(pdtRow["Family_Name"].ToString()), StringAdd(pdtRow["Remarks"].ToString())
                                        , Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Unit_Price"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow[sDiscount].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow[sQty].ToString()))
                                        , Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow[sPrice].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Tax"].ToString())), StringAdd(pdtRow["disp_Series"].ToString())
                                    );
                ires = executeQuery(qry);
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "Update_D_Estination: " + exp.Message.ToString());
                ires = -1;
            }
            return ires;
        }

        /// <summary>
        /// Upserts every row of an option table through UpInsert_OutdoorOption, converting Kind,
        /// SeqNo, Optn_ID and Nos to integers first. Per-row results are discarded. An exception on
        /// any row ends the loop, so later rows are not written and the error is only logged.
        /// </summary>
        public void set_OutdoorOption(DataTable pdt_tbl)
        {
            if (pdt_tbl == null)
            {
                return;
            }

            try
            {
                foreach (DataRow dtRow in pdt_tbl.Rows)
                {
                    int li_Kind = STC_GLB.Cnvrt_int(0, dtRow["Kind"].ToString());
                    int li_SeqNo = STC_GLB.Cnvrt_int(0, dtRow["SeqNo"].ToString());
                    int li_Optn_ID = STC_GLB.Cnvrt_int(0, dtRow["Optn_ID"].ToString());
                    int li_Nos = STC_GLB.Cnvrt_int(0, dtRow["Nos"].ToString());

                    UpInsert_OutdoorOption(dtRow["Series"].ToString(), dtRow["Outdr_Index"].ToString(), li_Kind, li_SeqNo, li_Optn_ID, li_Nos);

                }
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "set_OutdoorOption: " + exp.Message.ToString());
            }

        }

        /// <summary>
        /// Single-row form of the loop above, with the same column requirements and the same
        /// logging on failure.
        /// </summary>
        public void set_OutdoorOption(DataRow pdt_Row)
        {
            if (pdt_Row == null)
            {
                return;
            }

            try
            {
                int li_Kind = STC_GLB.Cnvrt_int(0, pdt_Row["Kind"].ToString());
                int li_SeqNo = STC_GLB.Cnvrt_int(0, pdt_Row["SeqNo"].ToString());
                int li_Optn_ID = STC_GLB.Cnvrt_int(0, pdt_Row["Optn_ID"].ToString());
                int li_Nos = STC_GLB.Cnvrt_int(0, pdt_Row["Nos"].ToString());

                UpInsert_OutdoorOption(pdt_Row["Series"].ToString(), pdt_Row["Outdr_Index"].ToString(), li_Kind, li_SeqNo, li_Optn_ID, li_Nos);

            }
            catch (Exception exp)
            {
                SubMessageOut(1, "set_OutdoorOption: " + exp.Message.ToString());
            }

        }

        /// <summary>
        /// Keeps one D_OutdrOption row per Series, Outdr_Index, Kind, SeqNo and Optn_ID.
        /// Get_D_OutdrOption looks the key up: an existing row has only Nos replaced, and a missing
        /// one is inserted with all six values. Unlike the quantity upsert above, Nos is set rather
        /// than added, so repeating a call leaves the same value. Returns the executeQuery result,
        /// or -1 on an exception.
        /// </summary>
        public int UpInsert_OutdoorOption(string ps_Series, string ps_Outdr_Index, int pi_Kind, int pi_SeqNo, int pi_Optn_ID, int pi_Nos)
        {
            string qry = "";
            int ires = 0;

            try
            {
                // exist data checking
                if (Get_D_OutdrOption(ps_Series, ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID).Rows.Count > 0)
                {
                    // Update
                    qry = @"Update D_OutdrOption 
                            Set Nos = {5}
                            Where Series = {0} And Outdr_Index = {1} And Kind = {2}
                            And SeqNo = {3} And Optn_ID = {4}";

                    // Arguments 0-4 are the key and argument 5 is Nos, the same order the insert
                    // below uses.
                    qry = string.Format(qry, StringAdd(ps_Series), ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID, pi_Nos);
                    ires = executeQuery(qry);
                }
                else
                {
                    // Insert

                    qry = @"
Insert Into D_OutdrOption 
(
  Series, Outdr_Index, Kind, SeqNo, Optn_ID, Nos
) Values 
(
   {0}, {1}, {2}, {3}, {4}, {5}
)";

                    qry = string.Format(qry, StringAdd(ps_Series), ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID, pi_Nos);
                    ires = executeQuery(qry);
                }
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "UpInsert_OutdoorOption: " + exp.Message.ToString());
                ires = -1;
            }
            return ires;

        }

        /// <summary>
        /// Detaches every indoor unit of one series from the given outdoor index. Each matching
        /// D_Indoor row gets Outdr_Index, CnectOrder and Indr_Status set to 0, and, depending on
        /// the row's own values, some further columns are cleared. Errors are only logged, and
        /// nothing is returned.
        /// </summary>
        public void Reset_ConnectIndoor(string ps_Series, string ps_Outdr_Index)
        {
            DataTable rdt = null;
            string qry = "";

            try
            {
                // Get Indoor data
                qry = @"SELECT * FROM D_Indoor WHERE Series = {0} AND Outdr_Index = {1}";
                qry = string.Format(qry, StringAdd(ps_Series), ps_Outdr_Index);
                executeSelectQuery(qry, ref rdt);
                // The fetched rows are copied before releaseDataTable, so the loop still has them
                // after the release. The copy also keeps each row's original values while the
                // loop's UPDATEs set Outdr_Index to 0 in the database.
                DataTable Tmpdt = rdt.Copy();
                releaseDataTable(ref rdt);

                foreach (DataRow dtRow in Tmpdt.Rows)
                {
                    // The SET list is built from pieces that each end with a comma. The final
                    // Indr_Status piece closes the list and adds the WHERE clause, so the optional
                    // pieces can be appended in any combination.
                    qry = "Update D_Indoor Set Outdr_Index = 0, CnectOrder = 0,";

                    // TC　Reset
                    if (STC_GLB.Cnvrt_int(0, dtRow["INDR_Type"].ToString()) < 30000)
                    {
                        qry += " Act_TC = 0, Act_SC = 0, Act_HC = 0,";
                    }

                    // Act_TC, Act_SC and Act_HC are cleared only when INDR_Type converts below
                    // 30000, and INDR_Model with Rer_TC, Rer_SC and Rer_HC only when MA_Flag is
                    // not 1. For example, INDR_Type 20000 with MA_Flag 1 produces SET Outdr_Index
                    // = 0, CnectOrder = 0, Act_TC = 0, Act_SC = 0, Act_HC = 0, Indr_Status = 0.
                    if (STC_GLB.Cnvrt_int(0, dtRow["MA_Flag"].ToString()) != 1)
                    {
                        qry += " INDR_Model = 0, Rer_TC = 0, Rer_SC = 0, Rer_HC = 0,";
                    }

                    qry += " Indr_Status = 0 WHERE Series = {0} AND Outdr_Index = {1} And INDR_Index = {2}";

                    // Each statement matches one indoor row by its INDR_Index together with the
                    // Series and Outdr_Index passed in.
                    qry = string.Format(qry, StringAdd(ps_Series), ps_Outdr_Index, dtRow["INDR_Index"].ToString());
                    executeQuery(qry);
                }
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "Reset_ConnectIndoor Err[" + exp.Message + "]");
            }
        }


        /// <summary>
        /// Writes visibility settings from p_dtbl into M_FloorItem_Visible, one statement per
        /// Item_Index. Items 1 and 2 are never written. For other items that already exist in the
        /// table, Msg_No and PreferenceNo decide which columns are updated besides Item_Visible. A
        /// failing row ends the loop and is only logged.
        /// </summary>
        public void Update_M_FloorItem_Visible(DataTable p_dtbl)
        {
            string qry = "";

            try
            {
                foreach (DataRow dtRow in p_dtbl.Rows)
                {
                    bool blv_gut = true;
                    int li_ItemIndex = STC_GLB.Cnvrt_int(0, dtRow["Item_Index"].ToString());
                    int li_MsgNo = STC_GLB.Cnvrt_int(0, dtRow["Msg_No"].ToString());
                    int li_Pref = STC_GLB.Cnvrt_int(0, dtRow["PreferenceNo"].ToString());

                    // blv_gut is the only gate on running the statement, and it is false just for
                    // Item_Index 1 and 2.
                    if ((li_ItemIndex == 1) || (li_ItemIndex == 2))
                    {
                        blv_gut = false;
                    }
                    else
                    {
                        blv_gut = true;
                    }

                    // exist data check
                    if (get_M_FloorItem_Visible(li_ItemIndex).Rows.Count > 0)
                    {
                        // A -1 in Msg_No lets Item_Name be written, and a -1 in PreferenceNo lets
                        // Item_Unit be written. Both at -1 updates name, unit and visibility. A
                        // Msg_No other than -1 with PreferenceNo -1 updates only Item_Unit and
                        // Item_Visible. Neither at -1 updates Item_Visible alone.
                        if ((li_MsgNo == -1) && (li_Pref == -1))
                        {
                            qry = @"UPDATE M_FloorItem_Visible Set Item_Name = {0}, Item_Unit = {1}, Item_Visible = {2} Where Item_Index = {3}";
                            qry = string.Format(qry, StringAdd(dtRow["Item_Name"].ToString()), StringAdd(dtRow["Item_Unit"].ToString()),
                                                     STC_GLB.Cnvrt_int(0, dtRow["Item_Visible"].ToString()), li_ItemIndex);

                        }
                        else if ((li_MsgNo == -1) && (li_Pref != -1))
                        {
                            qry = @"UPDATE M_FloorItem_Visible Set Item_Name = {0}, Item_Visible = {1} Where Item_Index = {2}";
                            qry = string.Format(qry, StringAdd(dtRow["Item_Name"].ToString()), STC_GLB.Cnvrt_int(0, dtRow["Item_Visible"].ToString()), li_ItemIndex);
                        }
                        else if ((li_MsgNo != -1) && (li_Pref == -1))
                        {
                            qry = @"UPDATE M_FloorItem_Visible Set Item_Unit = {0}, Item_Visible = {1} Where Item_Index = {2}";
                            qry = string.Format(qry, StringAdd(dtRow["Item_Unit"].ToString()), STC_GLB.Cnvrt_int(0, dtRow["Item_Visible"].ToString()), li_ItemIndex);
                        }
                        else
                        {
                            qry = @"UPDATE M_FloorItem_Visible Set Item_Visible = {0} Where Item_Index = {1}";
                            qry = string.Format(qry, STC_GLB.Cnvrt_int(0, dtRow["Item_Visible"].ToString()), li_ItemIndex);
                        }
                    }

                    if (blv_gut)
                    {
                        executeQuery(qry);
                    }
                }
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "Update_M_FloorItem_Visible: " + exp.Message.ToString());
            }
        }

        /// <summary>
        /// Applies a floor table to D_Floor. Ceilling_Height, Floor_Height and LowestUnder are
        /// optional columns that default to 0 when absent. Without a Delflg column the table is
        /// insert-only. With Delflg, each row is deleted, updated or inserted according to its flag
        /// and whether its FloorIndex already exists. A failure is logged and stops the remaining
        /// rows.
        /// </summary>
        public void UpInsert_D_Floor(DataTable p_dtbl)
        {
            string qry = "";
            DataTable rdt = null;
            try
            {
                for (int i = 0; i < p_dtbl.Rows.Count; i++)
                {
                    double ld_CierHigh = 0;
                    double ld_FloorHigh = 0;
                    if (p_dtbl.Columns.Contains("Ceilling_Height"))
                    {
                        ld_CierHigh = STC_GLB.Cnvrt_Double(p_dtbl.Rows[i]["Ceilling_Height"].ToString());
                    }

                    if (p_dtbl.Columns.Contains("Floor_Height"))
                    {
                        ld_FloorHigh = STC_GLB.Cnvrt_Double(p_dtbl.Rows[i]["Floor_Height"].ToString());
                    }

                    int li_LowestUnder = 0;

                    if (p_dtbl.Columns.Contains("LowestUnder"))
                    {
                        li_LowestUnder = STC_GLB.Cnvrt_int(0, p_dtbl.Rows[i]["LowestUnder"].ToString());
                    }
                    // qry is cleared for every row, so a row that matches no branch runs nothing
                    // instead of repeating the previous row's statement.
                    qry = "";

                    int li_FloorIndex = STC_GLB.Cnvrt_int(0, p_dtbl.Rows[i]["FloorIndex"].ToString());
                    // Insert-only mode: a FloorIndex that already exists is left untouched, so
                    // changed names or heights for it are not written.
                    if (!p_dtbl.Columns.Contains("Delflg"))
                    {
                        // exist data checking
                        if (get_D_Floor(li_FloorIndex).Rows.Count == 0)
                        {
                            qry = "Insert Into D_Floor" +
                              " (  FloorIndex, FloorName, Ceilling_Height, Floor_Height, LowestUnder )" +
                              " Values" +
                              " (  {0}, {1}, {2}, {3}, {4})";
                            qry = string.Format(qry, li_FloorIndex, StringAdd(p_dtbl.Rows[i]["FloorName"].ToString()), Utils.ConvertDecimalSeparator(ld_CierHigh), Utils.ConvertDecimalSeparator(ld_FloorHigh), li_LowestUnder.ToString());
                        }
                    }
                    else // delta
                    {
                        // Delta mode: an existing floor with Delflg 1 is deleted, and with any
                        // other value is updated. A floor not yet stored is inserted only when
                        // Delflg is 0, so one flagged 1 or 2 is ignored.
                        int li_delFlg = STC_GLB.Cnvrt_int(0, p_dtbl.Rows[i]["Delflg"].ToString());
                        // exist data checking
                        if (get_D_Floor(li_FloorIndex).Rows.Count > 0)
                        {
                            if (li_delFlg == 1)
                            {
                                // Data Del
                                qry = @"DELETE * from D_Floor WHERE FloorIndex = {0}";
                                qry = string.Format(qry, li_FloorIndex);

                            }
                            else
                            {
                                // Update
                                qry = @"UPDATE D_Floor SET FloorName = {0}, Ceilling_Height = {2}, Floor_Height = {3}, LowestUnder = {4}
                                                    WHERE FloorIndex = {1}";

                                // The placeholders are not in column order: {1} is FloorIndex in
                                // the WHERE clause, so FloorIndex is passed second while the two
                                // heights and LowestUnder fill {2}-{4}.
                                qry = string.Format(qry, StringAdd(p_dtbl.Rows[i]["FloorName"].ToString()), li_FloorIndex, Utils.ConvertDecimalSeparator(ld_CierHigh), Utils.ConvertDecimalSeparator(ld_FloorHigh), li_LowestUnder.ToString());

                            }

                        }
                        else
                        {
                            if (li_delFlg == 0)
                            {
                                qry = "Insert Into D_Floor" +
                                  " (  FloorIndex, FloorName, Ceilling_Height, Floor_Height, LowestUnder )" +
                                  " Values" +
                                  " (  {0}, {1}, {2}, {3}, {4})";
                                qry = string.Format(qry, li_FloorIndex, StringAdd(p_dtbl.Rows[i]["FloorName"].ToString()), Utils.ConvertDecimalSeparator(ld_CierHigh), Utils.ConvertDecimalSeparator(ld_FloorHigh), li_LowestUnder.ToString());
                            }
                        }
                    }

                    if (qry != "")
                    {
                        executeQuery(qry);
                    }
                }
                releaseDataTable(ref rdt);
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "UpInsert_D_Floor: " + exp.Message.ToString());
            }
        }

    }
}
