/*
 * Reads and writes ProductItemSales records through stored procedures, each record linked to a
 * product item through product_item and to a chart of account id. Every method is static and opens
 * its own command and connection for a single execution. Save validates the entity and runs an
 * insert-or-update procedure inside try/finally. It then copies the new concurrency value and id
 * back from the command. GetItem and GetList share FillDataRecord, SelectCountForGetList runs the
 * same search as GetList to read only @record_count, and DeleteOld flags a product item's rows as
 * disabled with a direct UPDATE.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
	public class ProductItemSalesDB
	{
		/// <summary>
		/// Validation is checked before the command is built, so an invalid entity throws without
		/// any connection being opened. The entity-specific parameters are added before
		/// Helpers.SetSaveParameters receives the command and the entity.
		/// </summary>
		public static int Save(ProductItemSales myProductItemSales)
		{
			if (!myProductItemSales.Validate()) throw new InvalidSaveOperationException("Can't save a productitemsales in an Invalid state. Make sure that IsValid() returns true before you call Save().");

			int productitemsalesId = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spProductItemSalesInsertUpdateSingleItem";

				// Use this method to get input params sorted out
				Helpers.CreateParameter(cmd, DbType.Int32 , "@product_item", myProductItemSales.mProductItem );
				Helpers.CreateParameter(cmd, DbType.Int32 , "@chart_of_account_id", myProductItemSales.mChartOfAccountId );
				// The flags are sent as booleans and read back with GetBoolean, so the stored
				// values must be boolean-compatible on both paths.
				Helpers.CreateParameter(cmd, DbType.Boolean , "@normal_balance", myProductItemSales.mNormalBalance );
				Helpers.CreateParameter(cmd, DbType.String, "@remarks", myProductItemSales.mRemarks);
				Helpers.CreateParameter(cmd, DbType.Boolean , "@is_payable", myProductItemSales.mIsPayable );
				Helpers.CreateParameter(cmd, DbType.Boolean , "@net_purchases_sales", myProductItemSales.mNetPurchasesSales );
				Helpers.CreateParameter(cmd, DbType.Boolean , "@vat", myProductItemSales.mVat );
				Helpers.CreateParameter(cmd, DbType.Boolean , "@discount", myProductItemSales.mDiscount );
				Helpers.CreateParameter(cmd, DbType.Int32 , "@no_sequence", myProductItemSales.mNoSequence );
				// formula_string is stored exactly as given; this class never parses or evaluates
				// it.
				Helpers.CreateParameter(cmd, DbType.String , "@formula_string", myProductItemSales.mFormulaString );

				Helpers.SetSaveParameters(cmd, myProductItemSales);

				// Execute the command
				cmd.Connection.Open();
				// The finally closes the connection whether execution succeeds, fails, or throws
				// the concurrency exception below.
				try
				{
				int result = cmd.ExecuteNonQuery();
				// Zero affected rows is treated as a conflict, and the entity's concurrency id
				// stays unchanged because the copy-back below is skipped.
				if (result == 0) throw new DBConcurrencyException("Can't update productitemsales as it has been updated by someone else");

				// Get ConcurrencyId - it is a byte array so we don't do this through an output parameter
				myProductItemSales.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
				// The id comes from the executed command, so this read must follow
				// ExecuteNonQuery.
				productitemsalesId = Helpers.GetBusinessBaseId(cmd);


				}
				finally
				{
				// Close connection
				cmd.Connection.Close();
				}
			}

			return productitemsalesId;
		}// end of save method

		//##############################################################################

		//##############################################################################
		public static ProductItemSales GetItem(int productitemsalesId)
		{
			// Remains null when no row matches; callers must handle a null result. Extra rows
			// beyond the first are ignored.
			ProductItemSales myProductItemSales = null;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spProductItemSalesSelectSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", productitemsalesId);
				// Execute the command
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.Read())
					{
						myProductItemSales = FillDataRecord(dataReader);
					}
					dataReader.Close();
				}
				// Close connection
				cmd.Connection.Close();
			}
			return myProductItemSales;
		}// end of GetItem method
		//##############################################################################

		//##############################################################################
		public static ProductItemSalesCollection GetList(ProductItemSalesCriteria productitemsalesCriteria)
		{
			// Starts as an empty collection, so a search with no rows returns it empty rather than
			// null.
			ProductItemSalesCollection myProductItemSalesCollection = new ProductItemSalesCollection();
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				// Uses the criteria's mProductItem as its only filter, matching what
				// SelectCountForGetList sends.
				cmd.CommandText = "qaQt_spProductItemSalesSearchList";

				// Use this method to get input params sorted out
				Helpers.CreateParameter(cmd, DbType.Int32 , "@product_item", productitemsalesCriteria.mProductItem );


				// Execute the command
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						myProductItemSalesCollection = new ProductItemSalesCollection();
						while (dataReader.Read())
						{
							myProductItemSalesCollection.Add(FillDataRecord(dataReader));
						}
						dataReader.Close();
					}
				}
				// Close connection
				cmd.Connection.Close();
			}

			return myProductItemSalesCollection;
		}// end of GetList method
		//##############################################################################

		//##############################################################################
		public static int SelectCountForGetList(ProductItemSalesCriteria productitemsalesCriteria)
		{
			// Creates the command object

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// Define cmd as Stored Procedure..
				cmd.CommandType = CommandType.StoredProcedure;

				// Name of the stored procedure we are calling..
				cmd.CommandText = "qaQt_spProductItemSalesSearchList";
				// Same product item filter as GetList, so the count matches that list's search.
				Helpers.CreateParameter(cmd, DbType.Int32 , "@product_item", productitemsalesCriteria.mProductItem );

				// This will capture count 
				DbParameter outputParam = cmd.CreateParameter();
				// @record_count is sent as 0 and carries back whatever the procedure writes. This
				// call reads no rows.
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
				// Output values can be read after ExecuteNonQuery even though the connection is
				// already closed. The cast expects an int.
				return (int)cmd.Parameters["@record_count"].Value;
			}

		}//end of public static int SelectCountForGetList(ProductItemSalesCriteria productitemsalesCriteria)
		//##############################################################################

		//##############################################################################
		public static bool Delete(int id)
		{
			// Returns true only when the procedure reports at least one affected row. For example,
			// 1 gives true and 0 gives false.
			int result = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType		= CommandType.StoredProcedure;
				cmd.CommandText		= "qaQt_spProductItemSalesDeleteSingleItem";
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
		public static bool DeleteOld(int product_item)
		{
			// Disables rather than removes: every row with this product_item gets disable = 1 in
			// one statement. The result is true if any row changed. For example, two rows give 2
			// and true, while none give 0 and false.
			int result = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.Text;
				cmd.CommandText	= "UPDATE qaQt_ProductItemSales SET disable = 1 WHERE product_item = @product_item";
				Helpers.CreateParameter(cmd, DbType.Int32, "@product_item", product_item);
				// Execute the command
				cmd.Connection.Open();
				result = cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
			return (result > 0);
		}// end of DeleteOld method
		//##############################################################################

		//##############################################################################
		private static ProductItemSales FillDataRecord(IDataRecord myDataRecord)
		{
			// Maps the current row by column name. GetOrdinal throws when a column is missing and
			// typed getters throw on SQL NULL, so both procedures must return every column here
			// with a non-null value.
			ProductItemSales myProductItemSales = new ProductItemSales();

			myProductItemSales.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myProductItemSales.mProductItem = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_item"));
			myProductItemSales.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			myProductItemSales.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myProductItemSales.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// Stored in mConcurrencyId, the same field Save replaces after each successful write.
			myProductItemSales.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			myProductItemSales.mIsPayable = myDataRecord.GetBoolean( myDataRecord.GetOrdinal( "is_payable" ));
			myProductItemSales.mNetPurchasesSales = myDataRecord.GetBoolean( myDataRecord.GetOrdinal( "net_purchases_sales" ));
			myProductItemSales.mVat = myDataRecord.GetBoolean( myDataRecord.GetOrdinal( "vat" ));
			myProductItemSales.mDiscount = myDataRecord.GetBoolean( myDataRecord.GetOrdinal( "discount" ));
			myProductItemSales.mNoSequence = myDataRecord.GetInt32( myDataRecord.GetOrdinal( "no_sequence" ));
			myProductItemSales.mFormulaString = myDataRecord.GetString( myDataRecord.GetOrdinal( "formula_string" ));
			myProductItemSales.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
			// The chart of account code and name are only read back; Save sends the id alone.
			myProductItemSales.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
			myProductItemSales.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

			return myProductItemSales;
		}// end of FillDataRecord method
		//##############################################################################

	}// end of ProductItemSalesDB class
}
