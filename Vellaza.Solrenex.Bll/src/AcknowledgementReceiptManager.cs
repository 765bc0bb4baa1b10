/*
 * Reads acknowledgement receipts through AcknowledgementReceiptDB, sorting and paging in memory,
 * and saves a receipt together with its detail lines. Save writes the header first, then pushes
 * the returned id and the header's user id onto each detail before handing it to
 * AcknowledgementReceiptDetailManager, and deletes the details listed as removed. Around the save
 * it raises MessageUtil messages, writes audit rows, and logs notifications for cancelled and
 * newly posted receipts. Whether a receipt is new is decided by mId being zero, so mId is only
 * overwritten at the very end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Utilities;

using System.Transactions;

namespace Vellaza.Solrenex.Bll
{
    [DataObject()]
    public static class AcknowledgementReceiptManager
    {
        #region Methods

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static AcknowledgementReceiptCollection GetList()
        {
            AcknowledgementReceiptCriteria acknowledgementreceiptCriteria = new AcknowledgementReceiptCriteria();
            // The shorter overloads pass an empty criteria and -1 for both paging values, which
            // the full overload treats as return every row unpaged.
            return GetList(acknowledgementreceiptCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptCollection GetList(string sortExpression)
        {
            AcknowledgementReceiptCriteria acknowledgementreceiptCriteria = new AcknowledgementReceiptCriteria();
            return GetList(acknowledgementreceiptCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptCollection GetList(int startRowIndex, int maximumRows)
        {
            AcknowledgementReceiptCriteria acknowledgementreceiptCriteria = new AcknowledgementReceiptCriteria();
            return GetList(acknowledgementreceiptCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptCollection GetList(AcknowledgementReceiptCriteria acknowledgementreceiptCriteria)
        {
            return GetList(acknowledgementreceiptCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptCollection GetList(AcknowledgementReceiptCriteria acknowledgementreceiptCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering is done in the DB call; sorting and paging then run on the loaded list, so
            // the page is cut from the sorted order.
            AcknowledgementReceiptCollection acknowledgementreceiptcollection = AcknowledgementReceiptDB.GetList(acknowledgementreceiptCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                acknowledgementreceiptcollection.Sort(new AcknowledgementReceiptComparer(sortExpression));
            }
            // Both a non-negative start and a positive size are needed: start 0 and size 25 return
            // the first 25 rows; any other pair returns the whole list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new AcknowledgementReceiptCollection(acknowledgementreceiptcollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return acknowledgementreceiptcollection;
        }

        public static int SelectCountForGetList(AcknowledgementReceiptCriteria acknowledgementreceiptCriteria)
        {
            // Returns the total matching the criteria, for paging controls; sort and page values
            // play no part.
            return AcknowledgementReceiptDB.SelectCountForGetList(acknowledgementreceiptCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AcknowledgementReceipt GetItem(int id)
        {
            return AcknowledgementReceiptDB.GetItem(id);
        }

        /// <summary>
        /// Passes only the id to the DB layer and no validation or transaction scope is used. The
        /// audit runs after the DB update, so the stored row it compares against already carries
        /// that update. Returns the id on success, otherwise 0.
        /// </summary>
        public static int PrintUpdate(AcknowledgementReceipt myAcknowledgementReceipt)
        {
                if (AcknowledgementReceiptDB.PrintUpdate(myAcknowledgementReceipt.mId))
                {
                    AuditUpdate(myAcknowledgementReceipt);
                    return myAcknowledgementReceipt.mId;
                }
                else
                    return 0;
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AcknowledgementReceipt myAcknowledgementReceipt)
        {
            // An invalid receipt throws before any message, audit or DB write happens.
            if (!myAcknowledgementReceipt.Validate())
            {
                throw new Vellaza.Solrenex.Validation.InvalidSaveOperationException("Can't save an invalid acknowledgementreceipt. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these calls out of any ambient transaction the caller holds; Complete
            // only closes this scope.
            using (TransactionScope _transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // For an existing receipt the change message uses the number on the incoming
                // object, and the audit diff must read the stored row before the save overwrites
                // it.
                if (myAcknowledgementReceipt.mId != 0)
                {
                    MessageUtil.TransactChanged(myAcknowledgementReceipt.mNumber);
                    AuditUpdate(myAcknowledgementReceipt);
                }

                // The returned id is what the detail lines below are linked to, which matters for
                // a new receipt whose mId is still zero.
                int _mId = AcknowledgementReceiptDB.Save(myAcknowledgementReceipt);

                if (myAcknowledgementReceipt.mAcknowledgementReceiptDetailCollection != null)
                {
                    foreach (AcknowledgementReceiptDetail myAcknowledgementReceiptDetail in myAcknowledgementReceipt.mAcknowledgementReceiptDetailCollection)
                    {
                        // Each detail is stamped with the header id and user id so its own save
                        // and audit refer to this receipt and user. A detail that fails Validate
                        // throws from inside this loop, after the header and earlier details were
                        // already passed to the DB layer.
                        myAcknowledgementReceiptDetail.mAcknowledgementReceiptId = _mId;
                        myAcknowledgementReceiptDetail.mUserId = myAcknowledgementReceipt.mUserId;
                        AcknowledgementReceiptDetailManager.Save(myAcknowledgementReceiptDetail);
                    }
                }

                if (myAcknowledgementReceipt.mDeletedAcknowledgementReceiptDetailCollection != null)
                {
                    foreach (AcknowledgementReceiptDetail myAcknowledgementReceiptDetail in myAcknowledgementReceipt.mDeletedAcknowledgementReceiptDetailCollection)
                    {
                        // The user id is copied so the delete audit written by the detail manager
                        // names the same user.
                        myAcknowledgementReceiptDetail.mUserId = myAcknowledgementReceipt.mUserId;
                        AcknowledgementReceiptDetailManager.Delete(myAcknowledgementReceiptDetail);
                    }
                }

                // A non-empty mCancelledBy adds a notification made of the receipt number followed
                // by the cancelled message.
                if (!String.IsNullOrEmpty(myAcknowledgementReceipt.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myAcknowledgementReceipt.mUserId, myAcknowledgementReceipt.mId, myAcknowledgementReceipt.mNumber + " " + Audit.NotificationLogsMessages.transaction_cancelled, Modules.AcknowledgementReceipt.ToString(), Audit.NotificationLogsMessages.transaction);
                }

                // A new receipt is audited with the returned id and then reread, so the number in
                // the saved message and posted notification comes from the stored row rather than
                // from the incoming object.
                if (myAcknowledgementReceipt.mId == 0)
                {
                    AuditInsert(myAcknowledgementReceipt, _mId);
                    AcknowledgementReceipt newAcknowledgementReceipt = GetItem(_mId);
                    MessageUtil.TransactSaved(newAcknowledgementReceipt.mNumber);

                    NotificationLogsDB.SaveNotif(myAcknowledgementReceipt.mUserId, _mId, newAcknowledgementReceipt.mNumber + " " + Audit.NotificationLogsMessages.transaction_posted, Modules.AcknowledgementReceipt.ToString(), Audit.NotificationLogsMessages.transaction);
                }

                // mId is overwritten only here, after every branch above has used the zero test to
                // tell inserts from updates.
                myAcknowledgementReceipt.mId = _mId;

                _transaction.Complete();
                return _mId;
            }
        }


        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(AcknowledgementReceipt myAcknowledgementReceipt)
        {
            // The delete audit is written only when the DB layer reports success; the result is
            // the deleted id, or 0.
            if (AcknowledgementReceiptDB.Delete(myAcknowledgementReceipt.mId))
            {
                AuditDelete(myAcknowledgementReceipt);
                return myAcknowledgementReceipt.mId;
            }
            else
                return 0;
        }



        private static void AuditInsert(AcknowledgementReceipt myAcknowledgementReceipt, int id)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myAcknowledgementReceipt.mUserId;
            audit.mTableId = (int)Tables.syBa_AcknowledgementReceipt;
            audit.mRowId = id;
            audit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(audit);
        }

        private static void AuditDelete(AcknowledgementReceipt myAcknowledgementReceipt)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myAcknowledgementReceipt.mUserId;
            audit.mTableId = (int)Tables.syBa_AcknowledgementReceipt;
            audit.mRowId = myAcknowledgementReceipt.mId;
            audit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(audit);
        }

        private static void AuditUpdate(AcknowledgementReceipt myAcknowledgementReceipt)
        {
            // The stored row is fetched by id and diffed against the incoming object; a null
            // result is treated as nothing to record.
            AcknowledgementReceipt original = GetItem(myAcknowledgementReceipt.mId);

            AuditCollection _AuditCollection = Audit.AcknowledgementReceiptAudit.Audit(myAcknowledgementReceipt, original);

            if (_AuditCollection != null)
            {
                foreach (BusinessEntities.Audit audit in _AuditCollection)
                {
                    AuditManager.Save(audit);
                }
            }
        }
        #endregion

        #region Nested Classes

        private class AcknowledgementReceiptComparer : IComparer<AcknowledgementReceipt>
        {
            private string _sortColumn;
            private bool _reverse;

            public AcknowledgementReceiptComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // A trailing " desc" in any case sets descending order and is cut off: "mDate
                // desc" gives _reverse true and _sortColumn "mDate". An empty expression falls
                // back to "field_name desc".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(AcknowledgementReceipt x, AcknowledgementReceipt y)
            {
                int comparisonResult = 0;
                string _sortColumn = this._sortColumn.ToLowerInvariant();

                // The result is negated when _reverse is set, turning ascending order into
                // descending.
                return comparisonResult * (_reverse ? -1 : 1);
            }
        }


        #endregion
    }
}
