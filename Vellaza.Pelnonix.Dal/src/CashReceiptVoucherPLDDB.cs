/*
 * Reads, lists, counts, saves and deletes CashReceiptVoucherPLD rows through stored procedures.
 * Each public method creates its own command with AppConfiguration.CreateCommand, opens the
 * command's connection, executes and closes it, so calls share no state. GetItem and GetList turn
 * rows into entities through FillDataRecord. Save validates first, then writes the voucher id and
 * payee information ledger details id, copies the new concurrency id onto the entity and returns
 * the id read back from the command. SelectCountForGetList runs the search procedure only to read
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
    /// Represents a CashReceiptVoucherPLD class factory. 
    /// </summary>
    public class CashReceiptVoucherPLDDB
    {
        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="cashreceiptvoucherpldId">The cashreceiptvoucherpld id.</param>
        /// <returns></returns>
        public static CashReceiptVoucherPLD GetItem(int cashreceiptvoucherpldId)
        {
            // Stays null when the procedure returns no row, so callers must check for null. Only
            // the first row is mapped.
            CashReceiptVoucherPLD myCashReceiptVoucherPLD = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherPLDSelectSingleItem";
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@id" , cashreceiptvoucherpldId);

                // ExecuteReader needs the command's attached connection to be open, so Open comes
                // before the reader is created.
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myCashReceiptVoucherPLD = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myCashReceiptVoucherPLD;
        }

        /// <summary>
        /// Gets the cashreceiptvoucherpld list.
        /// </summary>
        /// <param name="cashreceiptvoucherpldCriteria">The cashreceiptvoucherpld criteria.</param>
        /// <returns></returns>
				public static CashReceiptVoucherPLDCollection GetList(CashReceiptVoucherPLDCriteria cashreceiptvoucherpldCriteria)
        {
            // An empty collection is returned when the search yields no rows, never null.
            CashReceiptVoucherPLDCollection myCashReceiptVoucherPLDCollection = new CashReceiptVoucherPLDCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherPLDSearchList";

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCashReceiptVoucherPLDCollection = new CashReceiptVoucherPLDCollection();
                        // Each row becomes one entity through FillDataRecord, in the order the
                        // procedure returns the rows.
                        while (myDataReader.Read())
                        {
                            myCashReceiptVoucherPLDCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCashReceiptVoucherPLDCollection;
        }

        /// <summary>
        /// Selects the count for get list.
        /// </summary>
        /// <param name="cashreceiptvoucherpldCriteria">The cashreceiptvoucherpld criteria.</param>
        /// <returns></returns>
				public static int SelectCountForGetList(CashReceiptVoucherPLDCriteria cashreceiptvoucherpldCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // This is the same procedure GetList uses, run here without reading rows, only for
                // its count.
                myCommand.CommandText = "qaQt_spCashReceiptVoucherPLDSearchList";

                DbParameter recordCount = myCommand.CreateParameter();
                recordCount.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 sends a defined value in and receives the
                // procedure's count back in the same parameter.
                recordCount.Direction = ParameterDirection.InputOutput;
                recordCount.ParameterName = "@record_count";
                recordCount.Value = 0;
                myCommand.Parameters.Add(recordCount);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // Output values are available only after execution, hence the read after
                // ExecuteNonQuery. The cast expects an integer, not DBNull.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves the specified myCashReceiptVoucherPLD.
        /// </summary>
        /// <param name="myCashReceiptVoucherPLD">My cashreceiptvoucherpld.</param>
        /// <returns></returns>
        public static int Save(CashReceiptVoucherPLD myCashReceiptVoucherPLD)
        {
            // An entity that fails Validate never reaches the database; the caller gets
            // InvalidSaveOperationException instead.
            if (!myCashReceiptVoucherPLD.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a cashreceiptvoucherpld in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int cashreceiptvoucherpldId = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherPLDInsertUpdateSingleItem";
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@cash_receipt_voucher_id" , myCashReceiptVoucherPLD.mCashReceiptVoucherId);
                Helpers.CreateParameter(myCommand , DbType.Int32 , "@payee_information_ledger_details_id" , myCashReceiptVoucherPLD.mPayeeInformationLedgerDetailsId);
                // Helpers.SetSaveParameters receives the entity here, and GetConcurrencyId and
                // GetBusinessBaseId read their values from this same command after execution, so
                // this call must come first.
                Helpers.SetSaveParameters(myCommand, myCashReceiptVoucherPLD);

                myCommand.Connection.Open();
                try
                {

                int rowsAffected = myCommand.ExecuteNonQuery();
                // No affected rows is reported as a concurrency conflict. Throwing skips the
                // concurrency id update, so the entity keeps its previous value.
                if (rowsAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update cashreceiptvoucherpld as it has been updated by someone else");
                }
                // The concurrency id returned by the save replaces the entity's copy, so later
                // saves of this object start from the database's current value.
                myCashReceiptVoucherPLD.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                cashreceiptvoucherpldId = Helpers.GetBusinessBaseId(myCommand);
                }
                finally
                {
                    // Closes the connection on success and when the conflict exception or any
                    // execution error leaves the try block.
                    myCommand.Connection.Close();
                }
            }

            return cashreceiptvoucherpldId;
        }

        /// <summary>
        /// Deletes the specified cashreceiptvoucherpld id.
        /// </summary>
        /// <param name="id">The cashreceiptvoucherpld id.</param>
        /// <returns></returns>
        public static bool Delete (int id)
        {
            int rowsAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptVoucherPLDDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                rowsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            // True only when the procedure reports one or more affected rows; otherwise false,
            // with no exception.
            return rowsAffected > 0;
        }

        #region FillDataRecord
        /// <summary>
        /// Fills the data record.
        /// </summary>
        /// <param name="myDataRecord">My data record.</param>
        /// <returns></returns>
        private static CashReceiptVoucherPLD FillDataRecord(IDataRecord myDataRecord)
        {
            CashReceiptVoucherPLD myCashReceiptVoucherPLD = new CashReceiptVoucherPLD();
            // Every named column must be present, or GetOrdinal throws, and must be non-null, or
            // the typed getters throw.
            myCashReceiptVoucherPLD.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCashReceiptVoucherPLD.mCashReceiptVoucherId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("cash_receipt_voucher_id"));
            myCashReceiptVoucherPLD.mPayeeInformationLedgerDetailsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information_ledger_details_id"));
            myCashReceiptVoucherPLD.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is a binary column, and its byte array is kept as is for later saves.
            myCashReceiptVoucherPLD.mConcurrencyId = (byte[])(myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")));
            return myCashReceiptVoucherPLD;
        }
        #endregion
    }
}
