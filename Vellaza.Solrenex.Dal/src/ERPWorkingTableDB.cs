/*
 * Reads and writes ERPWorkingTable records through stored procedures, with one static method per
 * operation. Each method builds a command from AppConfiguration.CreateCommand and sets it to a
 * stored procedure. It adds parameters through Helpers.CreateParameter, opens the command's own
 * connection, runs the command, and closes the connection before the using block disposes the
 * command. Row data is mapped by one of two private mappers: FillDataRecord for the single-item
 * and search procedures, and FillRSMDataRecord for the monitoring procedure, which returns a
 * different column set. Save validates the entity first and treats a zero row count as a
 * concurrency error.
 */
namespace Vellaza.Solrenex.Dal
{

    public class ERPWorkingTableDB
    {

        /// <summary>
        /// Runs the monitoring search with the date range and status filter taken from the
        /// criteria; mFilterByStatus is passed through as a string and the procedure decides what
        /// it matches. The collection is created before the query runs, so a search with no rows
        /// returns an empty collection rather than null.
        /// </summary>
        public static BusinessEntities.ERPWorkingTableCollection GetListRSMMonitoring(BusinessEntities.ERPWorkingTableCriteria erpworkingtableCriteria)
        {
            BusinessEntities.ERPWorkingTableCollection MyERPWorkingTables = new BusinessEntities.ERPWorkingTableCollection();

            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spRSMMonitoringTableSearchList";


                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@start_date", erpworkingtableCriteria.mStartDate);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@end_date", erpworkingtableCriteria.mEndDate);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@filter_by_status", erpworkingtableCriteria.mFilterByStatus);


                // The connection is closed in the finally block, so it is released even when
                // executing the command or reading rows throws.
                dbCommand.Connection.Open();
                try
                {
                    using (System.Data.Common.DbDataReader dataReader = dbCommand.ExecuteReader())
                    {
                        if (dataReader.HasRows)
                        {
                            MyERPWorkingTables = new BusinessEntities.ERPWorkingTableCollection();
                            while (dataReader.Read())
                            {
                                // Monitoring rows carry their own column set, so they are mapped
                                // by FillRSMDataRecord rather than FillDataRecord.
                                MyERPWorkingTables.Add(FillRSMDataRecord(dataReader));
                            }
                            dataReader.Close();
                        }
                    }
                }
                finally
                {
                    dbCommand.Connection.Close();
                }

            }
            return MyERPWorkingTables;
        }
        /// <summary>
        /// Looks up one record by id and returns null when the procedure returns no row. If several
        /// rows come back, only the first is mapped.
        /// </summary>
        public static BusinessEntities.ERPWorkingTable GetItem(int erpworkingtableId)
        {
            BusinessEntities.ERPWorkingTable erpworkingtable = null;

            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spERPWorkingTableSelectSingleItem";
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", erpworkingtableId);

                dbCommand.Connection.Open();
                using (System.Data.Common.DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Read both tests for a row and moves onto it, so no separate HasRows check is
                    // needed here.
                    if (dataReader.Read())
                    {
                        erpworkingtable = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();

            }
            return erpworkingtable;
        }
        /// <summary>
        /// Searches records by date range, optional id and table indicator. An empty result gives
        /// an empty collection, not null.
        /// </summary>
        public static BusinessEntities.ERPWorkingTableCollection GetList(BusinessEntities.ERPWorkingTableCriteria erpworkingtableCriteria)
        {
            BusinessEntities.ERPWorkingTableCollection MyERPWorkingTables = new BusinessEntities.ERPWorkingTableCollection();

            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spERPWorkingTableSearchList";

                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@start_date", erpworkingtableCriteria.mStartDate);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@end_date", erpworkingtableCriteria.mEndDate);
                // An id of 0 means no id filter and is sent as DBNull: mId 0 sends NULL, while mId
                // 42 sends 42. The cast to object gives both branches of the conditional a common
                // type.
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", erpworkingtableCriteria.mId != 0 ? (object)erpworkingtableCriteria.mId : System.DBNull.Value);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@table_indicator", erpworkingtableCriteria.mTableIndicator);
                

                dbCommand.Connection.Open();
                using (System.Data.Common.DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        MyERPWorkingTables = new BusinessEntities.ERPWorkingTableCollection();
                        while (dataReader.Read())
                        {
                            // Every row goes through FillDataRecord, so the search procedure must
                            // return every column that mapper reads.
                            MyERPWorkingTables.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return MyERPWorkingTables;
        }
        public static int SelectCountForGetList(BusinessEntities.ERPWorkingTableCriteria erpworkingtableCriteria)
        {
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spERPWorkingTableSearchList";

                System.Data.Common.DbParameter outputParam = dbCommand.CreateParameter();
                outputParam.DbType = System.Data.DbType.Int32;
                // InputOutput with a starting value of 0 lets the same parameter be sent in and
                // read back once the command has run.
                outputParam.Direction = System.Data.ParameterDirection.InputOutput;
                outputParam.ParameterName = "@record_count";
                outputParam.Value = 0;
                dbCommand.Parameters.Add(outputParam);

                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@start_date", erpworkingtableCriteria.mStartDate);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@end_date", erpworkingtableCriteria.mEndDate);
                // Same id rule as GetList: 0 is sent as DBNull, so identical criteria give a count
                // that matches the list.
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", erpworkingtableCriteria.mId != 0 ? (object)erpworkingtableCriteria.mId : System.DBNull.Value);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@table_indicator", erpworkingtableCriteria.mTableIndicator);
                

                dbCommand.Connection.Open();
                // Only the output parameter is wanted, so ExecuteNonQuery is used and any rows the
                // procedure returns are not read.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Output values are set on the parameter once ExecuteNonQuery returns, so reading
                // after the connection closes works. The cast needs the procedure to leave an
                // integer in the parameter.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }
        /// <summary>
        /// Inserts or updates a record through one procedure and returns the id obtained from
        /// Helpers.GetBusinessBaseId after execution. Validate must return true; otherwise
        /// InvalidSaveOperationException is thrown before any database work.
        /// </summary>
        public static int Save(BusinessEntities.ERPWorkingTable myERPWorkingTable)
        {
            if (!myERPWorkingTable.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save a erpworkingtable in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int result = 0;
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spERPWorkingTableInsertUpdateSingleItem";

                // Each entity field goes to the procedure parameter of matching name, so names and
                // DbTypes here must line up with the procedure's parameter list.
                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@date_posted", myERPWorkingTable.mDatePosted);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@date_needed", myERPWorkingTable.mDateNeeded);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@rsm_no", myERPWorkingTable.mRsmNo);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@jo_no", myERPWorkingTable.mJoNo);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@request_from", myERPWorkingTable.mRequestFrom);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@requested_by", myERPWorkingTable.mRequestedBy);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@item_code", myERPWorkingTable.mItemCode);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@item_description", myERPWorkingTable.mItemDescription);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Decimal, "@requested_qty", myERPWorkingTable.mRequestedQty);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@rsm_unit", myERPWorkingTable.mRsmUnit);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Decimal, "@buffer_qty", myERPWorkingTable.mBufferQty);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@department_code", myERPWorkingTable.mDepartmentCode);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@warehouse_code", myERPWorkingTable.mWarehouseCode);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@remarks", myERPWorkingTable.mRemarks);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Boolean, "@is_sample", myERPWorkingTable.mIsSample);
                // The remaining parameters come from Helpers.SetSaveParameters, which is handed
                // the whole entity.
                Helpers.SetSaveParameters(dbCommand, myERPWorkingTable);

                dbCommand.Connection.Open();
                int rowAffected = dbCommand.ExecuteNonQuery();
                // Zero affected rows is treated as a lost update. The connection is closed before
                // throwing DBConcurrencyException, because the throw skips the Close further down.
                if (rowAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update erpworkingtable as it has been updated by someone else");
                }
                else
                {
                    // The id is read from the executed command only when at least one row was
                    // affected.
                    result = Helpers.GetBusinessBaseId(dbCommand);
                }
                dbCommand.Connection.Close();
            }
            return result;
        }
        /// <summary>
        /// Deletes by id and returns true when the procedure reports at least one affected row, or
        /// false when it reports none.
        /// </summary>
        public static bool Delete(int id)
        {
            int intRowAffected = 0;
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spERPWorkingTableDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                intRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }
            return intRowAffected > 0;
        }

        /// <summary>
        /// Maps a row from the single-item or search procedure. Columns are looked up by name with
        /// GetOrdinal, so their order doesn't matter. However, each one must be present and hold
        /// the type read here, or the typed getter throws. The product id, code and name are filled
        /// from the same row.
        /// </summary>
        private static BusinessEntities.ERPWorkingTable FillDataRecord(System.Data.IDataRecord myDataRecord)
        {
            BusinessEntities.ERPWorkingTable erpworkingtable = new BusinessEntities.ERPWorkingTable();
            erpworkingtable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            erpworkingtable.mDatePosted = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_posted"));
            erpworkingtable.mDateNeeded = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_needed"));
            erpworkingtable.mRsmNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rsm_no"));
            erpworkingtable.mJoNo = myDataRecord.GetString(myDataRecord.GetOrdinal("jo_no"));
            erpworkingtable.mRequestFrom = myDataRecord.GetString(myDataRecord.GetOrdinal("request_from"));
            erpworkingtable.mRequestedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("requested_by"));
            erpworkingtable.mItemCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
            erpworkingtable.mItemDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("item_description"));
            erpworkingtable.mRequestedQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("requested_qty"));
            erpworkingtable.mRsmUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("rsm_unit"));
            erpworkingtable.mBufferQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("buffer_qty"));
            erpworkingtable.mDepartmentCode = myDataRecord.GetString(myDataRecord.GetOrdinal("department_code"));
            erpworkingtable.mWarehouseCode = myDataRecord.GetString(myDataRecord.GetOrdinal("warehouse_code"));
            erpworkingtable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            erpworkingtable.mIsSample = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_sample"));
            erpworkingtable.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            erpworkingtable.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            erpworkingtable.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));

            return erpworkingtable;
        }

        /// <summary>
        /// Maps a row from the monitoring procedure. Compared with FillDataRecord, it skips jo_no,
        /// requested_by, department_code, warehouse_code and is_sample. It adds disable, status,
        /// quantity, proceed, warehouse_stock, in_transit and in_transit_unit. Fields it skips keep
        /// whatever default the entity gives them.
        /// </summary>
        private static BusinessEntities.ERPWorkingTable FillRSMDataRecord(System.Data.IDataRecord myDataRecord)
        {
            BusinessEntities.ERPWorkingTable erpworkingtable = new BusinessEntities.ERPWorkingTable();
            erpworkingtable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            erpworkingtable.mDatePosted = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_posted"));
            erpworkingtable.mDateNeeded = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_needed"));
            erpworkingtable.mRsmNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rsm_no"));
            erpworkingtable.mRequestFrom = myDataRecord.GetString(myDataRecord.GetOrdinal("request_from"));
            erpworkingtable.mItemCode = myDataRecord.GetString(myDataRecord.GetOrdinal("item_code"));
            erpworkingtable.mItemDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("item_description"));
            erpworkingtable.mRequestedQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("requested_qty"));
            erpworkingtable.mRsmUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("rsm_unit"));
            erpworkingtable.mBufferQty = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("buffer_qty"));
            erpworkingtable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            erpworkingtable.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            erpworkingtable.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            erpworkingtable.mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            erpworkingtable.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            erpworkingtable.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("status"));
            // quantity is read as Int32 while the other quantity columns are read as decimal, so
            // the procedure must return this column as an integer type.
            erpworkingtable.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            erpworkingtable.mProceed = myDataRecord.GetString(myDataRecord.GetOrdinal("proceed"));
            erpworkingtable.mWarehouseStock = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("warehouse_stock"));
            erpworkingtable.mInTransit = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("in_transit"));
            erpworkingtable.mInTransitUnit = myDataRecord.GetString(myDataRecord.GetOrdinal("in_transit_unit"));
            return erpworkingtable;
        }
    }
}
