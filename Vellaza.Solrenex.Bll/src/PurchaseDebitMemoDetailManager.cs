/*
 * Business-layer gateway for debit memo detail rows, passing listing, counting, fetching, saving
 * and deleting to PurchaseDebitMemoDetailDB. All GetList overloads route into the four-argument
 * one, which loads the full criteria match, sorts it in memory through the nested comparer when a
 * sort expression is present, and slices a page with Skip/Take. Save rejects invalid entities,
 * records an update audit against the stored row before writing, and records an insert audit after
 * the write supplies the new id. Delete writes its audit row only when the DB layer confirms
 * removal.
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
    public static class PurchaseDebitMemoDetailManager
    {
        #region "Methods"

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseDebitMemoDetailCollection GetList()
        {
            var myCriteria = new PurchaseDebitMemoDetailCriteria();
            // Passing an empty sort and -1, -1 selects the unsorted, unpaged path of the full
            // overload.
            return GetList(myCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoDetailCollection GetList(string sortExpression)
        {
            var myCriteria = new PurchaseDebitMemoDetailCriteria();
            return GetList(myCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            var myCriteria = new PurchaseDebitMemoDetailCriteria();
            return GetList(myCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoDetailCollection GetList(PurchaseDebitMemoDetailCriteria purchasedebitmemodetailCriteria)
        {
            return GetList(purchasedebitmemodetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoDetailCollection GetList(PurchaseDebitMemoDetailCriteria purchasedebitmemodetailCriteria, string sortExpression,
                                                  int startRowIndex, int maximumRows)
        {
            // The complete criteria match is fetched first; sort and page work on this in-memory
            // collection, not in the query.
            PurchaseDebitMemoDetailCollection myPurchaseDebitMemoDetailCollection = PurchaseDebitMemoDetailDB.GetList(purchasedebitmemodetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                myPurchaseDebitMemoDetailCollection.Sort(new PurchaseDebitMemoDetailComparer(sortExpression));
            }

            // Both conditions must hold for paging: start 0 and maximumRows 25 return the first 25
            // rows, whereas maximumRows 0 or a negative start returns the entire list, sorted if
            // requested.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PurchaseDebitMemoDetailCollection(myPurchaseDebitMemoDetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return myPurchaseDebitMemoDetailCollection;
        }

        /// <summary>
        /// Same criteria as GetList, counted by the DB layer, so a pager gets the total
        /// independently of the page fetched.
        /// </summary>
        public static int SelectCountForGetList(PurchaseDebitMemoDetailCriteria purchasedebitmemodetailCriteria)
        {
            return PurchaseDebitMemoDetailDB.SelectCountForGetList(purchasedebitmemodetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoDetail GetItem(int id)
        {
            return PurchaseDebitMemoDetailDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseDebitMemoDetail myPurchaseDebitMemoDetail)
        {
            // Invalid input is signalled by an exception, so callers should test Validate() first.
            if (!myPurchaseDebitMemoDetail.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid purchasedebitmemodetail. Please make sure Validate() returns true before you call Save.");
            }
            // With Suppress, the audit and detail writes ignore any ambient transaction and
            // persist even if a caller's outer transaction is rolled back.
            using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Auditing an update has to happen before the write, since it diffs the incoming
                // object against the row still in storage.
                if (myPurchaseDebitMemoDetail.mId != 0)
                    AuditUpdate(myPurchaseDebitMemoDetail);

                int id = PurchaseDebitMemoDetailDB.Save(myPurchaseDebitMemoDetail);
                // mId has not been replaced yet, so zero still means this was an insert, and the
                // audit can use the id just returned.
                if (myPurchaseDebitMemoDetail.mId == 0)
                    AuditInsert(myPurchaseDebitMemoDetail, id);
                // After this assignment the same object, if saved again, is treated as an update.
                myPurchaseDebitMemoDetail.mId = id;
                ts.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseDebitMemoDetail myPurchaseDebitMemoDetail)
        {
            // The id is returned only when the DB layer reports a delete, and 0 otherwise; no
            // audit row is written on failure.
            if (PurchaseDebitMemoDetailDB.Delete(myPurchaseDebitMemoDetail.mId))
            {
                AuditDelete(myPurchaseDebitMemoDetail);
                return myPurchaseDebitMemoDetail.mId;
            }
            return 0;
        }

        /// <summary>
        /// Writes a single INSERT audit row for the debit memo detail table, using the new id and
        /// the entity's mUserId.
        /// </summary>
        private static void AuditInsert(PurchaseDebitMemoDetail myPurchaseDebitMemoDetail, int id)
        {
            BusinessEntities.Audit auditRecord = new BusinessEntities.Audit();
            auditRecord.mUserId = myPurchaseDebitMemoDetail.mUserId;
            auditRecord.mTableId = (short)BusinessEntities.Tables.PURCHASE_DEBIT_MEMO_DET;
            auditRecord.mRowId = id;
            auditRecord.mActionId = (byte)AuditActions.INSERT;
            AuditDB.Save(auditRecord);
        }

        /// <summary>
        /// As the insert audit, but keyed by the entity's existing mId with the DELETE action.
        /// </summary>
        private static void AuditDelete(PurchaseDebitMemoDetail myPurchaseDebitMemoDetail)
        {
            BusinessEntities.Audit auditRecord = new BusinessEntities.Audit();

            auditRecord.mUserId = myPurchaseDebitMemoDetail.mUserId;
            auditRecord.mTableId = (short)BusinessEntities.Tables.PURCHASE_DEBIT_MEMO_DET;
            auditRecord.mRowId = myPurchaseDebitMemoDetail.mId;
            auditRecord.mActionId = (byte)(AuditActions.DELETE);
            AuditDB.Save(auditRecord);
        }

        private static void AuditUpdate(PurchaseDebitMemoDetail myPurchaseDebitMemoDetail)
        {
            // Reloading by id supplies the stored values that PurchaseDebitMemoDetailAudit
            // compares against.
            PurchaseDebitMemoDetail myPurchaseDebitMemoDetailToCheck = PurchaseDebitMemoDetailManager.GetItem(myPurchaseDebitMemoDetail.mId);
            AuditCollection auditRecords = PurchaseDebitMemoDetailAudit.Audit(myPurchaseDebitMemoDetail, myPurchaseDebitMemoDetailToCheck);

            // Null is tolerated as "no changes"; otherwise each record is saved through
            // AuditManager.AuditSave.
            if (auditRecords != null)
            {
                foreach (BusinessEntities.Audit auditRecord in auditRecords)
                {
                    AuditManager.AuditSave(false, auditRecord);
                }
            }
        }

        #endregion

        #region "PurchaseDebitMemoDetailComparer Class"

        /// <summary>
        /// This Nested Class is used to sort by PurchaseDebitMemoDetail property for DataObject.
        /// </summary>
        private class PurchaseDebitMemoDetailComparer : IComparer<PurchaseDebitMemoDetail>
        {
            /// <summary>
            /// Sort column after any trailing " desc" is cut off.
            /// </summary>
            private string _sortColumn;
            /// <summary>
            /// Whether comparison results are negated for descending order.
            /// </summary>
            private bool _reverse;

            public PurchaseDebitMemoDetailComparer(string sortExpression)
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
                    // Cutting five characters removes " desc": "Remarks desc" (length 12) becomes
                    // "Remarks". A case-insensitive match means " DESC" works too.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PurchaseDebitMemoDetail x, PurchaseDebitMemoDetail y)
            {
                int compareResult = 0;

                // The upper-cased column must equal FIELD to compare mRemarks ordinally without
                // regard to case; every other name, the default among them, leaves all pairs
                // equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        compareResult = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                // A multiplier of -1 flips the order, so a negative ascending result becomes
                // positive under " desc".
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
