/*
 * Handles data access for TransactionClose records through stored procedures. Each public method
 * gets a command from AppConfiguration.CreateCommand, sets the procedure name and parameters,
 * opens the command's connection, runs the command and closes the connection. Readers pass each
 * row to FillDataRecord or FillDataRecordCheck, which map named columns onto the entity's fields.
 * Save validates the entity first, treats zero affected rows as a concurrency conflict and writes
 * the concurrency token read back from the command onto the entity, so a later Save carries that
 * value. All methods are static and share no state beyond what the entity objects carry.
 */
using System;
using System.Text;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;
using System.Data.Common;
using System.Data;

namespace Vellaza.Pelnonix.Dal
{
    public class TransactionCloseDB
    {
        #region Get Methods
        /// <summary>
        /// Returns the TransactionClose rows that the check procedure finds for transaction_date,
        /// each mapped by FillDataRecordCheck. When no row matches, the collection created at the
        /// start comes back empty rather than null.
        /// </summary>
        public static TransactionCloseCollection GetListCheck(DateTime transaction_date)
        {
            TransactionCloseCollection transactionclosecollectionReturn = new TransactionCloseCollection();
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseSearchListCheck";

                Helpers.CreateParameter(dbcmd, DbType.DateTime, "@transaction_date", transaction_date);

                // The connection comes attached to the command from CreateCommand and must be
                // opened before ExecuteReader. The using block disposes the reader before the
                // connection is closed.
                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    if (dbReader.HasRows)
                    {
                        transactionclosecollectionReturn = new TransactionCloseCollection();
                        while (dbReader.Read())
                        {
                            transactionclosecollectionReturn.Add(FillDataRecordCheck(dbReader));
                        }
                        dbReader.Close();
                    }
                }
                dbcmd.Connection.Close();
            }
            return transactionclosecollectionReturn;
        }

        /// <summary>
        /// Looks up one TransactionClose by id and returns null when the procedure yields no row.
        /// Only the first row is read, so any further rows are ignored.
        /// </summary>
        public static TransactionClose GetItem(int transactioncloseId)
        {
            TransactionClose transactioncloseReturn = null;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseSelectSingleItem";

                Helpers.CreateParameter(dbcmd, DbType.Int32, "@id", transactioncloseId);

                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    if (dbReader.Read())
                    {
                        transactioncloseReturn = FillDataRecord(dbReader);
                    }
                    dbReader.Close();
                }
                dbcmd.Connection.Close();
            }
            return transactioncloseReturn;
        }

        /// <summary>
        /// Runs the search procedure and maps every row with FillDataRecord. It returns an empty
        /// collection, not null, when nothing matches.
        /// </summary>
        public static TransactionCloseCollection GetList(TransactionCloseCriteria transactioncloseCriteria)
        {
            TransactionCloseCollection transactioncloseCollectionReturn = new TransactionCloseCollection();
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseSearchList";

                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    if (dbReader.HasRows)
                    {
                        transactioncloseCollectionReturn = new TransactionCloseCollection();
                        while (dbReader.Read())
                        {
                            transactioncloseCollectionReturn.Add(FillDataRecord(dbReader));
                        }
                        dbReader.Close();
                    }
                }
                dbcmd.Connection.Close();
            }
            return transactioncloseCollectionReturn;
        }

        public static int SelectCountForGetList(TransactionCloseCriteria transactioncloseCriteria)
        {
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseSearchList";

                DbParameter dbparamRecordCount = dbcmd.CreateParameter();
                dbparamRecordCount.DbType = DbType.Int32;
                dbparamRecordCount.Direction = ParameterDirection.InputOutput;
                dbparamRecordCount.ParameterName = "@record_count";
                dbparamRecordCount.Value = 0;
                dbcmd.Parameters.Add(dbparamRecordCount);

                dbcmd.Connection.Open();
                dbcmd.ExecuteNonQuery();
                dbcmd.Connection.Close();

                // The value is only available after ExecuteNonQuery has finished. The cast to int
                // throws if the procedure leaves the parameter as DBNull.
                return (int)dbcmd.Parameters["@record_count"].Value;
            }
        }

        #endregion

        #region Save and Delete Methods

        /// <summary>
        /// Inserts or updates one TransactionClose and returns the id that GetBusinessBaseId reads
        /// from the command. An entity whose Validate returns false is rejected before any database
        /// work starts.
        /// </summary>
        public static int Save(TransactionClose myTransactionClose)
        {
            if (!myTransactionClose.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a transactionclose in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int iRet = 0;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseInsertUpdateSingleItem";

                Helpers.CreateParameter(dbcmd, DbType.DateTime, "@date_created", myTransactionClose.mDateCreated);
                Helpers.CreateParameter(dbcmd, DbType.String, "@encoded_by", myTransactionClose.mEncodedBy);
                Helpers.CreateParameter(dbcmd, DbType.DateTime, "@start_date", myTransactionClose.mStartDate);
                Helpers.CreateParameter(dbcmd, DbType.DateTime, "@end_date", myTransactionClose.mEndDate);

                // Adds the shared save parameters that the helper builds from the entity, after
                // the four field parameters above.
                Helpers.SetSaveParameters(dbcmd, myTransactionClose);

                dbcmd.Connection.Open();
                try
                {
                    // Zero affected rows means the insert or update did not apply, and this is
                    // reported as DBConcurrencyException. For example, 0 throws, while 1 continues
                    // to the token and id reads.
                    int iRowAffected = dbcmd.ExecuteNonQuery();
                    if (iRowAffected == 0)
                    {
                        throw new System.Data.DBConcurrencyException("Can't update transactionclose as it has been updated by someone else");
                    }
                    // Both values are read from the executed command, so these reads must come
                    // after ExecuteNonQuery. The entity keeps the new token for its next save.
                    myTransactionClose.mConcurrencyId = Helpers.GetConcurrencyId(dbcmd);
                    iRet = Helpers.GetBusinessBaseId(dbcmd);
                }
                finally
                {
                    // Closes the connection on the success path and also when the concurrency
                    // exception is thrown.
                    dbcmd.Connection.Close();
                }
            }
            return iRet;
        }

        /// <summary>
        /// Deletes by id and reports whether the procedure affected any row: 1 gives true and 0
        /// gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int iRowAffected = 0;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseDeleteSingleItem";

                Helpers.CreateParameter(dbcmd, DbType.Int32, "@id", id);

                dbcmd.Connection.Open();
                iRowAffected = dbcmd.ExecuteNonQuery();
                dbcmd.Connection.Close();
            }
            return (iRowAffected > 0);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Maps one row onto a new TransactionClose by column name, so column order in the result
        /// set does not matter. A missing column makes GetOrdinal throw, and a NULL in any of these
        /// columns makes the typed getter or the byte[] cast fail. concurrency_id is kept as a raw
        /// byte array, which later saves rely on.
        /// </summary>
        private static TransactionClose FillDataRecord(IDataRecord myDataRecord)
        {
            TransactionClose myTransactionClose = new TransactionClose();
            myTransactionClose.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myTransactionClose.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myTransactionClose.mEncodedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("encoded_by"));
            myTransactionClose.mStartDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_date"));
            myTransactionClose.mEndDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_date"));
            myTransactionClose.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myTransactionClose.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            return myTransactionClose;
        }

        /// <summary>
        /// Maps rows from the check procedure onto a new TransactionClose. It reads the same seven
        /// columns by name as FillDataRecord, so the check procedure must return every one of them.
        /// </summary>
        private static TransactionClose FillDataRecordCheck(IDataRecord myDataRecord)
        {
            TransactionClose myTransactionClose = new TransactionClose();
            myTransactionClose.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myTransactionClose.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myTransactionClose.mEncodedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("encoded_by"));
            myTransactionClose.mStartDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_date"));
            myTransactionClose.mEndDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_date"));
            myTransactionClose.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myTransactionClose.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            return myTransactionClose;
        }

        #endregion
    }
}
