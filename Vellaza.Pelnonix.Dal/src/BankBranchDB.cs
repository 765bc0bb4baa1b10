using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
	///<summary>
	///This class is used to perform database operations for the BankBranch Object
	///</summary>
	public class BankBranchDB
	{
		/// <summary>
		/// Returns an instance of BankBranch. Returns null if not found
		/// </summary>
		///<param name = "bankbranchId">The id of the bankbranch.</param>
		///<returns>An instance of bankbranch</returns>
		public static BankBranch GetItem(int bankbranchId)
		{
			// Stays null when no row matches the id. Only the first row is read.
			BankBranch bankbranch = null;
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "qaQt_spBankBranchSelectSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", bankbranchId); 

        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.Read())
          {
            bankbranch = FillDataRecord(dataReader);
          }
          dataReader.Close();
        }
        dbCommand.Connection.Close();
      }
			
			return bankbranch;
		}
		
		/// <summary>
		/// Gets a collection of BankBranchCollection
		/// </summary>
		///<param name="bankbranchCriteria">bankbranch Criteria </param>
		///<returns>A Collection of BankBranch objects</returns>
		/// <remarks>
		/// If no bankbranch exist in the database, returns an empty BankBranchCollection.
		/// </remarks>
		public static BankBranchCollection GetList(BankBranchCriteria bankbranchCriteria)
		{
			BankBranchCollection myBankBranchCollection;
      // Created before the query so that no rows gives an empty collection, never null.
      myBankBranchCollection = new BankBranchCollection();
            
      using(DbCommand dbCommand = AppConfiguration.CreateCommand())
      {		
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "qaQt_spBankBranchSearchList";
       				
        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.HasRows)
          {
						myBankBranchCollection = new BankBranchCollection();
            while (dataReader.Read())
            {
              myBankBranchCollection.Add(FillDataRecord(dataReader));
            }
            dataReader.Close();
          }
        }
        dbCommand.Connection.Close();
			}		
      return myBankBranchCollection;
		}
		
		/// <summary>
		/// Selects the total number of records matching the search criteria
		/// </summary>
		///<returns>Number of records in the Database</returns>
		/// <param name="bankbranchCriteria">bankbranch Criteria </param>
		public static int SelectCountForGetList(BankBranchCriteria bankbranchCriteria)
		{
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spBankBranchSearchList";

				DbParameter recordCount = dbCommand.CreateParameter();
				recordCount.DbType = DbType.Int32;
				
				recordCount.Direction = ParameterDirection.InputOutput;
				
				recordCount.ParameterName = "@record_count";
				// Starts at 0 and is overwritten by the procedure. A NULL result makes the int
				// cast below throw InvalidCastException.
				recordCount.Value = 0;
				dbCommand.Parameters.Add(recordCount);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		/// <summary>
		/// Saves an instance of the BankBranch Class
		/// </summary>
		/// <param name = "myBankBranch">atype: BankBranch. The instance to be saved</param>
		/// <returns>The id of the saved record</returns>
		public static int Save(BankBranch myBankBranch)
		{
			// Validation runs before any connection is opened, so an invalid branch never reaches
			// the database.
			if (!myBankBranch.Validate())
			{
				throw new Vellaza.Pelnonix.Validation.InvalidSaveOperationException("Can't save a bankbranch in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int returnValue = 0;
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spBankBranchInsertUpdateSingleItem";

			    // Only these fields are sent. debit_account_id_name is read-only and comes from
			    // the select procedures.
			    Helpers.CreateParameter(dbCommand, DbType.String, "@code", myBankBranch.mCode);
			    Helpers.CreateParameter(dbCommand, DbType.String, "@name", myBankBranch.mName);
			    Helpers.CreateParameter(dbCommand, DbType.String, "@address", myBankBranch.mAddress);
			    Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myBankBranch.mRemarks);
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@debit_account_id", myBankBranch.mDebitAccountId);
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@credit_account_id", myBankBranch.mCreditAccountId);
			
			// Must run before ExecuteNonQuery, because the concurrency id and record id are read
			// back from this command.
			Helpers.SetSaveParameters(dbCommand, myBankBranch);
			
			dbCommand.Connection.Open();
			int recordsAffected = dbCommand.ExecuteNonQuery();
			
			// Zero rows affected is reported as a change by someone else. A count of -1 under
			// NOCOUNT ON passes this check.
			if (recordsAffected == 0)
			{
				dbCommand.Connection.Close();
				throw new System.Data.DBConcurrencyException("Can't update bankbranch as it has been updated by someone else");
			}
			
			// Refreshed so the object's next Save is not rejected as a conflict.
			myBankBranch.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
			returnValue = Helpers.GetBusinessBaseId(dbCommand);
			
				dbCommand.Connection.Close();
			}
			return returnValue;
		}
		
		/// <summary>
		/// Deletes an instance of the BankBranch Class
		/// </summary>
		/// <param name="id">The id of the bankbranch.</param>
		/// <returns>bool indicating the success or failure of the delete operation</returns>
		public static bool Delete(int id)
		{
			int returnValue = 0;
			
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spBankBranchDeleteSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
        returnValue = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			// False when nothing was deleted, and also when the procedure reports -1.
			return returnValue > 0;			
		}
		
		///<summary>
		///  ORM Helper that creates and fills an instance of BankBranch
		/// </summary>
		/// <param name = "myDataRecord">An instance of IDataRecord</param>
		/// <returns>A fully populated instance of BankBranch</returns>
		private static BankBranch FillDataRecord(IDataRecord myDataRecord)
		{
			BankBranch bankbranch = new BankBranch();
			bankbranch.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			bankbranch.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			bankbranch.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			// Address and remarks are read with GetString, which throws on NULL, so the select
			// procedures must return them non-NULL.
			bankbranch.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
			bankbranch.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			bankbranch.mDebitAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("debit_account_id"));
			bankbranch.mCreditAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("credit_account_id"));
			bankbranch.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// debit_account_id_name must appear in the results of both
			// qaQt_spBankBranchSelectSingleItem and qaQt_spBankBranchSearchList, since both fill
			// through this method. No name is read for the credit account.
			bankbranch.mConcurrencyId = (byte[])(myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")));			bankbranch.mDebitAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("debit_account_id_name"));
			
			return bankbranch;
		}		
	}
}
