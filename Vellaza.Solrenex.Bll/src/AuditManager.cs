using System;
using System.ComponentModel;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Business logic for the audit trail: one audit row per changed field, insert or delete,
    /// written through AuditDB.
    ///</summary>
    [DataObject]
    public static class AuditManager
    {
        // Audit action ids: Insert 1, Update 2, Delete 3, as in AuditAction.
        private const int ActionInsert = 1;
        private const int ActionDelete = 3;

        [DataObjectMethod(DataObjectMethodType.Insert, true)]
        public static int Save(Audit myAudit)
        {
            return AuditDB.Save(myAudit);
        }

        // Every caller passes false as the first argument; it changes nothing.
        public static void AuditSave(bool flag, Audit myAudit)
        {
            Save(myAudit);
        }

        // The audit row has no column for the action text ("Insert"/"Delete"), so it is not kept.
        public static void AuditInsert(bool flag, string userFullName, int tableId, int rowId, string action)
        {
            Save(new Audit { mUserFullName = userFullName, mTableId = tableId, mRowId = rowId, mActionId = ActionInsert });
        }

        public static void AuditDelete(bool flag, string userFullName, int tableId, int rowId, string action)
        {
            Save(new Audit { mUserFullName = userFullName, mTableId = tableId, mRowId = rowId, mActionId = ActionDelete });
        }

        /// <summary>
        /// Today as the database server's clock gives it.
        /// </summary>
        public static DateTime GetDateToday()
        {
            return Vellaza.Pelnonix.Bll.UserManager.GetServerDateTime();
        }
    }
}
