/*
 * Loads cash disbursement and cash receipt rows through stored procedures, filtered by an optional
 * date range plus company and branch ids taken from one criteria object. Each search method builds
 * its own command, adds the same filter parameters, runs one procedure and closes the connection,
 * so calls share no state. The two list methods map rows into typed entities through private
 * per-kind mappers. The two pivot methods instead load the raw result into a DataTable whose
 * columns are whatever the procedure returns. No method writes to the database.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Stateless static class: every member works only on its arguments and its own command.
    /// </summary>
    public class CashDisbursementAndReceiptsDB
    {
        /// <summary>
        /// Fills a single CashDisbursementAndReceipt object 
        /// </summary>
        /// <param name="myDataRecord">IDataRecord</param>
        private static CashDisbursementAndReceipt FillDataRecordCashDisbursement(IDataRecord myDataRecord)
        {
            // Columns are located by name, so each listed column must be in the result and
            // non-NULL, since the typed getters throw on DBNull. The transaction_date column is
            // stored in mDateCreated, and detail_remarks goes into mRemarks2 beside the header
            // remarks.
            CashDisbursementAndReceipt myCashDisbursementAndReceipt = new CashDisbursementAndReceipt();
            myCashDisbursementAndReceipt.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
            myCashDisbursementAndReceipt.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myCashDisbursementAndReceipt.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
            myCashDisbursementAndReceipt.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            myCashDisbursementAndReceipt.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myCashDisbursementAndReceipt.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_tin_no"));
            myCashDisbursementAndReceipt.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCashDisbursementAndReceipt.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myCashDisbursementAndReceipt.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myCashDisbursementAndReceipt.mRemarks2 = myDataRecord.GetString(myDataRecord.GetOrdinal("detail_remarks"));
            myCashDisbursementAndReceipt.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            // The display name follows the flag: true gives "Debit" and false gives "Credit".
            myCashDisbursementAndReceipt.mNormalBalanceName = myCashDisbursementAndReceipt.mNormalBalance ? "Debit" : "Credit";
            myCashDisbursementAndReceipt.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myCashDisbursementAndReceipt.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myCashDisbursementAndReceipt.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            return myCashDisbursementAndReceipt;
        }

        /// <summary>
        /// Maps the same columns as FillDataRecordCashDisbursement but reads no normal_balance
        /// column, so a receipt result may omit it. mNormalBalance and mNormalBalanceName stay as
        /// the constructor leaves them.
        /// </summary>
        private static CashDisbursementAndReceipt FillDataRecordCashReceipt(IDataRecord myDataRecord)
        {
            CashDisbursementAndReceipt myCashDisbursementAndReceipt = new CashDisbursementAndReceipt();
            myCashDisbursementAndReceipt.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
            myCashDisbursementAndReceipt.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myCashDisbursementAndReceipt.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
            myCashDisbursementAndReceipt.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            myCashDisbursementAndReceipt.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myCashDisbursementAndReceipt.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_tin_no"));
            myCashDisbursementAndReceipt.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCashDisbursementAndReceipt.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myCashDisbursementAndReceipt.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myCashDisbursementAndReceipt.mRemarks2 = myDataRecord.GetString(myDataRecord.GetOrdinal("detail_remarks"));
            myCashDisbursementAndReceipt.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myCashDisbursementAndReceipt.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myCashDisbursementAndReceipt.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            return myCashDisbursementAndReceipt;
        }


        public static CashDisbursementAndReceiptCollection GetListCashDisbursement(CashDisbursementAndReceiptCriteria criteria)
        {
            // Created before the query runs, so an empty result returns an empty collection, never
            // null.
            CashDisbursementAndReceiptCollection myCashDisbursementAndReceiptCollection = new CashDisbursementAndReceiptCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashDisbursementSearchList";
                // A date equal to DateTime.MinValue counts as unset, and its parameter is left off
                // the command entirely. Each bound is handled on its own; for example, a criteria
                // with only mEndDate set sends @end_date alone.
                if (criteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                if (criteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // Company and branch ids are always sent, including when they are zero.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {

                    // Rows are mapped one at a time as the reader advances; with no rows the
                    // collection stays empty and the using block disposes the reader.
                    if (dataReader.HasRows)
                    {
                        myCashDisbursementAndReceiptCollection = new CashDisbursementAndReceiptCollection();
                        while (dataReader.Read())
                        {
                            myCashDisbursementAndReceiptCollection.Add(FillDataRecordCashDisbursement(dataReader));
                        }
                        dataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCashDisbursementAndReceiptCollection;
        }

        /// <summary>
        /// Mirrors GetListCashDisbursement and differs only in the procedure it calls and in
        /// mapping rows with FillDataRecordCashReceipt.
        /// </summary>
        public static CashDisbursementAndReceiptCollection GetListCashReceipt(CashDisbursementAndReceiptCriteria criteria)
        {
            CashDisbursementAndReceiptCollection myCashDisbursementAndReceiptCollection = new CashDisbursementAndReceiptCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptSearchList";
                if (criteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                if (criteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {

                    if (dataReader.HasRows)
                    {
                        myCashDisbursementAndReceiptCollection = new CashDisbursementAndReceiptCollection();
                        while (dataReader.Read())
                        {
                            myCashDisbursementAndReceiptCollection.Add(FillDataRecordCashReceipt(dataReader));
                        }
                        dataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCashDisbursementAndReceiptCollection;
        }


        /// <summary>
        /// Returns an untyped DataTable because the pivoted result's columns are set by the
        /// procedure and are not known in code; the date, company and branch parameters follow the
        /// same rules as the list methods.
        /// </summary>
        public static DataTable GetListCashReceiptSearchListPivot(CashDisbursementAndReceiptCriteria criteria)
        {
            DataTable myDt = new DataTable();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashReceiptSearchListPivot";
                if (criteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                if (criteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();
                // DataTable.Load builds the table's columns from the reader's schema and reads the
                // rows, so it must finish before the connection is closed on the next line.
                myDt.Load(myCommand.ExecuteReader());
                myCommand.Connection.Close();
            }

            return myDt;
        }

        /// <summary>
        /// Disbursement counterpart of GetListCashReceiptSearchListPivot, differing only in the
        /// procedure it calls.
        /// </summary>
        public static DataTable GetListCashDisbursementSearchListPivot(CashDisbursementAndReceiptCriteria criteria)
        {
            DataTable myDt = new DataTable();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCashDisbursementSearchListPivot";
                if (criteria.mStartDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                if (criteria.mEndDate != DateTime.MinValue) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();
                myDt.Load(myCommand.ExecuteReader());
                myCommand.Connection.Close();
            }

            return myDt;
        }
    }
}
