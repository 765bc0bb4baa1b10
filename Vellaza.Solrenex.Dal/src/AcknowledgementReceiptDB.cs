/*
 * Reads and writes acknowledgement receipt rows, and several accounts-receivable views, through
 * stored procedures and SQL text on commands made by AppConfiguration.CreateCommand. Each public
 * static method builds one command and binds its parameters with Helpers.CreateParameter. It then
 * opens the command's connection, executes, and closes the connection before returning, so no
 * state is kept between calls. Read methods turn rows into AcknowledgementReceipt objects through
 * one of four private Fill methods, each tied to one query's column set, so the same entity type
 * carries receipt, count, receivable and WAC-detail data. In the criteria, a date equal to
 * DateTime.MinValue means no date was given.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Only static members; each method is self-contained and opens and closes its own connection,
    /// so the methods can be called in any order and each returns fresh objects.
    /// </summary>
    public class AcknowledgementReceiptDB
    {

        /// <summary>
        /// Looks up one receipt by id through the single-item procedure. Returns null when the
        /// procedure yields no row; if it yields several, only the first is mapped. The row must
        /// carry every column FillDataRecord reads, including the joined customer and signatory
        /// names.
        /// </summary>
        public static AcknowledgementReceipt GetItem(int acknowledgementreceiptId)
        {
            AcknowledgementReceipt mAcknowledgementReceipt = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spAcknowledgementReceiptSelectSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", acknowledgementreceiptId);

                // The command comes from AppConfiguration.CreateCommand with a connection
                // attached; it is opened here before executing and closed explicitly once the
                // reader is done.
                myDbCommand.Connection.Open();
                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        mAcknowledgementReceipt = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }

                myDbCommand.Connection.Close();

                return mAcknowledgementReceipt;
            }
        }


        public static AcknowledgementReceiptCollection GetList(AcknowledgementReceiptCriteria acknowledgementreceiptCriteria)
        {
            AcknowledgementReceiptCollection acknowledgementreceipts = new AcknowledgementReceiptCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spAcknowledgementReceiptSearchList";

                if (acknowledgementreceiptCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@start_date", acknowledgementreceiptCriteria.mStartDate);
                if (acknowledgementreceiptCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@end_date", acknowledgementreceiptCriteria.mEndDate);


                myDbCommand.Connection.Open();
                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // HasRows guards the loop; with no rows the empty collection created at the
                    // top is returned as is.
                    if (myDataReader.HasRows)
                    {
                        acknowledgementreceipts = new AcknowledgementReceiptCollection();
                        while (myDataReader.Read())
                        {
                            // Each row becomes a full receipt through FillDataRecord, so the
                            // search procedure must return every column that method reads.
                            acknowledgementreceipts.Add(FillDataRecord(myDataReader));
                        }
                    }
                    myDataReader.Close();
                }
                myDbCommand.Connection.Close();

                return acknowledgementreceipts;
            }
        }

        public static int SelectCountForGetList(AcknowledgementReceipt acknowledgementreceiptCriteria)
        {
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spAcknowledgementReceiptSearchList";

                DbParameter total = myDbCommand.CreateParameter();
                total.DbType = System.Data.DbType.Int32;
                // InputOutput with a starting value of 0 means the value read back stays 0 if the
                // procedure never assigns it.
                total.Direction = ParameterDirection.InputOutput;
                total.ParameterName = "@record_count";
                total.Value = 0; // default to 0
                myDbCommand.Parameters.Add(total);
                if (acknowledgementreceiptCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@start_date", acknowledgementreceiptCriteria.mStartDate);
                if (acknowledgementreceiptCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@end_date", acknowledgementreceiptCriteria.mEndDate);

                myDbCommand.Connection.Open();
                // ExecuteNonQuery is enough because only the output parameter is used; any rows
                // the procedure selects are discarded.
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // The unboxing cast needs an integer in the parameter; a database null there would
                // make it throw.
                return (int)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Marks a receipt as reprinted with a direct UPDATE instead of a procedure. Returns true
        /// when at least one row matched the id and false when none did, such as for an id that
        /// does not exist. Calling it again on a row already flagged still returns true, because
        /// the row still matches.
        /// </summary>
        public static bool PrintUpdate(int id)
        {
            int rowAffected = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.Text;
                myDbCommand.CommandText = "UPDATE syBa_AcknowledgementReceipt SET is_reprinted = 1 WHERE id = @id";

                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                rowAffected = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            return rowAffected > 0 ? true : false;
        }

        /// <summary>
        /// Fetches status counts from a table-valued function for an optional date range. Unlike
        /// GetList, both parameters are always bound because the SQL text names both. An unset date
        /// (DateTime.MinValue) is sent as DBNull.Value, and the function decides what a null means.
        /// </summary>
        public static AcknowledgementReceiptCollection GetTransactionCount(AcknowledgementReceiptCriteria acknowledgementreceiptCriteria)
        {
            AcknowledgementReceiptCollection acknowledgementreceipts = new AcknowledgementReceiptCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.Text;
                myDbCommand.CommandText = "SELECT * FROM syBa_fnGetListAcknowledgementReceiptTransactionCount(@start_date, @end_date)";


                // The (object) cast lets the conditional return either a DateTime or DBNull.Value
                // from one expression.
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.DateTime, "@start_date", acknowledgementreceiptCriteria.mStartDate != DateTime.MinValue ? (object)acknowledgementreceiptCriteria.mStartDate : DBNull.Value);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.DateTime, "@end_date", acknowledgementreceiptCriteria.mEndDate != DateTime.MinValue ? (object)acknowledgementreceiptCriteria.mEndDate : DBNull.Value);

                myDbCommand.Connection.Open();
                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        acknowledgementreceipts = new AcknowledgementReceiptCollection();
                        while (myDataReader.Read())
                        {
                            // Rows are mapped by FillDataRecordOfTransactionCount, so the returned
                            // entities carry only count fields, not receipt data.
                            acknowledgementreceipts.Add(FillDataRecordOfTransactionCount(myDataReader));
                        }
                    }
                    myDataReader.Close();
                }
                myDbCommand.Connection.Close();

                return acknowledgementreceipts;
            }
        }

        public static AcknowledgementReceiptCollection GetListAccountReceivable(AcknowledgementReceiptCriteria accountsreceivableCriteria)
        {
            AcknowledgementReceiptCollection accountsreceivables = new AcknowledgementReceiptCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spBrowseAccountsReceivableSearchList";

                if (accountsreceivableCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@start_date", accountsreceivableCriteria.mStartDate);
                if (accountsreceivableCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@end_date", accountsreceivableCriteria.mEndDate);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@company_names_id", accountsreceivableCriteria.mCompanyId);
                myDbCommand.Connection.Open();
                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountsreceivables = new AcknowledgementReceiptCollection();
                        while (myDataReader.Read())
                        {
                            accountsreceivables.Add(FillDataRecordAccountReceivable(myDataReader));
                        }
                    }
                    myDataReader.Close();
                }
                myDbCommand.Connection.Close();

                return accountsreceivables;
            }
        }

        /// <summary>
        /// Loads one accounts-receivable record by id; returns null when no row comes back and maps
        /// only the first row otherwise.
        /// </summary>
        public static AcknowledgementReceipt GetItemAccountReceivable(int accountreceivableId)
        {
            AcknowledgementReceipt mAccountReceivable = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spBrowseAccountsReceivableSelectSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", accountreceivableId);

                myDbCommand.Connection.Open();
                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        mAccountReceivable = FillDataRecordAccountReceivable(myDataReader);
                    }
                    myDataReader.Close();
                }

                myDbCommand.Connection.Close();

                return mAccountReceivable;
            }
        }
        /// <summary>
        /// Lists the WAC detail lines of one accounts-receivable record, keyed only by
        /// mAccountsReceivableId from the criteria; the criteria dates and company are not used
        /// here.
        /// </summary>
        public static AcknowledgementReceiptCollection GetListAccountReceivableDetailWac(AcknowledgementReceiptCriteria accountsreceivablewacCriteria)
        {
            AcknowledgementReceiptCollection accountsreceivablewacs = new AcknowledgementReceiptCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure is named with database and schema prefixes, so it is looked up in
                // that database regardless of the connection's default database.
                myDbCommand.CommandText = "pelnonixVellaza_db.dbo.qaQt_spAccountsReceivableWacSearchList";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@accounts_receivable_id", accountsreceivablewacCriteria.mAccountsReceivableId);

                myDbCommand.Connection.Open();
                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        accountsreceivablewacs = new AcknowledgementReceiptCollection();
                        while (myDataReader.Read())
                        {
                            accountsreceivablewacs.Add(FillDataRecordAccountReceivableDetailWac(myDataReader));
                        }
                    }
                    myDataReader.Close();
                }
                myDbCommand.Connection.Close();

                return accountsreceivablewacs;
            }
        }

        /// <summary>
        /// Inserts or updates a receipt through one procedure and returns the id read back from the
        /// command. The entity's own fields are bound here, then Helpers.SetSaveParameters receives
        /// the same command and entity before execution. A zero row count is raised as
        /// DBConcurrencyException, so callers must expect that exception.
        /// </summary>
        public static int Save(AcknowledgementReceipt myAcknowledgementReceipt)
        {
            int acknowledgementreceiptId = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spAcknowledgementReceiptInsertUpdateSingleItem";

                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@company_id", myAcknowledgementReceipt.mCompanyId);
                // @date is bound with no MinValue check, so an unset date is sent as
                // DateTime.MinValue itself rather than as a null.
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.DateTime, "@date", myAcknowledgementReceipt.mDate);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@customer_id", myAcknowledgementReceipt.mCustomerId);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@mode_of_payment_id", myAcknowledgementReceipt.mModeOfPaymentId);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@bank_id", myAcknowledgementReceipt.mBankId);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.String, "@check_no", myAcknowledgementReceipt.mCheckNo);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@prepared_by_id", myAcknowledgementReceipt.mPreparedById);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@checked_by_id", myAcknowledgementReceipt.mCheckedById);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@approved_by_id", myAcknowledgementReceipt.mApprovedById);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.String, "@remarks", myAcknowledgementReceipt.mRemarks);
                // A null mCancelledBy is replaced with DBNull.Value.ToString(), so a string is
                // sent rather than a database null; mCancelledRemarks gets the same treatment
                // below.
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.String, "@cancelled_by", myAcknowledgementReceipt.mCancelledBy ?? DBNull.Value.ToString());

                // Unlike the string fields, an unset cancelled date (DateTime.MinValue) is sent as
                // a real database null. This matches FillDataRecord, which skips a null
                // cancelled_date when reading.
                if (myAcknowledgementReceipt.mCancelledDate != DateTime.MinValue)
                     Helpers.CreateParameter(myDbCommand, System.Data.DbType.DateTime, "@cancelled_date", myAcknowledgementReceipt.mCancelledDate);
                 else
                     Helpers.CreateParameter(myDbCommand, System.Data.DbType.DateTime, "@cancelled_date", DBNull.Value);

                Helpers.CreateParameter(myDbCommand, System.Data.DbType.String, "@cancelled_remarks", myAcknowledgementReceipt.mCancelledRemarks ?? DBNull.Value.ToString());
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Boolean, "@post", myAcknowledgementReceipt.mPost);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Boolean, "@with_quote", myAcknowledgementReceipt.mWithQuote);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.String, "@subject_for_email", myAcknowledgementReceipt.mSubjectForEmail);
                Helpers.CreateParameter(myDbCommand, System.Data.DbType.String, "@notes", myAcknowledgementReceipt.mNotes);

                
                // Called after the fields above and before execution, so anything it binds goes
                // into the same procedure call.
                Helpers.SetSaveParameters(myDbCommand, myAcknowledgementReceipt);

                myDbCommand.Connection.Open();
                int rowAffected = myDbCommand.ExecuteNonQuery();

                // Zero affected rows raises DBConcurrencyException. The connection is closed first
                // because the throw skips the Close further down.
                if (rowAffected == 0)
                {
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update acknowledgementreceipt as it has been updated by someone else");
                }

                // Read only after the command has run, because the id is taken from the executed
                // command.
                acknowledgementreceiptId = Helpers.GetBusinessBaseId(myDbCommand);

                myDbCommand.Connection.Close();

                return acknowledgementreceiptId;

            }
        }

        /// <summary>
        /// Deletes one receipt through the delete procedure and returns whether any row was
        /// affected; an unknown id gives false, not an exception.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowAffected = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spAcknowledgementReceiptDeleteSingleItem";

                Helpers.CreateParameter(myDbCommand, System.Data.DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                rowAffected = myDbCommand.ExecuteNonQuery();

                myDbCommand.Connection.Close();
            }

            return rowAffected > 0 ? true : false;
        }

        /// <summary>
        /// Maps one row of the receipt queries into a new entity. Columns are found by name with
        /// GetOrdinal, so their order does not matter, but every name listed must exist. Only
        /// cancelled_by, cancelled_date and cancelled_remarks are checked for DBNull; if any other
        /// column is null, its typed getter throws.
        /// </summary>
        private static AcknowledgementReceipt FillDataRecord(IDataRecord myDataRecord)
        {
            AcknowledgementReceipt myAcknowledgementReceipt = new AcknowledgementReceipt();

            myAcknowledgementReceipt.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAcknowledgementReceipt.mCompanyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_id"));
            myAcknowledgementReceipt.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myAcknowledgementReceipt.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myAcknowledgementReceipt.mCustomerId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("customer_id"));
            myAcknowledgementReceipt.mModeOfPaymentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("mode_of_payment_id"));
            myAcknowledgementReceipt.mBankId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("bank_id"));
            myAcknowledgementReceipt.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
            myAcknowledgementReceipt.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myAcknowledgementReceipt.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myAcknowledgementReceipt.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            myAcknowledgementReceipt.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));

            // When a cancelled column is null, the property is not assigned and keeps the value a
            // new AcknowledgementReceipt starts with.
            if (myDataRecord["cancelled_by"] != DBNull.Value)
                myAcknowledgementReceipt.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));

            if (myDataRecord["cancelled_date"] != DBNull.Value)
                myAcknowledgementReceipt.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));

            if (myDataRecord["cancelled_remarks"] != DBNull.Value)
                myAcknowledgementReceipt.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));

            // is_reprinted is the column PrintUpdate sets, so a receipt reloaded after PrintUpdate
            // has mIsReprinted true.
            myAcknowledgementReceipt.mIsReprinted = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_reprinted"));
            myAcknowledgementReceipt.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myAcknowledgementReceipt.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myAcknowledgementReceipt.mWithQuote = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("with_quote"));
            myAcknowledgementReceipt.mSubjectForEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("subject_for_email"));
            myAcknowledgementReceipt.mNotes = myDataRecord.GetString(myDataRecord.GetOrdinal("notes"));
            // The signatory and customer names and contact fields come from the same row as the
            // ids, so the query must join and return them too.
            myAcknowledgementReceipt.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myAcknowledgementReceipt.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            myAcknowledgementReceipt.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            myAcknowledgementReceipt.mCustomerName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            myAcknowledgementReceipt.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_address"));
            myAcknowledgementReceipt.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tin"));
            myAcknowledgementReceipt.mTelNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tel"));

            return myAcknowledgementReceipt;
        }

        /// <summary>
        /// Maps a row of the transaction-count function into five integer counts: ForChecking,
        /// ForApproval, Approved, Cancelled and Total. Every other entity field keeps its initial
        /// value, so these objects carry no receipt data.
        /// </summary>
        private static AcknowledgementReceipt FillDataRecordOfTransactionCount(IDataRecord myDataRecord)
        {
            AcknowledgementReceipt myAcknowledgementReceipt = new AcknowledgementReceipt();

            myAcknowledgementReceipt.mForChecking = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForChecking"));
            myAcknowledgementReceipt.mForApproval = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ForApproval"));
            myAcknowledgementReceipt.mApproved = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Approved"));
            myAcknowledgementReceipt.mCancelled = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Cancelled"));
            myAcknowledgementReceipt.mTotal = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Total"));

            return myAcknowledgementReceipt;
        }

        /// <summary>
        /// Maps an accounts-receivable row into an AcknowledgementReceipt, putting a different
        /// record shape into the same entity. mConfirm is set to false, the transaction number gets
        /// an "AR" prefix, and the posted, checked and approved dates also get a text form. Only
        /// the validate, cancelled, prepared, posted, checked and approved date columns are checked
        /// for DBNull.
        /// </summary>
        private static AcknowledgementReceipt FillDataRecordAccountReceivable(IDataRecord myDataRecord)
        {
            AcknowledgementReceipt myAccountsReceivable = new AcknowledgementReceipt();

            myAccountsReceivable.mConfirm = false;
            myAccountsReceivable.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivable.mCompanyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            myAccountsReceivable.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            myAccountsReceivable.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            myAccountsReceivable.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myAccountsReceivable.mDeliveryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("delivery_date"));
            myAccountsReceivable.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            // The stored trx_no is prefixed with "AR", so a stored value of 00123 becomes AR00123
            // on the entity.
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

            if (myDataRecord["validate_by_date"] != DBNull.Value)
                myAccountsReceivable.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));

            // Unlike FillDataRecord, this method reads cancelled_by and cancelled_remarks without
            // a DBNull check, so this query must return non-null values for them.
            myAccountsReceivable.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));

            if (myDataRecord["cancelled_date"] != DBNull.Value)
                myAccountsReceivable.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));

            myAccountsReceivable.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            myAccountsReceivable.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is read as a raw byte array through GetValue and a cast; a null there
            // would make the cast fail.
            myAccountsReceivable.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myAccountsReceivable.mCrvTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("crv_trx_no"));
            // crv_date is read as a string, not a DateTime, so the column must already come back
            // as text.
            myAccountsReceivable.mCrvDate = myDataRecord.GetString(myDataRecord.GetOrdinal("crv_date"));

            myAccountsReceivable.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myAccountsReceivable.mPayeeInformationReceivableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_receivable_to"));
            myAccountsReceivable.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myAccountsReceivable.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myAccountsReceivable.mSawtTransaction = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("sawt_transaction"));
            myAccountsReceivable.mTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_rate"));
            myAccountsReceivable.mSalesType = myDataRecord.GetString(myDataRecord.GetOrdinal("sales_type"));
            myAccountsReceivable.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            myAccountsReceivable.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myAccountsReceivable.mPreaparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("preapared_by"));
            myAccountsReceivable.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));

            if (myDataRecord["preapared_by_date"] != DBNull.Value)
                myAccountsReceivable.mPreaparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("preapared_by_date"));

            myAccountsReceivable.mPostedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("posted_by_id"));
            myAccountsReceivable.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            myAccountsReceivable.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // The display text is set to empty first, so a null posted_by_date leaves an empty
            // string and mPostedByDate unassigned. When a date is present, its text is a two-digit
            // month, day and year joined by hyphens.
            myAccountsReceivable.mPostedByDateName = string.Empty;
            if (myDataRecord["posted_by_date"] != DBNull.Value)
            {
                myAccountsReceivable.mPostedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("posted_by_date"));
                myAccountsReceivable.mPostedByDateName = myAccountsReceivable.mPostedByDate.ToString("MM-dd-yy");
            }

            myAccountsReceivable.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            myAccountsReceivable.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            // Same pattern as the posted date: the text stays empty unless checked_by_date is
            // present.
            myAccountsReceivable.mCheckedByDateName = string.Empty;
            if (myDataRecord["checked_by_date"] != DBNull.Value)
            {
                myAccountsReceivable.mCheckedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("checked_by_date"));
                myAccountsReceivable.mCheckedByDateName = myAccountsReceivable.mCheckedByDate.ToString("MM-dd-yy");
            }

            myAccountsReceivable.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            myAccountsReceivable.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            // Same pattern again for approved_by_date and its display text.
            myAccountsReceivable.mApprovedByDateName = string.Empty;
            if (myDataRecord["approved_by_date"] != DBNull.Value)
            {
                myAccountsReceivable.mApprovedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("approved_by_date"));
                myAccountsReceivable.mApprovedByDateName = myAccountsReceivable.mApprovedByDate.ToString("MM-dd-yy");
            }

            // Currency rate, amounts and rates are read with GetDouble, so these columns must come
            // back in a type GetDouble accepts.
            myAccountsReceivable.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            myAccountsReceivable.mCurrencyRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("currency_rate"));
            myAccountsReceivable.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myAccountsReceivable.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            myAccountsReceivable.mProjectId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_id"));

            myAccountsReceivable.mProjectIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_id_name"));
            return myAccountsReceivable;
        }

        /// <summary>
        /// Maps one WAC detail line: its id, its parent accounts-receivable id, the WAC number, the
        /// amount breakdown, the disable flag and the concurrency bytes. No column is checked for
        /// DBNull, so every one must be non-null.
        /// </summary>
        private static AcknowledgementReceipt FillDataRecordAccountReceivableDetailWac(IDataRecord myDataRecord)
        {
            AcknowledgementReceipt myAccountsReceivableWac = new AcknowledgementReceipt();

            myAccountsReceivableWac.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myAccountsReceivableWac.mAccountsReceivableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_receivable_id"));
            myAccountsReceivableWac.mWacNo = myDataRecord.GetString(myDataRecord.GetOrdinal("wac_no"));
            myAccountsReceivableWac.mGrossAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("gross_amount"));
            myAccountsReceivableWac.mNetOfVat = myDataRecord.GetDouble(myDataRecord.GetOrdinal("net_of_vat"));
            myAccountsReceivableWac.mVat = myDataRecord.GetDouble(myDataRecord.GetOrdinal("vat"));
            myAccountsReceivableWac.mRetention = myDataRecord.GetDouble(myDataRecord.GetOrdinal("retention"));
            myAccountsReceivableWac.mRecoupment = myDataRecord.GetDouble(myDataRecord.GetOrdinal("recoupment"));
            myAccountsReceivableWac.mEwt = myDataRecord.GetDouble(myDataRecord.GetOrdinal("ewt"));
            myAccountsReceivableWac.mNetAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("net_amount"));
            myAccountsReceivableWac.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            // Cast the same way as in FillDataRecordAccountReceivable, so a null concurrency_id
            // fails here too.
            myAccountsReceivableWac.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            return myAccountsReceivableWac;
        }
    }
}
