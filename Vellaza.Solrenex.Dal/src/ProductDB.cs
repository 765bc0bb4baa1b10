/*
 * Reads and writes product records through ADO.NET commands against the database's product
 * procedures and one table-valued function. Every public method follows the same pattern: get a
 * fresh command from AppConfiguration.CreateCommand, set a procedure name or SQL text, add
 * parameters (mostly through Helpers.CreateParameter), open the connection, execute, then map rows
 * to Product with FillDataRecord or FillDataRecordSearchMaterials. No state is shared between
 * calls: all methods are static and each builds and disposes its own command. GetList and
 * SelectCountForGetList call the same procedure with the same criteria parameters, so a list and
 * its count agree only when both are built from the same ProductCriteria.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using System.Data.SqlClient;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Holds only static methods and no fields, so no call depends on an earlier one and each
    /// method stands alone with its own command and connection.
    /// </summary>
    public class ProductDB
    {
        /// <summary>
        /// Looks up one product by id through syBa_spProductSelectSingleItem and maps the first
        /// returned row with FillDataRecord. If the procedure yields no row the result is null; if
        /// it yields several, only the first is read. Example: GetItem(42) with no matching row
        /// returns null, so callers must check before using the result.
        /// </summary>
        public static Product GetItem(int productId)
        {
            // Stays null unless a row is actually read below.
            Product returnValue = null;

            using (DbCommand dbCommand = AppConfiguration.
                                        CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;

                dbCommand.CommandText = "syBa_spProductSelectSingleItem";

                // The procedure binds this value by the name @id, so the name here must match the
                // procedure's parameter exactly.
                Helpers.CreateParameter( dbCommand, DbType.Int32, "@id",
                                            productId );

                // ExecuteReader needs an open connection, so this must come before the reader is
                // created.
                dbCommand.Connection.Open();

                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    // Read returns false on an empty result, which leaves returnValue null.
                    if (reader.Read())
                    {
                        // FillDataRecord reads the current row, so it may only run after Read has
                        // returned true.
                        returnValue = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                dbCommand.Connection.Close();
            }//Auto Connection.Close On dispose
            return returnValue;
        }

        /// <summary>
        /// Runs the search procedure with the criteria and maps every returned row with
        /// FillDataRecord. The result is never null: with no rows it is the empty collection
        /// created at the start. Start and end dates are sent only when set, while id and item-type
        /// filter are always sent.
        /// </summary>
        public static ProductCollection GetList(ProductCriteria productCriteria)
        {
            ProductCollection returnValue = new ProductCollection();

            using (DbCommand dbCommand = AppConfiguration.
                                        CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;

                dbCommand.CommandText = "syBa_spProductSearchList";

                // DateTime.MinValue is the default of an unset DateTime and is taken to mean no
                // start date; in that case the parameter is left off the command entirely rather
                // than sent as a value. Example: criteria with only mEndDate set produce
                // @end_date, @id and @filter_item_type, but no @start_date.
                if (productCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter( dbCommand, DbType.DateTime, "@start_date",
                                                productCriteria.mStartDate );

                if (productCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter( dbCommand, DbType.DateTime, "@end_date",
                                                productCriteria.mEndDate );

                // mId and mFilterByItemType are added unconditionally; how a zero id or an empty
                // filter narrows the search is decided inside the procedure.
                Helpers.CreateParameter( dbCommand, DbType.Int32, "@id",
                                            productCriteria.mId );

                Helpers.CreateParameter(dbCommand, DbType.String, "@filter_item_type",
                                            productCriteria.mFilterByItemType);

                dbCommand.Connection.Open();

                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    // With no rows the loop is skipped and the collection from the start of the
                    // method is returned.
                    if (reader.HasRows)
                    {
                        returnValue = new ProductCollection();
                        // Each Read advances one row; products are added in the order the
                        // procedure returns them.
                        while (reader.Read())
                        {
                            returnValue.Add(FillDataRecord( reader ));
                        }
                        reader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }//Auto Connection.Close On dispose
            return returnValue;
        }

        /// <summary>
        /// Reads a short product list from the table-valued function syBa_fnGetListSearchMaterials,
        /// which takes no arguments, and maps each row through FillDataRecordSearchMaterials. Only
        /// id, code, name, item type and on-hand quantity are filled on each Product. An empty
        /// collection comes back when the function yields no rows.
        /// </summary>
        public static ProductCollection GetListSearchMaterials(ProductCriteria productCriteria)
        {
            ProductCollection returnValue = new ProductCollection();

            using (DbCommand dbCommand = AppConfiguration.
                                        CreateCommand())
            {
                // Text rather than StoredProcedure because a table-valued function is queried with
                // a SELECT; the empty parentheses are required even though it takes no arguments.
                dbCommand.CommandType = CommandType.Text;

                // SELECT * ties the mapping to column names, not positions:
                // FillDataRecordSearchMaterials looks each column up by name, so extra columns are
                // harmless but a renamed one throws.
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListSearchMaterials()";

                dbCommand.Connection.Open();

                using (DbDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        returnValue = new ProductCollection();
                        while (reader.Read())
                        {
                            returnValue.Add(FillDataRecordSearchMaterials(reader));
                        }
                        reader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }//Auto Connection.Close On dispose
            return returnValue;
        }

        public static int SelectCountForGetList(ProductCriteria productCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;

                dbCommand.CommandText = "syBa_spProductSearchList";

                // Built by hand instead of through Helpers.CreateParameter because it needs
                // InputOutput direction so the procedure can write the count back into it.
                DbParameter returnRecordCount = dbCommand.CreateParameter();
                returnRecordCount.DbType = DbType.Int32;
                returnRecordCount.Direction = ParameterDirection.InputOutput;
                returnRecordCount.ParameterName = "@record_count";
                // The value 0 is sent in; if the procedure never assigns @record_count, that 0 is
                // what comes back.
                returnRecordCount.Value = 0;
                dbCommand.Parameters.Add(returnRecordCount);

                if (productCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter( dbCommand, DbType.DateTime, "@start_date",
                                                productCriteria.mStartDate );

                if (productCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter( dbCommand, DbType.DateTime, "@end_date",
                                                productCriteria.mEndDate );

                Helpers.CreateParameter( dbCommand, DbType.Int32, "@id",
                                            productCriteria.mId );

                Helpers.CreateParameter(dbCommand, DbType.String, "@filter_item_type",
                                            productCriteria.mFilterByItemType);

                dbCommand.Connection.Open();
                // ExecuteNonQuery is enough because only the output parameter is wanted; any
                // result set the procedure produces is thrown away.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
                // Output parameter values are filled in once execution completes, so the count is
                // still readable after the connection is closed; the cast expects the value to be
                // a boxed int.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Asks dbo.syBa_GetMaxProductFormattedCode for a number tied to the given code and returns
        /// it as an int. The result is 0 when the procedure returns no row or a NULL first column.
        /// Exceptions are caught here and their message is written to the console; one thrown
        /// before the result is assigned also leaves 0 as the return value.
        /// </summary>
        public static int NewSuffixCodeNo(string code)
        {
            int newSuffixCodeNo = 0;
            try
            {
                using (DbCommand dbCommand = AppConfiguration.CreateCommand())
                {
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    dbCommand.CommandText = "dbo.syBa_GetMaxProductFormattedCode";

                    // A SqlParameter is added directly, so the command from CreateCommand has to
                    // be a SqlClient command for this to be accepted. No size is set, so SqlClient
                    // infers it from the length of the code string.
                    dbCommand.Parameters.Add(new SqlParameter("@product_selected_code", SqlDbType.VarChar) { Value = code });

                    dbCommand.Connection.Open();

                    // ExecuteScalar gives the first column of the first row, null when there is no
                    // row and DBNull.Value when that column is NULL, which is why both are checked
                    // before converting.
                    object result = dbCommand.ExecuteScalar();

                    // Check if the result is null or DBNull before converting to Int32
                    if (result != null && result != DBNull.Value)
                    {
                        // Convert.ToInt32 accepts any numeric or numeric-string result; a decimal
                        // 7 becomes 7, while a decimal 6.5 rounds to the even value 6.
                        newSuffixCodeNo = Convert.ToInt32(result);
                    }

                    dbCommand.Connection.Close();
                }
            }
            catch (SqlException ex)
            {
                // Only the message is kept; the stack trace and the exception type beyond
                // SqlException are lost.
                Console.WriteLine("SQL Exception: " + ex.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }

            return newSuffixCodeNo;
        }

        /// <summary>
        /// Validates the product, sends every editable field to
        /// syBa_spProductInsertUpdateSingleItem and returns the id read back through
        /// Helpers.GetBusinessBaseId. The method itself does not branch between a new and an
        /// existing product; whatever tells them apart travels in the parameters. Zero rows
        /// affected is reported as DBConcurrencyException.
        /// </summary>
        public static int Save(Product myProduct)
        {
            // Validation runs before any command is created, so an invalid product never reaches
            // the database. The message mentions IsValid, but the check that actually runs is
            // Validate.
            if  (!myProduct.Validate())
            {
                throw new Validation.
                    InvalidSaveOperationException("Can't save a product in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int productId = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;

                dbCommand.CommandText = "syBa_spProductInsertUpdateSingleItem";

                // With SqlClient, stored procedure parameters bind by name, so every name here
                // must match the procedure's signature; the order they are added in does not
                // matter.
                Helpers.CreateParameter( dbCommand, DbType.String, "@name",
                                            myProduct.mName );

                Helpers.CreateParameter(dbCommand, DbType.Int32,"@unit_id",
                                            myProduct.mUnitId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_type_id",
                                            myProduct.mProductTypeId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_category_id",
                                            myProduct.mProductCategoryId);

                // Flags go as DbType.Boolean, which SqlClient sends as a bit value.
                Helpers.CreateParameter( dbCommand, DbType.Boolean, "@post",
                                            myProduct.mPost );

                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_emv",
                                            myProduct.mIsemv);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@tracking_id",
                                            myProduct.mTrackingId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@location_id",
                                            myProduct.mLocationId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@grouping_id",
                                            myProduct.mGroupingId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@currency_id",
                                            myProduct.mCurrencyId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@purchase_id",
                                            myProduct.mPurchaseId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@inventory_id",
                                            myProduct.mInventoryId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@inventory_type_id",
                                            myProduct.mInventoryTypeId);

                // Rates, levels, prices, beginning quantity and conversion and percentage values
                // go as Decimal; buffer and git quantities below go as Int32, matching the int
                // reads in FillDataRecord.
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@discrepancy_rate",
                                            myProduct.mDiscrepancyRate);

                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@reorder_level",
                                            myProduct.mReorderLevel);

                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@card_equivalent",
                                            myProduct.mCardEquivalent);

                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_convertion",
                                            myProduct.mIsconversion);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@approved_by_id",
                                            myProduct.mApprovedById);

                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@unit_price",
                                            myProduct.mUnitPrice);

                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@unit_cost",
                                            myProduct.mUnitCost);

                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@beginning_qty",
                                            myProduct.mBeginningQty);

                // The buffer and git quantities are saved under @buffer_qty and @git_qty, but
                // FillDataRecord loads them from buffer_qty_w_erp and git_qty_frm_po, so the value
                // saved and the value loaded back need not be the same.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@buffer_qty",
                                            myProduct.mBufferQty);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@git_qty",
                                            myProduct.mGitQty);

                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@convertion_value",
                                            myProduct.mConversionValue);

                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@percentage_value",
                                            myProduct.mPercentageValue);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@operator_id",
                                            myProduct.mOperatorId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@disapproved_by_id",
                                            myProduct.mDisapprovedById);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@department_id",
                                            myProduct.mDepartmentId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@supplier_id",
                                            myProduct.mSupplierId);

                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks",
                                            myProduct.mRemarks);

                Helpers.CreateParameter(dbCommand, DbType.String, "@item_type",
                                            myProduct.mItemType);
                // The project, phase and description ids go as plain Int32 values; a 0 is sent as
                // 0, not as NULL.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@project_id",
                                            myProduct.mProjectId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@project_phase_id",
                                            myProduct.mProjectPhaseId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@project_description_id",
                                            myProduct.mProjectDescriptionId);

                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_from_canvass_reg",
                                            myProduct.mIsFromCanvassReg);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@from_canvass_detail_id_item",
                                            myProduct.mFromCanvassDetailIdItem);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@chart_of_account_id_payable",
                                            myProduct.mChartOfAccountIdPayable);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@chart_of_account_id_sales",
                                            myProduct.mChartOfAccountIdSales);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@atc_code_id",
                                            myProduct.mAtcCodeId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@cash_disbursement_id",
                                            myProduct.mCashDisbursementId);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@cash_receipts_id",
                                            myProduct.mCashReceiptsId);

                // Runs after the product-specific parameters and before the connection opens, so
                // anything it adds is in place for ExecuteNonQuery and is still on the command
                // when GetBusinessBaseId reads it afterwards.
                Helpers.SetSaveParameters( dbCommand, myProduct );

                dbCommand.Connection.Open();
                // ExecuteNonQuery returns the row count the procedure reports. Only exactly 0 is
                // treated as a conflict, so a count of -1, which SQL Server reports when the
                // procedure sets NOCOUNT on, passes through.
                int rowsAffected = dbCommand.ExecuteNonQuery();
                if (rowsAffected == 0)
                {
                    // Closed before throwing; the using block would also dispose the command as
                    // the exception leaves it.
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException(
                        "Can't update product as it has been updated by someone else");
                }
                // Must follow ExecuteNonQuery because the id is taken from the command after
                // execution; read before it, the command would still hold only the values sent.
                productId = Helpers.GetBusinessBaseId(dbCommand);

                dbCommand.Connection.Close();
            }//Auto Connection.Close On dispose

            return productId;
        }

        /// <summary>
        /// Writes one imported row through a staging procedure, passing every field as the raw
        /// string held in the ByString members instead of the typed ids and numbers Save sends.
        /// Lookups such as type, category, project and location go as text, so no id resolution
        /// happens in this method. No Validate check runs here. Zero rows affected raises the same
        /// DBConcurrencyException as Save, and the returned id again comes from
        /// Helpers.GetBusinessBaseId.
        /// </summary>
        public static int SaveImportProductToTempTbl(Product myProduct)
        {
            int productId = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;

                dbCommand.CommandText = "syBa_spProductTempTableForImportItemsInsertUpdateSingleItem";

                //Lookup
                Helpers.CreateParameter(dbCommand, DbType.String, "@ItemType",
                                            myProduct.mItemTypeByString);
                // Each lookup is passed by its text as read from the import, leaving any matching
                // against stored records to the procedure.
                Helpers.CreateParameter(dbCommand, DbType.String, "@ItemCategory",
                                            myProduct.mItemCategoryByString);
                Helpers.CreateParameter(dbCommand, DbType.String, "@Project",
                                            myProduct.mProjectByString);
                Helpers.CreateParameter(dbCommand, DbType.String, "@ProjectPhase",
                                            myProduct.mProjectPhaseByString);
                Helpers.CreateParameter(dbCommand, DbType.String, "@ProjectDescription",
                                            myProduct.mProjectDescriptionByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@ItemCode",
                                            myProduct.mItemCodeByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@Description",
                                            myProduct.mDescriptionByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@InventoryCategory",
                                            myProduct.mInventoryCategoryByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@ItemGrouping",
                                            myProduct.mItemGroupingByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@Tracking",
                                            myProduct.mTrackingByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@Location",
                                            myProduct.mLocationByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@Department",
                                            myProduct.mDepartmentByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@Supplier",
                                            myProduct.mSupplierByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@Currency",
                                            myProduct.mCurrencyByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@PurchaseUnit",
                                            myProduct.mPurchaseUnitByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@InventoryUnit",
                                            myProduct.mInventoryUnitByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@ConversionOperator",
                                            myProduct.mConversionOperatorByString);

                // Numbers travel as text too: a value such as 12.50 is sent as a string, so a
                // malformed number fails inside the procedure rather than in this method.
                Helpers.CreateParameter(dbCommand, DbType.String, "@ConversionValue",
                                            myProduct.mConversionValueByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@DiscrepancyRate",
                                            myProduct.mDiscrepancyRateByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@ReorderLevel",
                                            myProduct.mReorderLevelByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@BeginningQty",
                                            myProduct.mBeginningQtyByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@BufferQty",
                                            myProduct.mBufferQtyByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@GITQty",
                                            myProduct.mGitQtyByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@UnitCost",
                                            myProduct.mUnitCostByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@UnitPrice",
                                            myProduct.mUnitPriceByString);

                Helpers.CreateParameter(dbCommand, DbType.String, "@ATCCode",
                                            myProduct.mAtcCodeByString);
                //-------End-------

                Helpers.CreateParameter(dbCommand, DbType.String, "@Remarks",
                                            myProduct.mRemarksByString);

                // Same position as in Save: after the import-specific parameters and before the
                // connection opens.
                Helpers.SetSaveParameters(dbCommand, myProduct);

                dbCommand.Connection.Open();
                // As in Save, only a reported count of exactly 0 raises the concurrency exception.
                int rowsAffected = dbCommand.ExecuteNonQuery();
                if (rowsAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException(
                        "Can't update product as it has been updated by someone else");
                }
                // The id is read back from the command only after ExecuteNonQuery has completed.
                productId = Helpers.GetBusinessBaseId(dbCommand);

                dbCommand.Connection.Close();
            }//Auto Connection.Close On dispose

            return productId;
        }

        /// <summary>
        /// Deletes the product with the given id and returns true when at least one row was
        /// affected. A false result covers both an id that matches nothing and a procedure that
        /// reports 0 or -1; no exception is thrown for a missing id. Example: Delete(9999) on an
        /// unused id returns false.
        /// </summary>
        public static bool Delete(int id)
        {
            int noOfRowsAffected = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;

                dbCommand.CommandText = "syBa_spProductDeleteSingleItem";

                Helpers.CreateParameter( dbCommand, DbType.Int32, "@id",
                                            id );

                dbCommand.Connection.Open();

                // The count is kept so the return value can be decided after the using block has
                // disposed the command.
                noOfRowsAffected = dbCommand.ExecuteNonQuery();

                dbCommand.Connection.Close();
            }//Auto Connection.Close On dispose
            return noOfRowsAffected > 0;
        }

        /// <summary>
        /// Maps one full row into a new Product, finding each column by name with GetOrdinal. Every
        /// column read here must exist and be non-NULL: GetOrdinal throws IndexOutOfRangeException
        /// for a missing name, and the typed getters throw on DBNull or on a column of another
        /// type, such as GetInt32 on a bigint. So every procedure whose rows reach this method,
        /// through GetItem or GetList, must return this full column set.
        /// </summary>
        private static Product FillDataRecord(IDataRecord myDataRecord)
        {
            Product myProduct = new Product();

            myProduct.mId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("id"));

            myProduct.mDate = myDataRecord.GetDateTime(myDataRecord.
                                                    GetOrdinal("date"));

            myProduct.mCode = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("code"));

            myProduct.mName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("name"));

            // Display names such as unit_name, product_type_name, product_category_name and
            // currency are filled here, but Save sends only the ids, so changing a name on the
            // Product has no effect when it is saved.
            myProduct.mUnitName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("unit_name"));

            myProduct.mUnitId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("unit_id"));

            myProduct.mProductTypeId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("product_type_id"));

            myProduct.mProductTypeName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("product_type_name"));

            myProduct.mProductCategoryName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("product_category_name"));

            myProduct.mProductCategoryId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("product_category_id"));

            // post and disable must be bit columns; GetBoolean does not convert ints.
            myProduct.mPost = myDataRecord.GetBoolean(myDataRecord.
                                                    GetOrdinal("post"));

            myProduct.mDisable = myDataRecord.GetBoolean(myDataRecord.
                                                    GetOrdinal("disable"));

            myProduct.mIsemv = myDataRecord.GetBoolean(myDataRecord.
                                                    GetOrdinal("is_emv"));

            myProduct.mTrackingId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("tracking_id"));

            myProduct.mLocationId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("location_id"));

            myProduct.mGroupingId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("grouping_id"));

            myProduct.mCurrencyId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("currency_id"));
            
            myProduct.mCurrency = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("currency"));

            myProduct.mPurchaseId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("purchase_id"));

            myProduct.mInventoryId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("inventory_id"));

            myProduct.mInventoryTypeId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("inventory_type_id"));

            myProduct.mInventoryTypeName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("inventory_type_name"));

            // discrepancy_rate, reorder_level and card_equivalent must be decimal-typed columns;
            // GetDecimal will not convert a float column.
            myProduct.mDiscrepancyRate = myDataRecord.GetDecimal(myDataRecord.
                                                    GetOrdinal("discrepancy_rate"));

            myProduct.mReorderLevel = myDataRecord.GetDecimal(myDataRecord.
                                                    GetOrdinal("reorder_level"));

            myProduct.mCardEquivalent = myDataRecord.GetDecimal(myDataRecord.
                                                    GetOrdinal("card_equivalent"));

            myProduct.mIsconversion = myDataRecord.GetBoolean(myDataRecord.
                                                    GetOrdinal("is_convertion"));

            myProduct.mApprovedById = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("approved_by_id"));

            myProduct.mApprovedByName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("approved_by_name"));

            myProduct.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.
                                                    GetOrdinal("unit_price"));

            myProduct.mUnitCost = myDataRecord.GetDecimal(myDataRecord.
                                                    GetOrdinal("unit_cost"));

            // beginning_qty is read as decimal while the quantities after it must be int columns;
            // a decimal on-hand column would throw InvalidCastException.
            myProduct.mBeginningQty = myDataRecord.GetDecimal(myDataRecord.
                                                    GetOrdinal("beginning_qty"));

            myProduct.mOnhandQty = myDataRecord.GetInt32(myDataRecord.
                                                     GetOrdinal("updated_onhand_qty"));

            myProduct.mMinimumQty = myDataRecord.GetInt32(myDataRecord.
                                                     GetOrdinal("minimum_qty"));

            // Buffer and git quantities come from columns named differently from the save
            // parameters, so the values loaded here are whatever the procedure puts in those
            // columns.
            myProduct.mBufferQty = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("buffer_qty_w_erp"));

            myProduct.mGitQty = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("git_qty_frm_po"));

            myProduct.mConversionValue = myDataRecord.GetDecimal(myDataRecord.
                                                    GetOrdinal("convertion_value"));

            myProduct.mPercentageValue = myDataRecord.GetDecimal(myDataRecord.
                                                    GetOrdinal("percentage_value"));

            myProduct.mOperatorId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("operator_id"));

            myProduct.mDisapprovedById = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("disapproved_by_id"));

            // Approver and disapprover names are strings that must never be NULL; the procedure
            // has to supply a value such as an empty string when no one has acted.
            myProduct.mDisapprovedByName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("disapproved_by_name"));

            myProduct.mDepartmentId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("department_id"));

            myProduct.mSupplierId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("supplier_id"));

            myProduct.mRemarks = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("remarks"));

            // status and approved_disapproved_by_name are only read here; Save sends neither.
            myProduct.mStatus = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("status"));
            myProduct.mApprovedDisapprovedByName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("approved_disapproved_by_name"));
            myProduct.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("atc_code_id"));

            myProduct.mItemType = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("item_type"));

            myProduct.mProjectId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("project_id"));

            myProduct.mProjectPhaseId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("project_phase_id"));

            myProduct.mProjectDescriptionId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("project_description_id"));

            myProduct.mIsFromCanvassReg = myDataRecord.GetBoolean(myDataRecord.
                                                    GetOrdinal("is_from_canvass_reg"));

            myProduct.mFromCanvassDetailIdItem = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("from_canvass_detail_id_item"));

            myProduct.mChartOfAccountIdPayable = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("chart_of_account_id_payable"));

            myProduct.mChartOfAccountIdSales = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("chart_of_account_id_sales"));

            myProduct.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("atc_code_id"));

            myProduct.mCashDisbursementId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("cash_disbursement_id"));

            myProduct.mCashReceiptsId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("cash_receipts_id"));

            return myProduct;
        }

        /// <summary>
        /// Maps the short rows from GetListSearchMaterials: only five members are set and every
        /// other Product member keeps the value a new Product() starts with. The same name-lookup
        /// and non-NULL rules as FillDataRecord apply to these five columns.
        /// </summary>
        private static Product FillDataRecordSearchMaterials(IDataRecord myDataRecord)
        {
            Product myProduct = new Product();

            myProduct.mId = myDataRecord.GetInt32(myDataRecord.
                                                    GetOrdinal("id"));

            myProduct.mCode = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("code"));

            myProduct.mName = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("name"));

            myProduct.mItemType = myDataRecord.GetString(myDataRecord.
                                                    GetOrdinal("item_type"));

            // Read as int, the same as the updated_onhand_qty read in FillDataRecord, so the
            // function must return an int column here too.
            myProduct.mOnhandQty = myDataRecord.GetInt32(myDataRecord.
                                                     GetOrdinal("updated_onhand_qty"));

            return myProduct;
        }
    }
}
