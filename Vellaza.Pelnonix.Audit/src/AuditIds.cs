using T = Vellaza.Pelnonix.BusinessEntities.Tables;

namespace Vellaza.Pelnonix
{
    /// <summary>
    /// Audit table ids under the names some audit classes use; the values are those of Tables.
    /// </summary>
    internal enum Tables
    {
        ACCOUNT_TYPE = T.qaQt_AccountType,
        ATC_CODE = T.qaQt_AtcCode,
        ACCOUNTS_RECEIVABLE_DETAILS = T.qaQt_AccountsReceivableDetails,
        ACCOUNTS_RECEIVABLE_PRODUCT_DETAILS = T.qaQt_AccountsReceivableProductDetails,
        ACCOUNTS_RECEIVABLE_SALES = T.qaQt_AccountsReceivableSales,
        APPROVAL_CODE = T.qaQt_ApprovalCode,
        APPROVAL_CODE_REQUEST = T.qaQt_ApprovalCodeRequest,
    }

    /// <summary>
    /// Audit action ids, assigned to the int mAction without a cast: Insert 1, Update 2, Delete 3.
    /// </summary>
    internal static class AUDIT
    {
        internal const int UPDATE = 2;
    }
}

namespace Vellaza.Pelnonix.Audit
{
    internal enum TableFields
    {
        PayeeInformation = T.qaQt_PayeeInformation,
        GeneralJournal = T.qaQt_GeneralJournal,
        GeneralJournalDetails = T.qaQt_GeneralJournalDetails,
        JournalEntryDetails = T.qaQt_JournalEntryDetails,
    }

    internal enum eDatabaseTable
    {
        productitempurchase = T.qaQt_ProductItemPurchase,
        productitemsales = T.qaQt_ProductItemSales,
        productitemcashdisbursement = T.qaQt_ProductItemCashDisbursement,
        productitemcashreceipts = T.qaQt_ProductItemCashReceipts,
        purchase = T.qaBi_Purchase,
    }

    internal enum AuditAction { Update = 2 }

    internal enum eAction { Update = 2 }
}
