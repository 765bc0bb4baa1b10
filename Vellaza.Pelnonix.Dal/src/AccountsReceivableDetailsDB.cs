/*
 * Moves accounts receivable detail rows between the database and AccountsReceivableDetails
 * entities, with one stored procedure call per public method. Every method gets a command from
 * AppConfiguration.CreateCommand, adds parameters through Helpers, and opens the command's
 * connection only around its single execute. Reads go through FillDataRecord, which maps one row
 * to an entity and derives debit and credit amounts from the signed amount. Save validates the
 * entity first, treats zero affected rows as a concurrency conflict, and copies a new concurrency
 * value back onto the entity. The class keeps no state between calls, so its static methods need
 * no call order.
 */
#region Namespace Declaration

using System;
using System.Data;
using System.Data.Common;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

#endregion

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// AccountsReceivable detail data access
    /// </summary>
    public class AccountsReceivableDetailsDB
    {
        #region public methods

        public static bool AutoEntry(int id)
        {
            int returnResult = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableDetailsAutoEntry";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", id);

                // The connection is opened for this one execute and closed right after, so no
                // connection is held between calls.
                dbCommand.Connection.Open();
                returnResult = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            return returnResult > 0;
        }

        /// <summary>
        /// Get a accountsreceivabledetails object given its Id
        /// </summary>
        /// <param name="accountsreceivabledetailsId">Primary Key</param>
        /// <returns>AccountsReceivableDetails</returns>
        public static AccountsReceivableDetails GetItem(int accountsreceivabledetailsId)
        {
            // This stays null unless the procedure returns a row, so callers get null for an
            // unknown id rather than an exception.
            AccountsReceivableDetails accountsreceivabledetails = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableDetailsSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", accountsreceivabledetailsId);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is mapped, and any further rows the procedure returns are
                    // ignored.
                    if (dataReader.Read())
                    {
                        accountsreceivabledetails = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }

                dbCommand.Connection.Close();
            }

            return accountsreceivabledetails;
        }

        /// <summary>
        /// Get a Generic List of accountsreceivabledetails objects
        /// </summary>
        /// <param name="accountsreceivabledetailsCriteria">AccountsReceivableDetailsCriteria</param>
        /// <returns>AccountsReceivableDetailsCollection</returns>
        public static AccountsReceivableDetailsCollection GetList(AccountsReceivableDetailsCriteria accountsreceivabledetailsCriteria)
        {
            // The collection starts empty, so a search with no matches returns an empty
            // collection, never null.
            AccountsReceivableDetailsCollection accountsreceivabledetailsCollection = new AccountsReceivableDetailsCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableDetailsSearchList";
                
                // The receivable id is the only criterion passed to the search procedure.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", accountsreceivabledetailsCriteria.mAccountsReceivableId);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        accountsreceivabledetailsCollection = new AccountsReceivableDetailsCollection();

                        // Rows are added in the order the procedure returns them, each mapped by
                        // FillDataRecord.
                        while (dataReader.Read())
                        {
                            accountsreceivabledetailsCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }

            return accountsreceivabledetailsCollection;
        }

        /// <summary>
        /// Get the totalrows from the last select statement.
        /// </summary>
        /// <param name="accountsreceivabledetailsCriteria">AccountsReceivableDetailsCriteria</param>
        /// <returns>int</returns>
        public static int SelectCountForGetList(AccountsReceivableDetailsCriteria accountsreceivabledetailsCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // This runs the same search procedure as GetList with the same receivable id. It
                // discards any rows and reads only the count the procedure writes into
                // @record_count.
                dbCommand.CommandText = "qaQt_spAccountsReceivableDetailsSearchList"; 
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", accountsreceivabledetailsCriteria.mAccountsReceivableId);
                
                DbParameter totalRowsParameter = dbCommand.CreateParameter();

                totalRowsParameter.DbType = DbType.Int32;

                totalRowsParameter.Direction = ParameterDirection.InputOutput;
                totalRowsParameter.ParameterName = "@record_count";
                // The count parameter is seeded with 0 because it is declared InputOutput and
                // therefore also carries a value in.
                totalRowsParameter.Value = 0;

                dbCommand.Parameters.Add(totalRowsParameter);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Output values stay readable on the parameter after execution, even with the
                // connection closed. The unboxing cast to int throws if the procedure leaves
                // @record_count as DBNull, so the procedure must assign it.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Save a accountsreceivabledetails object
        /// </summary>
        /// <param name="myAccountsReceivableDetails">AccountsReceivableDetails</param>
        /// <returns>integer</returns>
      public static int Save(AccountsReceivableDetails myAccountsReceivableDetails)
      {
        // Always validate before saving
        if (!myAccountsReceivableDetails.Validate())
        {
          // The exception is thrown before any command or connection is created, so an invalid
          // entity never reaches the database.
          throw new InvalidSaveOperationException("Can't save a accountsreceivabledetails in an Invalid state. Make sure that IsValid() returns true before you call Save().");
        }

        int retrnResult = 0;

        using (DbCommand dbCommand = AppConfiguration.CreateCommand())
        {
          dbCommand.CommandType = CommandType.StoredProcedure;
          dbCommand.CommandText = "qaQt_spAccountsReceivableDetailsInsertUpdateSingleItem";

          // Only the detail's own columns are added here, and Helpers.SetSaveParameters adds the
          // rest from the entity. Fields that FillDataRecord only reads or derives, such as the
          // chart of account code and name, disable, and the debit and credit amounts, are never
          // sent.
          Helpers.CreateParameter(dbCommand, DbType.Int32, "@accounts_receivable_id", myAccountsReceivableDetails.mAccountsReceivableId);
          Helpers.CreateParameter(dbCommand, DbType.Int32, "@chart_of_account_id", myAccountsReceivableDetails.mChartOfAccountId);
          Helpers.CreateParameter(dbCommand, DbType.Boolean, "@normal_balance", myAccountsReceivableDetails.mNormalBalance);
          // @amount is the signed value that FillDataRecord later splits into debit and credit, so
          // its sign must be kept.
          Helpers.CreateParameter(dbCommand, DbType.Double, "@amount", myAccountsReceivableDetails.mAmount);
          Helpers.CreateParameter(dbCommand, DbType.Double, "@amount_php", myAccountsReceivableDetails.mAmountPhp);
          Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_receivable", myAccountsReceivableDetails.mIsReceivable);
          Helpers.CreateParameter(dbCommand, DbType.Boolean, "@is_cancelled", myAccountsReceivableDetails.mIsCancelled);
          Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myAccountsReceivableDetails.mRemarks);

          // Create standard parameters
          Helpers.SetSaveParameters(dbCommand, myAccountsReceivableDetails);

          dbCommand.Connection.Open();
          int result = dbCommand.ExecuteNonQuery();

          // Zero affected rows counts as a lost concurrency check. The connection is closed before
          // the throw, and the entity keeps its old concurrency value.
          if (result == 0)
          {
            dbCommand.Connection.Close();
            throw new DBConcurrencyException("Can't update accountsreceivabledetails as it has been updated by someone else");
          }

          // After a successful execute, the entity takes the value Helpers.GetConcurrencyId reads
          // from the command. The method returns what Helpers.GetBusinessBaseId reads from the
          // same command.
          myAccountsReceivableDetails.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
          retrnResult = Helpers.GetBusinessBaseId(dbCommand);
          
          dbCommand.Connection.Close();
        }

        return retrnResult;
      }

        /// <summary>
        /// Delete a accountsreceivabledetails given its Id.
        /// </summary>
        /// <param name="id">AccountsReceivableDetails id</param>
        /// <returns>bool</returns>
        public static bool Delete(int id)
        {
            int returnResult = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spAccountsReceivableDetailsDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                // The result is true only when the delete procedure reports at least one affected
                // row, so an unknown id gives false rather than an exception.
                returnResult = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            return returnResult > 0;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Fills a AccountsReceivableDetails from a IDataRecord
        /// </summary>
        /// <param name="myDataRecord">IDataRecord</param>
        /// <returns>AccountsReceivableDetails</returns>
        private static AccountsReceivableDetails FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are found by name through GetOrdinal, so their order in the result set
            // doesn't matter. Each named column must be present, though, or GetOrdinal throws.
            AccountsReceivableDetails accountsreceivabledetails = new AccountsReceivableDetails();

            accountsreceivabledetails.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountsreceivabledetails.mAccountsReceivableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_id"));
            accountsreceivabledetails.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
            accountsreceivabledetails.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            accountsreceivabledetails.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            accountsreceivabledetails.mAmountPhp = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_php"));
            accountsreceivabledetails.mIsReceivable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_receivable"));
            accountsreceivabledetails.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));
            accountsreceivabledetails.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency value is taken as raw bytes, so the cast needs a binary column.
            accountsreceivabledetails.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            // The typed getters run without IsDBNull checks, so remarks and the chart of account
            // code and name must come back non-null.
            accountsreceivabledetails.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            accountsreceivabledetails.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));

            accountsreceivabledetails.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));

            // Debit and credit come from the sign of the amount. An amount of 150 gives debit 150
            // and credit 0. An amount of -40 gives debit 0 and credit 40. An amount of 0 leaves
            // both at 0.
            accountsreceivabledetails.mDebitAmount = accountsreceivabledetails.mAmount > 0 ? accountsreceivabledetails.mAmount : 0;
            accountsreceivabledetails.mCreditAmount = accountsreceivabledetails.mAmount < 0 ? accountsreceivabledetails.mAmount * (-1) : 0;

            return accountsreceivabledetails;
        }

        #endregion


    }
}
