/*
 * Manages cancelled receipt-voucher records through CashReceiptVoucherCancelledDB, writing an
 * audit entry through AuditManager for each insert, update or delete it performs.
 * SaveByIdEncodedBy records a cancellation by id and encoder name and audits it under that name.
 * Every list overload funnels into one GetList, which takes the full result from the data layer
 * and then applies an optional in-memory sort with the nested comparer and optional Skip/Take
 * paging. Save requires Validate to pass, audits updates against the stored copy before writing
 * and inserts after writing, then sets the entity's id to the saved one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// The DataObject attributes expose these methods to ObjectDataSource-style designers; those
    /// flagged true are the default Select, Update and Delete methods.
    /// </summary>
    [DataObject]
    public static class CashReceiptVoucherCancelledManager
    {
        /// <summary>
        /// Writes the cancellation for id and, only if the data layer reports success, audits it as
        /// an insert with encoded_by as the user and the id in the message; returns id on success
        /// and 0 when the data layer returns false.
        /// </summary>
        public static int SaveByIdEncodedBy(int id, string encoded_by)
        {
            if (CashReceiptVoucherCancelledDB.SaveByIdEncodedBy(id, encoded_by))
            {
                AuditManager.AuditInsert(false, encoded_by, (int)Tables.qaQt_CashReceiptVoucherCancelled, id, "Cancelled and reverse transaction ref id:" + id);
                return id;
            }
            return 0;
        }

        #region GetList

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CashReceiptVoucherCancelledCollection GetList()
        {
            CashReceiptVoucherCancelledCriteria CashReceiptVoucherCancelledCriteria = new CashReceiptVoucherCancelledCriteria();
            return GetList(CashReceiptVoucherCancelledCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherCancelledCollection GetList(string sortExpression)
        {
            CashReceiptVoucherCancelledCriteria cashreceiptvouchercancelledCriteria = new CashReceiptVoucherCancelledCriteria();
            return GetList(cashreceiptvouchercancelledCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherCancelledCollection GetList(int startRowIndex, int maximumRows)
        {
            CashReceiptVoucherCancelledCriteria cashreceiptvouchercancelledCriteria = new CashReceiptVoucherCancelledCriteria();
            return GetList(cashreceiptvouchercancelledCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherCancelledCollection GetList(CashReceiptVoucherCancelledCriteria cashreceiptvouchercancelledCriteria)
        {
            return GetList(cashreceiptvouchercancelledCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// The whole criteria result is read first; sorting and paging then run on that collection
        /// in memory.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherCancelledCollection GetList(CashReceiptVoucherCancelledCriteria cashreceiptvouchercancelledCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            CashReceiptVoucherCancelledCollection cashreceiptvouchercancelledCollection =
            CashReceiptVoucherCancelledDB.GetList(cashreceiptvouchercancelledCriteria);
            // Sorting before paging makes each page follow the sorted order; a null or empty
            // expression keeps the order from the data layer.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                cashreceiptvouchercancelledCollection.Sort(new CashReceiptVoucherCancelledComparer(sortExpression));
            }
            // Both bounds must be usable to page, e.g. startRowIndex 0 with maximumRows 25 returns
            // the first 25 rows; a negative start or a page size of 0 returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new CashReceiptVoucherCancelledCollection(cashreceiptvouchercancelledCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return cashreceiptvouchercancelledCollection;
        }

        /// <summary>
        /// The total comes straight from the data layer with the same criteria, not from the paged
        /// list.
        /// </summary>
        public static int SelectCountForGetList(CashReceiptVoucherCancelledCriteria cashreceiptvouchercancelledCriteria)
        {
            return CashReceiptVoucherCancelledDB.SelectCountForGetList(cashreceiptvouchercancelledCriteria);
        }

        #endregion
        #region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherCancelled GetItem(int id)
        {
            CashReceiptVoucherCancelled myCashReceiptVoucherCancelled =
            CashReceiptVoucherCancelledDB.GetItem(id);
            return myCashReceiptVoucherCancelled;
        }

        #endregion
        #region Save

        /// <summary>
        /// Throws InvalidSaveOperationException if Validate fails; mId 0 marks a new record, any
        /// other value an existing one to update.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CashReceiptVoucherCancelled myCashReceiptVoucherCancelled)
        {
            if (!myCashReceiptVoucherCancelled.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid cashreceiptvouchercancelled. Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress, the audit and save calls do not join a caller's ambient transaction,
            // so they are not rolled back with it.
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit reads the stored row to compare against, so it has to run
                // before the save overwrites that row.
                if (myCashReceiptVoucherCancelled.mId != 0)
                    AuditUpdate(myCashReceiptVoucherCancelled);
               
                int id = CashReceiptVoucherCancelledDB.Save(myCashReceiptVoucherCancelled);
                // mId still holds the pre-save value here; it is replaced only after this check,
                // and reversing the two steps would lose the insert audit.
                if (myCashReceiptVoucherCancelled.mId == 0)
                    AuditInsert(myCashReceiptVoucherCancelled, id);

                // Copies the saved id back so the caller's entity matches the stored record.
                myCashReceiptVoucherCancelled.mId = id;

                tran.Complete();
                return id;
            }
        }

        #endregion
        #region Delete

        /// <summary>
        /// Deletes by mId, writes the delete audit only on success, and returns the deleted id, or
        /// 0 on failure.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CashReceiptVoucherCancelled myCashReceiptVoucherCancelled)
        {
            if (CashReceiptVoucherCancelledDB.Delete(myCashReceiptVoucherCancelled.mId))
            {
                AuditDelete(myCashReceiptVoucherCancelled);
                return myCashReceiptVoucherCancelled.mId;
            }
            return 0;
        }

        #endregion
        #region Audit

        private static void AuditInsert(CashReceiptVoucherCancelled myCashReceiptVoucherCancelled, int id)
        {
            AuditManager.AuditInsert(false, myCashReceiptVoucherCancelled.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherCancelled, id, "Insert");
        }

        private static void AuditDelete(CashReceiptVoucherCancelled myCashReceiptVoucherCancelled)
        {
            AuditManager.AuditDelete(false, myCashReceiptVoucherCancelled.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherCancelled, myCashReceiptVoucherCancelled.mId, "Delete");
        }

        /// <summary>
        /// Compares the entity with a copy reloaded through GetItem and saves each audit entry the
        /// comparison yields one at a time.
        /// </summary>
        private static void AuditUpdate(CashReceiptVoucherCancelled myCashReceiptVoucherCancelled)
        {
            CashReceiptVoucherCancelled old_cashreceiptvouchercancelled = 
                CashReceiptVoucherCancelledManager.GetItem(myCashReceiptVoucherCancelled.mId);
            AuditCollection ac =
                CashReceiptVoucherCancelledAudit.Audit(myCashReceiptVoucherCancelled, old_cashreceiptvouchercancelled);

            // A null collection means there is nothing to record, and no entry is saved.
            if (ac != null)
            {
                foreach (Vellaza.Pelnonix.BusinessEntities.Audit item in ac)
                {
                    AuditManager.AuditSave(false, item);
                }
            }
        }

        #endregion

        
        #region IComparer Implementation

        /// <summary>
        /// Sorts entities by one column named in a sort expression, descending when the expression
        /// ends in " desc".
        /// </summary>
        private class CashReceiptVoucherCancelledComparer : IComparer<CashReceiptVoucherCancelled>
        {
            private string _sortColumn;
            private bool _reverse;

            public CashReceiptVoucherCancelledComparer(string sortExpression)
            {
                // GetList only builds this comparer for a non-empty expression, so the default is
                // reached by other callers only, and its column matches no case below.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix check ignores case, so "REMARKS DESC" is also treated as descending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Cuts off the five characters of " desc", e.g. "Remarks desc" leaves
                    // "Remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(CashReceiptVoucherCancelled x, CashReceiptVoucherCancelled y)
            {
                int result = 0;

	            // REMARKS and FIELD both sort by mRemarks, ordinal and case-insensitive; an
	            // unrecognised column leaves result at 0 for every pair.
	            switch (_sortColumn.ToUpperInvariant()) 
	            { 
		            case "REMARKS":
		            case "FIELD": 
			            result = string.Compare(x.mRemarks,y.mRemarks, StringComparison.OrdinalIgnoreCase); 
			            break; 
	             } 

                // Descending sorts flip the sign, so a result of 1 becomes -1 and the later remark
                // is placed first.
                int reverseMultiplier = 1;
                if (_reverse)
                {
                    reverseMultiplier = -1;
                }

                return result * reverseMultiplier;
            }
        }

        #endregion
    }
}
