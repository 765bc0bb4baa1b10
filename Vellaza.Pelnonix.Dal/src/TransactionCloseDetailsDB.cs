/*
 * Handles data access for TransactionCloseDetails rows, each carrying a transaction close id and a
 * gj id, through stored procedures. Each public method gets a command from
 * AppConfiguration.CreateCommand, sets the procedure and parameters, opens the command's
 * connection, runs the command and closes the connection. FillDataRecord turns rows into entities.
 * Save validates before writing, treats zero affected rows as a concurrency conflict and copies
 * the concurrency token read from the command back onto the entity.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;
using System.Data.Common;
using System.Data;

namespace Vellaza.Pelnonix.Dal
{
    public class TransactionCloseDetailsDB
    {
        #region Get Methods

        /// <summary>
        /// Returns the details row for the id, or null when the procedure yields no row. Only the
        /// first row is read.
        /// </summary>
        public static TransactionCloseDetails GetItem(int transactionclosedetailsId)
        {
            TransactionCloseDetails transactionclosedetailsReturn = null;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseDetailsSelectSingleItem";

                Helpers.CreateParameter(dbcmd, DbType.Int32, "@id", transactionclosedetailsId);

                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    if (dbReader.Read())
                    {
                        transactionclosedetailsReturn = FillDataRecord(dbReader);
                    }
                    dbReader.Close();
                }
                dbcmd.Connection.Close();
            }
            return transactionclosedetailsReturn;
        }
        
        /// <summary>
        /// Maps every row of the search procedure through FillDataRecord. With no rows, the initial
        /// empty collection is returned rather than null.
        /// </summary>
        public static TransactionCloseDetailsCollection GetList(TransactionCloseDetailsCriteria transactionclosedetailsCriteria)
        {
            TransactionCloseDetailsCollection transactionclosedetailsCollectionReturn = new TransactionCloseDetailsCollection();
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseDetailsSearchList";

                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    if (dbReader.HasRows)
                    {
                        transactionclosedetailsCollectionReturn = new TransactionCloseDetailsCollection();
                        while (dbReader.Read())
                        {
                            transactionclosedetailsCollectionReturn.Add(FillDataRecord(dbReader));
                        }
                        dbReader.Close();
                    }
                }
                dbcmd.Connection.Close();
            }
            return transactionclosedetailsCollectionReturn;
        }

        public static int SelectCountForGetList(TransactionCloseDetailsCriteria transactionclosedetailsCriteria)
        {
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseDetailsSearchList";

                DbParameter dbparamRecordCount = dbcmd.CreateParameter();
                dbparamRecordCount.DbType = DbType.Int32;
                dbparamRecordCount.Direction = ParameterDirection.InputOutput;
                dbparamRecordCount.ParameterName = "@record_count";
                dbparamRecordCount.Value = 0;
                dbcmd.Parameters.Add(dbparamRecordCount);

                dbcmd.Connection.Open();
                dbcmd.ExecuteNonQuery();
                dbcmd.Connection.Close();

                return (int)dbcmd.Parameters["@record_count"].Value;
            }
        }

        #endregion

        #region Save and Delete Methods

        /// <summary>
        /// Inserts or updates one details row from its transaction close id and gj id, then returns
        /// the id that GetBusinessBaseId reads from the command. An entity that fails Validate is
        /// rejected before the command is built.
        /// </summary>
        public static int Save(TransactionCloseDetails myTransactionCloseDetails)
        {
            if (!myTransactionCloseDetails.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a transactionclosedetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int iRet = 0;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseDetailsInsertUpdateSingleItem";

                Helpers.CreateParameter(dbcmd, DbType.Int32, "@transaction_close_id", myTransactionCloseDetails.mTransactionCloseId);
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@gj_id", myTransactionCloseDetails.mGjId);

                Helpers.SetSaveParameters(dbcmd, myTransactionCloseDetails);

                dbcmd.Connection.Open();
                // Zero affected rows is reported as DBConcurrencyException, with the connection
                // closed just before the throw. For example, 0 throws, while 1 goes on to the
                // token and id reads.
                int iRowAffected = dbcmd.ExecuteNonQuery();
                if (iRowAffected == 0)
                {
                    dbcmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update transactionclosedetails as it has been updated by someone else");
                }
                // Both reads come from the executed command, so they must follow ExecuteNonQuery.
                // The entity keeps the new token for its next save.
                myTransactionCloseDetails.mConcurrencyId = Helpers.GetConcurrencyId(dbcmd);
                iRet = Helpers.GetBusinessBaseId(dbcmd);
                dbcmd.Connection.Close();
            }
            return iRet;
        }

        /// <summary>
        /// Deletes by id and returns true only when at least one row was affected, so 0 rows gives
        /// false.
        /// </summary>
        public static bool Delete(int id)
        {
            int iRowAffected = 0;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spTransactionCloseDetailsDeleteSingleItem";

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
        /// Builds a new TransactionCloseDetails from one row by column name, so column order does
        /// not matter. A missing column makes GetOrdinal throw, and a NULL in any of these five
        /// columns makes the typed getter or the byte[] cast fail.
        /// </summary>
        private static TransactionCloseDetails FillDataRecord(IDataRecord myDataRecord)
        {
            TransactionCloseDetails myTransactionCloseDetails = new TransactionCloseDetails();
            myTransactionCloseDetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myTransactionCloseDetails.mTransactionCloseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_close_id"));
            myTransactionCloseDetails.mGjId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("gj_id"));
            myTransactionCloseDetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myTransactionCloseDetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            return myTransactionCloseDetails;
        }

        #endregion
    }
}
