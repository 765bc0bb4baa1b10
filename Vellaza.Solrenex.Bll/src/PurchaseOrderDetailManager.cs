/*
 * Lists, loads, saves and deletes purchase order detail rows for data-bound pages, passing each
 * request to PurchaseOrderDetailDB and writing audit rows next to every change. The select
 * overloads all end in the four-argument GetList, which loads the whole matching set, then sorts
 * and pages it in memory. Save validates first, normalises the remarks, diffs the stored row
 * against the new one before writing an update, and records an insert only after the data layer
 * has returned the new id. Delete writes its audit row only when the data layer reports success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// DataObject and the DataObjectMethod attributes below let design-time data source tools find
    /// these static methods; the method marked true for a type is the one offered as that type's
    /// default.
    /// </summary>
    [DataObject]
    public static class PurchaseOrderDetailManager
    {

        /// <summary>
        /// Default select: empty criteria, no sort, and -1 for both paging values, which turns
        /// paging off in the main overload.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseOrderDetailCollection GetList()
        {
            PurchaseOrderDetailCriteria purchaseorderdetailCriteria = new PurchaseOrderDetailCriteria();
            return GetList(purchaseorderdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderDetailCollection GetList(string sortExpression)
        {
            PurchaseOrderDetailCriteria purchaseorderdetailCriteria = new PurchaseOrderDetailCriteria();
            return GetList(purchaseorderdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseOrderDetailCriteria purchaseorderdetailCriteria = new PurchaseOrderDetailCriteria();
            return GetList(purchaseorderdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderDetailCollection GetList(PurchaseOrderDetailCriteria purchaseorderdetailCriteria)
        {
            // Overloaded method for ObjectDataSource
            return GetList(purchaseorderdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Every other select overload ends here. Rows are fetched, then sorted, then paged, so a
        /// page is always cut from the sorted order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderDetailCollection GetList(PurchaseOrderDetailCriteria purchaseorderdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full result for the criteria is loaded before sorting or paging, so paging here
            // saves no database work.
            PurchaseOrderDetailCollection purchaseorderdetailCollection = PurchaseOrderDetailDB.GetList(purchaseorderdetailCriteria);

            // A null or empty sort expression leaves the rows in the order the data layer returned
            // them.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                purchaseorderdetailCollection.Sort(new PurchaseOrderDetailComparer(sortExpression));
            }

            // Paging needs both a start of zero or more and a positive page size. For example,
            // start 20 and size 10 return the items at indexes 20 to 29. A start past the end
            // returns an empty collection, and the -1 values passed by the other overloads skip
            // paging entirely.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PurchaseOrderDetailCollection(purchaseorderdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return purchaseorderdetailCollection;
        }

        /// <summary>
        /// Asks the data layer for the number of rows matching the criteria, separately from
        /// GetList, so a pager can show totals.
        /// </summary>
        public static int SelectCountForGetList(PurchaseOrderDetailCriteria purchaseorderdetailCriteria)
        {
            return PurchaseOrderDetailDB.SelectCountForGetList(purchaseorderdetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderDetail GetItem(int id)
        {
            return PurchaseOrderDetailDB.GetItem(id);
        }


        /// <summary>
        /// Returns the row id: the existing one on update, or the one the data layer gives back on
        /// insert. That id is also written back into the entity.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseOrderDetail myPurchaseOrderDetail)
        {
            // Throws before any database or audit work, so an invalid entity leaves nothing
            // written.
            if (!myPurchaseOrderDetail.Validate())
            {
                throw (new InvalidSaveOperationException("Can't save an invalid purchaseorderdetail. Please make sure Validate() returns true before you call Save."));
            }

            // Suppress runs the enclosed calls outside any ambient transaction of the caller.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A null remark is stored as an empty string. Because this happens before
                // AuditUpdate, the audit diff also sees the empty string.
                myPurchaseOrderDetail.mRemarks = (string.IsNullOrEmpty(myPurchaseOrderDetail.mRemarks))? string.Empty: myPurchaseOrderDetail.mRemarks;
                // The update audit must run before the save, because it reads the stored row as
                // the "old" version for the diff. After the save it would read the new values.
                if (myPurchaseOrderDetail.mId != 0) // update operation
                    AuditUpdate(myPurchaseOrderDetail);

                int id = PurchaseOrderDetailDB.Save(myPurchaseOrderDetail);

                // mId is still the value from before the save, so zero here still means insert.
                // Moving the assignment below above this check would stop insert audits.
                if (myPurchaseOrderDetail.mId == 0) // insert operation
                    AuditInsert(myPurchaseOrderDetail, id);

                // Writes the id back so that a second Save on the same object is treated as an
                // update.
                myPurchaseOrderDetail.mId = id;

                scope.Complete();

                return id;
            }
        }

        /// <summary>
        /// Returns the deleted row's id, or 0 if the data layer reports no deletion. The audit row
        /// uses the entity's mUserId, so callers should set it first.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseOrderDetail myPurchaseOrderDetail)
        {
            if (PurchaseOrderDetailDB.Delete(myPurchaseOrderDetail.mId))
            {
                AuditDelete(myPurchaseOrderDetail);
                return myPurchaseOrderDetail.mId;
            }

            return 0;
        }

        #region AUDIT
        /// <summary>
        /// Records one Add entry keyed by the id returned from the save, since an inserted entity
        /// still holds 0 at this point.
        /// </summary>
        private static void AuditInsert(PurchaseOrderDetail myPurchaseOrderDetail, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseOrderDetail.mUserId;
            myAudit.mTableId = Table.purchaseorderdetail;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Add;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Records one Delete entry for the row id and user on the entity.
        /// </summary>
        private static void AuditDelete(PurchaseOrderDetail myPurchaseOrderDetail)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseOrderDetail.mUserId;
            myAudit.mTableId = Table.purchaseorderdetail;
            myAudit.mRowId = myPurchaseOrderDetail.mId;
            myAudit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Delete;
            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Loads the stored version by id and lets PurchaseOrderDetailAudit build the change
        /// entries from old and new. Each entry is saved through AuditManager, while the insert and
        /// delete paths call AuditDB directly.
        /// </summary>
        private static void AuditUpdate(PurchaseOrderDetail myPurchaseOrderDetail)
        {
            PurchaseOrderDetail myOldPurchaseOrderDetail = GetItem(myPurchaseOrderDetail.mId);
            AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.PurchaseOrderDetailAudit.Audit(myPurchaseOrderDetail, myOldPurchaseOrderDetail);

            // A null result means no entries, and nothing is saved.
            if (myAuditCollection != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit mAudit in myAuditCollection)
                {
                    AuditManager.Save(mAudit);
                }
            }
        }
        #endregion

        /// <summary>
        /// Built from the sort expression passed to GetList; it splits off a trailing " desc" to
        /// set the direction.
        /// </summary>
        private class PurchaseOrderDetailComparer : IComparer<PurchaseOrderDetail>
        {
            /// <summary>
            /// The column part of the expression, with any " desc" suffix removed.
            /// </summary>
            private string _sortColumn;
            /// <summary>
            /// True when the expression ends in " desc" in any letter case.
            /// </summary>
            private bool _reverse;

            public PurchaseOrderDetailComparer(string sortExpression)
            {
                // GetList only builds a comparer for non-empty expressions, so this default is
                // used only when the class is constructed directly.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The test ignores case, so "mQuantity desc" and "mQuantity DESC" both set
                // descending. The upper-cased copy is used only for the test and is not kept.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Cuts off the five characters of " desc". For example, "mQuantity DESC"
                    // leaves "mQuantity" in its original case.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PurchaseOrderDetail x, PurchaseOrderDetail y)
            {
                int retVal = 0;

                // Multiplying by -1 flips the sign of the result for descending order.
                int dirModifier = 1;
                if (_reverse)
                {
                    dirModifier = -1;
                }

                return retVal * dirModifier;
            }
        }
    }
}
