/*
 * Reads and writes purchase debit memo records through stored procedures and one table-valued
 * function, mapping rows to PurchaseDebitMemo objects. Each public static method gets a command
 * from AppConfiguration.CreateCommand and attaches parameters through Helpers. It then opens the
 * command's connection, runs the command and closes the connection inside a using block that
 * disposes the command. Read methods pass each reader row to one of two private mappers:
 * FillDataRecord for full memo rows and FillDataRecordOfTransactionCount for status tallies. Save
 * and Delete judge their outcome by affected row count, and Save turns zero rows into a
 * concurrency exception.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// The class has no fields and an empty constructor, so calls share no state and every
    /// operation goes through the static methods.
    /// </summary>
    public class PurchaseDebitMemoDB
    {
        public PurchaseDebitMemoDB() { }

        // ==============================================================
        //using syBa_spPurchaseDebitMemoSelectSingleItem stored procedure
        // ==============================================================
        public static PurchaseDebitMemo GetItem(int purchasedebitmemoId)
        {
            // Stays null when the procedure returns no row for the id, so callers must check for
            // null before using the result.
            PurchaseDebitMemo myPurchaseDebitMemo = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", purchasedebitmemoId);

                // The connection belongs to the command from AppConfiguration.CreateCommand and is
                // opened and closed within this one call.
                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // Only the first row is read; any further rows returned for the same id are
                    // ignored.
                    if (myReader.Read())
                    {
                        myPurchaseDebitMemo = FillDataRecord(myReader);
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myPurchaseDebitMemo;
        }

        // ===========================================================
        //using syBa_spPurchaseDebitMemoSearchList stored procedure
        // ===========================================================
        public static PurchaseDebitMemoCollection GetList(PurchaseDebitMemoCriteria purchasedebitmemoCriteria)
        {

            // Starts as an empty collection, so a search with no matching rows returns an empty
            // collection rather than null.
            PurchaseDebitMemoCollection myPurchaseDebitMemoCollection = new PurchaseDebitMemoCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoSearchList";

                // DateTime.MinValue means "not set", and here an unset date leaves the parameter
                // off the command entirely. For example, criteria with only mEndDate set sends
                // @end_date and @current_user but no @start_date.
                if (purchasedebitmemoCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", purchasedebitmemoCriteria.mStartDate);

                if (purchasedebitmemoCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", purchasedebitmemoCriteria.mEndDate);

                // @current_user is sent on every call, even when mUserId is zero.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", purchasedebitmemoCriteria.mUserId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // When HasRows is false the loop is skipped and the empty collection created
                    // above is returned.
                    if (myReader.HasRows)
                    {
                        myPurchaseDebitMemoCollection = new PurchaseDebitMemoCollection();
                        while (myReader.Read())
                        {
                            myPurchaseDebitMemoCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myPurchaseDebitMemoCollection;
        }

        // ===========================================================
        // using syBa_spPurchaseDebitMemoSearchList
        // ===========================================================
        public static int SelectCountForGetList(PurchaseDebitMemo purchasedebitmemoCriteria)
        {

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoSearchList";

                // Calls the same search procedure as GetList but adds @record_count, whose value
                // comes back from the procedure instead of the method reading rows.
                DbParameter myRecordCount = myCommand.CreateParameter();
                myRecordCount.DbType = DbType.Int32;
                myRecordCount.Direction = ParameterDirection.InputOutput;
                myRecordCount.ParameterName = "@record_count";
                // Sent as 0 on input; after execution the method reads whatever value the
                // procedure wrote into it.
                myRecordCount.Value = 0;

                myCommand.Parameters.Add(myRecordCount);
                // The date filters follow the same rule as GetList: an unset date is omitted
                // rather than sent as NULL.
                if (purchasedebitmemoCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", purchasedebitmemoCriteria.mStartDate);
                if (purchasedebitmemoCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", purchasedebitmemoCriteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@current_user", purchasedebitmemoCriteria.mUserId);

                myCommand.Connection.Open();
                // ExecuteNonQuery is used because only the output parameter is wanted; any rows
                // the procedure selects are discarded.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The parameter value is cast straight to int, so the procedure must leave an
                // integer in @record_count.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        // ===========================================================
        //using syBa_fnGetListPurchaseDebitMemoTransactionCount function
        // ===========================================================
        public static PurchaseDebitMemoCollection GetTransactionCount(PurchaseDebitMemoCriteria purchasedebitmemoCriteria)
        {

            PurchaseDebitMemoCollection myPurchaseDebitMemoCollection = new PurchaseDebitMemoCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                // This is a plain text query against a table-valued function, so both parameters
                // must always be present. Unlike GetList, an unset date is sent as DBNull.Value
                // instead of being left off.
                myCommand.CommandText = "SELECT * " +
                                        "FROM syBa_fnGetListPurchaseDebitMemoTransactionCount(@start_date, @end_date)";

                // The (object) cast lets the conditional expression return either a DateTime or
                // DBNull.Value.
                Helpers.CreateParameter(myCommand,
                                        DbType.DateTime, 
                                        "@start_date",
                                        (purchasedebitmemoCriteria.mStartDate != DateTime.MinValue) ? (object)purchasedebitmemoCriteria.mStartDate : DBNull.Value);

                Helpers.CreateParameter(myCommand,
                                        DbType.DateTime,
                                        "@end_date",
                                        (purchasedebitmemoCriteria.mEndDate != DateTime.MinValue) ? (object)purchasedebitmemoCriteria.mEndDate : DBNull.Value);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myPurchaseDebitMemoCollection = new PurchaseDebitMemoCollection();
                        while (myReader.Read())
                        {
                            // Each row becomes a PurchaseDebitMemo that carries only the four
                            // count fields; its other fields keep their defaults.
                            myPurchaseDebitMemoCollection.Add(FillDataRecordOfTransactionCount(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myPurchaseDebitMemoCollection;
        }

        // ===============================================================
        //using syBa_spPurchaseDebitMemoInsertUpdateSingleItem stored procedure
        // ===============================================================
        public static int Save(PurchaseDebitMemo myPurchaseDebitMemo)
        {
            // Receives the id from Helpers.GetBusinessBaseId once the save affects at least one
            // row.
            int retValue = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date", myPurchaseDebitMemo.mDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@number", myPurchaseDebitMemo.mNumber);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", myPurchaseDebitMemo.mSupplierId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@purchase_order_id", myPurchaseDebitMemo.mPurchaseOrderId);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@amount", myPurchaseDebitMemo.mAmount);
                Helpers.CreateParameter(myCommand, DbType.String, "@particulars", myPurchaseDebitMemo.mParticulars);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@prepared_by_id", myPurchaseDebitMemo.mPreparedById);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myPurchaseDebitMemo.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@post", myPurchaseDebitMemo.mPost);

                // A null mCancelledBy is replaced with DBNull.Value.ToString(), so a string is
                // passed rather than a null reference; mCancelledRemarks below is handled the same
                // way.
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_by", myPurchaseDebitMemo.mCancelledBy ?? DBNull.Value.ToString());

                // The cancelled date uses the MinValue-means-unset rule, but the parameter is
                // added in both cases. When the date is unset it carries DBNull.Value, so the
                // procedure receives SQL NULL.
                if (myPurchaseDebitMemo.mCancelledDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", myPurchaseDebitMemo.mCancelledDate);
                else
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", DBNull.Value);

                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_remarks", myPurchaseDebitMemo.mCancelledRemarks ?? DBNull.Value.ToString());

                // Helpers.SetSaveParameters works on the same command before execution, and
                // GetBusinessBaseId later reads its result back from that command.
                Helpers.SetSaveParameters(myCommand, myPurchaseDebitMemo);

                myCommand.Connection.Open();

                // The affected row count serves as the concurrency check: zero rows means the
                // procedure changed nothing.
                int rows = myCommand.ExecuteNonQuery();

                if (rows == 0)
                {
                    // Closed explicitly here because the throw skips the Close call further down.
                    myCommand.Connection.Close();
                    // DBConcurrencyException from System.Data lets callers catch a lost update
                    // separately from other database errors.
                    throw new DBConcurrencyException("Can't update purchasedebitmemo as it has been updated by someone else");
                }

                // Reads the id after execution, while the command and its parameters are still
                // alive.
                retValue = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }

            return retValue;
        }


        // =========================================================
        //using syBa_spPurchaseDebitMemoDeleteSingleItem stored procedure
        // =========================================================

        public static bool Delete(int id)
        {
            // Holds the affected row count from ExecuteNonQuery.
            int retValue = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spPurchaseDebitMemoDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                retValue = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            // Returns true when at least one row was affected; an id with no matching row gives
            // false rather than an exception.
            return (retValue > 0);
        }

        // =============================================
        // fill collection
        // =============================================
        private static PurchaseDebitMemo FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are looked up by name, so their order in the result set does not matter.
            // Every named column must be present, though, or GetOrdinal throws.
            PurchaseDebitMemo myPurchaseDebitMemo = new PurchaseDebitMemo();
            // These typed getters fail on DBNull, so the procedures must return non-null values
            // for every column read here without a check.
            myPurchaseDebitMemo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPurchaseDebitMemo.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myPurchaseDebitMemo.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myPurchaseDebitMemo.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myPurchaseDebitMemo.mPurchaseOrderId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("purchase_order_id"));
            myPurchaseDebitMemo.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            myPurchaseDebitMemo.mParticulars = myDataRecord.GetString(myDataRecord.GetOrdinal("particulars"));
            myPurchaseDebitMemo.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myPurchaseDebitMemo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myPurchaseDebitMemo.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myPurchaseDebitMemo.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            // Only the three cancellation columns are null-checked; when they are null, the fields
            // keep whatever value the PurchaseDebitMemo constructor gives them.
            if (myDataRecord["cancelled_by"] != DBNull.Value)
                myPurchaseDebitMemo.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));

            if (myDataRecord["cancelled_date"] != DBNull.Value)
                myPurchaseDebitMemo.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));

            if (myDataRecord["cancelled_remarks"] != DBNull.Value)
                myPurchaseDebitMemo.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));

            // for display datas only
            myPurchaseDebitMemo.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            // The display columns are also read without null checks, so the procedures must return
            // a value for each of them even when no related record exists.
            myPurchaseDebitMemo.mReceivingNo = myDataRecord.GetString(myDataRecord.GetOrdinal("receiving_no"));
            myPurchaseDebitMemo.mSupplierIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myPurchaseDebitMemo.mPurchaseOrderIdNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("purchase_order_number"));

            return myPurchaseDebitMemo;
        }
        /// <summary>
        /// Maps one row of the transaction-count function into the count fields. The column and
        /// field names differ: ForParking goes to mForChecking and Parked goes to mApproved.
        /// </summary>
        private static PurchaseDebitMemo FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            PurchaseDebitMemo myPurchaseDebitMemo = new PurchaseDebitMemo();

            myPurchaseDebitMemo.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForParking"));
            myPurchaseDebitMemo.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Parked"));
            myPurchaseDebitMemo.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            // Total is taken from its own column, not summed from the other three counts.
            myPurchaseDebitMemo.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

            return myPurchaseDebitMemo;
        }
    }
}
