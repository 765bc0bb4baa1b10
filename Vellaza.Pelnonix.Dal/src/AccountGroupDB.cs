/*
 * Stores and loads account groups, whose entities carry a name, remarks, a sort_by number, a
 * payable_sales flag, a disable flag and a concurrency id, through stored procedures. Each public
 * method follows the same sequence of creating a command, naming the procedure, binding
 * parameters, opening, executing and closing. FillDataRecord is the single point where a result
 * row becomes an AccountGroup, used by both GetItem and GetList. Save refuses entities that fail
 * Validate and turns a zero row count into a concurrency error.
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
    public class AccountGroupDB
    {
        /// <summary>
        /// Gives null when the id matches no row; extra rows beyond the first are ignored.
        /// </summary>
        public static AccountGroup GetItem(int accountgroupId)
        {
			AccountGroup myAccountGroup = null;

			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spAccountGroupSelectSingleItem";

            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", accountgroupId);

			myCommand.Connection.Open();
            using (DbDataReader myDataReader = myCommand.ExecuteReader())
            {
                if (myDataReader.Read())
                {
					myAccountGroup = FillDataRecord(myDataReader);
                }
                myDataReader.Close();
            }

			myCommand.Connection.Close();
			}
			
            return myAccountGroup;
        }

        
        /// <summary>
        /// Builds the list from every row the search procedure returns; no rows means an empty
        /// collection is returned.
        /// </summary>
        public static AccountGroupCollection GetList(AccountGroupCriteria accountgroupCriteria)
        {
			AccountGroupCollection accountgroupCollection = new AccountGroupCollection();
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountGroupSearchList";

			myCommand.Connection.Open();
            using (DbDataReader myDataReader = myCommand.ExecuteReader())
            {
                if (myDataReader.HasRows)
                {
					accountgroupCollection = new AccountGroupCollection();
                    while (myDataReader.Read())
                    {
						accountgroupCollection.Add(FillDataRecord(myDataReader));
                    }
                    myDataReader.Close();
                }
            }

			myCommand.Connection.Close();
			}
			
            return accountgroupCollection;
        }
        
        public static int SelectCountForGetList(AccountGroupCriteria accountgroupCriteria)
        {
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
			myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountGroupSearchList";
			
			DbParameter parameter = myCommand.CreateParameter();
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.InputOutput;
			parameter.ParameterName = "@record_count";
			parameter.Value = 0;
			myCommand.Parameters.Add(parameter);
			
			myCommand.Connection.Open();
            myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();

			// Output values are available once execution finishes, even after Close; a NULL value
			// would make the int cast throw.
			return (int)myCommand.Parameters["@record_count"].Value;
			}
        }
        

        public static int Save(AccountGroup myAccountGroup)
        {
            // Validation runs first so no command is built for an invalid group.
            if (!myAccountGroup.Validate())
                throw new InvalidSaveOperationException("Can't save a accountgroup in an Invalid state. Make sure that IsValid() returns true before you call Save().");

			int accountgroupId = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountGroupInsertUpdateSingleItem";

            Helpers.CreateParameter(myCommand, DbType.String, "@name", myAccountGroup.mName);
            Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myAccountGroup.mRemarks);
            // sort_by is bound as Double, the same type FillDataRecord reads back with GetDouble.
            Helpers.CreateParameter(myCommand, DbType.Double, "@sort_by", myAccountGroup.mSortBy);
            Helpers.CreateParameter(myCommand, DbType.Boolean, "@payable_sales", myAccountGroup.mPayableSales);

            Helpers.SetSaveParameters(myCommand, myAccountGroup);

			myCommand.Connection.Open();
			// A result of 0 affected rows stops the save with DBConcurrencyException after closing
			// the connection; otherwise the entity's concurrency id is refreshed and the new id
			// read from the command.
			int returnValue = myCommand.ExecuteNonQuery();
			
			// No records were updated
			if (returnValue == 0)
			{
				myCommand.Connection.Close();
				throw new System.Data.DBConcurrencyException("Can't update accountgroup as it has been updated by someone else");
			}
			
			// Update concurrencyId
			myAccountGroup.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);		
			accountgroupId = Helpers.GetBusinessBaseId(myCommand);
			
			myCommand.Connection.Close();
			}
			
			return accountgroupId;
        }

        /// <summary>
        /// Reports whether the delete affected any row: 1 gives true, 0 gives false.
        /// </summary>
        public static bool Delete(int id)
        {
			int returnValue = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountGroupDeleteSingleItem";
			
            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

			myCommand.Connection.Open();
			returnValue = myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			}
			
			return (returnValue > 0);						
        }

        /// <summary>
        /// Columns are fetched by name, so they can come in any order; each typed getter throws on
        /// NULL, so all these columns must hold values, and concurrency_id must hold bytes for the
        /// cast to succeed.
        /// </summary>
        static private AccountGroup FillDataRecord(IDataRecord myDataRecord)
        {
            AccountGroup myAccountGroup = new AccountGroup();
            myAccountGroup.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountGroup.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myAccountGroup.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myAccountGroup.mSortBy = myDataRecord.GetDouble(myDataRecord.GetOrdinal("sort_by"));
            myAccountGroup.mPayableSales = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("payable_sales"));
            myAccountGroup.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myAccountGroup.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            
            return myAccountGroup;
        }        
    }
}
