/*
 * Moves sales debit memo records between the database and SalesDebitMemo objects. Each method
 * creates a command, opens its connection, runs one statement and closes the connection. Fetching,
 * searching, counting, saving and deleting go through stored procedures. GetTransactionCount
 * instead runs a text query against a table-valued function and maps each row through a second
 * mapper, which fills count fields rather than memo fields. Save sends the cancellation details
 * along with the memo fields and treats zero affected rows as a concurrency conflict.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.ObjectModel;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
	/// <summary>
	/// Data Access object for SalesDebitMemo
	/// </summary>
	public class SalesDebitMemoDB
	{
		#region Public Methods
		/// <summary>
		/// Retrieves a SalesDebitMemo based on the id of that SalesDebitMemo.
		/// </summary>
		/// <param name="salesdebitmemoId">The id of the SalesDebitMemo desired.</param>
		/// <returns>A SalesDebitMemo instance.</returns>
		public static SalesDebitMemo GetItem(int salesdebitmemoId)
		{
			// Stays null if the procedure returns no row for the id.
			SalesDebitMemo salesdebitmemo = null;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesDebitMemoSelectSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", salesdebitmemoId);
					dbCommand.Connection.Open();

					using (DbDataReader dataReader = dbCommand.ExecuteReader())
					{
						// Only the first row is mapped; any others are ignored.
						if (dataReader.Read())
						{
							salesdebitmemo = FillDataRecord(dataReader);
						}

						dataReader.Close();
					}

					dbCommand.Connection.Close();
				}

			return salesdebitmemo;
		}
		
		/// <summary>
		/// Gets the record list of the SalesDebitMemo
		/// </summary>
		/// <param name="salesdebitmemoCriteria">The search criteria</param>
		/// <returns>Collection of salesdebitmemos. The collection is empty if no SalesDebitMemo is found</returns>
		public static SalesDebitMemoCollection GetList(SalesDebitMemoCriteria salesdebitmemoCriteria)
		{
			// Starting with an empty collection means no matches give an empty collection, not
			// null.
			SalesDebitMemoCollection allSalesDebitMemos = new SalesDebitMemoCollection();

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesDebitMemoSearchList";

				dbCommand.Connection.Open();

				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						allSalesDebitMemos = new SalesDebitMemoCollection();

						while (dataReader.Read())
						{
							// Each row goes through FillDataRecord, so every column that mapper
							// reads must be present in the search results.
							allSalesDebitMemos.Add(FillDataRecord(dataReader));
						}

						dataReader.Close();
					}
				}

				dbCommand.Connection.Close();
			}

			return allSalesDebitMemos;
		}

		/// <summary>
		/// Gets the record count of the collection using the search criteria
		/// </summary>
		/// <param name="salesdebitmemoCriteria">The search criteria</param>
		/// <returns>The number of salesdebitmemos found</returns>
		public static int SelectCountForGetList(SalesDebitMemo salesdebitmemoCriteria)
		{
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesDebitMemoSearchList";

				// Adds @record_count as an InputOutput parameter starting at 0, so the search
				// procedure can write the number of matches back into it.
				DbParameter parameter = dbCommand.CreateParameter();
				parameter.DbType = DbType.Int32;
				parameter.Direction = ParameterDirection.InputOutput;
				parameter.ParameterName = "@record_count";
				parameter.Value = 0;
				dbCommand.Parameters.Add(parameter);

				dbCommand.Connection.Open();
				// Any rows produced are discarded; only the output parameter carries the result.
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();

				// A null @record_count after execution would make this cast throw
				// InvalidCastException.
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}

		/// <summary>
		/// Gets the transaction counts of the SalesDebitMemo
		/// </summary>
		/// <param name="mySalesDebitMemoCriteria">The criteria holding the date range</param>
		/// <returns>Collection of transaction counts. The collection is empty if no SalesDebitMemo is found</returns>
		public static SalesDebitMemoCollection GetTransactionCount(SalesDebitMemoCriteria mySalesDebitMemoCriteria)
		{
			// Returned empty, not null, when the function yields no rows.
			SalesDebitMemoCollection allSalesDebitMemo = new SalesDebitMemoCollection();

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.Text;
				// The query text names both @start_date and @end_date, so both parameters must
				// always be supplied, unlike the stored procedure searches, which leave out unset
				// dates.
				dbCommand.CommandText = "SELECT * FROM syBa_fnGetListSalesDebitMemoTransactionCount(@start_date, @end_date)";
				// An unset date (DateTime.MinValue) is sent as DBNull instead of being left out.
				// For example, if only mEndDate is set, @start_date goes as null and @end_date as
				// the set value.
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", mySalesDebitMemoCriteria.mStartDate != DateTime.MinValue ? (object)mySalesDebitMemoCriteria.mStartDate : DBNull.Value);
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", mySalesDebitMemoCriteria.mEndDate != DateTime.MinValue ? (object)mySalesDebitMemoCriteria.mEndDate : DBNull.Value);
				dbCommand.Connection.Open();

				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						allSalesDebitMemo = new SalesDebitMemoCollection();

						while (dataReader.Read())
						{
							// Each row becomes a SalesDebitMemo that carries only counts; its memo
							// fields keep their defaults.
							allSalesDebitMemo.Add(FillDataRecordOfTransactionCount(dataReader));
						}

						dataReader.Close();
					}
				}

				dbCommand.Connection.Close();
			}
			return allSalesDebitMemo;
		}

		/// <summary>
		/// Saves a SalesDebitMemo instance to the database.
		/// </summary>
		/// <param name="mySalesDebitMemo">The salesdebitmemo to be saved.</param>
		/// <returns>The primary ID of the inserted salesdebitmemo.</returns>
		public static int Save(SalesDebitMemo mySalesDebitMemo)
		{
			int id = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesDebitMemoInsertUpdateSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date", mySalesDebitMemo.mDate);
					// Unlike the credit memo save, the memo number is sent here as a parameter.
					Helpers.CreateParameter(dbCommand, DbType.String, "@number", mySalesDebitMemo.mNumber);
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@customer_id", mySalesDebitMemo.mCustomerId);
					Helpers.CreateParameter(dbCommand, DbType.String, "@option_button", mySalesDebitMemo.mOptionButton);
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@prepared_by_id", mySalesDebitMemo.mPreparedById);
					Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", mySalesDebitMemo.mRemarks);
					Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", mySalesDebitMemo.mPost);
					Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_by", mySalesDebitMemo.mCancelledBy);
					// mCancelledDate is sent as a DateTime whatever it holds, including on memos
					// that were never cancelled.
					Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", mySalesDebitMemo.mCancelledDate);
					Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_remarks", mySalesDebitMemo.mCancelledRemarks);
					// The parameters common to all saves are added by Helpers.SetSaveParameters
					// after the memo fields.
					Helpers.SetSaveParameters(dbCommand, mySalesDebitMemo);
					dbCommand.Connection.Open();

					int retVal = dbCommand.ExecuteNonQuery();

					// Exactly zero affected rows is treated as a conflicting update. The
					// connection is closed before throwing because the method exits there.
					if (retVal == 0)
					{
						dbCommand.Connection.Close();
						throw (new DBConcurrencyException("Can't update salesdebitmemo as it has been updated by someone else"));
					}

					// The id comes from Helpers.GetBusinessBaseId reading the command after
					// execution.
					id = Helpers.GetBusinessBaseId(dbCommand);

					dbCommand.Connection.Close();
				}

			return id;
		}

		/// <summary>
		/// Deletes a SalesDebitMemo instance from the database.
		/// </summary>
		/// <param name="id">The id of the salesdebitmemo to be deleted.</param>
		/// <returns>True if a salesdebitmemo was deleted.</returns>
		public static bool Delete(int id)
		{
			int retVal = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesDebitMemoDeleteSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
					dbCommand.Connection.Open();

					retVal = dbCommand.ExecuteNonQuery();

					dbCommand.Connection.Close();
				}

			// Gives true only when at least one row was affected.
			return retVal > 0;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Reads every column without a DBNull check, so each row must hold values in all of them,
		/// including cancelled_by, cancelled_date and cancelled_remarks, or the typed getter
		/// throws.
		/// </summary>
		private static SalesDebitMemo FillDataRecord(IDataRecord myDataRecord)
		{
			SalesDebitMemo mySalesDebitMemo = new SalesDebitMemo();
			mySalesDebitMemo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			mySalesDebitMemo.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
			mySalesDebitMemo.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
			mySalesDebitMemo.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
			mySalesDebitMemo.mOptionButton = myDataRecord.GetString(myDataRecord.GetOrdinal("option_button"));
			mySalesDebitMemo.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
			mySalesDebitMemo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			mySalesDebitMemo.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			mySalesDebitMemo.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			mySalesDebitMemo.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
			mySalesDebitMemo.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
			mySalesDebitMemo.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));

			return mySalesDebitMemo;
		}
		/// <summary>
		/// Fills only the count fields from a row of GetTransactionCount results: ForParking goes
		/// to mApproved, ForApproval to mForApproval, "Parked " to mOrdered, Cancelled to
		/// mCancelled and Total to mTotal. The lookup name "Parked " ends with a space, so the
		/// column name must match it exactly. Every column must be a non-null integer.
		/// </summary>
		private static SalesDebitMemo FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
		{
			SalesDebitMemo mySalesDebitMemo = new SalesDebitMemo();
			mySalesDebitMemo.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForParking"));
			mySalesDebitMemo.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
			mySalesDebitMemo.mOrdered = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Parked "));
			mySalesDebitMemo.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
			mySalesDebitMemo.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

			return mySalesDebitMemo;
		}
		#endregion
	}
}
