/*
 * Moves sales credit memo detail lines between the database and SalesCreditMemoDetail objects
 * through stored procedures. Each method creates a command, opens its connection, runs one
 * procedure and closes the connection. Searching and counting both call the detail search
 * procedure with a credit memo id and an invoice detail id taken from the criteria. FillDataRecord
 * turns rows into entities and also copies display columns such as product and unit names. Save
 * validates first and reports zero affected rows as a concurrency conflict.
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
	/// Data Access object for SalesCreditMemoDetail
	/// </summary>
	public class SalesCreditMemoDetailDB
	{
		#region Public Methods
		/// <summary>
		/// Retrieves a SalesCreditMemoDetail based on the id of that SalesCreditMemoDetail.
		/// </summary>
		/// <param name="salescreditmemodetailId">The id of the SalesCreditMemoDetail desired.</param>
		/// <returns>A SalesCreditMemoDetail instance.</returns>
		public static SalesCreditMemoDetail GetItem(int salescreditmemodetailId)
		{
			// Stays null when no detail line has this id.
			SalesCreditMemoDetail salescreditmemodetail = null;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesCreditMemoDetailSelectSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", salescreditmemodetailId);
					dbCommand.Connection.Open();

					using (DbDataReader dataReader = dbCommand.ExecuteReader())
					{
						// Only the first returned row is mapped into the result.
						if (dataReader.Read())
						{
							salescreditmemodetail = FillDataRecord(dataReader);
						}

						dataReader.Close();
					}

					dbCommand.Connection.Close();
				}

			return salescreditmemodetail;
		}
		
		/// <summary>
		/// Gets the record list of the SalesCreditMemoDetail
		/// </summary>
		/// <param name="salescreditmemodetailCriteria">The search criteria</param>
		/// <returns>Collection of salescreditmemodetails. The collection is empty if no salescreditmemodetail is found</returns>
		public static SalesCreditMemoDetailCollection GetList(SalesCreditMemoDetailCriteria salescreditmemodetailCriteria)
		{
			// An empty collection is returned when the search matches nothing, so callers never
			// receive null.
			SalesCreditMemoDetailCollection allSalesCreditMemoDetails = new SalesCreditMemoDetailCollection();

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesCreditMemoDetailSearchList";
				
				// Both ids are sent every time, with no check for zero. Whatever the criteria
				// hold, including 0, reaches the procedure as a real value rather than being left
				// out.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@credit_memo_id", salescreditmemodetailCriteria.mCreditMemoId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@sales_invoice_detail_id", salescreditmemodetailCriteria.mSalesInvoiceDetailId);

				dbCommand.Connection.Open();

				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						allSalesCreditMemoDetails = new SalesCreditMemoDetailCollection();

						while (dataReader.Read())
						{
							allSalesCreditMemoDetails.Add(FillDataRecord(dataReader));
						}

						dataReader.Close();
					}
				}

				dbCommand.Connection.Close();
			}

			return allSalesCreditMemoDetails;
		}
		
		/// <summary>
		/// Gets the record count of the collection using the search criteria
		/// </summary>
		/// <param name="salescreditmemodetailCriteria">The search criteria</param>
		/// <returns>The number of salescreditmemodetails matching the criteria</returns>
		public static int SelectCountForGetList(SalesCreditMemoDetailCriteria salescreditmemodetailCriteria)
		{
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesCreditMemoDetailSearchList";

				// Adds @record_count as an InputOutput parameter starting at 0 to the same search
				// procedure GetList uses, so the procedure can write the count back.
				DbParameter parameter = dbCommand.CreateParameter();
				parameter.DbType = DbType.Int32;
				parameter.Direction = ParameterDirection.InputOutput;
				parameter.ParameterName = "@record_count";
				parameter.Value = 0;
				dbCommand.Parameters.Add(parameter);

				// The filters match GetList exactly, so for the same criteria the count agrees
				// with the list length.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@credit_memo_id", salescreditmemodetailCriteria.mCreditMemoId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@sales_invoice_detail_id", salescreditmemodetailCriteria.mSalesInvoiceDetailId);

				dbCommand.Connection.Open();
				// Any rows the search produces are discarded; only the output parameter is read.
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();

				// If the procedure leaves @record_count null, this cast throws
				// InvalidCastException.
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		/// <summary>
		/// Saves a SalesCreditMemoDetail instance to the database.
		/// </summary>
		/// <param name="mySalesCreditMemoDetail">The salescreditmemodetail to be saved.</param>
		/// <returns>The primary ID of the inserted salescreditmemodetail.</returns>
		public static int Save(SalesCreditMemoDetail mySalesCreditMemoDetail)
		{
			// An invalid line is rejected before a connection is opened, so nothing reaches the
			// database.
			if (!mySalesCreditMemoDetail.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a salescreditmemodetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int id = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesCreditMemoDetailInsertUpdateSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@credit_memo_id", mySalesCreditMemoDetail.mCreditMemoId);
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@sales_invoice_detail_id", mySalesCreditMemoDetail.mSalesInvoiceDetailId);
					// Quantity is sent as Int32, matching the integer that FillDataRecord reads
					// back.
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@quantity", mySalesCreditMemoDetail.mQuantity);
					Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", mySalesCreditMemoDetail.mRemarks);
					// Helpers.SetSaveParameters adds the parameters common to all saves, after the
					// fields specific to this line.
					Helpers.SetSaveParameters(dbCommand, mySalesCreditMemoDetail);
					dbCommand.Connection.Open();

					int retVal = dbCommand.ExecuteNonQuery();

					// Exactly zero affected rows is treated as a conflicting update. The
					// connection is closed first because the throw leaves the method.
					if (retVal == 0)
					{
						dbCommand.Connection.Close();
						throw (new DBConcurrencyException("Can't update salescreditmemodetail as it has been updated by someone else"));
					}

					// The id returned to the caller is whatever Helpers.GetBusinessBaseId takes
					// from the executed command.
					id = Helpers.GetBusinessBaseId(dbCommand);

					dbCommand.Connection.Close();
				}

			return id;
		}

		/// <summary>
		/// Deletes a SalesCreditMemoDetail instance from the database.
		/// </summary>
		/// <param name="id">The id of the salescreditmemodetail to be deleted.</param>
		/// <returns>True if a salescreditmemodetail was deleted.</returns>
		public static bool Delete(int id)
		{
			int retVal = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
				{
					dbCommand.CommandType = CommandType.StoredProcedure;
					dbCommand.CommandText = "syBa_spSalesCreditMemoDetailDeleteSingleItem";
					Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
					dbCommand.Connection.Open();

					retVal = dbCommand.ExecuteNonQuery();

					dbCommand.Connection.Close();
				}

			// Any count above zero means a line was removed; zero or a negative count gives false.
			return retVal > 0;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Maps one row by column name, and some column names differ from the field names:
		/// product_code goes to mCode, price to mUnitPrice and currency_name to mCurrency.
		/// </summary>
		private static SalesCreditMemoDetail FillDataRecord(IDataRecord myDataRecord)
		{
			SalesCreditMemoDetail mySalesCreditMemoDetail = new SalesCreditMemoDetail();
			mySalesCreditMemoDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			mySalesCreditMemoDetail.mCreditMemoId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("credit_memo_id"));
			mySalesCreditMemoDetail.mSalesInvoiceDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sales_invoice_detail_id"));
			mySalesCreditMemoDetail.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
			mySalesCreditMemoDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
			mySalesCreditMemoDetail.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
			mySalesCreditMemoDetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
			// unit_name and currency_name may be null, and then the fields keep their defaults.
			// Every other column must hold a value, or its typed getter throws.
			if (myDataRecord["unit_name"] != DBNull.Value)
			mySalesCreditMemoDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
			if (myDataRecord["currency_name"] != DBNull.Value)
				mySalesCreditMemoDetail.mCurrency = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_name"));
			// amount is copied from the row as it stands and is not worked out here from quantity
			// and price.
			mySalesCreditMemoDetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
			mySalesCreditMemoDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			mySalesCreditMemoDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

			return mySalesCreditMemoDetail;
		}
		#endregion
	}
}
