/*
 * Business-layer access to sales quotation detail rows: list queries read everything matching a
 * criteria from SalesQuotationDetailDB and then sort and page it in memory, and single rows are
 * read by id. Save validates first, audits the change, writes the row and then stores the
 * resulting id back on the object; Delete removes a row and audits it only on success. The audit
 * helpers build records for the SalesQuotationDetail table, and the update audit compares the
 * incoming row with the one stored before it is overwritten.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vellaza.Solrenex.Validation;
using System.Transactions;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Responsible for all transactions with the database
    /// </summary>
    [DataObject]
    public static class SalesQuotationDetailManager
    {
        #region C r U D

        /// <summary>
        /// Gets all SalesQuotationDetail
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SalesQuotationDetailCollection GetList()
        {
            // No criteria values are set, and -1 for both paging arguments disables paging, so
            // every row comes back unsorted.
            SalesQuotationDetailCriteria salesquotationdetailCriteria = new SalesQuotationDetailCriteria();
            return GetList(salesquotationdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets all SalesQuotationDetail
        /// </summary>
        /// <param name="sortExpression"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationDetailCollection GetList(string sortExpression)
        {
            SalesQuotationDetailCriteria salesquotationdetailCriteria = new SalesQuotationDetailCriteria();
            return GetList(salesquotationdetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Gets all SalesQuotationDetail
        /// </summary>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            // Pages in database order, since no sort expression is passed.
            SalesQuotationDetailCriteria salesquotationdetailCriteria = new SalesQuotationDetailCriteria();
            return GetList(salesquotationdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Gets all SalesQuotationDetail (for Non paging purposes)
        /// </summary>
        /// <param name="salesquotationdetailCriteria"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationDetailCollection GetList(SalesQuotationDetailCriteria salesquotationdetailCriteria)
        {
            return GetList(salesquotationdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets all SalesQuotationDetail
        /// </summary>
        /// <param name="salesquotationdetailCriteria"></param>
        /// <param name="sortExpression"></param>
        /// <param name="startRowIndex">Start Row Index for paging purposes</param>
        /// <param name="maximumRows">Number of rows to return (page size)</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationDetailCollection GetList(SalesQuotationDetailCriteria salesquotationdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full result set is loaded before sorting or paging, so both work on in-memory
            // data.
            SalesQuotationDetailCollection myCollection = SalesQuotationDetailDB.GetList(salesquotationdetailCriteria);
            
            if (!string.IsNullOrEmpty(sortExpression))
                myCollection.Sort(new SalesQuotationDetailComparer(sortExpression));

            // Both conditions must hold to page; otherwise the whole collection is returned. With
            // start 0 and size 25 on 60 rows the first 25 come back; with start 50 on 60 rows, 10
            // come back.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                var listPage = myCollection
                            .Skip(startRowIndex)
                            .Take(maximumRows)
                            .ToList();
                // The page is wrapped in a new collection instead of returning the unpaged one.
                return new SalesQuotationDetailCollection(listPage);
            }
            return myCollection;
        }

        /// <summary>
        /// No paging
        /// </summary>
        /// <param name="salesquotationdetailCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(SalesQuotationDetailCriteria salesquotationdetailCriteria)
        {
            // Total count for the criteria with no sorting or paging applied, for callers that
            // page through GetList.
            return SalesQuotationDetailDB.SelectCountForGetList(salesquotationdetailCriteria);
        }

        /// <summary>
        /// Gets a SalesQuotationDetail
        /// </summary>
        /// <param name="myId"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationDetail GetItem(int myId)
        {
            return SalesQuotationDetailDB.GetItem(myId);
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="mySalesQuotationDetail"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SalesQuotationDetail mySalesQuotationDetail)
        {
            // Saving is refused with an exception when validation fails, before any audit or
            // database call.
            if (mySalesQuotationDetail.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save an invalid salesquotationdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the audit and save calls out of any transaction the caller has open.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit has to run before the save, since it reads the stored row as
                // the old values.
                if (mySalesQuotationDetail.mId != 0) AuditUpdate(mySalesQuotationDetail);
                int myId = SalesQuotationDetailDB.Save(mySalesQuotationDetail);
                // mId is still the incoming value, so 0 here means this call inserted the row; the
                // insert audit uses the returned id.
                if (mySalesQuotationDetail.mId == 0) AuditInsert(mySalesQuotationDetail, myId);
                // Setting mId only after both checks keeps the two branches above exclusive.
                mySalesQuotationDetail.mId = myId;

                myScope.Complete();

                return myId;
            }
        }

        /// <summary>
        /// Deletes
        /// </summary>
        /// <param name="mySalesQuotationDetail"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SalesQuotationDetail mySalesQuotationDetail)
        {
            // Returns the deleted id on success and 0 when the database reports no delete, in
            // which case no audit is written.
            if (SalesQuotationDetailDB.Delete(mySalesQuotationDetail.mId))
            {
                AuditDelete(mySalesQuotationDetail);
                return mySalesQuotationDetail.mId;
            }
            return 0;
        }

        #endregion

        #region Audit

        /// <summary>
        /// One Create record tied to the newly returned id.
        /// </summary>
        static void AuditInsert(SalesQuotationDetail mySalesQuotationDetail, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesQuotationDetail.mUserId;
            myAudit.mTableId = (int)(Tables.SalesQuotationDetail);
            myAudit.mRowId = id;
            myAudit.mActionId = (int)(Actions.Create);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// One Delete record keyed by the row's own mId.
        /// </summary>
        static void AuditDelete(SalesQuotationDetail mySalesQuotationDetail)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesQuotationDetail.mUserId;
            myAudit.mTableId = (int)(Tables.SalesQuotationDetail);
            myAudit.mRowId = mySalesQuotationDetail.mId;
            myAudit.mActionId = (int)(Actions.Delete);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Reads the stored row before it is overwritten and lets SalesQuotationDetailAudit.Audit
        /// compare it with the new values; each returned record is saved, and a null result saves
        /// nothing.
        /// </summary>
        static void AuditUpdate(SalesQuotationDetail mySalesQuotationDetail)
        {
            SalesQuotationDetail item = GetItem(mySalesQuotationDetail.mId);

            //Audit details
            AuditCollection auditCollection = Audit.SalesQuotationDetailAudit.Audit(mySalesQuotationDetail, item);

            if (auditCollection != null)
                foreach (BusinessEntities.Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
        }

        #endregion

        /// <summary>
        /// Responsible for sorting
        /// </summary>
        private class SalesQuotationDetailComparer : IComparer<SalesQuotationDetail>
        {
            string _sortColumn;
            bool _reverse;

            /// <summary>
            /// A null or empty expression falls back to a default descending column.
            /// </summary>
            public SalesQuotationDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression)) sortExpression = "field_name desc";

                // A " desc" ending in any case sets reverse and is cut off as the last 5
                // characters; "Remarks Desc" becomes column "Remarks" with reverse true.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                else
                    _sortColumn = sortExpression;
            }

            public int Compare(SalesQuotationDetail x, SalesQuotationDetail y)
            {
                int result = 0;

                // Only FIELD, in any case, sorts by mRemarks without regard to case; any other
                // column yields 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // Descending negates the comparison result; a 0 stays 0.
                int modifier = 1;
                if (_reverse)
                {
                    modifier = -1;
                }

                return result * modifier;
            }
        }
    }
}
