/*
 * Reads and writes accounts payable detail lines, each call running one stored procedure through a
 * command obtained from AppConfiguration.CreateCommand. Every public method binds its inputs with
 * Helpers.CreateParameter, then opens the command's connection, executes and closes it. The
 * reading paths hand each row to FillDataRecord, which also derives debit and credit amounts from
 * the signed amount. Save requires the entity to pass Validate first and copies the concurrency
 * value the procedure returns back onto the object. AutoEntry asks a procedure to produce entries
 * for one accounts payable id and reports only whether rows were affected.
 */
using System;
using System.Data;

using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;

using System.Data.Common;

namespace Vellaza.Pelnonix.Dal
{
	/// <summary>
	/// All members are static and each call creates and disposes its own command inside a using
	/// block, so calls share no state.
	/// </summary>
	public class AccountsPayableDetailsDB
	{
		///<summary>
		///This method auto entry book debit and credit entry by reference table and 'id'
		///</summary>
		public static bool AutoEntry(int id)
		{
			int mRecordAffected = 0;

			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableDetailsAutoEntry";
			
				// Only the accounts payable id is sent; what gets posted is decided by the
				// procedure, and this method sees just the affected-row count.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@accounts_payable_id", id);

				mCommand.Connection.Open();
				mRecordAffected = mCommand.ExecuteNonQuery();
				mCommand.Connection.Close();
			}

			// True when at least one row was affected; ExecuteNonQuery returns -1 when the
			// procedure suppresses row counts, which also yields false.
			return (mRecordAffected > 0);
		}

		///<summary>
		///This method select single item as filtered by single "id" from database
		///</summary>
		public static AccountsPayableDetails GetItem(int accountspayabledetailsId)
		{
			// Remains null when no row matches the id, so callers have to check the result before
			// use.
			AccountsPayableDetails mAccountsPayableDetails = null;
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableDetailsSelectSingleItem";
			
				Helpers.CreateParameter(mCommand, DbType.Int32, "@id", accountspayabledetailsId);
				
				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{
					// Only the first row is mapped; any additional rows are skipped.
					if(mDataReader.Read())
					{
						mAccountsPayableDetails = FillDataRecord(mDataReader);
					}
					mDataReader.Close();
				}
				mCommand.Connection.Close();
				
			}

			return mAccountsPayableDetails;
			
		}

		///<summary>
		///This method produce collection as filtered with arguments and retrieve from database
		///</summary>
		public static AccountsPayableDetailsCollection GetList(AccountsPayableDetailsCriteria accountspayabledetailsCriteria)
		{
			// Initialised to an empty collection, so a search that finds no rows returns an empty
			// list rather than null.
			AccountsPayableDetailsCollection mAccountsPayableDetailsCollection = new AccountsPayableDetailsCollection();
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableDetailsSearchList";
				
				// The filter is the accounts payable header id read directly from the criteria
				// object's field.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@accounts_payable_id", accountspayabledetailsCriteria.mAccountsPayableId);

				mCommand.Connection.Open();
				using(DbDataReader mDataReader = mCommand.ExecuteReader())
				{
					if(mDataReader.HasRows)
					{
						mAccountsPayableDetailsCollection = new AccountsPayableDetailsCollection();
						
						// Rows are added in the order the procedure returns them, each mapped by
						// FillDataRecord.
						while(mDataReader.Read())
						{
							mAccountsPayableDetailsCollection.Add(FillDataRecord(mDataReader));
						}
						mDataReader.Close();
					}
				}
				mCommand.Connection.Close();
	
			}

			return mAccountsPayableDetailsCollection;
		}
		
		///<summary>
		///This method get the number of total records as filtered by nullarguments and retrieve from database
		///</summary>
		public static int SelectCountForGetList(AccountsPayableDetailsCriteria accountspayabledetailsCriteria)
		{
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableDetailsSearchList";
				
				// The same accounts payable filter as GetList is sent, and the procedure returns its
				// count through this input-output parameter rather than as rows.
				Helpers.CreateParameter(mCommand, DbType.Int32, "@accounts_payable_id", accountspayabledetailsCriteria.mAccountsPayableId);
				DbParameter mOutputParameter = mCommand.CreateParameter();
				mOutputParameter.DbType = DbType.Int32;
				mOutputParameter.Direction = ParameterDirection.InputOutput;
				mOutputParameter.ParameterName = "@record_count";
				mOutputParameter.Value = 0;
				mCommand.Parameters.Add(mOutputParameter);
				
				mCommand.Connection.Open();
				mCommand.ExecuteNonQuery();
				mCommand.Connection.Close();
				
				// Output values are available once ExecuteNonQuery has returned, so reading after
				// Close works; the unboxing cast throws if the procedure leaves @record_count as
				// DBNull.
				return (int)mCommand.Parameters["@record_count"].Value;
			
			}
		}
		
		///<summary>
		///This method inserts or updates (if "Id" field already exists) records in database
		///</summary>
		public static int Save(AccountsPayableDetails myAccountsPayableDetails)
		{
		   	
			// Validation happens before a command exists, so an invalid entity throws without
			// touching the database.
			if(!myAccountsPayableDetails.Validate())
			{
				throw new InvalidSaveOperationException("Can't save a accountspayabledetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
		
			int mBusinessBaseId = 0;
			
			using(DbCommand mCommand = AppConfiguration.CreateCommand())
			{
				mCommand.CommandType = CommandType.StoredProcedure;
				mCommand.CommandText = "qaQt_spAccountsPayableDetailsInsertUpdateSingleItem";
				
                // One procedure both inserts and updates; the entity's own columns are bound here,
                // and Helpers.SetSaveParameters then adds further parameters taken from the
                // entity.
                Helpers.CreateParameter(mCommand, DbType.Int32, "@accounts_payable_id", myAccountsPayableDetails.mAccountsPayableId);
                Helpers.CreateParameter(mCommand, DbType.Int32, "@chart_of_account_id", myAccountsPayableDetails.mChartOfAccountId);
                Helpers.CreateParameter(mCommand, DbType.Boolean, "@normal_balance", myAccountsPayableDetails.mNormalBalance);
                Helpers.CreateParameter(mCommand, DbType.Double, "@amount", myAccountsPayableDetails.mAmount);
                Helpers.CreateParameter(mCommand, DbType.Boolean, "@is_payable", myAccountsPayableDetails.mIsPayable);
                Helpers.CreateParameter(mCommand, DbType.Boolean, "@is_cancelled", myAccountsPayableDetails.mIsCancelled);
                Helpers.CreateParameter(mCommand, DbType.Double, "@amount_php", myAccountsPayableDetails.mAmountPhp);
                Helpers.CreateParameter(mCommand, DbType.String, "@remarks", myAccountsPayableDetails.mRemarks);

				Helpers.SetSaveParameters(mCommand, myAccountsPayableDetails);
	
				mCommand.Connection.Open();
				int mRecordAffected = mCommand.ExecuteNonQuery();

				// Zero affected rows is treated as a concurrent change; the connection is closed
				// first because the throw skips the later Close.
				if(mRecordAffected == 0)
				{
					mCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update accountspayabledetails as it has been updated by someone else");
				}

                // The new concurrency value and the saved id are read back from the command after
                // execution and before the connection closes, so the in-memory entity carries the
                // value the write produced.
                myAccountsPayableDetails.mConcurrencyId = Helpers.GetConcurrencyId(mCommand);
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
				mCommand.CommandText = "qaQt_spAccountsPayableDetailsDeleteSingleItem";
				
				Helpers.CreateParameter(mCommand, DbType.Int32, "@id", id);

				mCommand.Connection.Open();
				mRecordAffected = mCommand.ExecuteNonQuery();

				mCommand.Connection.Close();
				
			}

			// True when the delete procedure reports an affected row; when it reports none, false
			// is returned instead of an exception.
			return (mRecordAffected > 0);
		}

		/// <summary>
		/// Maps the reader's current row by column name, so column order does not matter but every
		/// listed column must be present; typed getters such as GetInt32 and GetString throw on
		/// DBNull, so these columns must hold values.
		/// </summary>
		private static AccountsPayableDetails FillDataRecord(IDataRecord myDataRecord)
		{
			AccountsPayableDetails mAccountsPayableDetails = new AccountsPayableDetails();

            mAccountsPayableDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mAccountsPayableDetails.mAccountsPayableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_payable_id"));
            mAccountsPayableDetails.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
            mAccountsPayableDetails.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            mAccountsPayableDetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
			mAccountsPayableDetails.mAmountPhp = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_php"));
            mAccountsPayableDetails.mIsPayable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_payable"));
            mAccountsPayableDetails.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));
            mAccountsPayableDetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency column is taken as a raw byte array; the cast throws if the provider
            // returns any other type.
            mAccountsPayableDetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            mAccountsPayableDetails.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            mAccountsPayableDetails.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            mAccountsPayableDetails.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

            // The signed amount splits into two non-negative sides: amount 150 gives debit 150 and
            // credit 0, amount -80 gives debit 0 and credit 80, and amount 0 gives 0 on both.
            mAccountsPayableDetails.mDebitAmount = mAccountsPayableDetails.mAmount > 0 ? mAccountsPayableDetails.mAmount : 0;
            mAccountsPayableDetails.mCreditAmount = mAccountsPayableDetails.mAmount < 0 ? mAccountsPayableDetails.mAmount * -1 : 0;

			return mAccountsPayableDetails;
		}



		
	}
}
