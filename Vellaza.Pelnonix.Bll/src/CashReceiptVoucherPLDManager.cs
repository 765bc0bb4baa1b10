/*
 * Business-layer entry point for PLD lines of cash receipt vouchers. Reads go through
 * CashReceiptVoucherPLDDB, with optional in-memory sorting and paging. Save validates a single
 * line, audits an update before writing it or an insert after, and returns the id. Delete audits
 * only when the database reports success. CashReceiptVoucherManager.Save calls Save and Delete
 * here for each PLD line of a voucher.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using System;
using System.Transactions;

namespace Vellaza.Pelnonix.Bll
{
	[DataObject]
	public static class CashReceiptVoucherPLDManager
	{

		#region Retrieving data

		/// <summary>
		/// The shorter overloads build an empty criteria where needed and use an empty sort and -1
		/// paging values to mean no sorting and every row.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static CashReceiptVoucherPLDCollection GetList()
		{
			CashReceiptVoucherPLDCriteria cashreceiptvoucherpldCriteria = new CashReceiptVoucherPLDCriteria();
			return GetList(cashreceiptvoucherpldCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherPLDCollection GetList(string sortExpression)
		{
			CashReceiptVoucherPLDCriteria cashreceiptvoucherpldCriteria = new CashReceiptVoucherPLDCriteria();
			return GetList(cashreceiptvoucherpldCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherPLDCollection GetList(int startRowIndex, int maximumRows)
		{
			CashReceiptVoucherPLDCriteria cashreceiptvoucherpldCriteria = new CashReceiptVoucherPLDCriteria();
			return GetList(cashreceiptvoucherpldCriteria, string.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherPLDCollection GetList(CashReceiptVoucherPLDCriteria cashreceiptvoucherpldCriteria)
		{
			return GetList(cashreceiptvoucherpldCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherPLDCollection GetList(CashReceiptVoucherPLDCriteria cashreceiptvoucherpldCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// All matching rows are loaded before any sorting or paging.
			CashReceiptVoucherPLDCollection cashreceiptvoucherpldCollection = CashReceiptVoucherPLDDB.GetList(cashreceiptvoucherpldCriteria);
            if (!String.IsNullOrEmpty(sortExpression))
				cashreceiptvoucherpldCollection.Sort(new CashReceiptVoucherPLDComparer(sortExpression));
            // Start 0 with size 5 returns the first five lines, and -1 for either value returns
            // the whole collection.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new CashReceiptVoucherPLDCollection(cashreceiptvoucherpldCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            else
				return cashreceiptvoucherpldCollection;
		}
        /// <summary>
        /// Gives the full matching count from the data layer, not the size of one page.
        /// </summary>
        public static int SelectCountForGetList(CashReceiptVoucherPLDCriteria cashreceiptvoucherpldCriteria)
        {
            return CashReceiptVoucherPLDDB.SelectCountForGetList(cashreceiptvoucherpldCriteria);
        }

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherPLD GetItem(int id)
		{
			return CashReceiptVoucherPLDDB.GetItem(id);
		}

		#endregion

        #region Data manipulation

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CashReceiptVoucherPLD myCashReceiptVoucherPLD)
        {
            // An invalid line throws. When the voucher manager calls this method, that exception
            // stops the rest of the voucher save.
            if (!myCashReceiptVoucherPLD.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid cashreceiptvoucherpld. Please make sure Validate() returns true before you call Save.");
            }
            else
            {
                // Suppress keeps the audit and save calls out of any ambient transaction.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
                {

                    //Check for Audit
                    if (myCashReceiptVoucherPLD.mId != 0)
                        AuditUpdate(myCashReceiptVoucherPLD);

                    // For an existing line (mId not zero), AuditUpdate must run before this write,
                    // since it reads the stored row by id to compare against the new values.
                    int id = CashReceiptVoucherPLDDB.Save(myCashReceiptVoucherPLD);

                    // mId is still the caller's value, so a line with id 0 is audited as an insert
                    // under the id just returned. This check must precede the assignment below.
                    if (myCashReceiptVoucherPLD.mId == 0)
                        AuditInsert(myCashReceiptVoucherPLD, id);

                    // Writing the id back makes a repeated Save of the same object count as an
                    // update.
                    myCashReceiptVoucherPLD.mId = id;

                    scope.Complete();
                    return id;
                }
            }
        }

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(CashReceiptVoucherPLD myCashReceiptVoucherPLD)
		{
			// Returns the line's id and writes an audit only when the data layer reports the
			// delete succeeded, otherwise returns 0.
			if (CashReceiptVoucherPLDDB.Delete(myCashReceiptVoucherPLD.mId))
            {
                AuditDelete(myCashReceiptVoucherPLD);
				return myCashReceiptVoucherPLD.mId;
            }
			else
				return 0;
		}

		#endregion

        #region Audit

        /// <summary>
        /// The new id is passed in because the line's mId is still 0 when this is called.
        /// </summary>
        private static void AuditInsert(CashReceiptVoucherPLD myCashReceiptVoucherPLD, int id)
        {
            AuditManager.AuditInsert(false,
                                        myCashReceiptVoucherPLD.mUserFullName,
                                        (int)Tables.qaQt_CashReceiptVoucherPLD,
                                        id,
                                        "Insert");
        }

        private static void AuditDelete(CashReceiptVoucherPLD myCashReceiptVoucherPLD)
        {
            AuditManager.AuditDelete(false,
                                        myCashReceiptVoucherPLD.mUserFullName,
                                        (int)Tables.qaQt_CashReceiptVoucherPLD,
                                        myCashReceiptVoucherPLD.mId,
                                        "Delete");
        }

        /// <summary>
        /// Compares the incoming line with its stored copy through CashReceiptVoucherPLDAudit.Audit
        /// and saves each audit entry returned; a null result saves nothing.
        /// </summary>
        private static void AuditUpdate(CashReceiptVoucherPLD myCashReceiptVoucherPLD)
        {
            CashReceiptVoucherPLD myCashReceiptVoucherPLDTemp = GetItem(myCashReceiptVoucherPLD.mId);
            AuditCollection myAuditCollection = Audit.CashReceiptVoucherPLDAudit.Audit(myCashReceiptVoucherPLD, myCashReceiptVoucherPLDTemp);
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
        #endregion
        
		/// <summary>
		/// Sorts PLD lines by remarks, parsing an optional " desc" suffix the same way as the
		/// voucher comparer.
		/// </summary>
		private class CashReceiptVoucherPLDComparer : IComparer<CashReceiptVoucherPLD>
		{
			private string _sortColumn;
			private bool _reverse;
 
			public CashReceiptVoucherPLDComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
					sortExpression = "field_name desc";
 
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
				if (_reverse)
					_sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
				else
					_sortColumn = sortExpression;
			}
 
			public int Compare(CashReceiptVoucherPLD x, CashReceiptVoucherPLD y)
			{
				int nRetVal = 0;
				
				// Any column other than REMARKS or FIELD compares every pair as equal.
				switch (_sortColumn.ToUpperInvariant())
				{
					case "REMARKS":
					case "FIELD":
                        nRetVal = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
						break;
				}
 
				// A descending expression multiplies the result by -1, so "Remarks desc" puts "Z"
				// before "a".
				int nReverse = 1;
				if (_reverse)
					nReverse = -1;
 
				return nRetVal * nReverse;
			}
		}
	}
}
