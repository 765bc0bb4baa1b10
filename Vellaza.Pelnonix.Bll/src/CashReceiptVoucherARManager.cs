/*
 * Handles receipt-voucher AR records by passing reads and writes to CashReceiptVoucherARDB and
 * recording audit entries through AuditManager. List methods all fall through to one GetList
 * overload, which fetches every matching row and then sorts and pages the result in memory with
 * the nested comparer and Skip/Take. Save validates the entity, audits an update by comparing it
 * with the stored copy before writing, or audits an insert after writing, and then stores the new
 * id on the entity. AutoEntry and Delete return the affected id on success and 0 when the data
 * layer reports failure.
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
    /// The DataObject attributes let ObjectDataSource-style designers find these methods; the
    /// Select, Update and Delete methods flagged true are offered as the defaults.
    /// </summary>
    [DataObject]
    public static class CashReceiptVoucherARManager
    {
        /// <summary>
        /// Hands the three ids to the data layer and audits an insert against id only when it
        /// reports success, using the entity solely for the user name; a 0 result means the data
        /// layer returned false and nothing was audited.
        /// </summary>
        public static int AutoEntry(int cash_receipt_voucher_id, int id, int bank_id, CashReceiptVoucherAR myCashReceiptVoucherAR)
        {
            if (CashReceiptVoucherARDB.AutoEntry(cash_receipt_voucher_id, id, bank_id))
            {
                AuditManager.AuditInsert(false, myCashReceiptVoucherAR.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherAR, id, "Auto Insert browse from AR - CRV");
                return id;
            }
            return 0;
        }

        #region GetList

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CashReceiptVoucherARCollection GetList()
        {
            CashReceiptVoucherARCriteria CashReceiptVoucherARCriteria = new CashReceiptVoucherARCriteria();
            return GetList(CashReceiptVoucherARCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherARCollection GetList(string sortExpression)
        {
            CashReceiptVoucherARCriteria cashreceiptvoucherapCriteria = new CashReceiptVoucherARCriteria();
            return GetList(cashreceiptvoucherapCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherARCollection GetList(int startRowIndex, int maximumRows)
        {
            CashReceiptVoucherARCriteria cashreceiptvoucherapCriteria = new CashReceiptVoucherARCriteria();
            return GetList(cashreceiptvoucherapCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherARCollection GetList(CashReceiptVoucherARCriteria cashreceiptvoucherapCriteria)
        {
            return GetList(cashreceiptvoucherapCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Every matching row is loaded before sorting and paging, so a small page does not shrink
        /// what the data layer reads.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherARCollection GetList(CashReceiptVoucherARCriteria cashreceiptvoucherapCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            CashReceiptVoucherARCollection cashreceiptvoucherapCollection =
            CashReceiptVoucherARDB.GetList(cashreceiptvoucherapCriteria);
            // Sorting comes before paging so that each page is a slice of the sorted order; a null
            // or empty expression keeps the data layer's order.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                cashreceiptvoucherapCollection.Sort(new CashReceiptVoucherARComparer(sortExpression));
            }
            // Paging applies only when both bounds are usable, e.g. startRowIndex 20 with
            // maximumRows 10 returns the 21st to 30th rows, while -1 or a page size of 0 returns
            // the whole collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new CashReceiptVoucherARCollection(cashreceiptvoucherapCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return cashreceiptvoucherapCollection;
        }

        /// <summary>
        /// The count comes from the data layer with the same criteria, independent of the in-memory
        /// paging above.
        /// </summary>
        public static int SelectCountForGetList(CashReceiptVoucherARCriteria cashreceiptvoucherapCriteria)
        {
            return CashReceiptVoucherARDB.SelectCountForGetList(cashreceiptvoucherapCriteria);
        }

        #endregion
        #region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CashReceiptVoucherAR GetItem(int id)
        {
            CashReceiptVoucherAR myCashReceiptVoucherAR =
            CashReceiptVoucherARDB.GetItem(id);
            return myCashReceiptVoucherAR;
        }

        #endregion
        #region Save

        /// <summary>
        /// Throws InvalidSaveOperationException when Validate fails, so callers must validate
        /// first; an mId of 0 is treated as new and any other value as an update.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CashReceiptVoucherAR myCashReceiptVoucherAR)
        {
            if (!myCashReceiptVoucherAR.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid cashreceiptvoucherap. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the audit and save calls outside any ambient transaction, so a
            // caller's rollback does not undo them.
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run before the save because it reloads the stored row for
                // comparison; afterwards the old values would be gone.
                if (myCashReceiptVoucherAR.mId != 0)
                    AuditUpdate(myCashReceiptVoucherAR);
               
                int id = CashReceiptVoucherARDB.Save(myCashReceiptVoucherAR);
                // mId still holds the pre-save value here, which is why the new id is copied onto
                // the entity only after this check; swapping the steps would skip the insert
                // audit.
                if (myCashReceiptVoucherAR.mId == 0)
                    AuditInsert(myCashReceiptVoucherAR, id);

                myCashReceiptVoucherAR.mId = id;

                tran.Complete();
                return id;
            }
        }

        #endregion
        #region Delete

        /// <summary>
        /// Deletes by mId and audits only when the data layer reports success, returning that id,
        /// or 0 otherwise.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CashReceiptVoucherAR myCashReceiptVoucherAR)
        {
            if (CashReceiptVoucherARDB.Delete(myCashReceiptVoucherAR.mId))
            {
                AuditDelete(myCashReceiptVoucherAR);
                return myCashReceiptVoucherAR.mId;
            }
            return 0;
        }

        #endregion
        #region Audit

        private static void AuditInsert(CashReceiptVoucherAR myCashReceiptVoucherAR, int id)
        {
            AuditManager.AuditInsert(false, myCashReceiptVoucherAR.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherAR, id, "Insert");
        }

        private static void AuditDelete(CashReceiptVoucherAR myCashReceiptVoucherAR)
        {
            AuditManager.AuditDelete(false, myCashReceiptVoucherAR.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherAR, myCashReceiptVoucherAR.mId, "Delete");
        }

        /// <summary>
        /// Compares the entity with a fresh copy read through GetItem and saves each resulting
        /// audit entry on its own; a null collection writes nothing.
        /// </summary>
        private static void AuditUpdate(CashReceiptVoucherAR myCashReceiptVoucherAR)
        {
            CashReceiptVoucherAR old_cashreceiptvoucherap = 
                CashReceiptVoucherARManager.GetItem(myCashReceiptVoucherAR.mId);
            AuditCollection ac =
                CashReceiptVoucherARAudit.Audit(myCashReceiptVoucherAR, old_cashreceiptvoucherap);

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
        /// Orders entities by a sort expression naming one column, optionally followed by " desc".
        /// </summary>
        private class CashReceiptVoucherARComparer : IComparer<CashReceiptVoucherAR>
        {
            private string _sortColumn;
            private bool _reverse;

            public CashReceiptVoucherARComparer(string sortExpression)
            {
                // GetList never passes an empty expression, so this default serves other callers
                // only, and its column matches no case below.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "Remarks DESC" and "remarks desc" both sort
                // descending; any other text is kept whole as the column name.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Removes the five characters of " desc", e.g. "remarks desc" becomes
                    // "remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(CashReceiptVoucherAR x, CashReceiptVoucherAR y)
            {
                int result = 0;

	            // Only REMARKS and FIELD are recognised, and both compare mRemarks ordinally
	            // ignoring case; any other column leaves result at 0, so every pair compares
	            // equal.
	            switch (_sortColumn.ToUpperInvariant()) 
	            { 
		            case "REMARKS":
		            case "FIELD": 
			            result = string.Compare(x.mRemarks,y.mRemarks, StringComparison.OrdinalIgnoreCase); 
			            break; 
	             } 

                // Descending order negates the comparison: comparing "b" with "a" gives a positive
                // result, and the negated value puts "b" first.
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
