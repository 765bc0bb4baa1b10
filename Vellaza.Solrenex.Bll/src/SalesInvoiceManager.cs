/*
 * Provides the business-layer operations for sales invoices: list queries that fetch from
 * SalesInvoiceDB and then sort and page in memory, single-item reads, and a save that writes the
 * invoice header, its current detail rows and its removed detail rows in one pass. Save and Delete
 * write audit entries around the database writes, and Save also raises user messages and
 * notification log entries. The save path relies on the incoming mId keeping its original value
 * until the end, because both the update-audit and insert-audit branches test it. Sorting goes
 * through a private comparer built from a sort expression string.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;

using System.Transactions;


namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Responsible for all transactions with the database
    /// </summary>
    [DataObject]
    public static class SalesInvoiceManager
    {
        #region CruD

        /// <summary>
        /// Gets all SalesInvoice
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SalesInvoiceCollection GetList()
        {
            // A new criteria object with nothing set here; passing -1 for both paging values
            // returns every row without paging.
            SalesInvoiceCriteria salesinvoiceCriteria = new SalesInvoiceCriteria();
            return GetList(salesinvoiceCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets all SalesInvoice
        /// </summary>
        /// <param name="sortExpression"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceCollection GetList(string sortExpression)
        {
            SalesInvoiceCriteria salesinvoiceCriteria = new SalesInvoiceCriteria();
            return GetList(salesinvoiceCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Gets all SalesInvoice
        /// </summary>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceCollection GetList(int startRowIndex, int maximumRows)
        {
            // Pages without sorting, so rows keep the order SalesInvoiceDB returns them in.
            SalesInvoiceCriteria salesinvoiceCriteria = new SalesInvoiceCriteria();
            return GetList(salesinvoiceCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Gets all SalesInvoice (for Non paging purposes)
        /// </summary>
        /// <param name="salesinvoiceCriteria"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceCollection GetList(SalesInvoiceCriteria salesinvoiceCriteria)
        {
            return GetList(salesinvoiceCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets all SalesInvoice
        /// </summary>
        /// <param name="salesinvoiceCriteria"></param>
        /// <param name="sortExpression"></param>
        /// <param name="startRowIndex">Start Row Index for paging purposes</param>
        /// <param name="maximumRows">Number of rows to return (page size)</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoiceCollection GetList(SalesInvoiceCriteria salesinvoiceCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are loaded first; the sorting and paging below happen in memory on
            // this full collection, not in the query.
            SalesInvoiceCollection myCollection = SalesInvoiceDB.GetList(salesinvoiceCriteria);
            
            // A null or empty expression leaves the database order as it is.
            if (!string.IsNullOrEmpty(sortExpression))
                myCollection.Sort(new SalesInvoiceComparer(sortExpression));

            // Paging applies only when both values are in range; a negative start or a page size
            // of 0 or less returns the full list. Example: start 20, size 10 gives the rows at
            // positions 20 to 29, fewer if the list is shorter, and an empty collection if start
            // is past the end.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                var listPage = myCollection
                            .Skip(startRowIndex)
                            .Take(maximumRows)
                            .ToList();
                return new SalesInvoiceCollection(listPage);
            }
            return myCollection;
        }

        /// <summary>
        /// No paging
        /// </summary>
        /// <param name="salesinvoiceCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(SalesInvoiceCriteria salesinvoiceCriteria)
        {
            // Counts with the same criteria but with no sort or page applied, so callers that page
            // through GetList can get the total.
            return SalesInvoiceDB.SelectCountForGetList(salesinvoiceCriteria);
        }

        /// <summary>
        /// Gets a SalesInvoice
        /// </summary>
        /// <param name="myId"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesInvoice GetItem(int myId)
        {
            return SalesInvoiceDB.GetItem(myId);
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="mySalesInvoice"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SalesInvoice mySalesInvoice)
        {
            // Validation must pass before anything is written; an invalid invoice throws before
            // any audit or database call.
            if (mySalesInvoice.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save an invalid salesinvoice. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the writes below outside any ambient transaction the caller may have
            // open, so they do not join it.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A non-zero mId marks an existing invoice; the change audit must run before
                // SalesInvoiceDB.Save because AuditUpdate reads the stored row to compare with the
                // incoming values.
                if (mySalesInvoice.mId != 0)
                {
                    MessageUtil.TransactChanged(mySalesInvoice.mNumber);
                    AuditUpdate(mySalesInvoice);
                }
                // The id returned here is the parent key that the detail rows below are linked to.
                int myId = SalesInvoiceDB.Save(mySalesInvoice);

                if (mySalesInvoice.mSalesInvoiceDetailCollection != null)
                {
                    // Each detail row is pointed at this invoice id and given the invoice's user
                    // before its own manager saves it.
                    foreach (SalesInvoiceDetail x in mySalesInvoice.mSalesInvoiceDetailCollection)
                    {
                        x.mSalesinvoiceId = myId;
                        x.mUserId = mySalesInvoice.mUserId;

                        SalesInvoiceDetailManager.Save(x);
                    }
                }

                // Rows removed from the invoice are deleted after the current ones are saved, each
                // tagged with the invoice's user.
                if (mySalesInvoice.mDeletedSalesInvoiceDetailCollection != null)
                {
                    foreach (SalesInvoiceDetail x in mySalesInvoice.mDeletedSalesInvoiceDetailCollection)
                    {
                        x.mUserId = mySalesInvoice.mUserId;
                        SalesInvoiceDetailManager.Delete(x);
                    }
                }

                // A cancellation notification is logged on every save where mCancelledBy is
                // non-empty, not only the save that set it.
                if (!String.IsNullOrEmpty(mySalesInvoice.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(mySalesInvoice.mUserId, myId, mySalesInvoice.mNumber + " " + NotificationLogsMessages.transaction_cancelled, Modules.SalesInvoice.ToString(), NotificationLogsMessages.transaction);
                }

                
                
                // mId still holds its incoming value here, so this branch runs only for a new
                // invoice; assigning mId before this check would skip the insert audit and
                // messages.
                if (mySalesInvoice.mId == 0)
                {
                    AuditInsert(mySalesInvoice, myId);
                    // The invoice is read back so the message and notification use the mNumber
                    // stored with the row.
                    SalesInvoice item = GetItem(myId);
                    MessageUtil.TransactSaved(item.mNumber);
                    NotificationLogsDB.SaveNotif(mySalesInvoice.mUserId, myId, item.mNumber + " " + NotificationLogsMessages.transaction_posted, Modules.SalesInvoice.ToString(), NotificationLogsMessages.transaction);
                }
                
                // The caller's object now carries the saved id, so a later Save of the same
                // instance takes the update path.
                mySalesInvoice.mId = myId;

                myScope.Complete();

                return myId;
            }
        }

        /// <summary>
        /// Deletes
        /// </summary>
        /// <param name="mySalesInvoice"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SalesInvoice mySalesInvoice)
        {
            // The audit entry is written only when the delete succeeds; the return value is the
            // deleted id, or 0 when nothing was deleted.
            if (SalesInvoiceDB.Delete(mySalesInvoice.mId))
            {
                AuditDelete(mySalesInvoice);
                return mySalesInvoice.mId;
            }
            return 0;
        }

        #endregion

        #region Audit

        /// <summary>
        /// Writes one Create audit record for the invoice table, using the id returned by the save
        /// because mySalesInvoice.mId is still 0 at this point.
        /// </summary>
        static void AuditInsert(SalesInvoice mySalesInvoice, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesInvoice.mUserId;
            myAudit.mTableId = (int)(Tables.SalesInvoice);
            myAudit.mRowId = id;
            myAudit.mActionId = (int)(Actions.Create);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Writes one Delete audit record keyed by the invoice's own mId.
        /// </summary>
        static void AuditDelete(SalesInvoice mySalesInvoice)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesInvoice.mUserId;
            myAudit.mTableId = (int)(Tables.SalesInvoice);
            myAudit.mRowId = mySalesInvoice.mId;
            myAudit.mActionId = (int)(Actions.Delete);

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Loads the stored invoice and passes the new and stored versions to
        /// SalesInvoiceAudit.Audit; each record it returns is saved, and a null result saves
        /// nothing.
        /// </summary>
        static void AuditUpdate(SalesInvoice mySalesInvoice)
        {
            SalesInvoice item = GetItem(mySalesInvoice.mId);

            //Audit details
            AuditCollection auditCollection = Audit.SalesInvoiceAudit.Audit(mySalesInvoice, item);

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
        private class SalesInvoiceComparer : IComparer<SalesInvoice>
        {
            /// <summary>
            /// Column name with any trailing " desc" removed, and whether the order is reversed.
            /// </summary>
            string _sortColumn;
            bool _reverse;

            public SalesInvoiceComparer(string sortExpression)
            {
                // An empty expression falls back to a default descending column name.
                if (string.IsNullOrEmpty(sortExpression)) sortExpression = "field_name desc";

                // The " desc" suffix is matched without regard to case, and cutting the last 5
                // characters removes it. Example: "Field DESC" gives column "Field" with reverse
                // true, while "field asc" keeps the whole string as the column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                else
                    _sortColumn = sortExpression;
            }

            public int Compare(SalesInvoice x, SalesInvoice y)
            {
                int result = 0;

                // Only the column FIELD, in any case, compares, by mRemarks ignoring case; any
                // other column name leaves result at 0, so every pair counts as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // Descending flips the sign of the comparison; a tie stays 0.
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
