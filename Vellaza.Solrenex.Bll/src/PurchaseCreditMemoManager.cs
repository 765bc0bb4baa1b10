/*
 * Business-layer gateway for credit memo headers, routing listing, counting, fetching, saving and
 * deleting to PurchaseCreditMemoDB. Every GetList overload reaches the four-argument one, which
 * loads the criteria match, sorts it in memory when asked, and slices a page with Skip/Take. Save
 * is the busiest path. After validation it reports the change and audits updates against the
 * stored row, then writes the memo and saves or deletes its attached files under the resulting id.
 * It also logs a cancellation notice when mCancelledBy is set; for new memos it writes the insert
 * audit, a saved message and a posted notification. Delete audits only when the DB layer confirms
 * the row is gone.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.Audit;
using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class PurchaseCreditMemoManager
    {
        #region "Methods"

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseCreditMemoCollection GetList()
        {
            PurchaseCreditMemoCriteria myCriteria = new PurchaseCreditMemoCriteria();
            // The empty sort and -1, -1 mean "no sort, no paging", so every matching memo comes
            // back in DB order.
            return GetList(myCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoCollection GetList(string sortExpression)
        {
            PurchaseCreditMemoCriteria myCriteria = new PurchaseCreditMemoCriteria();
            return GetList(myCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseCreditMemoCriteria myCriteria = new PurchaseCreditMemoCriteria();
            return GetList(myCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoCollection GetList(PurchaseCreditMemoCriteria purchasecreditmemoCriteria)
        {
            return GetList(purchasecreditmemoCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemoCollection GetList(PurchaseCreditMemoCriteria purchasecreditmemoCriteria, string sortExpression,
                                                  int startRowIndex, int maximumRows)
        {
            // Everything matching the criteria is loaded before sorting and paging, which both run
            // in memory on this collection.
            PurchaseCreditMemoCollection myPurchaseCreditMemoCollection = PurchaseCreditMemoDB.GetList(purchasecreditmemoCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                myPurchaseCreditMemoCollection.Sort(new PurchaseCreditMemoComparer(sortExpression));
            }

            // A page is cut only when startRowIndex is zero or more and maximumRows is positive;
            // for example 40 and 20 return positions 40 to 59, while -1 or 0 return the whole
            // collection as it stands.
            return startRowIndex >= 0 && maximumRows > 0 ? new PurchaseCreditMemoCollection(myPurchaseCreditMemoCollection.Skip(startRowIndex).Take(maximumRows).ToList())
                : myPurchaseCreditMemoCollection;
        }

        public static int SelectCountForGetList(PurchaseCreditMemoCriteria purchasecreditmemoCriteria)
        {
            // Total rows for the same criteria, taken from the DB layer so pagers can size
            // themselves independently of the page returned.
            return PurchaseCreditMemoDB.SelectCountForGetList(purchasecreditmemoCriteria);
        }


        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCreditMemo GetItem(int id)
        {
            return PurchaseCreditMemoDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseCreditMemo myPurchaseCreditMemo)
        {
            // Validation failure raises an exception, so callers are expected to check Validate()
            // before Save.
            if (!myPurchaseCreditMemo.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid purchasecreditmemo. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress keeps every write below out of any ambient transaction, so each one stands
            // even if a caller's surrounding transaction fails.
            using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // For existing memos, the change message and the field-by-field audit run before
                // the write, while the stored row still holds the old values AuditUpdate compares
                // against.
                if (myPurchaseCreditMemo.mId != 0)
                {
                    MessageUtil.TransactChanged(myPurchaseCreditMemo.mNumber);
                    AuditUpdate(myPurchaseCreditMemo);
                }

                // From here on, id identifies the stored memo for both inserts and updates; the
                // attachment loop and the insert-only steps depend on it.
                int id = PurchaseCreditMemoDB.Save(myPurchaseCreditMemo);

                // Each attachment is pointed at the memo through mRowId before saving, so files
                // added to a new memo link to the id produced just above; a null collection is
                // skipped.
                if (myPurchaseCreditMemo.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles attachedFiles in myPurchaseCreditMemo.mAttachedFilesCollection)
                    {
                        attachedFiles.mRowId = id;
                        AttachedFilesManager.Save(attachedFiles);
                    }
                }

                // Attachments the caller removed are deleted separately; both attachment loops run
                // for inserts and updates alike.
                if (myPurchaseCreditMemo.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles attachedFiles in myPurchaseCreditMemo.mDeletedAttachedFilesCollection)
                    {
                        AttachedFilesManager.Delete(attachedFiles);
                    }
                }

                // A non-empty mCancelledBy adds a notification made of the memo number, a space
                // and the cancelled message, tagged with the PurchaseCreditMemo module name; it
                // uses the entity's mId as it stands at this point.
                if (!string.IsNullOrEmpty(myPurchaseCreditMemo.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myPurchaseCreditMemo.mUserId, myPurchaseCreditMemo.mId, string.Format("{0} {1}", myPurchaseCreditMemo.mNumber, NotificationLogsMessages.transaction_cancelled),
                        Modules.PurchaseCreditMemo.ToString(), NotificationLogsMessages.transaction);
                }
                // mId still holds the caller's original value, so zero marks an insert.
                if (myPurchaseCreditMemo.mId == 0)
                {
                    AuditInsert(myPurchaseCreditMemo, id);
                    // The memo is reloaded by its new id, and the number used for the saved
                    // message and the posted notification comes from that stored row, not from the
                    // object passed in.
                    var purchaseCreditMemo = GetItem(id);
                    MessageUtil.TransactSaved(purchaseCreditMemo.mNumber);
                    NotificationLogsDB.SaveNotif(myPurchaseCreditMemo.mUserId, id, string.Format("{0} {1}", purchaseCreditMemo.mNumber, NotificationLogsMessages.transaction_posted),
                        Modules.PurchaseCreditMemo.ToString(), NotificationLogsMessages.transaction);
                }

                // Storing the id on the caller's object sends a repeat Save down the update path.
                myPurchaseCreditMemo.mId = id;
                ts.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseCreditMemo myPurchaseCreditMemo)
        {
            // Returns the memo's id when the DB layer confirms the delete and 0 otherwise; the
            // audit row is written only on success.
            if (PurchaseCreditMemoDB.Delete(myPurchaseCreditMemo.mId))
            {
                AuditDelete(myPurchaseCreditMemo);
                return myPurchaseCreditMemo.mId;
            }
            return 0;
        }

        /// <summary>
        /// One INSERT audit row for the memo table, keyed by the new id and attributed to the
        /// memo's mUserId.
        /// </summary>
        private static void AuditInsert(PurchaseCreditMemo myPurchaseCreditMemo, int id)
        {
            BusinessEntities.Audit auditRecord = new BusinessEntities.Audit();
            auditRecord.mUserId = myPurchaseCreditMemo.mUserId;
            auditRecord.mTableId = (short)BusinessEntities.Tables.PURCHASE_CREDIT_MEMO;
            auditRecord.mRowId = id;
            auditRecord.mActionId = (byte)AuditActions.INSERT;
            AuditDB.Save(auditRecord);
        }

        /// <summary>
        /// Mirrors the insert audit, using the memo's own mId and the DELETE action.
        /// </summary>
        private static void AuditDelete(PurchaseCreditMemo myPurchaseCreditMemo)
        {
            BusinessEntities.Audit auditRecord = new BusinessEntities.Audit();

            auditRecord.mUserId = myPurchaseCreditMemo.mUserId;
            auditRecord.mTableId = (short)BusinessEntities.Tables.PURCHASE_CREDIT_MEMO;
            auditRecord.mRowId = myPurchaseCreditMemo.mId;
            auditRecord.mActionId = (byte)AuditActions.DELETE;
            AuditDB.Save(auditRecord);
        }

        private static void AuditUpdate(PurchaseCreditMemo myPurchaseCreditMemo)
        {
            // The currently stored memo acts as the "before" image that PurchaseCreditMemoAudit
            // compares field by field.
            PurchaseCreditMemo myPurchaseCreditMemoToCheck = PurchaseCreditMemoManager.GetItem(myPurchaseCreditMemo.mId);
            AuditCollection auditRecords = PurchaseCreditMemoAudit.Audit(myPurchaseCreditMemo, myPurchaseCreditMemoToCheck);

            // A null collection means nothing to log; each returned record goes through
            // AuditManager.Save individually.
            if (auditRecords != null)
            {
                foreach (BusinessEntities.Audit auditRecord in auditRecords)
                {
                    AuditManager.Save(auditRecord);
                }
            }
        }

        #endregion

        #region "PurchaseCreditMemoComparer Class"

        /// <summary>
        /// This Nested Class is used to sort by PurchaseCreditMemo property for DataObject.
        /// </summary>
        private class PurchaseCreditMemoComparer : IComparer<PurchaseCreditMemo>
        {
            /// <summary>
            /// Column name with any " desc" suffix stripped; Compare does not read it.
            /// </summary>
            private string _sortColumn;
            /// <summary>
            /// Set when the expression ends in " desc", matched without regard to case.
            /// </summary>
            private bool _reverse;

            public PurchaseCreditMemoComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                //If sortExpression ends in "desc", remove that string and
                //sort in descending order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", System.StringComparison.OrdinalIgnoreCase);
                // Removing the last five characters drops " desc": "Number desc" becomes "Number",
                // while "Number" stays as given.
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(PurchaseCreditMemo x, PurchaseCreditMemo y)
            {
                // No column is examined: compareResult stays 0, and 0 times either sign is 0, so
                // every pair compares equal in both directions.
                int compareResult = 0;

                return compareResult * (_reverse ? -1 : 1);
            }
        }
        #endregion
    }
}
