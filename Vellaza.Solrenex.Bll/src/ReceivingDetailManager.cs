/*
 * Lists, loads, saves and deletes receiving detail rows through ReceivingDetailDB and records an
 * audit row for each change. The select overloads all reach the four-argument GetList, which loads
 * every row matching the criteria and then sorts and pages it in memory. Save rejects invalid
 * entities, audits an update by comparing against the stored row before writing, and audits an
 * insert after the new id is known. ReceivingManager calls Save and Delete here for each detail of
 * a receiving, after stamping each one with the receiving id and user.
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
    /// The attributes expose these static methods to design-time data source tools; the method
    /// flagged true is the default for its operation.
    /// </summary>
    [DataObject]
    public static class ReceivingDetailManager
    {

        /// <summary>
        /// No filter, no sort, no paging: -1 for both start and size disables paging in the main
        /// overload.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReceivingDetailCollection GetList()
        {
            ReceivingDetailCriteria receivingdetailCriteria = new ReceivingDetailCriteria();
            return GetList(receivingdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingDetailCollection GetList(string sortExpression)
        {
            ReceivingDetailCriteria receivingdetailCriteria = new ReceivingDetailCriteria();
            return GetList(receivingdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            ReceivingDetailCriteria receivingdetailCriteria = new ReceivingDetailCriteria();
            return GetList(receivingdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingDetailCollection GetList(ReceivingDetailCriteria receivingdetailCriteria)
        {
            // Overloaded method for ObjectDataSource
            return GetList(receivingdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Shared end point of the select overloads. The order is load, then sort, then page, so
        /// pages follow the sort.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingDetailCollection GetList(ReceivingDetailCriteria receivingdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are loaded first; sorting and paging below work only on this
            // in-memory list.
            ReceivingDetailCollection receivingdetailCollection = ReceivingDetailDB.GetList(receivingdetailCriteria);

            // With no sort expression the data layer's order is kept.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                receivingdetailCollection.Sort(new ReceivingDetailComparer(sortExpression));
            }

            // Paging applies only when start ≥ 0 and size > 0. For start 0 and size 25, the first
            // 25 sorted rows are returned in a new collection. A start beyond the row count gives
            // an empty collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ReceivingDetailCollection(receivingdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return receivingdetailCollection;
        }

        /// <summary>
        /// Count of rows for the same criteria, taken from the data layer rather than from a loaded
        /// list.
        /// </summary>
        public static int SelectCountForGetList(ReceivingDetailCriteria receivingdetailCriteria)
        {
            return ReceivingDetailDB.SelectCountForGetList(receivingdetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingDetail GetItem(int id)
        {
            return ReceivingDetailDB.GetItem(id);
        }

        /// <summary>
        /// Loads a single detail through a separate data layer call from GetItem.
        /// </summary>
        public static ReceivingDetail GetItemReceivingDetail(int id)
        {
            return ReceivingDetailDB.GetItemReceivingDetail(id);
        }

        /// <summary>
        /// Returns the id of the saved row and writes it back into the entity. A failed validation
        /// throws InvalidSaveOperationException, so a batch caller stops at the first invalid
        /// detail.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReceivingDetail myReceivingDetail)
        {
            if (!myReceivingDetail.Validate())
            {
                throw (new InvalidSaveOperationException("Can't save an invalid receiving detail. Please make sure Validate() returns true before you call Save."));
            }

            // Suppress keeps these calls out of any transaction the caller has open.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The audit diff must read the stored row before the save overwrites it.
                if (myReceivingDetail.mId != 0) // update operation
                    AuditUpdate(myReceivingDetail);

                int id = ReceivingDetailDB.Save(myReceivingDetail);

                // mId is not yet replaced, so zero still marks an insert. The insert audit needs
                // the id just returned.
                if (myReceivingDetail.mId == 0) // insert operation
                    AuditInsert(myReceivingDetail, id);

                // Later Saves of the same object are then treated as updates.
                myReceivingDetail.mId = id;

                scope.Complete();

                return id;
            }
        }

        /// <summary>
        /// Returns the id when the data layer confirms the delete, otherwise 0; the audit row is
        /// written only in the first case.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReceivingDetail myReceivingDetail)
        {
            if (ReceivingDetailDB.Delete(myReceivingDetail.mId))
            {
                AuditDelete(myReceivingDetail);
                return myReceivingDetail.mId;
            }

            return 0;
        }

        #region AUDIT
        /// <summary>
        /// One Add entry using the newly returned id, because the entity's own id is still 0.
        /// </summary>
        private static void AuditInsert(ReceivingDetail myReceivingDetail, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myReceivingDetail.mUserId;
            myAudit.mTableId = Table.receivingdetail;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Add;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// One Delete entry for the entity's id and user.
        /// </summary>
        private static void AuditDelete(ReceivingDetail myReceivingDetail)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myReceivingDetail.mUserId;
            myAudit.mTableId = Table.receivingdetail;
            myAudit.mRowId = myReceivingDetail.mId;
            myAudit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Delete;
            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Compares the stored row with the incoming one through ReceivingDetailAudit and saves
        /// each resulting entry through AuditManager. A null collection saves nothing.
        /// </summary>
        private static void AuditUpdate(ReceivingDetail myReceivingDetail)
        {
            ReceivingDetail myOldReceivingDetail = GetItem(myReceivingDetail.mId);
            AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.ReceivingDetailAudit.Audit(myReceivingDetail, myOldReceivingDetail);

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
        /// Reads the direction and column from the sort expression given to GetList.
        /// </summary>
        private class ReceivingDetailComparer : IComparer<ReceivingDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReceivingDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The case-insensitive match treats " desc", " DESC" and " Desc" alike.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Removes the five-character " desc" suffix. For example, "mItemCode desc"
                    // becomes "mItemCode".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ReceivingDetail x, ReceivingDetail y)
            {
                int retVal = 0;

                // -1 reverses the sign of the comparison for descending sorts.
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
