/*
 * Purchase order business logic over PurchaseOrderDB: reads pass straight through, and list
 * queries get in-memory sorting and paging. Save validates the order, writes the header, then
 * saves or deletes its detail lines and attached files under the id that the header save returned.
 * It also handles cancellation and records audit and notification entries around those writes.
 * Update auditing compares against the row as last stored, so it has to run before the new values
 * are written. The nested comparer turns a sort expression such as "mNumber desc" into a column
 * and a direction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using System.ComponentModel;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using Vellaza.Pelnonix.Bll;
using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// DataObject and DataObjectMethod let design-time data-source controls find these static
    /// methods, and the true flag marks the default method for each operation.
    /// </summary>
    [DataObject]
    public static class PurchaseOrderManager
    {

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static string NewTransactionNo(int user_id, int module_id, int project_id)
        {
            return PurchaseOrderDB.NewTransactionNo(user_id, module_id, project_id);
        }

        #region Get
        public static PurchaseOrderCollection GetListPurchaseOrderSignatories()
        {
            return PurchaseOrderDB.GetListPurchaseOrderSignatories();
        }
        /// <summary>
        /// The short overloads fill in an empty criteria, an empty sort and -1 paging values, and
        /// those -1 values make the full overload return the whole list unpaged.
        /// </summary>
        public static PurchaseOrderCollection GetList()
        {
            PurchaseOrderCriteria purchaseOrderCriteria = new PurchaseOrderCriteria();
            return GetList(purchaseOrderCriteria, string.Empty, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderCollection GetList(string sortExpression)
        {
            PurchaseOrderCriteria purchaseOrderCriteria = new PurchaseOrderCriteria();
            return GetList(purchaseOrderCriteria, sortExpression, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseOrderCriteria purchaseOrderCriteria = new PurchaseOrderCriteria();
            return GetList(purchaseOrderCriteria, string.Empty, startRowIndex, maximumRows);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderCollection GetList(PurchaseOrderCriteria purchaseOrderCriteria)
        {
            return GetList(purchaseOrderCriteria, string.Empty, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderCollection GetList(PurchaseOrderCriteria purchaseOrderCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every matching row is loaded first, so sorting and paging below work on the
            // in-memory collection rather than in the query.
            PurchaseOrderCollection purchaseOrder = PurchaseOrderDB.GetList(purchaseOrderCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                purchaseOrder.Sort(new PurchaseOrderComparer(sortExpression));
            }
            // Paging applies only when both values are usable: startRowIndex 20 with maximumRows
            // 10 gives rows 21 to 30 of the sorted list, while a negative start or a zero maximum
            // returns everything.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new PurchaseOrderCollection(purchaseOrder.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return purchaseOrder;
        }
        /// <summary>
        /// The count uses the same criteria with no paging, so it matches the full GetList result
        /// that paging callers size their pages against.
        /// </summary>
        public static int SelectCountForGetList(PurchaseOrderCriteria purchaseOrderCriteria)
        {
            return PurchaseOrderDB.SelectCountForGetList(purchaseOrderCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrder GetItem(int id)
        {
            return PurchaseOrderDB.GetItem(id);
        }
        #endregion
        #region Save, Delete
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseOrder myPurchaseOrder)
        {
            // An invalid order raises InvalidSaveOperationException before anything is written or
            // audited.
            if (!myPurchaseOrder.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid purchaseOrder. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress runs the enclosed calls outside any ambient transaction, so completing the
            // scope does not bind the header, detail, file and audit writes into one unit.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A nonzero id means an existing order, and the update audit must come before
                // PurchaseOrderDB.Save because it diffs against the row still stored.
                if (myPurchaseOrder.mId != 0)
                {
                    Pelnonix.Utilities.MessageUtil.TransactChanged(myPurchaseOrder.mNumber);
                    AuditUpdate(myPurchaseOrder);//audit trail
                }
                int result = PurchaseOrderDB.Save(myPurchaseOrder);//returns id

                if (myPurchaseOrder.mPurchaseOrderDetailCollection != null)
                {
                    foreach (PurchaseOrderDetail item in myPurchaseOrder.mPurchaseOrderDetailCollection)
                    {
                        // Each line gets the id returned by the header save, which for a new order
                        // is the only place the new id exists so far, and the saving user for its
                        // own audit entries.
                        item.mPurchaseOrderId = result;
                        item.mUserId = myPurchaseOrder.mUserId;
                        PurchaseOrderDetailManager.Save(item);
                    }
                }
                // Removed lines are deleted one by one through the detail manager, so each
                // deletion is audited there.
                if (myPurchaseOrder.mDeletedPurchaseOrderDetailCollection != null)
                {
                    foreach (PurchaseOrderDetail item in myPurchaseOrder.mDeletedPurchaseOrderDetailCollection)
                    {
                        item.mUserId = myPurchaseOrder.mUserId;
                        PurchaseOrderDetailManager.Delete(item);
                    }
                }

                //----ATTACHED FILE----#start
                if (myPurchaseOrder.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles item in myPurchaseOrder.mAttachedFilesCollection)
                    {
                        // Files are linked to the order through mRowId, again taken from the
                        // returned id.
                        item.mRowId = result;
                        AttachedFilesManager.Save(item);
                    }
                }
                if (myPurchaseOrder.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles item in myPurchaseOrder.mDeletedAttachedFilesCollection)
                    {
                        AttachedFilesManager.Delete(item);
                    }
                }
                //----ATTACHED FILE----#end

                if (!string.IsNullOrEmpty(myPurchaseOrder.mCancelledBy) && myPurchaseOrder.mId > 0)
                {
                    // A non-empty mCancelledBy on an existing order marks a cancellation, and
                    // because mId still holds the incoming value, a new order never enters this
                    // branch. Every detail line stored for the order is reloaded and deleted, and
                    // then a cancellation notification is logged.
                    PurchaseOrderDetailCriteria pdetailCriteria = new PurchaseOrderDetailCriteria();
                    pdetailCriteria.mPurchaseOrderId = myPurchaseOrder.mId;
                    PurchaseOrderDetailCollection pdetCol = PurchaseOrderDetailManager.GetList(pdetailCriteria);
                    foreach (PurchaseOrderDetail item in pdetCol)
                    {
                        item.mUserId = myPurchaseOrder.mUserId;
                        PurchaseOrderDetailManager.Delete(item);
                    }

                    //TRANSACTION NOTIFICATION
                    NotificationLogsDB.SaveNotif(myPurchaseOrder.mUserId, myPurchaseOrder.mId, myPurchaseOrder.mNumber + " " + NotificationLogsMessages.transaction_cancelled, Modules.PurchaseOrder.ToString(), NotificationLogsMessages.transaction);
                }
                //TRANSACTION NOTIFICATION
                if (myPurchaseOrder.mId == 0)
                {
                    // mId is still 0 only for a new order, so the insert audit is keyed by the
                    // returned id.
                    AuditInsert(myPurchaseOrder, result);//audit trail

                    //TRANSACTION NOTIFICATION
                    PurchaseOrder myPurchaseOrder2 = GetItem(result);
                    // The order is reloaded so the message and the notification use the number as
                    // stored.
                    Pelnonix.Utilities.MessageUtil.TransactSaved(myPurchaseOrder2.mNumber);
                    NotificationLogsDB.SaveNotif(myPurchaseOrder.mUserId, result, myPurchaseOrder2.mNumber + " " + NotificationLogsMessages.transaction_posted, Modules.PurchaseOrder.ToString(), NotificationLogsMessages.transaction);
                    //TRANSACTION NOTIFICATION
                }
                // The id is written back last because the branches above rely on the incoming mId
                // to tell an insert from an update.
                myPurchaseOrder.mId = result;
                ts.Complete();
                return result;
            }
        }
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseOrder myPurchaseOrder)
        {
            // The audit entry is written only when the store reports the delete; the method
            // returns the id, or 0 when nothing was deleted.
            if (PurchaseOrderDB.Delete(myPurchaseOrder.mId))
            {
                AuditDelete(myPurchaseOrder);//Audit Trail
                return myPurchaseOrder.mId;
            }
            return 0;
        }
        public static int PrintUpdate(PurchaseOrder myPurchaseOrder)
        {
            // Same contract as Delete: it returns the id on success and 0 otherwise, and audits
            // only on success.
            if (PurchaseOrderDB.PrintUpdate(myPurchaseOrder.mId))
            {
                AuditUpdate(myPurchaseOrder);//Audit Trail
                return myPurchaseOrder.mId;
            }
            return 0;
        }
        #endregion
        #region Audit Trail
        /// <summary>
        /// Insert and delete auditing each write one entry with user, table, row and action
        /// directly through AuditDB.
        /// </summary>
        static void AuditInsert(PurchaseOrder myPurchaseOrder, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseOrder.mUserId;
            myAudit.mTableId = (int)Tables.syBa_PurchaseOrder;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(myAudit);
        }
        static void AuditDelete(PurchaseOrder myPurchaseOrder)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseOrder.mUserId;
            myAudit.mTableId = (int)Tables.syBa_PurchaseOrder;
            myAudit.mRowId = myPurchaseOrder.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(myAudit);
        }
        static void AuditUpdate(PurchaseOrder myPurchaseOrder)
        {
            // PurchaseOrderAudit.Audit diffs the stored copy against the edited one; a null result
            // saves nothing, and otherwise each entry goes through AuditManager.
            PurchaseOrder lastSavedPurchaseOrder = PurchaseOrderManager.GetItem(myPurchaseOrder.mId);
            AuditCollection AuditCollection = PurchaseOrderAudit.Audit(myPurchaseOrder, lastSavedPurchaseOrder);
            if (AuditCollection != null)
            {
                foreach (BusinessEntities.Audit item in AuditCollection)
                {
                    AuditManager.Save(item);
                }
            }
        }
        #endregion
        #region IComparer
        class PurchaseOrderComparer : IComparer<PurchaseOrder>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// A trailing " desc" in any letter case sets _reverse and its 5 characters are cut
            /// off, so "mNumber DESC" gives column "mNumber". An empty expression falls back to the
            /// default, though GetList only builds a comparer for a non-empty one.
            /// </summary>
            public PurchaseOrderComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                        StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PurchaseOrder x, PurchaseOrder y)
            {
                int result = 0;

                // if reverse, reverse the comparison result
                int reverse = 1;
                if (_reverse)
                {
                    reverse = -1;
                }

                return result * reverse;
            }
        }
        #endregion
    }
}
