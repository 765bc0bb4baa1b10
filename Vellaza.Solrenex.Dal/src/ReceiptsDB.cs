/*
 * Reads and writes receipt, material-inspection and inventory records for the data layer. Each
 * method that reaches the database builds its own command through AppConfiguration.CreateCommand,
 * binds values with Helpers.CreateParameter, opens the command's connection, runs a stored
 * procedure or inline SQL, and closes the connection before returning normally. Every list method
 * hands each row to one private Fill method, which maps a fixed set of columns onto a new
 * Receipts, so different queries fill different subsets of the same entity. Saves go through
 * insert-update procedures and read the resulting id back with Helpers.GetBusinessBaseId. Flag
 * changes go through plain UPDATE statements.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Has no fields, so nothing is shared between calls. Each result depends only on the arguments
    /// and on what the database holds at that moment.
    /// </summary>
    public static class ReceiptsDB
    {
        /// <summary>
        /// Get an instance of receiptsmaterialsinspection
        /// </summary>
        /// <param name="receiptsmaterialsinspectionId">primary key</param>
        /// <returns>Instance of receipts if found, else null</returns>
        public static Receipts GetItem(int receiptsmaterialsinspectionId)
        {
            // Stays null unless the procedure returns at least one row, so callers must be ready
            // for a null result when the id does not exist.
            Receipts receipts = null;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReceiptsMaterialsInspectionSelectSingleItem";
                // The id is bound as a 32-bit integer named @id, the single input the select
                // procedure receives.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", receiptsmaterialsinspectionId);
                // The connection comes attached to the command from
                // AppConfiguration.CreateCommand. It must be opened before ExecuteReader, and it
                // is closed again only after the reader's using block has ended.
                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Reads at most one row. Any further rows the procedure returns are ignored.
                    if (dataReader.Read())
                    {
                        // The row must carry every column
                        // FillReceiptsMaterialsInspectionDataRecord reads, including id, the two
                        // person ids and the two nullable person names.
                        receipts = FillReceiptsMaterialsInspectionDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }
            return receipts;
        }

        /// <summary>
        /// Saves a receiptsmaterialsinspection to database
        /// </summary>
        /// <param name="myReceiptsMaterialsInspection">Receiptsmaterialsinspection to be saved</param>
        /// <returns>new id of receiptsmaterialsinspection</returns>
        public static int Save(Receipts myReceiptsMaterialsInspection)
        {
            //Let's go ahead and verify this object is in a valid state first
            if (!myReceiptsMaterialsInspection.Validate())
                throw new InvalidSaveOperationException("Can't save a receiptsmaterialsinspection in an Invalid state. Make sure that IsValid() returns true before you call Save().");

            // This initial value is never returned. Either GetBusinessBaseId replaces it after a
            // successful save, or an exception leaves the method first.
            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReceiptsMaterialsInspectionInsertUpdateSingleItem";
                // Only these seven business values are bound by name. SetSaveParameters then
                // receives the whole entity and runs before the connection opens, so any
                // parameters it adds are part of the same call.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@receiving_id", myReceiptsMaterialsInspection.mReceivingId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@receiving_detail_id", myReceiptsMaterialsInspection.mReceivingDetailId);
                Helpers.CreateParameter(dbCommand, DbType.String, "@status", myReceiptsMaterialsInspection.mStatus);
                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myReceiptsMaterialsInspection.mRemarks);
                Helpers.CreateParameter(dbCommand, DbType.String, "@recommendation", myReceiptsMaterialsInspection.mRecommendation);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@prepared_by_id", myReceiptsMaterialsInspection.mPreparedById);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@recommended_by_id", myReceiptsMaterialsInspection.mRecommendedById);
                // Must stay before ExecuteNonQuery, because GetBusinessBaseId later reads from
                // this same command after it has run.
                Helpers.SetSaveParameters(dbCommand, myReceiptsMaterialsInspection);
                dbCommand.Connection.Open();
                // A result of zero means the procedure changed nothing. That is treated as a lost
                // update, so the method raises DBConcurrencyException instead of returning an id.
                int rowsAffected = dbCommand.ExecuteNonQuery();
                if (rowsAffected == 0)
                {
                    // Closed here because the throw leaves the block before reaching the normal
                    // Close further down.
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update receiptsmaterialsinspection as it has been updated by someone else");
                }
                // Runs on the already executed command while the connection is still open, so the
                // id comes from this save and not from a separate query.
                id = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }
            return id;
        }

        /// <summary>
        /// Disables a receiptsmaterialsinspection from database
        /// </summary>
        /// <param name="id">Id of receiptsmaterialsinspection to be removed</param>
        public static bool Delete(int id)
        {
            // Stays 0 when no row matches, which makes the method return false.
            int rowAffected = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // Marks rows with disable = 1 and does not remove them. The match is on
                // receiving_detail_id, so the argument is compared with that column, and every
                // inspection row sharing it is flagged. Example: two rows with receiving_detail_id
                // 7 give rowAffected 2 and a true result.
                dbCommand.CommandText = "UPDATE syBa_ReceiptsMaterialsInspection SET disable = 1 WHERE receiving_detail_id = @id";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
                dbCommand.Connection.Open();
                rowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }
            // True when at least one row was flagged. An id that matches nothing gives false, not
            // an exception.
            return rowAffected > 0;
        }

        /// <summary>
        /// Retrieves a collection of Receipts List
        /// </summary>
        /// <returns></returns>
        public static ReceiptsCollection GetListMaterialInspectionMonitoring(ReceiptsCriteria criteria)
        {
            // Returned as it is, empty, when the procedure yields no rows, so callers get an empty
            // collection rather than null.
            ReceiptsCollection myReceivings = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReceiptsMaterialInspectionMonitoringSearchList";
                // Both criteria dates are passed through unchanged as DateTime values. There is no
                // DateTime.MinValue substitution here, unlike in the transaction-count methods.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);

                dbCommand.Connection.Open();

                using (DbDataReader datagetListMaterialInspectionMonitoring = dbCommand.ExecuteReader())
                {
                    if (datagetListMaterialInspectionMonitoring.HasRows)
                    {
                        myReceivings = new ReceiptsCollection();
                        // Each row becomes one Receipts through FillDataRecord, added in the order
                        // the procedure returns them.
                        while (datagetListMaterialInspectionMonitoring.Read())
                        {
                            myReceivings.Add(FillDataRecord(datagetListMaterialInspectionMonitoring));
                        }
                        datagetListMaterialInspectionMonitoring.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceivings;
        }

        /// <summary>
        /// Get the records for non-inventory items
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static ReceiptsCollection GetListNonInventoryItems(ReceiptsCriteria criteria)
        {
            // Starts empty and is returned empty when the procedure yields no rows.
            ReceiptsCollection myReceivings = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_GetListNonInventoryItems";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                dbCommand.Connection.Open();

                using (DbDataReader datagetListNonInventoryItems = dbCommand.ExecuteReader())
                {
                    if (datagetListNonInventoryItems.HasRows)
                    {
                        myReceivings = new ReceiptsCollection();
                        while (datagetListNonInventoryItems.Read())
                        {
                            // FillNonInventoryItemsDataRecord reads only receiving, date, code,
                            // remarks and purchase columns, so the other fields of each item keep
                            // whatever new Receipts sets.
                            myReceivings.Add(FillNonInventoryItemsDataRecord(datagetListNonInventoryItems));
                        }
                        datagetListNonInventoryItems.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceivings;
        }

        /// <summary>
        /// Queries the table-valued function syBa_fnGetInventoryItems through inline SQL rather
        /// than a stored procedure. The two dates are bound by name inside the SELECT text, and
        /// each row is one item's ledger of quantities and costs.
        /// </summary>
        public static ReceiptsCollection GetListReceiptsInventory(ReceiptsCriteria criteria)
        {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // SELECT * returns every column of the function. The mapper finds its columns by
                // name with GetOrdinal, so column order does not matter, but every column it reads
                // must be present.
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetInventoryItems(@start_date, @end_date)";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                dbCommand.Connection.Open();

                using (DbDataReader datagetListReceiptsInventory = dbCommand.ExecuteReader())
                {
                    if (datagetListReceiptsInventory.HasRows)
                    {
                        myReceipts = new ReceiptsCollection();
                        while (datagetListReceiptsInventory.Read())
                        {
                            // Each row maps through FillReceiptsInventoryDataRecord, the same
                            // mapper GetListBeginningEntry uses.
                            myReceipts.Add(FillReceiptsInventoryDataRecord(datagetListReceiptsInventory));
                        }
                        datagetListReceiptsInventory.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// Get a collection of inventory items for reorder
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static ReceiptsCollection GetListReceiptsInventoryItemsForReorder(ReceiptsCriteria criteria)
        {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // No parameters are bound. Each row carries an item's reorder level, minimum,
                // on-hand, buffer and git quantities, mapped by
                // FillReceiptsInventoryItemsForReorderDataRecord.
                dbCommand.CommandText = "syBa_GetInventoryItemsForReorderData";
                dbCommand.Connection.Open();

                using (DbDataReader datagetListReceiptsInventory = dbCommand.ExecuteReader())
                {
                    if (datagetListReceiptsInventory.HasRows)
                    {
                        myReceipts = new ReceiptsCollection();
                        while (datagetListReceiptsInventory.Read())
                        {
                            myReceipts.Add(FillReceiptsInventoryItemsForReorderDataRecord(datagetListReceiptsInventory));
                        }
                        datagetListReceiptsInventory.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// Calls the inventory search procedure with one id and maps only the first row with the
        /// material-inspection mapper. That procedure's result must therefore include every column
        /// FillReceiptsMaterialsInspectionDataRecord reads, and the method returns null when no row
        /// comes back.
        /// </summary>
        public static Receipts GetItemReceiptsInventory(int receiptsmaterialsinspectionId)
        {
            Receipts receipts = null;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReceiptsInventorySearchList";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", receiptsmaterialsinspectionId);
                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        receipts = FillReceiptsMaterialsInspectionDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }
            return receipts;
        }

        /// <summary>
        /// Get Inventory Detail
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static ReceiptsCollection GetListReceiptsInventoryDetail(ReceiptsCriteria criteria)
        {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReceiptsInventoryDetailSearchList";
                // Four values are bound: the date range, criteria.mInventoryType as
                // @inventory_data and criteria.mItemCode as @item_code. The mapper later reads an
                // inventory_data column back into mInventoryData.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@inventory_data", criteria.mInventoryType);
                Helpers.CreateParameter(dbCommand, DbType.String, "@item_code", criteria.mItemCode);
                dbCommand.Connection.Open();

                using (DbDataReader datagetListReceiptsInventoryDetail = dbCommand.ExecuteReader())
                {
                    if (datagetListReceiptsInventoryDetail.HasRows)
                    {
                        myReceipts = new ReceiptsCollection();
                        while (datagetListReceiptsInventoryDetail.Read())
                        {
                            // Each row is one transaction line carrying document numbers and
                            // received, returned, reserved and issued quantities.
                            myReceipts.Add(FillReceiptsInventoryDetailDataRecord(datagetListReceiptsInventoryDetail));
                        }
                        datagetListReceiptsInventoryDetail.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// Get the Summary of Inventory
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static ReceiptsCollection GetListReceiptSummary(ReceiptsCriteria criteria)
        {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // No parameters are bound. Each row gives a product code, name and average cost,
                // mapped by FillSummaryDataRecord.
                dbCommand.CommandText = "usp_GetReceiptsSummary";
                dbCommand.Connection.Open();

                using (DbDataReader datagetListReceiptSummary = dbCommand.ExecuteReader())
                {
                    if (datagetListReceiptSummary.HasRows)
                    {
                        myReceipts = new ReceiptsCollection();
                        while (datagetListReceiptSummary.Read())
                        {
                            myReceipts.Add(FillSummaryDataRecord(datagetListReceiptSummary));
                        }
                        datagetListReceiptSummary.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// Check the Product Beginning Entries
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static bool AreProductBeginningEntriesExist(DateTime startDate, DateTime endDate)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // Matches stored periods exactly: both the start and the end must equal the
                // arguments. A period that overlaps but differs counts as absent. Example: entries
                // stored for the 1st to the 31st are not found when asked for the 1st to the 30th.
                dbCommand.CommandText = "SELECT COUNT(*) FROM [dbo].[syBa_ProductBeginningEntry] WHERE [ref_start_date] = @start_date AND [ref_end_date] = @end_date";
                // Bound as DbType.Date rather than DbType.DateTime, unlike the list methods, so
                // the values are sent as dates for the equality test on ref_start_date and
                // ref_end_date.
                Helpers.CreateParameter(dbCommand, DbType.Date, "@start_date", startDate);
                Helpers.CreateParameter(dbCommand, DbType.Date, "@end_date", endDate);
                dbCommand.Connection.Open();
                // Execute the scalar command to get the count
                int count = Convert.ToInt32(dbCommand.ExecuteScalar());
                dbCommand.Connection.Close();
                // Return true if Beginning Entries already exist, false otherwise
                return count > 0;
            }
        }

        /// <summary>
        /// Execute the stored procedure to create product beginning entries
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public static void ExecuteProductBeginningEntryStoredProcedure(DateTime startDate, DateTime endDate)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // Runs the insert procedure for the given period and discards the affected-row
                // count. A caller can test the same two dates with AreProductBeginningEntriesExist
                // before calling this.
                dbCommand.CommandText = "dbo.syBa_spProductBeginningEntryInsertFromReceiptsInventory";
                // Bound as DbType.Date, the same way AreProductBeginningEntriesExist binds its
                // dates, so both methods describe a period the same way.
                Helpers.CreateParameter(dbCommand, DbType.Date, "@start_date", startDate);
                Helpers.CreateParameter(dbCommand, DbType.Date, "@end_date", endDate);
                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }
        }
        /// <summary>
        /// Update the beginning quantity of a product.
        /// </summary>
        /// <param name="beg_qty"></param>
        /// <param name="code"></param>
        public static void UpdateProductBeginningEntryFromStoredProcedure(int beg_qty, string code)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // Runs a plain UPDATE, not a procedure, and matches the product by the text code +
                // ' - ' + name. Example: a product with code A1 and name Bolt is updated only when
                // the argument is "A1 - Bolt"; a bare "A1" matches nothing. The affected-row count
                // is ignored, so a non-matching argument raises no error.
                dbCommand.CommandText = "UPDATE syBa_Product SET beginning_qty = @beginning_qty WHERE code + ' - ' + name = @item_code";
                // The beginning quantity is bound as a 32-bit integer.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@beginning_qty", beg_qty);
                Helpers.CreateParameter(dbCommand, DbType.String, "@item_code", code);
                // Open the connection
                dbCommand.Connection.Open();
                // Execute the non-query command
                dbCommand.ExecuteNonQuery();
                // Close the connection
                dbCommand.Connection.Close();
            }
    }

        /// <summary>
        /// Get the Receiving Report
        /// </summary>
        /// <returns></returns>
        public static ReceiptsCollection GetListReceivingReport(ReceiptsCriteria criteria)
        {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_GetListReceivingReport";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // criteria.mName is bound as @project_by_name alongside the date range.
                Helpers.CreateParameter(dbCommand, DbType.String, "@project_by_name", criteria.mName);
                dbCommand.Connection.Open();

                using (DbDataReader datagetListReceivingReport = dbCommand.ExecuteReader())
                {
                    if (datagetListReceivingReport.HasRows)
                    {
                        myReceipts = new ReceiptsCollection();
                        while (datagetListReceivingReport.Read())
                        {
                            // FillReceivingReportDataRecord reads supplier_name, code and unit,
                            // column names that differ from the other mappers, plus quantity,
                            // remaining_stocks and project_by_name.
                            myReceipts.Add(FillReceivingReportDataRecord(datagetListReceivingReport));
                        }
                        datagetListReceivingReport.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// Get the Issuance Report
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static ReceiptsCollection GetListIssuanceReport(ReceiptsCriteria criteria)
        {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_GetListIssuanceReport";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // Takes the same three inputs as the receiving report: the date range and
                // criteria.mName as @project_by_name.
                Helpers.CreateParameter(dbCommand, DbType.String, "@project_by_name", criteria.mName);
                dbCommand.Connection.Open();

                using (DbDataReader datagetListIssuanceReport = dbCommand.ExecuteReader())
                {
                    if (datagetListIssuanceReport.HasRows)
                    {
                        myReceipts = new ReceiptsCollection();
                        while (datagetListIssuanceReport.Read())
                        {
                            // Each row maps through FillIssuanceReportDataRecord, which adds the
                            // material-request and ongoing-request quantities.
                            myReceipts.Add(FillIssuanceReportDataRecord(datagetListIssuanceReport));
                        }
                        datagetListIssuanceReport.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// Get the count for Inventory tabs
        /// </summary>
        /// <param name="myReceiptsCriteria"></param>
        /// <returns></returns>
        public static ReceiptsCollection GetTransactionCount(ReceiptsCriteria myReceiptsCriteria) {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListInventoryTransactionCount(@start_date, @end_date, @inventory_module_type)";
                // A criteria date left at DateTime.MinValue, the value of an unset DateTime, is
                // sent as DBNull instead. The cast to object lets both branches of the conditional
                // share one type. Example: mStartDate unset and mEndDate set sends NULL and the
                // end date.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", myReceiptsCriteria.mStartDate != DateTime.MinValue ? myReceiptsCriteria.mStartDate : (object)DBNull.Value);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", myReceiptsCriteria.mEndDate != DateTime.MinValue ? myReceiptsCriteria.mEndDate : (object)DBNull.Value);
                // The module type is bound as given, with no null substitution, as the third
                // argument of the table-valued function.
                Helpers.CreateParameter(dbCommand, DbType.String, "@inventory_module_type", myReceiptsCriteria.mInventoryModuleType);

                dbCommand.Connection.Open();

                using (DbDataReader datagetListReceiptsInventoryCount = dbCommand.ExecuteReader())
                {
                    if (datagetListReceiptsInventoryCount.HasRows)
                    {
                        myReceipts = new ReceiptsCollection();
                        while (datagetListReceiptsInventoryCount.Read())
                        {
                            // Each row gives two integer counts: all inventory items and those
                            // with non-zero inventory.
                            myReceipts.Add(FillDataRecordOfTransactionCount(datagetListReceiptsInventoryCount));
                        }
                        datagetListReceiptsInventoryCount.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// Get the count for Receipts tabs
        /// </summary>
        /// <param name="myReceiptsCriteria"></param>
        /// <returns></returns>
        public static ReceiptsCollection GetTransactionCountReceipts(ReceiptsCriteria myReceiptsCriteria)
        {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT * FROM syBa_fnGetListReceiptsTransactionCount(@start_date, @end_date)";
                // Applies the same MinValue-to-DBNull rule as GetTransactionCount. No module type
                // is passed to this function.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", myReceiptsCriteria.mStartDate != DateTime.MinValue ? myReceiptsCriteria.mStartDate : (object)DBNull.Value);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", myReceiptsCriteria.mEndDate != DateTime.MinValue ? myReceiptsCriteria.mEndDate : (object)DBNull.Value);

                dbCommand.Connection.Open();

                using (DbDataReader datagetListReceiptsInventoryCount = dbCommand.ExecuteReader())
                {
                    if (datagetListReceiptsInventoryCount.HasRows)
                    {
                        myReceipts = new ReceiptsCollection();
                        while (datagetListReceiptsInventoryCount.Read())
                        {
                            // Each row gives four integer counts: for inspection, passed, failed
                            // and total.
                            myReceipts.Add(FillDataRecordOfTransactionCountReceipts(datagetListReceiptsInventoryCount));
                        }
                        datagetListReceiptsInventoryCount.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// The product beginning entries for the period, one item per row.
        /// </summary>
        public static ReceiptsCollection GetListBeginningEntry(ReceiptsCriteria criteria)
        {
            ReceiptsCollection myReceipts = new ReceiptsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_GetListBeginningEntry";
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // No HasRows test is made first. With no rows the loop body never runs, and
                    // the empty collection created at the start is returned.
                    while (dataReader.Read())
                    {
                        // Shares FillReceiptsInventoryDataRecord with GetListReceiptsInventory, so
                        // syBa_GetListBeginningEntry must return that same set of ledger columns
                        // by name.
                        myReceipts.Add(FillReceiptsInventoryDataRecord(dataReader));
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }
            return myReceipts;
        }

        /// <summary>
        /// The material inspection with this id (see GetItem).
        /// </summary>
        public static Receipts GetMaterialInspectionMonitoringItem(int id)
        {
            // Behaves exactly as GetItem, including the null result when no row is found.
            return GetItem(id);
        }

        /// <summary>
        /// Saves the material inspection (see Save).
        /// </summary>
        public static int SaveMaterialInspection(Receipts myReceipts)
        {
            // Save's validation check and its zero-rows DBConcurrencyException apply unchanged.
            return Save(myReceipts);
        }

        /// <summary>
        /// Logs an inventory movement of the item and returns the log id.
        /// </summary>
        public static int SaveInventoryTrackingLogs(Receipts myReceipts)
        {
            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // Binds only code, quantity and inventory_data before SetSaveParameters adds the
                // entity-wide values. The id is then read back the same way as in Save.
                dbCommand.CommandText = "syBa_spInventoryTrackingLogsInsertUpdateSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.String, "@code", myReceipts.mCode);
                // The quantity is bound as DbType.Decimal, matching the decimal quantities the
                // Fill methods read.
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@quantity", myReceipts.mQuantity);
                Helpers.CreateParameter(dbCommand, DbType.String, "@inventory_data", myReceipts.mInventoryData);
                Helpers.SetSaveParameters(dbCommand, myReceipts);
                dbCommand.Connection.Open();
                int rowsAffected = dbCommand.ExecuteNonQuery();
                // Zero affected rows raises DBConcurrencyException after closing the connection,
                // the same rule as in Save.
                if (rowsAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update inventorytrackinglogs as it has been updated by someone else");
                }
                id = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }
            return id;
        }

        /// <summary>
        /// Maps one row of the monitoring search. mId takes receiving_id rather than an inspection
        /// id, and purchase and inventory quantities and units are kept in separate fields. Every
        /// column is read with a typed getter and no DBNull test, so each must be present and
        /// non-null; a missing column makes GetOrdinal throw.
        /// </summary>
        private static Receipts FillDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceivings = new Receipts();
            {
                myReceivings.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
                myReceivings.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
                myReceivings.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("status"));
                myReceivings.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
                myReceivings.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
                myReceivings.mRrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
                myReceivings.mPoNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
                myReceivings.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier"));
                myReceivings.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
                myReceivings.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("item_name"));
                myReceivings.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("purchase_qty"));
                myReceivings.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_unit"));
                myReceivings.mInventoryQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("inventory_qty"));
                myReceivings.mInventoryUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("inventory_unit"));
                myReceivings.mInspection = myDataRecord.GetString(myDataRecord.GetOrdinal("inspection"));
                myReceivings.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
                myReceivings.mInspectionTimeLimit = myDataRecord.GetString(myDataRecord.GetOrdinal("inspection_time_limit"));
            }
            return myReceivings;
        }

        /// <summary>
        /// Reads purchase_qty as a 32-bit integer and stores it in mInventoryQty, and purchase_unit
        /// in mInventoryUnit, so the purchase figures fill the inventory fields. Fields such as
        /// status, supplier and names are not set here.
        /// </summary>
        private static Receipts FillNonInventoryItemsDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceivings = new Receipts();
            {
                myReceivings.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
                myReceivings.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
                myReceivings.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
                myReceivings.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
                myReceivings.mRrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
                myReceivings.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
                // GetInt32 expects an integer column, unlike FillDataRecord, which reads
                // purchase_qty with GetDecimal.
                myReceivings.mInventoryQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_qty"));
                myReceivings.mInventoryUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_unit"));
            }
            return myReceivings;
        }

        /// <summary>
        /// Sets only code, name and average cost, from the product_* columns of the summary
        /// procedure.
        /// </summary>
        private static Receipts FillSummaryDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceipts = new Receipts();
            {
                myReceipts.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
                myReceipts.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
                myReceipts.mAverageCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("average_cost"));
            }
            return myReceipts;
        }

        /// <summary>
        /// The only mapper that tests for DBNull. prepared_by_name and recommended_by_name become
        /// null when the database value is null, while the ids beside them are read as plain
        /// integers and must be present.
        /// </summary>
        private static Receipts FillReceiptsMaterialsInspectionDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceiptsMaterialsInspections = new Receipts();
            {
                myReceiptsMaterialsInspections.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
                myReceiptsMaterialsInspections.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
                myReceiptsMaterialsInspections.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
                myReceiptsMaterialsInspections.mRrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
                myReceiptsMaterialsInspections.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
                myReceiptsMaterialsInspections.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("item_name"));
                myReceiptsMaterialsInspections.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("status"));
                myReceiptsMaterialsInspections.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
                myReceiptsMaterialsInspections.mRecommendation = myDataRecord.GetString(myDataRecord.GetOrdinal("recommendation"));
                myReceiptsMaterialsInspections.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
                // GetOrdinal is looked up twice for the same name, once for the DBNull test and
                // once for the read. Both lookups must find the column.
                myReceiptsMaterialsInspections.mPreparedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("prepared_by_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
                myReceiptsMaterialsInspections.mRecommendedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("recommended_by_id"));
                myReceiptsMaterialsInspections.mRecommendedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("recommended_by_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("recommended_by_name"));
                
            }
            return myReceiptsMaterialsInspections;
        }

        /// <summary>
        /// Maps an item code and unit plus twenty-two decimal figures. These cover beginning,
        /// received, returned-to-supplier, net purchase, available, issued, returned-to-warehouse,
        /// net issuance and ending amounts. Every figure is taken as computed by the query, and
        /// none is derived here.
        /// </summary>
        private static Receipts FillReceiptsInventoryDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceivings = new Receipts();
            {
                myReceivings.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
                myReceivings.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
                myReceivings.mBeginningQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("beginning_qty"));
                myReceivings.mBeginningUnitCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("beginning_unit_cost"));
                myReceivings.mBeginningTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("beginning_total_cost"));
                myReceivings.mReceivedQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("received_qty"));
                myReceivings.mReceivedUnitCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("received_unit_cost"));
                myReceivings.mReceivedTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("received_total_cost"));
                // The return to supplier has a quantity and a total cost but no unit-cost column.
                myReceivings.mReturnQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("return_to_supplier_qty"));
                myReceivings.mReturnTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("return_to_supplier_total_cost"));
                myReceivings.mNetPurchaseQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_purchases_qty"));
                myReceivings.mNetPurchaseTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_purchases_total_cost"));
                myReceivings.mAvailableIssuanceQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("available_issuance_qty"));
                // The column is available_unit_cost, without the word issuance that the other two
                // available columns have.
                myReceivings.mAvailableIssuanceUnitCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("available_unit_cost"));
                myReceivings.mAvailableIssuanceTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("available_issuance_total_cost"));
                myReceivings.mIssuanceQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("issuance_qty"));
                myReceivings.mIssuanceTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("issuance_total_cost"));
                myReceivings.mReturnToWarehouseQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("return_to_warehouse_qty"));
                myReceivings.mReturnToWarehouseTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("return_to_warehouse_total_cost"));
                myReceivings.mNetIssuanceQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_issuance_qty"));
                myReceivings.mNetIssuanceTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_issuance_total_cost"));
                myReceivings.mEndingQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ending_qty"));
                myReceivings.mEndingUnitCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ending_unit_cost"));
                myReceivings.mEndingTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ending_total_cost"));
            }
            return myReceivings;
        }

        /// <summary>
        /// mSupplier comes from a column named only name. The document numbers rr, po, dm,
        /// reservation, job order and issuance are all read as strings without DBNull tests, so
        /// every row must supply each of them.
        /// </summary>
        private static Receipts FillReceiptsInventoryDetailDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceivings = new Receipts();
            {
                myReceivings.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
                myReceivings.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
                myReceivings.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
                myReceivings.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("item_name"));
                myReceivings.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
                myReceivings.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
                myReceivings.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
                myReceivings.mRrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
                myReceivings.mPoNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
                myReceivings.mDmNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("dm_no"));
                myReceivings.mReservationNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("reservation_no"));
                myReceivings.mJobOrderNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("joborder_no"));
                myReceivings.mIssuanceNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("issuance_no"));
                myReceivings.mReceivedQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("received_qty"));
                myReceivings.mReturnQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("return_qty"));
                myReceivings.mReservedQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("reserved_qty"));
                myReceivings.mIssuedQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("issued_qty"));
                myReceivings.mInventoryData = myDataRecord.GetString(myDataRecord.GetOrdinal("inventory_data"));
            }
            return myReceivings;
        }

        /// <summary>
        /// Reads supplier_name, code and unit, column names that differ from those in the inventory
        /// mappers, plus remaining_stocks and project_by_name for the report.
        /// </summary>
        private static Receipts FillReceivingReportDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceivings = new Receipts();
            {
                myReceivings.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
                myReceivings.mSupplier = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
                myReceivings.mRrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
                myReceivings.mPoNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
                myReceivings.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
                myReceivings.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit"));
                myReceivings.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
                myReceivings.mRemainingStocks = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("remaining_stocks"));
                myReceivings.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            }
            return myReceivings;
        }

        /// <summary>
        /// mIssuanceNumber is filled from a column named number. The two request quantities are
        /// read as decimals.
        /// </summary>
        private static Receipts FillIssuanceReportDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceivings = new Receipts();
            {
                myReceivings.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
                myReceivings.mIssuanceNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
                myReceivings.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
                myReceivings.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));
                myReceivings.mUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("unit"));
                myReceivings.mQtyMaterialReq = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("qty_material_req"));
                myReceivings.mQtyOngoingReq = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("qty_ongoing_req"));
                myReceivings.mProjectByName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_by_name"));
            }
            return myReceivings;
        }

        /// <summary>
        /// Sets id, code, name and five decimal quantities used for reorder decisions. Nothing is
        /// compared or computed here.
        /// </summary>
        private static Receipts FillReceiptsInventoryItemsForReorderDataRecord(IDataRecord myDataRecord)
        {
            Receipts myReceivings = new Receipts();
            {
                myReceivings.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
                myReceivings.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
                myReceivings.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("item_name"));
                myReceivings.mReorderLevel = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("reorder_level"));
                myReceivings.mMinimumQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("minimum_qty"));
                myReceivings.mOnhandQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("onhand_qty"));
                myReceivings.mBufferQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("buffer_qty"));
                myReceivings.mGitQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("git_qty"));
            }
            return myReceivings;
        }

        /// <summary>
        /// Only the two count fields are set, from AllInventory and AllNonZeroInventory, both read
        /// as 32-bit integers.
        /// </summary>
        private static Receipts FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            Receipts myReceipts = new Receipts();
            {
                myReceipts.mInventory = myDataRecord.GetInt32(myDataRecord.GetOrdinal("AllInventory"));
                myReceipts.mNonZeroInventory = myDataRecord.GetInt32(myDataRecord.GetOrdinal("AllNonZeroInventory"));
            }
            return myReceipts;
        }

        /// <summary>
        /// The columns map to differently named fields: ForInspect to mForChecking, Passed to
        /// mApproved and Failed to mCancelled. Total goes to mTotal, and all four are read as
        /// 32-bit integers.
        /// </summary>
        private static Receipts FillDataRecordOfTransactionCountReceipts(IDataRecord myDataRecord)
        {
            Receipts myReceipts = new Receipts();
            {
                myReceipts.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForInspect"));
                myReceipts.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Passed"));
                myReceipts.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Failed"));
                myReceipts.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));
            }
            return myReceipts;
        }
    }
}
