/*
 * Links cash receipt vouchers to receivables, with each method building a stored procedure command
 * from AppConfiguration.CreateCommand, opening its connection, running it and closing it before
 * returning. GetItem and GetList both turn result rows into entities through the private
 * FillDataRecord, so they share one column mapping. Save and Delete write through their own
 * procedures, and Save reads a new concurrency id back onto the entity after each write. AutoEntry
 * asks the database to generate links itself rather than saving an object built here.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;
namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Links cash receipt vouchers to receivables. Each call uses its own connection.
    /// </summary>
    public class CashReceiptVoucherARDB
    {
        /// <summary>
        /// Asks the procedure to generate links for a voucher. Returns true if any rows were
        /// affected, so a call that creates nothing returns false rather than throwing.
        /// </summary>
        public static bool AutoEntry(int cash_receipt_voucher_id, int id, int bank_id)
        {
            int recordsAffected = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherARAutoEntry";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@cash_receipt_voucher_id", cash_receipt_voucher_id);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id); 
                Helpers.CreateParameter(myCommand, DbType.Int32, "@bank_id", bank_id); 

                myCommand.Connection.Open();
                // ExecuteNonQuery returns the row count the procedure reports as affected, so for
                // example two generated links give true and zero give false.
                recordsAffected = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();
            }

            return recordsAffected > 0;
        }

        /// <summary>
        /// Uses id as criteria and retrieves a single item from database
        /// </summary>
        /// <param name="cashreceiptvoucherapId">int</param>
        /// <returns>CashReceiptVoucherAR</returns>
        public static CashReceiptVoucherAR GetItem(int cashreceiptvoucherapId)
        {
            // Stays null when the procedure returns no row, so callers must check for null when
            // the id is unknown.
            CashReceiptVoucherAR myCashReceiptVoucherAR = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherARSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", cashreceiptvoucherapId);

                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {
                    // Only the first row is read, and any further rows in the result are ignored.
                    if (dataReader.Read())
                    {
                        myCashReceiptVoucherAR = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myCashReceiptVoucherAR;
        }

        /// <summary>
        /// Uses CashReceiptVoucherARCriteria collection and retrieves a list of CashReceiptVoucherAR from database
        /// </summary>
        /// <param name="cashreceiptvoucherapCriteria">CashReceiptVoucherARCriteria</param>
        /// <returns>CashReceiptVoucherARCollection</returns>
        public static CashReceiptVoucherARCollection GetList(CashReceiptVoucherARCriteria cashreceiptvoucherapCriteria)
        {
            CashReceiptVoucherARCollection myCashReceiptVoucherARCollection = new CashReceiptVoucherARCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherARSearchList";

                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {

                    // When the result has no rows, the collection created at the start is
                    // returned, so the caller always gets an empty collection and never null.
                    if (dataReader.HasRows)
                    {
                        myCashReceiptVoucherARCollection = new CashReceiptVoucherARCollection();
                        while (dataReader.Read())
                        {
                            myCashReceiptVoucherARCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCashReceiptVoucherARCollection;
        }

        /// <summary>
        /// Uses CashReceiptVoucherARCriteria to retrieve the exact number of records that WOULD be retireved if we would call the GetList()
        /// </summary>
        /// <param name="cashreceiptvoucherapCriteria">CashReceiptVoucherARCriteria</param>
        /// <returns>System.Int32</returns>
        public static int SelectCountForGetList(CashReceiptVoucherARCriteria cashreceiptvoucherapCriteria)
        {
            using (DbCommand command = AppConfiguration.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                // Runs the same search procedure as GetList but through ExecuteNonQuery, so any
                // rows it returns are discarded and only the output value of @record_count is
                // used.
                command.CommandText = "qaQt_spCashReceiptVoucherARSearchList";
                DbParameter myParamater = command.CreateParameter();
                myParamater.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 lets the procedure overwrite the count.
                // If the procedure leaves it as DBNull, the int cast on return throws
                // InvalidCastException.
                myParamater.Direction = ParameterDirection.InputOutput;
                myParamater.ParameterName = "@record_count";
                myParamater.Value = 0;
                command.Parameters.Add(myParamater);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();

                return (int)command.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves a single CashReceiptVoucherAR object to the database
        /// </summary>
        /// <param name="myCashReceiptVoucherAR">CashReceiptVoucherAR</param>
        public static int Save(CashReceiptVoucherAR myCashReceiptVoucherAR)
        {
            // Validate runs before any connection is opened, so an invalid entity fails without
            // touching the database.
            if (!myCashReceiptVoucherAR.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a cashreceiptvoucherap in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int cashreceiptvoucherarId = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherARInsertUpdateSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@cash_receipt_voucher_id", myCashReceiptVoucherAR.mCashReceiptVoucherId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@accounts_receivable_id", myCashReceiptVoucherAR.mAccountsReceivableId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@accounts_receivable_details_id", myCashReceiptVoucherAR.mAccountsReceivableDetailsId); 
                // SetSaveParameters adds the remaining parameters taken from the entity.
                // GetConcurrencyId and GetBusinessBaseId later read their values from this same
                // command after it has run.
                Helpers.SetSaveParameters(myCommand, myCashReceiptVoucherAR);

                myCommand.Connection.Open();
                int recordsAffected = myCommand.ExecuteNonQuery();
                // Zero rows affected is treated as a concurrency conflict and thrown, never
                // returned as 0.
                if (recordsAffected == 0)
                {
                    // The connection is closed here because throwing skips the Close at the end of
                    // the block.
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update cashreceiptvoucherap as it has been updated by someone else");
                }

                // Refreshes the row version on the object so a later save is not rejected as a
                // conflict.
                myCashReceiptVoucherAR.mConcurrencyId = (byte[])Helpers.GetConcurrencyId(myCommand);
                // The id is read from the command after execution rather than from the entity, so
                // the method returns whatever value the procedure reported.
                cashreceiptvoucherarId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return cashreceiptvoucherarId;
        }

        /// <summary>
        /// Deletes a single CashReceiptVoucherAR object from the database
        /// </summary>
        /// <param name="id">int</param>
        public static bool Delete(int id)
        {
            int recordsAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherARDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                // A delete that matches no row, such as an id that was already removed, affects 0
                // rows, and the method then returns false rather than throwing.
                recordsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            return recordsAffected > 0;

        }

        /// <summary>
        /// Fills a single CashReceiptVoucherAR object 
        /// </summary>
        /// <param name="myDataRecord">IDataRecord</param>
        private static CashReceiptVoucherAR FillDataRecord(IDataRecord myDataRecord)
        {

            CashReceiptVoucherAR myCashReceiptVoucherAR= new CashReceiptVoucherAR();
            // GetOrdinal throws if a column is missing from the result, and the typed getters
            // throw on DBNull, so the procedures must return every mapped column with a non-null
            // value.
            myCashReceiptVoucherAR.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCashReceiptVoucherAR.mCashReceiptVoucherId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("cash_receipt_voucher_id"));
            myCashReceiptVoucherAR.mAccountsReceivableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_id"));
            myCashReceiptVoucherAR.mAccountsReceivableDetailsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_details_id")); 
            myCashReceiptVoucherAR.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The cast to byte[] throws if concurrency_id is DBNull or holds a value of another
            // type.
            myCashReceiptVoucherAR.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            return myCashReceiptVoucherAR;
        }
    }
}
