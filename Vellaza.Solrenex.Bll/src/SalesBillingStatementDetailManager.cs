/*
 * Backs data-bound controls for SalesBillingStatementDetail rows and also serves
 * SalesBillingStatementManager, which saves and deletes details through it. Lists are loaded whole
 * from SalesBillingStatementDetailDB and then optionally sorted by remarks and paged in memory.
 * Save throws on an invalid row and audits an update against the stored row before overwriting it.
 * It audits an insert once the new id is known, and Delete audits only a removal the database
 * confirms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.Data.Common;
using System.Data;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static partial class SalesBillingStatementDetailManager
    {
        #region -- Select --
        /// <summary>
        /// Returns all the SalesBillingStatementDetail items. The items are loaded and not lazyloaded.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SalesBillingStatementDetailCollection GetList()
        {
            SalesBillingStatementDetailCriteria salesbillingstatementdetailCriteria = new SalesBillingStatementDetailCriteria();

            // With -1 for both paging arguments and an empty sort, the full overload returns the
            // unsorted, unpaged database list.
            return GetList(salesbillingstatementdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementDetailCollection GetList(string sortExpression)
        {
            SalesBillingStatementDetailCriteria salesbillingstatementdetailCriteria = new SalesBillingStatementDetailCriteria();
            return GetList(salesbillingstatementdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            SalesBillingStatementDetailCriteria salesbillingstatementdetailCriteria = new SalesBillingStatementDetailCriteria();
            return GetList(salesbillingstatementdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementDetailCollection GetList(SalesBillingStatementDetailCriteria salesbillingstatementdetailCriteria)
        {
            return GetList(salesbillingstatementdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementDetailCollection GetList(SalesBillingStatementDetailCriteria salesbillingstatementdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are loaded here, and sorting and paging are then done on this list
            // in memory.
            SalesBillingStatementDetailCollection salesbillingstatementdetails = SalesBillingStatementDetailDB.GetList(salesbillingstatementdetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                salesbillingstatementdetails.Sort(new SalesBillingStatementDetailComparer(sortExpression));
            }

            // Start 0 with size 25 yields the first 25 items. A size of 0 or a negative start
            // disables paging and returns every row.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SalesBillingStatementDetailCollection(salesbillingstatementdetails.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return salesbillingstatementdetails;
        }

        /// <summary>
        /// Counts with the same criteria but ignores sort and paging, giving the total row count a
        /// pager needs alongside paged GetList calls.
        /// </summary>
        public static int SelectCountForGetList(SalesBillingStatementDetailCriteria salesbillingstatementdetailCriteria)
        {
            return SalesBillingStatementDetailDB.SelectCountForGetList(salesbillingstatementdetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementDetail GetItem(int id)
        {
            return SalesBillingStatementDetailDB.GetItem(id);
        }
        #endregion

        #region -- Save --
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SalesBillingStatementDetail mySalesBillingStatementDetail)
        {
            // This throws rather than returning 0. A caller saving several details, such as the
            // statement save, therefore stops at the first invalid one.
            if (!mySalesBillingStatementDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid salesbillingstatementdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps this work out of any ambient transaction, so an audit written before
            // a failing save is not rolled back.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // An id of 0 means insert. An update is audited first because AuditUpdate reads
                // the row as it is still stored.
                if (mySalesBillingStatementDetail.mId != 0)
                    AuditUpdate(mySalesBillingStatementDetail);
                
                int id = SalesBillingStatementDetailDB.Save(mySalesBillingStatementDetail);


                // mId has not been replaced yet, so 0 here still means this call inserted the row.
                if (mySalesBillingStatementDetail.mId == 0)
                    AuditInsert(mySalesBillingStatementDetail, id);

                // Writing the id back turns the object into an existing row, so a later Save on it
                // takes the update path.
                mySalesBillingStatementDetail.mId = id;

                myScope.Complete();
                return id;
            }

        }
		#endregion

		#region -- Delete --

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SalesBillingStatementDetail mySalesBillingStatementDetail)
        {
            // Returns the removed id, or 0 when the database deletes nothing, in which case no
            // audit is written.
            if (SalesBillingStatementDetailDB.Delete(mySalesBillingStatementDetail.mId))
            {
                AuditDelete(mySalesBillingStatementDetail);
                return mySalesBillingStatementDetail.mId;
            }
            else
                return 0;
        }
		#endregion

		#region -- Private --
        
		/// <summary>
		/// Logs the insert directly through AuditDB under the Tables.SalesBillingStatement code.
		/// The row id is the detail's new id and the user is its mUserId.
		/// </summary>
		private static void AuditInsert(SalesBillingStatementDetail mySalesBillingStatementDetail, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesBillingStatementDetail.mUserId;
            myAudit.mTableId = (short)BusinessEntities.Tables.SalesBillingStatement;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)BusinessEntities.Actions.INSERT;
            Dal.AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Records the detail's mUserId, which SalesBillingStatementManager copies from the parent
        /// statement before deleting removed details.
        /// </summary>
        private static void AuditDelete(SalesBillingStatementDetail mySalesBillingStatementDetail)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesBillingStatementDetail.mUserId;
            myAudit.mTableId = (short)Tables.SalesBillingStatement;
            myAudit.mRowId = mySalesBillingStatementDetail.mId;
            myAudit.mActionId = (byte)Actions.DELETE;
            Dal.AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(SalesBillingStatementDetail mySalesBillingStatementDetail)
        {
            // Compares the incoming detail with the stored one. A null result logs nothing;
            // otherwise each entry is passed to AuditManager.AuditSave.
            SalesBillingStatementDetail oldSalesBillingStatementDetail = GetItem(mySalesBillingStatementDetail.mId);
            AuditCollection myAuditCollection = Solrenex.Audit.SalesBillingStatementDetailAudit.Audit(mySalesBillingStatementDetail, oldSalesBillingStatementDetail);
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

        private class SalesBillingStatementDetailComparer : IComparer<SalesBillingStatementDetail>
		{
			private string _sortColumn;
			private bool _reverse;

			public SalesBillingStatementDetailComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// The upper-cased copy serves only the suffix test. "Field DESC" sets descending
				// order and, after the last five characters are cut, leaves column "Field".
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

			public int Compare(SalesBillingStatementDetail x, SalesBillingStatementDetail y)
			{
				int result = 0;

				// Only the column "field", in any casing, sorts anything: it compares remarks
				// ordinally, ignoring case, with null remarks before any text. The default
				// "field_name" and every other column make all pairs compare equal.
				switch (_sortColumn.ToUpperInvariant())
				{
					case "FIELD":
						result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
						break;
				}

				// Multiplying by -1 reverses the order, so "field desc" lists remarks from Z to A.
				int reverseInt = 1;
				// Invert if needed
				if (_reverse)
				{
					reverseInt = -1;
				}

				return result * reverseInt;
			}

		}
		#endregion

	}
}
