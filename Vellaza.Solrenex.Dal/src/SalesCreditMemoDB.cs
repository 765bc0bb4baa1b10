/*
 * Moves sales credit memo records between the database and SalesCreditMemo objects by running
 * stored procedures through commands from AppConfiguration.CreateCommand. Each public method
 * builds its own command, opens that command's connection, runs one procedure and closes the
 * connection, so no connection or other state is shared between calls. Fetching by id and
 * searching both turn result rows into entities through FillDataRecord. The count method reruns
 * the search procedure and reads the count back through an output parameter. Save validates the
 * entity first and treats zero affected rows as a concurrency conflict.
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
	/// Data Access object for SalesCreditMemo
	/// </summary>
	public class SalesCreditMemoDB
	{
		#region Public Methods
		/// <summary>
		/// Retrieves a SalesCreditMemo based on the id of that SalesCreditMemo.
		/// </summary>
		/// <param name="salescreditmemoId">The id of the SalesCreditMemo desired.</param>
		/// <returns>A SalesCreditMemo instance.</returns>
		public static SalesCreditMemo GetItem(int salescreditmemoId)
		{
			// Stays null when the procedure returns no row, so an unknown id gives the caller null
			// rather than an exception.
			SalesCreditMemo salescreditmemo = null;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesCreditMemoSelectSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", salescreditmemoId);
					dbCommand.Connection.Open();

					using (DbDataReader dataReader = dbCommand.ExecuteReader())
					{
						// Only the first row is mapped; any further rows the procedure returns are
						// ignored.
						if (dataReader.Read())
						{
							salescreditmemo = FillDataRecord(dataReader);
						}

						dataReader.Close();
					}

					dbCommand.Connection.Close();
				}

			return salescreditmemo;
		}
		
		/// <summary>
		/// Gets the record list of the SalesCreditMemo
		/// </summary>
		/// <param name="salescreditmemoCriteria">The search criteria</param>
		/// <returns>Collection of salescreditmemos. The collection is empty if no salescreditmemo is found</returns>
		public static SalesCreditMemoCollection GetList(SalesCreditMemoCriteria salescreditmemoCriteria)
		{
			// Starting from an empty collection means a search with no matches returns an empty
			// collection, never null.
			SalesCreditMemoCollection allSalesCreditMemos = new SalesCreditMemoCollection();

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesCreditMemoSearchList";
				
				// DateTime.MinValue marks an unset date, and an unset date is left out of the
				// parameter list rather than sent. For example, if only mEndDate is set, the
				// procedure receives @end_date alone.
				if (salescreditmemoCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", salescreditmemoCriteria.mStartDate);
                if (salescreditmemoCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", salescreditmemoCriteria.mEndDate);

				dbCommand.Connection.Open();

				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						allSalesCreditMemos = new SalesCreditMemoCollection();

						while (dataReader.Read())
						{
							allSalesCreditMemos.Add(FillDataRecord(dataReader));
						}

						dataReader.Close();
					}
				}

				dbCommand.Connection.Close();
			}

			return allSalesCreditMemos;
		}
		
		/// <summary>
		/// Gets the record count of the collection using the search criteria
		/// </summary>
		/// <param name="salescreditmemoCriteria">The search criteria</param>
		/// <returns>The number of salescreditmemos matching the criteria</returns>
		public static int SelectCountForGetList(SalesCreditMemoCriteria salescreditmemoCriteria)
		{
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesCreditMemoSearchList";

				// Runs the same search procedure as GetList but adds @record_count. The parameter
				// is InputOutput and starts at 0, so the procedure receives a value and can write
				// the count back into it.
				DbParameter parameter = dbCommand.CreateParameter();
				parameter.DbType = DbType.Int32;
				parameter.Direction = ParameterDirection.InputOutput;
				parameter.ParameterName = "@record_count";
				parameter.Value = 0;
				dbCommand.Parameters.Add(parameter);

				// The dates follow the same rule as in GetList, so the count matches the list for
				// the same criteria.
				if (salescreditmemoCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", salescreditmemoCriteria.mStartDate);
                if (salescreditmemoCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", salescreditmemoCriteria.mEndDate);

				dbCommand.Connection.Open();
				// ExecuteNonQuery discards any rows the search produces; only the output parameter
				// is used.
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();

				// The output value can be read once the command has run. If the procedure leaves
				// @record_count null, this cast throws InvalidCastException.
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		/// <summary>
		/// Saves a SalesCreditMemo instance to the database.
		/// </summary>
		/// <param name="mySalesCreditMemo">The salescreditmemo to be saved.</param>
		/// <returns>The primary ID of the inserted salescreditmemo.</returns>
		public static int Save(SalesCreditMemo mySalesCreditMemo)
		{
			// Validation runs before any database work, so an invalid entity never opens a
			// connection.
			if (!mySalesCreditMemo.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a salescreditmemo in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int id = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesCreditMemoInsertUpdateSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date", mySalesCreditMemo.mDate);
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@sales_invoice_id", mySalesCreditMemo.mSalesInvoiceId);
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@received_by_id", mySalesCreditMemo.mReceivedById);
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@checked_by_id", mySalesCreditMemo.mCheckedById);
					Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", mySalesCreditMemo.mRemarks);
					Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", mySalesCreditMemo.mPost);
					// The parameters shared by every save come from Helpers.SetSaveParameters
					// rather than being listed here.
					Helpers.SetSaveParameters(dbCommand, mySalesCreditMemo);
					dbCommand.Connection.Open();

					int retVal = dbCommand.ExecuteNonQuery();

					// Zero affected rows is read as someone else having changed the record. The
					// connection is closed before the throw because control leaves the method at
					// that point. Only exactly zero fails, so a negative count goes on to the id
					// lookup.
					if (retVal == 0)
					{
						dbCommand.Connection.Close();
						throw (new DBConcurrencyException("Can't update salescreditmemo as it has been updated by someone else"));
					}

					// The returned id is whatever Helpers.GetBusinessBaseId reads from the command
					// after it has run.
					id = Helpers.GetBusinessBaseId(dbCommand);

					dbCommand.Connection.Close();
				}

			return id;
		}

		/// <summary>
		/// Deletes a SalesCreditMemo instance from the database.
		/// </summary>
		/// <param name="id">The id of the salescreditmemo to be deleted.</param>
		/// <returns>True if a salescreditmemo was deleted.</returns>
		public static bool Delete(int id)
		{
			int retVal = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesCreditMemoDeleteSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
					dbCommand.Connection.Open();

					retVal = dbCommand.ExecuteNonQuery();

					dbCommand.Connection.Close();
				}

			// A count of zero or less, as when no row has the id, gives false.
			return retVal > 0;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Builds a new SalesCreditMemo from one row by column name, so column order does not
		/// matter. Each named column must exist, or GetOrdinal throws.
		/// </summary>
		private static SalesCreditMemo FillDataRecord(IDataRecord myDataRecord)
		{
			SalesCreditMemo mySalesCreditMemo = new SalesCreditMemo();
			mySalesCreditMemo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			mySalesCreditMemo.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
			mySalesCreditMemo.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
			mySalesCreditMemo.mSalesInvoiceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sales_invoice_id"));
			// sales_invoice_no may be null, and then mSalesInvoiceNumber keeps the entity's
			// default. Columns read without this check, such as received_by_name, must not be
			// null, or the typed getter throws.
			if (myDataRecord["sales_invoice_no"] != DBNull.Value)
			mySalesCreditMemo.mSalesInvoiceNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("sales_invoice_no"));

			mySalesCreditMemo.mReceivedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("received_by_id"));
			mySalesCreditMemo.mReceivedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("received_by_name"));
			mySalesCreditMemo.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
			mySalesCreditMemo.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));

			// customer_id and customer_name are checked separately, so one can be filled while the
			// other keeps its default.
			if (myDataRecord["customer_id"] != DBNull.Value)
			mySalesCreditMemo.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
			if (myDataRecord["customer_name"] != DBNull.Value)
			mySalesCreditMemo.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
			mySalesCreditMemo.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			mySalesCreditMemo.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));

			mySalesCreditMemo.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

			return mySalesCreditMemo;
		}
		#endregion
	}
}
