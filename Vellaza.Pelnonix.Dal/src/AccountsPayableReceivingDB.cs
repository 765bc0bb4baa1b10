/*
 * Serves AccountsPayableReceiving records in two shapes. GetItem, GetList, Save and Delete work on
 * stored link rows that tie an accounts payable id to a receiving id, receiving detail id and
 * module name, mapped by FillDataRecord. The three supplier-based searches call separate
 * procedures and map their rows with FillDataRecordReceiving into the same entity type, filling
 * chart of account, product, pricing, document number and supplier fields instead. Each call opens
 * and closes its own connection on a command from AppConfiguration.CreateCommand, and Save writes
 * the returned concurrency value back onto the entity.
 */
using System;
using System.Data;

using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;

using System.Data.Common;

namespace Vellaza.Pelnonix.Dal
{
	/// <summary>
	/// All members are static; each method owns its command for the duration of one call.
	/// </summary>
	public class AccountsPayableReceivingDB
	{
		///<summary>
		///This method produce collection as filtered with arguments and retrieve from database
		///</summary>
		public static AccountsPayableReceivingCollection GetListReceivingPV(int supplier_id)
		{
			// An empty collection, not null, is returned when the supplier has no matching rows.
			AccountsPayableReceivingCollection mAccountsPayableReceivingCollection = new AccountsPayableReceivingCollection();
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableReceivingSearchListBySupplierIdPV";

				// Only the supplier id is sent to this procedure; GetListReceiving and
				// GetListReceiving2 additionally pass an option type string.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@supplier_id", supplier_id);

				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{
					if(mDataReader.HasRows)
					{
						mAccountsPayableReceivingCollection = new AccountsPayableReceivingCollection();
						
						while(mDataReader.Read())
						{
                            // Rows come from a supplier-based procedure, so they are mapped with
                            // FillDataRecordReceiving, not FillDataRecord.
                            mAccountsPayableReceivingCollection.Add(FillDataRecordReceiving(mDataReader));
						}
						mDataReader.Close();
					}
				}
				mCommand.Connection.Close();
	
			}

			return mAccountsPayableReceivingCollection;
		}

		///<summary>
		///This method produce collection as filtered with arguments and retrieve from database
		///</summary>
		public static AccountsPayableReceivingCollection GetListReceiving2(int supplier_id, string option_type)
		{
			AccountsPayableReceivingCollection mAccountsPayableReceivingCollection = new AccountsPayableReceivingCollection();
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				// Same inputs and row mapping as GetListReceiving; only the procedure name
				// differs, so any difference in results comes from the procedures themselves.
				mCommand.CommandText = "qaQt_spAccountsPayableReceivingSearchListBySupplierId2";
				
				Helpers.CreateParameter(mCommand, DbType.Int32, "@supplier_id", supplier_id);
                // option_type is passed through as a string without any check here; its meaning is
                // defined by the procedure.
                Helpers.CreateParameter(mCommand, DbType.String, "@option_type", option_type);

				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{
					if(mDataReader.HasRows)
					{
						mAccountsPayableReceivingCollection = new AccountsPayableReceivingCollection();
						
						while(mDataReader.Read())
						{
							mAccountsPayableReceivingCollection.Add(FillDataRecordReceiving(mDataReader));
						}
						mDataReader.Close();
					}
				}
				mCommand.Connection.Close();
	
			}

			return mAccountsPayableReceivingCollection;
		}

		///<summary>
		///This method produce collection as filtered with arguments and retrieve from database
		///</summary>
		public static AccountsPayableReceivingCollection GetListReceiving(int supplier_id, string option_type)
		{
			AccountsPayableReceivingCollection mAccountsPayableReceivingCollection = new AccountsPayableReceivingCollection();
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableReceivingSearchListBySupplierId";
				
				// The supplier id and option type are the two filters; option_type is handed to
				// Helpers.CreateParameter unchanged, null included.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@supplier_id", supplier_id);
                Helpers.CreateParameter(mCommand, DbType.String, "@option_type", option_type);

				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{
					if(mDataReader.HasRows)
					{
						mAccountsPayableReceivingCollection = new AccountsPayableReceivingCollection();
						
						while(mDataReader.Read())
						{
						    // Each row becomes an entity through FillDataRecordReceiving, in
						    // result order.
						    mAccountsPayableReceivingCollection.Add(FillDataRecordReceiving(mDataReader));
						}
						mDataReader.Close();
					}
				}
				mCommand.Connection.Close();
	
			}

			return mAccountsPayableReceivingCollection;
		}

		///<summary>
		///This method select single item as filtered by single "id" from database
		///</summary>
		public static AccountsPayableReceiving GetItem(int accountspayablereceivingId)
		{
            // Null when no row matches the id; callers must check before use.
            AccountsPayableReceiving mAccountsPayableReceiving = null;
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableReceivingSelectSingleItem";
			
				Helpers.CreateParameter(mCommand, DbType.Int32, "@id", accountspayablereceivingId);
				
				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{

                    // Only the first row is mapped via FillDataRecord; extra rows are ignored.
                    if (mDataReader.Read())
					{
                        mAccountsPayableReceiving = FillDataRecord(mDataReader);
					}

                    mDataReader.Close();
				}
				mCommand.Connection.Close();
				
			}

            return mAccountsPayableReceiving;
			
		}

		///<summary>
		///This method produce collection as filtered with arguments and retrieve from database
		///</summary>
		public static AccountsPayableReceivingCollection GetList(AccountsPayableReceivingCriteria accountspayablereceivingCriteria)
		{
            AccountsPayableReceivingCollection mAccountsPayableReceivingCollection = new AccountsPayableReceivingCollection();
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				// Unlike the supplier searches, these rows are mapped with FillDataRecord into
				// link records.
				mCommand.CommandText = "qaQt_spAccountsPayableReceivingSearchList";
				
				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{
					if(mDataReader.HasRows)
					{
                        mAccountsPayableReceivingCollection = new AccountsPayableReceivingCollection();
						
						while(mDataReader.Read())
						{
                            mAccountsPayableReceivingCollection.Add(FillDataRecord(mDataReader));
						}
						mDataReader.Close();
					}
				}
				mCommand.Connection.Close();
	
			}

			return mAccountsPayableReceivingCollection;
		}
		
		///<summary>
		///This method get the number of total records as filtered by nullarguments and retrieve from database
		///</summary>
		public static int SelectCountForGetList(AccountsPayableReceivingCriteria accountspayablereceivingCriteria)
		{
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableReceivingSearchList";
				
				// The count arrives through the input-output @record_count parameter seeded with
				// 0, not through result rows.
				DbParameter mOutputParameter = mCommand.CreateParameter();
				mOutputParameter.DbType = DbType.Int32;
				mOutputParameter.Direction = ParameterDirection.InputOutput;
				mOutputParameter.ParameterName = "@record_count";
				mOutputParameter.Value = 0;
				mCommand.Parameters.Add(mOutputParameter);
				
				mCommand.Connection.Open();
				mCommand.ExecuteNonQuery();
				mCommand.Connection.Close();
				
				// Read after ExecuteNonQuery returns; the cast throws if the value is DBNull.
				return (int)mCommand.Parameters["@record_count"].Value;
			
			}
		}
		
		///<summary>
		///This method inserts or updates (if "Id" field already exists) records in database
		///</summary>
		public static int Save(AccountsPayableReceiving myAccountsPayableReceiving)
		{
		   	
			// Validate must pass before a command is created; otherwise
			// InvalidSaveOperationException is thrown and nothing is sent.
			if(!myAccountsPayableReceiving.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a accountspayablereceiving in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
		
			int mBusinessBaseId = 0;
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableReceivingInsertUpdateSingleItem";
				
				// The same procedure inserts or updates, receiving the link's four columns here
				// and the remaining values from Helpers.SetSaveParameters.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@accounts_payable_id", myAccountsPayableReceiving.mAccountsPayableId);
				Helpers.CreateParameter(mCommand, DbType.Int32, "@receiving_id", myAccountsPayableReceiving.mReceivingId);
				Helpers.CreateParameter(mCommand, DbType.Int32, "@receiving_detail_id", myAccountsPayableReceiving.mReceivingDetailId);
                Helpers.CreateParameter(mCommand, DbType.String, "@module_name", myAccountsPayableReceiving.mModuleName);

				Helpers.SetSaveParameters(mCommand, myAccountsPayableReceiving);
	
				mCommand.Connection.Open();
				int mRecordAffected = mCommand.ExecuteNonQuery();

				// Zero affected rows is reported as a concurrency conflict; Close runs first
				// because the throw bypasses the later one.
				if(mRecordAffected == 0)
				{
					mCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update accountspayablereceiving as it has been updated by someone else");
				}

                // After a successful write the fresh concurrency value is stored on the entity,
                // and the saved id is read from the command for the return value.
                myAccountsPayableReceiving.mConcurrencyId = Helpers.GetConcurrencyId(mCommand);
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
				mCommand.CommandText = "qaQt_spAccountsPayableReceivingDeleteSingleItem";
				
				Helpers.CreateParameter(mCommand, DbType.Int32, "@id", id);

				mCommand.Connection.Open();
				mRecordAffected = mCommand.ExecuteNonQuery();

				mCommand.Connection.Close();
				
			}

			// True if the procedure reports an affected row; an id it does not delete yields
			// false, not an exception.
			return (mRecordAffected > 0);
		}

		/// <summary>
		/// Maps a stored link row by column name; the typed getters throw if a listed column is
		/// missing or holds DBNull.
		/// </summary>
		private static AccountsPayableReceiving FillDataRecord(IDataRecord myDataRecord)
		{
			AccountsPayableReceiving mAccountsPayableReceiving = new AccountsPayableReceiving();

            mAccountsPayableReceiving.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mAccountsPayableReceiving.mAccountsPayableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_payable_id"));
            mAccountsPayableReceiving.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            mAccountsPayableReceiving.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            mAccountsPayableReceiving.mModuleName = myDataRecord.GetString(myDataRecord.GetOrdinal("module_name"));
            mAccountsPayableReceiving.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is copied as the raw byte array the reader returns; the cast throws
            // on any other type.
            mAccountsPayableReceiving.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

			return mAccountsPayableReceiving;
		}

        /// <summary>
        /// Maps rows from the supplier searches, which carry a different column set from stored
        /// link rows; id, accounts payable id, module name and concurrency value are not set by
        /// this method.
        /// </summary>
        private static AccountsPayableReceiving FillDataRecordReceiving(IDataRecord myDataRecord)
        {
            AccountsPayableReceiving mAccountsPayableReceiving = new AccountsPayableReceiving();

            // The coa_id column feeds mChartOfAccountId, so column and field names differ here.
            mAccountsPayableReceiving.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
			mAccountsPayableReceiving.mQuantity = myDataRecord.GetDouble(myDataRecord.GetOrdinal("quantity"));
			mAccountsPayableReceiving.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
			mAccountsPayableReceiving.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
			mAccountsPayableReceiving.mPrice = myDataRecord.GetDouble(myDataRecord.GetOrdinal("price"));
            mAccountsPayableReceiving.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            mAccountsPayableReceiving.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            mAccountsPayableReceiving.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            mAccountsPayableReceiving.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            // dr_date is read with GetDateTime, so a NULL date in the result throws rather than
            // mapping to a default.
            mAccountsPayableReceiving.mDrDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("dr_date"));
            mAccountsPayableReceiving.mPoNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_no"));
            mAccountsPayableReceiving.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            mAccountsPayableReceiving.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            mAccountsPayableReceiving.mDeliveryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("delivery_id"));
			mAccountsPayableReceiving.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
			mAccountsPayableReceiving.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            mAccountsPayableReceiving.mSupplierIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_id_name"));
            // The same two ids Save sends as @receiving_id and @receiving_detail_id are also
            // mapped from these rows.
            mAccountsPayableReceiving.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));
            mAccountsPayableReceiving.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));
            // The column currency_by_id is mapped to mCurrencyId, another place where column and
            // field names differ.
            mAccountsPayableReceiving.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_by_id"));

            return mAccountsPayableReceiving;
        }


		
	}
}
