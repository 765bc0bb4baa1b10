/*
 * Reads and writes purchase credit memos through stored procedures and one table-valued function.
 * Each public method builds its own command from AppConfiguration.CreateCommand, opens the
 * connection, runs one call and closes it, so calls share no state and need no order. Lookups and
 * searches turn each row into a PurchaseCreditMemo through FillDataRecord. The status-count query
 * uses FillDataRecordOfTransactionCount instead and carries its counts in the same entity type.
 * GetList and SelectCountForGetList call one search procedure with the same filters, and
 * DateTime.MinValue stands for an unset date throughout.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    public class PurchaseCreditMemoDB
    {

        /// <summary>
        /// Returns the memo whose id matches, or null when the procedure yields no row; only the
        /// first row is read, so any further rows are ignored.
        /// </summary>
        public static PurchaseCreditMemo GetItem(int purchasecreditmemoId)
        {
            PurchaseCreditMemo myPurchaseCreditMemo = null;
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoSelectSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", purchasecreditmemoId);
                // The connection is opened here and closed once the reader is done, so it is held
                // only for this one call.
                myDbCommand.Connection.Open();
                using (DbDataReader myReader = myDbCommand.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        myPurchaseCreditMemo = FillDataRecord(myReader);
                    } // end if
                    myReader.Close();
                } // end using
                myDbCommand.Connection.Close();
            }
            return myPurchaseCreditMemo;
        }

        /// <summary>
        /// Returns every row the search procedure yields for the criteria; an empty result gives an
        /// empty collection, never null, because the collection is created before the query runs.
        /// </summary>
        public static PurchaseCreditMemoCollection GetList(PurchaseCreditMemoCriteria purchasecreditmemoCriteria)
        {
            PurchaseCreditMemoCollection myPurchaseCreditMemoCollection = new PurchaseCreditMemoCollection();
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoSearchList";

                // A date equal to DateTime.MinValue counts as unset and its parameter is left off,
                // so the procedure gets no value for it; e.g. criteria with only mStartDate set
                // send @start_date and @current_user but no @end_date.
                if (purchasecreditmemoCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@start_date", purchasecreditmemoCriteria.mStartDate);
                if (purchasecreditmemoCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@end_date", purchasecreditmemoCriteria.mEndDate);

                // @current_user is sent on every call, even when mUserId is zero.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@current_user", purchasecreditmemoCriteria.mUserId);
                myDbCommand.Connection.Open();
                using (DbDataReader myReader = myDbCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        // populate only if there are records returned
                        myPurchaseCreditMemoCollection = new PurchaseCreditMemoCollection();
                        while (myReader.Read())
                        {
                            myPurchaseCreditMemoCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    } // endif myReader.HasRows
                } // end using
                myDbCommand.Connection.Close();
            }
            return myPurchaseCreditMemoCollection;
        }

        public static int SelectCountForGetList(PurchaseCreditMemoCriteria purchasecreditmemoCriteria)
        {
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoSearchList";


                DbParameter myParam = myDbCommand.CreateParameter();
                myParam.DbType = DbType.Int32;
                myParam.Direction = ParameterDirection.InputOutput;
                myParam.ParameterName = "@record_count";
                myParam.Value = 0;
                myDbCommand.Parameters.Add(myParam);
                if (purchasecreditmemoCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@start_date", purchasecreditmemoCriteria.mStartDate);
                if (purchasecreditmemoCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@end_date", purchasecreditmemoCriteria.mEndDate);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@current_user", purchasecreditmemoCriteria.mUserId);

                myDbCommand.Connection.Open();
                // ExecuteNonQuery is enough because only the output value is wanted; output
                // parameter values are filled when the call completes, so reading it after the
                // connection closes still works.
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // The unboxing cast needs the procedure to leave an int here; a DBNull would make
                // it throw InvalidCastException.
                return (int)myDbCommand.Parameters["@record_count"].Value;
            } // end using
        }

        /// <summary>
        /// Returns a collection, not a number: each row of the function becomes one
        /// PurchaseCreditMemo holding only the four count fields.
        /// </summary>
        public static PurchaseCreditMemoCollection GetTransactionCount(PurchaseCreditMemoCriteria purchasecreditmemoCriteria)
        {
            PurchaseCreditMemoCollection myPurchaseCreditMemoCollection = new PurchaseCreditMemoCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                // Plain SQL text calls the table-valued function rather than a stored procedure,
                // so both arguments are written into the text.
                myDbCommand.CommandType = CommandType.Text;
                myDbCommand.CommandText = "SELECT * FROM syBa_fnGetListPurchaseCreditMemoTransactionCount(@start_date, @end_date)";

                // Unlike the search methods, an unset date is sent as DBNull instead of being left
                // off, because the SQL text names both parameters and each one needs a value.
                Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@start_date", purchasecreditmemoCriteria.mStartDate != DateTime.MinValue ? (object)purchasecreditmemoCriteria.mStartDate : DBNull.Value);
                Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@end_date", purchasecreditmemoCriteria.mEndDate != DateTime.MinValue ? (object)purchasecreditmemoCriteria.mEndDate : DBNull.Value);

                myDbCommand.Connection.Open();
                using (DbDataReader myReader = myDbCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        // populate only if there are records returned
                        myPurchaseCreditMemoCollection = new PurchaseCreditMemoCollection();
                        while (myReader.Read())
                        {
                            myPurchaseCreditMemoCollection.Add(FillDataRecordOfTransactionCount(myReader));
                        }
                        myReader.Close();
                    } // endif myReader.HasRows
                } // end using
                myDbCommand.Connection.Close();
            }

            return myPurchaseCreditMemoCollection;
        }

        /// <summary>
        /// Sends every field of the memo to one insert-or-update procedure and returns the id
        /// obtained through Helpers.GetBusinessBaseId after the call; zero affected rows throws
        /// DBConcurrencyException instead of returning.
        /// </summary>
        public static int Save(PurchaseCreditMemo myPurchaseCreditMemo)
        {
            int purchasecreditmemoId = 0; // new purchasecreditmemo, default to 0
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoInsertUpdateSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@date", myPurchaseCreditMemo.mDate);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@number", myPurchaseCreditMemo.mNumber);

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@supplier_id", myPurchaseCreditMemo.mSupplierId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@purchase_order_id", myPurchaseCreditMemo.mPurchaseOrderId);
                Helpers.CreateParameter(myDbCommand, DbType.Decimal, "@amount", myPurchaseCreditMemo.mAmount);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@particulars", myPurchaseCreditMemo.mParticulars);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@prepared_by_id", myPurchaseCreditMemo.mPreparedById);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myPurchaseCreditMemo.mRemarks);
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@post", myPurchaseCreditMemo.mPost);

                // A null cancelled-by or cancelled-remarks is replaced by DBNull.Value.ToString(),
                // so these two parameters receive a string rather than a database null.
                Helpers.CreateParameter(myDbCommand, DbType.String, "@cancelled_by", myPurchaseCreditMemo.mCancelledBy ?? DBNull.Value.ToString());
                // An unset cancelled date goes down as a database null; FillDataRecord leaves
                // mCancelledDate untouched when that column is null, so a memo never cancelled
                // keeps the value a new PurchaseCreditMemo starts with.
                if (myPurchaseCreditMemo.mCancelledDate != DateTime.MinValue)
                    Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@cancelled_date", myPurchaseCreditMemo.mCancelledDate);
                else
                    Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@cancelled_date", DBNull.Value);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@cancelled_remarks", myPurchaseCreditMemo.mCancelledRemarks ?? DBNull.Value.ToString());


                // Further parameters come from Helpers.SetSaveParameters, which is given the whole
                // entity; it has to run before execution so its parameters are part of the call.
                Helpers.SetSaveParameters(myDbCommand, myPurchaseCreditMemo);
                myDbCommand.Connection.Open();

                int recordsAffected = myDbCommand.ExecuteNonQuery();

                // Zero rows affected is taken as a lost concurrency check: the row changed or
                // vanished since it was loaded. The connection is closed before this throws.
                if (recordsAffected == 0)
                {
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update purchasedebitmemo as it has been updated by someone else");
                }
                // Reached only when at least one row was affected; the id is read back from the
                // command after execution.
                purchasecreditmemoId = Helpers.GetBusinessBaseId(myDbCommand);

                myDbCommand.Connection.Close();
            }
            return purchasecreditmemoId;
        }

        /// <summary>
        /// Returns true when the delete procedure reports one or more affected rows, and false for
        /// any count of zero or below.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spPurchaseCreditMemoDeleteSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                result = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }
            return result > 0;
        }

        /// <summary>
        /// Maps one row of the select or search procedures onto a new PurchaseCreditMemo by column
        /// name, so column order does not matter but each named column must be present or
        /// GetOrdinal throws.
        /// </summary>
        private static PurchaseCreditMemo FillDataRecord(IDataRecord myDataRecord)
        {
            PurchaseCreditMemo myPurchaseCreditMemo = new PurchaseCreditMemo();

            // These columns are read without a null check, so each must be non-null in every row;
            // a database null here makes the typed getter throw.
            myPurchaseCreditMemo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPurchaseCreditMemo.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myPurchaseCreditMemo.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myPurchaseCreditMemo.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myPurchaseCreditMemo.mPurchaseOrderId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_order_id"));
            myPurchaseCreditMemo.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            myPurchaseCreditMemo.mParticulars = myDataRecord.GetString(myDataRecord.GetOrdinal("particulars"));
            myPurchaseCreditMemo.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myPurchaseCreditMemo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myPurchaseCreditMemo.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myPurchaseCreditMemo.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            // Of all columns read, only the three cancellation ones are checked for null; when one
            // is null its field keeps the value the new entity started with.
            if (myDataRecord["cancelled_by"] != DBNull.Value)
                myPurchaseCreditMemo.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));

            if (myDataRecord["cancelled_date"] != DBNull.Value)
                myPurchaseCreditMemo.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));

            if (myDataRecord["cancelled_remarks"] != DBNull.Value)
                myPurchaseCreditMemo.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));


            // Display values such as the preparer, supplier and purchase-order names and the
            // receiving number are read alongside the ids, so the select and search procedures
            // must return them too.
            myPurchaseCreditMemo.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myPurchaseCreditMemo.mReceivingNo = myDataRecord.GetString(myDataRecord.GetOrdinal("receiving_no"));
            myPurchaseCreditMemo.mSupplierIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myPurchaseCreditMemo.mPurchaseOrderNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_order_number"));

            return myPurchaseCreditMemo;
        }

        /// <summary>
        /// Maps one row of the count function; ForParking goes to mForChecking and Parked to
        /// mApproved, while Cancelled and Total land in fields of matching names, and every other
        /// field stays at its default.
        /// </summary>
        private static PurchaseCreditMemo FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            PurchaseCreditMemo myPurchaseCreditMemo = new PurchaseCreditMemo();
            myPurchaseCreditMemo.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForParking"));
            myPurchaseCreditMemo.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Parked"));
            myPurchaseCreditMemo.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            myPurchaseCreditMemo.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));
            return myPurchaseCreditMemo;
        }

    } // end of class

} // end of namespace
