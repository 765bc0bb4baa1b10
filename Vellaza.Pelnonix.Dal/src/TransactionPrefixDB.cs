/*
 * Reads and writes transaction prefix rows through stored procedures, with each public method
 * building its own command from AppConfiguration.CreateCommand and opening and closing that
 * command's connection within the call, so nothing is carried between calls. All reads map rows
 * through FillDataRecord, which also fills the debit and credit account names. Writes send the
 * module prefix and the two account ids along with whatever Helpers.SetSaveParameters adds. Save
 * calls Validate before touching the database and reports zero affected rows as a
 * DBConcurrencyException.
 */
using System;
using System.Text;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;
using System.Data.Common;
using System.Data;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Static data-access methods for per-module transaction prefixes and their debit and credit
    /// accounts.
    /// </summary>
    public class TransactionPrefixDB
    {
        #region Get Methods

        /// <summary>
        /// Returns null when no prefix has the given id.
        /// </summary>
        public static TransactionPrefix GetItem(int transactionprefixId)
        {
            TransactionPrefix transactionprefixReturn = null;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionPrefixSelectSingleItem";

                // The id is the only value sent; the procedure decides which row matches it.
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@id", transactionprefixId);

                // The connection is opened here and closed after the reader block, so it stays
                // open only while rows are being read.
                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    // Read is called once, so any further rows the procedure returns are left
                    // unread and dropped when the reader is disposed.
                    if (dbReader.Read())
                    {
                        transactionprefixReturn = FillDataRecord(dbReader);
                    }
                    dbReader.Close();
                }
                dbcmd.Connection.Close();
            }
            return transactionprefixReturn;
        }
        
        /// <summary>
        /// The criteria argument is not sent to the procedure. An empty result gives an empty
        /// collection.
        /// </summary>
        public static TransactionPrefixCollection GetList(TransactionPrefixCriteria transactionprefixCriteria)
        {
            TransactionPrefixCollection transactionprefixCollectionReturn = new TransactionPrefixCollection();
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionPrefixSearchList";

                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    // HasRows only gates the loop; with no rows, the empty collection created at
                    // the start is what gets returned.
                    if (dbReader.HasRows)
                    {
                        transactionprefixCollectionReturn = new TransactionPrefixCollection();
                        // Each Read advances one row and FillDataRecord maps it, so the collection
                        // keeps the procedure's row order; three rows give three entries in that
                        // order.
                        while (dbReader.Read())
                        {
                            transactionprefixCollectionReturn.Add(FillDataRecord(dbReader));
                        }
                        dbReader.Close();
                    }
                }
                dbcmd.Connection.Close();
            }
            return transactionprefixCollectionReturn;
        }

        public static int SelectCountForGetList(TransactionPrefixCriteria transactionprefixCriteria)
        {
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionPrefixSearchList";

                DbParameter dbparamRecordCount = dbcmd.CreateParameter();
                dbparamRecordCount.DbType = DbType.Int32;
                dbparamRecordCount.Direction = ParameterDirection.InputOutput;
                dbparamRecordCount.ParameterName = "@record_count";
                dbparamRecordCount.Value = 0;
                dbcmd.Parameters.Add(dbparamRecordCount);

                dbcmd.Connection.Open();
                // ExecuteNonQuery is used because only the output value matters; any rows the
                // procedure selects are not read.
                dbcmd.ExecuteNonQuery();
                dbcmd.Connection.Close();

                // The cast needs a non-null integer in @record_count; if the procedure leaves
                // DBNull there, the cast throws InvalidCastException.
                return (int)dbcmd.Parameters["@record_count"].Value;
            }
        }

        #endregion

        #region Save and Delete Methods

        /// <summary>
        /// Saves the prefix with its debit and credit account ids. The account names filled on read
        /// are not sent back.
        /// </summary>
        public static int Save(TransactionPrefix myTransactionPrefix)
        {
            // Validation runs before any command is built, so an invalid prefix throws without
            // opening a connection.
            if (!myTransactionPrefix.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a transactionprefix in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int iRet = 0;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionPrefixInsertUpdateSingleItem";

         
                // Parameter names must match the procedure's parameters exactly, and the DbType
                // given decides how each value is converted.
                Helpers.CreateParameter(dbcmd, DbType.String, "@module_prefix", myTransactionPrefix.mModulePrefix);
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@debit_account_id", myTransactionPrefix.mDebitAccountId);
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@credit_account_id", myTransactionPrefix.mCreditAccountId);

                // Called before execution because GetConcurrencyId and GetBusinessBaseId read back
                // from the parameters it sets on this command.
                Helpers.SetSaveParameters(dbcmd, myTransactionPrefix);

                dbcmd.Connection.Open();
                // Only 0 is treated as failure; any positive count is taken as a successful save.
                int iRowAffected = dbcmd.ExecuteNonQuery();
                // Zero affected rows means another save changed the row since it was read.
                if (iRowAffected == 0)
                {
                    dbcmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update transactionprefix as it has been updated by someone else");
                }
                // Refreshing the concurrency_id keeps repeated saves of this object from failing.
                myTransactionPrefix.mConcurrencyId = Helpers.GetConcurrencyId(dbcmd);
                // The id comes from the command after execution, not from myTransactionPrefix.mId,
                // which this method does not change.
                iRet = Helpers.GetBusinessBaseId(dbcmd);
                dbcmd.Connection.Close();
            }
            return iRet;
        }

        /// <summary>
        /// True only when a row was deleted.
        /// </summary>
        public static bool Delete(int id)
        {
            // Starts at 0, so the result stays false unless ExecuteNonQuery reports a deleted row.
            int iRowAffected = 0;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionPrefixDeleteSingleItem";

                Helpers.CreateParameter(dbcmd, DbType.Int32, "@id", id);

                dbcmd.Connection.Open();
                // ExecuteNonQuery returns -1 when the procedure suppresses row counts, and Delete
                // then returns false even if a row was removed.
                iRowAffected = dbcmd.ExecuteNonQuery();
                dbcmd.Connection.Close();
            }
            return (iRowAffected > 0);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The two *_name columns are not table fields saved by Save; the procedure must supply
        /// them, non-null, as GetString throws on NULL.
        /// </summary>
        private static TransactionPrefix FillDataRecord(IDataRecord myDataRecord)
        {
            // Each column is found by name through GetOrdinal, so column order in the result set
            // does not matter, but a missing column throws IndexOutOfRangeException.
            TransactionPrefix myTransactionPrefix = new TransactionPrefix();
            myTransactionPrefix.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
       
            myTransactionPrefix.mModulePrefix = myDataRecord.GetString(myDataRecord.GetOrdinal("module_prefix"));
            myTransactionPrefix.mDebitAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("debit_account_id"));
            myTransactionPrefix.mCreditAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("credit_account_id"));
            myTransactionPrefix.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is read as a raw byte array through GetValue and a cast; later saves
            // of this object carry that array.
            myTransactionPrefix.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myTransactionPrefix.mDebitAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("debit_account_id_name"));
            myTransactionPrefix.mCreditAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("credit_account_id_name"));
            return myTransactionPrefix;
        }

        #endregion
    }
}
