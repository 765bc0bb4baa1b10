/*
 * Manages delivery receipt headers through the same list, count, fetch, save and delete pattern,
 * and saving a header also saves or deletes its detail rows and writes user messages and
 * notification logs. GetList loads every row matching the criteria from DeliveryReceiptsDB and
 * sorts and pages in memory. Save validates the header, records an update audit and a change
 * message for existing receipts, writes the header, then pushes its id and user onto each child
 * before calling DeliveryReceiptsDetailManager.Save or Delete. After that it logs a cancellation
 * notice when mCancelledBy is set, and for a new receipt it audits the insert, rereads the stored
 * row and posts a saved message and a posted notification. The header's mId stays 0 until the very
 * end, which is how each step still tells a new receipt from an existing one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// DataObject and DataObjectMethod expose these static methods to design-time data source
    /// binding, with the true flag marking each default operation.
    /// </summary>
    [DataObject]
    public static class DeliveryReceiptsManager
    {
        #region Selections

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static DeliveryReceiptsCollection GetList()
        {
            DeliveryReceiptsCriteria criteria = new DeliveryReceiptsCriteria();
            // Empty criteria, an empty sort and -1 paging values return every receipt unsorted and
            // unpaged.
            return GetList(criteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsCollection GetList(string sortExpression)
        {
            DeliveryReceiptsCriteria criteria = new DeliveryReceiptsCriteria();
            return GetList(criteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsCollection GetList(int startRowIndex, int maximumRows)
        {
            DeliveryReceiptsCriteria criteria = new DeliveryReceiptsCriteria();
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsCollection GetList(DeliveryReceiptsCriteria deliveryreceiptsCriteria)
        {
            return GetList(deliveryreceiptsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceiptsCollection GetList(DeliveryReceiptsCriteria deliveryreceiptsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching receipts are loaded at once; sorting and paging below happen only in
            // memory.
            DeliveryReceiptsCollection collection = DeliveryReceiptsDB.GetList(deliveryreceiptsCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                collection.Sort(new DeliveryReceiptsComparer(sortExpression));
            }
            // Start 0 with size 25 returns the first 25 receipts; a negative start or a
            // non-positive size returns the full loaded collection itself.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new DeliveryReceiptsCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList<DeliveryReceipts>());
            }
            else return collection;
        }

        /// <summary>
        /// Counts matching receipts in the database so a paging control can know the total while
        /// GetList returns one page.
        /// </summary>
        public static int SelectCountForGetList(DeliveryReceiptsCriteria deliveryreceiptsCriteria)
        {
            return DeliveryReceiptsDB.SelectCountForGetList(deliveryreceiptsCriteria);
        }

        #endregion Selections

        #region Manipulations

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DeliveryReceipts GetItem(int id)
        {
            // Save calls this twice: through AuditUpdate for the stored original, and after an
            // insert to read back the stored row.
            return DeliveryReceiptsDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(DeliveryReceipts myDeliveryReceipts)
        {
            // An invalid header throws before any message, audit or write, so none of its details
            // are touched either.
            if (!myDeliveryReceipts.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid deliveryreceipts. Please make sure Validate() returns true before you call Save.");
            }
            // With Suppress there is no ambient transaction, so a failure partway through leaves
            // the header and any details already written in place.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // Only existing receipts get the change message and update audit, and both happen
                // before the header write, because the audit diffs against the row still in the
                // database.
                if (myDeliveryReceipts.mId != 0)
                {
                    MessageUtil.TransactChanged(myDeliveryReceipts.mNumber);
                    AuditUpdate(myDeliveryReceipts);
                }
                // The returned id is the one every child row below is linked to, whether the
                // header was new or existing.
                int newDeliveryreceiptsId = DeliveryReceiptsDB.Save(myDeliveryReceipts);

                //update deliveryreceiptsdetail
                if (myDeliveryReceipts.mDeliveryReceiptsDetailCollection != null)
                {

                    foreach (var item in myDeliveryReceipts.mDeliveryReceiptsDetailCollection)
                    {
                        // Each child gets the header id and user before its own save, so a detail
                        // added to a new receipt is linked to the id created just above and
                        // audited under the header's user.
                        item.mDeliveryreceiptsId = newDeliveryreceiptsId;
                        item.mUserId = myDeliveryReceipts.mUserId;
                        // Each detail is validated by DeliveryReceiptsDetailManager.Save, which
                        // throws on an invalid row; by then the header and earlier details are
                        // already written.
                        DeliveryReceiptsDetailManager.Save(item);
                    }
                }

                //delete deliveryreceiptsdetail
                if (myDeliveryReceipts.mDeletedDeliveryReceiptsDetailCollection != null)
                {
                    foreach (var item in myDeliveryReceipts.mDeletedDeliveryReceiptsDetailCollection)
                    {
                        // The header's user is copied so the delete audit written by
                        // DeliveryReceiptsDetailManager.Delete names the right user; a failed
                        // delete there just returns 0 and is not checked here.
                        item.mUserId = myDeliveryReceipts.mUserId;
                        DeliveryReceiptsDetailManager.Delete(item);
                    }
                }

                // Runs on every save where mCancelledBy holds any text, new or existing, and logs
                // the in-memory number followed by the cancelled message.
                if (!string.IsNullOrEmpty(myDeliveryReceipts.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myDeliveryReceipts.mUserId, newDeliveryreceiptsId, string.Format("{0} {1}", myDeliveryReceipts.mNumber, NotificationLogsMessages.transaction_cancelled), Modules.DeliveryReceipts.ToString(), NotificationLogsMessages.transaction);
                }

                // mId is still 0 here for a new receipt, because the entity only gets its id just
                // before the scope completes.
                if (myDeliveryReceipts.mId == 0)
                {
                    AuditInsert(myDeliveryReceipts, newDeliveryreceiptsId);
                    // The stored row is read back and its mNumber used for the message and
                    // notification, not the value on the entity passed in.
                    DeliveryReceipts deliveryreceipts = GetItem(newDeliveryreceiptsId);

                    MessageUtil.TransactSaved(deliveryreceipts.mNumber);
                    // The posted notification uses the same user, module name and notification
                    // type as the cancelled one, differing only in the message after the number.
                    NotificationLogsDB.SaveNotif(myDeliveryReceipts.mUserId, newDeliveryreceiptsId, string.Format("{0} {1}", deliveryreceipts.mNumber, NotificationLogsMessages.transaction_posted), Modules.DeliveryReceipts.ToString(), NotificationLogsMessages.transaction);
                }

                //update the item object with the new id...
                myDeliveryReceipts.mId = newDeliveryreceiptsId;

                scope.Complete();

                return newDeliveryreceiptsId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(DeliveryReceipts myDeliveryReceipts)
        {
            // Only the header row is deleted here; its details are not touched, and the audit
            // entry is written only if the data layer reports success.
            if (DeliveryReceiptsDB.Delete(myDeliveryReceipts.mId))
            {
                AuditDelete(myDeliveryReceipts);
                return myDeliveryReceipts.mId;
            }
            else return 0;
        }

        #endregion Manipulations

        #region IComparer

        #region DeliveryReceiptsComparer

        /// <summary>
        /// Orders receipts by "column" or "column desc"; FIELD compares mRemarks case-insensitively
        /// and every other column compares as equal.
        /// </summary>
        private class DeliveryReceiptsComparer : IComparer<DeliveryReceipts>
        {
            private string _sortColumn;
            private bool _reverse;

            public DeliveryReceiptsComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // "remarks desc" yields _reverse true and column "remarks", while "field" yields
                // _reverse false and column "field".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Cutting five characters removes exactly the space and the four letters of
                    // the matched " desc".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(DeliveryReceipts x, DeliveryReceipts y)
            {
                int returnValue = 0;
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        // Ordinal, case-insensitive comparison of mRemarks; a null value sorts
                        // before any non-null one.
                        returnValue = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                int inverter = 1;
                if (_reverse)
                {
                    // Flipping the sign reverses the order, and a result of 0 stays 0.
                    inverter = -1;
                }
                return returnValue * inverter;
            }

        }

        #endregion DeliveryReceiptsComparer

        #endregion IComparer

        #region Audit

        /// <summary>
        /// Takes the id from the data layer, because the entity's mId is still 0 during an insert.
        /// </summary>
        private static void AuditInsert(DeliveryReceipts myDeliveryReceipts, int id)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myDeliveryReceipts.mUserId;
            myAudit.mTableId = (short)Tables.tbl_delivery_receipts;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditAction.Insert;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(DeliveryReceipts myDeliveryReceipts)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myDeliveryReceipts.mUserId;
            myAudit.mTableId = (short)Tables.tbl_delivery_receipts;
            myAudit.mRowId = myDeliveryReceipts.mId;
            myAudit.mActionId = (byte)AuditAction.Delete;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Reads the stored original, asks DeliveryReceiptsAudit for the differences, and saves
        /// each entry with AuditManager.AuditSave; a null result writes nothing.
        /// </summary>
        private static void AuditUpdate(DeliveryReceipts myDeliveryReceipts)
        {
            DeliveryReceipts original = DeliveryReceiptsManager.GetItem(myDeliveryReceipts.mId);
            AuditCollection audit = Vellaza.Solrenex.Audit.DeliveryReceiptsAudit.Audit(myDeliveryReceipts, original);
            if (audit != null)
            {
                foreach (var item in audit)
                {
                    AuditManager.AuditSave(false, item);
                }
            }
        }
        #endregion Audit

    }   // class DeliveryReceiptsManager
}   // namespace Vellaza.Solrenex.Bll
