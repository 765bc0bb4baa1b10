/*
 * Business-layer access to income statement grouping records, passing reads, saves and deletes to
 * IncomeStatementGroupingDB. Each change also writes audit entries through AuditManager. All list
 * overloads fill in defaults and call the four-argument GetList, which loads the filtered rows,
 * then optionally sorts them with the nested comparer and slices out one page. On Save, the update
 * audit reads the stored record before the write, and the insert audit runs after the write
 * because it needs the returned id.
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
	public static class IncomeStatementGroupingManager
	{

		/// <summary>
		/// As the default Select method, this is the one a data-source control picks when none is
		/// named. An empty sort and -1 paging mean unsorted and unpaged.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static IncomeStatementGroupingCollection GetList()
		{
			IncomeStatementGroupingCriteria incomestatementgroupingCriteria = new IncomeStatementGroupingCriteria();
			return IncomeStatementGroupingManager.GetList(incomestatementgroupingCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static IncomeStatementGroupingCollection GetList(string sortExpression)
		{
			IncomeStatementGroupingCriteria incomestatementgroupingCriteria = new IncomeStatementGroupingCriteria();
			return IncomeStatementGroupingManager.GetList(incomestatementgroupingCriteria, sortExpression, -1, -1);
		}

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IncomeStatementGroupingCollection GetList(int startRowIndex, int maximumRows)
        {
			IncomeStatementGroupingCriteria incomestatementgroupingCriteria = new IncomeStatementGroupingCriteria();
			return IncomeStatementGroupingManager.GetList(incomestatementgroupingCriteria, String.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static IncomeStatementGroupingCollection GetList(IncomeStatementGroupingCriteria incomestatementgroupingCriteria)
		{
			return IncomeStatementGroupingManager.GetList(incomestatementgroupingCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static IncomeStatementGroupingCollection GetList(IncomeStatementGroupingCriteria incomestatementgroupingCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			IncomeStatementGroupingCollection incomestatementgroupingList = IncomeStatementGroupingDB.GetList(incomestatementgroupingCriteria);

            // A sort runs only when an expression is given. A null or empty expression keeps the
            // order the data layer returned.
            if (!String.IsNullOrEmpty(sortExpression))
			{ 
				incomestatementgroupingList.Sort(new IncomeStatementGroupingComparer(sortExpression));
			}

            // Both checks must pass before a page is cut, so -1 or a zero page size returns
            // everything. For start 0 and max 25 the first 25 items come back in a new collection.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new IncomeStatementGroupingCollection(incomestatementgroupingList.Skip(startRowIndex).Take(maximumRows).ToList());
            else
			    return incomestatementgroupingList;
		}

		/// <summary>
		/// Counts with the same criteria directly in the database, so the count does not depend on
		/// the in-memory paging.
		/// </summary>
		public static int SelectCountForGetList(IncomeStatementGroupingCriteria incomestatementgroupingCriteria)
		{
			return IncomeStatementGroupingDB.SelectCountForGetList(incomestatementgroupingCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static IncomeStatementGrouping GetItem(int id)
		{
			return IncomeStatementGroupingDB.GetItem(id);
		}
        
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(IncomeStatementGrouping myIncomeStatementGrouping)
		{
			// Validation failure throws before any database or audit work happens.
			if (!myIncomeStatementGrouping.Validate())
			{
				throw new Validation.InvalidSaveOperationException
					("Can't save an invalid incomestatementgrouping. Please make sure Validate() returns true before you call Save.");
			}

			// The suppressed scope detaches the audit inserts and the save from any caller
			// transaction, so each write stands on its own.
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			 {
				// Order matters here. The old values are read for the diff while the database
				// still holds them, so moving this after the save would compare the record with
				// itself.
				if (myIncomeStatementGrouping.mId != 0)
					AuditUpdate(myIncomeStatementGrouping);
					
				int id = IncomeStatementGroupingDB.Save(myIncomeStatementGrouping);
				
				// The zero test still sees the original mId, because the new id is copied onto the
				// entity only afterwards.
				if (myIncomeStatementGrouping.mId == 0)
					AuditInsert(myIncomeStatementGrouping, id);
				
				// Writing the id back lets a later Save on the same object take the update path.
				myIncomeStatementGrouping.mId = id;

				scope.Complete();

				return id;
			}
		}
		
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(IncomeStatementGrouping myIncomeStatementGrouping)
		{
			// The entity's own mId both picks the row and comes back to the caller. A failed
			// delete returns 0 and writes no audit.
			if (IncomeStatementGroupingDB.Delete(myIncomeStatementGrouping.mId))
			{
				AuditDelete(myIncomeStatementGrouping);
				return myIncomeStatementGrouping.mId;
			}
			else 
				return 0;
				
		}

        private static void AuditInsert(IncomeStatementGrouping myIncomeStatementGrouping, int id)
		{
			AuditManager.AuditInsert(false, myIncomeStatementGrouping.mUserFullName, (int)AuditObjects.IncomeStatementGrouping, id, "Insert");
		}

        private static void AuditDelete(IncomeStatementGrouping myIncomeStatementGrouping)
		{
			AuditManager.AuditDelete(false, myIncomeStatementGrouping.mUserFullName, (int)AuditObjects.IncomeStatementGrouping, myIncomeStatementGrouping.mId, "Delete");
		}

        private static void AuditUpdate(IncomeStatementGrouping myIncomeStatementGrouping)
		{
			// Fetches the persisted version by id and hands both versions to the audit helper.
			// Every entry it returns is saved, and a null collection is skipped.
			IncomeStatementGrouping myIncomeStatementGroupingOld = GetItem(myIncomeStatementGrouping.mId);
            AuditCollection myAuditCollection = IncomeStatementGroupingAudit.Audit(myIncomeStatementGrouping, myIncomeStatementGroupingOld);

			// === Save the audit ================
			if (myAuditCollection != null)
				foreach (BusinessEntities.Audit myAudit in myAuditCollection)
				{
					AuditManager.AuditSave(false, myAudit);
				}
		}
        
        #region Nested type: IncomeStatementGroupingComparer

        private class IncomeStatementGroupingComparer :

            IComparer<IncomeStatementGrouping>
        {
            private readonly bool _reverse;
            private readonly string _sortColumn;

            public IncomeStatementGroupingComparer
                (string sortExpression)
            {
                // The fallback name matches no case in Compare, so sorting with it would leave
                // every pair equal.
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "Remarks desc" and "REMARKS DESC" both turn
                // descending. Removing 5 characters strips " desc" and leaves "Remarks" as the
                // column.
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

            #region IComparer<IncomeStatementGrouping> Members

            public int Compare
                (IncomeStatementGrouping x,
                 IncomeStatementGrouping y)
            {
                int retVal = 0;
                // Only REMARKS and FIELD, in any case, are recognised, and both order by mRemarks
                // ignoring case. An unknown column gives 0 for every pair.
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

                // Multiplying by -1 reverses a descending sort, and a tie stays 0 either way.
                return retVal*reverse;
            }

            #endregion
        }

        #endregion
	}
}
