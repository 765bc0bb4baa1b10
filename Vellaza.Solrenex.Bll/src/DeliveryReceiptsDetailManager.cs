/*
 * Exposes list, count, fetch, save and delete operations for delivery receipt detail rows, and
 * records an audit entry for each insert, update and delete. Every list request goes through the
 * five-argument GetList, which loads all matching rows from DeliveryReceiptsDetailDB and then
 * sorts and pages them in memory with the nested comparer. Save validates first, audits an update
 * before writing and an insert after writing, and then stores the returned id back on the entity.
 * Delete writes its audit row only when the database reports a successful delete.
 * DeliveryReceiptsManager.Save calls Save and Delete here for each child row of a receipt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// DataObject and DataObjectMethod mark these static methods for design-time data source
    /// binding, with the true flag marking the default select, update and delete method.
    /// </summary>
    [DataObject]
    public static class DeliveryReceiptsDetailManager
    {
        #region Selections

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static DeliveryReceiptsDetailCollection GetList()
        {
            // An empty criteria object, an empty sort and -1 for both paging values make the main
            // overload return every row, unsorted and unpaged.
            DeliveryReceiptsDetailCriteria criteria = new DeliveryReceiptsDetailCriteria();
            return GetList(criteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsDetailCollection GetList(string sortExpression)
        {
            DeliveryReceiptsDetailCriteria criteria = new DeliveryReceiptsDetailCriteria();
            return GetList(criteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            DeliveryReceiptsDetailCriteria criteria = new DeliveryReceiptsDetailCriteria();
            // Only paging is applied here; the criteria object is empty, so paging runs over the
            // whole table.
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsDetailCollection GetList(DeliveryReceiptsDetailCriteria deliveryreceiptsdetailCriteria)
        {
            return GetList(deliveryreceiptsdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsDetailCollection GetList(DeliveryReceiptsDetailCriteria deliveryreceiptsdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full filtered result comes back from the database, so sorting and paging below
            // cost as much as loading every matching row.
            DeliveryReceiptsDetailCollection deliveryreceiptsdetailCollection = DeliveryReceiptsDetailDB.GetList(deliveryreceiptsdetailCriteria);

            // A null or empty sort expression leaves the rows in the order the data layer returned
            // them.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                deliveryreceiptsdetailCollection.Sort(new DeliveryReceiptsDetailComparer(sortExpression));
            }
            // Paging needs a non-negative start and a positive page size; start 20 with size 10
            // returns rows 20 to 29, or fewer near the end, while -1 or a size of 0 returns the
            // loaded collection itself.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new DeliveryReceiptsDetailCollection(deliveryreceiptsdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList<DeliveryReceiptsDetail>());
            }
            else return deliveryreceiptsdetailCollection;
        }

        /// <summary>
        /// Counts matching rows in the database without loading them, giving a paging control its
        /// total to pair with the paged GetList.
        /// </summary>
        public static int SelectCountForGetList(DeliveryReceiptsDetailCriteria deliveryreceiptsdetailCriteria)
        {
            return DeliveryReceiptsDetailDB.SelectCountForGetList(deliveryreceiptsdetailCriteria);
        }

        #endregion Selections

        #region Manipulations

        /// <summary>
        /// AuditUpdate also uses this read to fetch the stored version before it is overwritten.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsDetail GetItem(int id)
        {
            return DeliveryReceiptsDetailDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(DeliveryReceiptsDetail myDeliveryReceiptsDetail)
        {
            // Validation failure throws InvalidSaveOperationException, so nothing is audited or
            // written for an invalid entity.
            if (!myDeliveryReceiptsDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid deliveryreceiptsdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the block with no ambient transaction, so the audit writes and the row
            // write each stand alone and are not rolled back together if a later step throws.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run before the write, because it reads the stored row to
                // diff against; after the write the stored row would already match the entity.
                if (myDeliveryReceiptsDetail.mId != 0) AuditUpdate(myDeliveryReceiptsDetail);
                int newDeliveryreceiptsdetailId = DeliveryReceiptsDetailDB.Save(myDeliveryReceiptsDetail);
                // mId is still 0 here for a new row because it is only assigned below; moving that
                // assignment up would skip the insert audit.
                if (myDeliveryReceiptsDetail.mId == 0) AuditInsert(myDeliveryReceiptsDetail, newDeliveryreceiptsdetailId);

                //update the item object with the new id...
                myDeliveryReceiptsDetail.mId = newDeliveryreceiptsdetailId;

                // Completing a suppressed scope has no transaction to commit; it only closes the
                // scope normally.
                scope.Complete();

                return newDeliveryreceiptsdetailId;
            }
        }

        /// <summary>
        /// Returns the deleted row's id on success and 0 when the data layer reports no delete, in
        /// which case no audit entry is written.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(DeliveryReceiptsDetail myDeliveryReceiptsDetail)
        {
            if (DeliveryReceiptsDetailDB.Delete(myDeliveryReceiptsDetail.mId))
            {
                AuditDelete(myDeliveryReceiptsDetail);
                return myDeliveryReceiptsDetail.mId;
            }
            else return 0;
        }

        #endregion Manipulations

        #region IComparer

        #region DeliveryReceiptsDetailComparer

        /// <summary>
        /// Orders detail rows by a sort expression of the form "column" or "column desc"; only the
        /// column FIELD, matched case-insensitively, compares anything, using mRemarks.
        /// </summary>
        private class DeliveryReceiptsDetailComparer : IComparer<DeliveryReceiptsDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public DeliveryReceiptsDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // A null or empty expression falls back to this default; the list path never
                    // reaches it because GetList only builds a comparer for a non-empty
                    // expression.
                    sortExpression = "field_name desc";
                }

                // For "Field DESC" the upper-cased text ends with " desc" under the
                // case-insensitive check, so _reverse is true and the five characters of " desc"
                // are cut off, leaving "Field".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(DeliveryReceiptsDetail x, DeliveryReceiptsDetail y)
            {
                int returnValue = 0;
                // Any column other than FIELD leaves returnValue at 0, so every pair compares as
                // equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        // Ordinal, case-insensitive comparison of mRemarks; string.Compare orders
                        // a null value before any non-null one.
                        returnValue = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                // Multiplying by -1 turns an ascending result into a descending one without a
                // second comparison path.
                int inverter = 1;
                if (_reverse)
                {
                    inverter = -1;
                }
                return returnValue * inverter;
            }

        }

        #endregion DeliveryReceiptsDetailComparer

        #endregion IComparer

        #region Audit

        /// <summary>
        /// Takes the id returned by the data layer, because the entity's own mId is still 0 when
        /// this runs.
        /// </summary>
        private static void AuditInsert(DeliveryReceiptsDetail myDeliveryReceiptsDetail, int id)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myDeliveryReceiptsDetail.mUserId;
            myAudit.mTableId = (short)Tables.tbl_delivery_receipts_detail;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditAction.Insert;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(DeliveryReceiptsDetail myDeliveryReceiptsDetail)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myDeliveryReceiptsDetail.mUserId;
            myAudit.mTableId = (short)Tables.tbl_delivery_receipts_detail;
            // The deleted row's own id is recorded, together with the user set on the entity.
            myAudit.mRowId = myDeliveryReceiptsDetail.mId;
            myAudit.mActionId = (byte)AuditAction.Delete;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Compares the entity with the stored original through DeliveryReceiptsDetailAudit and
        /// saves each returned entry; a null result means nothing is saved.
        /// </summary>
        private static void AuditUpdate(DeliveryReceiptsDetail myDeliveryReceiptsDetail)
        {
            DeliveryReceiptsDetail original = DeliveryReceiptsDetailManager.GetItem(myDeliveryReceiptsDetail.mId);
            AuditCollection audit = Vellaza.Solrenex.Audit.DeliveryReceiptsDetailAudit.Audit(myDeliveryReceiptsDetail, original);
            if (audit != null)
            {
                foreach (var item in audit)
                {
                    AuditManager.AuditSave(false, item);
                }
            }
        }
        #endregion Audit

    }   // class DeliveryReceiptsDetailManager
}   // namespace Vellaza.Solrenex.Bll
