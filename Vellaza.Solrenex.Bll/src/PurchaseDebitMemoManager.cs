/*
 * Manages PurchaseDebitMemo records for data-bound controls and other callers: listing with
 * in-memory sort and paging, counting, fetching, saving and deleting through
 * Dal.PurchaseDebitMemoDB. Save is the busiest path. After validation it audits and flags changes
 * to existing memos, persists the memo, then saves or deletes its attached files against the new
 * id. It then logs a cancellation notification when mCancelledBy is set. For new memos it also
 * writes an insert audit, announces the number read back from storage, and logs a posted
 * notification. Delete and the audit helpers record who acted on which row.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class PurchaseDebitMemoManager
    {

        #region Comparer Class

        /// <summary>
        /// Holds a column name and a descending flag parsed from the sort expression; Compare
        /// applies -1 or 1 according to the flag.
        /// </summary>
        private class PurchaseDebitMemoComparer : IComparer<PurchaseDebitMemo>
        {
            private string _sortColumn;
            private bool _reverse;

            public PurchaseDebitMemoComparer(string sortExpression)
            {
                // Default for null or empty input; GetList only constructs a comparer for
                // non-empty text, so it does not hit this path.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Upper-casing plus an ignore-case comparison means any casing of " desc" at the
                // end sets _reverse; the space before it is required.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                    StringComparison.OrdinalIgnoreCase);

                // " desc" is five characters long, so "number desc" yields "number" and an
                // ascending expression is kept whole.
                _sortColumn = _reverse ? sortExpression.Substring(0,
                    sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(PurchaseDebitMemo x, PurchaseDebitMemo y)
            {
                int result = 0;
                string column = _sortColumn.ToLowerInvariant();

                return result * (_reverse ? -1 : 1);
            }
        }

        #endregion

        #region GetList

        /// <summary>
        /// Primary Select method: empty criteria, no sorting, and -1 for both paging arguments so
        /// every row comes back.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseDebitMemoCollection GetList()
        {
            PurchaseDebitMemoCriteria myCriteria = new PurchaseDebitMemoCriteria();
            return GetList(myCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoCollection GetList(string sortExpression)
        {
            PurchaseDebitMemoCriteria myCriteria = new PurchaseDebitMemoCriteria();
            return GetList(myCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseDebitMemoCriteria myCriteria = new PurchaseDebitMemoCriteria();
            return GetList(myCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoCollection GetList(PurchaseDebitMemoCriteria purchasedebitmemoCriteria)
        {
            return GetList(purchasedebitmemoCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Loads the full filtered list from the data layer, then sorts and pages it in memory.
        /// Paging needs startRowIndex &gt;= 0 and maximumRows &gt; 0. For example, start 30 and max
        /// 10 with 35 rows return the last 5; with start 40 the result is an empty collection. Any
        /// other combination returns the data-layer collection unpaged.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemoCollection GetList(PurchaseDebitMemoCriteria purchasedebitmemoCriteria, 
            string sortExpression, int startRowIndex, int maximumRows)
        {
            PurchaseDebitMemoCollection purchasedebitmemos = Dal.PurchaseDebitMemoDB.GetList(purchasedebitmemoCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                purchasedebitmemos.Sort(new PurchaseDebitMemoComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PurchaseDebitMemoCollection(
                    purchasedebitmemos.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return purchasedebitmemos;
        }

        /// <summary>
        /// Total matching rows come from the data layer, so a pager can get the count without
        /// loading the list.
        /// </summary>
        public static int SelectCountForGetList(PurchaseDebitMemoCriteria purchasedebitmemoCriteria)
        {
            return Dal.PurchaseDebitMemoDB.SelectCountForGetList(purchasedebitmemoCriteria);
        }

        #endregion

        #region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseDebitMemo GetItem(int id)
        {
            return Dal.PurchaseDebitMemoDB.GetItem(id);
        }

        #endregion

        #region SaveItem

        /// <summary>
        /// Throws InvalidSaveOperationException when Validate fails. mId of 0 marks a new memo; the
        /// method returns the id from the data layer and copies it into mId at the end.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseDebitMemo myPurchaseDebitMemo)
        {
            if (!myPurchaseDebitMemo.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save an invalid purchasedebitmemo. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress means none of the following calls join an ambient transaction the caller
            // may have started.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // For an existing memo, the change notice and the update audit both run before the
                // save; AuditUpdate must read the stored row while it still holds the old values.
                if (myPurchaseDebitMemo.mId != 0)
                {
                    MessageUtil.TransactChanged(myPurchaseDebitMemo.mNumber);
                    AuditUpdate(myPurchaseDebitMemo);
                }

                int id = Dal.PurchaseDebitMemoDB.Save(myPurchaseDebitMemo);

                // Each attached file is linked to the saved memo by setting mRowId to the returned
                // id before it is saved, so files on a new memo point at the just-created row.
                if (myPurchaseDebitMemo.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles af in myPurchaseDebitMemo.mAttachedFilesCollection)
                    {
                        af.mRowId = id;
                        Pelnonix.Bll.AttachedFilesManager.Save(af);
                    }
                }
                // Files the caller marked for removal are deleted one by one; a null collection
                // simply skips this step.
                if (myPurchaseDebitMemo.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles af in myPurchaseDebitMemo.mDeletedAttachedFilesCollection)
                    {
                        Pelnonix.Bll.AttachedFilesManager.Delete(af);
                    }
                }

                // Any non-empty mCancelledBy triggers a cancellation notification whose message is
                // the memo number followed by the cancelled text.
                if (!String.IsNullOrEmpty(myPurchaseDebitMemo.mCancelledBy))
                {
                    Dal.NotificationLogsDB.SaveNotif(
                        myPurchaseDebitMemo.mUserId,
                        myPurchaseDebitMemo.mId,
                        string.Format("{0} {1}",
                            myPurchaseDebitMemo.mNumber,
                            Audit.NotificationLogsMessages.transaction_cancelled),
                        Modules.PurchaseDebitMemo.ToString(),
                        Audit.NotificationLogsMessages.transaction);
                }

                // Checked before mId is reassigned below, so this branch runs only for inserts.
                // The memo is read back by id and its stored mNumber, not the caller's copy, is
                // used in the saved message and the posted notification.
                if (myPurchaseDebitMemo.mId == 0)
                {
                    AuditInsert(myPurchaseDebitMemo, id);
                    PurchaseDebitMemo item = GetItem(id);
                    MessageUtil.TransactSaved(item.mNumber);
                
                    Dal.NotificationLogsDB.SaveNotif(
                        myPurchaseDebitMemo.mUserId,
                        id,
                        string.Format("{0} {1}",
                            item.mNumber,
                            Audit.NotificationLogsMessages.transaction_posted),
                        Modules.PurchaseDebitMemo.ToString(),
                        Audit.NotificationLogsMessages.transaction);
                }

                myPurchaseDebitMemo.mId = id;

                ts.Complete();
                return id;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Returns the memo's id when the data layer confirms the delete and 0 otherwise; the
        /// delete audit is written only in the success case.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseDebitMemo myPurchaseDebitMemo)
        {
            if (Dal.PurchaseDebitMemoDB.Delete(myPurchaseDebitMemo.mId))
            {
                AuditDelete(myPurchaseDebitMemo);
                return myPurchaseDebitMemo.mId;
            }
            return 0;
        }

        #endregion

        #region Audit

        private static void AuditInsert(PurchaseDebitMemo myPurchaseDebitMemo, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseDebitMemo.mUserId;
            myAudit.mTableId = (int)Tables.syBa_PurchaseDebitMemo;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Actions.Insert;
            Dal.AuditDB.Save(myAudit);
        }

        private static void AuditDelete(PurchaseDebitMemo myPurchaseDebitMemo)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseDebitMemo.mUserId;
            myAudit.mTableId = (int)Tables.syBa_PurchaseDebitMemo;
            myAudit.mRowId = myPurchaseDebitMemo.mId;
            myAudit.mActionId = (byte)Actions.Delete;
            Dal.AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Loads the stored memo and passes it, with the incoming one first, to
        /// Audit.PurchaseDebitMemoAudit.Audit. When that returns a collection, each entry is saved
        /// through AuditManager.Save; null means nothing is recorded.
        /// </summary>
        private static void AuditUpdate(PurchaseDebitMemo myPurchaseDebitMemo)
        {
            PurchaseDebitMemo obj = Bll.PurchaseDebitMemoManager.GetItem(myPurchaseDebitMemo.mId);
            AuditCollection objAudit = Audit.PurchaseDebitMemoAudit.Audit(myPurchaseDebitMemo, obj);

            if (objAudit != null)
            {
                foreach (BusinessEntities.Audit audit in objAudit)
                {
                    AuditManager.Save(audit);
                }
            }
        }

        #endregion

    }


}
