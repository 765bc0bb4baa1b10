/*
 * Reads and writes the product lines of an accounts payable record as
 * AccountsPayableProductDetails objects, one stored procedure per call through a command from
 * AppConfiguration.CreateCommand. Each public method binds inputs via Helpers.CreateParameter,
 * opens the connection, executes and closes it, and GetItem and GetList turn rows into entities
 * through FillDataRecord. Save requires a passing Validate, treats zero affected rows as a
 * concurrency conflict, and writes the returned concurrency value back onto the entity.
 */
using System;
using System.Data;

using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;

using System.Data.Common;

namespace Vellaza.Pelnonix.Dal
{
	/// <summary>
	/// Every member is static and builds its own disposable command, so nothing is kept between
	/// calls.
	/// </summary>
	public class AccountsPayableProductDetailsDB
	{
		///<summary>
		///This method select single item as filtered by single "id" from database
		///</summary>
		public static AccountsPayableProductDetails GetItem(int accountspayableproductdetailsId)
		{
			// Null is returned when the id matches no row, so callers must check before use.
			AccountsPayableProductDetails mAccountsPayableProductDetails = null;
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableProductDetailsSelectSingleItem";
			
				Helpers.CreateParameter(mCommand, DbType.Int32, "@id", accountspayableproductdetailsId);
				
				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{
					// Only the first row returned is mapped.
					if(mDataReader.Read())
					{
						mAccountsPayableProductDetails = FillDataRecord(mDataReader);
					}
					mDataReader.Close();
				}
				mCommand.Connection.Close();
				
			}

			return mAccountsPayableProductDetails;
			
		}

		///<summary>
		///This method produce collection as filtered with arguments and retrieve from database
		///</summary>
		public static AccountsPayableProductDetailsCollection GetList(AccountsPayableProductDetailsCriteria accountspayableproductdetailsCriteria)
		{
			// An empty collection, not null, comes back when the search yields no rows.
			AccountsPayableProductDetailsCollection mAccountsPayableProductDetailsCollection = new AccountsPayableProductDetailsCollection();
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableProductDetailsSearchList";
				
				// Lines are filtered by the owning accounts payable id taken from the criteria
				// object.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@accounts_payable_id", accountspayableproductdetailsCriteria.mAccountsPayableId);

				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{
					if(mDataReader.HasRows)
					{
						mAccountsPayableProductDetailsCollection = new AccountsPayableProductDetailsCollection();
						
						while(mDataReader.Read())
						{
							// Each row is mapped through FillDataRecord and appended in result
							// order.
							mAccountsPayableProductDetailsCollection.Add(FillDataRecord(mDataReader));
						}
						mDataReader.Close();
					}
				}
				mCommand.Connection.Close();
	
			}

			return mAccountsPayableProductDetailsCollection;
		}
		
		///<summary>
		///This method get the number of total records as filtered by nullarguments and retrieve from database
		///</summary>
		public static int SelectCountForGetList(AccountsPayableProductDetailsCriteria accountspayableproductdetailsCriteria)
		{
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableProductDetailsSearchList";
				
				// The same filter as GetList is sent; the count comes back only through this
				// input-output parameter, which starts at 0.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@accounts_payable_id", accountspayableproductdetailsCriteria.mAccountsPayableId);
				DbParameter mOutputParameter = mCommand.CreateParameter();
				mOutputParameter.DbType = DbType.Int32;
				mOutputParameter.Direction = ParameterDirection.InputOutput;
				mOutputParameter.ParameterName = "@record_count";
				mOutputParameter.Value = 0;
				mCommand.Parameters.Add(mOutputParameter);
				
				mCommand.Connection.Open();
				mCommand.ExecuteNonQuery();
				mCommand.Connection.Close();
				
				// Read after ExecuteNonQuery has completed, when output values are populated; the
				// cast to int throws if the procedure leaves the value as DBNull.
				return (int)mCommand.Parameters["@record_count"].Value;
			
			}
		}
		
		///<summary>
		///This method inserts or updates (if "Id" field already exists) records in database
		///</summary>
		public static int Save(AccountsPayableProductDetails myAccountsPayableProductDetails)
		{
		   	
			// The entity must validate before any command is built; otherwise
			// InvalidSaveOperationException is thrown and the database is not contacted.
			if(!myAccountsPayableProductDetails.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a accountspayableproductdetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
		
			int mBusinessBaseId = 0;
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableProductDetailsInsertUpdateSingleItem";
				
				// Quantity, price, discount and total values are sent as doubles exactly as the
				// entity holds them; any relation between amount, discount and total is neither
				// computed nor checked here.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@accounts_payable_id", myAccountsPayableProductDetails.mAccountsPayableId);
				Helpers.CreateParameter(mCommand, DbType.Int32, "@product_id", myAccountsPayableProductDetails.mProductId);
				Helpers.CreateParameter(mCommand, DbType.Double, "@quantity", myAccountsPayableProductDetails.mQuantity);
				Helpers.CreateParameter(mCommand, DbType.Double, "@unit_price", myAccountsPayableProductDetails.mUnitPrice);
				Helpers.CreateParameter(mCommand, DbType.Double, "@amount", myAccountsPayableProductDetails.mAmount);
				Helpers.CreateParameter(mCommand, DbType.Double, "@discount", myAccountsPayableProductDetails.mDiscount);
				Helpers.CreateParameter(mCommand, DbType.Double, "@discount_amount", myAccountsPayableProductDetails.mDiscountAmount);
				Helpers.CreateParameter(mCommand, DbType.Double, "@total_amount", myAccountsPayableProductDetails.mTotalAmount);

				// Further parameters are taken from the entity by Helpers.SetSaveParameters after
				// the line-specific ones.
				Helpers.SetSaveParameters(mCommand, myAccountsPayableProductDetails);
	
				mCommand.Connection.Open();
				int mRecordAffected = mCommand.ExecuteNonQuery();

				// No affected rows means the write did not apply and is reported as a
				// DBConcurrencyException; the connection is closed explicitly because the throw
				// bypasses the later Close.
				if(mRecordAffected == 0)
				{
					mCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update accountspayableproductdetails as it has been updated by someone else");
				}

                // Both values are read from the command after a successful write and before the
                // connection is closed.
                myAccountsPayableProductDetails.mConcurrencyId = Helpers.GetConcurrencyId(mCommand);
				mBusinessBaseId = Helpers.GetBusinessBaseId(mCommand);
				
				mCommand.Connection.Close();

			}

			return mBusinessBaseId;
		}

		///<summary>
		///This method delete single item as filtered by single or multiple field from database
		///</summary>
		public static bool Delete(int id)
		{
			int mRecordAffected = 0;

			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableProductDetailsDeleteSingleItem";
				
				Helpers.CreateParameter(mCommand, DbType.Int32, "@id", id);

				mCommand.Connection.Open();
				mRecordAffected = mCommand.ExecuteNonQuery();

				mCommand.Connection.Close();
				
			}

			// Returns whether the procedure reported any affected row; an id it does not delete
			// gives false rather than an exception.
			return (mRecordAffected > 0);
		}

		/// <summary>
		/// Builds a new entity from the current row by column name; every listed column must exist,
		/// and the typed getters throw on DBNull values.
		/// </summary>
		private static AccountsPayableProductDetails FillDataRecord(IDataRecord myDataRecord)
		{
			AccountsPayableProductDetails mAccountsPayableProductDetails = new AccountsPayableProductDetails();

            mAccountsPayableProductDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mAccountsPayableProductDetails.mAccountsPayableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_payable_id"));
            mAccountsPayableProductDetails.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            mAccountsPayableProductDetails.mQuantity = myDataRecord.GetDouble(myDataRecord.GetOrdinal("quantity"));
            mAccountsPayableProductDetails.mUnitPrice = myDataRecord.GetDouble(myDataRecord.GetOrdinal("unit_price"));
            mAccountsPayableProductDetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            mAccountsPayableProductDetails.mDiscount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("discount"));
            mAccountsPayableProductDetails.mDiscountAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("discount_amount"));
            mAccountsPayableProductDetails.mTotalAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("total_amount"));
            mAccountsPayableProductDetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // Kept as the raw byte array the reader returns; the cast throws on any other type.
            mAccountsPayableProductDetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            // Besides the stored columns the row carries product_id_name, a value the Save method
            // never sends back.
            mAccountsPayableProductDetails.mProductIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_id_name"));

			return mAccountsPayableProductDetails;
		}



		
	}
}
