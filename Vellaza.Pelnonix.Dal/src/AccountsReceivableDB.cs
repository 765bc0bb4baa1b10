/*
 * Reads and writes accounts receivable records through commands from
 * AppConfiguration.CreateCommand. Most calls run stored procedures; one runs inline SQL. Each list
 * method works the same way: it attaches filter values from an AccountsReceivableCriteria or an
 * id, opens the connection, and turns each row into an AccountsReceivable through one of the
 * private mapping methods. The rows are gathered into an AccountsReceivableCollection. Save
 * validates the entity, sends its persisted fields, checks the affected-row count, and copies the
 * new concurrency token and id back. The trx number gains an "AR" prefix when read through most
 * mappings, and Save strips that prefix before writing. Every method is static and builds and
 * disposes its own command, so no state is kept between calls.
 */
#region using directives

using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;

#endregion

namespace Vellaza.Pelnonix.Dal
{
    /// <remarks>
    /// AccountsReceivableDB data access
    /// </remarks>
    public class AccountsReceivableDB
    {

        #region Get Methods

		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListSummary(AccountsReceivableCriteria accountsreceivableCriteria)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            // The code below opens dbCommand.Connection without assigning one, so the command from
            // AppConfiguration.CreateCommand must already carry a connection. The using block
            // disposes the command on every exit path, including exceptions thrown while reading.
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The summary procedure's rows are mapped by FillDataRecordSummary into account
                // code, name, normal balance and amounts. The parameter names added below must
                // match the names the procedure declares.
                dbCommand.CommandText = "qaQt_spAccountsReceivableSummary";

				// Dates left at MinValue are treated as "no bound" and the parameter is omitted,
				// so the procedure falls back to its defaults for that end of the range.
				if (accountsreceivableCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", accountsreceivableCriteria.mStartDate);
				// Each end of the range is checked on its own. With mStartDate set and mEndDate
				// left at MinValue, only @start_date is added, giving an open-ended range from the
				// start date onward.
				if (accountsreceivableCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", accountsreceivableCriteria.mEndDate);
				// Ids are always sent, even when zero; the procedure decides whether zero means
				// "all".
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", accountsreceivableCriteria.mCompanyNamesId);
				// The transaction book filter is used only by this summary query. The other list
				// methods filter by branch, payee or chart of account instead.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@transaction_book_id", accountsreceivableCriteria.mTransactionBookId);

                // The connection is opened only after every parameter is attached. ExecuteReader
                // below needs an open connection.
                dbCommand.Connection.Open();
                // Disposing the reader at the end of this block releases it even if the mapper
                // throws on a row partway through the results.
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    // Rows are read only when present, so a query with no results returns the
                    // empty collection created above, never null.
                    if (dbDataReader.HasRows)
                    {
						// Replaces the collection created above with another empty one before
						// filling; the caller gets one or the other, both empty at this point.
						accountsreceivableCollection = new AccountsReceivableCollection();
                        // Read moves forward one row per pass and returns false after the last
                        // row. Each row becomes exactly one collection entry, in the order the
                        // procedure returns them.
                        while (dbDataReader.Read())
                        {
							// If a column is missing, or a non-nullable column holds NULL, the
							// mapper throws. The exception leaves the method, so the caller gets
							// no partial list.
							accountsreceivableCollection.Add(FillDataRecordSummary(dbDataReader));
                        }
						// Closing the reader before the connection lets any output parameters be
						// read; the using block would also close it.
						dbDataReader.Close();
                    }
                }
                // The connection is closed explicitly only on the success path. If an exception
                // occurs above, only the using blocks run.
                dbCommand.Connection.Close();
            }

			// The caller receives the filled collection, or an empty one when the reader had no
			// rows.
			return accountsreceivableCollection;
        }
		

		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListOutstandingARAccountCode()
        {

            // This list method takes no arguments, because the inline query below has no filters.
            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // CommandType.Text is used because the command runs the SQL string built by
                // SQLOutstandingARAccountCode, not a stored procedure name.
                dbCommand.CommandType = CommandType.Text;
                // No parameters are attached to this query, so the result depends only on the
                // current contents of the receivable, detail, payee, account and cash receipt
                // tables.
                dbCommand.CommandText = SQLOutstandingARAccountCode();

                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							// Each returned object has only the id, code, name and combined
							// code-name fields set. Every other field keeps its default.
							accountsreceivableCollection.Add(FillDataRecordOutstandingARAccountCode(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }


		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListOutstanding(AccountsReceivableCriteria accountsreceivableCriteria)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The outstanding procedure's rows are mapped by FillDataRecordOutstanding. That
                // mapping formats payment terms and days over as text such as "30 days".
                dbCommand.CommandText = "qaQt_spAccountsReceivableOutstanding";

				// Unlike the summary query, every filter is always sent, including an unset
				// DateTime.MinValue due date, which SQL datetime cannot hold.
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@due_date", accountsreceivableCriteria.mDueDate);
				// The Int32 filters are copied from the criteria with no range check here. For
				// example, an mBranchId of 0 reaches @branch_id as 0, and the procedure decides
				// what that value selects.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", accountsreceivableCriteria.mCompanyNamesId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@branch_id", accountsreceivableCriteria.mBranchId);
				// mPayeeInformation is an Int32 id. It is the same kind of value that GetListOpen
				// sends from its id argument under the same parameter name.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@payee_information", accountsreceivableCriteria.mPayeeInformation);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@chart_of_account_id", accountsreceivableCriteria.mChartOfAccountId);

                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							// Each row carries payee name, dates, document numbers and one amount,
							// and is added in reader order.
							accountsreceivableCollection.Add(FillDataRecordOutstanding(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }


		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListAgingScheduleListDetails(AccountsReceivableCriteria accountsreceivableCriteria)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The details procedure's rows are mapped by FillDataRecordAgingScheduledDetails.
                // That mapping adds trx and document numbers to the six age buckets and replaces
                // remarks with a built label.
                dbCommand.CommandText = "qaQt_spAccountsReceivableAgingScheduleListDetails";

				// @date is taken from mDateCreated on the criteria. It is sent even when that
				// field is DateTime.MinValue, because this method has no MinValue check.
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date", accountsreceivableCriteria.mDateCreated);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@chart_of_account_id", accountsreceivableCriteria.mChartOfAccountId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", accountsreceivableCriteria.mCompanyNamesId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@branch_id", accountsreceivableCriteria.mBranchId);
				// The details query is the only aging call that sends @payee_information.
				// GetListAgingScheduleList sends the other four filters without it.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@payee_information", accountsreceivableCriteria.mPayeeInformation);

                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							// Each object's mAmount is the sum of its six buckets, computed in the
							// mapper rather than read from the row.
							accountsreceivableCollection.Add(FillDataRecordAgingScheduledDetails(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }
		

		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListAgingScheduleListAccounts(AccountsReceivableCriteria accountsreceivableCriteria)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            // No parameters are added; the criteria argument is ignored and the account list is
            // the same for every call.
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The results are mapped by FillDataRecordAgingScheduledAccounts, which builds the
                // same "code-name" text as the outstanding account list.
                dbCommand.CommandText = "qaQt_spAccountsReceivableAgingScheduleListAccounts";



                // The connection opens with no parameters attached, so every call runs the
                // procedure with its own defaults.
                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							accountsreceivableCollection.Add(FillDataRecordAgingScheduledAccounts(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }
		

		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListAgingScheduleList(AccountsReceivableCriteria accountsreceivableCriteria)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The per-payee aging procedure's rows are mapped by FillDataRecordAgingScheduled.
                // Each row holds one name with six bucket amounts.
                dbCommand.CommandText = "qaQt_spAccountsReceivableAgingScheduleList";

				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date", accountsreceivableCriteria.mDateCreated);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@chart_of_account_id", accountsreceivableCriteria.mChartOfAccountId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", accountsreceivableCriteria.mCompanyNamesId);
				// This call sends only four filters: date, account, company and branch. The
				// details variant also sends the payee.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@branch_id", accountsreceivableCriteria.mBranchId);
				
                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							// The mapper fills only the id, the name, the six buckets and their
							// computed total.
							accountsreceivableCollection.Add(FillDataRecordAgingScheduled(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }
		

		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListOpen(int id)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The open-list procedure's rows are mapped by FillDataRecordOpen. This mapping
                // also carries ref_id, coa_id, amount and day_ages, which no other mapping reads.
                dbCommand.CommandText = "qaQt_spAccountsReceivableSearchListOpen";

				// The id identifies the payee_information record, not a receivable.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@payee_information", id);

                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							// Each open receivable keeps its concurrency token, which
							// FillDataRecordOpen reads just as the full mapping does.
							accountsreceivableCollection.Add(FillDataRecordOpen(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }
		

		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListPrintVoucher1(int id)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // This header procedure pairs with the one GetListPrintVoucher2 runs. Both receive
                // the same value as @id.
                dbCommand.CommandText = "qaQt_spAccountsReceivablePrintVoucher";

				// The id is passed straight through. If no receivable matches it, the method
				// returns an empty collection.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							// Each header row sets the payee, dates, signatories and one account's
							// code, name, normal balance and debit and credit amounts. The header
							// fields are therefore repeated on every returned object.
							accountsreceivableCollection.Add(FillDataRecordPrintVoucher1(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }


		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetListPrintVoucher2(int id)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The second print procedure returns line items for the same id.
                // FillDataRecordPrintVoucher2 maps them into product and pricing fields only.
                dbCommand.CommandText = "qaQt_spAccountsReceivablePrintVoucher2";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							// Objects from this mapping carry only document numbers, product name,
							// quantity, prices, discounts and totals. Fields such as dates and trx
							// number stay at their defaults.
							accountsreceivableCollection.Add(FillDataRecordPrintVoucher2(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }
		
		
		/// <remarks>
		/// Returns a accountsreceivable
		/// </remarks>
        public static AccountsReceivable GetItem(int accountsreceivableId)
        {

            // The variable stays null unless a row is read, so callers must check for null before
            // using the result.
            AccountsReceivable accountsreceivable = null;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "qaQt_spAccountsReceivableSelectSingleItem";

				// The id is the receivable's own id: the same value Save returns and Delete
				// accepts.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", accountsreceivableId);

				dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is used; if the id matches nothing the method returns
                    // null.
                    if (dbDataReader.Read())
                    {
                        // GetItem and GetList share the full mapping. Both therefore return the
                        // "AR"-prefixed trx number and the concurrency token that a later Save
                        // sends back.
                        accountsreceivable = FillDataRecord(dbDataReader);
                    }
					// Here the reader is closed whether or not a row was found. The list methods
					// close it only inside their HasRows branch.
					dbDataReader.Close();
                }
                dbCommand.Connection.Close();
			}

            // The method returns either the single mapped object or null. Extra rows from the
            // procedure are ignored.
            return accountsreceivable;

        }
        #endregion


        #region GetList Methods

		/// <remarks>
		/// Returns accountsreceivable datasource
		/// </remarks>
        public static AccountsReceivableCollection GetList(AccountsReceivableCriteria accountsreceivableCriteria)
        {

            AccountsReceivableCollection accountsreceivableCollection =
                new AccountsReceivableCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // GetList and SelectCountForGetList run the same search procedure with the same
                // four filters. The filters must stay in step, or the count will disagree with the
                // list.
                dbCommand.CommandText = "qaQt_spAccountsReceivableSearchList";

				if (accountsreceivableCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", accountsreceivableCriteria.mStartDate);
				if (accountsreceivableCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", accountsreceivableCriteria.mEndDate);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", accountsreceivableCriteria.mCompanyNamesId);
				// OptionType is passed as text; the stored procedure interprets its values.
				Helpers.CreateParameter(dbCommand, DbType.String, "@option_type", accountsreceivableCriteria.mOptionType);

                dbCommand.Connection.Open();
                using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
						accountsreceivableCollection = new AccountsReceivableCollection();
                        while (dbDataReader.Read())
                        {
							// Every row goes through the full mapping. A NULL in any column read
							// with a typed getter aborts the whole list.
							accountsreceivableCollection.Add(FillDataRecord(dbDataReader));
                        }
						dbDataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

			return accountsreceivableCollection;
        }


		/// <remarks>
		/// Selects count row for given criteria
		/// </remarks>
		public static int SelectCountForGetList(AccountsReceivableCriteria accountsreceivableCriteria)
		{
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // The same procedure as GetList receives an extra @record_count parameter, and
                // only that value is read back. ExecuteNonQuery is used, so any rows the procedure
                // selects are discarded unread.
                dbCommand.CommandText = "qaQt_spAccountsReceivableSearchList";

				if (accountsreceivableCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", accountsreceivableCriteria.mStartDate);
				if (accountsreceivableCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", accountsreceivableCriteria.mEndDate);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", accountsreceivableCriteria.mCompanyNamesId);
				Helpers.CreateParameter(dbCommand, DbType.String, "@option_type", accountsreceivableCriteria.mOptionType);

                // This parameter is built by hand rather than through Helpers.CreateParameter
                // because it needs its Direction set to InputOutput.
                DbParameter param = dbCommand.CreateParameter();
                param.DbType = DbType.Int32;
                // With InputOutput, the seeded 0 goes in as the input value, and the procedure's
                // value replaces it in the same parameter once execution finishes.
                param.Direction = ParameterDirection.InputOutput;
                param.ParameterName = "@record_count";
                param.Value = 0;
                dbCommand.Parameters.Add(param);
                dbCommand.Connection.Open();
                // The affected-row count that ExecuteNonQuery returns is discarded here. Only the
                // output parameter is used as the result.
                dbCommand.ExecuteNonQuery();
                // The output value stays on the parameter after the connection is closed, so it is
                // read below the Close call.
                dbCommand.Connection.Close();

				// The stored procedure is expected to write the row count into @record_count; the
				// cast throws if it comes back as DBNull. The same search filters as GetList are
				// passed, so the count is for the criteria argument.
				return (int)dbCommand.Parameters["@record_count"].Value;
            }
		}
		#endregion


        #region Persist Methods

		/// <remarks>
		/// Persists a single accountsreceivable 
		/// </remarks>
		public static int Save(AccountsReceivable myAccountsReceivable)
		{
			// Saving is refused before any connection opens, so an invalid entity never reaches
			// the database.
			if (!myAccountsReceivable.Validate())
			{
				// Validate is the entity's own rule set. When it fails, no command is created and
				// the caller gets this exception instead of an id.
				throw new Validation.InvalidSaveOperationException("Can't save a accountsreceivable in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
            // The id starts at 0 and is overwritten only after a successful execution. On any
            // exception the method exits without returning a value.
            int accountsreceivableId = 0;

			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				// One procedure serves both insert and update, as the returned id handling below
				// shows. The parameter names below must match the names it declares.
				dbCommand.CommandText = "qaQt_spAccountsReceivableInsertUpdateSingleItem";

				// Company, branch and payee ids are sent as stored on the entity, with no zero or
				// range checks in this method.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", myAccountsReceivable.mCompanyNamesId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@branch_id", myAccountsReceivable.mBranchId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@payee_information", myAccountsReceivable.mPayeeInformation);
				// date_created, delivery_date and due_date are sent unconditionally. Unlike the
				// signatory dates further down, they are never skipped at MinValue.
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date_created", myAccountsReceivable.mDateCreated);
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@delivery_date", myAccountsReceivable.mDeliveryDate);
				Helpers.CreateParameter(dbCommand, DbType.DateTime, "@due_date", myAccountsReceivable.mDueDate);
				// The "AR" test is ordinal and case-sensitive, and Substring(2) removes exactly
				// two characters. "AR000123" is sent as "000123", while "ar000123" and "000123" go
				// through unchanged. A null mTrxNo is sent as null, because the null check
				// short-circuits before StartsWith.
				Helpers.CreateParameter(dbCommand, DbType.String, "@trx_no", myAccountsReceivable.mTrxNo != null && myAccountsReceivable.mTrxNo.StartsWith("AR", StringComparison.Ordinal) ? myAccountsReceivable.mTrxNo.Substring(2) : myAccountsReceivable.mTrxNo);
				Helpers.CreateParameter(dbCommand, DbType.String, "@dr_no", myAccountsReceivable.mDrNo);
				Helpers.CreateParameter(dbCommand, DbType.String, "@si_no", myAccountsReceivable.mSiNo);
				Helpers.CreateParameter(dbCommand, DbType.String, "@rr_no", myAccountsReceivable.mRrNo);
				Helpers.CreateParameter(dbCommand, DbType.String, "@pr_no", myAccountsReceivable.mPrNo);
				Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myAccountsReceivable.mRemarks);
				// The account ids, rates and discount id are passed exactly as held on the entity,
				// matching the fields FillDataRecord fills from the same column names.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@payee_account_id", myAccountsReceivable.mPayeeAccountId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@ewt_account_id", myAccountsReceivable.mEwtAccountId);
				// ewt_rate, and later tax_rate and currency_rate, go as DbType.Double, the type
				// FillDataRecord reads back with GetDouble.
				Helpers.CreateParameter(dbCommand, DbType.Double, "@ewt_rate", myAccountsReceivable.mEwtRate);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@discount_id", myAccountsReceivable.mDiscountId);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@vatable_account_id", myAccountsReceivable.mVatableAccountId);
				// vatable is sent as Boolean and read back with GetBoolean, so the column must not
				// hold NULL or the next read will throw.
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@vatable", myAccountsReceivable.mVatable);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@transaction_book_id", myAccountsReceivable.mTransactionBookId);
				// Each signatory name is sent on every save; only the matching date is
				// conditional. A cleared name still overwrites the stored one.
				Helpers.CreateParameter(dbCommand, DbType.String, "@validate_by", myAccountsReceivable.mValidateBy);
				// MinValue means "not set", so the parameter is left out and the procedure's own
				// default (typically NULL) applies instead of sending year 0001, which a SQL
				// datetime column rejects.
				if (myAccountsReceivable.mValidateByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@validate_by_date", myAccountsReceivable.mValidateByDate);
				Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_by", myAccountsReceivable.mCancelledBy);
				// The cancelled date follows the same MinValue rule as the validate date. A record
				// read with a NULL cancelled_date keeps MinValue and is saved without this
				// parameter.
				if (myAccountsReceivable.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", myAccountsReceivable.mCancelledDate);
				Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_remarks", myAccountsReceivable.mCancelledRemarks);
				// sawt_transaction, tax_rate, sales_type and atc_code_id map one-to-one onto
				// columns that FillDataRecord reads under the same names.
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@sawt_transaction", myAccountsReceivable.mSawtTransaction);
				Helpers.CreateParameter(dbCommand, DbType.Double, "@tax_rate", myAccountsReceivable.mTaxRate);
				Helpers.CreateParameter(dbCommand, DbType.String, "@sales_type", myAccountsReceivable.mSalesType);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@atc_code_id", myAccountsReceivable.mAtcCodeId);
				// These parameter names match the preapared_by columns that FillDataRecord reads.
				// Renaming either side alone breaks the round trip.
				Helpers.CreateParameter(dbCommand, DbType.String, "@preapared_by", myAccountsReceivable.mPreaparedBy);
				Helpers.CreateParameter(dbCommand, DbType.String, "@prepared_by_designation", myAccountsReceivable.mPreparedByDesignation);
				if (myAccountsReceivable.mPreaparedByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@preapared_by_date", myAccountsReceivable.mPreaparedByDate);
				Helpers.CreateParameter(dbCommand, DbType.String, "@posted_by", myAccountsReceivable.mPostedBy);
				Helpers.CreateParameter(dbCommand, DbType.String, "@posted_by_designation", myAccountsReceivable.mPostedByDesignation);
				// This and the other signature dates below are sent as datetimes, as the read side treats them.
				if (myAccountsReceivable.mPostedByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@posted_by_date", myAccountsReceivable.mPostedByDate);
				Helpers.CreateParameter(dbCommand, DbType.String, "@checked_by", myAccountsReceivable.mCheckedBy);
				Helpers.CreateParameter(dbCommand, DbType.String, "@checked_by_designation", myAccountsReceivable.mCheckedByDesignation);
				if (myAccountsReceivable.mCheckedByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@checked_by_date", myAccountsReceivable.mCheckedByDate);
				Helpers.CreateParameter(dbCommand, DbType.String, "@approved_by", myAccountsReceivable.mApprovedBy);
				Helpers.CreateParameter(dbCommand, DbType.String, "@approved_by_designation", myAccountsReceivable.mApprovedByDesignation);
				if (myAccountsReceivable.mApprovedByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@approved_by_date", myAccountsReceivable.mApprovedByDate);
				// The currency id and rate are sent last among the entity fields, before the
				// shared save parameters.
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@currency_id", myAccountsReceivable.mCurrencyId);
				Helpers.CreateParameter(dbCommand, DbType.Double, "@currency_rate", myAccountsReceivable.mCurrencyRate);

                // Adds the shared save parameters (id, concurrency token and output slots) that
                // GetConcurrencyId and GetBusinessBaseId read back after execution.
                Helpers.SetSaveParameters(dbCommand, myAccountsReceivable);

                // The connection opens only after all entity and shared parameters are attached.
                dbCommand.Connection.Open();

                // ExecuteNonQuery returns the affected-row count reported by the procedure, which
                // is tested against zero next.
                int returnValue = dbCommand.ExecuteNonQuery();

                // ExecuteNonQuery reports zero rows when the stored procedure matched nothing,
                // which is taken here to mean the concurrency_id sent in no longer matches the
                // stored row. Note that SET NOCOUNT ON in the procedure would also make this -1
                // and skip the check.
                if (returnValue == 0)
                {
					// The connection is closed before the throw; the using block still disposes
					// the command as the exception leaves it.
					dbCommand.Connection.Close();
					// Neither mConcurrencyId nor the id is updated on this path. The entity keeps
					// its old token, so retrying without reloading hits the same conflict.
					throw new DBConcurrencyException("Can't update accountsreceivable as it has been updated by someone else");
                }                
                // The new concurrency token is copied back onto the entity so a second Save of the
                // same object passes the check; skipping this would make every later save fail.
                myAccountsReceivable.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);

                // Read after execution because output parameters are only filled once the command
                // has run. For an insert this returns the new id, for an update the existing one.
                accountsreceivableId = Helpers.GetBusinessBaseId(dbCommand);
                // The connection is closed only after both output values are read from the
                // command.
                dbCommand.Connection.Close();
			}
            // The method returns the id read back by Helpers.GetBusinessBaseId, which callers can
            // store for later GetItem or Delete calls.
            return accountsreceivableId;
        }

		
		/// <remarks>
		/// Deletes a accountsreceivable
		/// </remarks>
		public static bool Delete(int id)
		{
			int result = 0;

			using(DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				// The delete procedure receives only the id. What it does to the row is decided
				// there; this method looks only at the affected-row count.
				dbCommand.CommandText = "qaQt_spAccountsReceivableDeleteSingleItem";

				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

				dbCommand.Connection.Open();
				// The affected-row count is kept for the return test below. An exception from the
				// procedure propagates to the caller.
				result = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}

			// True only if the procedure reports at least one affected row; an unknown id gives
			// false rather than an exception.
			return (result > 0);
		}

        #endregion

        #region FillDataRecord

        /// <summary>
        /// Maps the full receivable row. Every non-date column is read with a typed getter, so a
        /// NULL in any of them throws; only the date columns checked for DBNull may be NULL.
        /// </summary>
        private static AccountsReceivable FillDataRecord(IDataRecord myDataRecord)
        {

            // Each field is located with GetOrdinal by column name, so the column order in the
            // result does not matter. A column missing from the result makes GetOrdinal throw.
            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            myAccountsReceivable.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            myAccountsReceivable.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            // The three core dates are read without a DBNull check, so the procedure must return
            // non-NULL values for them.
            myAccountsReceivable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myAccountsReceivable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            myAccountsReceivable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            // The "AR" prefix is added on read only; the stored trx_no has no prefix. Example:
            // stored "000123" shows as "AR000123". Save takes the prefix off again before sending
            // @trx_no.
            myAccountsReceivable.mTrxNo = "AR" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myAccountsReceivable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            myAccountsReceivable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            myAccountsReceivable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            myAccountsReceivable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            myAccountsReceivable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myAccountsReceivable.mPayeeAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_account_id"));
            myAccountsReceivable.mEwtAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ewt_account_id"));
            myAccountsReceivable.mEwtRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ewt_rate"));
            myAccountsReceivable.mDiscountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("discount_id"));
            myAccountsReceivable.mVatable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vatable"));
            myAccountsReceivable.mVatableAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vatable_account_id"));
            myAccountsReceivable.mTransactionBookId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_book_id"));
            myAccountsReceivable.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            // A NULL date leaves the field at its default, which Save treats as "not set" and
            // omits.
            if (myDataRecord["validate_by_date"] != DBNull.Value) myAccountsReceivable.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            // cancelled_by and cancelled_remarks are read as strings even when cancelled_date is
            // NULL, so they must come back as non-NULL values such as empty strings.
            myAccountsReceivable.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) myAccountsReceivable.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            myAccountsReceivable.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            // The disable flag is read here and in FillDataRecordOpen only. Save does not send it
            // as a separate parameter.
            myAccountsReceivable.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The row version is kept as raw bytes and sent back on Save for the concurrency
            // check.
            myAccountsReceivable.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            // crv_trx_no and the name columns that follow come from the procedure's result rather
            // than the receivable's own columns. None of them is sent back by Save.
            myAccountsReceivable.mCrvTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("crv_trx_no"));
            myAccountsReceivable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myAccountsReceivable.mPayeeInformationReceivableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_receivable_to"));
            myAccountsReceivable.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myAccountsReceivable.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myAccountsReceivable.mSawtTransaction = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("sawt_transaction"));
            myAccountsReceivable.mTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_rate"));
            myAccountsReceivable.mSalesType = myDataRecord.GetString(myDataRecord.GetOrdinal("sales_type"));
            myAccountsReceivable.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            myAccountsReceivable.mPreaparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("preapared_by"));
            myAccountsReceivable.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            if (myDataRecord["preapared_by_date"] != DBNull.Value) myAccountsReceivable.mPreaparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("preapared_by_date"));
            myAccountsReceivable.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            myAccountsReceivable.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // Reset first so a NULL date yields an empty display string rather than leaving the
            // default value.
            myAccountsReceivable.mPostedByDateName = string.Empty;
            // Only a non-NULL posted date sets both the DateTime field and its text form.
            // Otherwise the DateTime field keeps its default.
            if (myDataRecord["posted_by_date"] != DBNull.Value)
            {
                myAccountsReceivable.mPostedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("posted_by_date"));
                // Two-digit year display form, e.g. 2024-03-07 gives "03-07-24".
                myAccountsReceivable.mPostedByDateName = myAccountsReceivable.mPostedByDate.ToString("MM-dd-yy");
            }

            myAccountsReceivable.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            myAccountsReceivable.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            // The checked and approved dates follow the same pattern as the posted date: empty
            // text first, then both fields set only when the column is non-NULL.
            myAccountsReceivable.mCheckedByDateName = string.Empty;
            if (myDataRecord["checked_by_date"] != DBNull.Value)
            {
                myAccountsReceivable.mCheckedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("checked_by_date"));
                myAccountsReceivable.mCheckedByDateName = myAccountsReceivable.mCheckedByDate.ToString("MM-dd-yy");
            }

            myAccountsReceivable.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            myAccountsReceivable.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            myAccountsReceivable.mApprovedByDateName = string.Empty;
            if (myDataRecord["approved_by_date"] != DBNull.Value)
            {
                myAccountsReceivable.mApprovedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("approved_by_date"));
                myAccountsReceivable.mApprovedByDateName = myAccountsReceivable.mApprovedByDate.ToString("MM-dd-yy");
            }
            // The currency id and rate round-trip with Save's @currency_id and @currency_rate.
            myAccountsReceivable.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            myAccountsReceivable.mCurrencyRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("currency_rate"));
            // Debit and credit amounts come straight from the row; this mapping does not compute
            // them.
            myAccountsReceivable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myAccountsReceivable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            return myAccountsReceivable;
        }



        /// <summary>
        /// Header rows for the printed voucher; column names differ from the main mapping
        /// (supplier_name, payable_to), so these columns must stay in step with the print
        /// procedure.
        /// </summary>
        private static AccountsReceivable FillDataRecordPrintVoucher1(IDataRecord myDataRecord)
        {

            // Only the fields below are set. In particular, mConcurrencyId, mCompanyNamesId and
            // the signatory dates keep their defaults on these objects.
            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myAccountsReceivable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            myAccountsReceivable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            // The supplier_name column is stored in mPayeeInformationName, and payable_to in
            // mPayeeInformationReceivableTo, reusing the fields the full mapping fills from
            // differently named columns.
            myAccountsReceivable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myAccountsReceivable.mPayeeInformationReceivableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
            // Only the address_1 column is read into mAddress.
            myAccountsReceivable.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address_1"));
            myAccountsReceivable.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            myAccountsReceivable.mContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
            // No "AR" prefix here, unlike the other mappings, so the trx number appears as stored.
            myAccountsReceivable.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myAccountsReceivable.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myAccountsReceivable.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myAccountsReceivable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myAccountsReceivable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myAccountsReceivable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            // normal_balance is read as a Boolean here, but unlike the summary mapping it is not
            // turned into "Debit" or "Credit" text.
            myAccountsReceivable.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myAccountsReceivable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myAccountsReceivable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            // The currency sign is fixed here rather than taken from currency_id.
            myAccountsReceivable.mPesoSign = "₱";
            myAccountsReceivable.mPreaparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("preapared_by"));
            myAccountsReceivable.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            myAccountsReceivable.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            myAccountsReceivable.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            myAccountsReceivable.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            myAccountsReceivable.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            myAccountsReceivable.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            myAccountsReceivable.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // is_cancelled arrives as a Boolean column here. The full mapping exposes cancellation
            // only through cancelled_date.
            myAccountsReceivable.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));
            return myAccountsReceivable;
        }



        /// <summary>
        /// Line-item rows for the printed voucher; only the fields set here are meaningful on the
        /// returned objects.
        /// </summary>
        private static AccountsReceivable FillDataRecordPrintVoucher2(IDataRecord myDataRecord)
        {

            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            // The id here comes from the line-item row returned by the second print procedure.
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            myAccountsReceivable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            myAccountsReceivable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            myAccountsReceivable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            // The generic name column is stored as mProductIdName. In other mappings a column
            // called name goes into a payee or account name.
            myAccountsReceivable.mProductIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myAccountsReceivable.mQuantity = myDataRecord.GetDouble(myDataRecord.GetOrdinal("quantity"));
            myAccountsReceivable.mUnitPrice = myDataRecord.GetDouble(myDataRecord.GetOrdinal("unit_price"));
            myAccountsReceivable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myAccountsReceivable.mDiscount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("discount"));
            myAccountsReceivable.mDiscountAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("discount_amount"));
            // total_amount is read from the row; this mapping does not derive it from amount and
            // discount.
            myAccountsReceivable.mTotalAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("total_amount"));
            return myAccountsReceivable;
        }

        /// <summary>
        /// Open receivables for a payee; maps payable_to into mPayeeInformationPayableTo, whereas
        /// the full mapping uses receivable_to.
        /// </summary>
        private static AccountsReceivable FillDataRecordOpen(IDataRecord myDataRecord)
        {

            // This mapping sets most of the full record but omits trx_no's reverse fields, such as
            // the signatory designations and currency. It adds ref_id, the account, amount and
            // day_ages.
            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            myAccountsReceivable.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            myAccountsReceivable.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            myAccountsReceivable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myAccountsReceivable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            myAccountsReceivable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            // This mapping adds the "AR" prefix just as FillDataRecord does, so an object from it
            // can go through Save's prefix stripping unchanged.
            myAccountsReceivable.mTrxNo = "AR" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myAccountsReceivable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            myAccountsReceivable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            myAccountsReceivable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            myAccountsReceivable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            myAccountsReceivable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myAccountsReceivable.mPayeeAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_account_id"));
            myAccountsReceivable.mEwtAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ewt_account_id"));
            myAccountsReceivable.mEwtRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ewt_rate"));
            myAccountsReceivable.mDiscountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("discount_id"));
            myAccountsReceivable.mVatable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("vatable"));
            myAccountsReceivable.mVatableAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("vatable_account_id"));
            myAccountsReceivable.mPreaparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("preapared_by"));
            if (myDataRecord["preapared_by_date"] != DBNull.Value) myAccountsReceivable.mPreaparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("preapared_by_date"));
            myAccountsReceivable.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            if (myDataRecord["validate_by_date"] != DBNull.Value) myAccountsReceivable.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            myAccountsReceivable.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) myAccountsReceivable.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            myAccountsReceivable.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            myAccountsReceivable.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency token is read here too, giving these objects the same token
            // FillDataRecord would give.
            myAccountsReceivable.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myAccountsReceivable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myAccountsReceivable.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_payable_to"));
            myAccountsReceivable.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myAccountsReceivable.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myAccountsReceivable.mRefId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ref_id"));
            // The account id is read from a column named coa_id rather than chart_of_account_id.
            myAccountsReceivable.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
            myAccountsReceivable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myAccountsReceivable.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myAccountsReceivable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            // day_ages is read as an Int32 and stored as a number. The outstanding mapping instead
            // formats its day count as text.
            myAccountsReceivable.mDayAges = myDataRecord.GetInt32(myDataRecord.GetOrdinal("day_ages"));
            return myAccountsReceivable;
        }

        /// <summary>
        /// One row per payee with amounts split into age buckets.
        /// </summary>
        private static AccountsReceivable FillDataRecordAgingScheduled(IDataRecord myDataRecord)
        {

            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            // The bucket columns must all be non-NULL doubles; a NULL in any one of them makes
            // GetDouble throw before the total is computed.
            myAccountsReceivable.mNotDueYet = myDataRecord.GetDouble(myDataRecord.GetOrdinal("not_due_yet"));
            myAccountsReceivable.mOneThirtyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("one_thirty_days"));
            myAccountsReceivable.mThirtyoneSixtyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("thirtyone_sixty_days"));
            myAccountsReceivable.mSixtyoneNinetyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("sixtyone_ninety_days"));
            myAccountsReceivable.mNinetyoneOnetwentyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ninetyone_onetwenty_days"));
            myAccountsReceivable.mAboveOnetwentyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("above_onetwenty_days"));
            // Total is the sum of all six buckets, e.g. 100 + 50 + 0 + 25 + 0 + 10 = 185; the
            // procedure does not supply its own total.
            myAccountsReceivable.mAmount = myAccountsReceivable.mNotDueYet + myAccountsReceivable.mOneThirtyDays + myAccountsReceivable.mThirtyoneSixtyDays + myAccountsReceivable.mSixtyoneNinetyDays + myAccountsReceivable.mNinetyoneOnetwentyDays + myAccountsReceivable.mAboveOnetwentyDays;
            return myAccountsReceivable;
        }

        private static AccountsReceivable FillDataRecordAgingScheduledAccounts(IDataRecord myDataRecord)
        {

            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            // The id here is the account row's id from the accounts procedure, not a receivable
            // id.
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myAccountsReceivable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            // Display form "code-name", e.g. code 1100 and name Trade gives "1100-Trade".
            myAccountsReceivable.mChartOfAccountIdCodeName = myAccountsReceivable.mChartOfAccountIdCode + "-" + myAccountsReceivable.mChartOfAccountIdName;
            return myAccountsReceivable;
        }

        /// <summary>
        /// Same buckets as the per-payee schedule, but per transaction with document numbers
        /// attached.
        /// </summary>
        private static AccountsReceivable FillDataRecordAgingScheduledDetails(IDataRecord myDataRecord)
        {

            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            // Unlike the per-payee schedule, each row is one transaction, so the same name can
            // appear on several objects.
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myAccountsReceivable.mNotDueYet = myDataRecord.GetDouble(myDataRecord.GetOrdinal("not_due_yet"));
            myAccountsReceivable.mOneThirtyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("one_thirty_days"));
            myAccountsReceivable.mThirtyoneSixtyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("thirtyone_sixty_days"));
            myAccountsReceivable.mSixtyoneNinetyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("sixtyone_ninety_days"));
            myAccountsReceivable.mNinetyoneOnetwentyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ninetyone_onetwenty_days"));
            myAccountsReceivable.mAboveOnetwentyDays = myDataRecord.GetDouble(myDataRecord.GetOrdinal("above_onetwenty_days"));
            myAccountsReceivable.mAmount = myAccountsReceivable.mNotDueYet + myAccountsReceivable.mOneThirtyDays + myAccountsReceivable.mThirtyoneSixtyDays + myAccountsReceivable.mSixtyoneNinetyDays + myAccountsReceivable.mNinetyoneOnetwentyDays + myAccountsReceivable.mAboveOnetwentyDays;

            // trx information;
            myAccountsReceivable.mTrxNo = "AR" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            // dr_no and si_no feed the remarks label below. rr_no and pr_no are stored on the
            // object only.
            myAccountsReceivable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            myAccountsReceivable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            myAccountsReceivable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            myAccountsReceivable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            // Remarks are replaced by a built three-line label; rr_no and pr_no are read but not
            // included. Example: "TRX No: AR000123", "D.R No: 55", "S.I No: 77", each ending in a
            // newline.
            myAccountsReceivable.mRemarks = "TRX No: " + myAccountsReceivable.mTrxNo + System.Environment.NewLine +
            "D.R No: " + myAccountsReceivable.mDrNo + System.Environment.NewLine +
            "S.I No: " + myAccountsReceivable.mSiNo + System.Environment.NewLine;

            return myAccountsReceivable;
        }

        private static AccountsReceivable FillDataRecordOutstanding(IDataRecord myDataRecord)
        {

            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            // This mapping reads no concurrency token and no company or branch ids; it fills
            // display fields for listing only.
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myAccountsReceivable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myAccountsReceivable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            myAccountsReceivable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            myAccountsReceivable.mTrxNo = "AR" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myAccountsReceivable.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            myAccountsReceivable.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            myAccountsReceivable.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            myAccountsReceivable.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            myAccountsReceivable.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            // amount is stored as read; no bucket split or total is computed for outstanding rows.
            myAccountsReceivable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            // The casts assume int columns and throw on NULL. Zero or negative terms give an empty
            // string, so "0 days" is never shown; 30 gives "30 days".
            if ((int)myDataRecord["payment_terms"] > 0) myAccountsReceivable.mPaymentTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_terms")) + " days";
            else myAccountsReceivable.mPaymentTerms = string.Empty;
            // Only overdue rows show a count; not-yet-due or same-day rows give an empty string.
            if ((int)myDataRecord["days_over"] > 0) myAccountsReceivable.maDaysOver = myDataRecord.GetInt32(myDataRecord.GetOrdinal("days_over")) + " days";
            else myAccountsReceivable.maDaysOver = string.Empty;
            // mPaymentTerms and maDaysOver end up either as text like "45 days" or as an empty
            // string, never null.
            return myAccountsReceivable;
        }

        private static AccountsReceivable FillDataRecordOutstandingARAccountCode(IDataRecord myDataRecord)
        {

            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            // This mapping matches FillDataRecordAgingScheduledAccounts field for field, including
            // the "code-name" join.
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myAccountsReceivable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            // The code and name are joined with "-". A code of 1200 with the name Other gives
            // "1200-Other".
            myAccountsReceivable.mChartOfAccountIdCodeName = myAccountsReceivable.mChartOfAccountIdCode + "-" + myAccountsReceivable.mChartOfAccountIdName;
            return myAccountsReceivable;
        }

        private static AccountsReceivable FillDataRecordSummary(IDataRecord myDataRecord)
        {

            AccountsReceivable myAccountsReceivable = new AccountsReceivable();
            // Summary objects carry only the account fields, the normal balance with its text, and
            // three amounts.
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myAccountsReceivable.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myAccountsReceivable.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            // normal_balance true means a debit-normal account.
            myAccountsReceivable.mNormalBalanceName = myAccountsReceivable.mNormalBalance ? "Debit" : "Credit";
            // amount, debit_amount and credit_amount are all read from the row; none is derived
            // from the others here.
            myAccountsReceivable.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myAccountsReceivable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myAccountsReceivable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            return myAccountsReceivable;
        }

        /// <summary>
        /// Inline SQL listing each distinct account used on non-cancelled, active receivable detail
        /// lines flagged is_receivable, whose receivable has no active cash receipt voucher line. A
        /// receipt on any line excludes the whole receivable.
        /// </summary>
        private static string SQLOutstandingARAccountCode()
        {

            // The join to qaQt_PayeeInformation adds no columns; it only drops receivables whose
            // payee row is missing. DISTINCT collapses an account used on many detail lines to a
            // single row. The embedded CR/LF and tab characters affect only the text layout, not
            // the query.
            return "SELECT DISTINCT d.id, d.code, d.name\r\n" +
	        "\t        FROM qaQt_AccountsReceivable as a\r\n" +
			"\t\t\t        inner join qaQt_AccountsReceivableDetails as b on a.id = b.accounts_receivable_id\r\n" +
			"\t\t\t\t        and a.cancelled_date IS NULL\r\n" +
			"\t\t\t\t        and b.disable = 0\r\n" +	
			"\t\t\t\t        and a.disable = 0\r\n" +
			"\t\t\t\t        and b.is_receivable = 1\r\n" +
			"\t\t\t        inner join qaQt_PayeeInformation as c on a.payee_information = c.id\r\n" +
			"\t\t\t        inner join qaQt_ChartOfAccount as d on b.chart_of_account_id = d.id\r\n" +
        "\t\t        WHERE NOT EXISTS \r\n" +
			"\t\t\t        (\r\n" +
			"\t\t\t\t        SELECT aa.id\r\n" +
			"\t\t\t\t        FROM qaQt_CashReceiptVoucherAR as aa\r\n" +
			"\t\t\t\t        WHERE a.id = aa.accounts_receivable_id\r\n" +
			"\t\t\t\t\t        and aa.disable = 0\r\n" +
		    "\t\t\t        )";
        }
        #endregion
    }
}
