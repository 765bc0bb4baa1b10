/*
 * Reads and writes journal entries through stored procedures, turning each result row into a
 * JournalEntry and each entry back into command parameters. Every method builds its own command
 * from AppConfiguration.CreateCommand, adds parameters through Helpers.CreateParameter, then opens
 * the command's connection, executes and closes it, so no connection is shared between calls.
 * Dates equal to DateTime.MinValue mean "not set" and are left out of the parameter list. The two
 * private fill methods map reader columns by name, one for list and single reads and one for the
 * print layout.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;


namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Static data-access class; it holds no state, so its methods can be called in any order.
    /// </summary>
    public  class JournalEntryDB
    {
        /// <summary>
        /// Runs the print procedure for one journal entry and maps every returned row with
        /// FillDataRecordPrintById, so one entry can yield several collection items.
        /// </summary>
        public static JournalEntryCollection GetListPrintById(int id)
        {
            JournalEntryCollection myCol = new JournalEntryCollection();

            using (DbCommand myCmd = AppConfiguration.CreateCommand())
            {
                myCmd.CommandType = CommandType.StoredProcedure;
                myCmd.CommandText = "qaQt_spJournalEntryPrintById";
                Helpers.CreateParameter(myCmd, DbType.Int32, "@id", id);
                myCmd.Connection.Open();
                using (DbDataReader myReader = myCmd.ExecuteReader())
                {
                    // With no rows the caller still gets the empty collection made above, never
                    // null.
                    if (myReader.HasRows)
                    {
                        myCol = new JournalEntryCollection();
                        while (myReader.Read())
                        {
                            myCol.Add(FillDataRecordPrintById(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCmd.Connection.Close();
            }
            return myCol;
        }

        /// <summary>
        /// Returns null when the procedure gives back no row; if it returns more than one, only the
        /// first is mapped.
        /// </summary>
        public static JournalEntry GetItem(int journalentryId)
        {
            JournalEntry myJournalEntry = null;

            using (DbCommand myCmd = AppConfiguration.CreateCommand())
            {
                myCmd.CommandType = CommandType.StoredProcedure;
                myCmd.CommandText = "qaQt_spJournalEntrySelectSingleItem";
                Helpers.CreateParameter(myCmd, DbType.Int32, "@id", journalentryId);
                myCmd.Connection.Open();
                using (DbDataReader myReader = myCmd.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        myJournalEntry = FillDataRecord(myReader);
                    }
                    myReader.Close();
                }
                myCmd.Connection.Close();
            }

            return myJournalEntry;
        }

        /// <summary>
        /// Searches entries by date range and company; the result is empty, not null, when nothing
        /// matches.
        /// </summary>
        public static JournalEntryCollection GetList(JournalEntryCriteria journalentryCriteria)
        {
            JournalEntryCollection myCol = new JournalEntryCollection();

            using (DbCommand myCmd = AppConfiguration.CreateCommand())
            {
                myCmd.CommandType = CommandType.StoredProcedure;
                myCmd.CommandText = "qaQt_spJournalEntrySearchList";

                // A start or end date left at DateTime.MinValue counts as no bound, so the
                // parameter is not sent at all rather than sent as that date.
                if (journalentryCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCmd, DbType.DateTime, "@start_date", journalentryCriteria.mStartDate);
                if (journalentryCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCmd, DbType.DateTime, "@end_date", journalentryCriteria.mEndDate);
                // The company id is always sent, even when it is zero.
                Helpers.CreateParameter(myCmd, DbType.Int32, "@company_names_id", journalentryCriteria.mCompanyNamesId);
                

                myCmd.Connection.Open();
                using (DbDataReader myReader = myCmd.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myCol = new JournalEntryCollection();
                        while (myReader.Read())
                        {
                            myCol.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCmd.Connection.Close();
            }
            return myCol;
        }

        public static int SelectCountForGetList(JournalEntryCriteria journalentryCriteria)
        {
            using (DbCommand myCmd = AppConfiguration.CreateCommand())
            {
                myCmd.CommandType = CommandType.StoredProcedure;
                myCmd.CommandText = "qaQt_spJournalEntrySearchList";

                if (journalentryCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCmd, DbType.DateTime, "@start_date", journalentryCriteria.mStartDate);
                if (journalentryCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCmd, DbType.DateTime, "@end_date", journalentryCriteria.mEndDate);
                Helpers.CreateParameter(myCmd, DbType.Int32, "@company_names_id", journalentryCriteria.mCompanyNamesId);

                // The count parameter is InputOutput and starts at 0; the procedure writes the
                // total back into it, and it is read after ExecuteNonQuery returns.
                DbParameter myCount = myCmd.CreateParameter();
                myCount.DbType = DbType.Int32;
                myCount.Direction = ParameterDirection.InputOutput;
                myCount.ParameterName = "@record_count";
                myCount.Value = 0;
                myCmd.Parameters.Add(myCount);

                myCmd.Connection.Open();
                myCmd.ExecuteNonQuery();
                myCmd.Connection.Close();
                return (int)myCmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates one entry and returns the id read back from the command, refreshing
        /// the entry's concurrency id on success.
        /// </summary>
        public static int Save(JournalEntry myJournalEntry)
        {
            // Validation runs before any database work, so an invalid entry throws without opening
            // a connection.
            if (!myJournalEntry.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a journalentry in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int currentId = 0;

            using (DbCommand myCmd = AppConfiguration.CreateCommand())
            {
                myCmd.CommandType = CommandType.StoredProcedure;
                myCmd.CommandText = "qaQt_spJournalEntryInsertUpdateSingleItem";

                Helpers.CreateParameter(myCmd, DbType.DateTime, "@date_created", myJournalEntry.mDateCreated);
                Helpers.CreateParameter(myCmd, DbType.Int32, "@company_names_id", myJournalEntry.mCompanyNamesId);
                Helpers.CreateParameter(myCmd, DbType.Int32, "@branch_id", myJournalEntry.mBranchId);
                Helpers.CreateParameter(myCmd, DbType.String, "@trx_no", myJournalEntry.mTrxNo);
                Helpers.CreateParameter(myCmd, DbType.String, "@remarks", myJournalEntry.mRemarks);
                Helpers.CreateParameter(myCmd, DbType.String, "@prepared_by", myJournalEntry.mPreparedBy );
                // Each optional date (prepared, validated, cancelled) is sent only when it is not
                // DateTime.MinValue; the matching name and remarks strings are always sent.
                if (myJournalEntry.mPreparedByDate != DateTime.MinValue ) Helpers.CreateParameter(myCmd, DbType.DateTime, "@prepared_by_date", myJournalEntry.mPreparedByDate );
                Helpers.CreateParameter(myCmd, DbType.String, "@validate_by", myJournalEntry.mValidateBy );
                if (myJournalEntry.mValidateByDate != DateTime.MinValue ) Helpers.CreateParameter(myCmd, DbType.DateTime, "@validate_by_date", myJournalEntry.mValidateByDate );
                Helpers.CreateParameter(myCmd, DbType.String, "@cancelled_by", myJournalEntry.mCancelledBy );
                if (myJournalEntry.mCancelledDate != DateTime.MinValue ) Helpers.CreateParameter(myCmd, DbType.DateTime, "@cancelled_date", myJournalEntry.mCancelledDate );
                Helpers.CreateParameter(myCmd, DbType.String, "@cancelled_remarks", myJournalEntry.mCancelledRemarks );
                // Helpers.SetSaveParameters adds its own parameters after the field ones;
                // GetConcurrencyId and GetBusinessBaseId later read their values back from this
                // same command.
                Helpers.SetSaveParameters(myCmd, myJournalEntry);
                myCmd.Connection.Open();
                int result = myCmd.ExecuteNonQuery();
                // Zero affected rows is taken as a concurrency conflict: the connection is closed
                // first, then DBConcurrencyException is thrown and the entry's concurrency id is
                // left unchanged.
                if (result == 0)
                {
                    myCmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update journalentry as it has been updated by someone else");
                }
                // The new concurrency id is stored on the entry, so a second Save of the same
                // object sends the value the database now holds.
                myJournalEntry.mConcurrencyId = Helpers.GetConcurrencyId(myCmd);
                currentId = Helpers.GetBusinessBaseId(myCmd);
                myCmd.Connection.Close();
            }

            return currentId;
        }

        /// <summary>
        /// Returns true when the procedure reports at least one affected row and false otherwise,
        /// for example when no row has that id.
        /// </summary>
        public static bool Delete(int id)
        {
            int numberOfRowsAffected = 0;

            using (DbCommand myCmd = AppConfiguration.CreateCommand())
            {
                myCmd.CommandType = CommandType.StoredProcedure;
                myCmd.CommandText = "qaQt_spJournalEntryDeleteSingleItem";
                Helpers.CreateParameter(myCmd, DbType.Int32, "@id", id);
                myCmd.Connection.Open();
                numberOfRowsAffected = myCmd.ExecuteNonQuery();
                myCmd.Connection.Close();
            }
            return (numberOfRowsAffected > 0);
        }

        /// <summary>
        /// Maps one row from the single-item or search procedure. Columns are found by name, so
        /// their order in the result set does not matter, but every named column must be present.
        /// </summary>
        private static JournalEntry FillDataRecord(IDataRecord myDataRecord)
        {
            JournalEntry myJournalEntry = new JournalEntry();

            // Non-nullable reads such as GetInt32 and GetString need the column to hold a value;
            // only the three date columns below are checked for DBNull.
            myJournalEntry.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myJournalEntry.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myJournalEntry.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            myJournalEntry.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            myJournalEntry.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myJournalEntry.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myJournalEntry.mPreparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by"));
            // A NULL date is skipped, so the field keeps whatever value a new JournalEntry starts
            // with.
            if (myDataRecord["prepared_by_date"] != DBNull.Value ) myJournalEntry.mPreparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("prepared_by_date"));
            myJournalEntry.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            if (myDataRecord["validate_by_date"] != DBNull.Value ) myJournalEntry.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            myJournalEntry.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value ) myJournalEntry.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            myJournalEntry.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            myJournalEntry.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency column is read as a raw byte array and kept as is, so Save can pass
            // it back.
            myJournalEntry.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            // The company and branch names come from the row alongside their ids, so callers can
            // show them without a second lookup.
            myJournalEntry.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myJournalEntry.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            // Debit and credit are read as double, so these columns must come back as
            // floating-point values.
            myJournalEntry.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myJournalEntry.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

            return myJournalEntry;
        }

        /// <summary>
        /// Maps one row of the print procedure. It reads a different column set from
        /// FillDataRecord: no ids, flags or concurrency value, but a second remarks column and a
        /// chart-of-account code and name with its debit and credit.
        /// </summary>
        private static JournalEntry FillDataRecordPrintById(IDataRecord myDataRecord)
        {
            JournalEntry myJournalEntry = new JournalEntry();

            myJournalEntry.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myJournalEntry.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myJournalEntry.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myJournalEntry.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myJournalEntry.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myJournalEntry.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            // The column remarks2 fills mDetailsRemarks, separate from the entry-level remarks
            // read just above.
            myJournalEntry.mDetailsRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks2"));
            myJournalEntry.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myJournalEntry.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myJournalEntry.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myJournalEntry.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            // The currency sign is set in code on every row instead of being read from the result
            // set.
            myJournalEntry.mPesoSign = "₱";

            return myJournalEntry;
        }
    }
}
