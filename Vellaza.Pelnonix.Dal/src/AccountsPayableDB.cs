/*
 * Reads and writes accounts payable records through stored procedures and one inline query,
 * turning each result row into an AccountsPayable entity held in an AccountsPayableCollection.
 * Every public method follows the same path: it gets a command from
 * AppConfiguration.CreateCommand, sets the procedure name, adds parameters through
 * Helpers.CreateParameter from a criteria object or plain ids, opens the command's connection,
 * reads rows, then closes and returns. Each report query has its own private FillDataRecord
 * variant, because each result set carries a different column list and only those columns are
 * mapped. Most readers add an "AP" prefix to transaction numbers, and Save strips it again before
 * writing, so the stored number stays bare. Calls share no state, and each call opens and closes
 * its own connection.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;

using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// The class has only static methods and no fields, so separate calls share nothing here beyond
    /// what AppConfiguration hands out per command. DateTime.MinValue marks an unset date in the
    /// criteria. Most list methods then leave that date parameter off the call rather than sending
    /// it.
    /// </summary>
    public class AccountsPayableDB
    {
        #region SummaryListOptions

        /// <summary>
        /// Runs the summary procedure and maps each row with FillDataRecordSummary. Each entity
        /// carries one account's code, name, normal balance and amounts. It filters by company and
        /// transaction book, and unlike the closed, per-series and ledger lists it sends no branch
        /// or payee.
        /// </summary>
        public static AccountsPayableCollection GetListSummary(AccountsPayableCriteria accountspayableCriteria)
        {
            // Starting with an empty collection means callers get an empty, non-null collection
            // when the procedure returns no rows.
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            // The using block disposes the command even if execution throws. The explicit Open and
            // Close calls below manage the connection itself.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableSummary";

                // A start or end date still at DateTime.MinValue counts as not set, and that
                // parameter is not added at all. The call can therefore carry both dates, one of
                // them, or neither.
                if (accountspayableCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", accountspayableCriteria.mStartDate);

                if (accountspayableCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", accountspayableCriteria.mEndDate);

                // The company and transaction book ids are always sent, even when they are zero.
                // Zero is not treated as unset the way the dates are.
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", accountspayableCriteria.mTransactionBookId);

                // The command arrives with a connection attached. Open would throw if it were
                // already open, so it is opened once here, after every parameter is in place, and
                // closed explicitly below.
                cmd.Connection.Open();

                // The reader's using block disposes it before the connection is closed below, so
                // the reader always ends before the connection does.
                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    // HasRows guards the refill. With no rows, the empty collection created at the
                    // top is returned unchanged.
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            // Each Read moves to the next row. FillDataRecordSummary finds columns
                            // by name through GetOrdinal, so column order in the result does not
                            // matter, but every named column must be present.
                            accountspayables.Add(FillDataRecordSummary(myDataReader));
                        }
                        // This Close is reached only when rows exist. Otherwise the using block's
                        // disposal ends the reader.
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        #region ClosedListOption

        /// <summary>
        /// Lists closed payables through FillDataRecordClosed, which adds the payment voucher
        /// number to the per-series fields. Besides the optional date range, it filters by company,
        /// branch and payee.
        /// </summary>
        public static AccountsPayableCollection GetListClosed(AccountsPayableCriteria accountspayableCriteria)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableClosed";

                if (accountspayableCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", accountspayableCriteria.mStartDate);

                if (accountspayableCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", accountspayableCriteria.mEndDate);

                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                // The branch and payee ids go out unconditionally next to the company id. None of
                // these three ids is checked for an unset value.
                Helpers.CreateParameter(cmd, DbType.Int32, "@branch_id", accountspayableCriteria.mBranchId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information", accountspayableCriteria.mPayeeInformation);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordClosed(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        #region PerSeries

        /// <summary>
        /// Takes the same filters as GetListClosed but runs the per-series procedure. Rows are
        /// mapped with FillDataRecordPerSeries, which leaves out the payment voucher number.
        /// </summary>
        public static AccountsPayableCollection GetListPerSeries(AccountsPayableCriteria accountspayableCriteria)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayablePerSeries";

                if (accountspayableCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", accountspayableCriteria.mStartDate);

                if (accountspayableCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", accountspayableCriteria.mEndDate);

                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@branch_id", accountspayableCriteria.mBranchId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information", accountspayableCriteria.mPayeeInformation);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordPerSeries(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        #region OutstandingList

        #region ListOutstandingAPAccountCode

        /// <summary>
        /// Lists the distinct chart-of-account entries that still have payable lines with no active
        /// payment voucher, one entity per account. It takes no criteria and runs the inline SQL
        /// from SQLOutstandingAPAccountCode instead of a stored procedure.
        /// </summary>
        public static AccountsPayableCollection GetListOutstandingAPAccountCode()
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                // CommandType.Text is needed because the command text is a full SELECT statement,
                // not a procedure name.
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SQLOutstandingAPAccountCode();
                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            // Each row becomes an entity with only the account id, code, name and
                            // the combined code-name label set. All other fields keep their
                            // defaults.
                            accountspayables.Add(FillDataRecordOutstandingAPAccountCode(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        /// <summary>
        /// Lists payables for the outstanding report as of a due date, filtered by company, branch,
        /// payee and chart of account. Rows are mapped through FillDataRecordOutstanding, so each
        /// carries a single amount and the payment terms text.
        /// </summary>
        public static AccountsPayableCollection GetListOutstanding(AccountsPayableCriteria accountspayableCriteria)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableOutstanding";

                // Unlike the start and end dates elsewhere, the due date is always sent. A
                // criteria object left at DateTime.MinValue passes that value straight to the
                // procedure.
                Helpers.CreateParameter(cmd, DbType.DateTime, "@due_date", accountspayableCriteria.mDueDate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@branch_id", accountspayableCriteria.mBranchId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information", accountspayableCriteria.mPayeeInformation);
                Helpers.CreateParameter(cmd, DbType.Int32, "@chart_of_account_id", accountspayableCriteria.mChartOfAccountId);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordOutstanding(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        #region SubLedger

        /// <summary>
        /// Produces one aging row per document: amounts split into six age buckets plus the
        /// document numbers. FillDataRecordAgingScheduledDetails then rebuilds mRemarks as a
        /// multi-line label from those numbers.
        /// </summary>
        public static AccountsPayableCollection GetListAgingScheduleListDetails(AccountsPayableCriteria accountspayableCriteria)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableAgingScheduleListDetails";

                // The criteria's mDateCreated, not mStartDate or mEndDate, supplies the single
                // @date parameter. It is sent even when it is unset.
                Helpers.CreateParameter(cmd, DbType.DateTime, "@date", accountspayableCriteria.mDateCreated);
                Helpers.CreateParameter(cmd, DbType.Int32, "@chart_of_account_id", accountspayableCriteria.mChartOfAccountId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@branch_id", accountspayableCriteria.mBranchId);
                // The payee filter is the one parameter this detail call adds over
                // GetListAgingScheduleList. The two lists can therefore be narrowed differently
                // from the same criteria.
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information", accountspayableCriteria.mPayeeInformation);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordAgingScheduledDetails(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        /// <summary>
        /// Returns the chart-of-account list for the aging report, mapped by
        /// FillDataRecordAgingScheduledAccounts. The criteria argument is accepted but no parameter
        /// is taken from it, so the result does not depend on what is passed.
        /// </summary>
        public static AccountsPayableCollection GetListAgingScheduleListAccounts(AccountsPayableCriteria accountspayableCriteria)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableAgingScheduleListAccounts";

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordAgingScheduledAccounts(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        /// <summary>
        /// Returns aging totals per row, each with six age buckets and their sum in mAmount, built
        /// by FillDataRecordAgingScheduled. It filters by as-of date, account, company and branch
        /// but sends no payee id.
        /// </summary>
        public static AccountsPayableCollection GetListAgingScheduleList(AccountsPayableCriteria accountspayableCriteria)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableAgingScheduleList";

                Helpers.CreateParameter(cmd, DbType.DateTime, "@date", accountspayableCriteria.mDateCreated);
                Helpers.CreateParameter(cmd, DbType.Int32, "@chart_of_account_id", accountspayableCriteria.mChartOfAccountId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@branch_id", accountspayableCriteria.mBranchId);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordAgingScheduled(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        /// <summary>
        /// Builds the subsidiary ledger, one entity per line with debit, credit and the balance
        /// column as returned. Rows are mapped by FillDataRecordSubsidiaryLedger.
        /// </summary>
        public static AccountsPayableCollection GetListSubsidiaryLedger(AccountsPayableCriteria accountspayableCriteria)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableSubsidiary";

                if (accountspayableCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", accountspayableCriteria.mStartDate);

                if (accountspayableCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", accountspayableCriteria.mEndDate);

                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@branch_id", accountspayableCriteria.mBranchId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information", accountspayableCriteria.mPayeeInformation);
                // This is the only list here that combines the optional date range with a
                // chart-of-account filter.
                Helpers.CreateParameter(cmd, DbType.Int32, "@chart_of_account_id", accountspayableCriteria.mChartOfAccountId);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordSubsidiaryLedger(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        #region PrintVoucher

        public static AccountsPayableCollection GetListOpen(int id, int transaction_book_id)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableSearchListOpen";
                
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information", id);
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", transaction_book_id);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordOpen(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        /// <summary>
        /// The dates from start to end that recur by the given type (and day number).
        /// </summary>
        public static AccountsPayableCollection GetRecurringDateByRange(AccountsPayableCriteria criteria)
        {
            // Fills entities that carry only mDateCreated, one per returned row, with every other
            // field left at its default. There is no HasRows check: the loop alone already yields
            // an empty collection when there are no rows.
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spAccountsPayableRecurringDateByRange";

                // All four parameters are sent unconditionally, including both dates even when
                // they are DateTime.MinValue. @option_type goes out as a string and @day_ages as
                // an integer.
                Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(cmd, DbType.String, "@option_type", criteria.mOptionType);
                Helpers.CreateParameter(cmd, DbType.Int32, "@day_ages", criteria.mDayAges);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    while (myDataReader.Read())
                    {
                        // Only the date_created column is read, by name, so other columns in the
                        // result are ignored. A null date_created would make GetDateTime throw.
                        accountspayables.Add(new AccountsPayable { mDateCreated = myDataReader.GetDateTime(myDataReader.GetOrdinal("date_created")) });
                    }
                    myDataReader.Close();
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #region PrinVoucher1

        /// <summary>
        /// Loads the header-and-accounts part of one printable voucher by payable id. Each row,
        /// mapped by FillDataRecordPrintVoucher1, carries payee, company and signatory fields
        /// alongside one account line with its debit and credit.
        /// </summary>
        public static AccountsPayableCollection GetListPrintVoucher1(int id)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayablePrintVoucher";
                // GetListPrintVoucher2 sends the same @id to its own procedure. The two lists
                // together give the account lines and the item lines of one voucher.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordPrintVoucher1(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        #region PrintVoucher2

        /// <summary>
        /// Loads the item lines for the same voucher id that GetListPrintVoucher1 uses. It returns
        /// one entity per product line with quantity, price, discount and totals, mapped by
        /// FillDataRecordPrintVoucher2.
        /// </summary>
        public static AccountsPayableCollection GetListPrintVoucher2(int id)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayablePrintVoucher2";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecordPrintVoucher2(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }

        #endregion

        #region SelectSingleItem 

        /// <summary>
        /// Returns one fully mapped payable by id, or null when the procedure returns no row. Only
        /// the first row is read, and any further rows are ignored.
        /// </summary>
        public static AccountsPayable GetItem(int accountspayableId)
        {
            AccountsPayable accountspayable = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", accountspayableId);
           
                cmd.Connection.Open();
                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {                    
                    // A single Read both tests for a row and moves onto it. When there is no row,
                    // accountspayable stays null.
                    if (myDataReader.Read())
                    {
                        accountspayable = FillDataRecord(myDataReader);
                     }
                    myDataReader.Close();
                }
                cmd.Connection.Close();
            }


            return accountspayable;
        }

        #endregion
        #region SelectGetList Query
        public static AccountsPayableCollection GetList(AccountsPayableCriteria accountspayableCriteria)
        {
            AccountsPayableCollection accountspayables = new AccountsPayableCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableSearchList";

                if (accountspayableCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", accountspayableCriteria.mStartDate);

                if (accountspayableCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", accountspayableCriteria.mEndDate);

                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", accountspayableCriteria.mTransactionBookId);
                Helpers.CreateParameter(cmd, DbType.String, "@option_type", accountspayableCriteria.mOptionType);

                cmd.Connection.Open();

                using (DbDataReader myDataReader = cmd.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountspayables = new AccountsPayableCollection();
                        while (myDataReader.Read())
                        {
                            accountspayables.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return accountspayables;
        }
        #endregion
        #region SelectGetList Count
        public static int SelectCountForGetList(AccountsPayableCriteria accountspayableCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableSearchList";

                // The count parameter is built directly on the command so its direction can be set
                // to InputOutput. Its initial 0 is the value sent in, and the procedure's value
                // comes back in the same parameter.
                DbParameter param = cmd.CreateParameter();
                param.DbType = DbType.Int32;
                param.Direction = ParameterDirection.InputOutput;
                param.ParameterName = "@record_count";
                param.Value = 0;
                cmd.Parameters.Add(param);

                if (accountspayableCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", accountspayableCriteria.mStartDate);

                if (accountspayableCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", accountspayableCriteria.mEndDate);

                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", accountspayableCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", accountspayableCriteria.mTransactionBookId);
                Helpers.CreateParameter(cmd, DbType.String, "@option_type", accountspayableCriteria.mOptionType);

                cmd.Connection.Open();
                // ExecuteNonQuery is enough because only the output value is wanted. That value is
                // readable once execution finishes, so reading it after Close still works.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The direct cast requires the procedure to set a non-null integer. A DBNull left
                // in the parameter would throw InvalidCastException on unboxing.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }
        #endregion

        #region Save Query
        /// <summary>
        /// Inserts or updates one payable through a single procedure and returns the id from
        /// Helpers.GetBusinessBaseId. The entity must pass Validate first. After a successful
        /// write, its mConcurrencyId is replaced with the value read back from the command.
        /// </summary>
        public static int Save(AccountsPayable myAccountsPayable)
        {
            // Validation runs before any command is created. An invalid entity throws
            // InvalidSaveOperationException without touching the database.
            if (!myAccountsPayable.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a accountspayable in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int returnValue = 0;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableInsertUpdateSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", myAccountsPayable.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@branch_id", myAccountsPayable.mBranchId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information", myAccountsPayable.mPayeeInformation);
                // The created, delivery and due dates are always sent, even at DateTime.MinValue,
                // unlike the audit dates further down.
                Helpers.CreateParameter(cmd, DbType.DateTime, "@date_created", myAccountsPayable.mDateCreated);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@delivery_date", myAccountsPayable.mDeliveryDate);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@due_date", myAccountsPayable.mDueDate);
                // Readers prefix trx_no with AP, so the prefix is removed here before storing.
                // AP00125 is sent as 00125, 00125 is sent unchanged, and null stays null. The
                // check is ordinal and case-sensitive, so ap00125 keeps its letters.
                Helpers.CreateParameter(cmd, DbType.String, "@trx_no", myAccountsPayable.mTrxNo != null && myAccountsPayable.mTrxNo.StartsWith("AP", StringComparison.Ordinal) ? myAccountsPayable.mTrxNo.Substring(2) : myAccountsPayable.mTrxNo);
                Helpers.CreateParameter(cmd, DbType.String, "@dr_no", myAccountsPayable.mDrNo);
                Helpers.CreateParameter(cmd, DbType.String, "@si_no", myAccountsPayable.mSiNo);
                Helpers.CreateParameter(cmd, DbType.String, "@rr_no", myAccountsPayable.mRrNo);
                Helpers.CreateParameter(cmd, DbType.String, "@pr_no", myAccountsPayable.mPrNo);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myAccountsPayable.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_account_id", myAccountsPayable.mPayeeAccountId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@ewt_account_id", myAccountsPayable.mEwtAccountId);
                Helpers.CreateParameter(cmd, DbType.Double, "@ewt_rate", myAccountsPayable.mEwtRate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@discount_id", myAccountsPayable.mDiscountId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@vatable_account_id", myAccountsPayable.mVatableAccountId);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@vatable", myAccountsPayable.mVatable);
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", myAccountsPayable.mTransactionBookId);
                Helpers.CreateParameter(cmd, DbType.String, "@validate_by", myAccountsPayable.mValidateBy); 
                // Every audit and signatory date follows the same rule: DateTime.MinValue means
                // not set, and the parameter is omitted. The matching name and designation strings
                // are always sent.
                if (myAccountsPayable.mValidateByDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@validate_by_date", myAccountsPayable.mValidateByDate);
                Helpers.CreateParameter(cmd, DbType.String, "@cancelled_by", myAccountsPayable.mCancelledBy); 
                if (myAccountsPayable.mCancelledDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@cancelled_date", myAccountsPayable.mCancelledDate);
                Helpers.CreateParameter(cmd, DbType.String, "@cancelled_remarks", myAccountsPayable.mCancelledRemarks);
                Helpers.CreateParameter(cmd, DbType.String, "@purchases_type", myAccountsPayable.mPurchasesType);
                Helpers.CreateParameter(cmd, DbType.String, "@posting_type", myAccountsPayable.mPostingType);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@reversing_entries", myAccountsPayable.mReversingEntries);
                Helpers.CreateParameter(cmd, DbType.Int32, "@atc_code_id", myAccountsPayable.mAtcCodeId);
                Helpers.CreateParameter(cmd, DbType.String, "@preapared_by", myAccountsPayable.mPreaparedBy);
                Helpers.CreateParameter(cmd, DbType.String, "@prepared_by_designation", myAccountsPayable.mPreparedByDesignation);
                if (myAccountsPayable.mPreaparedByDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@preapared_by_date", myAccountsPayable.mPreaparedByDate);
                Helpers.CreateParameter(cmd, DbType.String, "@posted_by", myAccountsPayable.mPostedBy);
                Helpers.CreateParameter(cmd, DbType.String, "@posted_by_designation", myAccountsPayable.mPostedByDesignation);
                if (myAccountsPayable.mPostedByDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@posted_by_date", myAccountsPayable.mPostedByDate);
                Helpers.CreateParameter(cmd, DbType.String, "@checked_by", myAccountsPayable.mCheckedBy);
                Helpers.CreateParameter(cmd, DbType.String, "@checked_by_designation", myAccountsPayable.mCheckedByDesignation);
                if (myAccountsPayable.mCheckedByDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@checked_by_date", myAccountsPayable.mCheckedByDate);
                Helpers.CreateParameter(cmd, DbType.String, "@approved_by", myAccountsPayable.mApprovedBy);
                Helpers.CreateParameter(cmd, DbType.String, "@approved_by_designation", myAccountsPayable.mApprovedByDesignation);
                if (myAccountsPayable.mApprovedByDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@approved_by_date", myAccountsPayable.mApprovedByDate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@currency_id", myAccountsPayable.mCurrencyId);
                Helpers.CreateParameter(cmd, DbType.Double, "@currency_rate", myAccountsPayable.mCurrencyRate);

                // Helpers.SetSaveParameters receives the whole entity and is called after every
                // field parameter has been added. GetConcurrencyId and GetBusinessBaseId later
                // read from this same command.
                Helpers.SetSaveParameters(cmd, myAccountsPayable);

                cmd.Connection.Open();
                // Zero rows affected is treated as a concurrency conflict. The connection is
                // closed before DBConcurrencyException is thrown, and the entity's mConcurrencyId
                // is left as it was.
                int rowsAffected = cmd.ExecuteNonQuery();
                if (rowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update accountspayable as it has been updated by someone else");
                }
                // These two reads happen only after a successful execution, while the connection
                // is still open. The concurrency id goes back onto the entity and the business id
                // becomes the return value.
                myAccountsPayable.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                returnValue = Helpers.GetBusinessBaseId(cmd);
                cmd.Connection.Close();
            }
            return returnValue;
        }
        #endregion
        #region Delete Query
        /// <summary>
        /// Runs the delete procedure for one id and reports whether any row was affected. It
        /// returns true for one or more rows and false when the procedure reports zero.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowsAffected = 0;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = @"qaQt_spAccountsPayableDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();

                rowsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            return rowsAffected > 0;
        }
        #endregion

        #region SelectGetList Helpers
        /// <summary>
        /// Maps the full search row to an entity, for GetList and GetItem. Columns read with
        /// GetString, GetInt32, GetDouble or GetBoolean must never be null, since those getters
        /// throw on DBNull. Only the six audit and signatory dates are checked for DBNull first.
        /// </summary>
        private static AccountsPayable FillDataRecord(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            accountspayable.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            accountspayable.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            accountspayable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            accountspayable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            accountspayable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            // The stored number gets the AP prefix here and Save removes it again. A row holding
            // 00125 shows as AP00125 and saves back as 00125.
            accountspayable.mTrxNo = @"AP" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            accountspayable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            accountspayable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountspayable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            accountspayable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            accountspayable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            accountspayable.mPayeeAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_account_id"));
            accountspayable.mEwtAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ewt_account_id"));
            accountspayable.mEwtRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ewt_rate"));
            accountspayable.mDiscountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("discount_id"));
            accountspayable.mVatable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vatable"));
            accountspayable.mVatableAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vatable_account_id"));
            accountspayable.mTransactionBookId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_book_id"));
            accountspayable.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            // When validate_by_date is null, the field keeps the value a new AccountsPayable
            // starts with. Save omits the date parameter only if that value is DateTime.MinValue.
            if(myDataRecord["validate_by_date"] != DBNull.Value) accountspayable.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            accountspayable.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) accountspayable.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            accountspayable.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            accountspayable.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency value is cast directly to byte[], so the column must come back as
            // binary. Save later overwrites this field with the value from
            // Helpers.GetConcurrencyId.
            accountspayable.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            accountspayable.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_payable_to"));
            accountspayable.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            accountspayable.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            // pv_trx_no and the debit and credit amounts are also read as non-null columns.
            // pv_trx_no keeps no prefix, unlike trx_no.
            accountspayable.mPvTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pv_trx_no"));
            accountspayable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            accountspayable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            accountspayable.mPostingType = myDataRecord.GetString(myDataRecord.GetOrdinal("posting_type"));
            accountspayable.mPurchasesType = myDataRecord.GetString(myDataRecord.GetOrdinal("purchases_type"));
            accountspayable.mReversingEntries = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("reversing_entries"));
            accountspayable.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            accountspayable.mPreaparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("preapared_by"));
            accountspayable.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            if (myDataRecord["preapared_by_date"] != DBNull.Value) accountspayable.mPreaparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("preapared_by_date"));
            accountspayable.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            accountspayable.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // Each display name starts empty and is filled only when its date exists. The date is
            // formatted with two-digit month, day and year joined by literal dashes, so a missing
            // date shows as an empty string rather than a formatted default.
            accountspayable.mPostedByDateName = String.Empty;
            if (myDataRecord["posted_by_date"] != DBNull.Value)
            {
                accountspayable.mPostedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("posted_by_date"));
                accountspayable.mPostedByDateName = accountspayable.mPostedByDate.ToString("MM-dd-yy");
            }
            accountspayable.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            accountspayable.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            accountspayable.mCheckedByDateName = String.Empty;
            if (myDataRecord["checked_by_date"] != DBNull.Value)
            {
                accountspayable.mCheckedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("checked_by_date"));
                accountspayable.mCheckedByDateName = accountspayable.mCheckedByDate.ToString("MM-dd-yy");
            }
            accountspayable.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            accountspayable.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            accountspayable.mApprovedByDateName = String.Empty;
            if (myDataRecord["approved_by_date"] != DBNull.Value)
            {
                accountspayable.mApprovedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("approved_by_date"));
                accountspayable.mApprovedByDateName = accountspayable.mApprovedByDate.ToString("MM-dd-yy");
            }
            accountspayable.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            accountspayable.mCurrencyRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("currency_rate"));

            return accountspayable;
        }

        /// <summary>
        /// Maps a voucher print row. Payee details come from supplier_name, payable_to and
        /// address_1, and each row carries one account code, name, normal balance and debit and
        /// credit amount. trx_no is taken as stored, with no AP prefix, unlike the list readers.
        /// </summary>
        private static AccountsPayable FillDataRecordPrintVoucher1(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            accountspayable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            accountspayable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            accountspayable.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
            accountspayable.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address_1"));
            accountspayable.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            accountspayable.mContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
            accountspayable.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            accountspayable.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            accountspayable.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            accountspayable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            accountspayable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            accountspayable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            accountspayable.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            accountspayable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            accountspayable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            // The peso sign is a fixed literal set on every row, not read from the data, and the
            // currency id is not consulted.
            accountspayable.mPesoSign = @"₱";
            accountspayable.mPreaparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("preapared_by"));
            accountspayable.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            accountspayable.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            accountspayable.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            accountspayable.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            accountspayable.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            accountspayable.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            accountspayable.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // Only this reader sets mIsCancelled, and it takes the value from the is_cancelled
            // column.
            accountspayable.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));

            return accountspayable;
        }

        /// <summary>
        /// Maps one item line of a voucher: the four document numbers, the product name from the
        /// name column, and quantity, unit price, amount, discount, discount amount and total
        /// exactly as returned. None of the amounts are recomputed here.
        /// </summary>
        private static AccountsPayable FillDataRecordPrintVoucher2(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            accountspayable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountspayable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            accountspayable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            accountspayable.mProductIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            accountspayable.mQuantity = myDataRecord.GetDouble(myDataRecord.GetOrdinal("quantity"));
            accountspayable.mUnitPrice = myDataRecord.GetDouble(myDataRecord.GetOrdinal("unit_price"));
            accountspayable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            accountspayable.mDiscount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("discount"));
            accountspayable.mDiscountAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("discount_amount"));
            accountspayable.mTotalAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("total_amount"));

            return accountspayable;
        }

        /// <summary>
        /// Maps open-search rows with most header fields of FillDataRecord, plus the linked
        /// account, its normal balance, amount, age in days and ref_id. It skips the posted,
        /// checked and approved signatories, the display date names, the transaction book and the
        /// currency fields, so those keep their defaults.
        /// </summary>
        private static AccountsPayable FillDataRecordOpen(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            accountspayable.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            accountspayable.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            accountspayable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            accountspayable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            accountspayable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            accountspayable.mTrxNo = @"AP" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            accountspayable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            accountspayable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountspayable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            accountspayable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            accountspayable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            accountspayable.mPayeeAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_account_id"));
            accountspayable.mEwtAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ewt_account_id"));
            accountspayable.mEwtRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ewt_rate"));
            accountspayable.mDiscountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("discount_id"));
            accountspayable.mVatable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vatable"));
            accountspayable.mVatableAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vatable_account_id"));
            accountspayable.mPreaparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("preapared_by"));
            if (myDataRecord["preapared_by_date"] != DBNull.Value) accountspayable.mPreaparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("preapared_by_date"));
            accountspayable.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            if (myDataRecord["validate_by_date"] != DBNull.Value) accountspayable.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            accountspayable.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) accountspayable.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            accountspayable.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            accountspayable.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            accountspayable.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            accountspayable.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_payable_to"));
            accountspayable.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            accountspayable.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            accountspayable.mRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ref_id"));
            // The account id comes from a column named coa_id, not chart_of_account_id. A change
            // to that column alias in the procedure must be matched here.
            accountspayable.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
            accountspayable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            accountspayable.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            accountspayable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            accountspayable.mDayAges = myDataRecord.GetInt32(myDataRecord.GetOrdinal("day_ages"));

            return accountspayable;
        }

        /// <summary>
        /// Maps a ledger line: payee, date, document numbers, remarks, amount, debit, credit and
        /// balance. The account code and name come from the code and code_name columns rather than
        /// the chart_of_account_id_code names used by the voucher and summary readers.
        /// </summary>
        private static AccountsPayable FillDataRecordSubsidiaryLedger(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            accountspayable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            // trx_no is kept as stored here, so ledger lines show the bare number while list rows
            // show it with AP.
            accountspayable.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            accountspayable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountspayable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            accountspayable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            accountspayable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            accountspayable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            accountspayable.mBalance = myDataRecord.GetDouble(myDataRecord.GetOrdinal("balance"));
            accountspayable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            accountspayable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("code_name"));

            return accountspayable;
        }

        /// <summary>
        /// Maps one aging row into six buckets and sets mAmount to their sum. For example,
        /// mNotDueYet 100, mThirtyoneSixtyDays 50 and mAboveOnetwentyDays 25, with the others zero,
        /// give an mAmount of 175.
        /// </summary>
        private static AccountsPayable FillDataRecordAgingScheduled(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            accountspayable.mNotDueYet = myDataRecord.GetDouble(myDataRecord.GetOrdinal("not_due_yet"));
            accountspayable.mOneThirtyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("one_thirty_days"));
            accountspayable.mThirtyoneSixtyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("thirtyone_sixty_days"));
            accountspayable.mSixtyoneNinetyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("sixtyone_ninety_days"));
            accountspayable.mNinetyoneOnetwentyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ninetyone_onetwenty_days"));
            accountspayable.mAboveOnetwentyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("above_onetwenty_days"));            
            // The total is computed from the six doubles rather than read from the row. It
            // therefore always equals the bucket sum, within ordinary floating-point rounding.
            accountspayable.mAmount = accountspayable.mNotDueYet + accountspayable.mOneThirtyDays + accountspayable.mThirtyoneSixtyDays + accountspayable.mSixtyoneNinetyDays + accountspayable.mNinetyoneOnetwentyDays + accountspayable.mAboveOnetwentyDays;

            return accountspayable;
        }

        /// <summary>
        /// Maps one account for the aging report and joins code and name with a dash. Code 2101 and
        /// name Trade Payables give the label 2101-Trade Payables.
        /// </summary>
        private static AccountsPayable FillDataRecordAgingScheduledAccounts(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            accountspayable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            accountspayable.mChartOfAccountIdCodeName = accountspayable.mChartOfAccountIdCode + @"-" + accountspayable.mChartOfAccountIdName;
                       
            return accountspayable;
        }

        /// <summary>
        /// Uses the same bucket mapping and total as FillDataRecordAgingScheduled. It also reads
        /// the five document numbers, which it then folds into mRemarks.
        /// </summary>
        private static AccountsPayable FillDataRecordAgingScheduledDetails(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            accountspayable.mNotDueYet = myDataRecord.GetDouble(myDataRecord.GetOrdinal("not_due_yet"));
            accountspayable.mOneThirtyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("one_thirty_days"));
            accountspayable.mThirtyoneSixtyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("thirtyone_sixty_days"));
            accountspayable.mSixtyoneNinetyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("sixtyone_ninety_days"));
            accountspayable.mNinetyoneOnetwentyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ninetyone_onetwenty_days"));
            accountspayable.mAboveOnetwentyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("above_onetwenty_days"));            
            accountspayable.mAmount = accountspayable.mNotDueYet + accountspayable.mOneThirtyDays + accountspayable.mThirtyoneSixtyDays + accountspayable.mSixtyoneNinetyDays + accountspayable.mNinetyoneOnetwentyDays + accountspayable.mAboveOnetwentyDays;

            accountspayable.mTrxNo = @"AP" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            accountspayable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            accountspayable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountspayable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            accountspayable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));            

            // mRemarks is overwritten with a five-line label holding the TRX, D.R, S.I, R.R and
            // P.R numbers, one per line. Each line ends with Environment.NewLine, so the text ends
            // in a line break. It uses mTrxNo after the AP prefix has been added.
            accountspayable.mRemarks = "TRX No: " + accountspayable.mTrxNo + Environment.NewLine +
                "D.R No: " + accountspayable.mDrNo + Environment.NewLine +
                "S.I No: " + accountspayable.mSiNo + Environment.NewLine +
                "R.R No: " + accountspayable.mRrNo + Environment.NewLine +
                "P.R No: " + accountspayable.mPrNo + Environment.NewLine;

            return accountspayable;
        }

        /// <summary>
        /// Maps an outstanding payable: dates, prefixed trx_no, the four other document numbers,
        /// remarks, amount and payment_terms as text. Company, branch and account ids are not read,
        /// so they stay at their defaults.
        /// </summary>
        private static AccountsPayable FillDataRecordOutstanding(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            accountspayable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            accountspayable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            accountspayable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            accountspayable.mTrxNo = @"AP" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            accountspayable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            accountspayable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountspayable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            accountspayable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            accountspayable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            accountspayable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            accountspayable.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));

            return accountspayable;
        }

        /// <summary>
        /// Maps the id, code and name columns selected by SQLOutstandingAPAccountCode. It builds
        /// the code-name label with the same dash rule as FillDataRecordAgingScheduledAccounts.
        /// </summary>
        private static AccountsPayable FillDataRecordOutstandingAPAccountCode(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            accountspayable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            accountspayable.mChartOfAccountIdCodeName = accountspayable.mChartOfAccountIdCode + @"-" + accountspayable.mChartOfAccountIdName;

            return accountspayable;
        }

        /// <summary>
        /// Maps a per-series row with the same fields as FillDataRecordOutstanding, except that it
        /// reads a debit and a credit amount instead of a single amount.
        /// </summary>
        static private AccountsPayable FillDataRecordPerSeries(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            accountspayable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            accountspayable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            accountspayable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            accountspayable.mTrxNo = @"AP" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            accountspayable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            accountspayable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountspayable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            accountspayable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            accountspayable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            accountspayable.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            // Debit and credit come from columns named debit and credit here, not debit_amount and
            // credit_amount as in FillDataRecord and FillDataRecordSummary.
            accountspayable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit"));
            accountspayable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit"));

            return accountspayable;
        }

        /// <summary>
        /// Maps a closed-list row like FillDataRecordPerSeries and also reads pv_trx_no, stored
        /// without a prefix.
        /// </summary>
        static private AccountsPayable FillDataRecordClosed(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            accountspayable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            accountspayable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            accountspayable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            accountspayable.mTrxNo = @"AP" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            accountspayable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            accountspayable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            accountspayable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            accountspayable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            accountspayable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            accountspayable.mPaymentTerms = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_terms"));
            accountspayable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit"));
            accountspayable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit"));
            accountspayable.mPvTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pv_trx_no"));


            return accountspayable;
        }

        /// <summary>
        /// Maps one account line of the summary with its amount, debit and credit. It turns the
        /// normal_balance flag into a label: true becomes Debit and false becomes Credit.
        /// </summary>
        private static AccountsPayable FillDataRecordSummary(IDataRecord myDataRecord)
        {
            AccountsPayable accountspayable = new AccountsPayable();

            accountspayable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            accountspayable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            accountspayable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            accountspayable.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            accountspayable.mNormalBalanceName = accountspayable.mNormalBalance ? "Debit" : "Credit";
            accountspayable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            accountspayable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            accountspayable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));            

            return accountspayable;
        }

        /// <summary>
        /// Builds the inline query used by GetListOutstandingAPAccountCode. It keeps payable
        /// headers with no cancelled date and their is_payable detail lines, with neither header
        /// nor line disabled. The inner join to payees drops headers without a matching payee row.
        /// NOT EXISTS drops any header that has a non-disabled row in qaQt_PaymentVoucherAP.
        /// DISTINCT returns each account once, however many unpaid lines use it.
        /// </summary>
        private static String SQLOutstandingAPAccountCode()
        {
            return @"SELECT DISTINCT d.id, d.code, d.name
	        FROM qaQt_AccountsPayable as a
			        inner join qaQt_AccountsPayableDetails as b on a.id = b.accounts_payable_id
				        and a.cancelled_date IS NULL
				        and b.disable = 0
				        and a.disable = 0
				        and b.is_payable = 1
			        inner join qaQt_PayeeInformation as c on a.payee_information = c.id
			        inner join qaQt_ChartOfAccount as d on b.chart_of_account_id = d.id
		        WHERE NOT EXISTS 
			        (
				        SELECT aa.id
				        FROM qaQt_PaymentVoucherAP as aa
				        WHERE a.id = aa.accounts_payable_id
					        and aa.disable = 0
			        )";
        }

        #endregion
    }
}
