/*
 * Loads, lists, counts, saves and deletes delivery receipts. Each public method builds its own
 * command through AppConfiguration.CreateCommand and binds parameters through Helpers. Reads go
 * through FillDataRecord, which turns one result row into a DeliveryReceipts entity, or through
 * FillDataRecordOfTransactionCount for status totals. GetList and SelectCountForGetList call the
 * same search procedure with the same filters; the count method adds an @record_count parameter
 * and reads the count back. The two results therefore describe the same rows only while their
 * filter binding matches. Save validates the entity first and raises a concurrency error when the
 * procedure affects no rows.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Solrenex = Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    public class DeliveryReceiptsDB
    {

        /// <summary>
        /// Returns null when no row matches. Only the first row of the result is read, so any
        /// further rows are ignored.
        /// </summary>
        public static Solrenex::DeliveryReceipts GetItem(int deliveryreceiptsId)
        {
            Solrenex::DeliveryReceipts myDeliveryReceipts = null;

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "syBa_spDeliveryReceiptsSelectSingleItem";
                Helpers.CreateParameter(Command, DbType.Int32, "@id", deliveryreceiptsId);
                Command.Connection.Open();

                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        myDeliveryReceipts = FillDataRecord(Reader);
                    }

                    Reader.Close();
                }

                Command.Connection.Close();
            }

            return myDeliveryReceipts;
        }

        public static Solrenex::DeliveryReceiptsCollection GetList(Solrenex::DeliveryReceiptsCriteria deliveryreceiptsCriteria)
        {
            Solrenex::DeliveryReceiptsCollection DeliveryReceiptsCollection = new Solrenex::DeliveryReceiptsCollection();
            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "syBa_spDeliveryReceiptsSearchList";
                // Both flags are sent on every call, but each date is sent only when it has been
                // set.
                Helpers.CreateParameter(Command, DbType.Boolean, "@for_si", deliveryreceiptsCriteria.mForSi);
                Helpers.CreateParameter(Command, DbType.Boolean, "@for_bs", deliveryreceiptsCriteria.mForBs);

                // A date left at DateTime.MinValue counts as unset, and its parameter is left off
                // the call. The procedure's own handling of a missing argument then applies.
                if (deliveryreceiptsCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(Command, DbType.DateTime, "@start_date", deliveryreceiptsCriteria.mStartDate);

                if (deliveryreceiptsCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(Command, DbType.DateTime, "@end_date", deliveryreceiptsCriteria.mEndDate);

                Command.Connection.Open();
                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    // With no rows, the empty collection created at the top is returned, never
                    // null.
                    if (Reader.HasRows)
                    {
                        DeliveryReceiptsCollection = new Solrenex::DeliveryReceiptsCollection();

                        while (Reader.Read())
                        {
                            DeliveryReceiptsCollection.Add(FillDataRecord(Reader));
                        }

                        Reader.Close();
                    }
                }
                Command.Connection.Close();
            }

            return DeliveryReceiptsCollection;
        }

        /// <summary>
        /// Binds the same filters as GetList, in the same conditional way, so the count covers the
        /// rows GetList would return. A change to one method's filters must be copied to the other.
        /// </summary>
        public static int SelectCountForGetList(Solrenex::DeliveryReceiptsCriteria deliveryreceiptsCriteria)
        {
            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "syBa_spDeliveryReceiptsSearchList";

                DbParameter parameter = Command.CreateParameter();
                parameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 lets the procedure write the total back
                // into this same parameter.
                parameter.Direction = ParameterDirection.InputOutput;
                parameter.ParameterName = "@record_count";
                parameter.Value = 0;
                Command.Parameters.Add(parameter);
                Helpers.CreateParameter(Command, DbType.Boolean, "@for_si", deliveryreceiptsCriteria.mForSi);
                Helpers.CreateParameter(Command, DbType.Boolean, "@for_bs", deliveryreceiptsCriteria.mForBs);

                if (deliveryreceiptsCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(Command, DbType.DateTime, "@start_date", deliveryreceiptsCriteria.mStartDate);

                if (deliveryreceiptsCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(Command, DbType.DateTime, "@end_date", deliveryreceiptsCriteria.mEndDate);

                Command.Connection.Open();
                Command.ExecuteNonQuery();
                Command.Connection.Close();

                // The output value is read after execution. The int cast throws if the procedure
                // sets the parameter to NULL. Returning inside the using block still disposes the
                // command.
                return (int)Command.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Collects every value the invoice-id function returns, in result order and with
        /// duplicates kept. An empty result gives an empty list.
        /// </summary>
        public static List<int> GetProcessedInInvoiceIds()
        {
            List<int> Result = new List<int>();

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.CommandText = "SELECT processed_in_invoice FROM dbo.syBa_fnGetProcessedInInvoiceIds_DeliveryReceipts()";
                Command.Connection.Open();

                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        // Unboxing with (int) needs a non-null 32-bit integer column. A NULL value
                        // or a wider type throws InvalidCastException.
                        int ID = (int)Reader["processed_in_invoice"];
                        Result.Add(ID);
                    }
                }

                Command.Connection.Close();
            }

            return Result;
        }

        /// <summary>
        /// Follows the same pattern as GetProcessedInInvoiceIds, reading the billing column through
        /// its own function.
        /// </summary>
        public static List<int> GetProcessedInBillingIds()
        {
            List<int> Result = new List<int>();

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.CommandText = "SELECT processed_in_billing FROM dbo.syBa_fnGetProcessedInBillingIds_DeliveryReceipts()";
                Command.Connection.Open();

                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        // The same unboxing rule applies: processed_in_billing must be a non-null
                        // int in every row.
                        int ID = (int)Reader["processed_in_billing"];
                        Result.Add(ID);
                    }
                }

                Command.Connection.Close();
            }

            return Result;
        }

        /// <summary>
        /// Returns status totals as DeliveryReceipts objects, one per function row, with only the
        /// count fields filled.
        /// </summary>
        public static Solrenex::DeliveryReceiptsCollection GetTransactionCount(Solrenex::DeliveryReceiptsCriteria deliveryreceiptsCriteria)
        {
            Solrenex::DeliveryReceiptsCollection Collection = new Solrenex::DeliveryReceiptsCollection();

            using (DbCommand Command = AppConfiguration.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.CommandText = "SELECT * FROM syBa_fnGetListDeliveryReceiptsTransactionCount(@start_date, @end_date)";
                // Unlike GetList, an unset date is passed as DBNull instead of being left off,
                // because a table-valued function call in SQL text needs every argument. For
                // example, a MinValue start date with a set end date sends NULL and that end date.
                Helpers.CreateParameter(Command, DbType.DateTime, "@start_date", deliveryreceiptsCriteria.mStartDate != DateTime.MinValue ? deliveryreceiptsCriteria.mStartDate : (object)DBNull.Value);
                Helpers.CreateParameter(Command, DbType.DateTime, "@end_date", deliveryreceiptsCriteria.mEndDate != DateTime.MinValue ? deliveryreceiptsCriteria.mEndDate : (object)DBNull.Value);
                Command.Connection.Open();

                using (DbDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.HasRows)
                    {
                        Collection = new Solrenex::DeliveryReceiptsCollection();

                        while (Reader.Read())
                        {
                            Collection.Add(FillDataRecordOfTransactionCount(Reader));
                        }

                        Reader.Close();
                    }
                }

                Command.Connection.Close();
            }

            return Collection;
        }

        public static int Save(Solrenex::DeliveryReceipts myDeliveryReceipts)
        {
            // Validation runs before any database work, so an entity that fails Validate never
            // reaches the procedure.
            if (!myDeliveryReceipts.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a deliveryreceipts in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int Result = 0;

            using (DbCommand command = AppConfiguration.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "syBa_spDeliveryReceiptsInsertUpdateSingleItem";
                // Dates are sent as they are, so a DateTime.MinValue here goes to the procedure
                // unchanged. Only the cancelled date below gets an unset check.
                Helpers.CreateParameter(command, DbType.DateTime, "@date", myDeliveryReceipts.mDate);
                Helpers.CreateParameter(command, DbType.DateTime, "@date_received", myDeliveryReceipts.mDateReceived);
                Helpers.CreateParameter(command, DbType.Int32, "@customer_po_id", myDeliveryReceipts.mCustomerPoId);
                Helpers.CreateParameter(command, DbType.Int32, "@customer_id", myDeliveryReceipts.mCustomerId);
                Helpers.CreateParameter(command, DbType.Int32, "@so_no", myDeliveryReceipts.mSONo);
                Helpers.CreateParameter(command, DbType.Int32, "@delivered_by_id", myDeliveryReceipts.mDeliveredById);
                Helpers.CreateParameter(command, DbType.Int32, "@prepared_by_id", myDeliveryReceipts.mPreparedById);
                Helpers.CreateParameter(command, DbType.Int32, "@approved_by_id", myDeliveryReceipts.mApprovedById);
                Helpers.CreateParameter(command, DbType.Int32, "@checked_by_id", myDeliveryReceipts.mCheckedById);
                Helpers.CreateParameter(command, DbType.Int32, "@customer_addresses_id", myDeliveryReceipts.mCustomerAddressesId);
                Helpers.CreateParameter(command, DbType.String, "@remarks", myDeliveryReceipts.mRemarks);
                Helpers.CreateParameter(command, DbType.Boolean, "@post", myDeliveryReceipts.mPost);
                Helpers.CreateParameter(command, DbType.String, "@category_type", myDeliveryReceipts.mCategoryType);
                // DBNull.Value.ToString() is an empty string, so a null cancelled-by is sent as an
                // empty string and not as SQL NULL. Cancelled remarks follow the same rule.
                Helpers.CreateParameter(command, DbType.String, "@cancelled_by", myDeliveryReceipts.mCancelledBy ?? DBNull.Value.ToString());
                // The cancelled date uses DateTime.MinValue as its unset marker and, unlike the
                // two strings, is sent as a real DBNull.
                if (myDeliveryReceipts.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(command, DbType.DateTime, "@cancelled_date", myDeliveryReceipts.mCancelledDate); else Helpers.CreateParameter(command, DbType.DateTime, "@cancelled_date", DBNull.Value);
                Helpers.CreateParameter(command, DbType.String, "@cancelled_remarks", myDeliveryReceipts.mCancelledRemarks ?? DBNull.Value.ToString());

                Helpers.SetSaveParameters(command, myDeliveryReceipts);

                command.Connection.Open();
                // Zero affected rows is treated as a concurrent change by another user. The
                // connection is closed before DBConcurrencyException is thrown, and no id is
                // returned.
                int rowsAffected = command.ExecuteNonQuery();

                if (rowsAffected == 0)
                {
                    command.Connection.Close();
                    throw new DBConcurrencyException("Can't update deliveryreceipts as it has been updated by someone else");
                }

                // The value Save returns comes from Helpers.GetBusinessBaseId, read from the
                // command after it has executed.
                Result = Helpers.GetBusinessBaseId(command);

                command.Connection.Close();
            }

            return Result;
        }

        public static bool Delete(int id)
        {
            int rowsAffected = 0;

            using (DbCommand command = AppConfiguration.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                // The command text and the id parameter are set on one line; the id is the only
                // value the delete procedure receives.
                command.CommandText = "syBa_spDeliveryReceiptsDeleteSingleItem"; Helpers.CreateParameter(command, DbType.Int32, "@id", id);
                command.Connection.Open();
                rowsAffected = command.ExecuteNonQuery();

                command.Connection.Close();
            }

            // Returns true when the procedure reports at least one affected row. An id that
            // matches nothing gives false rather than an exception.
            return rowsAffected > 0;
        }

        #region [ Private Methods ]
        /// <summary>
        /// Maps a full receipt row, including joined text columns such as customer_name and the
        /// names of the people who delivered, prepared, approved and checked it. Columns are found
        /// by name, so a missing column makes GetOrdinal throw.
        /// </summary>
        private static Solrenex::DeliveryReceipts FillDataRecord(IDataRecord myDataRecord)
        {
            Solrenex::DeliveryReceipts myDeliveryReceipts = new Solrenex::DeliveryReceipts();

            myDeliveryReceipts.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myDeliveryReceipts.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myDeliveryReceipts.mDateReceived = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_received"));
            myDeliveryReceipts.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myDeliveryReceipts.mCustomerPoId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_po_id"));
            myDeliveryReceipts.mCustomerPONo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_po_number"));
            myDeliveryReceipts.mTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
            myDeliveryReceipts.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
            myDeliveryReceipts.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            // address, tin_no and the three cancellation columns are the only ones checked for
            // DBNull. Each skipped column keeps the entity's default, and every other column must
            // be non-null.
            if (!(myDataRecord["address"] == DBNull.Value)) myDeliveryReceipts.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            if (!(myDataRecord["tin_no"] == DBNull.Value)) myDeliveryReceipts.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            myDeliveryReceipts.mSONo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("so_no"));
            myDeliveryReceipts.mDeliveredById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("delivered_by_id"));
            myDeliveryReceipts.mDeliveredByName = myDataRecord.GetString(myDataRecord.GetOrdinal("delivered_by_name"));
            myDeliveryReceipts.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myDeliveryReceipts.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myDeliveryReceipts.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            myDeliveryReceipts.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            myDeliveryReceipts.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myDeliveryReceipts.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            myDeliveryReceipts.mCustomerAddressesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_addresses_id"));
            myDeliveryReceipts.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myDeliveryReceipts.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myDeliveryReceipts.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myDeliveryReceipts.mVAT = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat_prices"));
            myDeliveryReceipts.mCategoryType = myDataRecord.GetString(myDataRecord.GetOrdinal("category_type"));
            if (!(myDataRecord["cancelled_by"] == DBNull.Value)) myDeliveryReceipts.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            // A NULL cancelled_date leaves mCancelledDate at its default. Save sends DBNull only
            // when the value equals DateTime.MinValue, so the NULL survives a load-then-save only
            // if that default is MinValue.
            if (!(myDataRecord["cancelled_date"] == DBNull.Value)) myDeliveryReceipts.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            if (!(myDataRecord["cancelled_remarks"] == DBNull.Value)) myDeliveryReceipts.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));

            return myDeliveryReceipts;
        }

        /// <summary>
        /// Every count column must be present and non-null, because each one is read with GetInt32.
        /// </summary>
        private static Solrenex::DeliveryReceipts FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            Solrenex::DeliveryReceipts Count = new Solrenex::DeliveryReceipts();

            Count.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            Count.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
            Count.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
            Count.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            Count.mInvoiced = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Invoiced"));
            // The Billed column is stored in mOrdered, so code that reads billed totals must use
            // that field.
            Count.mOrdered = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Billed"));
            // Total is read from its own column, not added up here, so it may differ from the sum
            // of the other counts.
            Count.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

            return Count;
        }

        #endregion
    }
}
