/*
 * Business-layer access to history print records. List, item, save and delete requests go to
 * HistoryPrintDB, and each change also writes audit entries through AuditManager. Every list
 * overload funnels into the four-argument GetList, which fetches the filtered rows and then sorts
 * and pages them in memory with the nested comparer. Save audits an update before writing, while
 * the stored copy can still be read, and audits an insert after writing, once the new id exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Transactions;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit; 
namespace Vellaza.Pelnonix.Bll
{
	[DataObject]
	public static class HistoryPrintManager
	{

		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static HistoryPrintCollection GetList()
		{
			HistoryPrintCriteria historyprintCriteria = new HistoryPrintCriteria();
			return HistoryPrintManager.GetList(historyprintCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static HistoryPrintCollection GetList(string sortExpression)
		{
			HistoryPrintCriteria historyprintCriteria = new HistoryPrintCriteria();
			return HistoryPrintManager.GetList(historyprintCriteria, sortExpression, -1, -1);
		}

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static HistoryPrintCollection GetList(int startRowIndex, int maximumRows)
        {
			HistoryPrintCriteria historyprintCriteria = new HistoryPrintCriteria();
			return HistoryPrintManager.GetList(historyprintCriteria, String.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static HistoryPrintCollection GetList(HistoryPrintCriteria historyprintCriteria)
		{
			return HistoryPrintManager.GetList(historyprintCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static HistoryPrintCollection GetList(HistoryPrintCriteria historyprintCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// Loads every row matching the criteria, and sorting and paging happen afterwards in
			// memory, so the work grows with the full match count rather than the page size.
			HistoryPrintCollection historyprintList = HistoryPrintDB.GetList(historyprintCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
			{ 
				historyprintList.Sort(new HistoryPrintComparer(sortExpression));
			}

            // The -1 defaults fail this test, so the whole list comes back. With start 20 and max
            // 10, rows 20 to 29 are returned, and a start past the end gives an empty collection.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new HistoryPrintCollection(historyprintList.Skip(startRowIndex).Take(maximumRows).ToList());
            else
			    return historyprintList;
		}

		/// <summary>
		/// Counts in the database with the same criteria, so a pager can show a total without
		/// loading the rows.
		/// </summary>
		public static int SelectCountForGetList(HistoryPrintCriteria historyprintCriteria)
		{
			return HistoryPrintDB.SelectCountForGetList(historyprintCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static HistoryPrint GetItem(int id)
		{
			return HistoryPrintDB.GetItem(id);
		}
        
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(HistoryPrint myHistoryPrint)
		{
			if (!myHistoryPrint.Validate())
			{
				throw new Validation.InvalidSaveOperationException
					("Can't save an invalid historyprint. Please make sure Validate() returns true before you call Save.");
			}

			// Suppress keeps the audit writes and the save out of any transaction the caller
			// holds, so a rollback by the caller does not undo them.
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			 {
				// A non-zero id marks an existing row. Its audit must run before the save, because
				// AuditUpdate rereads the stored copy to diff against.
				if (myHistoryPrint.mId != 0)
					AuditUpdate(myHistoryPrint);
					
				int id = HistoryPrintDB.Save(myHistoryPrint);
				
				// For a new row mId is still 0 at this point, since it is only assigned below. The
				// insert audit uses the id the save returned.
				if (myHistoryPrint.mId == 0)
					AuditInsert(myHistoryPrint, id);
				
				myHistoryPrint.mId = id;

				scope.Complete();

				return id;
			}
		}
		
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(HistoryPrint myHistoryPrint)
		{
			// Returns the id on success and 0 when the data layer reports no delete. The audit
			// entry is written only in the success case.
			if (HistoryPrintDB.Delete(myHistoryPrint.mId))
			{
				AuditDelete(myHistoryPrint);
				return myHistoryPrint.mId;
			}
			else 
				return 0;
				
		}

        private static void AuditInsert(HistoryPrint myHistoryPrint, int id)
		{
			AuditManager.AuditInsert(false, myHistoryPrint.mUserFullName, (int)AuditObjects.HistoryPrint, id, "Insert");
		}

        private static void AuditDelete(HistoryPrint myHistoryPrint)
		{
			AuditManager.AuditDelete(false, myHistoryPrint.mUserFullName, (int)AuditObjects.HistoryPrint, myHistoryPrint.mId, "Delete");
		}

        private static void AuditUpdate(HistoryPrint myHistoryPrint)
		{
			// Reads the stored row so the audit helper can compare it with the pending values. A
			// null result writes nothing.
			HistoryPrint myHistoryPrintOld = GetItem(myHistoryPrint.mId);
            AuditCollection myAuditCollection = HistoryPrintAudit.Audit(myHistoryPrint, myHistoryPrintOld);

			// === Save the audit ================
			if (myAuditCollection != null)
				foreach (BusinessEntities.Audit myAudit in myAuditCollection)
				{
					AuditManager.AuditSave(false, myAudit);
				}
		}
        
        #region Nested type: HistoryPrintComparer

        private class HistoryPrintComparer :

            IComparer<HistoryPrint>
        {
            private readonly bool _reverse;
            private readonly string _sortColumn;

            public HistoryPrintComparer
                (string sortExpression)
            {
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // A trailing " desc" in any case marks a descending sort and is cut off, 5 being
                // its length. "Remarks DESC" gives _reverse true and column "Remarks".
                _reverse = sortExpression.ToUpperInvariant().EndsWith
                    (" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0,
                                                           sortExpression.
                                                               Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            #region IComparer<HistoryPrint> Members

            public int Compare
                (HistoryPrint x,
                 HistoryPrint y)
            {
                int retVal = 0;
                // Names match case-insensitively. REMARKS and FIELD both compare mRemarks
                // ordinally, ignoring case, and any other name leaves retVal 0, so every pair
                // counts as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
					case "REMARKS":
					case "FIELD":
						retVal = String.Compare(x.mRemarks,
												y.mRemarks,
												StringComparison.OrdinalIgnoreCase);
						break;
                }

                int reverse = 1;
                if (_reverse)
                {
                    reverse = -1;
                }

                return retVal*reverse;
            }

            #endregion
        }

        #endregion
	}
}
