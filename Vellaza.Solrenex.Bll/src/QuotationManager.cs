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
    ///Quotation business logic for working with the business entities.
    /// </summary>
    [DataObject]
    public static class QuotationManager
    {

        /// <summary>
        /// A public method used to get a collection of Quotation business objects that will be loaded into a grid control.
        /// </summary>
        /// <returns>QuotationCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static QuotationCollection GetList()
        {
            // Empty criteria means no filter, so every quotation is loaded.
            QuotationCriteria criteria = new QuotationCriteria();
            // An empty sort string skips sorting. Passing -1 for both paging values returns the
            // whole collection unpaged.
            return GetList(criteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of Quotation business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="sortExpression">The column to sort on.</param>
        /// <returns>QuotationCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationCollection GetList(string sortExpression)
        {
            QuotationCriteria criteria = new QuotationCriteria();
            return GetList(criteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of Quotation business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="startRowIndex">Row index to start at.</param>
        /// <param name="maximumRows">Maximum number of rows to return.</param>
        /// <returns>QuotationCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationCollection GetList(int startRowIndex, int maximumRows)
        {
            QuotationCriteria criteria = new QuotationCriteria();
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// A public method used to get a collection of Quotation business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="quotationCriteria">Quotation criteria.</param>
        /// <returns>QuotationCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationCollection GetList(QuotationCriteria quotationCriteria)
        {
            return GetList(quotationCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// A public method used to get a collection of Quotation business objects that will be loaded into a grid control.
        /// </summary>
        /// <param name="quotationCriteria">Quotation criteria.</param>
        /// <param name="sortExpression">The sort expression.</param>
        /// <param name="startRowIndex">Row index to start at.</param>
        /// <param name="maximumRows">Maximum number of rows to return.</param>
        /// <returns>QuotationCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static QuotationCollection GetList(QuotationCriteria quotationCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are fetched first. Sorting and paging then happen in memory on
            // that full list.
            QuotationCollection quotationCollection = QuotationDB.GetList(quotationCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                quotationCollection.Sort(new QuotationComparer(sortExpression));
            }

            // Paging applies only when the start index is zero or more and the page size is
            // positive. For example, startRowIndex 10 with maximumRows 5 returns the 11th to 15th
            // rows. Otherwise the full list is returned.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new QuotationCollection(quotationCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return quotationCollection;
        }

        /// <summary>
        /// A public method used to get a count for the purposed of paging.
        /// </summary>
        /// <param name="quotationCriteria">Quotation criteria.</param>	
        /// <returns>int</returns>
        public static int SelectCountForGetList(QuotationCriteria quotationCriteria)
        {
            // The count comes from the data layer for the same criteria, independent of any paging
            // applied in GetList.
            return QuotationDB.SelectCountForGetList(quotationCriteria);
        }

        /// <summary>
        /// A public method used to get an individual Quotation business object.
        /// </summary>
        /// <param name="id">Business identifier for the Quotation object to retrieve.</param>
        /// <returns>Quotation</returns>	
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Quotation GetItem(int id)
        {
            return QuotationDB.GetItem(id);
        }

        /// <summary>
        /// A public method used to save and return a Quotation business object.
        /// </summary>
        /// <param name="myQuotation">Quotation object.</param>
        /// <returns>int</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Quotation myQuotation)
        {
            // Validation is a hard precondition. An invalid quotation throws before any audit or
            // database write.
            if (!myQuotation.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid quotation. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the body outside any ambient transaction. The header, line and audit
            // writes each commit separately, so a failure on a line leaves the header already
            // saved.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //audit log should only be performed on update
                if (myQuotation.mId != 0) AuditUpdate(myQuotation);

                // For a new quotation, the returned id is the key the detail lines are attached to
                // below.
                int id = QuotationDB.Save(myQuotation);

                // Each line takes the parent id and the acting user, and
                // QuotationDetailManager.Save then validates and audits it individually. A null
                // collection skips the step.
                if (myQuotation.mQuotationDetailCollection != null)
                {
                    foreach (QuotationDetail qd in myQuotation.mQuotationDetailCollection)
                    {
                        qd.mQuotationId = id;
                        qd.mUserId = myQuotation.mUserId;
                        QuotationDetailManager.Save(qd);
                    }
                }

                // Removed lines only need the acting user for their own delete audit entry.
                if (myQuotation.mDeletedQuotationDetailCollection != null)
                {
                    foreach (QuotationDetail qd in myQuotation.mDeletedQuotationDetailCollection)
                    {
                        qd.mUserId = myQuotation.mUserId;
                        QuotationDetailManager.Delete(qd);
                    }
                }

                //audit log should only be performed on insert
                if (myQuotation.mId == 0) AuditInsert(myQuotation, id);

                // This runs last so that the insert check above still sees the original 0.
                myQuotation.mId = id;

                scope.Complete();
                return id;
            }
        }

        /// <summary>
        /// A public method used to delete a Quotation business object.
        /// </summary>
        /// <param name="myQuotation">Quotation object.</param>
        /// <returns>int</returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Quotation myQuotation)
        {
            // The audit entry is written and the id returned only when the data layer reports a
            // successful delete. Otherwise 0 is returned. Detail lines are not deleted here.
            if (QuotationDB.Delete(myQuotation.mId))
            {
                AuditDelete(myQuotation);
                return myQuotation.mId;
            }
            else return 0;
        }


        /// <summary>
        /// A private method used to perform audit inserts
        /// </summary>
        /// <param name="myQuotation">Quotation object.</param>
        /// <param name="id">Unique id.</param>
        private static void AuditInsert(Quotation myQuotation, int id)
        {
            // This is a single row-level entry: who inserted, into which table, and the new row
            // id. No field values are recorded.
            Audit myAudit = new Audit();
            myAudit.mUserId = myQuotation.mUserId;
            myAudit.mTableId = (short)(Tables.Quotation);
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)(AuditActions.Insert);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// A private method used to perform audit deletes
        /// </summary>
        /// <param name="myQuotation">Quotation object.</param>
        private static void AuditDelete(Quotation myQuotation)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myQuotation.mUserId;
            myAudit.mTableId = (short)(Tables.Quotation);
            myAudit.mRowId = myQuotation.mId;
            myAudit.mActionId = (byte)(AuditActions.Delete);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// A private method used to perform updates on Quotation
        /// </summary>
        /// <param name="myQuotation">Quotation object.</param>
        private static void AuditUpdate(Quotation myQuotation)
        {
            // The stored version is the baseline for the field diff, so it must be read before the
            // new values are written.
            Quotation myQuotationOrig = GetItem(myQuotation.mId);
            AuditCollection auditCollection = QuotationAudit.Audit(myQuotation, myQuotationOrig);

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
        /// Comparer class, for sorting a Collection of Quotation. Using IComparer with List x .Sort. (List is a Generic Collection)
        /// </summary>
        private class QuotationComparer : IComparer<Quotation>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// The expression has the form "Column" or "Column desc". A trailing " desc", matched
            /// case-insensitively, sets reverse order.
            /// </summary>
            public QuotationComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // The value 5 is the length of " desc", including the space. For example,
                    // "Total desc" leaves "Total".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }

            }

            public int Compare(Quotation x, Quotation y)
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
