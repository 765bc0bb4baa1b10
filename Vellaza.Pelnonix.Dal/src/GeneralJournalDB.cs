/*
 * Moves general journal data between stored procedures and GeneralJournal entities. Each public
 * static method builds a stored-procedure command from AppConfiguration.CreateCommand and adds
 * parameters through Helpers. It then opens the command's connection, executes, and closes the
 * connection before returning. Read methods pass each reader row to one of three private fill
 * methods, each matched to the columns its procedure returns. Save and Delete run non-query
 * commands and decide their result from the affected-row count. Criteria dates and optional entity
 * dates equal to DateTime.MinValue count as unset and are left off the command; no state is kept
 * between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Provides database operations that are associated with <see cref="GeneralJournal"/> Business Entity. 
    /// </summary>
    public class GeneralJournalDB
    {

        #region "GetListSummary() Methods"

        /// <summary>
        /// Gets a <see cref="GeneralJournal" /> List in your <see cref="GeneralJournalCollection" /> from GeneralJournal of database.
        /// </summary>
        /// <param name="generaljournalCriteria">Criteria used to filter the GeneralJournal summary</param>
        /// <returns>A <see cref="GeneralJournalCollection"/> of GeneralJournal</returns>

        public static GeneralJournalCollection GetListSummary(GeneralJournalCriteria generaljournalCriteria)
        {
            // Starts as an empty collection, so a query that returns no rows gives callers an
            // empty collection, never null.
            GeneralJournalCollection myGeneralJournalCollection = new GeneralJournalCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spGeneralJournalSummary";

                // A date equal to DateTime.MinValue means no bound was chosen. The parameter is
                // then left off the command entirely rather than sent, so either bound can be
                // given alone.
                if (generaljournalCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", generaljournalCriteria.mStartDate); /// OPTIONAL ///
                if (generaljournalCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", generaljournalCriteria.mEndDate); /// OPTIONAL ///

                // Company and transaction book ids are always sent, including zero, so the
                // procedure must decide what a zero means.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", generaljournalCriteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@transaction_book_id", generaljournalCriteria.mTransactionBookId);

                // The connection must be open before ExecuteReader; it is closed explicitly once
                // the reader has been disposed.
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // The loop runs only for a non-empty result. The collection built inside is
                    // filled in reader order, one entity per row.
                    if (myReader.HasRows)
                    {
                        myGeneralJournalCollection = new GeneralJournalCollection();
                        while (myReader.Read())
                        {
                            // Summary rows carry only account and amount columns, so these
                            // entities leave most journal fields as a new GeneralJournal has them.
                            myGeneralJournalCollection.Add(FillDataRecordSummary(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myGeneralJournalCollection;
        }

        #endregion

        #region "GetListPrintById() Methods"

        /// <summary>
        /// Gets a <see cref="GeneralJournal" /> List in your <see cref="GeneralJournalCollection" /> from GeneralJournal of database.
        /// </summary>
        /// <returns>A <see cref="GeneralJournalCollection"/> of GeneralJournal</returns>
        public static GeneralJournalCollection GetListPrintById(int id)
        {
            // Same empty-collection default as GetListSummary: an id that matches no rows yields
            // an empty collection.
            GeneralJournalCollection myGeneralJournalCollection = new GeneralJournalCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spGeneralJournalPrintById";
                // One id is passed, yet the result is read as a collection, with each row filled
                // with its own account code, account name and amounts.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myGeneralJournalCollection = new GeneralJournalCollection();
                        while (myReader.Read())
                        {
                            // Uses the print mapping, which reads the account code and name
                            // columns that the full mapping does not.
                            myGeneralJournalCollection.Add(FillDataRecordPrintById(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myGeneralJournalCollection;
        }

        #endregion

        #region "GetItem() Methods"

        /// <summary>
        /// Gets a single <see cref="GeneralJournal" /> from GeneralJournal of database.
        /// </summary>
        /// <returns>A <see cref="GeneralJournal"/>, or null when not found</returns>
        public static GeneralJournal GetItem(int generaljournalId)
        {
            // Stays null unless a row is read, which is how callers detect an id with no matching
            // record.
            GeneralJournal myGeneralJournal = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spGeneralJournalSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", generaljournalId);
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    // Only the first row is consumed; any further rows from the procedure are
                    // ignored.
                    if (myReader.Read())
                    {
                        // Uses the full mapping, so this procedure must return every column that
                        // FillDataRecord reads.
                        myGeneralJournal = FillDataRecord(myReader);
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myGeneralJournal;
        }

        #endregion

        #region "GetList() Methods"

        /// <summary>
        /// Gets a <see cref="GeneralJournal" /> List in your <see cref="GeneralJournalCollection" /> from GeneralJournal of database.
        /// </summary>
        /// <returns>A <see cref="GeneralJournalCollection"/> of GeneralJournal</returns>
        public static GeneralJournalCollection GetList(GeneralJournalCriteria generaljournalCriteria)
        {
            // As in the other list methods, a result with no rows returns this empty collection.
            GeneralJournalCollection myGeneralJournalCollection = new GeneralJournalCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spGeneralJournalSearchList";

                if (generaljournalCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", generaljournalCriteria.mStartDate); /// OPTIONAL ///
                if (generaljournalCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", generaljournalCriteria.mEndDate); /// OPTIONAL ///
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", generaljournalCriteria.mCompanyNamesId);
                // option_type is always sent as a string; how it narrows the search is decided
                // inside the procedure.
                Helpers.CreateParameter(myCommand, DbType.String, "@option_type", generaljournalCriteria.mOptionType);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myGeneralJournalCollection = new GeneralJournalCollection();
                        while (myReader.Read())
                        {
                            // Each search row goes through the full mapping, so credit amounts
                            // come back with their sign flipped.
                            myGeneralJournalCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myGeneralJournalCollection;
        }

        #endregion

        #region "SelectCountForGetList() Methods"

        /// <summary>
        /// Get the Record Count of GeneralJournal table ONLY.
        /// </summary>
        /// <returns></returns>
        public static int SelectCountForGetList(GeneralJournalCriteria generaljournalCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // Runs the same search procedure as GetList with the same filters, so the count
                // matches what GetList returns for the same criteria. Only the @record_count
                // parameter sets this call apart.
                myCommand.CommandText = "qaQt_spGeneralJournalSearchList";

                // The parameter is InputOutput and starts at 0; the procedure is expected to write
                // the count back into it.
                DbParameter InputOutputParameter = myCommand.CreateParameter();
                InputOutputParameter.DbType = DbType.Int32;
                InputOutputParameter.Direction = ParameterDirection.InputOutput;
                InputOutputParameter.ParameterName = "@record_count";
                InputOutputParameter.Value = 0;

                myCommand.Parameters.Add(InputOutputParameter);

                if (generaljournalCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", generaljournalCriteria.mStartDate); /// OPTIONAL ///
                if (generaljournalCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", generaljournalCriteria.mEndDate); /// OPTIONAL ///
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", generaljournalCriteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.String, "@option_type", generaljournalCriteria.mOptionType);

                myCommand.Connection.Open();
                // ExecuteNonQuery is used because only the output value is needed; no returned
                // rows are read.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // Output parameter values are readable only after execution, here after the
                // connection has closed. The unboxing cast to int throws if the procedure leaves
                // the value as DBNull.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        #endregion

        #region "Save() Methods"

        /// <summary>
        /// Save GeneralJournal Records.
        /// </summary>
        /// <param name="myGeneralJournal">Pass in the GeneralJournal Business Entity.</param>
        /// <returns>Returns the BusinessBase ID of the saved GeneralJournal</returns>
        public static int Save(GeneralJournal myGeneralJournal)
        {
            // Validation runs before any database work, so an invalid entity never opens a
            // connection. The exception tells callers to check IsValid first.
            if (!myGeneralJournal.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a generaljournal in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            // Stays 0 unless the write succeeds. On any failure an exception is thrown instead of
            // a value being returned.
            int myBusinessBaseId = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // One procedure serves both insert and update; whatever lets it tell them apart is
                // added by Helpers.SetSaveParameters below.
                myCommand.CommandText = "qaQt_spGeneralJournalInsertUpdateSingleItem";

                // Ids and strings are always sent. Each optional date is sent only when it is not
                // DateTime.MinValue, so an unset date reaches the procedure as a missing argument.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date_created", myGeneralJournal.mDateCreated);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", myGeneralJournal.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", myGeneralJournal.mBranchId);
                Helpers.CreateParameter(myCommand, DbType.String, "@trx_no", myGeneralJournal.mTrxNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myGeneralJournal.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.String, "@validate_by", myGeneralJournal.mValidateBy);
                if (myGeneralJournal.mValidateByDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@validate_by_date", myGeneralJournal.mValidateByDate); /// OPTIONAL ///
                Helpers.CreateParameter(myCommand, DbType.String, "@entry_type", myGeneralJournal.mEntryType);
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_by", myGeneralJournal.mCancelledBy);
                if (myGeneralJournal.mCancelledDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", myGeneralJournal.mCancelledDate);  /// OPTIONAL ///
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_remarks", myGeneralJournal.mCancelledRemarks);
                // payee_information is written as an Int32 id; its display text is read separately
                // by FillDataRecord from payee_information_name.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payee_information", myGeneralJournal.mPayeeInformation);
                Helpers.CreateParameter(myCommand, DbType.String, "@prepared_by", myGeneralJournal.mPreparedBy);
                Helpers.CreateParameter(myCommand, DbType.String, "@prepared_by_designation", myGeneralJournal.mPreparedByDesignation);
                if (myGeneralJournal.mPreparedByDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@prepared_by_date", myGeneralJournal.mPreparedByDate); /// OPTIONAL ///
                Helpers.CreateParameter(myCommand, DbType.String, "@posted_by", myGeneralJournal.mPostedBy);
                Helpers.CreateParameter(myCommand, DbType.String, "@posted_by_designation", myGeneralJournal.mPostedByDesignation);
                if (myGeneralJournal.mPostedByDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@posted_by_date", myGeneralJournal.mPostedByDate); /// OPTIONAL ///
                Helpers.CreateParameter(myCommand, DbType.String, "@checked_by", myGeneralJournal.mCheckedBy);
                Helpers.CreateParameter(myCommand, DbType.String, "@checked_by_designation", myGeneralJournal.mCheckedByDesignation);
                if (myGeneralJournal.mCheckedByDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@checked_by_date", myGeneralJournal.mCheckedByDate); /// OPTIONAL ///
                Helpers.CreateParameter(myCommand, DbType.String, "@approved_by", myGeneralJournal.mApprovedBy);
                Helpers.CreateParameter(myCommand, DbType.String, "@approved_by_designation", myGeneralJournal.mApprovedByDesignation);
                if (myGeneralJournal.mApprovedByDate != DateTime.MinValue)
                    Helpers.CreateParameter(myCommand, DbType.DateTime, "@approved_by_date", myGeneralJournal.mApprovedByDate); /// OPTIONAL ///

                // Called after all field parameters have been added. The values read back later by
                // GetConcurrencyId and GetBusinessBaseId come from this command after it runs.
                Helpers.SetSaveParameters(myCommand, myGeneralJournal);

                myCommand.Connection.Open();
                // A count of zero means no row was written, and the code treats that as a
                // concurrency conflict rather than a silent no-op.
                int myRowsEffected = myCommand.ExecuteNonQuery();

                if (myRowsEffected == 0)
                {
                    // Update Failed
                    myCommand.Connection.Close();
                    // The connection is closed before throwing, because the explicit Close below
                    // would otherwise be skipped.
                    throw new DBConcurrencyException("Can't update generaljournal as it has been updated by someone else");
                }

                // The entity's concurrency value is replaced with the one read from the command
                // after the write, so the object matches the row it just wrote.
                myGeneralJournal.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                // The returned id is read from the command after execution, so it reflects what
                // the procedure produced for this insert or update.
                myBusinessBaseId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return myBusinessBaseId;
        }

        #endregion

        #region "Delete() Methods"

        /// <summary>
        /// Delete a GeneralJournal
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Delete(int id)
        {
            // Stays 0 if execution throws before assignment, though in that case the exception
            // propagates and nothing is returned.
            int myRowsEffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spGeneralJournalDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                // The affected-row count is the only result read from the delete procedure.
                myRowsEffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            // True only when at least one row was removed. An id that matches nothing gives 0 and
            // therefore false.
            return myRowsEffected > 0;
        }

        #endregion

        #region "FillDataRecord() Methods"

        /// <summary>
        /// Builds a full entity from one row of the single-item and search procedures. Every column
        /// named here must be present in the result, or GetOrdinal throws.
        /// </summary>
        private static GeneralJournal FillDataRecord(IDataRecord myDataRecord)
        {
            GeneralJournal myGeneralJournal = new GeneralJournal();
            // Only the date columns below are checked for DBNull. Every other column is read with
            // a typed getter that fails on a null, so those columns must hold values.
            myGeneralJournal.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myGeneralJournal.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myGeneralJournal.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            myGeneralJournal.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            myGeneralJournal.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myGeneralJournal.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myGeneralJournal.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            // A null date skips the assignment and leaves the field as the new entity set it. Save
            // sends such a date only if it differs from DateTime.MinValue.
            if (myDataRecord["validate_by_date"] != DBNull.Value)
                myGeneralJournal.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            myGeneralJournal.mEntryType = myDataRecord.GetString(myDataRecord.GetOrdinal("entry_type"));
            myGeneralJournal.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value)
                myGeneralJournal.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            myGeneralJournal.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            myGeneralJournal.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency column is cast directly to a byte array, so the procedure must
            // return a binary value here and not DBNull.
            myGeneralJournal.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myGeneralJournal.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myGeneralJournal.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myGeneralJournal.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            // The sign is flipped on read: a stored -150.5 becomes 150.5, and 150.5 becomes
            // -150.5. FillDataRecordPrintById and FillDataRecordSummary copy credit_amount
            // unchanged, so the sign of mCreditAmount depends on which method filled the entity.
            myGeneralJournal.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount")) * -1;
            myGeneralJournal.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            myGeneralJournal.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myGeneralJournal.mPreparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by"));
            myGeneralJournal.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            if (myDataRecord["prepared_by_date"] != DBNull.Value)
                myGeneralJournal.mPreparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("prepared_by_date"));
            myGeneralJournal.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            myGeneralJournal.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation")); 
            // The display text defaults to empty and is replaced only when a date exists, so this
            // method never leaves it null.
            myGeneralJournal.mPostedByDateName = string.Empty;
            if (myDataRecord["posted_by_date"] != DBNull.Value)
            {
                myGeneralJournal.mPostedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("posted_by_date"));
                // Formatted with a two-digit month, day and year separated by hyphens, which are
                // literal characters in a custom .NET format string.
                myGeneralJournal.mPostedByDateName = myGeneralJournal.mPostedByDate.ToString("MM-dd-yy");
            }
            myGeneralJournal.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            myGeneralJournal.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation")); 
            // Same empty-by-default display text as the posted date, filled only for a non-null
            // checked date.
            myGeneralJournal.mCheckedByDateName = string.Empty;
            if (myDataRecord["checked_by_date"] != DBNull.Value)
            {
                myGeneralJournal.mCheckedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("checked_by_date"));
                myGeneralJournal.mCheckedByDateName = myGeneralJournal.mCheckedByDate.ToString("MM-dd-yy");
            }
            myGeneralJournal.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            myGeneralJournal.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            // Same pattern again for the approved date: empty text unless the column holds a
            // value.
            myGeneralJournal.mApprovedByDateName = string.Empty;
            if (myDataRecord["approved_by_date"] != DBNull.Value)
            {
                myGeneralJournal.mApprovedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("approved_by_date"));
                myGeneralJournal.mApprovedByDateName = myGeneralJournal.mApprovedByDate.ToString("MM-dd-yy");
            }
            return myGeneralJournal;
        }

        #endregion

        #region "FillDataRecordPrintById() Methods"

        /// <summary>
        /// Builds print rows. Each carries header text fields plus its own account code, account
        /// name, debit and credit amounts; fields not set here keep their defaults.
        /// </summary>
        private static GeneralJournal FillDataRecordPrintById(IDataRecord myDataRecord)
        {
            GeneralJournal myGeneralJournal = new GeneralJournal();
            myGeneralJournal.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myGeneralJournal.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myGeneralJournal.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myGeneralJournal.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myGeneralJournal.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myGeneralJournal.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myGeneralJournal.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myGeneralJournal.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myGeneralJournal.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            // Copied without the sign flip that FillDataRecord applies, so credits come out as the
            // procedure returns them.
            myGeneralJournal.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            // The currency symbol is a fixed literal set on every print row, not read from the
            // result.
            myGeneralJournal.mPesoSign = "₱";
            myGeneralJournal.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            return myGeneralJournal;
        }

        #endregion

        #region "FillDataRecordSummary() Methods"

        /// <summary>
        /// Builds summary rows that carry only account identity, normal balance and amounts; none
        /// of the journal header fields are filled.
        /// </summary>
        private static GeneralJournal FillDataRecordSummary(IDataRecord myDataRecord)
        {
            GeneralJournal myGeneralJournal = new GeneralJournal();
            myGeneralJournal.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myGeneralJournal.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myGeneralJournal.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myGeneralJournal.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            // A normal_balance of true maps to "Debit" and false maps to "Credit"; this text is
            // derived here and not read from the row.
            myGeneralJournal.mNormalBalanceName = myGeneralJournal.mNormalBalance ? "Debit" : "Credit";
            // amount, debit_amount and credit_amount are all copied as returned, with no sign
            // change.
            myGeneralJournal.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myGeneralJournal.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myGeneralJournal.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            return myGeneralJournal;
        }

        #endregion
    }
}
