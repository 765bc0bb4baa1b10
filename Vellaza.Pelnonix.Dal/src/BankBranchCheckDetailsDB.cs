using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
	///<summary>
	///This class is used to perform database operations for the BankBranchCheckDetails Object
	///</summary>
	public class BankBranchCheckDetailsDB
	{
		/// <summary>
		/// Returns an instance of BankBranchCheckDetails. Returns null if not found
		/// </summary>
		///<param name = "bankbranchcheckdetailsId">The id of the bankbranchcheckdetails.</param>
		///<returns>An instance of bankbranchcheckdetails</returns>
		public static BankBranchCheckDetails GetItem(int bankbranchcheckdetailsId)
		{
			// Stays null when no row matches the id. Only the first row is read.
			BankBranchCheckDetails bankbranchcheckdetails = null;
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
      {
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "qaQt_spBankBranchCheckDetailsSelectSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", bankbranchcheckdetailsId); 

        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.Read())
          {
            bankbranchcheckdetails = FillDataRecord(dataReader);
          }
          dataReader.Close();
        }
        dbCommand.Connection.Close();
      }
			
			return bankbranchcheckdetails;
		}
		
		/// <summary>
		/// Gets a collection of BankBranchCheckDetailsCollection
		/// </summary>
		///<param name="bankbranchcheckdetailsCriteria">bankbranchcheckdetails Criteria </param>
		///<returns>A Collection of BankBranchCheckDetails objects</returns>
		/// <remarks>
		/// If no bankbranchcheckdetails exist in the database, returns an empty BankBranchCheckDetailsCollection.
		/// </remarks>
		public static BankBranchCheckDetailsCollection GetList(BankBranchCheckDetailsCriteria bankbranchcheckdetailsCriteria)
		{
			BankBranchCheckDetailsCollection myBankBranchCheckDetailsCollection;
      // Created before the query so that a branch with no ranges gives an empty collection, never
      // null.
      myBankBranchCheckDetailsCollection = new BankBranchCheckDetailsCollection();
            
      using(DbCommand dbCommand = AppConfiguration.CreateCommand())
      {		
        dbCommand.CommandType = CommandType.StoredProcedure;
        dbCommand.CommandText = "qaQt_spBankBranchCheckDetailsSearchList";
				
				// Only ranges of one bank branch are listed, so mBankBranchId must be set on the
				// criteria.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@bank_branch_id", bankbranchcheckdetailsCriteria.mBankBranchId);
       				
        dbCommand.Connection.Open();
        using (DbDataReader dataReader = dbCommand.ExecuteReader())
        {
          if (dataReader.HasRows)
          {
						myBankBranchCheckDetailsCollection = new BankBranchCheckDetailsCollection();
            while (dataReader.Read())
            {
              myBankBranchCheckDetailsCollection.Add(FillDataRecord(dataReader));
            }
            dataReader.Close();
          }
        }
        dbCommand.Connection.Close();
			}		
      return myBankBranchCheckDetailsCollection;
		}
		
		/// <summary>
		/// Selects the total number of records matching the search criteria
		/// </summary>
		///<returns>Number of records in the Database</returns>
		/// <param name="bankbranchcheckdetailsCriteria">bankbranchcheckdetails Criteria </param>
		public static int SelectCountForGetList(BankBranchCheckDetailsCriteria bankbranchcheckdetailsCriteria)
		{
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spBankBranchCheckDetailsSearchList";

				DbParameter recordCount = dbCommand.CreateParameter();
				recordCount.DbType = DbType.Int32;
				
				recordCount.Direction = ParameterDirection.InputOutput;
				
				recordCount.ParameterName = "@record_count";
				// Sent as 0 and overwritten by the procedure. If it comes back NULL, the int cast
				// below throws InvalidCastException.
				recordCount.Value = 0;
				dbCommand.Parameters.Add(recordCount);
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@bank_branch_id", bankbranchcheckdetailsCriteria.mBankBranchId);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				
				return (int)dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		/// <summary>
		/// Saves an instance of the BankBranchCheckDetails Class
		/// </summary>
		/// <param name = "myBankBranchCheckDetails">atype: BankBranchCheckDetails. The instance to be saved</param>
		/// <returns>The id of the saved record</returns>
		public static int Save(BankBranchCheckDetails myBankBranchCheckDetails)
		{
			// Validation runs before any connection is opened, so an invalid range never reaches
			// the database.
			if (!myBankBranchCheckDetails.Validate())
			{
				throw new Vellaza.Pelnonix.Validation.InvalidSaveOperationException("Can't save a bankbranchcheckdetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int returnValue = 0;
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spBankBranchCheckDetailsInsertUpdateSingleItem";

			    // Only the bounds, the current position and the consumed flag are saved. Quantity
			    // and the availability text are derived on every read and never stored.
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@bank_branch_id", myBankBranchCheckDetails.mBankBranchId);
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@check_from", myBankBranchCheckDetails.mCheckFrom);
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@check_to", myBankBranchCheckDetails.mCheckTo);
			    Helpers.CreateParameter(dbCommand, DbType.Int32, "@check_instance", myBankBranchCheckDetails.mCheckInstance);
			    Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_consumed", myBankBranchCheckDetails.mIsConsumed);
			
			// Must run before ExecuteNonQuery, because the concurrency id and record id are read
			// back from this same command.
			Helpers.SetSaveParameters(dbCommand, myBankBranchCheckDetails);
			
			dbCommand.Connection.Open();
			int recordsAffected = dbCommand.ExecuteNonQuery();
			
			// Zero rows affected is reported as a change by someone else. A count of -1 from a
			// procedure with NOCOUNT ON passes this check.
			if (recordsAffected == 0)
			{
				dbCommand.Connection.Close();
				throw new System.Data.DBConcurrencyException("Can't update bankbranchcheckdetails as it has been updated by someone else");
			}
			
			// Refreshed so the object's next Save is not rejected as a conflict.
			myBankBranchCheckDetails.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
			returnValue = Helpers.GetBusinessBaseId(dbCommand);
			
				dbCommand.Connection.Close();
			}
			return returnValue;
		}
		
		/// <summary>
		/// Deletes an instance of the BankBranchCheckDetails Class
		/// </summary>
		/// <param name="id">The id of the bankbranchcheckdetails.</param>
		/// <returns>bool indicating the success or failure of the delete operation</returns>
		public static bool Delete(int id)
		{
			int returnValue = 0;
			
			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spBankBranchCheckDetailsDeleteSingleItem";
				
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
        returnValue = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			// False when nothing was deleted, and also when the procedure reports -1.
			return returnValue > 0;			
		}
		
		///<summary>
		///  ORM Helper that creates and fills an instance of BankBranchCheckDetails
		/// </summary>
		/// <param name = "myDataRecord">An instance of IDataRecord</param>
		/// <returns>A fully populated instance of BankBranchCheckDetails</returns>
		private static BankBranchCheckDetails FillDataRecord(IDataRecord myDataRecord)
		{
			// Every named column must be present and non-NULL, or GetOrdinal or the typed getter
			// throws.
			BankBranchCheckDetails bankbranchcheckdetails = new BankBranchCheckDetails();
			bankbranchcheckdetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			bankbranchcheckdetails.mBankBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("bank_branch_id"));
			bankbranchcheckdetails.mCheckFrom = myDataRecord.GetInt32(myDataRecord.GetOrdinal("check_from"));
			bankbranchcheckdetails.mCheckTo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("check_to"));
			bankbranchcheckdetails.mCheckInstance = myDataRecord.GetInt32(myDataRecord.GetOrdinal("check_instance"));
			bankbranchcheckdetails.mIsConsumed = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_consumed"));
			bankbranchcheckdetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			bankbranchcheckdetails.mConcurrencyId = (byte[])(myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")));
			// Display text derived from is_consumed on each read. It is never saved.
			if (bankbranchcheckdetails.mIsConsumed) bankbranchcheckdetails.mIsConsumedName = "Not Available"; else bankbranchcheckdetails.mIsConsumedName = "Available";
			// Count of check numbers from check_instance to check_to inclusive; check_from plays
			// no part. For example, check_to 1050 with check_instance 1021 gives 30, and
			// check_instance 1051 gives 0.
			bankbranchcheckdetails.mQuantity = bankbranchcheckdetails.mCheckTo-bankbranchcheckdetails.mCheckInstance + 1;
			
			return bankbranchcheckdetails;
		}		
	}
}
