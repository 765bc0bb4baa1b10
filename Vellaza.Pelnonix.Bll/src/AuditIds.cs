/*
 * Maps audit table ids to the names that different managers and namespaces use, through small
 * internal enums in three namespaces. The alias T shortens every reference to Tables. Each enum
 * member takes the value of a Tables member, so casting it to int gives the same id as casting
 * that Tables member. Facade.mAuditTable holds the same kind of ids as int constants instead.
 */
using T = Vellaza.Pelnonix.BusinessEntities.Tables;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Audit table ids under the names some managers use; the values are those of Tables, as in
    /// the matching audit classes.
    /// </summary>
    internal enum AuditTableType
    {
        AccountType = T.qaQt_AccountType,
        AccountsReceivableProductDetails = T.qaQt_AccountsReceivableProductDetails,
        AccountsReceivableSales = T.qaQt_AccountsReceivableSales,
    }

    /// <summary>
    /// This follows the same pattern as AuditTableType. Two members from different enums that name
    /// the same Tables member give the same audit id.
    /// </summary>
    internal enum AdtMst
    {
        AccountsReceivable = T.qaQt_AccountsReceivable,
        AccountsReceivableDetails = T.qaQt_AccountsReceivableDetails,
    }

    internal enum AuditTable
    {
        GeneralJournal = T.qaQt_GeneralJournal,
        PayeeInformationLedger = T.qaQt_PayeeInformationLedger,
        PayeeInformationLedgerDetail = T.qaQt_PayeeInformationLedgerDetail,
    }

    internal enum AuditObjects
    {
        HistoryPrint = T.qtPr_HistoryPrint,
        IncomeStatementGrouping = T.qaQt_IncomeStatementGrouping,
        Inventory = T.qaBi_Inventory,
    }

    internal enum SystemTables
    {
        ProductItemSales = T.qaQt_ProductItemSales,
        Purchase = T.qaBi_Purchase,
        TransactionBookDetails = T.qaQt_TransactionBookDetails,
    }
}

namespace Vellaza.Pelnonix.Audit
{
    internal enum TableName
    {
        AccountsPayableDetails = T.qaQt_AccountsPayableDetails,
        AccountsPayableCancelled = T.qaQt_AccountsPayableCancelled,
        /// <summary>
        /// The member names follow database table names, but each value is still the Tables id and
        /// not a name string.
        /// </summary>
        dbo_t_general_journal_details = T.qaQt_GeneralJournalDetails,
        dbo_t_journal_entry = T.qaQt_JournalEntry,
        dbo_t_journal_entry_details = T.qaQt_JournalEntryDetails,
    }

    internal enum Entity
    {
        TransactionPrefix = T.qaQt_TransactionPrefix,
    }
}

namespace Vellaza.Pelnonix
{
    internal enum AuditEntityTypes
    {
        PettyCashVoucher = T.qaQt_PettyCashVoucher,
        PettyCashVoucherDetail = T.qaQt_PettyCashVoucherDetail,
        ProductItemCashDisbursement = T.qaQt_ProductItemCashDisbursement,
    }

    /// <summary>
    /// Audit table ids passed as int without a cast.
    /// </summary>
    internal static class Facade
    {
        internal static class mAuditTable
        {
            /// <summary>
            /// Each Tables value is cast once here. Callers can then pass it as the int tableId
            /// that AuditManager.AuditInsert and AuditDelete take.
            /// </summary>
            internal const int PayeeInformation = (int)T.qaQt_PayeeInformation;
            internal const int PaymentFor = (int)T.qaQt_PaymentFor;
            internal const int PaymentType = (int)T.qaQt_PaymentType;
        }
    }
}
