/*
 * Reads, lists, counts, saves and deletes cash receipt voucher detail rows through stored
 * procedures, mapping each row to a CashReceiptVoucherDetail. Every public method builds its own
 * command with AppConfiguration.CreateCommand, adds parameters through Helpers.CreateParameter,
 * then opens the command's connection, executes and closes it, so no state is shared between
 * calls. Rows from GetItem and GetList go through FillDataRecord, which also splits the signed
 * amount into debit and credit values. Save validates the entity first, then writes it and copies
 * the new concurrency id back onto it. SelectCountForGetList reuses the search procedure only for
 * its @record_count output.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Represents a CashReceiptVoucherDetail class factory. 
    /// </summary>
    public class CashReceiptVoucherDetailDB
    {
        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="cashreceiptvoucherdetailId">The cashreceiptvoucherdetail id.</param>
        /// <returns></returns>
        public static CashReceiptVoucherDetail GetItem (int cashreceiptvoucherdetailId)
        {
            // Stays null unless the procedure returns a row, so an id that matches nothing gives
            // the caller null. Only the first row is read even if more come back.
            CashReceiptVoucherDetail myCashReceiptVoucherDetail = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                // The command arrives with its connection already attached, which is why each
                // method opens and closes myCommand.Connection instead of creating a connection of
                // its own.
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherDetailSelectSingleItem";
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@id" , cashreceiptvoucherdetailId);

                // ExecuteReader needs an open connection, so the Open must come before the reader
                // is created.
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myCashReceiptVoucherDetail = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myCashReceiptVoucherDetail;
        }

        /// <summary>
        /// Gets the cashreceiptvoucherdetail list.
        /// </summary>
        /// <param name="cashreceiptvoucherdetailCriteria">The cashreceiptvoucherdetail criteria.</param>
        /// <returns></returns>
        public static CashReceiptVoucherDetailCollection GetList(CashReceiptVoucherDetailCriteria cashreceiptvoucherdetailCriteria)
        {
            // Starts as an empty collection, so a search with no matching rows returns an empty
            // list rather than null.
            CashReceiptVoucherDetailCollection myCashReceiptVoucherDetailCollection = new CashReceiptVoucherDetailCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherDetailSearchList";
                // Only mCashReceiptVoucherId is read from the criteria, and it is the search
                // procedure's sole input here.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@cash_receipt_voucher_id", cashreceiptvoucherdetailCriteria.mCashReceiptVoucherId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCashReceiptVoucherDetailCollection = new CashReceiptVoucherDetailCollection();
                        // Rows are mapped one by one through FillDataRecord, so the collection
                        // keeps the order in which the procedure returns them.
                        while (myDataReader.Read())
                        {
                            myCashReceiptVoucherDetailCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCashReceiptVoucherDetailCollection;
        }

        /// <summary>
        /// Selects the count for get list.
        /// </summary>
        /// <param name="cashreceiptvoucherdetailCriteria">The cashreceiptvoucherdetail criteria.</param>
        /// <returns></returns>
        public static int SelectCountForGetList(CashReceiptVoucherDetailCriteria cashreceiptvoucherdetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // This is the same procedure GetList calls, but no rows are read here; only the
                // @record_count value is used.
                myCommand.CommandText = "qaQt_spCashReceiptVoucherDetailSearchList";

                DbParameter recordCount = myCommand.CreateParameter();
                recordCount.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 gives the parameter a defined value going
                // in, and the procedure's count comes back in the same parameter.
                recordCount.Direction = ParameterDirection.InputOutput;
                recordCount.ParameterName = "@record_count";
                recordCount.Value = 0;
                myCommand.Parameters.Add(recordCount);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@cash_receipt_voucher_id", cashreceiptvoucherdetailCriteria.mCashReceiptVoucherId);

                myCommand.Connection.Open();
                // Output parameter values are filled in only after execution finishes, so the
                // count is read after ExecuteNonQuery returns.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The unboxing cast expects the procedure to have set an integer; if the value
                // came back as DBNull, the cast would throw InvalidCastException.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves the specified myCashReceiptVoucherDetail.
        /// </summary>
        /// <param name="myCashReceiptVoucherDetail">My cashreceiptvoucherdetail.</param>
        /// <returns></returns>
        public static int Save(CashReceiptVoucherDetail myCashReceiptVoucherDetail)
        {
            // Validation runs before any database work, so an invalid entity never opens a
            // connection and the caller gets InvalidSaveOperationException instead.
            if (!myCashReceiptVoucherDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a cashreceiptvoucherdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int cashreceiptvoucherdetailId = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherDetailInsertUpdateSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@cash_receipt_voucher_id", myCashReceiptVoucherDetail.mCashReceiptVoucherId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@chart_of_account_id", myCashReceiptVoucherDetail.mChartOfAccountId);
                // mNormalBalance and mCheckAmount are sent as booleans and the two amounts as
                // doubles. FillDataRecord reads them back with the matching GetBoolean and
                // GetDouble calls.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@normal_balance", myCashReceiptVoucherDetail.mNormalBalance);
                Helpers.CreateParameter(myCommand, DbType.Double, "@amount", myCashReceiptVoucherDetail.mAmount);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myCashReceiptVoucherDetail.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_cancelled", myCashReceiptVoucherDetail.mIsCancelled);
                Helpers.CreateParameter(myCommand, DbType.Double, "@amount_php", myCashReceiptVoucherDetail.mAmountPhp);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@check_amount", myCashReceiptVoucherDetail.mCheckAmount);
                // The whole entity goes to Helpers.SetSaveParameters before execution, because
                // GetConcurrencyId and GetBusinessBaseId later read their values back from this
                // same command.
                Helpers.SetSaveParameters(myCommand, myCashReceiptVoucherDetail);

                myCommand.Connection.Open();
                try
                {
                    int rowsAffected = myCommand.ExecuteNonQuery();
                    // Zero affected rows is taken to mean another save changed the row first, as
                    // the exception message says. The entity then keeps its old concurrency id,
                    // because the assignment below is skipped.
                    if (rowsAffected == 0)
                    {
                        throw new DBConcurrencyException("Can't update cashreceiptvoucherdetail as it has been updated by someone else");
                    }
                    // The new concurrency id is copied onto the entity, so a later Save of the
                    // same object starts from the value the database just returned.
                    myCashReceiptVoucherDetail.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                    // The returned id comes from the command after execution; the initial 0 is
                    // never returned, because every failure path throws.
                    cashreceiptvoucherdetailId = Helpers.GetBusinessBaseId(myCommand);
                }
                finally
                {
                    // The finally block closes the connection whether the write succeeds, affects
                    // no rows or throws.
                    myCommand.Connection.Close();
                }
            }

            return cashreceiptvoucherdetailId;
        }

        /// <summary>
        /// Deletes the specified cashreceiptvoucherdetail id.
        /// </summary>
        /// <param name="id">The cashreceiptvoucherdetail id.</param>
        /// <returns></returns>
        public static bool Delete (int id)
        {
            int rowsAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherDetailDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                rowsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            // True when the procedure reports at least one affected row. An id that removes
            // nothing yields false rather than an exception.
            return rowsAffected > 0;
        }

        #region FillDataRecord
        /// <summary>
        /// Fills the data record.
        /// </summary>
        /// <param name="myDataRecord">My data record.</param>
        /// <returns></returns>
        private static CashReceiptVoucherDetail FillDataRecord(IDataRecord myDataRecord)
        {
            CashReceiptVoucherDetail myCashReceiptVoucherDetail = new CashReceiptVoucherDetail();
            // GetOrdinal finds each column by name, so the result set must contain every column
            // named below. GetInt32, GetBoolean, GetDouble and GetString throw if the value is
            // DBNull.
            myCashReceiptVoucherDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCashReceiptVoucherDetail.mCashReceiptVoucherId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("cash_receipt_voucher_id"));
            myCashReceiptVoucherDetail.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
            myCashReceiptVoucherDetail.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myCashReceiptVoucherDetail.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myCashReceiptVoucherDetail.mAmountPhp = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_php"));
            myCashReceiptVoucherDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCashReceiptVoucherDetail.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));
            myCashReceiptVoucherDetail.mCheckAmount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_amount"));
            myCashReceiptVoucherDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id holds a binary value and is stored as the raw byte array.
            myCashReceiptVoucherDetail.mConcurrencyId = (byte[])(myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")));
            myCashReceiptVoucherDetail.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myCashReceiptVoucherDetail.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

            // Splits the signed amount into two non-negative values: 150.5 gives debit 150.5 and
            // credit 0, -40 gives debit 0 and credit 40, and 0 gives 0 for both.
            myCashReceiptVoucherDetail.mDebitAmount = myCashReceiptVoucherDetail.mAmount > 0 ? myCashReceiptVoucherDetail.mAmount : 0;
            myCashReceiptVoucherDetail.mCreditAmount = myCashReceiptVoucherDetail.mAmount < 0 ? (myCashReceiptVoucherDetail.mAmount) * -1 : 0;

            return myCashReceiptVoucherDetail;
        }
        #endregion
    }
}
