/*
 * Manages receipt-voucher detail records through CashReceiptVoucherDetailDB and writes audit
 * entries through AuditManager for the changes it makes. All list overloads reach one GetList that
 * reads every matching row from the data layer and then sorts by the nested comparer and pages
 * with Skip/Take in memory. Save rejects entities that fail Validate, audits an update by
 * comparing with the stored copy before writing or an insert after writing, and sets the saved id
 * on the entity. Delete returns the removed id or 0.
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
    /// The DataObject attributes make these methods visible to ObjectDataSource-style designers,
    /// with the true-flagged Select, Update and Delete as defaults.
    /// </summary>
    [DataObject]
    public static class CashReceiptVoucherDetailManager
    {

        #region GetList

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CashReceiptVoucherDetailCollection GetList()
        {
            CashReceiptVoucherDetailCriteria CashReceiptVoucherDetailCriteria = new CashReceiptVoucherDetailCriteria();
            return GetList(CashReceiptVoucherDetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherDetailCollection GetList(string sortExpression)
        {
            CashReceiptVoucherDetailCriteria cashreceiptvoucherdetailCriteria = new CashReceiptVoucherDetailCriteria();
            return GetList(cashreceiptvoucherdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            CashReceiptVoucherDetailCriteria cashreceiptvoucherdetailCriteria = new CashReceiptVoucherDetailCriteria();
            return GetList(cashreceiptvoucherdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherDetailCollection GetList(CashReceiptVoucherDetailCriteria cashreceiptvoucherdetailCriteria)
        {
            return GetList(cashreceiptvoucherdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Loads every row matching the criteria before any sort or paging, so paging limits only
        /// what is returned, not what is read.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherDetailCollection GetList(CashReceiptVoucherDetailCriteria cashreceiptvoucherdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            CashReceiptVoucherDetailCollection cashreceiptvoucherdetailCollection =
            CashReceiptVoucherDetailDB.GetList(cashreceiptvoucherdetailCriteria);
            // Sorting is applied first so pages follow the sorted order; a null or empty
            // expression keeps the data layer's order.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                cashreceiptvoucherdetailCollection.Sort(new CashReceiptVoucherDetailComparer(sortExpression));
            }
            // Paging needs a non-negative start and a positive size, e.g. startRowIndex 10 with
            // maximumRows 5 returns the 11th to 15th rows; otherwise the full collection comes
            // back.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new CashReceiptVoucherDetailCollection(cashreceiptvoucherdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return cashreceiptvoucherdetailCollection;
        }

        /// <summary>
        /// The count is read from the data layer using the same criteria, separate from the paged
        /// list.
        /// </summary>
        public static int SelectCountForGetList(CashReceiptVoucherDetailCriteria cashreceiptvoucherdetailCriteria)
        {
            return CashReceiptVoucherDetailDB.SelectCountForGetList(cashreceiptvoucherdetailCriteria);
        }

        #endregion
        #region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherDetail GetItem(int id)
        {
            CashReceiptVoucherDetail myCashReceiptVoucherDetail =
            CashReceiptVoucherDetailDB.GetItem(id);
            return myCashReceiptVoucherDetail;
        }

        #endregion
        #region Save

        /// <summary>
        /// Throws InvalidSaveOperationException when Validate fails; mId 0 means insert and any
        /// other value means update.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CashReceiptVoucherDetail myCashReceiptVoucherDetail)
        {
            if (!myCashReceiptVoucherDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid cashreceiptvoucherdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these calls out of any ambient transaction, so a caller's rollback
            // does not reach the audit or the save.
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Must precede the save: the update audit reloads the stored row to compare with,
                // which the save would overwrite.
                if (myCashReceiptVoucherDetail.mId != 0)
                    AuditUpdate(myCashReceiptVoucherDetail);
               
                int id = CashReceiptVoucherDetailDB.Save(myCashReceiptVoucherDetail);
                // mId is unchanged at this point, so the insert check still sees 0 for new
                // records; the id is assigned only after it.
                if (myCashReceiptVoucherDetail.mId == 0)
                    AuditInsert(myCashReceiptVoucherDetail, id);

                myCashReceiptVoucherDetail.mId = id;

                tran.Complete();
                return id;
            }
        }

        #endregion
        #region Delete

        /// <summary>
        /// Removes the record by mId and audits the deletion only when the data layer reports
        /// success; returns the id, or 0 on failure.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CashReceiptVoucherDetail myCashReceiptVoucherDetail)
        {
            if (CashReceiptVoucherDetailDB.Delete(myCashReceiptVoucherDetail.mId))
            {
                AuditDelete(myCashReceiptVoucherDetail);
                return myCashReceiptVoucherDetail.mId;
            }
            return 0;
        }

        #endregion
        #region Audit

        private static void AuditInsert(CashReceiptVoucherDetail myCashReceiptVoucherDetail, int id)
        {
            AuditManager.AuditInsert(false, myCashReceiptVoucherDetail.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherDetail, id, "Insert");
        }

        private static void AuditDelete(CashReceiptVoucherDetail myCashReceiptVoucherDetail)
        {
            AuditManager.AuditDelete(false, myCashReceiptVoucherDetail.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherDetail, myCashReceiptVoucherDetail.mId, "Delete");
        }

        /// <summary>
        /// Diffs the entity against a copy reloaded through GetItem and saves each resulting entry
        /// individually; nothing is saved when the diff returns null.
        /// </summary>
        private static void AuditUpdate(CashReceiptVoucherDetail myCashReceiptVoucherDetail)
        {
            CashReceiptVoucherDetail old_cashreceiptvoucherdetail = 
                CashReceiptVoucherDetailManager.GetItem(myCashReceiptVoucherDetail.mId);
            AuditCollection ac =
                CashReceiptVoucherDetailAudit.Audit(myCashReceiptVoucherDetail, old_cashreceiptvoucherdetail);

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
        /// Compares entities by the column named in a sort expression, with a trailing " desc"
        /// reversing the order.
        /// </summary>
        private class CashReceiptVoucherDetailComparer : IComparer<CashReceiptVoucherDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public CashReceiptVoucherDetailComparer(string sortExpression)
            {
                // GetList never passes an empty expression here, so only other callers reach this
                // default, which names no recognised column.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The trailing " desc" is matched regardless of case.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Strips the five characters of " desc", so "remarks desc" sorts on "remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(CashReceiptVoucherDetail x, CashReceiptVoucherDetail y)
            {
                int result = 0;

	            // Only REMARKS and FIELD are recognised, each comparing mRemarks ordinally without
	            // regard to case; any other column gives 0, so all pairs compare equal.
	            switch (_sortColumn.ToUpperInvariant()) 
	            { 
		            case "REMARKS":
		            case "FIELD": 
			            result = string.Compare(x.mRemarks,y.mRemarks, StringComparison.OrdinalIgnoreCase); 
			            break; 
	             } 

                // Descending order multiplies by -1, e.g. comparing "a" with "b" gives a negative
                // value that becomes positive, placing "b" first.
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
