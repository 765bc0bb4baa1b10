/*
 * Persists the cash receipts account lines that belong to a product item. Reads, saves and single
 * deletes go through stored procedures, and one plain SQL update disables lines in bulk. Each
 * method creates, opens and closes its own command, so there is no shared state and calls may come
 * in any order. Rows become entities only through FillDataRecord, which is used by both GetItem
 * and GetList. Save throws on invalid entities and on writes that affect no rows; after a
 * successful write it updates the entity's concurrency id. DeleteOld flags all lines of a product
 * item as disabled and leaves the rows in place.
 */
using System;
using System.Data;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
	public class ProductItemCashReceiptsDB
	{
		/// <summary>
		/// Sends the id to the single-item procedure and maps the first row if there is one.
		/// Without a row, null is returned.
		/// </summary>
		public static ProductItemCashReceipts GetItem(int productItemcashreceiptsId)
		{
			ProductItemCashReceipts myProductItemCashReceipts = null;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spProductItemCashReceiptsSelectSingleItem";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@id", productItemcashreceiptsId);
				dbCommand.Connection.Open();
				using(System.Data.Common.DbDataReader myDataReader = dbCommand.ExecuteReader())
				{
					if(myDataReader.Read())
					{
						myProductItemCashReceipts = FillDataRecord(myDataReader);
					}
					myDataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			return myProductItemCashReceipts;
		}

		/// <summary>
		/// Lists the receipts lines for the criteria's product item, which is the only filter
		/// passed. No matching rows leaves the initially created empty collection as the result.
		/// </summary>
		public static ProductItemCashReceiptsCollection GetList(ProductItemCashReceiptsCriteria productItemcashreceiptsCriteria)
		{
			ProductItemCashReceiptsCollection productItemcashreceiptsCollection = new ProductItemCashReceiptsCollection();

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spProductItemCashReceiptsSearchList";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@product_item", productItemcashreceiptsCriteria.mProductItem);

				dbCommand.Connection.Open();

				using(System.Data.Common.DbDataReader myDataReader = dbCommand.ExecuteReader())
				{
					if (myDataReader.HasRows)
					{
						productItemcashreceiptsCollection = new ProductItemCashReceiptsCollection();
						while(myDataReader.Read())
						{
							productItemcashreceiptsCollection.Add(FillDataRecord(myDataReader));
						}
						myDataReader.Close();
					}
				}
				
				dbCommand.Connection.Close();
			}
			return productItemcashreceiptsCollection;
		}

		public static int SelectCountForGetList(ProductItemCashReceiptsCriteria productItemcashreceiptsCriteria)
		{

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spProductItemCashReceiptsSearchList";

				System.Data.Common.DbParameter countParameter = dbCommand.CreateParameter();
				countParameter.DbType = DbType.Int32;
				countParameter.Direction = ParameterDirection.InputOutput;
				countParameter.ParameterName = "@record_count";
				countParameter.Value = 0;
				dbCommand.Parameters.Add(countParameter);
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@product_item", productItemcashreceiptsCriteria.mProductItem);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				return (int)dbCommand.Parameters["@record_count"].Value;
			}			
		}

		/// <summary>
		/// Validate must pass, otherwise an InvalidSaveOperationException is thrown before any
		/// connection is opened. The insert-or-update procedure receives every editable field plus
		/// whatever Helpers.SetSaveParameters adds, and the saved row's id is read back from the
		/// command.
		/// </summary>
		public static int Save(ProductItemCashReceipts myProductItemCashReceipts)
		{
			if(!myProductItemCashReceipts.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a productItemcashreceipts in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int myProductItemCashReceiptsId = 0;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spProductItemCashReceiptsInsertUpdateSingleItem";
				
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@product_item", myProductItemCashReceipts.mProductItem);
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@chart_of_account_id", myProductItemCashReceipts.mChartOfAccountId);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@normal_balance", myProductItemCashReceipts.mNormalBalance);
				Helpers.CreateParameter(dbCommand,DbType.String, "@remarks", myProductItemCashReceipts.mRemarks);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@is_payable", myProductItemCashReceipts.mIsPayable);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@net_purchases_sales", myProductItemCashReceipts.mNetPurchasesSales);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@vat", myProductItemCashReceipts.mVat);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@discount", myProductItemCashReceipts.mDiscount);
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@no_sequence", myProductItemCashReceipts.mNoSequence);
				Helpers.CreateParameter(dbCommand,DbType.String, "@formula_string", myProductItemCashReceipts.mFormulaString);
				Helpers.SetSaveParameters(dbCommand, myProductItemCashReceipts);
				
				dbCommand.Connection.Open();
				
				int rowsAffected = dbCommand.ExecuteNonQuery();

				// Zero affected rows is taken to mean the row could not be written as requested,
				// and is raised as a DBConcurrencyException after closing the connection.
				if(rowsAffected == 0)
				{
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update productItemcashreceipts as it has been updated by someone else");
				}

				// Copies the post-write concurrency id onto the entity so the object matches the
				// stored row.
				myProductItemCashReceipts.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
				myProductItemCashReceiptsId = Helpers.GetBusinessBaseId(dbCommand);

				dbCommand.Connection.Close();
			}

			return myProductItemCashReceiptsId;
		}

		/// <summary>
		/// Returns true when the delete procedure reports at least one affected row for the id.
		/// </summary>
		public static bool Delete(int id)
		{
			int rowsAffected = 0;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spProductItemCashReceiptsDeleteSingleItem";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@id", id);
				
				dbCommand.Connection.Open();
				rowsAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			return rowsAffected>0;
		}

		/// <summary>
		/// Soft-disables rather than deletes: every row for the product item gets disable = 1, and
		/// the return value is true if at least one row matched. For example, a product item with
		/// two lines returns true, and one with none returns false.
		/// </summary>
		public static bool DeleteOld(int product_item)
		{
			int rowsAffected = 0;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.Text;
				dbCommand.CommandText = "UPDATE qaQt_ProductItemCashReceipts SET disable = 1 WHERE product_item = @product_item";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_item", product_item);
				
				dbCommand.Connection.Open();
				rowsAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			return rowsAffected > 0;
		}

		/// <summary>
		/// Relies on every named column being present and non-NULL, since each value is read with a
		/// typed getter and no DBNull check. Column order in the result set does not matter because
		/// each column is looked up by name.
		/// </summary>
		private static ProductItemCashReceipts FillDataRecord(IDataRecord myDataRecord)
		{
			ProductItemCashReceipts myProductItemCashReceipts = new ProductItemCashReceipts();
			myProductItemCashReceipts.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myProductItemCashReceipts.mProductItem = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_item"));
			myProductItemCashReceipts.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			myProductItemCashReceipts.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myProductItemCashReceipts.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			myProductItemCashReceipts.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			myProductItemCashReceipts.mIsPayable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_payable"));
			myProductItemCashReceipts.mNetPurchasesSales = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("net_purchases_sales"));
			myProductItemCashReceipts.mVat = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat"));
			myProductItemCashReceipts.mDiscount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("discount"));
			myProductItemCashReceipts.mNoSequence = myDataRecord.GetInt32(myDataRecord.GetOrdinal("no_sequence"));
			myProductItemCashReceipts.mFormulaString = myDataRecord.GetString(myDataRecord.GetOrdinal("formula_string"));
			myProductItemCashReceipts.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
			// The account code and name are display values supplied by the select procedures. Save
			// does not send them back.
			myProductItemCashReceipts.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
			myProductItemCashReceipts.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

			return myProductItemCashReceipts;
		}
	}
}
