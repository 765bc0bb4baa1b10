/*
 * Business-layer entry point for cash receipt vouchers. Read methods pass criteria to
 * CashReceiptVoucherDB, then sort and page the result in memory when asked. Save writes the
 * voucher header first. It then gives its id to every detail, AR and PLD child and saves each
 * child, and it deletes the children queued for removal through their own managers. Audit entries
 * are written at three points: on update before the header is overwritten, on insert once the new
 * id exists, and on delete only when the database reports success. A nested comparer supports
 * sorting by remarks.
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
	/// <summary>
	/// The DataObject and DataObjectMethod attributes let data-source designers find these static
	/// methods, and the Select method marked true is offered as the default.
	/// </summary>
	[DataObject]
	public static class CashReceiptVoucherManager
	{
        /// <summary>
        /// Hands the criteria straight to the data layer, with no in-memory sorting or paging.
        /// </summary>
        public static CashReceiptVoucherCollection GetListSummary(CashReceiptVoucherCriteria cashreceiptvoucher)
        {
            return CashReceiptVoucherDB.GetListSummary(cashreceiptvoucher);
        }

		#region Retrieving data

        /// <summary>
        /// Passes the id unchanged to CashReceiptVoucherDB.GetListPrintVoucher1 and returns its
        /// collection as is.
        /// </summary>
        public static CashReceiptVoucherCollection GetListPrintVoucher1(int id)
        {
            return CashReceiptVoucherDB.GetListPrintVoucher1(id);
        }

		/// <summary>
		/// Each shorter overload builds an empty criteria where none is given and calls the
		/// four-argument GetList. An empty sort expression means no sorting, and -1 for both paging
		/// values means every row is returned.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static CashReceiptVoucherCollection GetList()
		{
			CashReceiptVoucherCriteria cashreceiptvoucherCriteria = new CashReceiptVoucherCriteria();
			return GetList(cashreceiptvoucherCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherCollection GetList(string sortExpression)
		{
			CashReceiptVoucherCriteria cashreceiptvoucherCriteria = new CashReceiptVoucherCriteria();
			return GetList(cashreceiptvoucherCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherCollection GetList(int startRowIndex, int maximumRows)
		{
			CashReceiptVoucherCriteria cashreceiptvoucherCriteria = new CashReceiptVoucherCriteria();
			return GetList(cashreceiptvoucherCriteria, string.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherCollection GetList(CashReceiptVoucherCriteria cashreceiptvoucherCriteria)
		{
			return GetList(cashreceiptvoucherCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucherCollection GetList(CashReceiptVoucherCriteria cashreceiptvoucherCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// Every row matching the criteria is fetched first, and sorting and paging then work
			// on this full in-memory collection.
			CashReceiptVoucherCollection cashreceiptvoucherCollection = CashReceiptVoucherDB.GetList(cashreceiptvoucherCriteria);
            // The comparer is built only for a non-empty expression, so its own default expression
            // is never reached from here.
            if (!String.IsNullOrEmpty(sortExpression))
				cashreceiptvoucherCollection.Sort(new CashReceiptVoucherComparer(sortExpression));
            // Paging needs a start of zero or more and a page size above zero. For example, start
            // 20 with size 10 returns the items at positions 20 to 29, and a start or size of -1
            // returns the whole collection.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new CashReceiptVoucherCollection(cashreceiptvoucherCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            else
				return cashreceiptvoucherCollection;
		}
        /// <summary>
        /// The count comes from the data layer rather than from the in-memory list, so a pager can
        /// show the total while GetList returns one page.
        /// </summary>
        public static int SelectCountForGetList(CashReceiptVoucherCriteria cashreceiptvoucherCriteria)
        {
            return CashReceiptVoucherDB.SelectCountForGetList(cashreceiptvoucherCriteria);
        }

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CashReceiptVoucher GetItem(int id)
		{
			return CashReceiptVoucherDB.GetItem(id);
		}

		#endregion

        #region Data manipulation

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CashReceiptVoucher myCashReceiptVoucher)
        {
            // An invalid voucher throws before any audit or database work is done.
            if (!myCashReceiptVoucher.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid cashreceiptvoucher. Please make sure Validate() returns true before you call Save.");
            }
            else
            {
                // Suppress runs the calls inside this scope outside any ambient transaction, so
                // they do not join a transaction opened by the caller.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
                {

                    //Check for Audit
                    if (myCashReceiptVoucher.mId != 0)
                        AuditUpdate(myCashReceiptVoucher);

                    // For an existing voucher (mId not zero), AuditUpdate above must run before
                    // this call, because it reads the stored row through GetItem to compare with
                    // the new values. The id returned here goes to the children and finally to the
                    // voucher.
                    int id = CashReceiptVoucherDB.Save(myCashReceiptVoucher);

                    #region CashReceiptVoucherDetail
                    //CashReceiptVoucherDetail
                    if (myCashReceiptVoucher.mCashReceiptVoucherDetailCollection != null)
                    {
                        foreach (CashReceiptVoucherDetail myCashReceiptVoucherDetail in myCashReceiptVoucher.mCashReceiptVoucherDetailCollection)
                        {
                            // Each child gets the header id to link it to this voucher, and for a
                            // new voucher that id exists only after the header save above. The
                            // user name is copied so the child manager can audit under it.
                            myCashReceiptVoucherDetail.mCashReceiptVoucherId = id;
                            myCashReceiptVoucherDetail.mUserFullName = myCashReceiptVoucher.mUserFullName;
                            CashReceiptVoucherDetailManager.Save(myCashReceiptVoucherDetail);

                        }
                    }

                    //CashReceiptVoucherDetailDeleted
                    if (myCashReceiptVoucher.mCashReceiptVoucherDetailCollectionDeleted != null)
                    {
                        // Queued deletions get only the parent's user name, which the detail
                        // manager uses for its own audit.
                        foreach (CashReceiptVoucherDetail myCashReceiptVoucherDetail in myCashReceiptVoucher.mCashReceiptVoucherDetailCollectionDeleted)
                        {
                            myCashReceiptVoucherDetail.mUserFullName = myCashReceiptVoucher.mUserFullName;
                            CashReceiptVoucherDetailManager.Delete(myCashReceiptVoucherDetail);

                        }
                    }
                    #endregion

                    #region CashReceiptVoucherAR
                    //CashReceiptVoucherAR
                    if (myCashReceiptVoucher.mCashReceiptVoucherARCollection != null)
                    {
                        // AR lines follow the same pattern as details: each is linked to the
                        // header id, given the user name, then saved through its manager.
                        foreach (CashReceiptVoucherAR myCashReceiptVoucherAR in myCashReceiptVoucher.mCashReceiptVoucherARCollection)
                        {
                            myCashReceiptVoucherAR.mCashReceiptVoucherId = id;
                            myCashReceiptVoucherAR.mUserFullName = myCashReceiptVoucher.mUserFullName;
                            CashReceiptVoucherARManager.Save(myCashReceiptVoucherAR);

                        }
                    }

                    //CashReceiptVoucherARDeleted
                    if (myCashReceiptVoucher.mCashReceiptVoucherARCollectionDeleted != null)
                    {
                        foreach (CashReceiptVoucherAR myCashReceiptVoucherAR in myCashReceiptVoucher.mCashReceiptVoucherARCollectionDeleted)
                        {
                            myCashReceiptVoucherAR.mUserFullName = myCashReceiptVoucher.mUserFullName;
                            CashReceiptVoucherARManager.Delete(myCashReceiptVoucherAR);

                        }
                    }
                    #endregion

                    #region CashReceiptVoucherPLD
                    //CashReceiptVoucherPLD
                    if (myCashReceiptVoucher.mCashReceiptVoucherPLDCollection != null)
                    {
                        // CashReceiptVoucherPLDManager.Save throws on a PLD line that fails
                        // validation, which ends this Save after the header and any earlier
                        // children have been written.
                        foreach (CashReceiptVoucherPLD myCashReceiptVoucherPLD in myCashReceiptVoucher.mCashReceiptVoucherPLDCollection)
                        {
                            myCashReceiptVoucherPLD.mCashReceiptVoucherId = id;
                            myCashReceiptVoucherPLD.mUserFullName = myCashReceiptVoucher.mUserFullName;
                            CashReceiptVoucherPLDManager.Save(myCashReceiptVoucherPLD);

                        }
                    }

                    //CashReceiptVoucherPLDDeleted
                    if (myCashReceiptVoucher.mCashReceiptVoucherPLDCollectionDeleted != null)
                    {
                        foreach (CashReceiptVoucherPLD myCashReceiptVoucherPLD in myCashReceiptVoucher.mCashReceiptVoucherPLDCollectionDeleted)
                        {
                            myCashReceiptVoucherPLD.mUserFullName = myCashReceiptVoucher.mUserFullName;
                            CashReceiptVoucherPLDManager.Delete(myCashReceiptVoucherPLD);

                        }
                    }
                    #endregion

                    // mId still holds the caller's value here, so a new voucher (0) is audited as
                    // an insert under the generated id. This check must stay before mId is
                    // assigned, or the insert audit would be skipped.
                    if (myCashReceiptVoucher.mId == 0)
                        AuditInsert(myCashReceiptVoucher, id);

                    // Writing the id back means a later Save of the same object takes the
                    // update-audit path.
                    myCashReceiptVoucher.mId = id;

                    scope.Complete();
                    return id;
                }
            }
        }

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(CashReceiptVoucher myCashReceiptVoucher)
		{
			// Only the header row is deleted through the data layer; children are not touched
			// here. On success the method writes a delete audit and returns the voucher's id, and
			// on failure it returns 0 with no audit.
			if (CashReceiptVoucherDB.Delete(myCashReceiptVoucher.mId))
            {
                AuditDelete(myCashReceiptVoucher);
				return myCashReceiptVoucher.mId;
            }
			else
				return 0;
		}

		#endregion

        #region Audit

        /// <summary>
        /// Takes the id separately because the voucher's mId is still 0 when this is called.
        /// Tables.qaQt_CashReceiptVoucher is cast to int to name the audited table.
        /// </summary>
        private static void AuditInsert(CashReceiptVoucher myCashReceiptVoucher, int id)
        {
            AuditManager.AuditInsert(false,
                                        myCashReceiptVoucher.mUserFullName,
                                        (int)Tables.qaQt_CashReceiptVoucher,
                                        id,
                                        "Insert");
        }

        /// <summary>
        /// Uses the voucher's own mId, which still holds the deleted row's id.
        /// </summary>
        private static void AuditDelete(CashReceiptVoucher myCashReceiptVoucher)
        {
            AuditManager.AuditDelete(false,
                                        myCashReceiptVoucher.mUserFullName,
                                        (int)Tables.qaQt_CashReceiptVoucher,
                                        myCashReceiptVoucher.mId,
                                        "Delete");
        }

        /// <summary>
        /// Loads the stored copy by id and passes both the new and stored voucher to
        /// CashReceiptVoucherAudit.Audit. Each entry it returns is saved, and a null result saves
        /// nothing.
        /// </summary>
        private static void AuditUpdate(CashReceiptVoucher myCashReceiptVoucher)
        {
            CashReceiptVoucher myCashReceiptVoucherTemp = GetItem(myCashReceiptVoucher.mId);
            AuditCollection myAuditCollection = Audit.CashReceiptVoucherAudit.Audit(myCashReceiptVoucher, myCashReceiptVoucherTemp);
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
		/// Compares vouchers for in-memory sorting from an expression such as "Remarks desc".
		/// </summary>
		private class CashReceiptVoucherComparer : IComparer<CashReceiptVoucher>
		{
			private string _sortColumn;
			private bool _reverse;
 
			public CashReceiptVoucherComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
					sortExpression = "field_name desc";
 
				// The suffix must include the leading space. "Remarks desc" sets reverse and drops
				// the last five characters to leave "Remarks", while "Remarks" alone sorts
				// ascending.
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
				if (_reverse)
					_sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
				else
					_sortColumn = sortExpression;
			}
 
			public int Compare(CashReceiptVoucher x, CashReceiptVoucher y)
			{
				int nRetVal = 0;
				
				// Only REMARKS and FIELD are recognised, without regard to case. Any other column
				// leaves nRetVal at 0, so every pair compares equal.
				switch (_sortColumn.ToUpperInvariant())
				{
					case "REMARKS":
					case "FIELD":
                        // With ordinal ignore-case comparison, "abc" and "ABC" compare equal, and
                        // a null remark sorts before any non-null one.
                        nRetVal = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
						break;
				}
 
				// Multiplying by -1 flips every result, so a descending sort is the exact reverse
				// of ascending.
				int nReverse = 1;
				if (_reverse)
					nReverse = -1;
 
				return nRetVal * nReverse;
			}
		}
	}
}
