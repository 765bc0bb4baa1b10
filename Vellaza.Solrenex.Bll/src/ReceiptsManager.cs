/*
 * Business-layer entry points for receipts. Reads go straight to ReceiptsDB. Saves and deletes
 * wrap the ReceiptsDB call with audit writes through AuditDB and AuditManager. A
 * material-inspection save validates the entity, records field-level changes against the stored
 * copy before writing, then records an insert audit and stores the returned id in
 * mReceivingDetailId. Inventory tracking log saves validate and write, but record no audit.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Audit;

using System.Data;
using System.Collections;

#endregion

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class ReceiptsManager
    {
        //PUBLIC Functions======================

        #region Public Functions

        #region Get List
        #region BeginningEntry
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceiptsCollection GetListBeginningEntry(ReceiptsCriteria receiptsCriteria)
        {
            // Passes the criteria unchanged to the data layer; no sorting or paging is applied
            // here.
            return ReceiptsDB.GetListBeginningEntry(receiptsCriteria);
        }
        #endregion
        #region MaterialInspection
        public static  Receipts GetMaterialInspectionMonitoringItem(int id)
        {
             return ReceiptsDB.GetMaterialInspectionMonitoringItem(id);
        }
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int SaveMaterialInspection(Receipts myReceipts)
        {
            // Validation runs before any database or audit work, so an invalid entity throws and
            // nothing is written.
            if ((!myReceipts.Validate()))
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid receiptsmaterialsinspection. Please make sure Validate() returns true before you call Save.");
            }
            // The Suppress option keeps the calls inside out of any ambient transaction, so each
            // write here commits on its own rather than with a caller's transaction.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The change audit must run before the save, because it reads the stored copy to
                // compare against; after the save the old values would already be overwritten.
                if (myReceipts.mId != 0)
                {
                    AuditUpdate(myReceipts);
                }

                int result = ReceiptsDB.SaveMaterialInspection(myReceipts);

                // The insert audit is chosen by mReceivingDetailId still being 0, and it uses the
                // id returned by the save as its row id.
                if (myReceipts.mReceivingDetailId == 0)
                {

                    AuditInsert(myReceipts, result);
                }
                // Storing the returned id means a later save of the same object no longer passes
                // the zero check above.
                myReceipts.mReceivingDetailId = result;
                transaction.Complete();

                return result;
            }
        }
        #endregion
        #region InventoryTrackingLogs

        public static int SaveInventoryTrackingLogs(Receipts myReceipts)
        {
            if ((!myReceipts.Validate()))
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid receiptsmaterialsinspection. Please make sure Validate() returns true before you call Save.");
            }
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The returned id is written into mId; no audit row is recorded for these logs.
                int result = ReceiptsDB.SaveInventoryTrackingLogs(myReceipts);
               
                myReceipts.mId = result;
                transaction.Complete();

                return result;
            }
        }

        #endregion

        #endregion

        #region DELETE
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Receipts myReceipts)
        {
            // The row is located by mReceivingDetailId. On success that id is returned; when the
            // data layer reports nothing deleted, 0 is returned. Only a successful delete is
            // audited.
            if (ReceiptsDB.Delete(myReceipts.mReceivingDetailId))
            {
                
                AuditDelete(myReceipts);
              
                return myReceipts.mReceivingDetailId;
            }

            return 0;
        }

        #endregion
        #endregion
        #region "Audit"

        private static void AuditInsert(Receipts myReceipts, int id)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReceipts.mUserId;
            myAudit.mTableId = (int)DataBaseTables.Receiving;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)DataBaseActions.Insert;

            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(Receipts myReceipts)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReceipts.mUserId;
            myAudit.mTableId = (int)DataBaseTables.Receiving;
            // The row id recorded for the delete is the entity's mId.
            myAudit.mRowId = myReceipts.mId;
            myAudit.mActionId = (int)DataBaseActions.Delete;

            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(Receipts myReceipts)
        {
            // Loads the stored record by mReceivingDetailId so ReceiptsAudit can compare it with
            // the incoming values; a null comparison result records nothing.
            Receipts oldInstance = GetMaterialInspectionMonitoringItem(myReceipts.mReceivingDetailId);
            AuditCollection auditList = ReceiptsAudit.Audit(myReceipts, oldInstance);
            if (auditList != null)
            {
                foreach (BusinessEntities.Audit audit in auditList)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion

        /// <summary>
        /// Orders receipts from a sort expression such as "Field desc". A trailing " desc" in any
        /// case sets descending order and is cut off, leaving the column name.
        /// </summary>
        private class ReceiptsComparer : IComparer<Receipts>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReceiptsComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(
                         " desc", System.StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Removes the five characters of " desc", e.g. "FIELD DESC" becomes "FIELD".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(Receipts x, Receipts y)
            {
                int result = 0;

                // Only "FIELD" in any case compares anything, by mRemarks ignoring case; any other
                // column, including the default "field_name", makes every pair compare equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        //use this if its a string
                        result = System.String.Compare(x.mRemarks, y.mRemarks,
                                                StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int reverse = 1;

                if (_reverse)
                {
                    reverse = -1;
                }

                // Multiplying by -1 flips the order for descending, e.g. a result of 1 becomes -1.
                return result * reverse;
            }
        }
    }
}
