/*
 * Lists, fetches, saves and deletes sales debit memo detail rows through SalesDebitMemoDetailDB,
 * and writes each change to the audit log. Lists come whole from the data layer and are sorted and
 * paged in memory. Save checks Validate(), diffs an existing row against its stored version before
 * writing, and records an insert audit for new rows using the id the save returns. The DataObject
 * attributes expose these static methods to data-source controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	[DataObjectAttribute]
	public static class SalesDebitMemoDetailManager
	{
		#region Get
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static SalesDebitMemoDetailCollection GetList()
		{
			SalesDebitMemoDetailCriteria salesdebitmemodetailCriteria = new SalesDebitMemoDetailCriteria();
			return GetList(salesdebitmemodetailCriteria, String.Empty, -1, -1);
		}

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesDebitMemoDetailCollection GetList(string sortExpression)
        {
            SalesDebitMemoDetailCriteria salesdebitmemodetailCriteria = new SalesDebitMemoDetailCriteria();
            return GetList(salesdebitmemodetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesDebitMemoDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            SalesDebitMemoDetailCriteria salesdebitmemodetailCriteria = new SalesDebitMemoDetailCriteria();
            return GetList(salesdebitmemodetailCriteria, String.Empty, startRowIndex, maximumRows);
        }

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static SalesDebitMemoDetailCollection GetList(SalesDebitMemoDetailCriteria salesdebitmemodetailCriteria)
		{
			return GetList(salesdebitmemodetailCriteria, String.Empty, -1, -1);
		}

		/// <summary>
		/// The shorter overloads all delegate here, passing String.Empty and -1, -1 to mean no
		/// sorting and no paging.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static SalesDebitMemoDetailCollection GetList(SalesDebitMemoDetailCriteria salesdebitmemodetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			SalesDebitMemoDetailCollection salesdebitmemodetails = SalesDebitMemoDetailDB.GetList(salesdebitmemodetailCriteria);
			if (!String.IsNullOrEmpty(sortExpression))
			{
				salesdebitmemodetails.Sort(new SalesDebitMemoDetailComparer(sortExpression));
			}
			// Paging needs a start of 0 or more and a positive page size. For example, start 0
			// with size 25 returns the first 25 rows after sorting.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
				return new SalesDebitMemoDetailCollection(
					salesdebitmemodetails.Skip(startRowIndex).Take(maximumRows).ToList()
				);
			}
			return salesdebitmemodetails;
		}

		/// <summary>
		/// Total row count for the criteria, with paging not applied.
		/// </summary>
		public static int SelectCountForGetList(SalesDebitMemoDetailCriteria salesdebitmemodetailCriteria)
		{
			return SalesDebitMemoDetailDB.SelectCountForGetList(salesdebitmemodetailCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static SalesDebitMemoDetail GetItem(int id)
		{
			return SalesDebitMemoDetailDB.GetItem(id);
		}
		#endregion

		#region DML
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(SalesDebitMemoDetail mySalesDebitMemoDetail)
		{
            // Throws instead of saving when Validate() fails, so validation is the caller's job.
            if (!mySalesDebitMemoDetail.Validate())
            { throw new InvalidSaveOperationException("Can't save an invalid salesdebitmemodetail. Please make sure Validate() returns true before you call Save."); }

			// Suppress runs the audit and data writes outside any ambient transaction, so they are
			// not committed or rolled back as a unit.
			using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
			{	
				int id;
				// The audit for an update must come before the save, since AuditUpdate reloads the
				// stored row as the old values.
				if (mySalesDebitMemoDetail.mId != 0) { AuditUpdate(mySalesDebitMemoDetail); }
                id = SalesDebitMemoDetailDB.Save(mySalesDebitMemoDetail);
				// This test relies on mId still being 0 for a new row. That is why the id is only
				// copied back on the next line.
				if (mySalesDebitMemoDetail.mId == 0) { AuditInsert(mySalesDebitMemoDetail, id); }
            	mySalesDebitMemoDetail.mId = id;
                ts.Complete();
            	return id;
			}
		}

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(SalesDebitMemoDetail mySalesDebitMemoDetail)
		{			
            // Only a successful delete is audited. The caller receives the row's id, or 0 when the
            // data layer deleted nothing.
            if (SalesDebitMemoDetailDB.Delete(mySalesDebitMemoDetail.mId)) { AuditDelete(mySalesDebitMemoDetail); return mySalesDebitMemoDetail.mId; }
            else { return 0; }  
		}
		#endregion

		#region Audit
		/// <summary>
		/// Insert audits are written straight through AuditDB with the id returned from the save,
		/// while update entries go through AuditManager.
		/// </summary>
		private static void AuditInsert(SalesDebitMemoDetail mySalesDebitMemoDetail, int id)
		{
			Audit myAudit = new Audit();
            myAudit.mUserId = mySalesDebitMemoDetail.mUserId;			
            myAudit.mTableId = (short)Tables.SalesDebitMemoDetail;
			myAudit.mRowId = id;
			myAudit.mActionId = (byte)Actions.Insert; 

			AuditDB.Save(myAudit);
		}

		private static void AuditDelete(SalesDebitMemoDetail mySalesDebitMemoDetail)
		{
			Audit myAudit = new Audit();
            myAudit.mUserId = mySalesDebitMemoDetail.mUserId;
            myAudit.mTableId = (short)Tables.SalesDebitMemoDetail;
			myAudit.mRowId = mySalesDebitMemoDetail.mId;
			myAudit.mActionId = (byte)Actions.Delete;

			AuditDB.Save(myAudit);
		}

		private static void AuditUpdate(SalesDebitMemoDetail mySalesDebitMemoDetail)
		{
			// The row is fetched again by id to serve as the old side of the field-by-field diff
			// in SalesDebitMemoDetailAudit.
			SalesDebitMemoDetail myOldSalesDebitMemoDetail = GetItem(mySalesDebitMemoDetail.mId);
			AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.SalesDebitMemoDetailAudit.Audit(mySalesDebitMemoDetail, myOldSalesDebitMemoDetail);

			if (myAuditCollection != null)
			{
				foreach (Audit myAudit in myAuditCollection)
				{
					AuditManager.Save(myAudit);
				}
			}
		}
		#endregion

		#region Comparer
		private class SalesDebitMemoDetailComparer : IComparer<SalesDebitMemoDetail>
		{
			private string _sortColumn;
			private bool _reverse;

			public SalesDebitMemoDetailComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{ sortExpression = "field_name desc"; }

                // Recognises a trailing " desc" regardless of case and drops those five characters
                // to leave the column name. For example, "Quantity desc" gives column "Quantity"
                // in reverse order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
			}

            public int Compare(SalesDebitMemoDetail x, SalesDebitMemoDetail y)
            {
                int result = 0;
                return result * (this._reverse ? -1 : 1);
            }
		}
		#endregion
	}
}
