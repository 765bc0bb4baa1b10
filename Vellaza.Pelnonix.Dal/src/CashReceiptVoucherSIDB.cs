/*
 * Reads, lists, counts, saves and deletes CashReceiptVoucherSI rows through stored procedures.
 * Each public method builds a fresh command from AppConfiguration.CreateCommand, adds parameters
 * through Helpers.CreateParameter, and opens and closes the command's connection around a single
 * execution. GetItem and GetList map result rows through FillDataRecord. GetList and
 * SelectCountForGetList call the same search procedure filtered by voucher id, the second only for
 * its @record_count output. Save validates the entity, writes it, copies back the new concurrency
 * id and returns the id read from the command. Its connection is closed by explicit calls rather
 * than a finally block.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Represents a CashReceiptVoucherSI class factory. 
    /// </summary>
    public class CashReceiptVoucherSIDB
    {
        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="cashreceiptvouchersiId">The cashreceiptvouchersi id.</param>
        /// <returns></returns>
        public static CashReceiptVoucherSI GetItem(int cashreceiptvouchersiId)
        {
            // Null is returned when the procedure yields no row; only the first row is mapped when
            // several come back.
            CashReceiptVoucherSI myCashReceiptVoucherSI = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherSISelectSingleItem";
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@id" , cashreceiptvouchersiId);

                // The attached connection has to be open before ExecuteReader runs.
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myCashReceiptVoucherSI = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myCashReceiptVoucherSI;
        }

        /// <summary>
        /// Gets the cashreceiptvouchersi list.
        /// </summary>
        /// <param name="cashreceiptvouchersiCriteria">The cashreceiptvouchersi criteria.</param>
        /// <returns></returns>
				public static CashReceiptVoucherSICollection GetList(CashReceiptVoucherSICriteria cashreceiptvouchersiCriteria)
        {
            // Starts empty, so no matching rows gives an empty collection rather than null.
            CashReceiptVoucherSICollection myCashReceiptVoucherSICollection = new CashReceiptVoucherSICollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherSISearchList";
                // mCashReceiptVoucherId is the only criteria value sent, and it is the search's
                // sole filter input.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@cash_receipt_voucher_id", cashreceiptvouchersiCriteria.mCashReceiptVoucherId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCashReceiptVoucherSICollection = new CashReceiptVoucherSICollection();
                        // Rows are added in the order the procedure returns them, each built by
                        // FillDataRecord.
                        while (myDataReader.Read())
                        {
                            myCashReceiptVoucherSICollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCashReceiptVoucherSICollection;
        }

        /// <summary>
        /// Selects the count for get list.
        /// </summary>
        /// <param name="cashreceiptvouchersiCriteria">The cashreceiptvouchersi criteria.</param>
        /// <returns></returns>
				public static int SelectCountForGetList(CashReceiptVoucherSICriteria cashreceiptvouchersiCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // The search procedure again, executed without reading rows so that only
                // @record_count is used.
                myCommand.CommandText = "qaQt_spCashReceiptVoucherSISearchList";

                DbParameter recordCount = myCommand.CreateParameter();
                recordCount.DbType = DbType.Int32;
                // InputOutput starting at 0 gives the parameter a defined input value and carries
                // the procedure's count back out.
                recordCount.Direction = ParameterDirection.InputOutput;
                recordCount.ParameterName = "@record_count";
                recordCount.Value = 0;
                myCommand.Parameters.Add(recordCount);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@cash_receipt_voucher_id", cashreceiptvouchersiCriteria.mCashReceiptVoucherId);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // Read after ExecuteNonQuery because output values are set only once execution
                // completes. The cast expects the procedure to have stored an integer there.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves the specified myCashReceiptVoucherSI.
        /// </summary>
        /// <param name="myCashReceiptVoucherSI">My cashreceiptvouchersi.</param>
        /// <returns></returns>
        public static int Save(CashReceiptVoucherSI myCashReceiptVoucherSI)
        {
            // Validation happens before any command is built, so an invalid entity causes
            // InvalidSaveOperationException without touching the database.
            if (!myCashReceiptVoucherSI.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a cashreceiptvouchersi in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int cashreceiptvouchersiId = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherSIInsertUpdateSingleItem";
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@cash_receipt_voucher_id" , myCashReceiptVoucherSI.mCashReceiptVoucherId);
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@receiving_id" , myCashReceiptVoucherSI.mReceivingId);
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@receiving_detail_id" , myCashReceiptVoucherSI.mReceivingDetailId);
                // mSawtTransaction goes as a boolean and mSalesType as a string; FillDataRecord
                // reads them back with GetBoolean and GetString.
                Helpers.CreateParameter(myCommand , DbType.Boolean , "@sawt_transaction" , myCashReceiptVoucherSI.mSawtTransaction);
                Helpers.CreateParameter(myCommand , DbType.String , "@sales_type" , myCashReceiptVoucherSI.mSalesType);
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@atc_code_id" , myCashReceiptVoucherSI.mAtcCodeId);
                // The entity is passed to Helpers.SetSaveParameters before execution, because
                // GetConcurrencyId and GetBusinessBaseId later read back from this same command.
                Helpers.SetSaveParameters(myCommand, myCashReceiptVoucherSI);

                myCommand.Connection.Open();

                // Zero affected rows means the save did not apply, and it is reported as an update
                // by someone else.
                int rowsAffected = myCommand.ExecuteNonQuery();
                if (rowsAffected == 0)
                {
                    // With no finally block here, the connection is closed explicitly before the
                    // conflict exception is thrown.
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update cashreceiptvouchersi as it has been updated by someone else");
                }
                // The entity's concurrency id is refreshed only after a successful write, and the
                // returned id is read from the command before the connection closes.
                myCashReceiptVoucherSI.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                cashreceiptvouchersiId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }

            return cashreceiptvouchersiId;
        }

        /// <summary>
        /// Deletes the specified cashreceiptvouchersi id.
        /// </summary>
        /// <param name="id">The cashreceiptvouchersi id.</param>
        /// <returns></returns>
        public static bool Delete (int id)
        {
            int rowsAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherSIDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                rowsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            // True when the delete procedure reports at least one affected row; an id that removes
            // nothing gives false.
            return rowsAffected > 0;
        }

        #region FillDataRecord
        /// <summary>
        /// Fills the data record.
        /// </summary>
        /// <param name="myDataRecord">My data record.</param>
        /// <returns></returns>
        private static CashReceiptVoucherSI FillDataRecord(IDataRecord myDataRecord)
        {
            CashReceiptVoucherSI myCashReceiptVoucherSI = new CashReceiptVoucherSI();
            // Each column is found by name, so the result set must include all of them, and the
            // typed getters throw on DBNull values.
            myCashReceiptVoucherSI.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCashReceiptVoucherSI.mCashReceiptVoucherId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("cash_receipt_voucher_id"));
            myCashReceiptVoucherSI.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            myCashReceiptVoucherSI.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            myCashReceiptVoucherSI.mSawtTransaction = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("sawt_transaction"));
            myCashReceiptVoucherSI.mSalesType = myDataRecord.GetString(myDataRecord.GetOrdinal("sales_type"));
            myCashReceiptVoucherSI.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            myCashReceiptVoucherSI.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is read as an object and cast to a byte array, so the column must
            // hold binary data.
            myCashReceiptVoucherSI.mConcurrencyId = (byte[])(myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")));
            return myCashReceiptVoucherSI;
        }
        #endregion
    }
}
