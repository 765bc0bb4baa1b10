/*
 * Reads and writes petty cash voucher records through stored procedures. It turns each result row
 * into a PettyCashVoucher and each save into one parameterized call. Every public method builds a
 * command from AppConfiguration.CreateCommand, sets a procedure name and parameters, opens the
 * command's connection, runs it and closes it again. The list readers differ in which procedure
 * they call and which private Fill method maps the rows, and each Fill method expects the column
 * set its procedure returns. A DateTime.MinValue on a criteria or entity date field stands for "no
 * value", and that parameter is left off the command instead of being sent.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Stateless data access class: every member is static and there are no fields, so nothing is
    /// shared between calls and no instance is needed.
    /// </summary>
    public class PettyCashVoucherDB
    {
        #region "Select ...."

        /// <summary>
        /// Returns summary lines for a date range, company and transaction book. Each row is mapped
        /// by FillDataRecordSummary into a voucher that carries only the id, the account code and
        /// name, the normal balance and the amounts. When nothing matches, the caller gets an empty
        /// collection rather than null.
        /// </summary>
        public static PettyCashVoucherCollection GetListSummary(PettyCashVoucherCriteria pettycashvoucherCriteria)
        {
            PettyCashVoucherCollection coll = new PettyCashVoucherCollection();
            // The command arrives with a connection attached, which this method opens and closes
            // itself; the using block disposes the command when the method exits.
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherSummary";
                // Both date bounds are optional. A field still at DateTime.MinValue means the
                // caller set no bound, so the parameter is not added at all and the procedure runs
                // without it.
                if (pettycashvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", pettycashvoucherCriteria.mStartDate);
                if (pettycashvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", pettycashvoucherCriteria.mEndDate);
                // Company and transaction book ids are always sent, even when zero, so a zero
                // reaches the procedure as a real value rather than as a missing filter.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", pettycashvoucherCriteria.mCompanyNamesId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@transaction_book_id", pettycashvoucherCriteria.mTransactionBookId);

                // The connection must be open before ExecuteReader; it is closed again only after
                // the reader's using block has disposed the reader.
                dbCommand.Connection.Open();
                using (DbDataReader dbReader = dbCommand.ExecuteReader())
                {
                    // HasRows guards the loop, so an empty result returns the collection created
                    // at the top of the method, still empty.
                    if (dbReader.HasRows)
                    {
                        coll = new PettyCashVoucherCollection();
                        while (dbReader.Read())
                        {
                            // Rows are added in read order, so the collection keeps whatever order
                            // the procedure returns.
                            coll.Add(FillDataRecordSummary(dbReader));
                        }
                        dbReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }


            return coll;
        }
        /// <summary>
        /// Fetches the rows used to print one voucher, identified by its id. Each returned row
        /// becomes its own PettyCashVoucher built by FillDataRecordPrintVoucher1, so the caller
        /// gets one entry per row rather than a single merged voucher.
        /// </summary>
        public static PettyCashVoucherCollection GetListPrintVoucher1(int id)
        {
            PettyCashVoucherCollection coll = new PettyCashVoucherCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherPrintVoucher";
                // The id is the only input. An id that yields no rows produces an empty
                // collection.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                using (DbDataReader dbReader = dbCommand.ExecuteReader())
                {
                    if (dbReader.HasRows)
                    {
                        coll = new PettyCashVoucherCollection();
                        while (dbReader.Read())
                        {
                            coll.Add(FillDataRecordPrintVoucher1(dbReader));
                        }
                        dbReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }


            return coll;
        }
        /// <summary>
        /// Loads one voucher by id, mapped with the full FillDataRecord column set. Returns null
        /// when the procedure yields no row; when it yields several, only the first is read.
        /// </summary>
        public static PettyCashVoucher GetItem(int pettycashvoucherId)
        {
            PettyCashVoucher pettycashvoucher = null;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherSelectSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", pettycashvoucherId);

                dbCommand.Connection.Open();
                using (DbDataReader dbReader = dbCommand.ExecuteReader())
                {
                    // Read both tests for a first row and moves onto it, so no HasRows check is
                    // needed before the mapping.
                    if (dbReader.Read())
                    {
                        pettycashvoucher = FillDataRecord(dbReader);
                    }
                    dbReader.Close();
                }
                dbCommand.Connection.Close();
            }


            return pettycashvoucher;
        }
        /// <summary>
        /// Searches vouchers by an optional date range, a company, a transaction book and an option
        /// type string, mapping each row with FillDataRecord. The filtering itself happens in the
        /// procedure; this method only forwards the criteria. An empty result gives an empty
        /// collection.
        /// </summary>
        public static PettyCashVoucherCollection GetList(PettyCashVoucherCriteria pettycashvoucherCriteria)
        {
            PettyCashVoucherCollection coll = new PettyCashVoucherCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherSearchList";
                if (pettycashvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", pettycashvoucherCriteria.mStartDate);
                if (pettycashvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", pettycashvoucherCriteria.mEndDate);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", pettycashvoucherCriteria.mCompanyNamesId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@transaction_book_id", pettycashvoucherCriteria.mTransactionBookId);
                // Unlike the date bounds, the option type is always added, whatever its value.
                Helpers.CreateParameter(dbCommand, DbType.String, "@option_type", pettycashvoucherCriteria.mOptionType);

                dbCommand.Connection.Open();
                using (DbDataReader dbReader = dbCommand.ExecuteReader())
                {
                    if (dbReader.HasRows)
                    {
                        coll = new PettyCashVoucherCollection();
                        while (dbReader.Read())
                        {
                            // Each search row must supply every column that FillDataRecord reads
                            // by name, including the payee, company and branch display names, or
                            // the mapping throws partway through the loop.
                            coll.Add(FillDataRecord(dbReader));
                        }
                        dbReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return coll;
        }

        public static int SelectCountForGetList(PettyCashVoucherCriteria pettycashvoucherCriteria)
        {

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPettyCashVoucherSearchList";

                // using an Output Parameter to return Count(*).
                DbParameter outputParameter = cmd.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 means the parameter is sent in with the
                // call, and its value after execution is read back as the count.
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                cmd.Parameters.Add(outputParameter);
                // The filters follow exactly the same rules as in GetList, so both calls see
                // identical parameters apart from @record_count.
                if (pettycashvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", pettycashvoucherCriteria.mStartDate);
                if (pettycashvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", pettycashvoucherCriteria.mEndDate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", pettycashvoucherCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", pettycashvoucherCriteria.mTransactionBookId);
                Helpers.CreateParameter(cmd, DbType.String, "@option_type", pettycashvoucherCriteria.mOptionType);

                // Execute the Command and Return Count
                cmd.Connection.Open();
                // ExecuteNonQuery is enough because only the parameter value is wanted; any rows
                // the procedure selects are discarded without being read.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                // The value is read after the connection has closed. The cast to int throws if the
                // parameter comes back as DBNull or as a non-integer type.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        #endregion "Select ...."

        #region "Save ...."
        /// <summary>
        /// Saves one voucher through a single procedure and returns the id that
        /// Helpers.GetBusinessBaseId reads back from the command. The entity must pass Validate
        /// first. A call that affects no rows is treated as a concurrency conflict and throws
        /// DBConcurrencyException. On success, the entity's concurrency value is replaced with the
        /// one read back from the same command.
        /// </summary>
        public static int Save(PettyCashVoucher myPettyCashVoucher)
        {
            // Validation runs before any database work, so an invalid entity never opens a
            // connection.
            if (myPettyCashVoucher.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save a pettycashvoucher in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }


            int businessBaseId = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherInsertUpdateSingleItem";
                // Parameters map one to one from entity fields. Ids, strings and the created and
                // invoice dates are always sent, even when zero or empty.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@company_names_id", myPettyCashVoucher.mCompanyNamesId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@branch_id", myPettyCashVoucher.mBranchId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@payee_information", myPettyCashVoucher.mPayeeInformation);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@date_created", myPettyCashVoucher.mDateCreated);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@invoice_date", myPettyCashVoucher.mInvoiceDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@trx_no", myPettyCashVoucher.mTrxNo);
                Helpers.CreateParameter(dbCommand, DbType.String, "@dr_no", myPettyCashVoucher.mDrNo);
                Helpers.CreateParameter(dbCommand, DbType.String, "@si_no", myPettyCashVoucher.mSiNo);
                Helpers.CreateParameter(dbCommand, DbType.String, "@rr_no", myPettyCashVoucher.mRrNo);
                Helpers.CreateParameter(dbCommand, DbType.String, "@pr_no", myPettyCashVoucher.mPrNo);
                Helpers.CreateParameter(dbCommand, DbType.String, "@remarks", myPettyCashVoucher.mRemarks);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@payee_account_id", myPettyCashVoucher.mPayeeAccountId);
                Helpers.CreateParameter(dbCommand, DbType.String, "@validate_by", myPettyCashVoucher.mValidateBy);
                // Each optional sign-off date (validated, cancelled, prepared, posted, checked,
                // approved) is sent only when set; DateTime.MinValue leaves the parameter off.
                // This mirrors FillDataRecord, which skips assigning these fields when their
                // columns are DBNull.
                if (myPettyCashVoucher.mValidateByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@validate_by_date", myPettyCashVoucher.mValidateByDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_by", myPettyCashVoucher.mCancelledBy);
                if (myPettyCashVoucher.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@cancelled_date", myPettyCashVoucher.mCancelledDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@cancelled_remarks", myPettyCashVoucher.mCancelledRemarks);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@transaction_book_id", myPettyCashVoucher.mTransactionBookId);
                Helpers.CreateParameter(dbCommand, DbType.String, "@purchases_type", myPettyCashVoucher.mPurchasesType);
                Helpers.CreateParameter(dbCommand, DbType.String, "@posting_type", myPettyCashVoucher.mPostingType);
                Helpers.CreateParameter(dbCommand, DbType.String, "@prepared_by", myPettyCashVoucher.mPreparedBy);
                Helpers.CreateParameter(dbCommand, DbType.String, "@prepared_by_designation", myPettyCashVoucher.mPreparedByDesignation);
                if (myPettyCashVoucher.mPreparedByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@prepared_by_date", myPettyCashVoucher.mPreparedByDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@posted_by", myPettyCashVoucher.mPostedBy);
                Helpers.CreateParameter(dbCommand, DbType.String, "@posted_by_designation", myPettyCashVoucher.mPostedByDesignation);
                if (myPettyCashVoucher.mPostedByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@posted_by_date", myPettyCashVoucher.mPostedByDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@checked_by", myPettyCashVoucher.mCheckedBy);
                Helpers.CreateParameter(dbCommand, DbType.String, "@checked_by_designation", myPettyCashVoucher.mCheckedByDesignation);
                if (myPettyCashVoucher.mCheckedByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@checked_by_date", myPettyCashVoucher.mCheckedByDate);
                Helpers.CreateParameter(dbCommand, DbType.String, "@approved_by", myPettyCashVoucher.mApprovedBy);
                Helpers.CreateParameter(dbCommand, DbType.String, "@approved_by_designation", myPettyCashVoucher.mApprovedByDesignation);
                if (myPettyCashVoucher.mApprovedByDate != DateTime.MinValue) Helpers.CreateParameter(dbCommand, DbType.DateTime, "@approved_by_date", myPettyCashVoucher.mApprovedByDate);
                // Helpers.SetSaveParameters adds further parameters from the entity before
                // execution. GetConcurrencyId and GetBusinessBaseId below read from this same
                // command after it has run.
                Helpers.SetSaveParameters(dbCommand, myPettyCashVoucher);

                dbCommand.Connection.Open();
                int intRowsAffected = dbCommand.ExecuteNonQuery();
                // Zero rows affected is the only failure signal checked. The connection is closed
                // before the throw so the conflict does not leave it open.
                if (intRowsAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update pettycashvoucher as it has been updated by someone else");
                }

                // The new concurrency value is stored back on the passed entity, so the caller's
                // object holds what this save returned without a reload.
                myPettyCashVoucher.mConcurrencyId = Helpers.GetConcurrencyId(dbCommand);
                // Both reads take values from the command after execution, so they must stay
                // inside the using block, before the command is disposed.
                businessBaseId = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }


            return businessBaseId;
        }
        #endregion

        #region "Delete ...."
        /// <summary>
        /// Deletes one voucher by id and reports whether any row was affected.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowCount = 0;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "qaQt_spPettyCashVoucherDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                rowCount = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }


            // Any positive count gives true. Zero gives false, and so does the -1 that ADO.NET
            // reports when the procedure suppresses row counts.
            return (rowCount > 0);
        }
        #endregion

        #region "Fill ...."

        /// <summary>
        /// Maps one full search or single-item row into a PettyCashVoucher, including display names
        /// and debit and credit amounts. Columns are looked up by name, so their order does not
        /// matter, but every name must exist. Columns other than the six sign-off dates are read
        /// without a DBNull check, so they must be non-null or the typed getter throws.
        /// </summary>
        private static PettyCashVoucher FillDataRecord(IDataRecord myDataRecord)
        {
            PettyCashVoucher pettycashvoucher = new PettyCashVoucher();
            pettycashvoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            pettycashvoucher.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            pettycashvoucher.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            pettycashvoucher.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            pettycashvoucher.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            pettycashvoucher.mInvoiceDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("invoice_date"));
            pettycashvoucher.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            pettycashvoucher.mDrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("dr_no"));
            pettycashvoucher.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));
            pettycashvoucher.mRrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_no"));
            pettycashvoucher.mPrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("pr_no"));
            pettycashvoucher.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            pettycashvoucher.mPayeeAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_account_id"));
            pettycashvoucher.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The row version is read as an object and cast to a byte array; a DBNull or
            // non-binary value here makes the cast throw.
            pettycashvoucher.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            pettycashvoucher.mTransactionBookId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_book_id"));
            pettycashvoucher.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            // The indexer lookup returns DBNull.Value for a null column; only in that case is the
            // date skipped, leaving the field as the new object set it.
            if (myDataRecord["validate_by_date"] != System.DBNull.Value) pettycashvoucher.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            pettycashvoucher.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != System.DBNull.Value) pettycashvoucher.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            pettycashvoucher.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            pettycashvoucher.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            pettycashvoucher.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_payable_to"));
            pettycashvoucher.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            pettycashvoucher.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            pettycashvoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            pettycashvoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            pettycashvoucher.mPostingType = myDataRecord.GetString(myDataRecord.GetOrdinal("posting_type"));
            pettycashvoucher.mPurchasesType = myDataRecord.GetString(myDataRecord.GetOrdinal("purchases_type"));
            pettycashvoucher.mPreparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by"));
            pettycashvoucher.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            if (myDataRecord["prepared_by_date"] != System.DBNull.Value) pettycashvoucher.mPreparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("prepared_by_date"));
            pettycashvoucher.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            pettycashvoucher.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // The display-name fields for the posted, checked and approved dates start empty and
            // are filled only when the date exists. A missing date therefore shows as an empty
            // string rather than a formatted minimum date.
            pettycashvoucher.mPostedByDateName = string.Empty;
            if (myDataRecord["posted_by_date"] != System.DBNull.Value)
            {
                pettycashvoucher.mPostedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("posted_by_date"));
                // The custom format gives a two-digit month, day and year joined by hyphens. The
                // hyphens are literal characters, so they do not change with culture.
                pettycashvoucher.mPostedByDateName = pettycashvoucher.mPostedByDate.ToString("MM-dd-yy");
            }
            pettycashvoucher.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            pettycashvoucher.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            pettycashvoucher.mCheckedByDateName = string.Empty;
            if (myDataRecord["checked_by_date"] != System.DBNull.Value)
            {
                pettycashvoucher.mCheckedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("checked_by_date"));
                pettycashvoucher.mCheckedByDateName = pettycashvoucher.mCheckedByDate.ToString("MM-dd-yy");
            }
            pettycashvoucher.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            pettycashvoucher.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            pettycashvoucher.mApprovedByDateName = string.Empty;
            if (myDataRecord["approved_by_date"] != System.DBNull.Value)
            {
                pettycashvoucher.mApprovedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("approved_by_date"));
                pettycashvoucher.mApprovedByDateName = pettycashvoucher.mApprovedByDate.ToString("MM-dd-yy");
            }

            return pettycashvoucher;
        }

        /// <summary>
        /// Maps one print row, whose column set differs from the search result. supplier_name and
        /// payable_to fill the payee name fields, and address, TIN, contact number, account code
        /// and name, normal balance and the cancelled flag are added for the printed form. No
        /// sign-off dates are read here, and every column read must be non-null.
        /// </summary>
        private static PettyCashVoucher FillDataRecordPrintVoucher1(IDataRecord myDataRecord)
        {
            PettyCashVoucher pettycashvoucher = new PettyCashVoucher();
            pettycashvoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            pettycashvoucher.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            pettycashvoucher.mInvoiceDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("invoice_date"));
            // The print procedure's supplier_name fills the same field that FillDataRecord fills
            // from payee_information_name, so callers read one field in both cases.
            pettycashvoucher.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            pettycashvoucher.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
            pettycashvoucher.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address_1"));
            pettycashvoucher.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            pettycashvoucher.mContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
            pettycashvoucher.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            pettycashvoucher.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            pettycashvoucher.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            pettycashvoucher.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            pettycashvoucher.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            pettycashvoucher.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            pettycashvoucher.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            pettycashvoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            pettycashvoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            // The peso sign is a constant set in code rather than read from the row, so every
            // print row carries the same symbol.
            pettycashvoucher.mPesoSign = "₱";
            pettycashvoucher.mPreparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by"));
            pettycashvoucher.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            pettycashvoucher.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            pettycashvoucher.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            pettycashvoucher.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            pettycashvoucher.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            pettycashvoucher.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            pettycashvoucher.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // is_cancelled is read with GetBoolean, so the print procedure must return a
            // boolean-compatible column here.
            pettycashvoucher.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));

            return pettycashvoucher;
        }
        /// <summary>
        /// Maps one summary row, filling only the id, the account fields and the amounts; every
        /// other voucher field keeps whatever the new object set. The normal balance flag is also
        /// turned into a text label for display.
        /// </summary>
        private static PettyCashVoucher FillDataRecordSummary(IDataRecord myDataRecord)
        {
            PettyCashVoucher pettycashvoucher = new PettyCashVoucher();
            pettycashvoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            pettycashvoucher.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            pettycashvoucher.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            pettycashvoucher.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            // true maps to "Debit" and false to "Credit"; for example, a row with normal_balance
            // set to 1 gets "Debit".
            pettycashvoucher.mNormalBalanceName = pettycashvoucher.mNormalBalance ? "Debit" : "Credit";
            // amount is a separate column read alongside debit_amount and credit_amount. All three
            // are taken exactly as returned, with no arithmetic done here.
            pettycashvoucher.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            pettycashvoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            pettycashvoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

            return pettycashvoucher;
        }
        #endregion

    }
}
