namespace Vellaza.Pelnonix.BusinessEntities.Enums
{
    /// <summary>
    /// Audit table ids under the names the audit classes use; the values are those of Tables.
    /// </summary>
    public enum Table
    {
        User = Tables.qaQt_User,
        UserAccess = Tables.qaQt_UserAccess,
        TransactionPrefix = Tables.qaQt_TransactionPrefix,
        TransactionBook = Tables.qaQt_TransactionBook,
        TransactionBookDetails = Tables.qaQt_TransactionBookDetails,
        TransactionClose = Tables.qaQt_TransactionClose,
        TransactionCloseDetails = Tables.qaQt_TransactionCloseDetails,
    }

    /// <summary>
    /// Audit action ids: Insert 1, Update 2, Delete 3.
    /// </summary>
    public enum Action
    {
        Update = 2,
    }

    /// <summary>
    /// 0 stands for no particular action.
    /// </summary>
    public enum AuditAction
    {
        NotApplicable = 0,
    }
}
