/*
 * Reads, counts, saves and deletes statement-of-accounts headers through stored procedures, and
 * maps each result row into a StatementOfAccounts with FillDataRecord. Each public method creates
 * its own command, opens the connection just before execution and closes it afterwards, so nothing
 * is shared between calls. GetList and SelectCountForGetList call the same search procedure with
 * the same optional date range. The count adds an @record_count in/out parameter and returns its
 * value instead of rows. Save sends only the editable fields, rejects an entity whose Validate
 * returns false, and treats zero affected rows as a concurrency conflict.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// DAL class for StatementOfAccounts table
    /// </summary>
    public class StatementOfAccountsDB
    {
        #region Public Methods

        /// <summary>
        /// Gets the StatementOfAccounts single item based on statementofaccounts ID.
        /// </summary>
        /// <param name="statementofaccountsId">The ID.</param>
        public static StatementOfAccounts GetItem(int statementofaccountsId)
        {
            // Stays null when the procedure returns no row; callers must check for null.
            StatementOfAccounts statementofaccounts = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", statementofaccountsId);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows are ignored.
                    if (reader.Read())
                    {
                        statementofaccounts = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }

            return statementofaccounts;
        }

        /// <summary>
        /// Gets the list of statementofaccountss.
        /// </summary>
        /// <param name="statementofaccountsCriteria">The search criteria.</param>
        public static StatementOfAccountsCollection GetList(StatementOfAccountsCriteria statementofaccountsCriteria)
        {
            // Ensures an empty collection rather than null is returned when no row matches; the
            // HasRows branch swaps in a fresh empty one before filling it.
            StatementOfAccountsCollection mStatementOfAccountsCollection = new StatementOfAccountsCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsSearchList";

                // DateTime.MinValue marks an unset bound, so each date is sent only when it has
                // been set. For example, a start date with the end date left at MinValue passes
                // only @start_date and no @end_date parameter at all.
                if (statementofaccountsCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", statementofaccountsCriteria.mStartDate);

                if (statementofaccountsCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", statementofaccountsCriteria.mEndDate);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Close runs only when rows were found; the using block disposes the reader in
                    // either case.
                    if (reader.HasRows)
                    {
                        mStatementOfAccountsCollection = new StatementOfAccountsCollection();

                        while (reader.Read())
                        {
                            mStatementOfAccountsCollection.Add(FillDataRecord(reader));
                        }

                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return mStatementOfAccountsCollection;
        }

        /// <summary>
        /// Selects the count for get list.
        /// </summary>
        public static int SelectCountForGetList(StatementOfAccountsCriteria statementofaccountsCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsSearchList";

                // @record_count is InputOutput with a starting value of 0, and the count is read
                // from it after ExecuteNonQuery rather than from a result set.
                DbParameter returnValue;
                returnValue = cmd.CreateParameter();
                returnValue.DbType = DbType.Int32;
                returnValue.Direction = ParameterDirection.InputOutput;
                returnValue.ParameterName = "@record_count";
                returnValue.Value = 0;
                cmd.Parameters.Add(returnValue);
                // The same MinValue checks as GetList, so the count and the list see the same date
                // parameters for the same criteria.
                if (statementofaccountsCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", statementofaccountsCriteria.mStartDate);

                if (statementofaccountsCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", statementofaccountsCriteria.mEndDate);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The output value is set once execution finishes, so reading it after the
                // connection is closed still returns the procedure's count.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves StatementOfAccounts.
        /// </summary>
        /// <param name="myStatementOfAccounts">My StatementOfAccounts.</param>
        public static int Save(StatementOfAccounts myStatementOfAccounts)
        {
            // A false Validate result throws InvalidSaveOperationException before any command is
            // built, so invalid entities never reach the database.
            if (!myStatementOfAccounts.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a statementofaccounts in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsInsertUpdateSingleItem";

                #region Set Database Parameters.
                // Only the editable fields are sent. Date, number and the three name columns that
                // FillDataRecord reads are never passed from here.
                Helpers.CreateParameter(cmd, DbType.Int32, "@customer_id", myStatementOfAccounts.mCustomerId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@prepared_by_id", myStatementOfAccounts.mPreparedById);
                Helpers.CreateParameter(cmd, DbType.Int32, "@approved_by_id", myStatementOfAccounts.mApprovedById);
                Helpers.CreateParameter(cmd, DbType.String, "@attention", myStatementOfAccounts.mAttention);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myStatementOfAccounts.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@with_quote", myStatementOfAccounts.mWithQuote);
                Helpers.CreateParameter(cmd, DbType.String, "@subject_for_email", myStatementOfAccounts.mSubjectForEmail);
                Helpers.CreateParameter(cmd, DbType.String, "@notes", myStatementOfAccounts.mNotes);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", myStatementOfAccounts.mPost);
                Helpers.CreateParameter(cmd, DbType.String, "@required_type", myStatementOfAccounts.mRequiredType);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@is_vat", myStatementOfAccounts.mIsVat);
                // The downpayment type value is sent as a plain Int32, the same type
                // FillDataRecord reads back from downpayment_type_value.
                Helpers.CreateParameter(cmd, DbType.Int32, "@downpayment_type_value", myStatementOfAccounts.mDownpaymentTypeValue);

                // Adds the further parameters Helpers takes from the entity. GetBusinessBaseId
                // later reads the resulting ID from this same command.
                Helpers.SetSaveParameters(cmd, myStatementOfAccounts);
                #endregion

                cmd.Connection.Open();
                // The finally block closes the connection on every path, including the concurrency
                // exception below.
                try
                {
                    int recordsAffected = cmd.ExecuteNonQuery();
                    // Zero affected rows is treated as a conflicting update and throws
                    // DBConcurrencyException; the ID is read only after a successful write.
                    if (recordsAffected == 0)
                    {
                        throw new DBConcurrencyException("Can't update statementofaccounts as it has been updated by someone else");
                    }

                    // The returned ID comes from the command after execution, not from
                    // myStatementOfAccounts, so callers should use this value for a newly inserted
                    // row.
                    id = Helpers.GetBusinessBaseId(cmd);
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }

            return id;
        }

        /// <summary>
        /// Deletes the StatementOfAccounts based on statementofaccounts ID.
        /// </summary>
        /// <param name="id">The ID.</param>
        public static bool Delete(int id)
        {
            int affectedRows = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spStatementOfAccountsDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();
                affectedRows = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            // True when at least one row was deleted, false when the ID matched nothing.
            return affectedRows > 0 ? true : false;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the data record with data from database. This method is used internally by other
        /// methods in this class that generate an StatementOfAccountss from a IDataRecord instance.
        /// </summary>
        /// <param name="myDataRecord">The data record.</param>
        private static StatementOfAccounts FillDataRecord(System.Data.IDataRecord myDataRecord)
        {
            // Every column is looked up by name with GetOrdinal, so every result passed in, from
            // both the single-item and search procedures, must supply all of these names. No
            // DBNull checks are made, so each column is read as non-null.
            StatementOfAccounts statementofaccounts = new StatementOfAccounts();

            statementofaccounts.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            // date and number are filled only here; Save never sends them.
            statementofaccounts.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            statementofaccounts.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            statementofaccounts.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
            statementofaccounts.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            statementofaccounts.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            statementofaccounts.mAttention = myDataRecord.GetString(myDataRecord.GetOrdinal("attention"));
            statementofaccounts.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            statementofaccounts.mWithQuote = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("with_quote"));
            statementofaccounts.mSubjectForEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("subject_for_email"));
            statementofaccounts.mNotes = myDataRecord.GetString(myDataRecord.GetOrdinal("notes"));
            statementofaccounts.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            statementofaccounts.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            statementofaccounts.mRequiredType = myDataRecord.GetString(myDataRecord.GetOrdinal("required_type"));
            statementofaccounts.mIsVat = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_vat"));
            statementofaccounts.mDownpaymentTypeValue = myDataRecord.GetInt32(myDataRecord.GetOrdinal("downpayment_type_value"));
            // customer_name, prepared_by_name and approved_by_name arrive in the result beside the
            // matching IDs. They are only read here and are never saved.
            statementofaccounts.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            statementofaccounts.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            statementofaccounts.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            return statementofaccounts;
        }
        #endregion
    }
}
