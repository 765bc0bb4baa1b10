/*
 * Handles cancelled accounts-payable records through stored procedures, with the same select,
 * search, count, save and delete methods as the other data classes plus SaveByIdEncodedBy. Each
 * public method creates a command, binds parameters through Helpers, opens the command's
 * connection, executes once and closes it. GetItem and GetList convert rows with FillDataRecord.
 * Of the two write paths, Save validates the entity, sends all its fields and checks for a
 * concurrency conflict, while SaveByIdEncodedBy sends only an id and an encoded_by string and
 * reports whether any row changed.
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
    public class AccountsPayableCancelledDB
    {
        /// <summary>
        /// Writes by id and encoded_by alone, with no Validate call and no concurrency check;
        /// returns true when at least one row was affected, false when none was.
        /// </summary>
        public static bool SaveByIdEncodedBy(int id, string encoded_by)
        {
			int returnValue = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spAccountsPayableCancelledInsertUpdateByIdEncodedBy";
            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
            Helpers.CreateParameter(myCommand, DbType.String, "@encoded_by", encoded_by);

			myCommand.Connection.Open();
			returnValue = myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			}
			
			return (returnValue > 0);						
        }
        /// <summary>
        /// Returns null if the procedure gives back no row; only the first row is mapped.
        /// </summary>
        public static AccountsPayableCancelled GetItem(int accountspayablecancelledId)
        {
			AccountsPayableCancelled myAccountsPayableCancelled = null;

			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "qaQt_spAccountsPayableCancelledSelectSingleItem";

            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", accountspayablecancelledId);

			myCommand.Connection.Open();
            using (DbDataReader myDataReader = myCommand.ExecuteReader())
            {
                if (myDataReader.Read())
                {
					myAccountsPayableCancelled = FillDataRecord(myDataReader);
                }
                myDataReader.Close();
            }

			myCommand.Connection.Close();
			}
			
            return myAccountsPayableCancelled;
        }

        
        /// <summary>
        /// Each row becomes an entity in the order read; with no rows the empty collection made at
        /// the start is returned, so callers get a collection rather than null.
        /// </summary>
        public static AccountsPayableCancelledCollection GetList(AccountsPayableCancelledCriteria accountspayablecancelledCriteria)
        {
			AccountsPayableCancelledCollection accountspayablecancelledCollection = new AccountsPayableCancelledCollection();
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountsPayableCancelledSearchList";

			myCommand.Connection.Open();
            using (DbDataReader myDataReader = myCommand.ExecuteReader())
            {
                if (myDataReader.HasRows)
                {
					accountspayablecancelledCollection = new AccountsPayableCancelledCollection();
                    while (myDataReader.Read())
                    {
						accountspayablecancelledCollection.Add(FillDataRecord(myDataReader));
                    }
                    myDataReader.Close();
                }
            }

			myCommand.Connection.Close();
			}
			
            return accountspayablecancelledCollection;
        }
        
        public static int SelectCountForGetList(AccountsPayableCancelledCriteria accountspayablecancelledCriteria)
        {
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
			myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountsPayableCancelledSearchList";
			
			DbParameter parameter = myCommand.CreateParameter();
			parameter.DbType = DbType.Int32;
			// InputOutput with a starting 0 so a defined value is sent and the procedure can
			// overwrite it.
			parameter.Direction = ParameterDirection.InputOutput;
			parameter.ParameterName = "@record_count";
			parameter.Value = 0;
			myCommand.Parameters.Add(parameter);
			
			myCommand.Connection.Open();
            myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();

			// Read after Close because output values are set when execution ends; a NULL would
			// make the int cast throw.
			return (int)myCommand.Parameters["@record_count"].Value;
			}
        }
        

        /// <summary>
        /// Throws InvalidSaveOperationException before any database work if Validate fails;
        /// otherwise returns the id read from the command after the write.
        /// </summary>
        public static int Save(AccountsPayableCancelled myAccountsPayableCancelled)
        {
            if (!myAccountsPayableCancelled.Validate())
                throw new InvalidSaveOperationException("Can't save a accountspayablecancelled in an Invalid state. Make sure that IsValid() returns true before you call Save().");

			int accountspayablecancelledId = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountsPayableCancelledInsertUpdateSingleItem";

            // date_created, encoded_by, reference_id and reverse_id are bound directly with types
            // matching the getters in FillDataRecord; Helpers.SetSaveParameters then adds its own
            // parameters from the entity.
            Helpers.CreateParameter(myCommand, DbType.DateTime, "@date_created", myAccountsPayableCancelled.mDateCreated);
            Helpers.CreateParameter(myCommand, DbType.String, "@encoded_by", myAccountsPayableCancelled.mEncodedBy);
            Helpers.CreateParameter(myCommand, DbType.Int32, "@reference_id", myAccountsPayableCancelled.mReferenceId);
            Helpers.CreateParameter(myCommand, DbType.Int32, "@reverse_id", myAccountsPayableCancelled.mReverseId);

            Helpers.SetSaveParameters(myCommand, myAccountsPayableCancelled);

			myCommand.Connection.Open();
			// 0 affected rows is treated as a conflicting change: the connection is closed and
			// DBConcurrencyException thrown before mConcurrencyId is replaced.
			int returnValue = myCommand.ExecuteNonQuery();
			
			// No records were updated
			if (returnValue == 0)
			{
				myCommand.Connection.Close();
				throw new System.Data.DBConcurrencyException("Can't update accountspayablecancelled as it has been updated by someone else");
			}
			
			// Update concurrencyId
			myAccountsPayableCancelled.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);		
			accountspayablecancelledId = Helpers.GetBusinessBaseId(myCommand);
			
			myCommand.Connection.Close();
			}
			
			return accountspayablecancelledId;
        }

        /// <summary>
        /// For example, an existing id deletes 1 row and returns true; an unknown id affects 0 and
        /// returns false.
        /// </summary>
        public static bool Delete(int id)
        {
			int returnValue = 0;
			
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
            myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "qaQt_spAccountsPayableCancelledDeleteSingleItem";
			
            Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

			myCommand.Connection.Open();
			returnValue = myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			}
			
			return (returnValue > 0);						
        }

        /// <summary>
        /// Looks each column up by name; GetDateTime, GetString, GetInt32 and GetBoolean throw on
        /// NULL, so every mapped column must hold a value on each row, and concurrency_id must hold
        /// bytes for the cast.
        /// </summary>
        static private AccountsPayableCancelled FillDataRecord(IDataRecord myDataRecord)
        {
            AccountsPayableCancelled myAccountsPayableCancelled = new AccountsPayableCancelled();
            myAccountsPayableCancelled.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsPayableCancelled.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myAccountsPayableCancelled.mEncodedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("encoded_by"));
            myAccountsPayableCancelled.mReferenceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reference_id"));
            myAccountsPayableCancelled.mReverseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("reverse_id"));
            myAccountsPayableCancelled.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myAccountsPayableCancelled.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            
            return myAccountsPayableCancelled;
        }        
    }
}
