/*
 * Static data access for account types. Each public method gets a fresh command from
 * AppConfiguration.CreateCommand, runs one stored procedure on it, opens and closes the command's
 * connection itself, and turns result rows into AccountType objects through FillDataRecord.
 * GetItem and GetList read rows, SelectCountForGetList reads a count back from a parameter, Save
 * writes an entity and copies the concurrency value and id back from the command, and Delete
 * removes a row by id. The class keeps no state between calls, so the methods can be used in any
 * order, but Save needs an entity that passes Validate.
 */
namespace Vellaza.Pelnonix.Dal {
   using System;
   using System.Data;
   using System.Data.Common;
   using Vellaza.Pelnonix.BusinessEntities;
   using Vellaza.Pelnonix.Validation;
   

   public class AccountTypeDB {

      /// <summary>
      /// Looks up one account type by id. It returns null when the procedure yields no row, so
      /// callers must check for null before using the result.
      /// </summary>
      public static AccountType GetItem(Int32 accounttypeId)
      {
         AccountType myAccountType = null;

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.StoredProcedure;
         	myDbCommand.CommandText = "qaQt_spAccountTypeSelectSingleItem";

         	Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", accounttypeId);

         	myDbCommand.Connection.Open();

         	using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
         		// Only the first row is mapped; any further rows the procedure returns are
         		// ignored.
         		if (myDataReader.Read()) {
         			myAccountType = FillDataRecord(myDataReader);
               }

               myDataReader.Close();
            }

            myDbCommand.Connection.Close();
         }

         return myAccountType;
      }

      /// <summary>
      /// Builds the full list from the search procedure, mapping every row with FillDataRecord in
      /// the order the procedure returns them.
      /// </summary>
      public static AccountTypeCollection GetList(AccountTypeCriteria accounttypeCriteria)
      {
         // Created up front so an empty result gives an empty collection, never null.
         AccountTypeCollection myAccountTypeCollection = new AccountTypeCollection();

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
         	myDbCommand.CommandType = CommandType.StoredProcedure;
         	myDbCommand.CommandText = "qaQt_spAccountTypeSearchList";

            myDbCommand.Connection.Open();

            using(DbDataReader myDataReader = myDbCommand.ExecuteReader()) {
               if(myDataReader.HasRows) {
                  myAccountTypeCollection = new AccountTypeCollection();

                  while(myDataReader.Read())
                  {
                     myAccountTypeCollection.Add(FillDataRecord(myDataReader));
                  }

                  myDataReader.Close();
               }
            }

            myDbCommand.Connection.Close();
         }

         return myAccountTypeCollection;
      }
      
      public static int SelectCountForGetList(AccountTypeCriteria accounttypeCriteria)
      {
         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
            myDbCommand.CommandType = CommandType.StoredProcedure;
            myDbCommand.CommandText = "qaQt_spAccountTypeSearchList";

            DbParameter recordCountParameter = myDbCommand.CreateParameter();
            recordCountParameter.DbType = DbType.Int32;
            // InputOutput lets the procedure both receive the starting value 0 and overwrite it;
            // the value is read from Parameters after ExecuteNonQuery returns.
            recordCountParameter.Direction = ParameterDirection.InputOutput;
            recordCountParameter.ParameterName = "@record_count";
            recordCountParameter.Value = 0;

            myDbCommand.Parameters.Add(recordCountParameter);

            myDbCommand.Connection.Open();
            myDbCommand.ExecuteNonQuery();
            myDbCommand.Connection.Close();

            // The unboxing cast needs the procedure to leave an integer here; a DBNull value would
            // make the cast throw.
            return ((Int32)myDbCommand.Parameters["@record_count"].Value);
         }
      }
      
      /// <summary>
      /// Writes the account type through the insert-or-update procedure and returns the id that
      /// Helpers reads back from the command, so a new record's id becomes known here.
      /// </summary>
      public static int Save(AccountType myAccountType)
      {
         // Validation runs before any database work, so an invalid entity never opens a
         // connection.
         if(!myAccountType.Validate())
         {
            throw new InvalidSaveOperationException("Can't save a accounttype in an Invalid state. Make sure that IsValid() returns true before you call Save().");
         }

         Int32 myId = 0;

    		using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
    			myDbCommand.CommandType = CommandType.StoredProcedure;
    			myDbCommand.CommandText = "qaQt_spAccountTypeInsertUpdateSingleItem";

    			Helpers.CreateParameter(myDbCommand, DbType.String, "@name", myAccountType.mName);
    			Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myAccountType.mRemarks);
    			Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@normal_balance", myAccountType.mNormalBalance);
    			Helpers.CreateParameter(myDbCommand, DbType.Int32, "@sort_by", myAccountType.mSortBy);
    			Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@get_previous_month", myAccountType.mGetPreviousMonth);

    			// Helpers adds the shared save parameters for the entity after the type-specific
    			// ones; the later reads of the concurrency value and id depend on this command.
    			Helpers.SetSaveParameters(myDbCommand, myAccountType);

    			myDbCommand.Connection.Open();

    			Int32 nRowsAffected = myDbCommand.ExecuteNonQuery();

    			// Zero affected rows is treated as a concurrency conflict: the stored concurrency
    			// value no longer matches, so nothing is written and a DBConcurrencyException is
    			// thrown.
    			if (nRowsAffected == 0)
    			{
    				myDbCommand.Connection.Close();
    				throw new DBConcurrencyException("Can't update accounttype as it has been updated by someone else");
    			}

    			// Refresh the values.
    			myAccountType.mConcurrencyId = Helpers.GetConcurrencyId(myDbCommand);

    			// The id is read after ExecuteNonQuery, because the command's returned values are
    			// only filled in once it has run.
    			myId = Helpers.GetBusinessBaseId(myDbCommand);

    			myDbCommand.Connection.Close();
         }

         return myId;
      }
      
      /// <summary>
      /// Deletes one account type by id and returns true when at least one row was affected, false
      /// when the id matched nothing.
      /// </summary>
      public static bool Delete(int id)
      {
         Int32 affectedRows = 0;

         using(DbCommand myDbCommand = AppConfiguration.CreateCommand()) {
            myDbCommand.CommandType = CommandType.StoredProcedure;
            myDbCommand.CommandText = "qaQt_spAccountTypeDeleteSingleItem";

            Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

            myDbCommand.Connection.Open();
            affectedRows = myDbCommand.ExecuteNonQuery();
            myDbCommand.Connection.Close();
         }

         return affectedRows > 0;
      }

      /// <summary>
      /// Maps the current reader row to a new AccountType by column name, so column order in the
      /// result does not matter but every named column must be present.
      /// </summary>
      private static AccountType FillDataRecord(IDataRecord myDataRecord)
      {
         AccountType myAccountType = new AccountType();

     		// The GetInt32, GetString and GetBoolean calls throw on a NULL column value, so these
     		// columns must always hold a value.
     		myAccountType.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
    		myAccountType.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
    		myAccountType.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myAccountType.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
    		myAccountType.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
    		// The concurrency value is kept as raw bytes and sent back on Save so the procedure
    		// can detect changes made since this read.
    		myAccountType.mConcurrencyId = (byte[]) myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			// The display name is derived here and not read from a column: true gives "Debit",
			// false gives "Credit"; Save does not send it back.
			if(myAccountType.mNormalBalance == true)
			myAccountType.mNormalBalanceName = "Debit";
			else
			myAccountType.mNormalBalanceName = "Credit";
            // sort_by and get_previous_month are read by ordinal lookup too, so their position
            // after the derived name has no effect.
            myAccountType.mSortBy = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sort_by"));

            myAccountType.mGetPreviousMonth = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("get_previous_month"));

         return myAccountType;
      }
   }
}
