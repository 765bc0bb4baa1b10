/*
 * Reads and writes account category rows through stored procedures, one round trip per public
 * call. Each method builds a command from AppConfiguration.CreateCommand, names the procedure,
 * binds parameters through Helpers, opens the command's connection, executes and closes it.
 * GetItem and GetList both map rows through FillDataRecord, so a column change in those result
 * sets must be mirrored there. Save requires an entity that passes Validate and, after a
 * successful write, stores the new concurrency id back on that same object.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    public class AccountCategoryDB
    {
        /// <summary>
        /// Returns null when the procedure yields no row; if it yields several, only the first is
        /// mapped.
        /// </summary>
        public static AccountCategory GetItem(int accountcategoryId)
        {
			AccountCategory myAccountCategory = null;

			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spAccountCategorySelectSingleItem";

            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", accountcategoryId);

			myCommand.Connection.Open();
            using (DbDataReader myDataReader = myCommand.ExecuteReader())
            {
                if (myDataReader.Read())
                {
					myAccountCategory = FillDataRecord(myDataReader);
                }
                myDataReader.Close();
            }

			myCommand.Connection.Close();
			}
			
            return myAccountCategory;
        }

        
        /// <summary>
        /// Returns the search rows as entities in reader order; with no rows the empty collection
        /// created first is returned, never null.
        /// </summary>
        public static AccountCategoryCollection GetList(AccountCategoryCriteria accountcategoryCriteria)
        {
			AccountCategoryCollection accountcategoryCollection = new AccountCategoryCollection();
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountCategorySearchList";

			myCommand.Connection.Open();
            using (DbDataReader myDataReader = myCommand.ExecuteReader())
            {
                if (myDataReader.HasRows)
                {
					accountcategoryCollection = new AccountCategoryCollection();
                    while (myDataReader.Read())
                    {
						accountcategoryCollection.Add(FillDataRecord(myDataReader));
                    }
                    myDataReader.Close();
                }
            }

			myCommand.Connection.Close();
			}
			
            return accountcategoryCollection;
        }
        
        public static int SelectCountForGetList(AccountCategoryCriteria accountcategoryCriteria)
        {
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
			myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountCategorySearchList";
			
			DbParameter parameter = myCommand.CreateParameter();
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.InputOutput;
			parameter.ParameterName = "@record_count";
			parameter.Value = 0;
			myCommand.Parameters.Add(parameter);
			
			myCommand.Connection.Open();
            myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();

			// Output values are set once execution ends, so reading after Close still works; if
			// the procedure leaves the value NULL, the int cast throws.
			return (int)myCommand.Parameters["@record_count"].Value;
			}
        }
        

        public static int Save(AccountCategory myAccountCategory)
        {
            // Validation comes before any database work, so an invalid entity throws
            // InvalidSaveOperationException and nothing is sent.
            if (!myAccountCategory.Validate())
                throw new InvalidSaveOperationException("Can't save a accountcategory in an Invalid state. Make sure that IsValid() returns true before you call Save().");

			int accountcategoryId = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountCategoryInsertUpdateSingleItem";

            Helpers.CreateParameter(myCommand, DbType.String, "@code", myAccountCategory.mCode);
            Helpers.CreateParameter(myCommand, DbType.String, "@name", myAccountCategory.mName);
            Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myAccountCategory.mRemarks);
            Helpers.CreateParameter(myCommand, DbType.String, "@group_name", myAccountCategory.mGroupName);

            Helpers.SetSaveParameters(myCommand, myAccountCategory);

			myCommand.Connection.Open();
			// ExecuteNonQuery returns the affected row count; 0 means nothing matched, which is
			// raised as DBConcurrencyException before the entity's concurrency id is touched.
			int returnValue = myCommand.ExecuteNonQuery();
			
			// No records were updated
			if (returnValue == 0)
			{
				myCommand.Connection.Close();
				throw new System.Data.DBConcurrencyException("Can't update accountcategory as it has been updated by someone else");
			}
			
			// Update concurrencyId
			myAccountCategory.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);		
			// The id returned to the caller is read from the same command once execution has
			// finished.
			accountcategoryId = Helpers.GetBusinessBaseId(myCommand);
			
			myCommand.Connection.Close();
			}
			
			return accountcategoryId;
        }

        public static bool Delete(int id)
        {
			int returnValue = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountCategoryDeleteSingleItem";
			
            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

			myCommand.Connection.Open();
			returnValue = myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			}
			
			// True when at least one row was affected, false for 0, for example an id that matches
			// no row.
			return (returnValue > 0);						
        }

        /// <summary>
        /// Maps the current row by column name, so column order is free but every name must exist
        /// or GetOrdinal throws; GetString, GetInt32 and GetBoolean throw on NULL, so these columns
        /// must be non-null.
        /// </summary>
        static private AccountCategory FillDataRecord(IDataRecord myDataRecord)
        {
            AccountCategory myAccountCategory = new AccountCategory();
            myAccountCategory.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountCategory.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myAccountCategory.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myAccountCategory.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myAccountCategory.mGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_name"));
            myAccountCategory.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myAccountCategory.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            
            return myAccountCategory;
        }        
    }
}
