/*
 * Reads and writes transaction book records through stored procedures. Each static method builds
 * its own command, opens the command's connection, runs one procedure and closes the connection.
 * FillDataRecord is the single mapping from a result row to a TransactionBook and serves both
 * GetItem and GetList. GetItem and Save wrap their database work in try/finally, so the connection
 * is closed even when reading a row or the concurrency check throws. Save validates the entity
 * before touching the database and returns the id read back from the command.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
    public class TransactionBookDB
    {

        /// <summary>
        /// Returns null when no row matches transactionbookId; only the first row is read.
        /// </summary>
        public static TransactionBook  GetItem(int transactionbookId)
		{
            TransactionBook myTransactionBook = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", transactionbookId);
                cmd.Connection.Open();
                // The finally block closes the connection whether the reader finishes normally or
                // throws, for example on a NULL column inside FillDataRecord.
                try
                {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        myTransactionBook  = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                }
                finally
                {
                cmd.Connection.Close();
                }
            }
            return myTransactionBook;
        }

        public static TransactionBookCollection GetList(TransactionBookCriteria transactionbookCriteria)
        {
            // Starts empty, so a search with no rows returns an empty collection rather than null.
            TransactionBookCollection myTransactionBookCollection = new TransactionBookCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookSearchList";
               
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        myTransactionBookCollection = new TransactionBookCollection();

                        while (reader.Read())
                        {
                            myTransactionBookCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return myTransactionBookCollection;
        }

        public static int SelectCountForGetList(TransactionBookCriteria transactionbookCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookSearchList";

                
                DbParameter paramRecordCount = cmd.CreateParameter();
                paramRecordCount.DbType = DbType.Int32;
                paramRecordCount.Direction = ParameterDirection.InputOutput;
                paramRecordCount.ParameterName = "@record_count";
                // An InputOutput parameter needs an input value, so 0 is sent and later
                // overwritten by whatever the procedure assigns.
                paramRecordCount.Value = 0;
                cmd.Parameters.Add(paramRecordCount);
                
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                // The value is available after execution, even with the connection closed. If the
                // procedure leaves it NULL, the cast to int throws InvalidCastException.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }
        
        public static int Save(TransactionBook myTransactionBook)
        {
            // Checked before any connection is opened, so an invalid entity fails with no database
            // round trip.
            if (!myTransactionBook.Validate()) { throw new Vellaza.Pelnonix.Validation.InvalidSaveOperationException("Can't save a transactionbook in an Invalid state. Make sure that IsValid() returns true before you call Save()."); }

			int itemId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spTransactionBookInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.String, "@module_type", myTransactionBook.mModuleType);
                Helpers.CreateParameter(cmd, DbType.String, "@name", myTransactionBook.mName);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myTransactionBook.mRemarks);
                // Sent as a Boolean, matching the GetBoolean read of check_if_dollar in
                // FillDataRecord.
                Helpers.CreateParameter(cmd, DbType.Boolean, "@check_if_dollar", myTransactionBook.mCheckIfDollar);
                Helpers.SetSaveParameters(cmd, myTransactionBook);
                
                cmd.Connection.Open();
                try
                {

                int result = cmd.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict. Throwing inside the
                // try still runs the finally, so the connection is closed without a separate Close
                // here.
                if (result == 0)
                {
                    throw new System.Data.DBConcurrencyException("Can't update transactionbook as it has been updated by someone else");
                }

                // The token and id are read from the command only after execution succeeded. The
                // new token replaces the one loaded by FillDataRecord.
                myTransactionBook.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
				itemId = Helpers.GetBusinessBaseId(cmd);
                }
                finally
                {
                cmd.Connection.Close();
                }
            }
			return itemId;
        }

        public static bool Delete(int id)
        {
			// Holds the affected-row count; it stays 0 if the procedure touches no row.
			int itemCount = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spTransactionBookDeleteSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
				cmd.Connection.Open();
				itemCount = cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
			// True when at least one row was affected, so a missing id gives false rather than an
			// exception.
			return (itemCount > 0);
        }
		
        /// <summary>
        /// Builds a new TransactionBook from the reader's current row, looking each column up by
        /// name so result column order is irrelevant. Every mapped column must be non-NULL, because
        /// GetString, GetInt32, GetBoolean and the byte[] cast reject DBNull.
        /// </summary>
        private static TransactionBook  FillDataRecord(IDataRecord myDataRecord)
        {
			TransactionBook myTransactionBook  = new TransactionBook();
			myTransactionBook.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myTransactionBook.mModuleType = myDataRecord.GetString(myDataRecord.GetOrdinal("module_type"));
			myTransactionBook.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			myTransactionBook.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myTransactionBook.mCheckIfDollar = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_if_dollar"));
			myTransactionBook.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			myTransactionBook.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			return myTransactionBook;
        }
    }
}
