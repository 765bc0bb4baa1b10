/*
 * Reads and writes payment vouchers through SQL stored procedures, one procedure per public
 * method. Each method gets a fresh command and connection from AppConfiguration.CreateCommand,
 * binds its inputs with Helpers.CreateParameter, runs the procedure and, for reads, turns each row
 * into a PaymentVoucher through the one of four private fill methods whose column set matches that
 * procedure's result. List methods return an empty collection when nothing matches, while GetItem
 * returns null. Save validates the object first and reports a lost update as a
 * DBConcurrencyException. The "PV" prefix that FillDataRecord puts on transaction numbers is
 * removed again by Save, so the two must change together.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Static and stateless: every call builds its own command and connection, so the methods can
    /// be called independently and in any order.
    /// </summary>
    public class PaymentVoucherDB
    {
        /// <summary>
        /// Returns the account lines of one voucher from the AP print procedure. Each row goes
        /// through FillDataRecordPrintVoucher2, which keeps only account code, account name, normal
        /// balance, debit and credit.
        /// </summary>
        public static PaymentVoucherCollection GetListPrintVoucher2(int id)
        {
            PaymentVoucherCollection paymentvouchers = new PaymentVoucherCollection();

            // The second using disposes the connection the factory attached to the command, so it
            // is released even when Open, ExecuteReader or a fill method throws; the explicit
            // Close calls cover only the normal path.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            using (myCommand.Connection)
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherPrintVoucherAP";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                using (IDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // IDataReader has no HasRows, hence the cast, which throws
                    // InvalidCastException if the provider's reader does not derive from
                    // DbDataReader. With no rows the collection created at the top is returned as
                    // is, so callers get an empty collection, never null.
                    if (((DbDataReader)myDataReader).HasRows)
                    {
                        paymentvouchers = new PaymentVoucherCollection();
                        while (myDataReader.Read())
                        {
                            paymentvouchers.Add(FillDataRecordPrintVoucher2(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return paymentvouchers;
        }

        /// <summary>
        /// Returns per-account totals for a date range, company and transaction book, each row
        /// mapped by FillDataRecordSummary.
        /// </summary>
        public static PaymentVoucherCollection GetListSummary(PaymentVoucherCriteria paymentvoucherCriteria)
        {
            PaymentVoucherCollection paymentvouchers = new PaymentVoucherCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            using (myCommand.Connection)
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherSummary";
                // A criteria date equal to DateTime.MinValue means "not set". The parameter is
                // then left off entirely, so the procedure runs without that argument instead of
                // receiving the minimum date. The company and book ids are always sent, zero
                // included.
                if( paymentvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", paymentvoucherCriteria.mStartDate);
                if( paymentvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", paymentvoucherCriteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", paymentvoucherCriteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@transaction_book_id", paymentvoucherCriteria.mTransactionBookId);

                myCommand.Connection.Open();
                using (IDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (((DbDataReader)myDataReader).HasRows)
                    {
                        paymentvouchers = new PaymentVoucherCollection();
                        while (myDataReader.Read())
                        {
                            // The rows must carry every column FillDataRecordSummary reads; a
                            // missing column makes GetOrdinal throw, and the partly filled
                            // collection is lost.
                            paymentvouchers.Add(FillDataRecordSummary(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return paymentvouchers;
        }

        /// <summary>
        /// Returns the rows for printing one voucher from a different procedure than
        /// GetListPrintVoucher2, mapped by FillDataRecordPrintVoucher1, which reads payee, check,
        /// signatory and account-line fields.
        /// </summary>
        public static PaymentVoucherCollection GetListPrintVoucher1(int id)
        {
            PaymentVoucherCollection paymentvouchers = new PaymentVoucherCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            using (myCommand.Connection)
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherPrintVoucher";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                using (IDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (((DbDataReader)myDataReader).HasRows)
                    {
                        paymentvouchers = new PaymentVoucherCollection();
                        while (myDataReader.Read())
                        {
                            paymentvouchers.Add(FillDataRecordPrintVoucher1(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return paymentvouchers;
        }

        /// <summary>
        /// Loads one voucher by id through the full FillDataRecord mapping. It returns null when
        /// the procedure yields no row.
        /// </summary>
        public static PaymentVoucher GetItem(int paymentvoucherId)
        {
            PaymentVoucher paymentvoucher = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            using (myCommand.Connection)
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", paymentvoucherId);

                myCommand.Connection.Open();
                using (IDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // Read is called only once, so if the procedure returns several rows only the
                    // first is used.
                    if (myDataReader.Read())
                    {
                        paymentvoucher = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }

            return paymentvoucher;
        }

        /// <summary>
        /// Searches vouchers by optional date range, company and option type. Each row goes through
        /// the full FillDataRecord, so the search procedure must return every column that method
        /// reads, and transaction numbers come back with the "PV" prefix.
        /// </summary>
        public static PaymentVoucherCollection GetList(PaymentVoucherCriteria paymentvoucherCriteria)
        {
            PaymentVoucherCollection paymentvouchers = new PaymentVoucherCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            using (myCommand.Connection)
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherSearchList";

                if( paymentvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", paymentvoucherCriteria.mStartDate);
                if( paymentvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", paymentvoucherCriteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", paymentvoucherCriteria.mCompanyNamesId);
                // The option type string is passed through unchanged; its meaning lies in the
                // procedure.
                Helpers.CreateParameter(myCommand, DbType.String, "@option_type", paymentvoucherCriteria.mOptionType);

                myCommand.Connection.Open();
                using (IDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (((DbDataReader)myDataReader).HasRows)
                    {
                        paymentvouchers = new PaymentVoucherCollection();
                        while (myDataReader.Read())
                        {
                            paymentvouchers.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return paymentvouchers;
        }

        public static int SelectCountForGetList(PaymentVoucherCriteria paymentvoucherCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            using (myCommand.Connection)
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherSearchList";

                // Built by hand rather than through Helpers.CreateParameter because it needs
                // InputOutput direction. It is seeded with 0 so the procedure receives a defined
                // input value.
                DbParameter myRecordCountParameter = myCommand.CreateParameter();
                myRecordCountParameter.DbType = DbType.Int32;
                myRecordCountParameter.Direction = ParameterDirection.InputOutput;
                myRecordCountParameter.ParameterName = "@record_count";
                myRecordCountParameter.Value = 0;
                myCommand.Parameters.Add(myRecordCountParameter);
                if( paymentvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", paymentvoucherCriteria.mStartDate);
                if( paymentvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", paymentvoucherCriteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", paymentvoucherCriteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.String, "@option_type", paymentvoucherCriteria.mOptionType);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
                // Output parameter values are filled in once execution finishes and stay on the
                // parameter after the connection closes. The (int) cast throws if the procedure
                // sets the value to NULL, because it arrives as DBNull.Value.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates a voucher through one procedure and returns the id read back from the
        /// command. It throws InvalidSaveOperationException before touching the database when
        /// Validate returns false, and DBConcurrencyException when the procedure changes no row.
        /// </summary>
        public static int Save(PaymentVoucher myPaymentVoucher)
        {
            if (!myPaymentVoucher.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a paymentvoucher in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            using (myCommand.Connection)
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", myPaymentVoucher.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", myPaymentVoucher.mBranchId);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@transaction_date", myPaymentVoucher.mTransactionDate);
                // Reverses the prefix FillDataRecord adds, so "PV000123" is sent as "000123". The
                // check is ordinal and case-sensitive, so "pv000123" or "000123" is sent
                // unchanged, and null passes through as null.
                Helpers.CreateParameter(myCommand, DbType.String, "@trx_no", myPaymentVoucher.mTrxNo != null && myPaymentVoucher.mTrxNo.StartsWith("PV", StringComparison.Ordinal) ? myPaymentVoucher.mTrxNo.Substring(2) : myPaymentVoucher.mTrxNo);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payment_type_id", myPaymentVoucher.mPaymentTypeId);
                Helpers.CreateParameter(myCommand, DbType.String, "@or_number", myPaymentVoucher.mOrNumber);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payee_information", myPaymentVoucher.mPayeeInformation);
                Helpers.CreateParameter(myCommand, DbType.String, "@ap_no", myPaymentVoucher.mApNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@invoice_no", myPaymentVoucher.mInvoiceNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myPaymentVoucher.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.String, "@check_no", myPaymentVoucher.mCheckNo);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@check_bank", myPaymentVoucher.mCheckBank);
                // Each optional date equal to DateTime.MinValue is omitted rather than sent, the
                // same rule the search methods use for criteria dates.
                if( myPaymentVoucher.mCheckDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@check_date", myPaymentVoucher.mCheckDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@validate_by", myPaymentVoucher.mValidateBy);
                if( myPaymentVoucher.mValidateByDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@validate_by_date", myPaymentVoucher.mValidateByDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_by", myPaymentVoucher.mCancelledBy);
                if( myPaymentVoucher.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@cancelled_date", myPaymentVoucher.mCancelledDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@cancelled_remarks", myPaymentVoucher.mCancelledRemarks);
                Helpers.CreateParameter(myCommand, DbType.String, "@pay_source", myPaymentVoucher.mPaySource);
                Helpers.CreateParameter(myCommand, DbType.String, "@prepared_by", myPaymentVoucher.mPreparedBy);
                Helpers.CreateParameter(myCommand, DbType.String, "@prepared_by_designation", myPaymentVoucher.mPreparedByDesignation);
                if( myPaymentVoucher.mPreparedByDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@prepared_by_date", myPaymentVoucher.mPreparedByDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@posted_by", myPaymentVoucher.mPostedBy);
                Helpers.CreateParameter(myCommand, DbType.String, "@posted_by_designation", myPaymentVoucher.mPostedByDesignation);
                if( myPaymentVoucher.mPostedByDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@posted_by_date", myPaymentVoucher.mPostedByDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@checked_by", myPaymentVoucher.mCheckedBy);
                Helpers.CreateParameter(myCommand, DbType.String, "@checked_by_designation", myPaymentVoucher.mCheckedByDesignation);
                if( myPaymentVoucher.mCheckedByDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@checked_by_date", myPaymentVoucher.mCheckedByDate);
                Helpers.CreateParameter(myCommand, DbType.String, "@approved_by", myPaymentVoucher.mApprovedBy);
                Helpers.CreateParameter(myCommand, DbType.String, "@approved_by_designation", myPaymentVoucher.mApprovedByDesignation);
                if( myPaymentVoucher.mApprovedByDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@approved_by_date", myPaymentVoucher.mApprovedByDate);
                // Tax and currency rates are bound as Double, matching the GetDouble reads in
                // FillDataRecord.
                Helpers.CreateParameter(myCommand, DbType.Double, "@tax_rate", myPaymentVoucher.mTaxRate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@atc_code_id", myPaymentVoucher.mAtcCodeId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@currency_id", myPaymentVoucher.mCurrencyId);
                Helpers.CreateParameter(myCommand, DbType.Double, "@currency_rate", myPaymentVoucher.mCurrencyRate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@transaction_book_id", myPaymentVoucher.mTransactionBookId);

                // Helpers.SetSaveParameters works on the same command after all field parameters
                // are bound and before execution. The concurrency id and record id read below are
                // taken from this command, so this call must stay ahead of ExecuteNonQuery.
                Helpers.SetSaveParameters(myCommand, myPaymentVoucher);

                myCommand.Connection.Open();

                int rowsAffected = myCommand.ExecuteNonQuery();
                // Only exactly zero affected rows counts as a conflict. A procedure that
                // suppresses row counts makes ExecuteNonQuery return -1, which passes this check.
                if (rowsAffected == 0)
                {
                    // The connection is closed before throwing; the enclosing using would dispose
                    // it anyway.
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update paymentvoucher as it has been updated by someone else");
                }

                // The object takes the concurrency id the save produced, so it matches the stored
                // row afterwards. The new or existing id is only returned to the caller and is not
                // written into the object's mId here.
                myPaymentVoucher.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                id = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return id;
        }

        /// <summary>
        /// Returns true when the delete procedure reports at least one affected row. It returns
        /// false for an id that matches nothing, and also when the procedure suppresses row counts
        /// and ExecuteNonQuery returns -1.
        /// </summary>
        public static bool Delete(int id)
        {
            int rowsAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            using (myCommand.Connection)
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPaymentVoucherDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                rowsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return rowsAffected > 0;
        }

        /// <summary>
        /// Creates a paymentvoucher from a DataRecord
        /// </summary>
        /// <param name="myDataRecord">An IDataRecord</param>
        /// <returns>a paymentvoucher object</returns>
        private static PaymentVoucher FillDataRecord(IDataRecord myDataRecord)
        {
            // Used by GetItem and GetList. Every non-date column is read with a typed getter such
            // as GetString or GetInt32, and these throw on DBNull, so the procedures must return
            // non-null values for them. Only the date columns are tested for DBNull.
            PaymentVoucher myPaymentVoucher = new PaymentVoucher();

            myPaymentVoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPaymentVoucher.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            myPaymentVoucher.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            myPaymentVoucher.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myPaymentVoucher.mTransactionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
            // The "PV" prefix is added only when the voucher is loaded for display or editing. For
            // example, a stored trx_no of "000123" becomes "PV000123". Save removes the prefix
            // again before sending @trx_no.
            myPaymentVoucher.mTrxNo = "PV" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myPaymentVoucher.mPaymentTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
            myPaymentVoucher.mOrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("or_number"));
            myPaymentVoucher.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            myPaymentVoucher.mApNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ap_no"));
            myPaymentVoucher.mInvoiceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("invoice_no"));
            myPaymentVoucher.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myPaymentVoucher.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
            myPaymentVoucher.mCheckBank = myDataRecord.GetInt32(myDataRecord.GetOrdinal("check_bank"));
            myPaymentVoucher.mCheckBankName = myDataRecord.GetString(myDataRecord.GetOrdinal("check_bank_name"));
            // A NULL date leaves the field at whatever a new PaymentVoucher holds. Save omits any
            // date equal to DateTime.MinValue, so a NULL date survives a save unchanged only if
            // that default is DateTime.MinValue.
            if (myDataRecord["check_date"] != DBNull.Value) myPaymentVoucher.mCheckDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("check_date"));
            myPaymentVoucher.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            if (myDataRecord["validate_by_date"] != DBNull.Value) myPaymentVoucher.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            myPaymentVoucher.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) myPaymentVoucher.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            myPaymentVoucher.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            myPaymentVoucher.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The row version is read as raw bytes through GetValue and a cast, which throws
            // InvalidCastException if the column is NULL or not binary.
            myPaymentVoucher.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myPaymentVoucher.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myPaymentVoucher.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_payable_to"));
            myPaymentVoucher.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myPaymentVoucher.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myPaymentVoucher.mPaymentTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_type_id_name"));
            myPaymentVoucher.mPaySource = myDataRecord.GetString(myDataRecord.GetOrdinal("pay_source"));
            myPaymentVoucher.mPreparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by"));
            myPaymentVoucher.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            if (myDataRecord["prepared_by_date"] != DBNull.Value) myPaymentVoucher.mPreparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("prepared_by_date"));
            myPaymentVoucher.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            myPaymentVoucher.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // The display text is reset to empty first so a voucher with no posting date shows a
            // blank, not null. When a date exists it is formatted as two-digit month, day and year
            // joined by hyphens. The checked and approved dates below follow the same pattern.
            myPaymentVoucher.mPostedByDateName = string.Empty;
            if (myDataRecord["posted_by_date"] != DBNull.Value)
            {
                myPaymentVoucher.mPostedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("posted_by_date"));
                myPaymentVoucher.mPostedByDateName = myPaymentVoucher.mPostedByDate.ToString("MM-dd-yy");
            }

            myPaymentVoucher.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            myPaymentVoucher.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            myPaymentVoucher.mCheckedByDateName = string.Empty;
            if (myDataRecord["checked_by_date"] != DBNull.Value)
            {
                myPaymentVoucher.mCheckedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("checked_by_date"));
                myPaymentVoucher.mCheckedByDateName = myPaymentVoucher.mCheckedByDate.ToString("MM-dd-yy");
            }

            myPaymentVoucher.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            myPaymentVoucher.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            myPaymentVoucher.mApprovedByDateName = string.Empty;
            if (myDataRecord["approved_by_date"] != DBNull.Value)
            {
                myPaymentVoucher.mApprovedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("approved_by_date"));
                myPaymentVoucher.mApprovedByDateName = myPaymentVoucher.mApprovedByDate.ToString("MM-dd-yy");
            }
            // With SqlClient, GetDouble does no conversion, so the tax, amount and currency-rate
            // columns must come back as float; a decimal column would throw InvalidCastException.
            myPaymentVoucher.mTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_rate"));
            myPaymentVoucher.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            myPaymentVoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myPaymentVoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            myPaymentVoucher.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            myPaymentVoucher.mCurrencyRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("currency_rate"));
            myPaymentVoucher.mTransactionBookId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_book_id"));

            return myPaymentVoucher;
        }

        /// <summary>
        /// Maps one row of the voucher print procedure, whose column names differ from the search
        /// result: supplier_name fills the payee name, payable_to the payable-to field and
        /// address_1 the address. Each row carries both payee, check and signatory fields and one
        /// account code with its debit and credit.
        /// </summary>
        private static PaymentVoucher FillDataRecordPrintVoucher1(IDataRecord myDataRecord)
        {
            PaymentVoucher myPaymentVoucher = new PaymentVoucher();

            myPaymentVoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPaymentVoucher.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myPaymentVoucher.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myPaymentVoucher.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
            myPaymentVoucher.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address_1"));
            myPaymentVoucher.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            myPaymentVoucher.mContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
            // Unlike FillDataRecord, no "PV" prefix is added here; the transaction number is kept
            // exactly as the procedure returns it.
            myPaymentVoucher.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myPaymentVoucher.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myPaymentVoucher.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myPaymentVoucher.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myPaymentVoucher.mRemarks2 = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks2"));
            myPaymentVoucher.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myPaymentVoucher.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myPaymentVoucher.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myPaymentVoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myPaymentVoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            // The peso sign is set in code for the print layout, not read from the row.
            myPaymentVoucher.mPesoSign = "₱";
            myPaymentVoucher.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
            myPaymentVoucher.mCheckBank = myDataRecord.GetInt32(myDataRecord.GetOrdinal("check_bank"));
            myPaymentVoucher.mCheckBankName = myDataRecord.GetString(myDataRecord.GetOrdinal("check_bank_name"));
            // check_date is read with GetString into a display field, so this procedure must
            // already return it as text; mCheckDate itself is left unset.
            myPaymentVoucher.mCheckDateName = myDataRecord.GetString(myDataRecord.GetOrdinal("check_date"));
            myPaymentVoucher.mPreparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by"));
            myPaymentVoucher.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));

            myPaymentVoucher.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            myPaymentVoucher.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            myPaymentVoucher.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            myPaymentVoucher.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            myPaymentVoucher.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            myPaymentVoucher.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // is_cancelled must be a non-null bit column, because GetBoolean throws on DBNull.
            myPaymentVoucher.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));

            return myPaymentVoucher;
        }


        /// <summary>
        /// Maps one row of the summary procedure: the account, its normal balance, a single amount
        /// and the debit and credit amounts.
        /// </summary>
        private static PaymentVoucher FillDataRecordSummary(IDataRecord myDataRecord)
        {
            PaymentVoucher myPaymentVoucher = new PaymentVoucher();

            myPaymentVoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPaymentVoucher.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myPaymentVoucher.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myPaymentVoucher.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            // A true normal balance reads as "Debit" and false as "Credit", so a normal_balance of
            // 1 shows "Debit" and 0 shows "Credit".
            myPaymentVoucher.mNormalBalanceName = Convert.ToBoolean(myPaymentVoucher.mNormalBalance) ? "Debit" : "Credit";
            myPaymentVoucher.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myPaymentVoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myPaymentVoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

            return myPaymentVoucher;
        }

        /// <summary>
        /// Maps one account line for the AP print: no id, dates or header fields are read, so every
        /// other property keeps the new object's default.
        /// </summary>
        private static PaymentVoucher FillDataRecordPrintVoucher2(IDataRecord myDataRecord)
        {
            PaymentVoucher myPaymentVoucher = new PaymentVoucher();

            myPaymentVoucher.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myPaymentVoucher.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myPaymentVoucher.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myPaymentVoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myPaymentVoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

            return myPaymentVoucher;
        }

    }
}
