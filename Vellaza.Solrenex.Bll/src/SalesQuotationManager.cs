/*
 * Business layer for sales quotations: it lists, pages, fetches, saves and deletes them through
 * SalesQuotationDB, and writes audit rows and user notifications around each change. Every list
 * overload funnels into one GetList, which loads all matching rows, sorts them in memory with a
 * nested comparer and then cuts out a page. Save validates first, then writes the header, its
 * detail lines and its attached files, and records audit entries. The update audit has to run
 * before the database write because it compares against the stored row.
 */
using System.ComponentModel;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.Linq;
using System.Collections.Generic;
using Vellaza.Solrenex.Audit;
using Vellaza.Pelnonix.Utilities;
using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class SalesQuotationManager
    {
        /// <summary>
        /// Passing an empty sort expression and -1 for both paging arguments returns every matching
        /// row in the order the database gives.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SalesQuotationCollection GetList()
        {
            SalesQuotationCriteria salesquotationCriteria = new SalesQuotationCriteria();
            return GetList(salesquotationCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationCollection GetList(string sortExpression)
        {
            SalesQuotationCriteria salesquotationCriteria = new SalesQuotationCriteria();
            return GetList(salesquotationCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationCollection GetList(int startRowIndex, int maximumRows)
        {
            SalesQuotationCriteria salesquotationCriteria = new SalesQuotationCriteria();
            return GetList(salesquotationCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationCollection GetList(SalesQuotationCriteria salesquotationCriteria)
        {
            return GetList(salesquotationCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Loads every row matching the criteria, then sorts and pages in memory, so the sort
        /// covers the full set before the page is cut. Paging applies only when startRowIndex is
        /// zero or more and maximumRows is positive. For example, start 20 with max 10 yields rows
        /// 20 through 29 of the sorted list, while -1 for either argument returns the whole sorted
        /// collection.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotationCollection GetList(SalesQuotationCriteria salesquotationCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            SalesQuotationCollection salesquotationCollection = SalesQuotationDB.GetList(salesquotationCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                salesquotationCollection.Sort(new SalesQuotationComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SalesQuotationCollection(salesquotationCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return salesquotationCollection;
            }
        }

        /// <summary>
        /// The database computes the row count for the same criteria, so a pager can learn the
        /// total without loading the rows.
        /// </summary>
        public static int SelectCountForGetList(SalesQuotationCriteria salesquotationCriteria)
        {
            return SalesQuotationDB.SelectCountForGetList(salesquotationCriteria);
        }
        /// <summary>
        /// Orders quotations for the sort expression given to GetList; an expression ending in "
        /// desc" flips the sign of each comparison.
        /// </summary>
        private class SalesQuotationComparer : IComparer<SalesQuotation>
        {
            private string _sortColumn;
            private bool _reverse;

            public SalesQuotationComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "FIELD desc" and "field DESC" both set reverse.
                // Dropping the last five characters then leaves "FIELD" or "field". An expression
                // without the suffix is used unchanged and sorts ascending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", System.StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(SalesQuotation x, SalesQuotation y)
            {
                int result = 0;
                // The column is upper-cased, so any casing of "FIELD" orders by mRemarks using a
                // case-insensitive ordinal comparison. Any other column name leaves result at 0,
                // so every pair compares equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, System.StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int inv = 1;
                if (_reverse)
                {
                    inv = -1;
                }

                // Multiplying by -1 turns the ascending result into descending; a result of 0
                // stays 0.
                return result * inv;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesQuotation GetItem(int id)
        {
            return SalesQuotationDB.GetItem(id);
        }

        /// <summary>
        /// Returns the id of the saved row and also writes it into mId, so after an insert the
        /// caller's object carries the generated id.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SalesQuotation mySalesQuotation)
        {
            // A validation failure throws instead of returning a code, so callers must check
            // Validate() themselves first.
            if (!mySalesQuotation.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid salesquotation. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the work below out of any ambient transaction, so each database call
            // stands on its own. An exception partway through leaves the writes already made in
            // place.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // A non-zero id marks an existing quotation. The update audit reads the stored row
                // and compares it with the incoming one, so it must run before
                // SalesQuotationDB.Save overwrites that row.
                if (mySalesQuotation.mId != 0)
                {
                    MessageUtil.TransactChanged(mySalesQuotation.mNumber);
                    AuditUpdate(mySalesQuotation);
                }
                int id = SalesQuotationDB.Save(mySalesQuotation);
                // Each detail line is stamped with the header id and user before saving; this is
                // how the lines of a new quotation get linked to the id just generated.
                if (mySalesQuotation.mSalesQuotationDetailCollection != null)
                {
                    foreach (SalesQuotationDetail myDetail in mySalesQuotation.mSalesQuotationDetailCollection)
                    {
                        myDetail.mSalesQuotationId = id;
                        myDetail.mUserId = mySalesQuotation.mUserId;
                        SalesQuotationDetailManager.Save(myDetail);
                    }
                }

                // Lines the caller removed are deleted one by one, each stamped with the header's
                // user.
                if (mySalesQuotation.mDeletedSalesQuotationDetailCollection != null)
                {
                    foreach (SalesQuotationDetail myDetail in mySalesQuotation.mDeletedSalesQuotationDetailCollection)
                    {
                        myDetail.mUserId = mySalesQuotation.mUserId;
                        SalesQuotationDetailManager.Delete(myDetail);
                    }
                }


                // Attached files are linked to the quotation through mRowId, which is set from the
                // saved header id.
                if (mySalesQuotation.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myFiles in mySalesQuotation.mAttachedFilesCollection)
                    {
                        myFiles.mRowId = id;
                        AttachedFilesManager.Save(myFiles);
                    }
                }


                if (mySalesQuotation.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myFiles in mySalesQuotation.mDeletedAttachedFilesCollection)
                    {
                        AttachedFilesManager.Delete(myFiles);
                    }
                }


                // A cancellation notification is logged on every save while mCancelledBy stays
                // set, for both new and existing quotations.
                if (!string.IsNullOrEmpty(mySalesQuotation.mCancelledBy))
                {
                    //Save notification if cancelled
                    NotificationLogsDB.SaveNotif(mySalesQuotation.mUserId, id, string.Format("{0} {1}", mySalesQuotation.mNumber, NotificationLogsMessages.transaction_cancelled), Modules.SalesQuotation.ToString(), NotificationLogsMessages.transaction);
                }

                // mId still holds its incoming value here because it is reassigned only further
                // down, so this branch runs only for a new quotation. The record is reloaded so
                // that the number used in the message and the notification comes from the stored
                // row, not from the in-memory object.
                if (mySalesQuotation.mId == 0)
                {
                    AuditInsert(mySalesQuotation, id);
                    SalesQuotation salesquotation = GetItem(id);
                    MessageUtil.TransactSaved(salesquotation.mNumber);
                    //Save notification
                    NotificationLogsDB.SaveNotif(mySalesQuotation.mUserId, id, string.Format("{0} {1}", salesquotation.mNumber, NotificationLogsMessages.transaction_posted), Modules.SalesQuotation.ToString(), NotificationLogsMessages.transaction);
                }

                mySalesQuotation.mId = id;
                ts.Complete();
                return id;
            }
        }

        /// <summary>
        /// Returns the deleted id when SalesQuotationDB.Delete reports success, or 0 otherwise; the
        /// delete audit row is written only on success.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SalesQuotation mySalesQuotation)
        {
            if (SalesQuotationDB.Delete(mySalesQuotation.mId))
            {
                AuditDelete(mySalesQuotation);
                return mySalesQuotation.mId;
            }
            else
            {
                return 0;
            }
        }

        #region AUDIT
        /// <summary>
        /// Writes one audit row for the insert, keyed by the new id, because the entity's own mId
        /// is still 0 when this is called.
        /// </summary>
        private static void AuditInsert(SalesQuotation mySalesQuotation, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesQuotation.mUserId;
            myAudit.mTableId = (short)Table.SalesQuotationTableEnum.SalesQuotation;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)ActionType.ActionTypeEnum.Insert;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(SalesQuotation mySalesQuotation)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesQuotation.mUserId;
            myAudit.mTableId = (short)Table.SalesQuotationTableEnum.SalesQuotation;
            myAudit.mRowId = mySalesQuotation.mId;
            myAudit.mActionId = (byte)ActionType.ActionTypeEnum.Delete;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// SalesQuotationAudit.Audit compares the incoming version with the stored one. A null
        /// collection means nothing is recorded; otherwise each entry is saved through
        /// AuditManager.
        /// </summary>
        private static void AuditUpdate(SalesQuotation mySalesQuotation)
        {
            SalesQuotation oldSalesQuotation = GetItem(mySalesQuotation.mId);
            AuditCollection auditcoll = SalesQuotationAudit.Audit(mySalesQuotation, oldSalesQuotation);

            if (auditcoll != null)
            {
                foreach (BusinessEntities.Audit audit in auditcoll)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion


    }
}
