/*
 * Reads and writes ProductItemPurchase records, each tied to a product item through product_item
 * and to a chart of account id. Every method is static and builds its own command from
 * AppConfiguration, opening the connection around one execution. Save validates the entity, runs
 * an insert-or-update procedure, and copies the concurrency value and id back from the command.
 * GetList and SelectCountForGetList call the same search procedure with the same product item
 * filter: one reads the rows, the other only the @record_count parameter. DeleteOld bypasses the
 * procedures with a direct UPDATE that sets disable on every row of one product item.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
	public class ProductItemPurchaseDB
	{
		/// <summary>
		/// Validation runs first, so an invalid entity throws before any connection opens. This
		/// method has no try/finally. The connection is closed explicitly on the concurrency path
		/// below, and the normal path closes it after the results are read back.
		/// </summary>
		public static int Save(ProductItemPurchase myProductItemPurchase)
		{
			if (!myProductItemPurchase.Validate()) throw new InvalidSaveOperationException("Can't save a productitempurchase in an Invalid state. Make sure that IsValid() returns true before you call Save().");

			int productitempurchaseId = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spProductItemPurchaseInsertUpdateSingleItem";

				// Use this method to get input params sorted out
				Helpers.CreateParameter(cmd, DbType.Int32 , "@product_item", myProductItemPurchase.mProductItem );
				Helpers.CreateParameter(cmd, DbType.Int32 , "@chart_of_account_id", myProductItemPurchase.mChartOfAccountId );
				// normal_balance, is_payable, net_purchases_sales, vat and discount are sent as
				// booleans and read back with GetBoolean in FillDataRecord. The procedure's
				// columns therefore have to hold boolean-compatible values.
				Helpers.CreateParameter(cmd, DbType.Boolean , "@normal_balance", myProductItemPurchase.mNormalBalance );
				Helpers.CreateParameter(cmd, DbType.String, "@remarks", myProductItemPurchase.mRemarks);
				Helpers.CreateParameter(cmd, DbType.Boolean , "@is_payable", myProductItemPurchase.mIsPayable );
				Helpers.CreateParameter(cmd, DbType.Boolean , "@net_purchases_sales", myProductItemPurchase.mNetPurchasesSales );
				Helpers.CreateParameter(cmd, DbType.Boolean , "@vat", myProductItemPurchase.mVat );
				Helpers.CreateParameter(cmd, DbType.Boolean , "@discount", myProductItemPurchase.mDiscount );
				// no_sequence and formula_string are passed through unchanged; nothing in this
				// class reads or evaluates the formula.
				Helpers.CreateParameter(cmd, DbType.Int32 , "@no_sequence", myProductItemPurchase.mNoSequence );
				Helpers.CreateParameter(cmd, DbType.String , "@formula_string", myProductItemPurchase.mFormulaString );

				Helpers.SetSaveParameters(cmd, myProductItemPurchase);

				// Execute the command
				cmd.Connection.Open();
				int result = cmd.ExecuteNonQuery();
				// Zero affected rows is reported as a concurrency conflict. The connection is
				// closed here before throwing because no finally block follows. The entity keeps
				// its previous concurrency id since the copy-back is skipped.
				if (result == 0)
				{
					cmd.Connection.Close();
					throw new DBConcurrencyException("Can't update productitempurchase as it has been updated by someone else");
				}

				// Get ConcurrencyId - it is a byte array so we don't do this through an output parameter
				myProductItemPurchase.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
				// Read from the command after execution, so this has to stay after
				// ExecuteNonQuery.
				productitempurchaseId = Helpers.GetBusinessBaseId(cmd);


				// Close connection
				cmd.Connection.Close();
			}

			return productitempurchaseId;
		}// end of save method

		//##############################################################################

		//##############################################################################
		public static ProductItemPurchase GetItem(int productitempurchaseId)
		{
			// Null is returned when the procedure yields no row; only the first row is mapped.
			ProductItemPurchase myProductItemPurchase = null;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spProductItemPurchaseSelectSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", productitempurchaseId);
				// Execute the command
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.Read())
					{
						myProductItemPurchase = FillDataRecord(dataReader);
					}
					dataReader.Close();
				}
				// Close connection
				cmd.Connection.Close();
			}
			return myProductItemPurchase;
		}// end of GetItem method
		//##############################################################################

		//##############################################################################
		public static ProductItemPurchaseCollection GetList(ProductItemPurchaseCriteria productitempurchaseCriteria)
		{
			// Starts non-null, so a search with no matches returns an empty collection rather than
			// null.
			ProductItemPurchaseCollection myProductItemPurchaseCollection = new ProductItemPurchaseCollection();
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.StoredProcedure;
				// Filtered by the criteria's mProductItem, the same value SelectCountForGetList
				// sends, so a list and its count refer to the same product item.
				cmd.CommandText = "qaQt_spProductItemPurchaseSearchList";

				// Use this method to get input params sorted out
				Helpers.CreateParameter(cmd, DbType.Int32 , "@product_item", productitempurchaseCriteria.mProductItem );


				// Execute the command
				cmd.Connection.Open();
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					if (dataReader.HasRows)
					{
						myProductItemPurchaseCollection = new ProductItemPurchaseCollection();
						while (dataReader.Read())
						{
							myProductItemPurchaseCollection.Add(FillDataRecord(dataReader));
						}
						dataReader.Close();
					}
				}
				// Close connection
				cmd.Connection.Close();
			}

			return myProductItemPurchaseCollection;
		}// end of GetList method
		//##############################################################################

		//##############################################################################
		public static int SelectCountForGetList(ProductItemPurchaseCriteria productitempurchaseCriteria)
		{
			// Creates the command object

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// Define cmd as Stored Procedure..
				cmd.CommandType = CommandType.StoredProcedure;

				// Name of the stored procedure we are calling..
				cmd.CommandText = "qaQt_spProductItemPurchaseSearchList";

				// This will capture count 
				DbParameter outputParam = cmd.CreateParameter();
				// @record_count goes in as 0 and is read back after the procedure runs. No rows
				// are read from this call.
				outputParam.DbType		= DbType.Int32;
				outputParam.Direction	= ParameterDirection.InputOutput;
				outputParam.ParameterName = "@record_count";
				outputParam.Value		= 0;
				cmd.Parameters.Add(outputParam);
				Helpers.CreateParameter(cmd, DbType.Int32 , "@product_item", productitempurchaseCriteria.mProductItem );

				// Last operation before querying database is to open the connection
				cmd.Connection.Open();

				// Run NonQuery..
				cmd.ExecuteNonQuery();

				// Close the connection..
				cmd.Connection.Close();
				// Output values are available after ExecuteNonQuery returns, so reading them after
				// Close works. The cast expects an int.
				return (int)cmd.Parameters["@record_count"].Value;
			}

		}//end of public static int SelectCountForGetList(ProductItemPurchaseCriteria productitempurchaseCriteria)
		//##############################################################################

		//##############################################################################
		public static bool Delete(int id)
		{
			// Delete returns true when the procedure reports one or more affected rows. For
			// example, 1 gives true and 0 gives false.
			int result = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType		= CommandType.StoredProcedure;
				cmd.CommandText		= "qaQt_spProductItemPurchaseDeleteSingleItem";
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
			// Marks rows disabled instead of removing them: one statement sets disable = 1 on
			// every row with the given product_item. For example, three rows for product item 7
			// make ExecuteNonQuery return 3 and the method true. A product item with no rows gives
			// 0 and false.
			int result = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				// prepare the command object
				cmd.CommandType	= CommandType.Text;
				cmd.CommandText	= "UPDATE qaQt_ProductItemPurchase SET disable = 1 WHERE product_item = @product_item";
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
		private static ProductItemPurchase FillDataRecord(IDataRecord myDataRecord)
		{
			// Builds an entity from the current row by column name. GetOrdinal throws on a missing
			// column and the typed getters throw on SQL NULL, so each column read here must be
			// present and non-null in both procedures' results.
			ProductItemPurchase myProductItemPurchase = new ProductItemPurchase();

			myProductItemPurchase.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myProductItemPurchase.mProductItem = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_item"));
			myProductItemPurchase.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
			myProductItemPurchase.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myProductItemPurchase.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// The byte array lands in mConcurrencyId, the field Save replaces after a successful
			// write.
			myProductItemPurchase.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			myProductItemPurchase.mIsPayable = myDataRecord.GetBoolean( myDataRecord.GetOrdinal( "is_payable" ));
			myProductItemPurchase.mNetPurchasesSales = myDataRecord.GetBoolean( myDataRecord.GetOrdinal( "net_purchases_sales" ));
			myProductItemPurchase.mVat = myDataRecord.GetBoolean( myDataRecord.GetOrdinal( "vat" ));
			myProductItemPurchase.mDiscount = myDataRecord.GetBoolean( myDataRecord.GetOrdinal( "discount" ));
			myProductItemPurchase.mNoSequence = myDataRecord.GetInt32( myDataRecord.GetOrdinal( "no_sequence" ));
			myProductItemPurchase.mFormulaString = myDataRecord.GetString( myDataRecord.GetOrdinal( "formula_string" ));
			myProductItemPurchase.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
			// The code and name of the chart of account are only read back; Save sends just the
			// id.
			myProductItemPurchase.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
			myProductItemPurchase.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

			return myProductItemPurchase;
		}// end of FillDataRecord method
		//##############################################################################

	}// end of ProductItemPurchaseDB class
}
