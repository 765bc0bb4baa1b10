/*
 * Reads and writes product item records through stored procedures and one scalar database
 * function. Every method is static and keeps no state between calls. Each public method gets a
 * fresh command from AppConfiguration and opens its connection for a single execution. Save
 * validates the entity, sends its fields as parameters, then copies the concurrency value and the
 * id back from the command. GetItem and GetList turn reader rows into entities through the private
 * FillDataRecord, so its column names must match what the select and search procedures return.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
	public class ProductItemDB
	{
		/// <summary>
		/// Validation runs before any database work, so an invalid entity throws
		/// InvalidSaveOperationException without opening a connection. One procedure handles both
		/// insert and update. The entity's own fields are added first, then the command and entity
		/// are handed to Helpers.SetSaveParameters. On success the entity's mConcurrencyId is
		/// overwritten, so a caller that keeps the entity for a later save holds the value the
		/// database returned.
		/// </summary>
		public static int Save(ProductItem myProductItem)
		{
			if (!myProductItem.Validate()) throw new InvalidSaveOperationException("Can't save a productitem in an Invalid state. Make sure that IsValid() returns true before you call Save().");

			// The 0 is replaced by GetBusinessBaseId on success; every failure path throws instead
			// of reaching the return.
			int productitemId = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spProductItemInsertUpdateSingleItem";
				Helpers.CreateParameter(cmd, DbType.String, "@code", myProductItem.mCode);
				Helpers.CreateParameter(cmd, DbType.String, "@name", myProductItem.mName);
				Helpers.CreateParameter(cmd, DbType.String, "@remarks", myProductItem.mRemarks);
				Helpers.CreateParameter(cmd, DbType.Double, "@cost", myProductItem.mCost);
				Helpers.CreateParameter(cmd, DbType.Double, "@price", myProductItem.mPrice);
				Helpers.CreateParameter(cmd, DbType.Int32 , "@chart_of_account_id_payable", myProductItem.mChartOfAccountIdPayable );
				Helpers.CreateParameter(cmd, DbType.Int32 , "@chart_of_account_id_sales", myProductItem.mChartOfAccountIdSales );
				Helpers.CreateParameter(cmd, DbType.Int32 , "@chart_of_account_id_return", myProductItem.mChartOfAccountIdReturn );
				Helpers.CreateParameter(cmd, DbType.Int32 , "@atc_code_id", myProductItem.mAtcCodeId );
				Helpers.CreateParameter(cmd, DbType.Int32 , "@ref_id", myProductItem.mRefId );
				Helpers.CreateParameter(cmd, DbType.String, "@ref_table", myProductItem.mRefTable);
				Helpers.CreateParameter(cmd, DbType.Int32 , "@cash_disbursement_id", myProductItem.mCashDisbursementId );
				Helpers.CreateParameter(cmd, DbType.Int32 , "@cash_receipts_id", myProductItem.mCashReceiptsId );

				Helpers.SetSaveParameters(cmd, myProductItem);

				// Execute the command
				cmd.Connection.Open();
				// The finally closes the connection on every exit from the block, including the
				// concurrency exception thrown just below.
				try
				{
				int result = cmd.ExecuteNonQuery();
				// A zero affected-row count is the only case treated as a conflict. Because the
				// throw comes before the copy-back, the entity keeps its old concurrency id.
				if (result == 0) throw new DBConcurrencyException("Can't update productitem as it has been updated by someone else");

				// Get ConcurrencyId - it is a byte array so we don't do this through an output parameter
				myProductItem.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
				// The id is taken from the command after ExecuteNonQuery has run, so this must
				// stay after the execution.
				productitemId = Helpers.GetBusinessBaseId(cmd);
				}
				finally
				{
				// Close connection
				cmd.Connection.Close();
				}
			}

			return productitemId;

		}// end of save method
		//##############################################################################

		//##############################################################################
		public static int GetProductItemId(int ref_id)
		{
			int myProductItemId = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.Text;
				// Calls a scalar database function as plain text rather than as a stored
				// procedure. ExecuteScalar returns the first column of the first row, which the
				// cast below unboxes as an int.
				cmd.CommandText = "SELECT dbo.qaQt_fnGetProductItemId(@ref_id)";
				Helpers.CreateParameter(cmd, DbType.Int32, "@ref_id", ref_id);
				// Execute the command
				cmd.Connection.Open();
				myProductItemId = (int)cmd.ExecuteScalar();
				// Close connection
				cmd.Connection.Close();
			}
			return myProductItemId;
		}// end of GetProductItemId method
		//##############################################################################

		//##############################################################################
		public static ProductItem GetItem(int productitemId)
		{
			// Stays null when the procedure returns no row, so callers must check for null. Only
			// the first row is mapped, even if more come back.
			ProductItem myProductItem = null;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spProductItemSelectSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", productitemId);
				// Execute the command
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.Read())
					{
						myProductItem = FillDataRecord(dataReader);
					}
					dataReader.Close();
				}
				// Close connection
				cmd.Connection.Close();
			}
			return myProductItem;
		}// end of GetItem method
		//##############################################################################

		//##############################################################################
		public static ProductItemCollection GetList(ProductItemCriteria productitemCriteria)
		{
			// Created up front so an empty result returns an empty collection rather than null.
			// When rows exist it is replaced by another new empty collection before filling, which
			// ends the same way.
			ProductItemCollection myProductItemCollection = new ProductItemCollection();
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spProductItemSearchList";
				// Execute the command
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						myProductItemCollection = new ProductItemCollection();
						while (dataReader.Read())
						{
							myProductItemCollection.Add(FillDataRecord(dataReader));
						}
						dataReader.Close();
					}
				}
				// Close connection
				cmd.Connection.Close();
			}

			return myProductItemCollection;
		}// end of GetList method
		//##############################################################################

		//##############################################################################
		public static int SelectCountForGetList(ProductItemCriteria productitemCriteria)
		{
			// Creates the command object

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// Define cmd as Stored Procedure..
				cmd.CommandType = CommandType.StoredProcedure;

				// Name of the stored procedure we are calling..
				cmd.CommandText = "qaQt_spProductItemSearchList";

				// This will capture count 
				DbParameter outputParam = cmd.CreateParameter();
				// The search procedure is run only for its effect on @record_count. As an
				// InputOutput parameter it sends 0 in and carries back the value the procedure
				// leaves there.
				outputParam.DbType		= DbType.Int32;
				outputParam.Direction	= ParameterDirection.InputOutput;
				outputParam.ParameterName = "@record_count";
				outputParam.Value		= 0;
				cmd.Parameters.Add(outputParam);

				// Last operation before querying database is to open the connection
				cmd.Connection.Open();

				// Run NonQuery..
				cmd.ExecuteNonQuery();

				// Close the connection..
				cmd.Connection.Close();
				// Output values are available once ExecuteNonQuery completes, so reading after the
				// connection closes works. The cast expects an int there.
				return (int)cmd.Parameters["@record_count"].Value;
			}

		}//end of public static int SelectCountForGetList(ProductItemCriteria productitemCriteria)
		//##############################################################################

		//##############################################################################
		public static bool Delete(int id)
		{
			// Stays 0 unless the procedure reports affected rows. For example, a result of 1
			// returns true and a result of 0 returns false.
			int result = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType		= CommandType.StoredProcedure;
				cmd.CommandText		= "qaQt_spProductItemDeleteSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
				// Execute the command
				cmd.Connection.Open();
				result = cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
			return (result > 0);
		}// end of Delete method
		//##############################################################################

		//##############################################################################
		private static ProductItem FillDataRecord(IDataRecord myDataRecord)
		{
			// Maps the reader's current row to a new entity by column name. GetOrdinal throws if a
			// column is absent, and the typed getters throw on SQL NULL. So every column listed
			// here must be present and non-null in both the single-item and search results.
			ProductItem myProductItem = new ProductItem();

			myProductItem.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myProductItem.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			myProductItem.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			myProductItem.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myProductItem.mCost = myDataRecord.GetDouble(myDataRecord.GetOrdinal("cost"));
			myProductItem.mPrice = myDataRecord.GetDouble(myDataRecord.GetOrdinal("price"));
			myProductItem.mChartOfAccountIdPayable = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id_payable"));
			myProductItem.mChartOfAccountIdSales = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id_sales"));
			myProductItem.mChartOfAccountIdReturn = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id_return"));
			myProductItem.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
			myProductItem.mRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ref_id"));
			myProductItem.mRefTable = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_table"));
			myProductItem.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// concurrency_id is read as a raw byte array through GetValue into mConcurrencyId, the
			// same field Save overwrites after each successful write.
			myProductItem.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			// These *_name values are only read back here; Save sends no parameter for any of
			// them.
			myProductItem.mChartOfAccountIdPayableName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_payable_name"));
			myProductItem.mChartOfAccountIdSalesName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_sales_name"));
			myProductItem.mChartOfAccountIdReturnName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_return_name"));
			myProductItem.mAtcCodeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_code_id_name"));
			myProductItem.mCashDisbursementId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("cash_disbursement_id"));
			myProductItem.mCashReceiptsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("cash_receipts_id"));

			return myProductItem;
		}// end of FillDataRecord method
		//##############################################################################

	}// end of ProductItemDB class
}
