/*
 * Business-layer access to approval code request records. Lists and single items are read through
 * ApprovalCodeRequestDB, and every save or delete is written through it and logged through
 * AuditManager. All the GetList overloads end in the four-argument one, which loads the rows that
 * match a criteria object, then optionally sorts them with the nested comparer and pages them in
 * memory. Save needs a valid object, reads the old stored row for an update audit before writing,
 * then logs an insert audit once the database has assigned an id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// The DataObject attributes expose these static methods to data source controls, with the true
    /// flag marking the default select, update and delete method.
    /// </summary>
    [DataObject()]
    public static class ApprovalCodeRequestManager
    {
        #region Public Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ApprovalCodeRequestCollection GetList()
        {
            ApprovalCodeRequestCriteria approvalcoderequestCriteria = new ApprovalCodeRequestCriteria();
            // With a default criteria object, no sort expression and -1 paging, the full overload
            // returns every row unsorted.
            return GetList(approvalcoderequestCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeRequestCollection GetList(string sortExpression)
        {
            ApprovalCodeRequestCriteria approvalcoderequestCriteria = new ApprovalCodeRequestCriteria();
            return GetList(approvalcoderequestCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeRequestCollection GetList(int startRowIndex, int maximumRows)
        {
            ApprovalCodeRequestCriteria approvalcoderequestCriteria = new ApprovalCodeRequestCriteria();
            // Sorting is skipped because the expression is empty, so the page is cut from rows in
            // the order the database returned them.
            return GetList(approvalcoderequestCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeRequestCollection GetList(ApprovalCodeRequestCriteria approvalcoderequestCriteria)
        {
            return GetList(approvalcoderequestCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// All filtering happens in ApprovalCodeRequestDB.GetList, while sorting and paging are
        /// done afterwards on the loaded collection, so every call reads every matching row.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeRequestCollection GetList(ApprovalCodeRequestCriteria approvalcoderequestCriteria, string sortExpression,
            int startRowIndex, int maximumRows)
        {
            ApprovalCodeRequestCollection approvalcoderequestCollection = ApprovalCodeRequestDB.GetList(approvalcoderequestCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                approvalcoderequestCollection.Sort(new ApprovalCodeRequestComparer(sortExpression));
            }

            // Both conditions must hold for a page to be taken. With startRowIndex 0 and
            // maximumRows 25, the first 25 items come back in a new collection, and any negative
            // start or a maximum of 0 returns the whole collection.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new ApprovalCodeRequestCollection(approvalcoderequestCollection.
                        Skip(startRowIndex).
                        Take(maximumRows).
                        ToList());
            }
            else
            {
                return approvalcoderequestCollection;
            }
        }

        /// <summary>
        /// Returns the total row count for the criteria, which a pager needs alongside the single
        /// page that GetList returns.
        /// </summary>
        public static int SelectCountForGetList(ApprovalCodeRequestCriteria approvalcoderequestCriteria)
        {
            return ApprovalCodeRequestDB.SelectCountForGetList(approvalcoderequestCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeRequest GetItem(int id)
        {
            return ApprovalCodeRequestDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ApprovalCodeRequest myApprovalCodeRequest)
        {
            // An object whose Validate returns false throws InvalidSaveOperationException before
            // any audit or database work is done.
            if (!myApprovalCodeRequest.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid approvalcoderequest. Please make sure Validate() returns true before you call Save.");
            }

            // With TransactionScopeOption.Suppress, the work inside does not take part in any
            // transaction the caller already has open.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // For an existing row the update audit comes first, because it reads the currently
                // stored row as the old values, and after the save that row would already hold the
                // new ones.
                if (myApprovalCodeRequest.mId != 0)
                {
                    AuditUpdate(myApprovalCodeRequest);
                }
                int id = ApprovalCodeRequestDB.Save(myApprovalCodeRequest);
                // This test still sees the pre-save mId because the assignment of the new id comes
                // only after it, so a new row is recognised as an insert and audited under its
                // returned id.
                if (myApprovalCodeRequest.mId == 0)
                {
                    AuditInsert(myApprovalCodeRequest, id);
                }
                myApprovalCodeRequest.mId = id;
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ApprovalCodeRequest myApprovalCodeRequest)
        {
            // Only a successful delete writes an audit entry and returns the record's id; a failed
            // one returns 0 without auditing.
            if (ApprovalCodeRequestDB.Delete(myApprovalCodeRequest.mId))
            {
                AuditDelete(myApprovalCodeRequest);
                return myApprovalCodeRequest.mId;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Logs an insert under the table number of qaQt_ApprovalCodeRequest and the new id, with
        /// the user's full name taken from the record.
        /// </summary>
        private static void AuditInsert(ApprovalCodeRequest myApprovalCodeRequest, int id)
        {
            AuditManager.AuditInsert(false,
                myApprovalCodeRequest.mUserFullName, (int)Tables.qaQt_ApprovalCodeRequest, id, "Insert");
        }

        private static void AuditDelete(ApprovalCodeRequest myApprovalCodeRequest)
        {
            AuditManager.AuditDelete(false,
                myApprovalCodeRequest.mUserFullName, (int)Tables.qaQt_ApprovalCodeRequest, myApprovalCodeRequest.mId, "Delete");
        }

        private static void AuditUpdate(ApprovalCodeRequest myApprovalCodeRequest)
        {
            // The old row is loaded by id so ApprovalCodeRequestAudit.Audit can compare it with
            // the changed object. Each audit entry it returns is saved separately, and a null
            // result saves nothing.
            ApprovalCodeRequest oldApprovalCodeRequest = GetItem(myApprovalCodeRequest.mId);
            AuditCollection auditCollection = ApprovalCodeRequestAudit.Audit(myApprovalCodeRequest, oldApprovalCodeRequest);
            if (auditCollection!=null)
            {
                foreach (BusinessEntities.Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion

        #region IComparer

        /// <summary>
        /// Compares approval code requests for GetList using a column name with an optional " desc"
        /// suffix.
        /// </summary>
        private class ApprovalCodeRequestComparer : IComparer<ApprovalCodeRequest>
        {
            private string _sortColumn;
            private bool _reverse;

            public ApprovalCodeRequestComparer(string sortExpression)
            {
                //sortExpression may be null if this method is called from a control
                //in which no SortExpression is specified 
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "Remarks desc" and "REMARKS DESC" both set
                // _reverse, and cutting five characters off either leaves the column name.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                    StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }


            #region IComparer Members

            public int Compare(ApprovalCodeRequest x, ApprovalCodeRequest y)
            {
                int result = 0;
                // REMARKS and FIELD, matched in any letter case, compare mRemarks ignoring case.
                // For any other column the result stays 0, so the sort sees all items as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                // A reverse sort multiplies the result by -1, which turns ascending order into
                // descending.
                int reverseInt = 1;
                if (_reverse)
                {
                    reverseInt = -1;
                }
                return result * reverseInt;
            }

            #endregion

    }
    #endregion

}

}
