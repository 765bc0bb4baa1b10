/*
 * Reads and writes sales invoice detail rows through stored procedures, one static method per
 * operation. Every public method gets a command and its connection from
 * AppConfiguration.CreateCommand, sets the procedure name and parameters, opens the connection,
 * runs the call and closes it, and the nested using blocks dispose both. All row reads go through
 * FillDataRecord, so the select-single, browse and search procedures must all return the same
 * named columns. Save validates the entity before touching the database and reads the resulting id
 * back from the command after execution.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{	
	/// <summary>
	/// All members are static, and each call builds and disposes its own command and connection, so
	/// calls share no state and can run in any order.
	/// </summary>
	public class SalesInvoiceDetailDB
	{	
		/// <summary>
		/// Stored procedures
		/// syBa_spSalesInvoiceDetailSelectSingleItem 
		/// syBa_spSalesInvoiceDetailSearchList
		/// syBa_spSalesInvoiceDetailInsertUpdateSingleItem
		/// syBa_spSalesInvoiceDetailDeleteSingleItem
		/// </summary>
		
				
		/// <summary>
		/// Returns a SalesInvoiceDetail
		/// </summary>
		/// <param name="salesinvoicedetailId">SalesInvoiceDetail.Id</param>
        /// <returns>SalesInvoiceDetail</returns>	
		public static SalesInvoiceDetail GetItem(int salesinvoicedetailId)
		{
			// Stays null when the procedure returns no row, which is how callers see that the id
			// was not found.
			SalesInvoiceDetail salesinvoicedetail = null;
			const string spName = "syBa_spSalesInvoiceDetailSelectSingleItem";

			// The second using disposes the connection carried by the command, so it is released
			// even if execution throws before the explicit Close below.
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			using (cmd.Connection)
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;		
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", salesinvoicedetailId);
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{																										
					// Only the first row is mapped; any further rows the procedure returns are
					// ignored.
					if (dataReader.Read())
					{ 
						salesinvoicedetail = FillDataRecord(dataReader);
					}
					
					dataReader.Close();
				}				
				cmd.Connection.Close();
			}
			return salesinvoicedetail;
		}
	
		/// <summary>
		/// Same as GetItem, through the browse procedure.
		/// </summary>
		public static SalesInvoiceDetail GetItemBrowse(int salesinvoicedetailId)
		{
			SalesInvoiceDetail salesinvoicedetail = null;
			// This is a different procedure but uses the same FillDataRecord mapping, so it has to
			// return every column FillDataRecord reads, including product_name and the nullable
			// unit_name and currency_name.
			const string spName = "syBa_spSalesInvoiceDetailBrowseSelectSingleItem";

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			using (cmd.Connection)
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", salesinvoicedetailId);
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.Read())
					{
						salesinvoicedetail = FillDataRecord(dataReader);
					}
					dataReader.Close();
				}
				cmd.Connection.Close();
			}
			return salesinvoicedetail;
		}

        /// <summary>
		/// Returns a collection of SalesInvoiceDetail
		/// </summary>
		/// <returns>SalesInvoiceDetailCollection</returns>
		public static SalesInvoiceDetailCollection GetList(SalesInvoiceDetailCriteria salesinvoicedetailCriteria)
		{
		    // Created up front so that an empty result returns an empty collection rather than
		    // null; inside HasRows it is replaced by another new collection before filling.
		    SalesInvoiceDetailCollection salesinvoicedetailCollection = new SalesInvoiceDetailCollection();	
			const string spName = "syBa_spSalesInvoiceDetailSearchList";

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			using (cmd.Connection)
			{
			    cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;			    
                // All three criteria fields are always sent whatever their values; how zero or
                // other ids act as filters is decided inside the procedure.
                Helpers.CreateParameter(cmd, DbType.Int32, "@salesinvoice_id", salesinvoicedetailCriteria.mSalesinvoiceId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_id", salesinvoicedetailCriteria.mProductId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", salesinvoicedetailCriteria.mId);
				cmd.Connection.Open();
			
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						salesinvoicedetailCollection = new SalesInvoiceDetailCollection();
						while (dataReader.Read())
						{
							salesinvoicedetailCollection.Add(FillDataRecord(dataReader));
						}
						dataReader.Close();
				  }
				}
			
        		cmd.Connection.Close();
			}
			return salesinvoicedetailCollection;
		}
		
		public static int SelectCountForGetList(SalesInvoiceDetailCriteria salesinvoicedetailCriteria)
        {			
			const string spName = "syBa_spSalesInvoiceDetailSearchList";
		
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			using (cmd.Connection)
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;
				
				DbParameter param  = cmd.CreateParameter();
				param.DbType = DbType.Int32;
				// InputOutput with a starting value of 0, so the parameter is sent in and the
				// value the procedure assigns is readable on it after ExecuteNonQuery.
				param.Direction = ParameterDirection.InputOutput;
				param.ParameterName = "@record_count";
				param.Value = 0;
				cmd.Parameters.Add(param);
				
				Helpers.CreateParameter(cmd, DbType.Int32, "@salesinvoice_id", salesinvoicedetailCriteria.mSalesinvoiceId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@product_id", salesinvoicedetailCriteria.mProductId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", salesinvoicedetailCriteria.mId);
				
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();	
			
				// Output values stay on the parameter after the connection is closed. The cast
				// needs an integer there, and a DBNull left in the parameter would throw
				// InvalidCastException.
				return (int)cmd.Parameters["@record_count"].Value;
			}
		}

		/// <summary>
		/// Persists a single instance of SalesInvoiceDetail
		/// </summary>
		/// <param name="mySalesInvoiceDetail">SalesInvoiceDetail instance to save</param>
		/// <returns>Id of inserted record.</returns>
		/// <exception>Will throw a exception if the SalesInvoiceDetail is not valid. Check the Validate().</exception>
		/// <exception>Will throw exception DBConcurrencyException if data being saved has already been edited or deleted.</exception>
		public static int Save(SalesInvoiceDetail mySalesInvoiceDetail)
		{
        	// Validation runs before any command is created, so an invalid entity never reaches
        	// the database.
        	if (!mySalesInvoiceDetail.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a salesinvoicedetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			
			int id = 0;
			
			const string spName = "syBa_spSalesInvoiceDetailInsertUpdateSingleItem";
			
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			using (cmd.Connection)
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;
		
				// One procedure name covers both insert and update; the fields below and whatever
				// Helpers.SetSaveParameters adds are all the input it receives.
				Helpers.CreateParameter(cmd, DbType.Int32, "@salesinvoice_id", mySalesInvoiceDetail.mSalesinvoiceId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@deliveryreceipts_detail_id", mySalesInvoiceDetail.mDeliveryreceiptsDetailId);
				Helpers.CreateParameter(cmd, DbType.Int32, "@product_id", mySalesInvoiceDetail.mProductId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@quantity", mySalesInvoiceDetail.mQuantity);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@price", mySalesInvoiceDetail.mUnitPrice);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@vat_on_prices", mySalesInvoiceDetail.mVatOnPrices);
				Helpers.CreateParameter(cmd, DbType.Decimal, "@vat", mySalesInvoiceDetail.mVat);
				Helpers.CreateParameter(cmd, DbType.Decimal, "@discount_amount", mySalesInvoiceDetail.mDiscountAmount);
				// A null remark is sent as an empty string, never as SQL NULL, which fits
				// FillDataRecord reading remarks with GetString and no null check.
				var remarks = mySalesInvoiceDetail.mRemarks ?? string.Empty;
			    Helpers.CreateParameter(cmd, DbType.String, "@remarks", remarks);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@net_of_vat", mySalesInvoiceDetail.mNetAmountVat);
                Helpers.CreateParameter(cmd, DbType.Int32, "@atc_code_id", mySalesInvoiceDetail.mAtcCodeId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@currency_id", mySalesInvoiceDetail.mCurrencyId);
                Helpers.SetSaveParameters(cmd, mySalesInvoiceDetail);
				cmd.Connection.Open();
								
				// A count of zero is treated as a lost concurrency race, for example an update
				// whose row was changed or removed since it was loaded; any other count, including
				// a negative one, carries on.
				int rowAffected = cmd.ExecuteNonQuery();
				
				if (rowAffected == 0)
				{
					cmd.Connection.Close();
					throw new DBConcurrencyException("Can't update salesinvoicedetail as it has been updated by someone else");	
				}

				// The id is read from the command's parameters after execution rather than from a
				// result set.
				id = Helpers.GetBusinessBaseId(cmd);
				
        		cmd.Connection.Close();
			}
			
			return id;
        	  
		}
		
		/// <summary>
		/// Deletes a single instance of a SalesInvoiceDetail
		/// </summary>
		/// <param name="id">id</param>
		public static bool Delete(int id)
		{
			int rowsAffected = 0;

			const string spName = "syBa_spSalesInvoiceDetailDeleteSingleItem";
			
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			using (cmd.Connection)
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = spName;
			
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
				cmd.Connection.Open();				
				rowsAffected = cmd.ExecuteNonQuery();	
				cmd.Connection.Close();
			}
			
			// True when the procedure reports at least one affected row; an unknown id yields
			// false rather than an exception.
			return rowsAffected > 0;
		}
		
		/// <summary>
		/// Maps the current reader row to a new SalesInvoiceDetail by column name, so column order
		/// does not matter, but a missing column makes GetOrdinal throw.
		/// </summary>
		private static SalesInvoiceDetail FillDataRecord(IDataRecord myDataRecord)
		{
			SalesInvoiceDetail salesinvoicedetail = new SalesInvoiceDetail();
			
			salesinvoicedetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			salesinvoicedetail.mSalesinvoiceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("salesinvoice_id"));
		    salesinvoicedetail.mDeliveryreceiptsDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("deliveryreceipts_detail_id"));
			salesinvoicedetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
			salesinvoicedetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
		    // Only unit_name and currency_name are checked for NULL, and when NULL their fields
		    // keep the new object's values; every other column uses a typed getter that throws on
		    // NULL.
		    if (myDataRecord["unit_name"] != DBNull.Value)
		        salesinvoicedetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            if (myDataRecord["currency_name"] != DBNull.Value)
                salesinvoicedetail.mCurrency = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_name"));
			salesinvoicedetail.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));			
			salesinvoicedetail.mUnitPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
		    salesinvoicedetail.mVatOnPrices = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat_on_prices"));
            salesinvoicedetail.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
            // amount and withholding_tax are only read, never sent by Save, so their values come
            // solely from the procedures' result sets.
            salesinvoicedetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));		    
			salesinvoicedetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			salesinvoicedetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));	
            salesinvoicedetail.mDiscountAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount_amount"));
            salesinvoicedetail.mNetAmountVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_vat"));
            salesinvoicedetail.mWithholdingTax = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("withholding_tax"));
            salesinvoicedetail.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            salesinvoicedetail.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
			return salesinvoicedetail;
		}
	}
}
