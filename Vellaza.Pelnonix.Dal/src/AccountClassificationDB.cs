/*
 * Persists account classifications, each holding a name, remarks, a disable flag and a concurrency
 * id, through four stored procedures: select single, search list, insert/update and delete. Every
 * call opens the connection of a freshly created command, executes once and closes it before the
 * using block disposes the command. Rows become entities only in FillDataRecord, which GetItem and
 * GetList share. A save that affects no rows is reported as a concurrency conflict rather than
 * returning an id.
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
    public class AccountClassificationDB
    {
        /// <summary>
        /// Yields null when no row matches the id; only the first row of the result is read.
        /// </summary>
        public static AccountClassification GetItem(int accountclassificationId)
        {
			AccountClassification myAccountClassification = null;

			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spAccountClassificationSelectSingleItem";

            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", accountclassificationId);

			myCommand.Connection.Open();
            // The connection was opened just before, since ExecuteReader needs it open; the reader
            // is disposed before the connection closes.
            using (DbDataReader myDataReader = myCommand.ExecuteReader())
            {
                if (myDataReader.Read())
                {
					myAccountClassification = FillDataRecord(myDataReader);
                }
                myDataReader.Close();
            }

			myCommand.Connection.Close();
			}
			
            return myAccountClassification;
        }

        
        /// <summary>
        /// Maps every returned row in order; an empty result leaves the initial empty collection as
        /// the return value.
        /// </summary>
        public static AccountClassificationCollection GetList(AccountClassificationCriteria accountclassificationCriteria)
        {
			AccountClassificationCollection accountclassificationCollection = new AccountClassificationCollection();
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountClassificationSearchList";

			myCommand.Connection.Open();
            using (DbDataReader myDataReader = myCommand.ExecuteReader())
            {
                if (myDataReader.HasRows)
                {
					accountclassificationCollection = new AccountClassificationCollection();
                    while (myDataReader.Read())
                    {
						accountclassificationCollection.Add(FillDataRecord(myDataReader));
                    }
                    myDataReader.Close();
                }
            }

			myCommand.Connection.Close();
			}
			
            return accountclassificationCollection;
        }
        
        public static int SelectCountForGetList(AccountClassificationCriteria accountclassificationCriteria)
        {
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
			myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountClassificationSearchList";
			
			DbParameter parameter = myCommand.CreateParameter();
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.InputOutput;
			parameter.ParameterName = "@record_count";
			parameter.Value = 0;
			myCommand.Parameters.Add(parameter);
			
			myCommand.Connection.Open();
            myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();

			// Read after Close because output parameters are filled when execution completes; the
			// unboxing cast throws if the value is NULL.
			return (int)myCommand.Parameters["@record_count"].Value;
			}
        }
        

        /// <summary>
        /// Returns the id read from the command after the write; an entity failing Validate throws
        /// before any command is created.
        /// </summary>
        public static int Save(AccountClassification myAccountClassification)
        {
            if (!myAccountClassification.Validate())
                throw new InvalidSaveOperationException("Can't save a accountclassification in an Invalid state. Make sure that IsValid() returns true before you call Save().");

			int accountclassificationId = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountClassificationInsertUpdateSingleItem";

            // Name and remarks are bound directly; Helpers.SetSaveParameters adds its own
            // parameters from the entity.
            Helpers.CreateParameter(myCommand, DbType.String, "@name", myAccountClassification.mName);
            Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myAccountClassification.mRemarks);

            Helpers.SetSaveParameters(myCommand, myAccountClassification);

			myCommand.Connection.Open();
			// Zero affected rows is the signal for a lost update: the connection is closed and
			// DBConcurrencyException thrown, so mConcurrencyId keeps its old value.
			int returnValue = myCommand.ExecuteNonQuery();
			
			// No records were updated
			if (returnValue == 0)
			{
				myCommand.Connection.Close();
				throw new System.Data.DBConcurrencyException("Can't update accountclassification as it has been updated by someone else");
			}
			
			// Update concurrencyId
			myAccountClassification.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);		
			accountclassificationId = Helpers.GetBusinessBaseId(myCommand);
			
			myCommand.Connection.Close();
			}
			
			return accountclassificationId;
        }

        public static bool Delete(int id)
        {
			int returnValue = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountClassificationDeleteSingleItem";
			
            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

			myCommand.Connection.Open();
			returnValue = myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			}
			
			// An id with no row gives 0 affected rows and so false; one deleted row gives 1 and
			// true.
			return (returnValue > 0);						
        }

        /// <summary>
        /// Looks columns up by name; GetString and GetBoolean throw on NULL, and the concurrency_id
        /// cast fails if the column is NULL, since GetValue then returns DBNull.
        /// </summary>
        static private AccountClassification FillDataRecord(IDataRecord myDataRecord)
        {
            AccountClassification myAccountClassification = new AccountClassification();
            myAccountClassification.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountClassification.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myAccountClassification.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myAccountClassification.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myAccountClassification.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            
            return myAccountClassification;
        }        
    }
}
