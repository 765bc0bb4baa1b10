/*
 * Reads and writes collection receipts through a database, one static method per operation. Each
 * method builds a command from AppConfiguration.CreateCommand, names a stored procedure or a SQL
 * text query, adds parameters through Helpers.CreateParameter, opens the command's own connection,
 * executes and closes it again, so no connection or state carries over between calls. Result rows
 * become CollectionReceipts objects through FillDataRecord, which maps a full receipt, or through
 * FillDataRecordOfTransactionCount, which maps only four counters. Save checks the entity's
 * Validate first, treats zero affected rows as a concurrency conflict, and returns the id read
 * back through Helpers.GetBusinessBaseId.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Stateless data access for collection receipts: every member is static and each call works on
    /// its own command and connection.
    /// </summary>
    public class CollectionReceiptsDB
    {
		#region Select

        /// <summary>
        /// Returns null when the procedure returns no row for the id. Only the first row is mapped;
        /// any further rows are ignored.
        /// </summary>
        public static CollectionReceipts GetItem(Int32 collectionreceiptsId)
        {
            CollectionReceipts myCollectionReceipts = null;
            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                //set the command object so it knows what to execute
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spCollectionReceiptsSelectSingleItem";

                //need to add the parameters to the command object.
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@id", collectionreceiptsId);

                //connect to the database and execute the command object.
                DbCommand.Connection.Open();
                using (DbDataReader myDataReader = DbCommand.ExecuteReader())
                {
                    //check to see if we got a row back
                    if (myDataReader.Read() == true)
                    {
                        // FillDataRecord looks columns up by name, so the single-item procedure
                        // must return every column that method reads.
                        myCollectionReceipts = CollectionReceiptsDB.FillDataRecord(myDataReader);
                    }
                    //cleanup the data reader
                    myDataReader.Close();
                }
                DbCommand.Connection.Close();
            }

            return myCollectionReceipts;
        }

        /// <summary>
        /// Returns an empty collection, never null, when nothing matches. A date equal to
        /// DateTime.MinValue counts as unset, and its parameter is left off the command entirely,
        /// so the procedure falls back on its own default for that bound.
        /// </summary>
        public static CollectionReceiptsCollection GetList(CollectionReceiptsCriteria collectionreceiptsCriteria)
        {
            CollectionReceiptsCollection myCollectionReceiptsCollection = new CollectionReceiptsCollection();

            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                //set the command object so it knows what to execute
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spCollectionReceiptsSearchList";

                if (collectionreceiptsCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@start_date", collectionreceiptsCriteria.mStartDate);
                if (collectionreceiptsCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@end_date", collectionreceiptsCriteria.mEndDate);

                //connect to the database and execute the command object.
                DbCommand.Connection.Open();
                using (DbDataReader myDataReader = DbCommand.ExecuteReader())
                {
                    // HasRows is checked first, so an empty result skips the read loop and leaves
                    // the collection empty.
                    if (myDataReader.HasRows)
                    {
                        myCollectionReceiptsCollection = new CollectionReceiptsCollection();

                        while (myDataReader.Read())
                        {
                            myCollectionReceiptsCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                DbCommand.Connection.Close();
            }

            return myCollectionReceiptsCollection;
        }

        public static int SelectCountForGetList(CollectionReceiptsCriteria collectionreceiptsCriteria)
        {
            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                //set the command object so it knows what to execute
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spCollectionReceiptsSearchList";

                DbParameter parameterRecordCount = DbCommand.CreateParameter();
                parameterRecordCount.DbType = DbType.Int32;
                // InputOutput, not Output, so the parameter carries a defined starting value of 0
                // into the procedure as well as bringing the count back.
                parameterRecordCount.Direction = ParameterDirection.InputOutput;
                parameterRecordCount.ParameterName = "@record_count";
                parameterRecordCount.Value = 0;
                DbCommand.Parameters.Add(parameterRecordCount);

                if (collectionreceiptsCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@start_date", collectionreceiptsCriteria.mStartDate);
                if (collectionreceiptsCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@end_date", collectionreceiptsCriteria.mEndDate);

                //connect to the database and execute the command object.
                DbCommand.Connection.Open();
                // ExecuteNonQuery is used because only the output parameter matters, not any rows
                // the procedure may return.
                DbCommand.ExecuteNonQuery();
                DbCommand.Connection.Close();

                // Output values are filled in once execution finishes, so reading after the
                // connection is closed still works. If the procedure leaves the value NULL, the
                // value is DBNull and the unboxing cast to int throws InvalidCastException.
                return (int)DbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Returns the processed_in_ar values from a table-valued function, in the order the reader
        /// gives them. Duplicates are kept, and an empty result gives an empty list.
        /// </summary>
        public static List<int> GetProcessedInArIds()
        {
	        List<int> ids = new List<int>();

	        using (DbCommand DbCommand = AppConfiguration.CreateCommand())
			{
			    //set the command object so it knows what to execute
			    DbCommand.CommandType = CommandType.Text;
			    DbCommand.CommandText = "SELECT processed_in_ar FROM dbo.syBa_fnGetProcessedInArIds_CollectionReceipts()";
			
			    //connect to the database and execute the command object.
			    DbCommand.Connection.Open();
			    using (DbDataReader myDataReader = DbCommand.ExecuteReader())
			    {   
			        while (myDataReader.Read())
			        {
				        // The direct cast to int means a NULL in this column throws
				        // InvalidCastException instead of being skipped.
				        int processedInArId = (int)myDataReader["processed_in_ar"];
				        ids.Add(processedInArId);
			        }
			    }
			    DbCommand.Connection.Close();
	        }
	
	        return ids;
        }

        /// <summary>
        /// Returns counter rows, not receipts. Each CollectionReceipts in the result carries only
        /// ForChecking, Cancelled, Invoiced and Total, and its other fields stay at their defaults.
        /// </summary>
        public static CollectionReceiptsCollection GetTransactionCount(CollectionReceiptsCriteria collectionreceiptsCriteria)
        {
	        CollectionReceiptsCollection myCollectionReceiptsCollection = new CollectionReceiptsCollection();

	        using (DbCommand DbCommand = AppConfiguration.CreateCommand())
	        {
		        //set the command object so it knows what to execute
		        DbCommand.CommandType = CommandType.Text;
		        // Both placeholders appear in the SQL text, so both parameters must always be
		        // added, unlike GetList, which can leave them off.
		        DbCommand.CommandText = "SELECT * FROM syBa_fnGetListCollectionReceiptsTransactionCount(@start_date, @end_date)";

				// An unset date (DateTime.MinValue) is sent as a database NULL. The (object) cast
				// gives the conditional a common type, because DateTime and DBNull have none of
				// their own.
				Helpers.CreateParameter(DbCommand, DbType.DateTime, "@start_date", collectionreceiptsCriteria.mStartDate != DateTime.MinValue ? (object)collectionreceiptsCriteria.mStartDate : DBNull.Value);
				Helpers.CreateParameter(DbCommand, DbType.DateTime, "@end_date", collectionreceiptsCriteria.mEndDate != DateTime.MinValue ? (object)collectionreceiptsCriteria.mEndDate : DBNull.Value);

				//connect to the database and execute the command object.
				DbCommand.Connection.Open();
				using (DbDataReader myDataReader = DbCommand.ExecuteReader())
				{
					if (myDataReader.HasRows)
					{
						myCollectionReceiptsCollection = new CollectionReceiptsCollection();
						
						while (myDataReader.Read())
						{
							myCollectionReceiptsCollection.Add(FillDataRecordOfTransactionCount(myDataReader));
						}
						myDataReader.Close();
					}
				}
				DbCommand.Connection.Close();
	        }

	        return myCollectionReceiptsCollection;
        }

		#endregion

		#region Insert/Update

        /// <summary>
        /// Validate is called before any database work, so an invalid entity throws
        /// InvalidSaveOperationException and nothing is sent. The same procedure handles insert and
        /// update, and the id it returns comes from Helpers.GetBusinessBaseId.
        /// </summary>
        public static Int32 Save(CollectionReceipts myCollectionReceipts)
        {
            //don't ever save it if its invalid.
            if (myCollectionReceipts.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save a collectionreceipts in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int recordId = 0;

            //create a command object for the query
            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                //set the command object so it knows what to execute
                DbCommand.CommandType = CommandType.StoredProcedure;

                DbCommand.CommandText = "syBa_spCollectionReceiptsInsertUpdateSingleItem";

                //need to add the parameters to the command object.
                Helpers.CreateParameter(DbCommand, DbType.DateTime, "@date", myCollectionReceipts.mDate);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@accounts_receivable_id", myCollectionReceipts.mAccountsReceivableId);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@payment_type_id", myCollectionReceipts.mPaymentTypeId);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@bank_id", myCollectionReceipts.mBankId);
                Helpers.CreateParameter(DbCommand, DbType.DateTime, "@check_date", myCollectionReceipts.mCheckDate);
                Helpers.CreateParameter(DbCommand, DbType.String, "@check_no", myCollectionReceipts.mCheckNo);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@prepared_by_id", myCollectionReceipts.mPreparedById);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@checked_by_id", myCollectionReceipts.mCheckedById);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@approved_by_id", myCollectionReceipts.mApprovedById);
                Helpers.CreateParameter(DbCommand, DbType.String, "@payment_for", myCollectionReceipts.mPaymentFor);
                Helpers.CreateParameter(DbCommand, DbType.String, "@remarks", myCollectionReceipts.mRemarks);
                Helpers.CreateParameter(DbCommand, DbType.Boolean, "@post", myCollectionReceipts.mPost);

                // A null string is replaced by DBNull.Value.ToString(), which is a string value,
                // not a database NULL. Only @cancelled_date below sends a real NULL.
                Helpers.CreateParameter(DbCommand, DbType.String, "@cancelled_by", myCollectionReceipts.mCancelledBy ?? DBNull.Value.ToString());
                // DateTime.MinValue means the receipt has no cancellation date, and it is sent as
                // NULL, so that sentinel never reaches the database.
                if (myCollectionReceipts.mCancelledDate != DateTime.MinValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@cancelled_date", myCollectionReceipts.mCancelledDate);
                else
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@cancelled_date", DBNull.Value);
                Helpers.CreateParameter(DbCommand, DbType.String, "@cancelled_remarks", myCollectionReceipts.mCancelledRemarks ?? DBNull.Value.ToString());

                // Helpers.SetSaveParameters gets the same command and entity.
                // Helpers.GetBusinessBaseId later reads the id from this same command, so the two
                // must keep working on one command object.
                Helpers.SetSaveParameters(DbCommand, myCollectionReceipts);

                //connect to the database and execute the command object.
                DbCommand.Connection.Open();
                // Only a count of exactly zero is treated as a conflict. Any other value,
                // including a negative one, goes on to read the id.
                int recordAffected = DbCommand.ExecuteNonQuery();

                // The connection is closed before this throws, since disposing the command does not
                // close it. No id is returned for a save that was rejected.
                if (recordAffected == 0)
                {
                    DbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update collectionreceipts as it has been updated by someone else");
                }

                // Read while the connection is still open and after the row count has been
                // checked.
                recordId = Helpers.GetBusinessBaseId(DbCommand);

                DbCommand.Connection.Close();
            }

            return recordId;
        }

		#endregion

		#region Delete

        /// <summary>
        /// Returns true when at least one row was affected. It returns false, and does not throw,
        /// when the id matches nothing.
        /// </summary>
        public static bool Delete(Int32 id)
        {
            int recordEffected = 0;

            //create a command object for the query
            using (DbCommand command = AppConfiguration.CreateCommand())
            {
                //set the command object so it knows what to execute
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "syBa_spCollectionReceiptsDeleteSingleItem";

                //need to add the parameters to the command object.
                Helpers.CreateParameter(command, DbType.Int32, "@id", id);

                //connect to the database and execute the command object.
                command.Connection.Open();
                // The number of affected rows is the only success signal, so this method does not
                // check what the procedure reports beyond that count.
                recordEffected = command.ExecuteNonQuery();
                command.Connection.Close();

            }
            return (recordEffected > 0);
        }

		#endregion

		#region Helpers

        /// <summary>
        /// Maps one full receipt row by column name through GetOrdinal. It serves both GetItem and
        /// GetList, so both procedures must return every column read here. Typed getters such as
        /// GetString and GetInt32 throw on NULL, so only the four columns checked against DBNull
        /// below may be NULL, and those fields keep the entity's defaults when they are.
        /// </summary>
        private static CollectionReceipts FillDataRecord(IDataRecord myDataRecord)
        {
	        CollectionReceipts myCollectionReceipts = new CollectionReceipts();
	        myCollectionReceipts.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
	        myCollectionReceipts.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
	        myCollectionReceipts.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
	        myCollectionReceipts.mAccountsReceivableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_id"));
	        myCollectionReceipts.mPaymentTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
	        myCollectionReceipts.mBankId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("bank_id"));
	        myCollectionReceipts.mCheckDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("check_date"));
	        myCollectionReceipts.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
	        myCollectionReceipts.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
	        myCollectionReceipts.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
	        myCollectionReceipts.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
	        myCollectionReceipts.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
	        myCollectionReceipts.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
	        myCollectionReceipts.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
	        myCollectionReceipts.mPaymentFor = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_for"));
	        myCollectionReceipts.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
	        myCollectionReceipts.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
	        myCollectionReceipts.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
	        myCollectionReceipts.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
	        myCollectionReceipts.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
	        myCollectionReceipts.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
	        // The name indexer returns DBNull.Value for a NULL column, so this comparison detects
	        // NULL before the typed getter runs.
	        if (myDataRecord["cancelled_by"] != DBNull.Value)
		        myCollectionReceipts.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
	        if (myDataRecord["cancelled_date"] != DBNull.Value)
		        myCollectionReceipts.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
	        if (myDataRecord["cancelled_remarks"] != DBNull.Value)
		        myCollectionReceipts.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
	        if (myDataRecord["prepared_by_signature"] != DBNull.Value)
		        myCollectionReceipts.mPreparedBySignature = (Byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("prepared_by_signature"));
            // Read without a NULL check, so a NULL crv_no throws like the other required columns.
            myCollectionReceipts.mCrvNo = myDataRecord.GetString(myDataRecord.GetOrdinal("crv_no"));

	        return myCollectionReceipts;
        }

        /// <summary>
        /// Maps a row of the transaction count function into a CollectionReceipts used only as a
        /// carrier for four integer counters. Any column missing from the row makes GetOrdinal
        /// throw.
        /// </summary>
        private static CollectionReceipts FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
	        CollectionReceipts myCollectionReceipts = new CollectionReceipts();
	        myCollectionReceipts.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
	        myCollectionReceipts.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
	        myCollectionReceipts.mInvoiced = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Invoiced"));
	        myCollectionReceipts.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));
	        return myCollectionReceipts;
        }

		#endregion
    }
}
