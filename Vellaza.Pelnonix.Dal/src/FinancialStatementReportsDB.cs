/*
 * Runs accounting report stored procedures and maps what they return. Each public method builds a
 * command from AppConfiguration.CreateCommand and names a stored procedure. It binds the date
 * range, and usually the company and branch ids, from a criteria object through
 * Helpers.CreateParameter, then opens the connection. It then passes each reader row to a private
 * Fill method that copies named columns into a new FinancialStatementReports, collecting the
 * results in a FinancialStatementReportsCollection. The DAT methods skip the mapping and load the
 * raw rows into a DataTable. The class holds no fields, so calls share no state, and each call
 * opens and closes its own connection.
 */
using Vellaza.Pelnonix.BusinessEntities;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Runs the reporting stored procedures and turns each result row into a
    /// FinancialStatementReports entity, or returns the raw rows as a DataTable for the tax files.
    /// Every Fill method reads its columns by name and uses typed getters such as GetString,
    /// GetInt32 and GetDouble, so a column that is missing, NULL or of another type throws for that
    /// row. GetDecimalSafe and the two import date columns are the only reads that tolerate missing
    /// or NULL values.
    /// </summary>
    public class FinancialStatementReportsDB
    {
        /// <summary>
        /// Statement line row: sort order, group, title, amount, left or right column flag and
        /// group number. The cash flow, income statement and balance sheet layouts use the same
        /// shape with extra columns.
        /// </summary>
        private static FinancialStatementReports FillDataRecordCostOfSales(IDataRecord myDataRecord)
        {
            // A new entity is built for each row, so no value carries over from the previous row.
            // Any field this method does not read keeps whatever default the entity gives it.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // sort_by is copied but never used to reorder anything. The collection keeps exactly
            // the order in which the reader returns the rows, so the display order is set by the
            // procedure.
            myObjFS.mSortBy = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sort_by"));
            myObjFS.mGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_name"));
            myObjFS.mTitleName = myDataRecord.GetString(myDataRecord.GetOrdinal("title_name"));
            // The amount is taken as returned, with no rounding and no change of sign. Nothing in
            // this method decides whether a figure counts as a debit or a credit.
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            // left_value is only copied into mLeftValue. No amount is moved or negated because of
            // it here, so the procedure must already return each amount in the form the layout
            // shows.
            myObjFS.mLeftValue = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("left_value"));
            // group_no is read next to group_name, so rows in one group carry both the number and
            // the text. The two are never checked against each other, so a mismatch from the
            // procedure passes straight through.
            myObjFS.mGroupNo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("group_no"));
           

            return myObjFS;

        }

        /// <summary>
        /// Group-name ledger row. It matches FillDataRecordGeneralLedger except that the SI and OR
        /// numbers are not read, so the group procedure need not return them.
        /// </summary>
        private static FinancialStatementReports FillDataRecordGeneralLedgerGroupName(IDataRecord myDataRecord)
        {
            // Used only by GetListGeneralLedgerByGroup. Because each call builds a fresh entity,
            // the SI and OR number fields of these rows keep the entity's defaults rather than any
            // value from another ledger call.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // The ledger procedures return m-prefixed column names such as mAccountId and
            // mNormalBalance, unlike the snake_case names of the statement procedures. Each name
            // looked up here must match what the group procedure returns.
            myObjFS.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("mAccountId"));
            myObjFS.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("mNormalBalance"));
            // Only the calendar date is kept, and the time is always left at midnight. For
            // example, 2016-05-04 14:30 becomes 2016-05-04 00:00.
            myObjFS.mPreparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("mDateCreated")).Date;
            // mReferenceNo goes into mTrxNo, the same field the journal mappers fill from trx_no.
            // Ledger rows and journal rows therefore expose their reference number through one
            // property.
            myObjFS.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("mReferenceNo"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("mPayeeName"));
            myObjFS.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("mDescription"));
            myObjFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("mAccountCode"));
            myObjFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("mAccountTitle"));
            // Debit and credit stay in separate fields. No running balance and no net amount is
            // worked out in this mapper.
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("mDebitAmount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("mCreditAmount"));
            // Month and Year arrive as separate integers, so rows can be grouped by period without
            // taking the date apart.
            myObjFS.mMonth = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Month"));
            myObjFS.mYear = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Year"));
            // IsToDateDebit and IsToDateCredit are read with GetDouble, so the procedure must
            // return them as floating-point numbers and not as bit values.
            myObjFS.mIsToDateDebit = myDataRecord.GetDouble(myDataRecord.GetOrdinal("IsToDateDebit"));
            myObjFS.mIsToDateCredit = myDataRecord.GetDouble(myDataRecord.GetOrdinal("IsToDateCredit"));

            return myObjFS;

        }
        /// <summary>
        /// Summary row per account group; the Details variants add the chart of account code and
        /// name.
        /// </summary>
        private static FinancialStatementReports FillDataRecordIncomeStatementIncome(IDataRecord myDataRecord)
        {
            // Used only by GetListIncomeStatementIncome. FillDataRecordIncomeStatementExpenses,
            // FillDataRecordBalanceSheetAssets and FillDataRecordBalanceSheetLiabilitiesEquity
            // read the same five columns into the same five fields, so rows from all four lists
            // look alike.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            // account_classification_id_name lands in mAccountClassification. That field name
            // lacks the IdName suffix the other three name fields carry, so code that reads the
            // classification must use this exact field.
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            // amount is the only number on the row and is copied as the procedure gives it.
            // Nothing is summed across rows here, so any group total or grand total comes from the
            // procedure or from code that walks the collection.
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));

            return myObjFS;

        }

        /// <summary>
        /// Cash disbursement line. The header fields repeat on each detail line, and remarks and
        /// detail_remarks are kept apart.
        /// </summary>
        private static FinancialStatementReports FillDataRecordCashDisbursement(IDataRecord myDataRecord)
        {
            // Called once per reader row by GetListCashDisbursement, which reads
            // qaQt_spCashDisbursementSearchList. It must only be called after Read has returned
            // true.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            // transaction_date goes into mDateCreated with its time of day kept. The ledger
            // mappers work differently and cut their dates back to midnight.
            myObjFS.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
            // cancelled_by is read with GetString. A voucher that was never cancelled still needs
            // a non-NULL value from the procedure, such as an empty string, or the row throws.
            myObjFS.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            // The payee TIN goes into mTinNo, the same field the tax listing mappers use for
            // customer and supplier TINs.
            myObjFS.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_tin_no"));
            myObjFS.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myObjFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myObjFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myObjFS.mRemarks2 = myDataRecord.GetString(myDataRecord.GetOrdinal("detail_remarks"));

            // Both amounts are read on every line. A line that only debits must still return zero,
            // not NULL, for credit_amount, or GetDouble throws for that row.
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

            return myObjFS;

        }

        /// <summary>
        /// Cash receipt line, read from the same columns as the cash disbursement line.
        /// </summary>
        private static FinancialStatementReports FillDataRecordCashReceiptJournal(IDataRecord myDataRecord)
        {
            // Used by GetListCashReceiptJournal for qaQt_spCashReceiptSearchList. This mapper and
            // FillDataRecordCashDisbursement are separate copies, so a column rename in one
            // procedure needs only its own mapper changed.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myObjFS.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
            // cancelled_by is copied as text and rows are not filtered on it here. A cancelled
            // receipt appears in the list whenever the procedure returns it.
            myObjFS.mCancelledBy = myDataRecord.GetString(myDataRecord.GetOrdinal("cancelled_by"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));
            myObjFS.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_tin_no"));
            myObjFS.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myObjFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myObjFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            myObjFS.mRemarks2 = myDataRecord.GetString(myDataRecord.GetOrdinal("detail_remarks"));

            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

            return myObjFS;

        }

        /// <summary>
        /// Detail row for the income side: the five summary columns plus coa_code and coa_name,
        /// read into mCoaCode and mCoaName. Used by GetListIncomeStatementIncomeDetails. A
        /// procedure that returns only the summary columns makes GetOrdinal throw on the first row
        /// here.
        /// </summary>
        private static FinancialStatementReports FillDataRecordIncomeStatementIncomeDetails(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mCoaCode = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_code"));
            myObjFS.mCoaName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_name"));

            return myObjFS;

        }
        /// <summary>
        /// Reads the same five columns into the same fields as FillDataRecordIncomeStatementIncome
        /// and is used by GetListIncomeStatementExpenses. Income rows and expense rows can be told
        /// apart only by their category names or by the list they came from.
        /// </summary>
        private static FinancialStatementReports FillDataRecordIncomeStatementExpenses(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));

            return myObjFS;

        }

        /// <summary>
        /// Expense detail row used by GetListIncomeStatementExpensesDetails. It fills the same
        /// seven fields as the income detail mapper, so rows from both detail lists carry one
        /// identical set of properties.
        /// </summary>
        private static FinancialStatementReports FillDataRecordIncomeStatementExpensesDetails(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mCoaCode = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_code"));
            myObjFS.mCoaName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_name"));

            return myObjFS;

        }

        /// <summary>
        /// Full ledger row used by both GetListGeneralLedger and GetListSubsidiaryLedger. Any
        /// procedure routed here must return mSiNo and mOrNo as non-NULL text in addition to the
        /// columns the group-name mapper reads.
        /// </summary>
        private static FinancialStatementReports FillDataRecordGeneralLedger(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // mAccountId becomes mChartOfAccountId, the same field the closing and post-closing
            // mappers fill from coa_id.
            myObjFS.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("mAccountId"));
            myObjFS.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("mNormalBalance"));
            // Same as the group-name ledger: the time of day is dropped.
            myObjFS.mPreparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("mDateCreated")).Date;
            myObjFS.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("mReferenceNo"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("mPayeeName"));
            myObjFS.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("mDescription"));
            // The SI and OR numbers are read with GetString. The procedure must return them as
            // character data, and any leading zeros in that text are kept as they are.
            myObjFS.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("mSiNo"));
            myObjFS.mOrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("mOrNo"));
            myObjFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("mAccountCode"));
            myObjFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("mAccountTitle"));
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("mDebitAmount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("mCreditAmount"));
            myObjFS.mMonth = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Month"));
            myObjFS.mYear = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Year"));
            myObjFS.mIsToDateDebit = myDataRecord.GetDouble(myDataRecord.GetOrdinal("IsToDateDebit"));
            myObjFS.mIsToDateCredit = myDataRecord.GetDouble(myDataRecord.GetOrdinal("IsToDateCredit"));

            return myObjFS;

        }

        /// <summary>
        /// Summary row for qaQt_spFSBalanceSheetAssets, read into the same five fields as the
        /// income statement summary. The amount keeps the sign the procedure gives it.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBalanceSheetAssets(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));

            return myObjFS;

        }

        /// <summary>
        /// Asset detail row. Columns are looked up by name, so reading coa_code and coa_name before
        /// amount has no effect on which value goes into which field.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBalanceSheetAssetsDetails(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mCoaCode = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_code"));
            myObjFS.mCoaName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));

            return myObjFS;

        }

        /// <summary>
        /// Liabilities and equity summary row. The fields are the same as on the asset side, and
        /// nothing on the row marks which side it belongs to except the text in the category
        /// columns.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBalanceSheetLiabilitiesEquity(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));

            return myObjFS;

        }

        /// <summary>
        /// Detail row for GetListBalanceSheetLiabilitiesEquityDetails. It reads the same seven
        /// columns as the asset detail mapper, in a different order that does not matter because
        /// each read is by name.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBalanceSheetLiabilitiesEquityDetails(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mCoaCode = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_code"));
            myObjFS.mCoaName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_name"));

            return myObjFS;

        }
        
        /// <summary>
        /// Trial balance row per chart of account with separate debit and credit totals.
        /// </summary>
        private static FinancialStatementReports FillDataRecordTrialBalance(IDataRecord myDataRecord)
        {
            // One row per account for GetListTrialBalance. coa_id is kept in mCoaId, while the
            // closing mappers put their coa_id into mChartOfAccountId. Code that matches accounts
            // across these reports must read the right field for each list.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mCoaId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mCoaCode = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_code"));
            myObjFS.mCoaName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_name"));
            // Debit and credit totals are copied separately and their difference is not worked
            // out. To see whether the trial balance agrees, sum both fields across the returned
            // collection. For example, debits of 500 and 300 against credits of 800 give 800 on
            // each side.
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

            return myObjFS;

        }

        /// <summary>
        /// Column names contain spaces and must match the procedure's aliases exactly.
        /// </summary>
        private static FinancialStatementReports FillDataRecordSalesJournal(IDataRecord myDataRecord)
        {
            // Used by GetSalesJournalData. The first five reads use typed getters and throw on a
            // missing or NULL value. The account columns after them go through GetDecimalSafe and
            // default to zero.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // Date keeps any time part in mDate. It is not cut back to midnight the way the ledger
            // dates are.
            myObjFS.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("Date"));
            // Customer Name and Customer TIN go into the general mName and mTin fields, which the
            // purchase journal fills with supplier values.
            myObjFS.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("Customer Name"));
            myObjFS.mTin = myDataRecord.GetString(myDataRecord.GetOrdinal("Customer TIN"));
            myObjFS.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("Description"));
            // Ref No lands in mNumber, the same field the memo journal fills from its number
            // column.
            myObjFS.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("Ref No"));
            // The account columns of the sales journal are read through GetDecimalSafe, so an
            // account with no entries in the period, or no column at all, shows as zero.
            myObjFS.mAccountsReceivableTrade = GetDecimalSafe(myDataRecord , "Accounts Receivable - Trade");
            myObjFS.mAdvancesFromCustomer = GetDecimalSafe(myDataRecord, "Advances from Customer"); 
            myObjFS.mDeferredOutputTax = GetDecimalSafe(myDataRecord, "Deferred Output Tax"); 
            myObjFS.mOutputTax = GetDecimalSafe(myDataRecord, "Output Tax"); 
            // Only these five account names are looked up. Any other account column the procedure
            // returns, such as a further sales account, is ignored by this mapper.
            myObjFS.mSalesLocal = GetDecimalSafe(myDataRecord, "Sales Local");


            return myObjFS;

        }


        /// <summary>
        /// Beginning, received, issued and ending figures per item. The ending values are read as
        /// returned, not computed here.
        /// </summary>
        private static FinancialStatementReports FillDataInventory(IDataRecord myDataRecord)
        {
            // Used by GetInventory. All twelve reads are typed, so unlike the sales and purchase
            // journals a missing or NULL figure throws instead of reading as zero.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myObjFS.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myObjFS.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myObjFS.mBeginningQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("beginning_qty"));
            myObjFS.mBeginningAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("beginning_amount"));
            myObjFS.mReceivedQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("received_qty"));
            myObjFS.mReceivedAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("received_amount"));
            myObjFS.mIssuedQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("issued_qty"));
            // issued_price goes into mIssuedPrice. No issued total is computed from it and
            // issued_qty, so the issued side carries a price where the received side carries an
            // amount.
            myObjFS.mIssuedPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("issued_price"));
            myObjFS.mEndingUnitQty = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ending_qty"));
            myObjFS.mEndingUnitCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ending_unit_cost"));
            myObjFS.mEndingTotalCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ending_total_cost"));

            return myObjFS;

        }

        /// <summary>
        /// Column names contain spaces and must match exactly, as in the sales journal.
        /// </summary>
        private static FinancialStatementReports FillDataRecordPurchaseJournal(IDataRecord myDataRecord)
        {
            // Used by GetPurchaseJournalData. Supplier Name and Supplier TIN fill the same mName
            // and mTin fields that the sales journal uses for customers.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("Date"));
            myObjFS.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("Supplier Name"));
            myObjFS.mTin = myDataRecord.GetString(myDataRecord.GetOrdinal("Supplier TIN"));
            myObjFS.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("Description"));
            myObjFS.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("Ref No"));
            // Accounts Payable Trade has no dash, while the sales journal's receivable column
            // does. Each name must match its own procedure's alias character for character.
            myObjFS.mAccountsPayableTrade = GetDecimalSafe(myDataRecord, "Accounts Payable Trade");
            // The withholding column is looked up as Withholding Tax Expanded and stored in
            // mWithholdingTax. Any other withholding column in the result is not read.
            myObjFS.mWithholdingTax = GetDecimalSafe(myDataRecord, "Withholding Tax Expanded");
            // Input Tax is read directly as a double, unlike its neighbours. The column must
            // always be present and non-NULL as a float, or the row throws.
            myObjFS.mInputTax = myDataRecord.GetDouble(myDataRecord.GetOrdinal("Input Tax"));
            // Inventory goes through GetDecimalSafe, so a period with no inventory postings gives
            // 0 here without an error.
            myObjFS.mInventory = GetDecimalSafe(myDataRecord, "Inventory");
           


            return myObjFS;

        }

        /// <summary>
        /// One account line per row; the purchase order, receiving and invoice numbers are kept as
        /// strings.
        /// </summary>
        private static FinancialStatementReports FillDataRecordPurchaseJournalOthers(IDataRecord myDataRecord)
        {
            // Used by GetPurchaseJournalDataOthers. Its columns are lower-case snake_case rather
            // than the spaced headings of the main purchase journal, and every read is typed, so
            // none of them defaults to zero.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // date keeps its time part in mDate, as in the other journal mappers.
            myObjFS.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myObjFS.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myObjFS.mTin = myDataRecord.GetString(myDataRecord.GetOrdinal("tin"));
            // The purchase order, receiving report and invoice numbers each get their own field,
            // and none of them is checked against another row.
            myObjFS.mPOnumber = myDataRecord.GetString(myDataRecord.GetOrdinal("po_number"));
            myObjFS.mRRnumber = myDataRecord.GetString(myDataRecord.GetOrdinal("rr_number"));
            myObjFS.mInvoicenumber = myDataRecord.GetString(myDataRecord.GetOrdinal("invoice_number"));
            myObjFS.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));
            // account_title goes into mAccountTitle, a separate field from the
            // mChartOfAccountIdName that the cash and general journals use for the account name.
            myObjFS.mAccountTitle = myDataRecord.GetString(myDataRecord.GetOrdinal("account_title"));
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));

    
            return myObjFS;

        }

        

        


        /// <summary>
        /// Same as the cost of sales shape, with classification_name added.
        /// </summary>
        private static FinancialStatementReports FillDataRecordCashFlow(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // As with the other layout mappers, mSortBy is copied but not applied, so rows stay in
            // the reader's order.
            myObjFS.mSortBy = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sort_by"));
            myObjFS.mGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_name"));
            // classification_name must be non-NULL text on every row of the cash flow result, or
            // GetString throws and the whole list fails.
            myObjFS.mClassificationName = myDataRecord.GetString(myDataRecord.GetOrdinal("classification_name"));
            myObjFS.mTitleName = myDataRecord.GetString(myDataRecord.GetOrdinal("title_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mLeftValue = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("left_value"));
            myObjFS.mGroupNo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("group_no"));
           

            return myObjFS;

        }

        /// <summary>
        /// Fills mChartOfAccountIdCode and mCoaCode from the same coa_code column, and the two name
        /// fields from coa_name, so either pair can be used for display.
        /// </summary>
        private static FinancialStatementReports FillDataRecordPostClosing(IDataRecord myDataRecord)
        {
            // Used by GetListPostClosing. It begins with the same seven columns as
            // FillDataRecordClosingEntryPopulate and adds the four category names and the coa
            // pair.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
            myObjFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_code"));
            myObjFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            // normal_balance is copied as a bool, and the amount is not re-signed from it here.
            myObjFS.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
            myObjFS.mAccountCategoryIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_category_id_name"));
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type_id_name"));
            myObjFS.mAccountClassification = myDataRecord.GetString(myDataRecord.GetOrdinal("account_classification_id_name"));
            myObjFS.mAccountGroupIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_group_id_name"));
            myObjFS.mCoaCode = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_code"));
            myObjFS.mCoaName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_name"));
            return myObjFS;

        }

        /// <summary>
        /// Accounts and balances used to build closing entries. The normal_balance flag tells which
        /// side the balance sits on.
        /// </summary>
        private static FinancialStatementReports FillDataRecordClosingEntryPopulate(IDataRecord myDataRecord)
        {
            // Used by GetListClosingEntryPopulate. The net amount and the debit and credit split
            // are all read, and this method does not check that they agree.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("coa_id"));
            myObjFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_code"));
            myObjFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("coa_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
           
            return myObjFS;

        }


        /// <summary>
        /// General journal line keyed by id, with debit and credit amounts.
        /// </summary>
        private static FinancialStatementReports FillDataRecordGeneralJournal(IDataRecord myDataRecord)
        {
            // Used by GetListGeneralJournal. Each reader row becomes its own entry, and nothing
            // here groups rows that share a trx_no.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            // date_created keeps its time of day in mDateCreated.
            myObjFS.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myObjFS.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no"));
            myObjFS.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myObjFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_code"));
            myObjFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            // Debit and credit are both required on every line; a line on one side must return
            // zero for the other.
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit_amount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit_amount"));
           
            return myObjFS;

        }
        /// <summary>
        /// Returns zero when the column is absent or NULL, so a report whose columns vary with the
        /// data still fills every field. The sales and purchase journals use it for their account
        /// columns, which may not all come back for a given period.
        /// </summary>
        private static decimal GetDecimalSafe(IDataRecord record, string columnName)
        {
            // -1 is only a starting value. Every path that reaches IsDBNull has already replaced
            // it with a real ordinal, because the catch block returns early.
            int myOrdinal = -1;
            try
            {
                // Only IndexOutOfRangeException is caught, the exception GetOrdinal raises for an
                // unknown name. Any other failure while reading the column still reaches the
                // caller.
                myOrdinal = record.GetOrdinal(columnName);
            }
            catch (IndexOutOfRangeException) { return Decimal.Zero; }
           
            // A column that is present but NULL also reads as zero, so a row with no amount for
            // this account adds nothing to the totals.
            if (!(record.IsDBNull(myOrdinal)))
            {
                // GetDecimal expects the column to come back as a decimal. A float or money column
                // stored in another type will not convert here.
                return record.GetDecimal(myOrdinal);
            }
            // Traced: with Output Tax holding 120.50 the method returns 120.50m. With the column
            // NULL, or not in the result at all, it returns 0m.
            return Decimal.Zero;
        }

        /// <summary>
        /// Same as the cost of sales shape, with padding_left added for indentation.
        /// </summary>
        private static FinancialStatementReports FillDataRecordIncomeStatementDetailed(IDataRecord myDataRecord)
        {
            // Used by GetListIncomeStatementDetailed.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mSortBy = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sort_by"));
            myObjFS.mGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_name"));
            myObjFS.mTitleName = myDataRecord.GetString(myDataRecord.GetOrdinal("title_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mLeftValue = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("left_value"));
            myObjFS.mGroupNo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("group_no"));
            // padding_left is read as an Int32 and copied. The method works out no indentation
            // from group_no or sort_by, so the procedure must supply it for every row.
            myObjFS.mPaddingLeft = myDataRecord.GetInt32(myDataRecord.GetOrdinal("padding_left"));

            return myObjFS;

        }


        /// <summary>
        /// Same as the cost of sales shape, with account_type mapped into mAccountTypeIdName.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBalanceSheetDetailed(IDataRecord myDataRecord)
        {
            // Used by GetListBalanceSheetDetailed.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mSortBy = myDataRecord.GetInt32(myDataRecord.GetOrdinal("sort_by"));
            // The column is account_type here, not account_type_id_name as in the balance sheet
            // summary mappers, though both end up in mAccountTypeIdName.
            myObjFS.mAccountTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("account_type"));
            myObjFS.mGroupName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_name"));
            myObjFS.mTitleName = myDataRecord.GetString(myDataRecord.GetOrdinal("title_name"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mLeftValue = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("left_value"));
            myObjFS.mGroupNo = myDataRecord.GetInt32(myDataRecord.GetOrdinal("group_no"));

            return myObjFS;

        }

        /// <summary>
        /// Memo journal line: quantity as Int32, price as decimal and amount as double.
        /// </summary>
        private static FinancialStatementReports FillDataRecordMemoJournal(IDataRecord myDataRecord)
        {
            // Shared by all four memo procedures chosen in GetMemoJournalData. Purchasing and
            // sales memos, debit or credit, all fill the same fields.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myObjFS.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myObjFS.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            // quantity is read with GetInt32, so the procedure must return whole numbers typed as
            // int. A decimal quantity column throws here.
            myObjFS.mQuantity = myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            myObjFS.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            myObjFS.mPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            // Nothing is multiplied here. For a quantity of 3 and a price of 10.00, mAmount holds
            // whatever the amount column says, not a product computed in this method.
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            // product_code and product_name go into the general mCode and mDescription fields, the
            // same fields other journals use for codes and descriptions.
            myObjFS.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code"));
            myObjFS.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            myObjFS.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));

            return myObjFS;

        }

        /// <summary>
        /// Monthly withholding rows per payee and tax code. Both the company name and the
        /// individual name are kept, so the report can show either one.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBIRMAP(IDataRecord myDataRecord)
        {
            // Used by GetListBIRMAP. The file form of this data comes from GetListBIRMAPDAT
            // through a separate procedure and is not mapped by this method.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myObjFS.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tin"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            myObjFS.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name_individual"));
            myObjFS.mAtcCode = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_code"));
            myObjFS.mAtcRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_remarks"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            // tax_rate is copied as returned. amount_tax is read from its own column rather than
            // derived from amount and rate here.
            myObjFS.mTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_rate"));
            myObjFS.mAmountTax = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_tax"));

            return myObjFS;

        }

        /// <summary>
        /// Importation row. The two dates are stored as text, with an empty string meaning the date
        /// is NULL.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBIRImportation(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // id is required as an Int32 on every importation row.
            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            // taxable_date is read with GetDateTime into mDateCreated. Only the release and
            // importation dates below are allowed to be NULL.
            myObjFS.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("taxable_date"));
            // import_entry_no is stored in mTrxNo, the field other mappers use for transaction or
            // reference numbers.
            myObjFS.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("import_entry_no"));
            myObjFS.mStartDateName = string.Empty;
            // The release date is optional. It becomes an empty string when NULL; otherwise it is
            // text in MM/dd/yyyy form. Reading it through GetDateTime without this check would
            // throw on NULL.
            if (myDataRecord["date_released"] != DBNull.Value) myObjFS.mStartDateName = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_released")).ToString("MM/dd/yyyy");
            myObjFS.mEndDateName = string.Empty;
            // The importation date follows the same rule as the release date: empty when NULL,
            // MM/dd/yyyy text otherwise.
            if (myDataRecord["date_importation"] != DBNull.Value) myObjFS.mEndDateName = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_importation")).ToString("MM/dd/yyyy");
            // supplier_name goes into mPayeeInformationName, the field most mappers here use for
            // the counterparty name.
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myObjFS.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            // The landed, foreign and customs release costs and the import and export amounts are
            // five separate doubles. None of them is derived from another in this method.
            myObjFS.mLandedCost = myDataRecord.GetDouble(myDataRecord.GetOrdinal("landed_cost"));
            myObjFS.mForeignCost = myDataRecord.GetDouble(myDataRecord.GetOrdinal("foreign_cost"));
            myObjFS.mReleaseFromCustom = myDataRecord.GetDouble(myDataRecord.GetOrdinal("release_from_custom"));
            myObjFS.mImportAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("import_amount"));
            myObjFS.mExportAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("export_amount"));


            return myObjFS;

        }

        /// <summary>
        /// Withholding tax row: tax_withheld goes into mAmountTax and the period into mMonthYear as
        /// text.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBIRSawt(IDataRecord myDataRecord)
        {
            // Used by GetListBIRSawt.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            // month_year is kept as the procedure's text with no date parsing, so its format is
            // whatever the procedure sends.
            myObjFS.mMonthYear = myDataRecord.GetString(myDataRecord.GetOrdinal("month_year"));
            myObjFS.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myObjFS.mAtcCode = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_code"));
            myObjFS.mAtcRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_remarks"));
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_rate"));
            myObjFS.mAmountTax = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_withheld"));
            // si_no is the only document number this row carries, and it is read as text into
            // mSiNo.
            myObjFS.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("si_no"));

            return myObjFS;

        }

        /// <summary>
        /// Sales listing row with two address columns and the exempt, zero-rated and taxable
        /// amounts.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBIRSLSales(IDataRecord myDataRecord)
        {
            // Used by GetListBIRSLSales; rows keep the procedure's order.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myObjFS.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myObjFS.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            myObjFS.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_address"));
            // customer_address2 must be non-NULL like the first address. A customer with one
            // address line needs an empty string from the procedure.
            myObjFS.mAddress2 = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_address2"));
            // The gross, exempt, zero-rated, taxable, output tax and gross taxable amounts are
            // each read as given. This method checks no sum among them.
            myObjFS.mGrossAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("gross_amount"));
            myObjFS.mExemptSales = myDataRecord.GetDouble(myDataRecord.GetOrdinal("exempt_sales"));
            myObjFS.mZeroRatedAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("zero_rated_amount"));
            myObjFS.mAmountTaxableSales = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_taxable_sales"));
            myObjFS.mAmountOutputTax = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_output_tax"));
            myObjFS.mAmountGrossTaxableSales = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_gross_taxable_sales"));
   
            return myObjFS;

        }

        /// <summary>
        /// Purchase listing row. It reads the company name and the individual name parts, then
        /// chooses which one to show.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBIRSLPurchase(IDataRecord myDataRecord)
        {
            // Used by GetListBIRSLPurchase.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myObjFS.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myObjFS.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tin"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            myObjFS.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_address"));
            myObjFS.mGrossAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("gross_amount"));
            myObjFS.mExemptPurchase = myDataRecord.GetDouble(myDataRecord.GetOrdinal("exempt_purchase"));
            myObjFS.mZeroRatedAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("zero_rated"));
            // The four purchase breakdowns and the input tax are separate doubles, and none is
            // recomputed here.
            myObjFS.mTaxablePurchase = myDataRecord.GetDouble(myDataRecord.GetOrdinal("taxable_purchases"));
            myObjFS.mPurchaseOfService = myDataRecord.GetDouble(myDataRecord.GetOrdinal("purchase_of_service"));
            myObjFS.mPurchaseOfCapitalGoods = myDataRecord.GetDouble(myDataRecord.GetOrdinal("purchase_of_capital_goods"));
            myObjFS.mPurchaseOfGoodsOtherThanCapital = myDataRecord.GetDouble(myDataRecord.GetOrdinal("purchase_of_goods_other_than_capital"));
            myObjFS.mInputTax = myDataRecord.GetDouble(myDataRecord.GetOrdinal("input_tax"));
            myObjFS.mGrossTaxablePurchase = myDataRecord.GetDouble(myDataRecord.GetOrdinal("gross_taxable_purchase"));
            // is_individual must be a non-NULL bit. Its value decides which of the two names the
            // row keeps further down.
            myObjFS.mIsIndividual = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_individual"));
            myObjFS.mLastname = myDataRecord.GetString(myDataRecord.GetOrdinal("lastname"));
            myObjFS.mFirstname = myDataRecord.GetString(myDataRecord.GetOrdinal("firstname"));
            myObjFS.mMiddlename = myDataRecord.GetString(myDataRecord.GetOrdinal("middlename"));

            // Set up front so non-individual rows carry an empty string rather than a leftover
            // value.
            myObjFS.mName= string.Empty;

            // For an individual payee the display name is built from the name parts and the
            // company name is cleared, so the report shows exactly one of the two. Otherwise mName
            // stays empty and the company name is kept. For example, the parts "Last", "First" and
            // "Middle" give "Last, First Middle".
            if (myObjFS.mIsIndividual)
            {
                myObjFS.mPayeeInformationName = string.Empty;
                // The parts are joined as they come. An empty middle name leaves a trailing space,
                // and all three columns must be non-NULL or GetString throws before this point.
                myObjFS.mName = myObjFS.mLastname + ", " + myObjFS.mFirstname + " " + myObjFS.mMiddlename;
            }

            return myObjFS;

        }

        /// <summary>
        /// Certificate row per supplier and tax code with three monthly amounts.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBIR2307(IDataRecord myDataRecord)
        {
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // supplier_tin and supplier_name fill the same mTinNo and mPayeeInformationName fields
            // that the customer-based tax rows use.
            myObjFS.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_tin"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myObjFS.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_address"));
            myObjFS.mAtcRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_remarks"));
            myObjFS.mAtcCode = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_code"));
            myObjFS.mTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_withheld"));
            // The three monthly amounts are separate doubles and no quarter total is computed. For
            // example, 100, 200 and 300 make 600 only if a consumer adds mFirstMonth, mSecondMonth
            // and mThirdMonth.
            myObjFS.mFirstMonth = myDataRecord.GetDouble(myDataRecord.GetOrdinal("first_month"));
            myObjFS.mSecondMonth = myDataRecord.GetDouble(myDataRecord.GetOrdinal("second_month"));
            myObjFS.mThirdMonth = myDataRecord.GetDouble(myDataRecord.GetOrdinal("third_month"));

            return myObjFS;

        }

        /// <summary>
        /// Shares the ledger columns with FillDataRecordGeneralLedger and adds the parent account
        /// id, code and name. All of them must be non-NULL.
        /// </summary>
        private static FinancialStatementReports FillDataRecordGeneralLedgerByPayeeInformation(IDataRecord myDataRecord)
        {
            // Used by GetListGeneralLedgerByPayeeInformation for both of its procedure variants,
            // so the GL and Sub results must share one column set.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("mAccountId"));
            myObjFS.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("mNormalBalance"));
            // As in the other ledgers, only the calendar date is kept, at midnight.
            myObjFS.mPreparedByDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("mDateCreated")).Date;
            myObjFS.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("mReferenceNo"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("mPayeeName"));
            myObjFS.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("mDescription"));
            myObjFS.mSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("mSiNo"));
            myObjFS.mOrNo = myDataRecord.GetString(myDataRecord.GetOrdinal("mOrNo"));
            myObjFS.mChartOfAccountIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("mAccountCode"));
            myObjFS.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("mAccountTitle"));
            myObjFS.mDebitAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("mDebitAmount"));
            myObjFS.mCreditAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("mCreditAmount"));
            myObjFS.mMonth = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Month"));
            myObjFS.mYear = myDataRecord.GetInt32(myDataRecord.GetOrdinal("Year"));
            myObjFS.mIsToDateDebit = myDataRecord.GetDouble(myDataRecord.GetOrdinal("IsToDateDebit"));
            myObjFS.mIsToDateCredit = myDataRecord.GetDouble(myDataRecord.GetOrdinal("IsToDateCredit"));
            //parent account details
            myObjFS.mParentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("parent_id"));
            myObjFS.mParentIdCode = myDataRecord.GetString(myDataRecord.GetOrdinal("parent_id_code"));
            myObjFS.mParentIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("parent_id_name"));
           
            return myObjFS;

        }

        /// <summary>
        /// Search list row: account id and display name only.
        /// </summary>
        private static FinancialStatementReports FillDataRecordGeneralLedgerByAccount(IDataRecord myDataRecord)
        {
            // Used by GetListGeneralLedgerSearchListByAccount.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // chart_of_account_id goes into the generic mId, not mChartOfAccountId. Code reading
            // the pick list must use mId as the account key.
            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
            // The account name is stored in mCodeName.
            myObjFS.mCodeName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name"));
            
            return myObjFS;

        }

        /// <summary>
        /// Search list row: payee id and name only.
        /// </summary>
        private static FinancialStatementReports FillDataRecordGeneralLedgerByPayee(IDataRecord myDataRecord)
        {
            // Used by GetListGeneralLedgerSearchListByPayee.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            // The payee id goes into mId and its name below into mName, the same two fields the
            // account pick list uses for id and label, apart from mCodeName.
            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information"));
            myObjFS.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("payee_information_name"));

            return myObjFS;

        }


        /// <summary>
        /// Maps the three monthly blocks (fq, sq, tq) separately; the totals are read from their
        /// own columns and are not summed here.
        /// </summary>
        private static FinancialStatementReports FillDataRecordBIRQMAP(IDataRecord myDataRecord)
        {
            // Used by GetListBIRQMAP.
            FinancialStatementReports myObjFS = new FinancialStatementReports();

            myObjFS.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myObjFS.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_tin"));
            myObjFS.mPayeeInformationName = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name"));
            myObjFS.mPayeeInformationPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("customer_name_individual"));
            myObjFS.mAtcCode = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_code"));
            myObjFS.mAtcRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("atc_remarks"));
            // The fq, sq and tq blocks each read amount, tax rate and tax withheld into their own
            // three fields, all as non-NULL doubles.
            myObjFS.mFqAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("fq_amount"));
            myObjFS.mFqTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("fq_tax_rate"));
            myObjFS.mFqTaxWithheld = myDataRecord.GetDouble(myDataRecord.GetOrdinal("fq_tax_withheld"));
            myObjFS.mSqAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("sq_amount"));
            myObjFS.mSqTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("sq_tax_rate"));
            myObjFS.mSqTaxWithheld = myDataRecord.GetDouble(myDataRecord.GetOrdinal("sq_tax_withheld"));
            myObjFS.mTqAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tq_amount"));
            myObjFS.mTqTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tq_tax_rate"));
            myObjFS.mTqTaxWithheld = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tq_tax_withheld"));
            // amount and amount_tax_withheld hold the quarter totals as returned. For example,
            // monthly amounts of 100, 200 and 300 show here as 600 only if the procedure summed
            // them.
            myObjFS.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            myObjFS.mAmountTax = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount_tax_withheld"));

            return myObjFS;

        }


        /// <summary>
        /// Get list for the trial balance
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListTrialBalance(FinancialStatementReportsCriteria criteria)
        {

            // Starts as an empty collection, so a result with no rows returns an empty collection
            // and never null. The same pattern holds in every list method below.
            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            // AppConfiguration.CreateCommand supplies the command with a connection already
            // attached, which the Connection.Open call relies on. The using block disposes the
            // command when the method leaves, whether it succeeds or throws.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                // With StoredProcedure, CommandText holds a bare procedure name and the parameters
                // added below are passed to it by name.
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSTrialBalance";

                // The dates come straight from the criteria as DateTime values. Whether the end
                // date covers its whole day is decided inside the procedure.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // The company and branch ids narrow the result to one entity. What a zero id means
                // is left to the procedure.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                // The connection comes back from CreateCommand unopened and is opened here. It is
                // closed explicitly after the reader's using block; if an exception is thrown,
                // that close line is not reached.
                myCommand.Connection.Open();

                // ExecuteReader runs the procedure. A wrong procedure name or parameter surfaces
                // here as an exception to the caller.
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    // The collection is created again only when rows exist, which leaves the
                    // result empty for a zero-row result. The reader is disposed by the using
                    // block either way.
                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        // Each Read moves to the next row, and FillDataRecordTrialBalance reads
                        // that current row. The mapper therefore belongs inside this loop and
                        // nowhere else.
                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordTrialBalance(myReader));
                        }

                        // Closes the reader before the using block disposes it; Dispose then runs
                        // on a reader that is already closed.
                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Runs qaQt_spFSBalanceSheetAssets with the date range, company and branch, and maps each
        /// row with FillDataRecordBalanceSheetAssets, following the same steps as
        /// GetListTrialBalance.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBalanceSheetAssets(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBalanceSheetAssets";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                // The connection must be open before ExecuteReader. Open comes after all
                // parameters are bound, and the parameters need no open connection to be added.
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBalanceSheetAssets(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Detail counterpart of GetListBalanceSheetAssets: the same four parameters, a different
        /// procedure, and FillDataRecordBalanceSheetAssetsDetails, which also needs coa_code and
        /// coa_name.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBalanceSheetAssetsDetails(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBalanceSheetAssetsDetails";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            // One bad row, such as a NULL coa_name, throws here and ends the loop.
                            // Rows already added are lost, because the exception leaves the method
                            // before the collection is returned.
                            myObjFSCollection.Add(FillDataRecordBalanceSheetAssetsDetails(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Same flow as the asset summary, reading qaQt_spFSBalanceSheetLiabilitiesEquity through
        /// FillDataRecordBalanceSheetLiabilitiesEquity.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBalanceSheetLiabilitiesEquity(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBalanceSheetLiabilitiesEquity";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBalanceSheetLiabilitiesEquity(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }


        /// <summary>
        /// Liabilities and equity detail rows, mapped by
        /// FillDataRecordBalanceSheetLiabilitiesEquityDetails with the same four parameters as the
        /// summary.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBalanceSheetLiabilitiesEquityDetails(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBalanceSheetLiabilitiesEquityDetails";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBalanceSheetLiabilitiesEquityDetails(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get list for the general ledger
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListGeneralLedger(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // qaQt_spFSGeneralLedger must return the m-prefixed ledger columns, including
                // mSiNo and mOrNo, that FillDataRecordGeneralLedger reads.
                myCommand.CommandText = "qaQt_spFSGeneralLedger";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                // Passes the account id as an Int32 parameter. What a zero or unset id means is up
                // to the procedure.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_id", criteria.mChartOfAccountId);

                // Five parameters are bound here, one more than the statement reports, because the
                // ledger is also filtered by account.
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordGeneralLedger(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Income summary rows from qaQt_spFSIncomeStatementIncome, mapped by
        /// FillDataRecordIncomeStatementIncome with the usual date, company and branch filters.
        /// </summary>
        public static FinancialStatementReportsCollection GetListIncomeStatementIncome(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSIncomeStatementIncome";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordIncomeStatementIncome(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Income detail rows. The procedure must add coa_code and coa_name to the summary columns,
        /// or the mapper throws on the first row.
        /// </summary>
        public static FinancialStatementReportsCollection GetListIncomeStatementIncomeDetails(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSIncomeStatementIncomeDetails";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordIncomeStatementIncomeDetails(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }


        /// <summary>
        /// Expense summary rows from qaQt_spFSIncomeStatementExpenses. Nothing here combines them
        /// with the income list, so net income is not computed in this class.
        /// </summary>
        public static FinancialStatementReportsCollection GetListIncomeStatementExpenses(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSIncomeStatementExpenses";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordIncomeStatementExpenses(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get list for the income statement expenses details
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListIncomeStatementExpensesDetails(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSIncomeStatementExpensesDetails";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            // The income and expense detail lists are fetched by separate calls,
                            // each with its own connection. Two calls can therefore see the data
                            // at different moments if postings change in between.
                            myObjFSCollection.Add(FillDataRecordIncomeStatementExpensesDetails(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get list for the general ledger by group
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListGeneralLedgerByGroup(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSGeneralLedgerByGroup";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                // Company and branch are passed as in the other ledgers. The group name below
                // takes the place of the account id that GetListGeneralLedger sends.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                // The group is passed by name as a string, not by id, so it must match the stored
                // group name text.
                Helpers.CreateParameter(myCommand, DbType.String, "@group_name", criteria.mAccountGroupIdName);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            // These rows go through the group-name mapper rather than
                            // FillDataRecordGeneralLedger, so the group procedure needs no mSiNo
                            // or mOrNo columns.
                            myObjFSCollection.Add(FillDataRecordGeneralLedgerGroupName(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get list for the cash disbursement journal
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListCashDisbursement(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // Rows from qaQt_spCashDisbursementSearchList must carry the header and detail
                // columns that FillDataRecordCashDisbursement reads, including detail_remarks and
                // cancelled_by.
                myCommand.CommandText = "qaQt_spCashDisbursementSearchList";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordCashDisbursement(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get list for the cash receipt journal
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListCashReceiptJournal(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // Rows from qaQt_spCashReceiptSearchList are mapped by
                // FillDataRecordCashReceiptJournal, which expects the same column names as the
                // disbursement side.
                myCommand.CommandText = "qaQt_spCashReceiptSearchList";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordCashReceiptJournal(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }


        /// <summary>
        /// Cost of sales layout rows from qaQt_spFSCostOfSales, mapped by FillDataRecordCostOfSales
        /// with the standard four filters.
        /// </summary>
        public static FinancialStatementReportsCollection GetListCostOfSales(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSCostOfSales";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordCostOfSales(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get sales journal data
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetSalesJournalData(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // The name includes the database and schema, so the call reaches a second database
                // through the same connection. That database must exist on the same server and be
                // readable by the configured login.
                myCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spFSSalesJournal";

                // The same four filters as the statements are passed, this time to the procedure
                // in the other database.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordSalesJournal(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Inventory book rows filtered only by start and end date. Quantities are read as Int32
        /// and amounts as decimal, so the procedure must return those exact types.
        /// </summary>
        public static FinancialStatementReportsCollection GetInventory(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spFSInventoryBook";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            // A row with any NULL figure, such as an item whose received_amount is
                            // NULL, throws here and abandons the whole list.
                            myObjFSCollection.Add(FillDataInventory(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get purchase journal data
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetPurchaseJournalData(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // Cross-database purchase journal procedure. Its result must include the spaced
                // column names that FillDataRecordPurchaseJournal looks up.
                myCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spFSPurchaseJournal";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                // transaction_book_id picks the book. GetPurchaseJournalDataOthers sends the same
                // criteria field, so one criteria object can drive both calls.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@transaction_book_id", criteria.mTransactionBookId);
                
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordPurchaseJournal(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Purchase journal lines for the other transaction books, one debit or credit line per
        /// account title, filtered by the book id in the criteria.
        /// </summary>
        public static FinancialStatementReportsCollection GetPurchaseJournalDataOthers(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // The other-books procedure returns snake_case columns, which suit
                // FillDataRecordPurchaseJournalOthers rather than the spaced-name purchase mapper.
                myCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spFSPurchaseJournalOtherBooks";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@transaction_book_id", criteria.mTransactionBookId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordPurchaseJournalOthers(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Detailed income statement layout from qaQt_spFSIncomeStatementDetailed. Each row needs
        /// padding_left in addition to the cost of sales layout columns.
        /// </summary>
        public static FinancialStatementReportsCollection GetListIncomeStatementDetailed(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSIncomeStatementDetailed";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordIncomeStatementDetailed(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Detailed balance sheet layout from qaQt_spFSBalanceSheetDetailed, mapped by
        /// FillDataRecordBalanceSheetDetailed, which needs an account_type column.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBalanceSheetDetailed(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBalanceSheetDetailed";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBalanceSheetDetailed(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Cash flow layout from qaQt_spFSCashFlow. Every row must include classification_name as
        /// well as the layout columns.
        /// </summary>
        public static FinancialStatementReportsCollection GetListCashFlow(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSCashFlow";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

            
                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordCashFlow(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get list for the general journal
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListGeneralJournal(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // qaQt_spFSGeneralJournal rows must carry id, date_created, trx_no, remarks, the
                // chart of account code and name, and both amounts.
                myCommand.CommandText = "qaQt_spFSGeneralJournal";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordGeneralJournal(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get list for the closing entry populate
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListClosingEntryPopulate(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // Only reads the accounts and balances for the period through
                // FillDataRecordClosingEntryPopulate. No closing entry is written by this method.
                myCommand.CommandText = "qaQt_spFSClosingEntryPopulate";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordClosingEntryPopulate(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Get list for the post closing
        /// </summary>
        /// <param name="criteria"></param>
        public static FinancialStatementReportsCollection GetListPostClosing(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // Runs the post-closing trial balance procedure and maps each row with
                // FillDataRecordPostClosing. The rows carry category names and mChartOfAccountId,
                // not the mCoaId key that GetListTrialBalance fills.
                myCommand.CommandText = "qaQt_spFSTrialBalancePostClosing";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordPostClosing(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Returns the debit or credit memo journal for purchasing or sales. Unlike most reports
        /// here, it filters only by date, with no company or branch. All four procedures must
        /// return the columns that FillDataRecordMemoJournal reads.
        /// </summary>
        public static FinancialStatementReportsCollection GetMemoJournalData(FinancialStatementReportsCriteria criteria, string mReportType, string mTransactionType)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;

                // Only these four exact, case-sensitive pairs of report type and transaction type
                // choose a procedure. Any other pair leaves CommandText unset, and ExecuteReader
                // then fails.
                if (mReportType == "Debit Memo" && mTransactionType == "Purchasing")
                    myCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spFSPurchasingDebitMemoJournal";
                else if (mReportType == "Credit Memo" && mTransactionType == "Purchasing")
                    myCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spFSPurchasingCreditMemoJournal";
                else if (mReportType == "Debit Memo" && mTransactionType == "Sales")
                    myCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spFSSalesDebitMemoJournal";
                else if (mReportType == "Credit Memo" && mTransactionType == "Sales")
                    myCommand.CommandText = "solrenexVellaza_db.dbo.syBa_spFSSalesCreditMemoJournal";
                

                // The date parameters are added whichever branch above ran, and no company or
                // branch parameter is sent to any of the four procedures.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordMemoJournal(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Monthly withholding rows from qaQt_spFSBIRMap, mapped by FillDataRecordBIRMAP with the
        /// standard four filters.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIRMAP(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRMap";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBIRMAP(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Returns the raw rows for the tax file, in the order and shape the procedure produces
        /// them. An empty result gives a table with its columns but no rows.
        /// </summary>
        public static DataTable GetListBIRMAPDAT(FinancialStatementReportsCriteria criteria)
        {

            // Starts with no columns. Load adds the columns from the reader's schema and then the
            // rows.
            DataTable myTable = new DataTable();


            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRMapDAT";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                myCommand.Connection.Open();

                // DataTable.Load reads every row and closes the reader, so the connection can be
                // closed on the next line. Column names and types come straight from the
                // procedure, and nothing maps them to entity fields.
                myTable.Load(myCommand.ExecuteReader()); 
            
                myCommand.Connection.Close();

            }

            return myTable;
        }

        /// <summary>
        /// Withholding tax rows from qaQt_spFSBIRSawt, one entity per row through
        /// FillDataRecordBIRSawt.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIRSawt(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRSawt";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBIRSawt(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Raw table for the withholding tax file; it follows the same Load pattern as the map
        /// file.
        /// </summary>
        public static DataTable GetListBIRSawtDAT(FinancialStatementReportsCriteria criteria)
        {

            // A new DataTable on each call, so repeated calls never mix rows from different
            // periods.
            DataTable myTable = new DataTable();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRSawtDAT";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                
                myCommand.Connection.Open();

                myTable.Load(myCommand.ExecuteReader());

                myCommand.Connection.Close();



            }

            return myTable;
        }

        /// <summary>
        /// Importation rows from qaQt_spFSBIRImportation. FillDataRecordBIRImportation turns the
        /// two optional dates into text.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIRImportation(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRImportation";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBIRImportation(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Sales listing rows from qaQt_spFSBIRSLSales, mapped by FillDataRecordBIRSLSales. The
        /// matching raw table comes from GetListBIRSLSalesDAT.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIRSLSales(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRSLSales";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBIRSLSales(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Raw table for the importation file; it follows the same Load pattern.
        /// </summary>
        public static DataTable GetListBIRImportationDAT(FinancialStatementReportsCriteria criteria)
        {

            DataTable myTable = new DataTable();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRImportationDAT";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                myCommand.Connection.Open();

                // The table's column types follow the reader, so a date column stays a DateTime
                // here rather than the MM/dd/yyyy text the entity mapper builds.
                myTable.Load(myCommand.ExecuteReader());

                myCommand.Connection.Close();

            }

            return myTable;
        }

        /// <summary>
        /// Raw table for the sales listing file; it follows the same Load pattern.
        /// </summary>
        public static DataTable GetListBIRSLSalesDAT(FinancialStatementReportsCriteria criteria)
        {

            DataTable myTable = new DataTable();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRSLSalesDAT";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                myCommand.Connection.Open();

                // Nothing changes the rows between the reader and the table. Any formatting the
                // file needs must already be done by qaQt_spFSBIRSLSalesDAT or by the code that
                // writes the file.
                myTable.Load(myCommand.ExecuteReader());

                myCommand.Connection.Close();

            }

            return myTable;
        }

          /// <summary>
          /// Purchase listing rows from qaQt_spFSBIRSLPurchases. Each row goes through
          /// FillDataRecordBIRSLPurchase, which keeps either the individual or the company name.
          /// </summary>
          public static FinancialStatementReportsCollection GetListBIRSLPurchase(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIRSLPurchases";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBIRSLPurchase(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

       

          /// <summary>
          /// Raw table for the purchase listing file; it follows the same Load pattern.
          /// </summary>
          public static DataTable GetListBIRSLPurchaseDAT(FinancialStatementReportsCriteria criteria)
          {

              DataTable myTable = new DataTable();

              using (DbCommand myCommand = AppConfiguration.CreateCommand())
              {

                  myCommand.CommandType = CommandType.StoredProcedure;
                  myCommand.CommandText = "qaQt_spFSBIRSLPurchasesDAT";

                  Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                  Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                  Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                  Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);


                  myCommand.Connection.Open();

                  // No display name is built here, unlike FillDataRecordBIRSLPurchase. Any name
                  // columns the procedure returns stay as they came.
                  myTable.Load(myCommand.ExecuteReader());

                  myCommand.Connection.Close();

              }

              return myTable;
          }

        /// <summary>
        /// Filters by supplier through the criteria's payee id and by date only; company and branch
        /// are not passed. Each row carries amounts for the first, second and third month of the
        /// period.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIR2307(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                 
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSBIR2307";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                // The supplier id comes from mPayeeInformation, the same criteria field the ledger
                // methods send as @payee_information.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", criteria.mPayeeInformation);
  

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordBIR2307(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Reuses the general ledger row mapper, so qaQt_spFSSubsidiaryLedger must return exactly
        /// the column names and types that FillDataRecordGeneralLedger reads, including mSiNo and
        /// mOrNo.
        /// </summary>
        public static FinancialStatementReportsCollection GetListSubsidiaryLedger(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSSubsidiaryLedger";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                // Binds the same five parameters as GetListGeneralLedger; only the procedure name
                // differs between the two methods.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_id", criteria.mChartOfAccountId);
                

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordGeneralLedger(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Returns ledger lines filtered by account and payee. Each row also carries the parent
        /// account id, code and name.
        /// </summary>
        public static FinancialStatementReportsCollection GetListGeneralLedgerByPayeeInformation(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
               
                myCommand.CommandType = CommandType.StoredProcedure;

                // "GL" is compared exactly and is case-sensitive. Any other value, including null,
                // selects the Sub procedure. Both procedures must return the parent account
                // columns as well as the ledger columns.
                if (criteria.mOptionType == "GL")
                    myCommand.CommandText = "qaQt_spFSGeneralLedgerByPayeeInformation";
                else
                    myCommand.CommandText = "qaQt_spFSGeneralLedgerByPayeeInformationSub";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_id", criteria.mChartOfAccountId);
                // Six parameters: the ledger's five plus the payee id. Both procedure variants
                // must declare @payee_information.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payee_information", criteria.mPayeeInformation);
                


                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            myObjFSCollection.Add(FillDataRecordGeneralLedgerByPayeeInformation(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Lists the accounts that have entries for the filters: chart of account id and name only,
        /// used as a pick list.
        /// </summary>
        public static FinancialStatementReportsCollection GetListGeneralLedgerSearchListByAccount(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSGeneralLedgerSearchListByAccount";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_id", criteria.mChartOfAccountId);
                // Sends the payee id together with the account id, so the account list can be
                // narrowed to one payee.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payee_information", criteria.mPayeeInformation);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            // Each row becomes one pick list entry, with the account id in mId and
                            // its name in mCodeName.
                            myObjFSCollection.Add(FillDataRecordGeneralLedgerByAccount(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Lists the payees that have entries for the filters: payee id and name only.
        /// </summary>
        public static FinancialStatementReportsCollection GetListGeneralLedgerSearchListByPayee(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spFSGeneralLedgerSearchListByPayee";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@account_id", criteria.mChartOfAccountId);
                // The same six parameters as the by-account list; only the procedure and the
                // mapper differ.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@payee_information", criteria.mPayeeInformation);

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            // Payee entries put the id in mId and the name in mName.
                            myObjFSCollection.Add(FillDataRecordGeneralLedgerByPayee(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }

        /// <summary>
        /// Quarterly withholding rows. Each row holds the amount, rate and withheld tax for each of
        /// three months, plus quarter totals in amount and amount_tax_withheld.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIRQMAP(FinancialStatementReportsCriteria criteria)
        {

            FinancialStatementReportsCollection myObjFSCollection = new FinancialStatementReportsCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                // The quarterly procedure takes the same four filters as the monthly map, so the
                // quarter is defined only by the start and end dates passed in.
                myCommand.CommandText = "qaQt_spFSBIRQMap";

                Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", criteria.mStartDate);
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", criteria.mEndDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@company_names_id", criteria.mCompanyNamesId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", criteria.mBranchId);
                

                myCommand.Connection.Open();

                using (DbDataReader myReader = myCommand.ExecuteReader())
                {

                    if (myReader.HasRows)
                    {

                        myObjFSCollection = new FinancialStatementReportsCollection();

                        while (myReader.Read())
                        {
                            // Each row maps through FillDataRecordBIRQMAP, which needs all eleven
                            // numeric columns as well as the names and codes.
                            myObjFSCollection.Add(FillDataRecordBIRQMAP(myReader));
                        }

                        myReader.Close();

                    }

                }

                myCommand.Connection.Close();

            }

            return myObjFSCollection;
        }
    }
}
