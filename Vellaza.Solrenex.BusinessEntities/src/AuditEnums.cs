namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// Audit action ids under the names the audit and logic classes use: Insert 1, Update 2,
    /// Delete 3, as in AuditAction. (No type here is named Action: it would clash with
    /// System.Action in every form that imports this namespace.)
    /// </summary>
    public enum Actions
    {
        Insert = 1, INSERT = 1, Create = 1, Created = 1, Add = 1, Inserted = 1,
        Update = 2, UPDATE = 2, Edit = 2,
        Delete = 3, DELETE = 3, Deleted = 3
    }

    /// <summary>
    /// Action ids as constants and as the nested ActionTypeEnum, both spellings callers use.
    /// </summary>
    public static class ActionType
    {
        public const byte INSERT = 1, Update = 2, DELETE = 3;

        public enum ActionTypeEnum { Insert = 1, Delete = 3 }
    }

    /// <summary>
    /// Audit table ids under other names; the values are those of Tables.
    /// </summary>
    public enum AuditTable
    {
        BudgetRequest = Tables.syBa_BudgetRequest,
        AcknowledgementReceipts = Tables.syBa_AcknowledgementReceipt,
        AcknowledgementReceiptDetails = Tables.syBa_AcknowledgementReceiptDetail
    }

    public enum SOLRENEXTable
    {
        StatementOfAccounts = Tables.syBa_StatementOfAccounts
    }
}

namespace Vellaza.Solrenex.BusinessEntities.Data
{
    public enum ActionType
    {
        kUpdate = 2
    }
}
