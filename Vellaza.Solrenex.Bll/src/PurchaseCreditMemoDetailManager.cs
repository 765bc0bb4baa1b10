/*
 * Business-layer gateway for credit memo detail rows: listing, counting, fetching, saving and
 * deleting all go through PurchaseCreditMemoDetailDB, and saves and deletes also write audit rows.
 * Every GetList overload ends in the four-argument one. That overload loads everything matching
 * the criteria, sorts it in memory with the nested comparer when a sort expression is given, then
 * cuts a page with Skip/Take. Save validates first. It audits an update against the stored row
 * before writing, and audits an insert only after the write has produced the new id. The
 * DataObject attributes mark the class and its methods for data-source designers such as
 * ObjectDataSource.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
using System;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class PurchaseCreditMemoDetailManager
    {
        #region "Methods"

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseCreditMemoDetailCollection GetList()
        {
            var myCriteria = new PurchaseCreditMemoDetailCriteria();
            // The empty sort expression and the -1, -1 pair are the "no sort, no paging" values
            // the full overload checks for, so this returns every matching row in the order the DB
            // layer gives.
            return GetList(myCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoDetailCollection GetList(string sortExpression)
        {
            var myCriteria = new PurchaseCreditMemoDetailCriteria();
            return GetList(myCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            var myCriteria = new PurchaseCreditMemoDetailCriteria();
            return GetList(myCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoDetailCollection GetList(PurchaseCreditMemoDetailCriteria purchasecreditmemodetailCriteria)
        {
            return GetList(purchasecreditmemodetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoDetailCollection GetList(PurchaseCreditMemoDetailCriteria purchasecreditmemodetailCriteria, string sortExpression,
                                                  int startRowIndex, int maximumRows)
        {
            // The whole match set is loaded first, and sorting and paging below happen in memory,
            // so the DB layer only ever sees the criteria.
            PurchaseCreditMemoDetailCollection myPurchaseCreditMemoDetailCollection = PurchaseCreditMemoDetailDB.GetList(purchasecreditmemodetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                myPurchaseCreditMemoDetailCollection.Sort(new PurchaseCreditMemoDetailComparer(sortExpression));
            }

            // Paging applies only when both values are usable: startRowIndex 20 with maximumRows
            // 10 yields positions 20 to 29. A negative start or maximumRows 0 returns the full,
            // possibly sorted, list. A start past the end gives an empty collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PurchaseCreditMemoDetailCollection(myPurchaseCreditMemoDetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return myPurchaseCreditMemoDetailCollection;
        }

        /// <summary>
        /// The count comes from the DB layer with the same criteria, so a pager can learn the total
        /// regardless of which page GetList returned.
        /// </summary>
        public static int SelectCountForGetList(PurchaseCreditMemoDetailCriteria purchasecreditmemodetailCriteria)
        {
            return PurchaseCreditMemoDetailDB.SelectCountForGetList(purchasecreditmemodetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoDetail GetItem(int id)
        {
            return PurchaseCreditMemoDetailDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseCreditMemoDetail myPurchaseCreditMemoDetail)
        {
            // An invalid entity raises an exception instead of returning a code, so callers should
            // check Validate() themselves before calling Save.
            if (!myPurchaseCreditMemoDetail.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid purchasedebitmemodetail. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress runs the audit and data writes outside any ambient transaction, so a
            // caller's surrounding transaction cannot roll them back.
            using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must come before the write because it compares the incoming
                // object with the row still stored; after the save both would match and no
                // differences would be found.
                if (myPurchaseCreditMemoDetail.mId != 0)
                    AuditUpdate(myPurchaseCreditMemoDetail);

                int id = PurchaseCreditMemoDetailDB.Save(myPurchaseCreditMemoDetail);
                // mId still holds the caller's value here, since it is only overwritten below;
                // zero marks a new row, whose audit needs the id the save just returned.
                if (myPurchaseCreditMemoDetail.mId == 0)
                    AuditInsert(myPurchaseCreditMemoDetail, id);
                // The caller's object takes the stored id, so a second Save of the same instance
                // follows the update path.
                myPurchaseCreditMemoDetail.mId = id;
                ts.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseCreditMemoDetail myPurchaseCreditMemoDetail)
        {
            // Returns the deleted id on success and 0 when the DB layer reports nothing removed;
            // the audit row is written only on success.
            if (PurchaseCreditMemoDetailDB.Delete(myPurchaseCreditMemoDetail.mId))
            {
                AuditDelete(myPurchaseCreditMemoDetail);
                return myPurchaseCreditMemoDetail.mId;
            }
            return 0;
        }

        /// <summary>
        /// Records one INSERT audit row keyed by the detail table id and the newly assigned row id,
        /// attributed to the entity's mUserId.
        /// </summary>
        private static void AuditInsert(PurchaseCreditMemoDetail myPurchaseCreditMemoDetail, int id)
        {
            BusinessEntities.Audit auditRecord = new BusinessEntities.Audit();
            auditRecord.mUserId = myPurchaseCreditMemoDetail.mUserId;
            auditRecord.mTableId = (short)BusinessEntities.Tables.PURCHASE_CREDIT_MEMO_DET;
            auditRecord.mRowId = id;
            auditRecord.mActionId = (byte)AuditActions.INSERT;
            AuditDB.Save(auditRecord);
        }

        /// <summary>
        /// Same shape as the insert audit, but it uses the entity's own mId and the DELETE action.
        /// </summary>
        private static void AuditDelete(PurchaseCreditMemoDetail myPurchaseCreditMemoDetail)
        {
            BusinessEntities.Audit auditRecord = new BusinessEntities.Audit();

            auditRecord.mUserId = myPurchaseCreditMemoDetail.mUserId;
            auditRecord.mTableId = (short)BusinessEntities.Tables.PURCHASE_CREDIT_MEMO_DET;
            auditRecord.mRowId = myPurchaseCreditMemoDetail.mId;
            auditRecord.mActionId = (byte)(AuditActions.DELETE);
            AuditDB.Save(auditRecord);
        }

        private static void AuditUpdate(PurchaseCreditMemoDetail myPurchaseCreditMemoDetail)
        {
            // The stored version, reloaded by id, serves as the "before" image for the field
            // comparison.
            PurchaseCreditMemoDetail myPurchaseCreditMemoDetailToCheck = PurchaseCreditMemoDetailManager.GetItem(myPurchaseCreditMemoDetail.mId);
            AuditCollection auditRecords = PurchaseCreditMemoDetailAudit.Audit(myPurchaseCreditMemoDetail, myPurchaseCreditMemoDetailToCheck);

            // A null result means nothing to record; otherwise each returned record is saved on
            // its own.
            if (auditRecords != null)
            {
                foreach (BusinessEntities.Audit auditRecord in auditRecords)
                {
                    AuditManager.AuditSave(false, auditRecord);
                }
            }
        }

        #endregion

        #region "PurchaseCreditMemoDetailComparer Class"

        /// <summary>
        /// This Nested Class is used to sort by PurchaseCreditMemoDetail property for DataObject.
        /// </summary>
        private class PurchaseCreditMemoDetailComparer : IComparer<PurchaseCreditMemoDetail>
        {
            /// <summary>
            /// Column name from the sort expression with any " desc" suffix removed.
            /// </summary>
            private string _sortColumn;
            /// <summary>
            /// True when the expression ended in " desc"; it flips the sign of every comparison.
            /// </summary>
            private bool _reverse;

            public PurchaseCreditMemoDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                //If sortExpression ends in "desc", remove that string and
                //sort in descending order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // " desc" is five characters, so "Field desc" (length 10) becomes "Field". The
                    // check ignores case, so "Field DESC" also reverses, but "Fielddesc" without
                    // the space does not.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PurchaseCreditMemoDetail x, PurchaseCreditMemoDetail y)
            {
                int compareResult = 0;

                // Only FIELD is recognised, and it orders by mRemarks with an ordinal,
                // case-insensitive comparison; any other column, the default included, leaves
                // compareResult at 0, so every pair compares equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        compareResult = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                // Negating reverses the order: "apple" against "Banana" compares negative
                // ascending and positive under " desc".
                int multiplier = 1;
                if (_reverse)
                {
                    multiplier = -1;
                }

                return compareResult * multiplier;
            }
        }
        #endregion
    }
}
