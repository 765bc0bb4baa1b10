/*
 * Stores and retrieves the cash disbursement account lines attached to a product item, using
 * stored procedures for reads, writes and deletes and one plain SQL update for bulk disabling.
 * Every method opens and closes its own command and connection, so calls share no state and need
 * no particular order. GetItem and GetList map rows through FillDataRecord. Save validates the
 * entity first, treats a write that affects no rows as a concurrency conflict, and then copies the
 * new concurrency id back onto the entity. DeleteOld marks all of a product item's lines as
 * disabled instead of removing them, which suits replacing a product item's whole set of lines.
 */
using System;
using System.Data;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
	public class ProductItemCashDisbursementDB
	{
		/// <summary>
		/// Maps only the first row the select procedure returns for the id, and returns null when
		/// the procedure yields no row.
		/// </summary>
		public static ProductItemCashDisbursement GetItem(int productitemcashdisbursementId)
		{
			ProductItemCashDisbursement myProductItemCashDisbursement = null;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spProductItemCashDisbursementSelectSingleItem";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@id", productitemcashdisbursementId);
				dbCommand.Connection.Open();
				using(System.Data.Common.DbDataReader myDataReader = dbCommand.ExecuteReader())
				{
					if(myDataReader.Read())
					{
						myProductItemCashDisbursement = FillDataRecord(myDataReader);
					}
					myDataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			return myProductItemCashDisbursement;
		}

		/// <summary>
		/// Filters only on the criteria's product item. A search with no matches returns the empty
		/// collection created at the start, never null.
		/// </summary>
		public static ProductItemCashDisbursementCollection GetList(ProductItemCashDisbursementCriteria productitemcashdisbursementCriteria)
		{
			ProductItemCashDisbursementCollection productitemcashdisbursementCollection = new ProductItemCashDisbursementCollection();

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spProductItemCashDisbursementSearchList";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@product_item", productitemcashdisbursementCriteria.mProductItem);

				dbCommand.Connection.Open();

				using(System.Data.Common.DbDataReader myDataReader = dbCommand.ExecuteReader())
				{
					if (myDataReader.HasRows)
					{
						productitemcashdisbursementCollection = new ProductItemCashDisbursementCollection();
						while(myDataReader.Read())
						{
							productitemcashdisbursementCollection.Add(FillDataRecord(myDataReader));
						}
						myDataReader.Close();
					}
				}
				
				dbCommand.Connection.Close();
			}
			return productitemcashdisbursementCollection;
		}

		public static int SelectCountForGetList(ProductItemCashDisbursementCriteria productitemcashdisbursementCriteria)
		{

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spProductItemCashDisbursementSearchList";

				System.Data.Common.DbParameter countParameter = dbCommand.CreateParameter();
				countParameter.DbType = DbType.Int32;
				countParameter.Direction = ParameterDirection.InputOutput;
				countParameter.ParameterName = "@record_count";
				countParameter.Value = 0;
				dbCommand.Parameters.Add(countParameter);
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@product_item", productitemcashdisbursementCriteria.mProductItem);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				return (int)dbCommand.Parameters["@record_count"].Value;
			}			
		}

		/// <summary>
		/// Rejects an invalid entity before touching the database. Otherwise it sends every
		/// editable field and the values added by Helpers.SetSaveParameters to a single
		/// insert-or-update procedure, and returns the id that Helpers.GetBusinessBaseId reads back
		/// from the command.
		/// </summary>
		public static int Save(ProductItemCashDisbursement myProductItemCashDisbursement)
		{
			if(!myProductItemCashDisbursement.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a productitemcashdisbursement in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}

			int myProductItemCashDisbursementId = 0;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spProductItemCashDisbursementInsertUpdateSingleItem";
				
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@product_item", myProductItemCashDisbursement.mProductItem);
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@chart_of_account_id", myProductItemCashDisbursement.mChartOfAccountId);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@normal_balance", myProductItemCashDisbursement.mNormalBalance);
				Helpers.CreateParameter(dbCommand,DbType.String, "@remarks", myProductItemCashDisbursement.mRemarks);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@is_payable", myProductItemCashDisbursement.mIsPayable);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@net_purchases_sales", myProductItemCashDisbursement.mNetPurchasesSales);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@vat", myProductItemCashDisbursement.mVat);
				Helpers.CreateParameter(dbCommand,DbType.Boolean, "@discount", myProductItemCashDisbursement.mDiscount);
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@no_sequence", myProductItemCashDisbursement.mNoSequence);
				Helpers.CreateParameter(dbCommand,DbType.String, "@formula_string", myProductItemCashDisbursement.mFormulaString);
				Helpers.SetSaveParameters(dbCommand, myProductItemCashDisbursement);
				
				dbCommand.Connection.Open();
				
				int rowsAffected = dbCommand.ExecuteNonQuery();

				// No affected rows is reported as a concurrency conflict rather than a silent
				// no-op. The connection is closed explicitly before throwing.
				if(rowsAffected == 0)
				{
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update productitemcashdisbursement as it has been updated by someone else");
				}

				// Updates the entity's concurrency id from the command after a successful write,
				// so the object reflects the row as it now stands.
				myProductItemCashDisbursement.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
				myProductItemCashDisbursementId = Helpers.GetBusinessBaseId(dbCommand);

				dbCommand.Connection.Close();
			}

			return myProductItemCashDisbursementId;
		}

		/// <summary>
		/// Removes a single line by id through the delete procedure. It is true only when the
		/// procedure reports one or more affected rows.
		/// </summary>
		public static bool Delete(int id)
		{
			int rowsAffected = 0;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spProductItemCashDisbursementDeleteSingleItem";
				Helpers.CreateParameter(dbCommand,DbType.Int32, "@id", id);
				
				dbCommand.Connection.Open();
				rowsAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			return rowsAffected>0;
		}

		/// <summary>
		/// Does not remove anything: this plain SQL update sets disable to 1 on every line
		/// belonging to the product item, and the rows stay in the table. For example, a product
		/// item with three lines gives 3 affected rows and returns true, and a product item with no
		/// lines returns false.
		/// </summary>
		public static bool DeleteOld(int product_item)
		{
			int rowsAffected = 0;

			using(System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.Text;
				dbCommand.CommandText = "UPDATE qaQt_ProductItemCashDisbursement SET disable = 1 WHERE product_item = @product_item";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@product_item", product_item);
				
				dbCommand.Connection.Open();
				rowsAffected = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			return rowsAffected > 0;
		}

		/// <summary>
		/// Reads each column by name with typed getters and no DBNull handling, so every column
		/// named here must exist in the procedure's result and hold a non-NULL value. The chart of
		/// account code and name come from the result set, not from the entity's own saved fields.
		/// </summary>
		private static ProductItemCashDisbursement FillDataRecord(IDataRecord myDataRecord)
		{
			ProductItemCashDisbursement myProductItemCashDisbursement = new ProductItemCashDisbursement();
			myProductItemCashDisbursement.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myProductItemCashDisbursement.mProductItem = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_item"));
			myProductItemCashDisbursement.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			myProductItemCashDisbursement.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myProductItemCashDisbursement.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			myProductItemCashDisbursement.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			myProductItemCashDisbursement.mIsPayable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_payable"));
			myProductItemCashDisbursement.mNetPurchasesSales = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("net_purchases_sales"));
			myProductItemCashDisbursement.mVat = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vat"));
			myProductItemCashDisbursement.mDiscount = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("discount"));
			myProductItemCashDisbursement.mNoSequence = myDataRecord.GetInt32(myDataRecord.GetOrdinal("no_sequence"));
			// The formula string is copied as stored; nothing here parses or checks it.
			myProductItemCashDisbursement.mFormulaString = myDataRecord.GetString(myDataRecord.GetOrdinal("formula_string"));
			myProductItemCashDisbursement.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
			myProductItemCashDisbursement.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
			myProductItemCashDisbursement.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

			return myProductItemCashDisbursement;
		}
	}
}
