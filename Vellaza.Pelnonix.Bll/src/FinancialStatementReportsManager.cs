/*
 * Exposes report queries by forwarding a FinancialStatementReportsCriteria object to the
 * same-named method of FinancialStatementReportsDB and returning its result. Nothing here filters,
 * sorts, pages, validates, caches or audits; the criteria and any extra arguments pass through
 * unchanged, so report contents depend entirely on the data layer. The methods share no state and
 * need no call order, and each call reaches the data layer afresh. Most return a
 * FinancialStatementReportsCollection, while the DAT-suffixed methods return a
 * System.Data.DataTable, which is why System.Data is imported.
 */
#region Using Directives

using System.Data;

using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.BusinessEntities;

#endregion

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Static with no fields, so it holds nothing between calls and adds no locking or state of its
    /// own.
    /// </summary>
    public static class FinancialStatementReportsManager
    {

        #region FinancialStatementReports

        /// <summary>
        /// No null check is made here, so how a null criteria behaves is decided entirely by
        /// FinancialStatementReportsDB.GetListTrialBalance.
        /// </summary>
        public static FinancialStatementReportsCollection GetListTrialBalance(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListTrialBalance(criteria);
        }

        /// <summary>
        /// Assets and liabilities-with-equity come from two separate calls; a caller that needs
        /// both makes two round trips, and this layer opens no transaction around them.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBalanceSheetAssets(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBalanceSheetAssets(criteria);
        }

        /// <summary>
        /// Counterpart to GetListBalanceSheetAssets; pass the same criteria object to both so the
        /// two halves are built from the same filter.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBalanceSheetLiabilitiesEquity(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBalanceSheetLiabilitiesEquity(criteria);
        }

        public static FinancialStatementReportsCollection GetListGeneralLedger(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListGeneralLedger(criteria);
        }

        /// <summary>
        /// Income and expenses are likewise fetched by separate calls with no shared transaction
        /// here.
        /// </summary>
        public static FinancialStatementReportsCollection GetListIncomeStatementIncome(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListIncomeStatementIncome(criteria);
        }

        public static FinancialStatementReportsCollection GetListIncomeStatementExpenses(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListIncomeStatementExpenses(criteria);
        }

        /// <summary>
        /// Same criteria type as GetListGeneralLedger, but a different data-layer query.
        /// </summary>
        public static FinancialStatementReportsCollection GetListGeneralLedgerByGroup(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListGeneralLedgerByGroup(criteria);
        }

        /// <summary>
        /// Detail variants pair with the summary methods above; each one is a distinct data-layer
        /// call, not a post-processing step on the summary result.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBalanceSheetAssetsDetails(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBalanceSheetAssetsDetails(criteria);
        }

        public static FinancialStatementReportsCollection GetListBalanceSheetLiabilitiesEquityDetails(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBalanceSheetLiabilitiesEquityDetails(criteria);
        }

        public static FinancialStatementReportsCollection GetListIncomeStatementIncomeDetails(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListIncomeStatementIncomeDetails(criteria);
        }

        public static FinancialStatementReportsCollection GetListIncomeStatementExpensesDetails(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListIncomeStatementExpensesDetails(criteria);
        }

        /// <summary>
        /// Cash reports follow the same pass-through pattern as the statement queries above.
        /// </summary>
        public static FinancialStatementReportsCollection GetListCashDisbursement(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListCashDisbursement(criteria);
        }

        public static FinancialStatementReportsCollection GetListCashReceiptJournal(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListCashReceiptJournal(criteria);
        }

        public static FinancialStatementReportsCollection GetListCostOfSales(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListCostOfSales(criteria);
        }

        /// <summary>
        /// Named without the GetList prefix, yet it behaves exactly like the others: one forwarded
        /// call, result returned as is.
        /// </summary>
        public static FinancialStatementReportsCollection GetSalesJournalData(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetSalesJournalData(criteria);
        }

        public static FinancialStatementReportsCollection GetInventory(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetInventory(criteria);
        }

        public static FinancialStatementReportsCollection GetPurchaseJournalData(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetPurchaseJournalData(criteria);
        }

        public static FinancialStatementReportsCollection GetPurchaseJournalDataOthers(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetPurchaseJournalDataOthers(criteria);
        }

        /// <summary>
        /// The Detailed variants call their own data-layer methods and do not reuse the Details
        /// methods above.
        /// </summary>
        public static FinancialStatementReportsCollection GetListIncomeStatementDetailed(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListIncomeStatementDetailed(criteria);
        }

        public static FinancialStatementReportsCollection GetListBalanceSheetDetailed(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBalanceSheetDetailed(criteria);
        }

        public static FinancialStatementReportsCollection GetListCashFlow(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListCashFlow(criteria);
        }

        public static FinancialStatementReportsCollection GetListGeneralJournal(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListGeneralJournal(criteria);
        }

        /// <summary>
        /// Only reads data; nothing in this method writes closing entries.
        /// </summary>
        public static FinancialStatementReportsCollection GetListClosingEntryPopulate(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListClosingEntryPopulate(criteria);
        }

        public static FinancialStatementReportsCollection GetListPostClosing(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListPostClosing(criteria);
        }

        /// <summary>
        /// Both strings are forwarded unchanged and in the same order; swapping them at a call site
        /// still compiles because both are strings, but sends each value to the other parameter.
        /// </summary>
        public static FinancialStatementReportsCollection GetMemoJournalData(FinancialStatementReportsCriteria criteria, string mReportType, string mTransactionType)
        {
            return FinancialStatementReportsDB.GetMemoJournalData(criteria, mReportType, mTransactionType);
        }

        /// <summary>
        /// GetListBIRMAP and GetListBIRMAPDAT take the same criteria and differ only in the
        /// data-layer method called and the return type.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIRMAP(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRMAP(criteria);
        }

        /// <summary>
        /// Returns an untyped DataTable, so callers read its columns by name or index rather than
        /// through collection item properties.
        /// </summary>
        public static DataTable GetListBIRMAPDAT(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRMAPDAT(criteria);
        }

        /// <summary>
        /// Same collection-and-DataTable pairing as the BIRMAP methods.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIRSawt(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRSawt(criteria);
        }
        
        public static DataTable GetListBIRSawtDAT(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRSawtDAT(criteria);
        }

        /// <summary>
        /// The importation, SLSales and SLPurchase methods each come as a collection query plus a
        /// DAT DataTable query further down.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIRImportation(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRImportation(criteria);
        }
        
        public static FinancialStatementReportsCollection GetListBIRSLSales(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRSLSales(criteria);
        }

        /// <summary>
        /// DataTable counterpart of GetListBIRImportation.
        /// </summary>
        public static DataTable GetListBIRImportationDAT(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRImportationDAT(criteria);
        }

        /// <summary>
        /// DataTable counterpart of GetListBIRSLSales.
        /// </summary>
        public static DataTable GetListBIRSLSalesDAT(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRSLSalesDAT(criteria);
        }

        public static FinancialStatementReportsCollection GetListBIRSLPurchase(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRSLPurchase(criteria);
        }

        /// <summary>
        /// DataTable counterpart of GetListBIRSLPurchase.
        /// </summary>
        public static DataTable GetListBIRSLPurchaseDAT(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIRSLPurchaseDAT(criteria);
        }

        /// <summary>
        /// Unlike the neighbouring BIR methods, this one has no DAT DataTable counterpart in this
        /// class.
        /// </summary>
        public static FinancialStatementReportsCollection GetListBIR2307(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListBIR2307(criteria);
        }

        public static FinancialStatementReportsCollection GetListSubsidiaryLedger(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListSubsidiaryLedger(criteria);
        }

        /// <summary>
        /// Ledger views by payee and the search lists below each map to a separate data-layer
        /// query.
        /// </summary>
        public static FinancialStatementReportsCollection GetListGeneralLedgerByPayeeInformation(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListGeneralLedgerByPayeeInformation(criteria);
        }

        /// <summary>
        /// Search-list methods return the same collection type as the full ledger reports, so
        /// callers can bind either result the same way.
        /// </summary>
        public static FinancialStatementReportsCollection GetListGeneralLedgerSearchListByAccount(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListGeneralLedgerSearchListByAccount(criteria);
        }

        public static FinancialStatementReportsCollection GetListGeneralLedgerSearchListByPayee(FinancialStatementReportsCriteria criteria)
        {
            return FinancialStatementReportsDB.GetListGeneralLedgerSearchListByPayee(criteria);
        }

        public static FinancialStatementReportsCollection GetListBIRQMAP(FinancialStatementReportsCriteria criteria)
        {
            // Like every method here, the result is returned directly, so any paging or sorting
            // must be done by the caller.
            return FinancialStatementReportsDB.GetListBIRQMAP(criteria);
        }

        #endregion
    }
}
