/*
 * Gives data-bound pages static select, save and delete operations for sales invoice detail rows,
 * built on SalesInvoiceDetailDB. The GetList overloads all feed into the four-argument form, which
 * loads the rows that match the criteria, sorts them in memory when a sort expression is given,
 * and then cuts out a page. Save validates the row, records field changes against the stored row
 * before overwriting it, and writes an insert audit after a new row gets its id. Delete writes an
 * audit record only when the data layer reports success.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.ComponentModel;
using System.Collections.Generic;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// This is the business layer class for Sales Invoice Detail
    /// It is used by ObjectDataSource in the presentation layer
    /// </summary>
    [DataObject]
    public static class SalesInvoiceDetailManager
    {
        /* Use this section for methods that SELECT data */

        // get all salesinvoicedetail
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SalesInvoiceDetailCollection GetList()
        {
            SalesInvoiceDetailCriteria salesinvoicedetailCriteria = new SalesInvoiceDetailCriteria();

            // Empty criteria, an empty sort and -1 paging values make the main overload return
            // every matching row, unsorted.
            return GetList(salesinvoicedetailCriteria, string.Empty, -1, -1);
        }

        // get all salesinvoicedetail
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceDetailCollection GetList(string sortExpression)
        {
            SalesInvoiceDetailCriteria salesinvoicedetailCriteria = new SalesInvoiceDetailCriteria();
            return GetList(salesinvoicedetailCriteria, sortExpression, -1, -1);

        }

        // return a page of salesinvoicedetail
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceDetailCollection GetList(int startRowIndex, int maximumRows)
        {

            SalesInvoiceDetailCriteria salesinvoicedetailCriteria = new SalesInvoiceDetailCriteria();
            return GetList(salesinvoicedetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        // return salesinvoicedetail matching the supplied criteria
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceDetailCollection GetList(SalesInvoiceDetailCriteria salesinvoicedetailCriteria)
        {
            return GetList(salesinvoicedetailCriteria, string.Empty, -1, -1);
        }

        // return salesinvoicedetail matching the supplied criteria, sorted and paged
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceDetailCollection GetList(SalesInvoiceDetailCriteria salesinvoicedetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Only the filtering happens in the data layer; sorting and paging work on the whole
            // loaded result in memory.
            SalesInvoiceDetailCollection myCollection = SalesInvoiceDetailDB.GetList(salesinvoicedetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
                myCollection.Sort(new SalesInvoiceDetailComparer(sortExpression));

            // Example: start 0 and size 25 return the first 25 rows as a new collection. Start -1
            // or size 0 returns the loaded collection unchanged.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new SalesInvoiceDetailCollection(myCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            else
                return myCollection;
        }

        // select count
        public static int SelectCountForGetList(SalesInvoiceDetailCriteria salesinvoicedetailCriteria)
        {
            // The count ignores sort and paging, so it gives the total number of rows that the
            // paged GetList is drawn from.
            return SalesInvoiceDetailDB.SelectCountForGetList(salesinvoicedetailCriteria);
            
        }

        // return salesinvoicedetail with supplied id
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceDetail GetItem(int id)
        {
            return SalesInvoiceDetailDB.GetItem(id);
        }

        public static SalesInvoiceDetail GetItemBrowse(int id)
        {
            // Calls a different data-layer read from GetItem, GetItemBrowse, so what it fills in
            // is decided there, not here.
            return SalesInvoiceDetailDB.GetItemBrowse(id);
        }

        /* Use this section for methods that UPDATE data */

        // save a new or update an salesinvoicedetail
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SalesInvoiceDetail mySalesInvoiceDetail)
        {
            if (!mySalesInvoiceDetail.Validate())
            {
                // A row that fails validation is never audited or saved; the caller gets an
                // exception instead.
                throw new InvalidSaveOperationException("Can't save an invalid salesinvoicedetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the audit and save calls out of any ambient transaction, so each
            // write commits on its own terms.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // audit trail
                if (mySalesInvoiceDetail.mId != 0) AuditUpdate(mySalesInvoiceDetail);

                // save
                Int32 id = SalesInvoiceDetailDB.Save(mySalesInvoiceDetail);

                // insert
                if (mySalesInvoiceDetail.mId == 0) AuditInsert(mySalesInvoiceDetail, id);

                // Set after both mId checks so that an insert is still seen as mId 0 when its
                // audit is written; afterwards the caller's object holds the saved id.
                mySalesInvoiceDetail.mId = id;

                ts.Complete();

                return id;
            }
        }

        // delete a salesinvoicedetail - call delete method in DAL
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SalesInvoiceDetail mySalesInvoiceDetail)
        {
            // Returns the deleted id after auditing when the DAL reports success, otherwise 0 with
            // no audit record.
            if (SalesInvoiceDetailDB.Delete(mySalesInvoiceDetail.mId))
            {
                AuditDelete(mySalesInvoiceDetail);
                return mySalesInvoiceDetail.mId;
            }
            return 0;
        }

        /// <summary>
        /// Uses the id returned by the save, because the detail's own mId is still 0 when this
        /// runs.
        /// </summary>
        private static void AuditInsert(SalesInvoiceDetail mySalesInvoiceDetail, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = mySalesInvoiceDetail.mUserId;
            myAudit.mTableId = (short)AuditTables.SALES_INVOICE_DETAIL;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditActions.INSERT;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(SalesInvoiceDetail mySalesInvoiceDetail)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = mySalesInvoiceDetail.mUserId;
            myAudit.mTableId = (short)AuditTables.SALES_INVOICE_DETAIL;
            myAudit.mRowId = mySalesInvoiceDetail.mId;
            myAudit.mActionId = (byte)AuditActions.DELETE;
            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(SalesInvoiceDetail mySalesInvoiceDetail)
        {
            // The stored row is read before the save overwrites it, so the comparison sees the old
            // values.
            SalesInvoiceDetail myOldSalesInvoiceDetail = GetItem(mySalesInvoiceDetail.mId);
            AuditCollection myAuditCollection = SalesInvoiceDetailAudit.Audit(mySalesInvoiceDetail, myOldSalesInvoiceDetail);
            if (myAuditCollection != null)
            {
                foreach (Audit myAudit in myAuditCollection)
                {
                    // Each change record goes through AuditManager.AuditSave with false as its
                    // first argument.
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

        private class SalesInvoiceDetailComparer : IComparer<SalesInvoiceDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public SalesInvoiceDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Example: for "field desc", _reverse is true and _sortColumn becomes "field",
                // after the five characters of " desc" are removed.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(SalesInvoiceDetail x, SalesInvoiceDetail y)
            {
                int compareResult = 0;

                switch (_sortColumn.ToUpperInvariant())
                {
                    // Matching is done on the upper-cased column name, so "field" and "Field" both
                    // reach this case. Any other name leaves compareResult at 0.
                    case "FIELD":
                        // Example: mRemarks values "abc" and "ABD" are compared ignoring case,
                        // giving a negative result; in descending order it becomes positive, so
                        // "ABD" sorts first.
                        compareResult = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int multiplier = 1;
                if (_reverse)
                {
                    multiplier = -1;
                }

                // The multiplier is -1 only for a descending expression, which flips the sign of
                // every comparison.
                return compareResult * multiplier;
            }
        }
    }
}
