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

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    ///QuotationDetail business logic for working with the business entities.
    /// </summary>
    [DataObject]
    public static class QuotationDetailManager
    {

        /// <summary>
        /// A public method used to get a collection of QuotationDetail business objects that will be loaded into a grid control.
        /// </summary>
        /// <returns>QuotationDetailCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static QuotationDetailCollection GetList()
        {
            // Empty criteria means no filter is applied, so every quotation detail row is loaded.
            QuotationDetailCriteria criteria = new QuotationDetailCriteria();
            // An empty sort string skips sorting. Passing -1 for both paging values returns the
            // whole collection unpaged.
            return GetList(criteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of QuotationDetail business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="sortExpression">The column to sort on.</param>
        /// <returns>QuotationDetailCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationDetailCollection GetList(string sortExpression)
        {
            QuotationDetailCriteria criteria = new QuotationDetailCriteria();
            return GetList(criteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of QuotationDetail business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="startRowIndex">Row index to start at.</param>
        /// <param name="maximumRows">Maximum number of rows to return.</param>
        /// <returns>QuotationDetailCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            QuotationDetailCriteria criteria = new QuotationDetailCriteria();
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// A public method used to get a collection of QuotationDetail business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="quotationdetailCriteria">QuotationDetail criteria.</param>
        /// <returns>QuotationDetailCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationDetailCollection GetList(QuotationDetailCriteria quotationdetailCriteria)
        {
            return GetList(quotationdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of QuotationDetail business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="quotationdetailCriteria">QuotationDetail criteria.</param>
        /// <param name="sortExpression">The sort expression.</param>
        /// <param name="startRowIndex">Row index to start at.</param>
        /// <param name="maximumRows">Maximum number of rows to return.</param>
        /// <returns>QuotationDetailCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationDetailCollection GetList(QuotationDetailCriteria quotationdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are fetched first. Sorting and paging then happen in memory on
            // that full list.
            QuotationDetailCollection quotationdetailCollection = QuotationDetailDB.GetList(quotationdetailCriteria);

            // A null or empty sort expression leaves the rows in the order the data layer returned
            // them.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                quotationdetailCollection.Sort(new QuotationDetailComparer(sortExpression));
            }

            // Paging applies only when the start index is zero or more and the page size is
            // positive. For example, startRowIndex 20 with maximumRows 10 returns the 21st to 30th
            // rows. A start index past the end gives an empty collection. Any other combination,
            // such as -1 or a size of 0, returns the full list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new QuotationDetailCollection(quotationdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return quotationdetailCollection;
        }

        /// <summary>
        /// A public method used to get a count for the purposed of paging.
        /// </summary>
        /// <param name="quotationdetailCriteria">QuotationDetail criteria.</param>	
        /// <returns>int</returns>
        public static int SelectCountForGetList(QuotationDetailCriteria quotationdetailCriteria)
        {
            // The count comes straight from the data layer for the same criteria, not from the
            // in-memory list, so pagers get the total before paging.
            return QuotationDetailDB.SelectCountForGetList(quotationdetailCriteria);
        }

        /// <summary>
        /// A public method used to get an individual QuotationDetail business object.
        /// </summary>
        /// <param name="id">Business identifier for the QuotationDetail object to retrieve.</param>
        /// <returns>QuotationDetail</returns>	
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationDetail GetItem(int id)
        {
            return QuotationDetailDB.GetItem(id);
        }

        /// <summary>
        /// A public method used to save and return a QuotationDetail business object.
        /// </summary>
        /// <param name="myQuotationDetail">QuotationDetail object.</param>
        /// <returns>int</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(QuotationDetail myQuotationDetail)
        {
            // Validation is a hard precondition. An invalid object throws before any audit or
            // database write takes place.
            if (!myQuotationDetail.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid quotationdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the body outside any ambient transaction. Each audit and data call
            // therefore stands on its own, and Complete does not group them into one unit.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //audit log should only be performed on update
                if (myQuotationDetail.mId != 0) AuditUpdate(myQuotationDetail);

                // On update, the audit diff is taken before this call. That order is required
                // because the diff reads the stored row through GetItem, and after saving, the
                // stored row would already match the new values.
                int id = QuotationDetailDB.Save(myQuotationDetail);

                //audit log should only be performed on insert
                if (myQuotationDetail.mId == 0) AuditInsert(myQuotationDetail, id);

                // mId is still 0 for a new row up to this point, which is what the insert check
                // above relies on. Moving this assignment earlier would suppress the insert audit
                // entry.
                myQuotationDetail.mId = id;

                scope.Complete();
                return id;
            }
        }

        /// <summary>
        /// A public method used to delete a QuotationDetail business object.
        /// </summary>
        /// <param name="myQuotationDetail">QuotationDetail object.</param>
        /// <returns>int</returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(QuotationDetail myQuotationDetail)
        {
            // The audit entry is written and the id returned only when the data layer reports a
            // successful delete. Otherwise 0 is returned and nothing is audited.
            if (QuotationDetailDB.Delete(myQuotationDetail.mId))
            {
                AuditDelete(myQuotationDetail);
                return myQuotationDetail.mId;
            }
            else return 0;
        }


        /// <summary>
        /// A private method used to perform audit inserts
        /// </summary>
        /// <param name="myQuotationDetail">QuotationDetail object.</param>
        /// <param name="id">Unique id.</param>
        private static void AuditInsert(QuotationDetail myQuotationDetail, int id)
        {
            // This is a single row-level entry: who inserted, into which table, and the new row
            // id. No field values are recorded.
            Audit myAudit = new Audit();
            myAudit.mUserId = myQuotationDetail.mUserId;
            myAudit.mTableId = (short)(Tables.Quotation_detail);
            // The id from the data layer is used because the object's own mId is still 0 when this
            // runs.
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)(AuditActions.Insert);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// A private method used to perform audit deletes
        /// </summary>
        /// <param name="myQuotationDetail">QuotationDetail object.</param>
        private static void AuditDelete(QuotationDetail myQuotationDetail)
        {
            // The delete entry records the id of the object passed in, so mId must be the stored
            // row's id.
            Audit myAudit = new Audit();
            myAudit.mUserId = myQuotationDetail.mUserId;
            myAudit.mTableId = (short)(Tables.Quotation_detail);
            myAudit.mRowId = myQuotationDetail.mId;
            myAudit.mActionId = (byte)(AuditActions.Delete);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// A private method used to perform updates on QuotationDetail
        /// </summary>
        /// <param name="myQuotationDetail">QuotationDetail object.</param>
        private static void AuditUpdate(QuotationDetail myQuotationDetail)
        {
            // The stored version is read here to compare against the incoming object. This only
            // works while the row is still unchanged in the database.
            QuotationDetail myQuotationDetailOrig = GetItem(myQuotationDetail.mId);
            AuditCollection auditCollection = QuotationDetailAudit.Audit(myQuotationDetail, myQuotationDetailOrig);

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
        /// Comparer class, for sorting a Collection of QuotationDetail. Using IComparer with List x .Sort. (List is a Generic Collection)
        /// </summary>
        private class QuotationDetailComparer : IComparer<QuotationDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// The expression has the form "Column" or "Column desc". A trailing " desc" sets
            /// reverse order and is stripped from the column name.
            /// </summary>
            public QuotationDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // The value 5 is the length of " desc", including the space. For example,
                    // "Price desc" leaves "Price".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }

            }

            public int Compare(QuotationDetail x, QuotationDetail y)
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
