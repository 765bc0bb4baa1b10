using System;
using System.ComponentModel;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Business logic for the audit trail: one audit row per changed field, insert or delete.
    ///</summary>
    [DataObject]
    public static class AuditManager
    {
        /// <summary>
        /// Audit table ids of the company and setup managers; the values are those of Tables.
        /// </summary>
        public enum AuditModel
        {
            CompanyProfile = Tables.qaQt_CompanyProfile,
            CompanyNames = Tables.qaQt_CompanyNames,
            ChartOfAccountSetup = Tables.qaQt_ChartOfAccountSetup
        }

        // Audit action ids: Insert 1, Update 2, Delete 3 (the audit classes set 2 themselves).
        private const int ActionInsert = 1;
        private const int ActionDelete = 3;

        #region Save
        // Every caller passes false as the first argument; it changes nothing.
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Insert, true)]
        public static void AuditSave(bool flag, BusinessEntities.Audit myAudit)
        {
            AuditDB.Save(myAudit);
        }

        // The action text ("Insert", "Cancelled and reverse transaction ref id:…") is kept as the
        // description.
        public static void AuditInsert(bool flag, string userFullName, int tableId, int rowId, string action)
        {
            AuditSave(flag, new BusinessEntities.Audit { mUserFullName = userFullName, mTableId = tableId, mRowId = rowId, mAction = ActionInsert, mDescription = action });
        }

        public static void AuditDelete(bool flag, string userFullName, int tableId, int rowId, string action)
        {
            AuditSave(flag, new BusinessEntities.Audit { mUserFullName = userFullName, mTableId = tableId, mRowId = rowId, mAction = ActionDelete, mDescription = action });
        }
        #endregion

        public static AuditCollection GetList(AuditCriteria myAuditCriteria)
        {
            return AuditDB.GetList(myAuditCriteria);
        }
    }
}
