/*
 * Reads and writes cash receipt vouchers by calling stored procedures, one procedure per
 * operation. Each public static method gets a command from AppConfiguration.CreateCommand, adds
 * parameters through Helpers.CreateParameter, opens the command's connection, runs it and closes
 * it again. Rows are turned into CashReceiptVoucher objects by one of three private mappers: a
 * full record, a print layout and an account summary line, each expecting its own set of column
 * names. Optional dates equal to DateTime.MinValue are left off the command. Save validates the
 * voucher first, and afterwards copies the returned concurrency value back onto the object.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
	/// <summary>
	/// Static data-access class with no fields, so no state is shared between calls. Each method
	/// opens and closes its own connection.
	/// </summary>
	public class CashReceiptVoucherDB
	{
        /// <summary>
        /// Returns the account summary lines for a date range, company and transaction book. Each
        /// row is mapped by FillDataRecordSummary, so the procedure must return the columns that
        /// mapper reads.
        /// </summary>
        public static CashReceiptVoucherCollection GetListSummary(CashReceiptVoucherCriteria cashreceiptvoucherCriteria)
        {
            // Starts with an empty collection, so a search with no rows returns an empty
            // collection rather than null.
            CashReceiptVoucherCollection cashreceiptvoucherCollection = new CashReceiptVoucherCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherSummary";
                // A criteria date still at DateTime.MinValue means "not set", and the parameter is
                // then not added at all. For example, a criteria with only mEndDate set sends
                // @end_date but no @start_date.
                if (cashreceiptvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", cashreceiptvoucherCriteria.mStartDate);
                if (cashreceiptvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", cashreceiptvoucherCriteria.mEndDate);
                // Unlike the dates, company and transaction book are always sent, even when they
                // are 0.
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", cashreceiptvoucherCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", cashreceiptvoucherCriteria.mTransactionBookId);
                // The command from AppConfiguration carries its own connection, which must be
                // opened here before ExecuteReader.
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        cashreceiptvoucherCollection = new CashReceiptVoucherCollection();
                        while (reader.Read())
                        {
                            // Rows are added in the order the procedure returns them.
                            cashreceiptvoucherCollection.Add(FillDataRecordSummary(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return cashreceiptvoucherCollection;
        }

        /// <summary>
        /// Returns every row the print procedure gives for one voucher id. Each row is mapped by
        /// FillDataRecordPrintVoucher1, which reads both header fields and account, debit and
        /// credit columns. Each element therefore holds one printable line, with the voucher header
        /// repeated on every line.
        /// </summary>
        public static CashReceiptVoucherCollection GetListPrintVoucher1(int id)
        {
            CashReceiptVoucherCollection cashreceiptvoucherCollection = new CashReceiptVoucherCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherPrintVoucher";
                // The id is the only parameter, so the procedure alone decides which rows belong
                // to the printout.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        cashreceiptvoucherCollection = new CashReceiptVoucherCollection();
                        while (reader.Read())
                        {
                            cashreceiptvoucherCollection.Add(FillDataRecordPrintVoucher1(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return cashreceiptvoucherCollection;
        }

		/// <summary>
		/// Loads one voucher by id through FillDataRecord. The result is null when the procedure
		/// returns no row.
		/// </summary>
		public static CashReceiptVoucher GetItem(int cashreceiptvoucherId)
		{
            CashReceiptVoucher cashreceiptvoucher = null;
			using(DbCommand cmd = AppConfiguration.CreateCommand()) 
			{
				cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", cashreceiptvoucherId);
				cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
				{
					// Read is called once, so only the first row is mapped and any further rows
					// are ignored.
					if(reader.Read())
					{
                        cashreceiptvoucher = FillDataRecord(reader);
					}
					reader.Close();
				}
				cmd.Connection.Close();
			}
            return cashreceiptvoucher;
		}

        /// <summary>
        /// Searches vouchers by date range, company and an option string, mapping each row with the
        /// full FillDataRecord. The date parameters follow the same MinValue rule as
        /// GetListSummary.
        /// </summary>
        public static CashReceiptVoucherCollection GetList(CashReceiptVoucherCriteria cashreceiptvoucherCriteria)
		{
            CashReceiptVoucherCollection cashreceiptvoucherCollection = new CashReceiptVoucherCollection();
			using(DbCommand cmd = AppConfiguration.CreateCommand()) 
			{
				cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherSearchList";
                if (cashreceiptvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", cashreceiptvoucherCriteria.mStartDate);
                if (cashreceiptvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", cashreceiptvoucherCriteria.mEndDate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", cashreceiptvoucherCriteria.mCompanyNamesId);
                // The option type is passed through as a string unchanged. Its meaning is decided
                // by the procedure.
                Helpers.CreateParameter(cmd, DbType.String, "@option_type", cashreceiptvoucherCriteria.mOptionType);
				cmd.Connection.Open();
				using(DbDataReader reader = cmd.ExecuteReader())
				{
					if (reader.HasRows)
					{
                        cashreceiptvoucherCollection = new CashReceiptVoucherCollection();
						while (reader.Read())
						{ 
                            cashreceiptvoucherCollection.Add(FillDataRecord(reader));
						}
						reader.Close();
					}
				}
				cmd.Connection.Close();
			}
            return cashreceiptvoucherCollection;
		}

        public static int SelectCountForGetList(CashReceiptVoucherCriteria cashreceiptvoucherCriteria)
		{
			using(DbCommand cmd = AppConfiguration.CreateCommand()) 
			{
				cmd.CommandType = CommandType.StoredProcedure;
				// This must stay the same procedure name and parameter set as GetList, or the
				// count will not match the list.
				cmd.CommandText = "qaQt_spCashReceiptVoucherSearchList";
                if (cashreceiptvoucherCriteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", cashreceiptvoucherCriteria.mStartDate);
                if (cashreceiptvoucherCriteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", cashreceiptvoucherCriteria.mEndDate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", cashreceiptvoucherCriteria.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.String, "@option_type", cashreceiptvoucherCriteria.mOptionType);

				// Built by hand rather than through Helpers.CreateParameter so that its Direction
				// can be set to InputOutput. It starts at 0 on the way in.
				DbParameter param = cmd.CreateParameter();
				param.DbType = DbType.Int32;
				param.Direction = ParameterDirection.InputOutput;
				param.ParameterName = "@record_count";
				param.Value = 0;
				cmd.Parameters.Add(param);

				cmd.Connection.Open();
				// ExecuteNonQuery discards any result rows; only the output value of @record_count
				// is used.
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();

                // The output value is read from the parameter collection after the call has
                // finished and the connection has been closed.
                return (int)cmd.Parameters["@record_count"].Value;
			}
		}
        
        /// <summary>
        /// Inserts or updates one voucher through a single procedure and returns the id that the
        /// command reports back. It also updates the object's mConcurrencyId.
        /// </summary>
        public static int Save(CashReceiptVoucher myCashReceiptVoucher)
		{
            // Nothing touches the database unless Validate returns true. Otherwise
            // InvalidSaveOperationException is thrown.
            if (!myCashReceiptVoucher.Validate())
			{
                throw new InvalidSaveOperationException("Can't save a cashreceiptvoucher in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
            int cashreceiptvoucherId = 0;
			using(DbCommand cmd = AppConfiguration.CreateCommand()) 
			{                
				cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherInsertUpdateSingleItem";
				
                Helpers.CreateParameter(cmd, DbType.Int32, "@company_names_id", myCashReceiptVoucher.mCompanyNamesId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@branch_id", myCashReceiptVoucher.mBranchId);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@transaction_date", myCashReceiptVoucher.mTransactionDate);
                // Removes the prefix that FillDataRecord adds, using a case-sensitive ordinal
                // check. "CRV00123" is sent as "00123", "crv00123" is sent unchanged, and null is
                // passed through as null.
                Helpers.CreateParameter(cmd, DbType.String, "@trx_no", myCashReceiptVoucher.mTrxNo != null && myCashReceiptVoucher.mTrxNo.StartsWith("CRV", StringComparison.Ordinal) ? myCashReceiptVoucher.mTrxNo.Substring(3) : myCashReceiptVoucher.mTrxNo);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payment_type_id", myCashReceiptVoucher.mPaymentTypeId);
                Helpers.CreateParameter(cmd, DbType.String, "@or_number", myCashReceiptVoucher.mOrNumber);
                // Payee information is sent as an Int32 key. The names shown for the payee come
                // from other columns on read.
                Helpers.CreateParameter(cmd, DbType.Int32, "@payee_information", myCashReceiptVoucher.mPayeeInformation);
                Helpers.CreateParameter(cmd, DbType.String, "@ap_no", myCashReceiptVoucher.mApNo);
                Helpers.CreateParameter(cmd, DbType.String, "@invoice_no", myCashReceiptVoucher.mInvoiceNo);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myCashReceiptVoucher.mRemarks);
                Helpers.CreateParameter(cmd, DbType.String, "@check_no", myCashReceiptVoucher.mCheckNo);
                Helpers.CreateParameter(cmd, DbType.Int32, "@check_bank", myCashReceiptVoucher.mCheckBank);
                // Optional dates still at DateTime.MinValue are not added. A voucher that was
                // never cancelled, for example, sends no @cancelled_date.
                if (myCashReceiptVoucher.mCheckDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@check_date", myCashReceiptVoucher.mCheckDate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@transaction_book_id", myCashReceiptVoucher.mTransactionBookId);
                Helpers.CreateParameter(cmd, DbType.String, "@validate_by", myCashReceiptVoucher.mValidateBy);
                if (myCashReceiptVoucher.mValidateByDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@validate_by_date", myCashReceiptVoucher.mValidateByDate);
                Helpers.CreateParameter(cmd, DbType.String, "@cancelled_by", myCashReceiptVoucher.mCancelledBy);
                if (myCashReceiptVoucher.mCancelledDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@cancelled_date", myCashReceiptVoucher.mCancelledDate);
                Helpers.CreateParameter(cmd, DbType.String, "@cancelled_remarks", myCashReceiptVoucher.mCancelledRemarks);

                Helpers.CreateParameter(cmd, DbType.String, "@pay_source", myCashReceiptVoucher.mPaySource);
                Helpers.CreateParameter(cmd, DbType.String, "@prepared_by", myCashReceiptVoucher.mPreparedBy);
                Helpers.CreateParameter(cmd, DbType.String, "@prepared_by_designation", myCashReceiptVoucher.mPreparedByDesignation);
                if (myCashReceiptVoucher.mPreparedByDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@prepared_by_date", myCashReceiptVoucher.mPreparedByDate);
                Helpers.CreateParameter(cmd, DbType.String, "@posted_by", myCashReceiptVoucher.mPostedBy);
                Helpers.CreateParameter(cmd, DbType.String, "@posted_by_designation", myCashReceiptVoucher.mPostedByDesignation);
                if (myCashReceiptVoucher.mPostedByDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@posted_by_date", myCashReceiptVoucher.mPostedByDate);
                Helpers.CreateParameter(cmd, DbType.String, "@checked_by", myCashReceiptVoucher.mCheckedBy);
                Helpers.CreateParameter(cmd, DbType.String, "@checked_by_designation", myCashReceiptVoucher.mCheckedByDesignation);
                if (myCashReceiptVoucher.mCheckedByDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@checked_by_date", myCashReceiptVoucher.mCheckedByDate);
                Helpers.CreateParameter(cmd, DbType.String, "@approved_by", myCashReceiptVoucher.mApprovedBy);
                Helpers.CreateParameter(cmd, DbType.String, "@approved_by_designation", myCashReceiptVoucher.mApprovedByDesignation);
                if (myCashReceiptVoucher.mApprovedByDate != DateTime.MinValue) Helpers.CreateParameter(cmd, DbType.DateTime, "@approved_by_date", myCashReceiptVoucher.mApprovedByDate);
                // Sent from mCrType. FillDataRecord reads it back from the crv_type column, so the
                // two names must stay paired.
                Helpers.CreateParameter(cmd, DbType.String, "@crv_type", myCashReceiptVoucher.mCrType);

                Helpers.CreateParameter(cmd, DbType.Int32, "@currency_id", myCashReceiptVoucher.mCurrencyId);
                // The currency rate goes as a Double, matching the GetDouble read in
                // FillDataRecord.
                Helpers.CreateParameter(cmd, DbType.Double, "@currency_rate", myCashReceiptVoucher.mCurrencyRate);
                
                // Helpers.SetSaveParameters receives the whole entity and runs after all field
                // parameters. GetConcurrencyId and GetBusinessBaseId below read their values from
                // this same command after it has run.
                Helpers.SetSaveParameters(cmd, myCashReceiptVoucher);
				
				cmd.Connection.Open();
				// A result of 0 affected rows is treated as a concurrency conflict.
				// DBConcurrencyException is thrown, and the connection is closed explicitly first.
				int result = cmd.ExecuteNonQuery();
                if (result == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update cashreceiptvoucher as it has been updated by someone else");
                }
                // Stores the concurrency value returned by the save back on the object, replacing
                // the one loaded by FillDataRecord.
                myCashReceiptVoucher.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                // The same id path is used for inserts and updates, so callers always receive the
                // row id from the command.
                cashreceiptvoucherId = Helpers.GetBusinessBaseId(cmd);

				cmd.Connection.Close();
			}
            return cashreceiptvoucherId;
		}

        /// <summary>
        /// Deletes one voucher by id. Returns true when at least one row was affected and false
        /// when none was, for example when the id does not exist; no exception is thrown in that
        /// case.
        /// </summary>
        public static bool Delete(int id)
		{
			int result = 0;

			using(DbCommand cmd = AppConfiguration.CreateCommand()) 
			{
				cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spCashReceiptVoucherDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
				
				cmd.Connection.Open();
				result = cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
            return result > 0;
        }

        /// <summary>
        /// Maps one row of the select and search procedures into a full voucher. Columns are found
        /// by name through GetOrdinal, so their order does not matter, but every name must be
        /// present. Only the seven optional date columns are tested for DBNull. The getters
        /// GetString, GetInt32, GetDouble and GetBoolean throw on null, so all other columns must
        /// come back non-null.
        /// </summary>
        private static CashReceiptVoucher FillDataRecord(IDataRecord myDataRecord)
        {
            CashReceiptVoucher myCashReceiptVoucher = new CashReceiptVoucher();

            myCashReceiptVoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCashReceiptVoucher.mCompanyNamesId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("company_names_id"));
            myCashReceiptVoucher.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            myCashReceiptVoucher.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myCashReceiptVoucher.mTransactionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
            // The stored trx_no has no prefix; the prefix is added only here, so the value shown
            // from GetItem and GetList differs from what Save sends back in @trx_no. Save removes
            // the prefix again before sending the value.
            myCashReceiptVoucher.mTrxNo = "CRV" + myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myCashReceiptVoucher.mPaymentTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
            myCashReceiptVoucher.mOrNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("or_number"));
            myCashReceiptVoucher.mPayeeInformation = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            myCashReceiptVoucher.mApNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ap_no"));
            myCashReceiptVoucher.mInvoiceNo = myDataRecord.GetString(myDataRecord.GetOrdinal("invoice_no"));
            myCashReceiptVoucher.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCashReceiptVoucher.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
            myCashReceiptVoucher.mCheckBank = myDataRecord.GetInt32(myDataRecord.GetOrdinal("check_bank"));
            myCashReceiptVoucher.mCheckBankName = myDataRecord.GetString(myDataRecord.GetOrdinal("check_bank_name"));
            // When the column is null the field is not assigned. If it then holds
            // DateTime.MinValue, Save leaves @check_date off again, so a null date stays null
            // across a read-then-save round trip.
            if (myDataRecord["check_date"] != DBNull.Value) myCashReceiptVoucher.mCheckDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("check_date"));
            myCashReceiptVoucher.mTransactionBookId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_book_id"));
            myCashReceiptVoucher.mValidateBy = myDataRecord.GetString(myDataRecord.GetOrdinal("validate_by"));
            if (myDataRecord["validate_by_date"] != DBNull.Value) myCashReceiptVoucher.mValidateByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("validate_by_date"));
            myCashReceiptVoucher.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            if (myDataRecord["cancelled_date"] != DBNull.Value) myCashReceiptVoucher.mCancelledDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("cancelled_date"));
            myCashReceiptVoucher.mCancelledRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_remarks"));
            myCashReceiptVoucher.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency value is kept as the raw byte array from the row. Save later
            // replaces it with the value returned from the database.
            myCashReceiptVoucher.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myCashReceiptVoucher.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myCashReceiptVoucher.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_payable_to"));
            myCashReceiptVoucher.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myCashReceiptVoucher.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myCashReceiptVoucher.mPaymentTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_type_id_name"));

            myCashReceiptVoucher.mPaySource = myDataRecord.GetString(myDataRecord.GetOrdinal("pay_source"));
            myCashReceiptVoucher.mPreparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by"));
            myCashReceiptVoucher.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            if (myDataRecord["prepared_by_date"] != DBNull.Value) myCashReceiptVoucher.mPreparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("prepared_by_date"));
            myCashReceiptVoucher.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            myCashReceiptVoucher.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));
            // The display string is set to empty first, so it stays blank when the date column is
            // null. This pattern repeats for the checked and approved dates.
            myCashReceiptVoucher.mPostedByDateName = String.Empty;
            if (myDataRecord["posted_by_date"] != DBNull.Value)
            {
                myCashReceiptVoucher.mPostedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("posted_by_date"));
                // Formats the date as two-digit month, day and year separated by hyphens, for
                // display only. The DateTime field itself keeps the full value.
                myCashReceiptVoucher.mPostedByDateName = myCashReceiptVoucher.mPostedByDate.ToString("MM-dd-yy");
            }
            myCashReceiptVoucher.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            myCashReceiptVoucher.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            myCashReceiptVoucher.mCheckedByDateName = String.Empty;
            if (myDataRecord["checked_by_date"] != DBNull.Value)
            {
                myCashReceiptVoucher.mCheckedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("checked_by_date"));
                myCashReceiptVoucher.mCheckedByDateName = myCashReceiptVoucher.mCheckedByDate.ToString("MM-dd-yy");
            }
            myCashReceiptVoucher.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            myCashReceiptVoucher.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            myCashReceiptVoucher.mApprovedByDateName = String.Empty;
            if (myDataRecord["approved_by_date"] != DBNull.Value)
            {
                myCashReceiptVoucher.mApprovedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("approved_by_date"));
                myCashReceiptVoucher.mApprovedByDateName = myCashReceiptVoucher.mApprovedByDate.ToString("MM-dd-yy");
            }
            myCashReceiptVoucher.mCrType = myDataRecord.GetString(myDataRecord.GetOrdinal("crv_type"));

            // Debit and credit totals are read here but never sent by Save, so they only flow from
            // the database to the object.
            myCashReceiptVoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myCashReceiptVoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            myCashReceiptVoucher.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            myCashReceiptVoucher.mCurrencyRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("currency_rate"));

            return myCashReceiptVoucher;
        }

        /// <summary>
        /// Maps one row of the print procedure, which uses different column names than
        /// FillDataRecord. For example, supplier_name fills mPayeeInformationName and payable_to
        /// fills mPayeeInformationPayableTo. Fields this row does not carry are left as the new
        /// object holds them.
        /// </summary>
        private static CashReceiptVoucher FillDataRecordPrintVoucher1(IDataRecord myDataRecord)
        {
            CashReceiptVoucher myCashReceiptVoucher = new CashReceiptVoucher();

            myCashReceiptVoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCashReceiptVoucher.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myCashReceiptVoucher.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myCashReceiptVoucher.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
            myCashReceiptVoucher.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address_1"));
            myCashReceiptVoucher.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            myCashReceiptVoucher.mContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_no"));
            // Taken as returned, without the prefix FillDataRecord adds. Any prefix on a printout
            // must come from the procedure itself.
            myCashReceiptVoucher.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myCashReceiptVoucher.mCompanyNamesIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("company_names_id_name"));
            myCashReceiptVoucher.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myCashReceiptVoucher.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCashReceiptVoucher.mRemarks2 = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks2"));
            myCashReceiptVoucher.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myCashReceiptVoucher.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myCashReceiptVoucher.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myCashReceiptVoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myCashReceiptVoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            // The currency symbol is a fixed value, not read from the row and not tied to
            // currency_id.
            myCashReceiptVoucher.mPesoSign = "₱";

            myCashReceiptVoucher.mCheckNo = myDataRecord.GetString(myDataRecord.GetOrdinal("check_no"));
            myCashReceiptVoucher.mCheckBank = myDataRecord.GetInt32(myDataRecord.GetOrdinal("check_bank"));
            myCashReceiptVoucher.mCheckBankName = myDataRecord.GetString(myDataRecord.GetOrdinal("check_bank_name"));
            // check_date is read with GetString into the display field, so this procedure must
            // return it as text rather than as a date.
            myCashReceiptVoucher.mCheckDateName = myDataRecord.GetString(myDataRecord.GetOrdinal("check_date"));
            myCashReceiptVoucher.mPreparedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by"));
            myCashReceiptVoucher.mPreparedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_designation"));
            myCashReceiptVoucher.mCheckedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by"));
            myCashReceiptVoucher.mCheckedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_designation"));
            myCashReceiptVoucher.mApprovedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by"));
            myCashReceiptVoucher.mApprovedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_designation"));
            myCashReceiptVoucher.mPostedBy = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by"));
            myCashReceiptVoucher.mPostedByDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("posted_by_designation"));

            // is_cancelled is a flag that the full mapper does not read. Only printed rows carry
            // it.
            myCashReceiptVoucher.mIsCancelled = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_cancelled"));

            return myCashReceiptVoucher;
        }

        /// <summary>
        /// Maps one summary row, which holds an account's code, name, normal balance and amounts.
        /// It sets no voucher header fields apart from the id.
        /// </summary>
        private static CashReceiptVoucher FillDataRecordSummary(IDataRecord myDataRecord)
        {
            CashReceiptVoucher myCashReceiptVoucher = new CashReceiptVoucher();

            myCashReceiptVoucher.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCashReceiptVoucher.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myCashReceiptVoucher.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myCashReceiptVoucher.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            // Turns the normal-balance flag into a label: true becomes "Debit" and false becomes
            // "Credit".
            myCashReceiptVoucher.mNormalBalanceName = myCashReceiptVoucher.mNormalBalance == true ? "Debit" : "Credit";
            // The single amount is read next to the separate debit and credit columns. All three
            // come straight from the procedure, with no arithmetic here.
            myCashReceiptVoucher.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myCashReceiptVoucher.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myCashReceiptVoucher.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

            return myCashReceiptVoucher;
        }
    }
}
