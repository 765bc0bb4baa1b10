using System;
using System.Data;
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
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    ///PurchaseRequest business logic for working with the business entities.
    /// </summary>
    [DataObject]
    public static class PurchaseRequestManager
    {


        /// <summary>
        /// This passes straight through to the data layer, with no sorting, paging or auditing.
        /// </summary>
        public static PurchaseRequestCollection GetListPurchaseRequestSignatories()
        {
            return PurchaseRequestDB.GetListPurchaseRequestSignatories();
        }

        /// <summary>
        /// A public method used to get a collection of PurchaseRequest business objects that will be loaded into a grid control.
        /// </summary>
        /// <returns>PurchaseRequestCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseRequestCollection GetList()
        {
            // Empty criteria means no filter, so every purchase request is loaded.
            PurchaseRequestCriteria criteria = new PurchaseRequestCriteria();
            // An empty sort string skips sorting. Passing -1 for both paging values returns the
            // whole collection unpaged.
            return GetList(criteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of PurchaseRequest business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="sortExpression">The column to sort on.</param>
        /// <returns>PurchaseRequestCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestCollection GetList(string sortExpression)
        {
            PurchaseRequestCriteria criteria = new PurchaseRequestCriteria();
            return GetList(criteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of PurchaseRequest business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="startRowIndex">Row index to start at.</param>
        /// <param name="maximumRows">Maximum number of rows to return.</param>
        /// <returns>PurchaseRequestCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseRequestCriteria criteria = new PurchaseRequestCriteria();
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// A public method used to get a collection of PurchaseRequest business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="purchaseRequestCriteria">PurchaseRequest criteria.</param>
        /// <returns>PurchaseRequestCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestCollection GetList(PurchaseRequestCriteria purchaseRequestCriteria)
        {
            return GetList(purchaseRequestCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of PurchaseRequest business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="purchaseRequestCriteria">PurchaseRequest criteria.</param>
        /// <param name="sortExpression">The sort expression.</param>
        /// <param name="startRowIndex">Row index to start at.</param>
        /// <param name="maximumRows">Maximum number of rows to return.</param>
        /// <returns>PurchaseRequestCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestCollection GetList(PurchaseRequestCriteria purchaseRequestCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are fetched first. Sorting and paging then happen in memory on
            // that full list.
            PurchaseRequestCollection purchaseRequestCollection = PurchaseRequestDB.GetList(purchaseRequestCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                purchaseRequestCollection.Sort(new PurchaseRequestComparer(sortExpression));
            }

            // Paging applies only when the start index is zero or more and the page size is
            // positive. For example, startRowIndex 0 with maximumRows 25 returns the first 25
            // rows. Otherwise the full list is returned.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PurchaseRequestCollection(purchaseRequestCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return purchaseRequestCollection;
        }

        /// <summary>
        /// A public method used to get a count for the purposed of paging.
        /// </summary>
        /// <param name="purchaseRequestCriteria">PurchaseRequest criteria.</param>	
        /// <returns>int</returns>
        public static int SelectCountForGetList(PurchaseRequestCriteria purchaseRequestCriteria)
        {
            // The total comes from the data layer for the same criteria, which lets a pager count
            // pages independently of the slice returned.
            return PurchaseRequestDB.SelectCountForGetList(purchaseRequestCriteria);
        }

        /// <summary>
        /// A public method used to get an individual PurchaseRequest business object.
        /// </summary>
        /// <param name="id">Business identifier for the PurchaseRequest object to retrieve.</param>
        /// <returns>PurchaseRequest</returns>	
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequest GetItem(int id)
        {
            return PurchaseRequestDB.GetItem(id);
        }

        public static int PrintUpdate(PurchaseRequest myPurchaseRequest)
        {
            // The audit runs only if the print update succeeded, and it runs after that update.
            // The diff therefore compares the passed object with the row as it stands after
            // printing. 0 is returned when nothing was updated.
            if (PurchaseRequestDB.PrintUpdate(myPurchaseRequest.mId))
            {
                AuditUpdate(myPurchaseRequest);
                return myPurchaseRequest.mId;
            }
            else return 0;
        }

        /// <summary>
        /// A public method used to save and return a PurchaseRequest business object.
        /// </summary>
        /// <param name="myPurchaseRequest">PurchaseRequest object.</param>
        /// <returns>int</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseRequest myPurchaseRequest)
        {
            // Validation is a hard precondition. An invalid request throws before any message,
            // audit or database write.
            if (!myPurchaseRequest.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid purchaseRequest. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the body outside any ambient transaction. The header, detail,
            // attachment, notification and audit writes each commit separately, and a failure part
            // way through leaves the earlier writes in place.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //audit log should only be performed on update
                if (myPurchaseRequest.mId != 0)
                {
                    // For an existing request, the change message and the audit diff both happen
                    // before the header save. The diff must read the stored row while it still
                    // holds the old values.
                    MessageUtil.TransactChanged(myPurchaseRequest.mNumber);
                    AuditUpdate(myPurchaseRequest);
                }

                // For a new request, the returned id is the key that the children below are tied
                // to.
                int id = PurchaseRequestDB.Save(myPurchaseRequest);

                // Each detail line takes the parent id and the acting user before it is saved.
                // This is how new lines get attached to a freshly inserted request. A null
                // collection skips the step.
                if (myPurchaseRequest.mPurchaseRequestDetailCollection != null)
                {
                    foreach (PurchaseRequestDetail prd in myPurchaseRequest.mPurchaseRequestDetailCollection)
                    {
                        prd.mPurchaseRequestId = id;
                        prd.mUserId = myPurchaseRequest.mUserId;
                        PurchaseRequestDetailManager.Save(prd);
                    }
                }

                // Removed lines only need the acting user for their own delete audit. Their parent
                // id is not touched.
                if (myPurchaseRequest.mDeletedPurchaseRequestDetailCollection != null)
                {
                    foreach (PurchaseRequestDetail prd in myPurchaseRequest.mDeletedPurchaseRequestDetailCollection)
                    {
                        prd.mUserId = myPurchaseRequest.mUserId;
                        PurchaseRequestDetailManager.Delete(prd);
                    }
                }
                // Attachments are tied to the request through mRowId, which is set to the saved id
                // before each one is stored.
                if (myPurchaseRequest.mAttachedFilesCollection != null)
                {
                    foreach (Vellaza.Pelnonix.BusinessEntities.AttachedFiles ap in myPurchaseRequest.mAttachedFilesCollection)
                    {
                        ap.mRowId = id;
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Save(ap);
                    }
                }
                if (myPurchaseRequest.mDeletedAttachedFilesCollection != null)
                {
                    foreach (Vellaza.Pelnonix.BusinessEntities.AttachedFiles ap in myPurchaseRequest.mDeletedAttachedFilesCollection)
                    {
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Delete(ap);
                    }
                }
                // A cancellation notification is posted whenever mCancelledBy is non-empty, both
                // on insert and on update. It uses mId as passed in, because mId is only
                // overwritten with the saved id at the end of this method.
                if (!String.IsNullOrEmpty(myPurchaseRequest.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myPurchaseRequest.mUserId, myPurchaseRequest.mId, String.Format("{0} {1}", myPurchaseRequest.mNumber, NotificationLogsMessages.transaction_cancelled), Modules.PurchaseRequest.ToString(), NotificationLogsMessages.transaction);
                }
                //audit log should only be performed on insert
                if (myPurchaseRequest.mId == 0)
                {
                    AuditInsert(myPurchaseRequest, id);

                    // The request is read back by its new id, and the number in the message and
                    // notification comes from that stored row rather than from the object passed
                    // in.
                    PurchaseRequest x = GetItem(id);
                    MessageUtil.TransactSaved(x.mNumber);
                    NotificationLogsDB.SaveNotif(myPurchaseRequest.mUserId, id, String.Format("{0} {1}", x.mNumber, NotificationLogsMessages.transaction_posted), Modules.PurchaseRequest.ToString(), NotificationLogsMessages.transaction);
                }

                // This runs last so that every insert-only check above still sees the original 0.
                myPurchaseRequest.mId = id;

                scope.Complete();
                return id;
            }
        }

        /// <summary>
        /// A public method used to delete a PurchaseRequest business object.
        /// </summary>
        /// <param name="myPurchaseRequest">PurchaseRequest object.</param>
        /// <returns>int</returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseRequest myPurchaseRequest)
        {
            // The audit entry is written and the id returned only when the data layer reports a
            // successful delete. Otherwise 0 is returned. Detail lines and attachments are not
            // removed here.
            if (PurchaseRequestDB.Delete(myPurchaseRequest.mId))
            {
                AuditDelete(myPurchaseRequest);
                return myPurchaseRequest.mId;
            }
            else return 0;
        }


        /// <summary>
        /// A private method used to perform audit inserts
        /// </summary>
        /// <param name="myPurchaseRequest">PurchaseRequest object.</param>
        /// <param name="id">Unique id.</param>
        private static void AuditInsert(PurchaseRequest myPurchaseRequest, int id)
        {
            // This is a single row-level entry: who inserted, into which table, and the new row
            // id. No field values are recorded.
            Audit myAudit = new Audit();
            myAudit.mUserId = myPurchaseRequest.mUserId;
            myAudit.mTableId = (short)(Tables.Purchase_request);
            // The saved id is used because the object's own mId is still 0 at this point.
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)(AuditActions.Insert);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// A private method used to perform audit deletes
        /// </summary>
        /// <param name="myPurchaseRequest">PurchaseRequest object.</param>
        private static void AuditDelete(PurchaseRequest myPurchaseRequest)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myPurchaseRequest.mUserId;
            myAudit.mTableId = (short)(Tables.Purchase_request);
            myAudit.mRowId = myPurchaseRequest.mId;
            myAudit.mActionId = (byte)(AuditActions.Delete);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// A private method used to perform updates on PurchaseRequest
        /// </summary>
        /// <param name="myPurchaseRequest">PurchaseRequest object.</param>
        private static void AuditUpdate(PurchaseRequest myPurchaseRequest)
        {
            // The stored version is the baseline for the field diff, so it must be read before the
            // new values are written.
            PurchaseRequest myPurchaseRequestOrig = GetItem(myPurchaseRequest.mId);
            AuditCollection auditCollection = PurchaseRequestAudit.Audit(myPurchaseRequest, myPurchaseRequestOrig);

            // A null result means no audit entries. Each entry that is present is saved
            // individually.
            if (auditCollection != null)
            {
                foreach (Audit myAudit in auditCollection)
                {
                    AuditManager.Save(myAudit);
                }
            }
        }

        /// <summary>
        /// Comparer class, for sorting a Collection of PurchaseRequest. Using IComparer with List x .Sort. (List is a Generic Collection)
        /// </summary>
        private class PurchaseRequestComparer : IComparer<PurchaseRequest>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// The expression has the form "Column" or "Column desc". A trailing " desc", matched
            /// case-insensitively, sets reverse order.
            /// </summary>
            public PurchaseRequestComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // The value 5 is the length of " desc", including the space. For example,
                    // "Number desc" leaves "Number".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }

            }

            public int Compare(PurchaseRequest x, PurchaseRequest y)
            {
                int compareValue = 0;

                // sortValue is 1 for ascending and -1 for descending, and it is multiplied into
                // the comparison result to flip the order.
                int sortValue = 1;
                if (_reverse)
                {
                    sortValue = -1;
                }

                return compareValue * sortValue;

            }
        }
    }
}
