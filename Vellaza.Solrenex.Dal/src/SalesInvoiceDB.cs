/*
 * Reads and writes sales invoices through commands from AppConfiguration.CreateCommand. Each
 * public method opens its own connection, runs one command, maps rows with FillDataRecord or
 * FillDataRecordOfTransactionCount, and closes the connection. GetList and SelectCountForGetList
 * run the same search procedure with the same criteria parameters, so a page and its total agree.
 * The count is taken from the @record_count output parameter. Throughout, DateTime.MinValue in a
 * criteria or entity date means unset: it is either left out or sent as NULL. Save checks Validate
 * first, then sends every editable field, then reads the id back from the same command with
 * Helpers.GetBusinessBaseId.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal 
{
	/// <summary>
	/// Data access for sales invoices, including the approval status counts read from a
	/// table-valued function.
	/// </summary>
	public class SalesInvoiceDB
	{
		/// <summary>
		/// Returns null when no invoice has the given id.
		/// </summary>
		public static SalesInvoice GetItem(int salesinvoiceId)
		{
			// Stays null unless the reader returns a row, which is how a missing id reaches the
			// caller.
			SalesInvoice salesinvoice = null;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesInvoiceSelectSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", salesinvoiceId);

				dbCommand.Connection.Open();

				using (DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					// Only the first row is mapped; any further rows from the procedure are
					// ignored.
					if (dataReader.Read())
					{
						salesinvoice = FillDataRecord(dataReader);
					}

					dataReader.Close();
				}

				dbCommand.Connection.Close();
			}

			return salesinvoice;
		}

		/// <summary>
		/// A start or end date left at DateTime.MinValue is treated as unset and its parameter is
		/// not sent, so the procedure's own default applies.
		/// </summary>
		public static SalesInvoiceCollection GetList(SalesInvoiceCriteria salesinvoiceCriteria)
		{
			// Created up front so a search with no rows still returns an empty, non-null
			// collection.
			SalesInvoiceCollection mySalesInvoiceCollection = new SalesInvoiceCollection();
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spSalesInvoiceSearchList";

				// The three flags are sent on every call, even when all are false. Only the two
				// dates can be left out.
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@for_sic", salesinvoiceCriteria.mForSic);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@for_dm", salesinvoiceCriteria.mForDm);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@for_cm", salesinvoiceCriteria.mForCm);
				// Example: a criteria with a start date set and the end date left at MinValue
				// sends @start_date only, and the procedure's default covers the end.
				if (salesinvoiceCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", salesinvoiceCriteria.mStartDate);
				if (salesinvoiceCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", salesinvoiceCriteria.mEndDate);
				dbCommand.Connection.Open(); 

				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					// The collection is replaced only when rows exist; with no rows the empty one
					// from above is returned and the reader is disposed by its using block.
					if(dataReader.HasRows)
					{
						mySalesInvoiceCollection = new SalesInvoiceCollection();					
	 
						while(dataReader.Read())
						{
							// Each row goes through FillDataRecord, so a NULL in a column it reads
							// without a check throws mid-loop, and no partial list is returned.
							mySalesInvoiceCollection.Add(FillDataRecord(dataReader));
						}
						
						dataReader.Close();
					}
				}
				
				dbCommand.Connection.Close();
			}

			return mySalesInvoiceCollection;
		}

		/// <summary>
		/// As in GetList, the for_sic, for_dm and for_cm flags are sent here, so the count and the
		/// list are filtered alike.
		/// </summary>
		public static int SelectCountForGetList(SalesInvoiceCriteria salesinvoiceCriteria)
		{	
			int totalRecords = 0;
			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				
				dbCommand.CommandText = "syBa_spSalesInvoiceSearchList";
								
				// This InputOutput parameter, started at 0, is the only parameter GetList does not
				// add. Its value after execution is taken as the total.
				DbParameter dbParam_TotalRecords = dbCommand.CreateParameter();
				dbParam_TotalRecords.DbType = DbType.Int32;
				dbParam_TotalRecords.Direction = ParameterDirection.InputOutput;
				dbParam_TotalRecords.ParameterName = "@record_count";
				dbParam_TotalRecords.Value = 0;
				dbCommand.Parameters.Add(dbParam_TotalRecords);

				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@for_sic", salesinvoiceCriteria.mForSic);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@for_dm", salesinvoiceCriteria.mForDm);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@for_cm", salesinvoiceCriteria.mForCm);
				if (salesinvoiceCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", salesinvoiceCriteria.mStartDate);
				if (salesinvoiceCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", salesinvoiceCriteria.mEndDate);
				dbCommand.Connection.Open();
				
				// Any rows the procedure selects are discarded here; only the output parameter is
				// used.
				dbCommand.ExecuteNonQuery();

				dbCommand.Connection.Close();

				// Output values are set once the command has finished, so reading after Close
				// works. The cast throws if the procedure leaves @record_count as DBNull.
				totalRecords = (int)dbCommand.Parameters["@record_count"].Value;
			}
			
			return totalRecords;
		}

		/// <summary>
		/// Each row becomes a SalesInvoice holding only the five status counts; the other fields
		/// keep their defaults.
		/// </summary>
		public static SalesInvoiceCollection GetTransactionCount(SalesInvoiceCriteria mySalesInvoiceCriteria)
		{
			SalesInvoiceCollection mySalesInvoiceCollection = new SalesInvoiceCollection();
	
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				// A table-valued function is called by selecting from it, so this is a text
				// command rather than a stored-procedure call.
				dbCommand.CommandType = CommandType.Text;

				// Both names always appear in the text; a date left at MinValue is sent as
				// NULL so that both variables are always declared.
				dbCommand.CommandText = "SELECT * FROM syBa_fnGetListSalesInvoiceTransactionCount(@start_date, @end_date)";

				// Example: a criteria with only the end date set sends @start_date as NULL and
				// @end_date as that date. How NULL is handled is up to the function.
				if (mySalesInvoiceCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", mySalesInvoiceCriteria.mStartDate); else Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", System.DBNull.Value);
				if (mySalesInvoiceCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", mySalesInvoiceCriteria.mEndDate); else Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", System.DBNull.Value);

				dbCommand.Connection.Open();

				using(DbDataReader dataReader = dbCommand.ExecuteReader())
				{
					if(dataReader.HasRows)
					{
						mySalesInvoiceCollection = new SalesInvoiceCollection();					
	 
						while(dataReader.Read())
						{
							// Rows are mapped by the count-only filler, not FillDataRecord,
							// because the function returns just the five status columns.
							mySalesInvoiceCollection.Add(FillDataRecordOfTransactionCount(dataReader));
						}
						
						dataReader.Close();
					}
				}
				
				dbCommand.Connection.Close();
			}

			return mySalesInvoiceCollection;
		}

		/// <summary>
		/// Validation runs before any database work, so an invalid invoice never opens a
		/// connection.
		/// </summary>
		public static int Save(SalesInvoice mySalesInvoice)
		{
			if (!mySalesInvoice.Validate())
			{
				 throw new InvalidSaveOperationException("Can't save a salesinvoice in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int salesinvoiceId = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesInvoiceInsertUpdateSingleItem";

				// These two dates are sent as they are, with no MinValue check, unlike
				// @cancelled_date below.
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date", mySalesInvoice.mDate);
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date_received", mySalesInvoice.mDateReceived);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@delivery_receipts_id", mySalesInvoice.mDeliveryReceiptsId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@prepared_by_id", mySalesInvoice.mPreparedById);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@approved_by_id", mySalesInvoice.mApprovedById);
				// The noted-by id is stored in the checked_by_id column; FillDataRecord reads it
				// back the same way.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@checked_by_id", mySalesInvoice.mNotedById);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@creditmemo_by_id", mySalesInvoice.mCreditmemoById);
				// Remarks and PO number are passed without the ?? fallback used for the browse
				// table and cancellation text.
				Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", mySalesInvoice.mRemarks);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@vat_prices", mySalesInvoice.mVatOnPrices);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@isBrowseAR", mySalesInvoice.mBrowseAR);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", mySalesInvoice.mPost);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_cwt", mySalesInvoice.mCWT);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@cwt_value", mySalesInvoice.mCWTValue);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_vat", mySalesInvoice.mVAT);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@vat_value", mySalesInvoice.mVATValue);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_exempt", mySalesInvoice.mIsExempt);
				Helpers.CreateParameter(dbCommand, DbType.String, "@discount_type", mySalesInvoice.mDiscount);
				Helpers.CreateParameter(dbCommand, DbType.Decimal, "@discount_value", mySalesInvoice.mDiscountValue);
				// A null browse table is saved as an empty string, and FillDataRecord reads that
				// column with GetString.
				Helpers.CreateParameter(dbCommand, DbType.String, "@browse_ref_table", mySalesInvoice.mBrowseRefTable ?? "");
				// DBNull.Value.ToString() is an empty string, so a null cancelled_by or
				// cancelled_remarks is saved as empty text, not NULL.
				Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_by", mySalesInvoice.mCancelledBy ?? System.DBNull.Value.ToString());
				// MinValue marks "not cancelled" and is sent as NULL; the read side leaves
				// mCancelledDate unchanged when the column is NULL, so the round trip keeps
				// MinValue.
				if (mySalesInvoice.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", mySalesInvoice.mCancelledDate); else Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", System.DBNull.Value);
				Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_remarks", mySalesInvoice.mCancelledRemarks ?? System.DBNull.Value.ToString());
				// Number, DR number, disable flag, category and the customer display fields filled
				// by FillDataRecord are not sent. Save writes only the parameters listed here.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", mySalesInvoice.mCompanyNamesId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@customer_id", mySalesInvoice.mCustomerId);
				Helpers.CreateParameter(dbCommand, DbType.String, "@po_no", mySalesInvoice.mPONo);

				// The shared save parameters are added after the invoice fields, on the same
				// command that GetBusinessBaseId reads after execution.
				Helpers.SetSaveParameters(dbCommand, mySalesInvoice);
				dbCommand.Connection.Open();

				int rowsAffected = dbCommand.ExecuteNonQuery();

				// Zero rows affected is taken as a concurrent update by someone else, so the
				// procedure must not turn off row counts.
				if (rowsAffected == 0)
				{
					// The connection is closed before the throw because the using statement covers
					// only the command and nothing else on this path closes it.
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update salesinvoice as it has been updated by someone else");
				}

				// The new or existing id is read from the command after execution; it must come
				// before the connection is closed.
				salesinvoiceId = Helpers.GetBusinessBaseId(dbCommand);

				dbCommand.Connection.Close();
			}

			return salesinvoiceId;
		}

		/// <summary>
		/// True only when the procedure reports at least one deleted row.
		/// </summary>
		public static bool Delete(int id)
		{
			int recordCount = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spSalesInvoiceDeleteSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();

				// If the procedure turns row counts off, ExecuteNonQuery returns -1 and the method
				// reports false even when a row was removed.
				recordCount = dbCommand.ExecuteNonQuery();

				dbCommand.Connection.Close();
			}

			return (recordCount > 0);
		}

	  /// <summary>
	  /// Only the name, cancellation and signature columns may be NULL; a NULL in any other column
	  /// makes its typed getter throw.
	  /// </summary>
	  private static SalesInvoice FillDataRecord(IDataRecord myDataRecord)
	  {
	  		SalesInvoice mySalesInvoice = new SalesInvoice();

				// GetOrdinal throws when a name is missing, so every column named here must be in
				// the output of both the single-item and the search procedures.
				mySalesInvoice.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
				mySalesInvoice.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
				mySalesInvoice.mDateReceived = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_received"));
				mySalesInvoice.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
				mySalesInvoice.mDeliveryReceiptsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("delivery_receipts_id"));
				mySalesInvoice.mDRNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
				mySalesInvoice.mPONo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
				mySalesInvoice.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
				// Name columns are checked with IsDBNull and become null. The id columns beside
				// them are read with GetInt32, with no such check.
				mySalesInvoice.mPreparedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("prepared_by_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
				mySalesInvoice.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id")); 
				mySalesInvoice.mApprovedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("approved_by_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
				mySalesInvoice.mNotedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id")); 
				mySalesInvoice.mNotedByName = myDataRecord.IsDBNull(myDataRecord.GetOrdinal("checked_by_name")) ? null : myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
				mySalesInvoice.mCreditmemoById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("creditmemo_by_id"));
				mySalesInvoice.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
				mySalesInvoice.mVatOnPrices = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat_prices"));
				mySalesInvoice.mBrowseAR = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("isBrowseAR"));
				mySalesInvoice.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
				// mDisable is read here but Save never sends it, so a save leaves the stored value
				// to the procedure.
				mySalesInvoice.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
				mySalesInvoice.mCWT = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cwt"));
				mySalesInvoice.mCWTValue = myDataRecord.GetInt32(myDataRecord.GetOrdinal("cwt_value"));
				mySalesInvoice.mVAT = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_vat"));
				mySalesInvoice.mVATValue = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vat_value"));
				mySalesInvoice.mIsExempt = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_exempt"));
				mySalesInvoice.mDiscount = myDataRecord.GetString(myDataRecord.GetOrdinal("discount_type"));
				mySalesInvoice.mDiscountValue = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount_value"));
				// Category, browse table and the customer and document-number columns below are
				// read with GetString, so each must be non-NULL text in every returned row.
				mySalesInvoice.mCategoryType = myDataRecord.GetString(myDataRecord.GetOrdinal("category_type"));
				mySalesInvoice.mBrowseRefTable = myDataRecord.GetString(myDataRecord.GetOrdinal("browse_ref_table"));
				mySalesInvoice.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
				mySalesInvoice.mCustomerAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_address"));
				mySalesInvoice.mCustomerTin = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tin_no"));
				mySalesInvoice.mCustomerTelNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tel_no"));
				mySalesInvoice.mBillingStatementNo = myDataRecord.GetString(myDataRecord.GetOrdinal("bs_no"));
				mySalesInvoice.mCrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("cr_no"));
				mySalesInvoice.mArNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ar_no"));
				// The indexer checks for NULL by column name; fields whose column is NULL keep
				// their defaults.
				if(myDataRecord["cancelled_by"] != System.DBNull.Value) mySalesInvoice.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
				if(myDataRecord["cancelled_date"] != System.DBNull.Value) mySalesInvoice.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
				if(myDataRecord["cancelled_remarks"] != System.DBNull.Value) mySalesInvoice.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
				// Signature columns are read with GetValue and cast to byte[], so the column must
				// hold binary data; any other type throws InvalidCastException.
				if(myDataRecord["prepared_by_signature"] != System.DBNull.Value) mySalesInvoice.mPreparedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("prepared_by_signature"));
				if(myDataRecord["approved_by_signature"] != System.DBNull.Value) mySalesInvoice.mApprovedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("approved_by_signature"));
				if(myDataRecord["noted_by_signature"] != System.DBNull.Value) mySalesInvoice.mNotedBySignature = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("noted_by_signature"));
				mySalesInvoice.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
				mySalesInvoice.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
				// mTotalAmount is filled from the gross_amount column.
				mySalesInvoice.mTotalAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("gross_amount"));

			return mySalesInvoice;
	  }

		/// <summary>
		/// Maps one row of the transaction-count function, reading only the five named int columns.
		/// Each must be present and non-NULL. Example: a row with ForNotation 3, ForApproval 2,
		/// Approved 5, Cancelled 1 and Total 11 gives a SalesInvoice with those counts, and every
		/// other field keeps what the constructor gave it.
		/// </summary>
		private static SalesInvoice FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
	  {
	  		SalesInvoice mySalesInvoice = new SalesInvoice();

				mySalesInvoice.mForNotation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForNotation"));
				mySalesInvoice.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
				mySalesInvoice.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
				mySalesInvoice.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
				mySalesInvoice.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

			return mySalesInvoice;
	  }
	}
}
