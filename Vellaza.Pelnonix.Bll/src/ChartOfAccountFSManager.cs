/*
 * Wraps Dal.ChartOfAccountFSDB with static list, count, fetch, save and delete methods for
 * ChartOfAccountFS, and records an audit entry for each insert, update and delete. The
 * parameterless, sort-only, page-only and criteria-only GetList overloads fill in defaults and
 * pass to the full overload, which sorts and pages the fetched list in memory. For an existing
 * record, Save compares it with its stored copy before writing it; for a new one, Save logs the
 * insert only after the id is known.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
 [DataObject]
 public static class ChartOfAccountFSManager
{
	[DataObjectMethod(DataObjectMethodType.Select, true)]
    public static ChartOfAccountFSCollection GetList()
	{
        ChartOfAccountFSCriteria chartofaccountfsCriteria = new ChartOfAccountFSCriteria();
        // string.Empty and the -1 row arguments mean no sorting and no paging, so the full
        // filtered list is returned unchanged.
        return GetList(chartofaccountfsCriteria, string.Empty, -1, -1);
	}
	
	[DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountFSCollection GetList(string sortExpression)
	{
        ChartOfAccountFSCriteria chartofaccountfsCriteria = new ChartOfAccountFSCriteria();
        return GetList(chartofaccountfsCriteria, sortExpression, -1, -1);
	}

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountFSCollection GetList(int startRowIndex, int maximumRows)
    {
        ChartOfAccountFSCriteria chartofaccountfsCriteria = new ChartOfAccountFSCriteria();
        return GetList(chartofaccountfsCriteria, string.Empty, startRowIndex, maximumRows);
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountFSCollection GetList(ChartOfAccountFSCriteria chartofaccountfsCriteria)
    {
        return GetList(chartofaccountfsCriteria, string.Empty, -1, -1);
    }
    
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountFSCollection GetList(ChartOfAccountFSCriteria chartofaccountfsCriteria, string sortExpression, int startRowIndex, int maximumRows)
	{
        ChartOfAccountFSCollection collection = Dal.ChartOfAccountFSDB.GetList(chartofaccountfsCriteria);

		// A null or empty expression keeps the data layer's row order; otherwise the collection is
		// sorted in place before any page is taken.
		if (!string.IsNullOrEmpty(sortExpression))
		{
            collection.Sort(new ChartOfAccountFSComparer(sortExpression));
		}

		if (startRowIndex >= 0 && maximumRows > 0)
		{
            // Skip and Take run after sorting and copy the slice into a new collection. For
            // example, start 0 and size 20 on 7 rows return all 7.
            return new ChartOfAccountFSCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
		}
		return collection;
	}
    /// <summary>
    /// Counts rows for the criteria in the data layer, independent of any page, so a paged control
    /// can size its pager without loading every item.
    /// </summary>
    public static int SelectCountForGetList(ChartOfAccountFSCriteria chartofaccountfsCriteria)
    {
        return Dal.ChartOfAccountFSDB.SelectCountForGetList(chartofaccountfsCriteria);
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountFS GetItem(int id)
    {

        return Dal.ChartOfAccountFSDB.GetItem(id);
    }
	
	[DataObjectMethod(DataObjectMethodType.Update, true)]
    public static int Save(ChartOfAccountFS myChartOfAccountFS)
	{
		// An invalid entity throws before any audit read or database write happens.
		if (!myChartOfAccountFS.Validate())
		{
			throw new InvalidSaveOperationException("Can't save an invalid chartofaccountfs. Please make sure Validate() returns true before you call Save.");
		}

		using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
        {
		// Existing records (mId not 0) are diffed against the stored row first; reading after the
		// save would compare the new values with themselves.
		if (myChartOfAccountFS.mId != 0)
        		AuditUpdate(myChartOfAccountFS);

		int id = Dal.ChartOfAccountFSDB.Save(myChartOfAccountFS);
		if (myChartOfAccountFS.mId == 0) AuditInsert(myChartOfAccountFS, id);

        // mId is written back only after the insert check above, so that check still sees 0 for a
        // new record and the caller's object now carries its stored id.
        myChartOfAccountFS.mId = id;
        ts.Complete();
        return id;
        }
	}
	
	[DataObjectMethod(DataObjectMethodType.Delete, true)]
    public static int Delete(ChartOfAccountFS myChartOfAccountFS)
	{
        // Only a successful delete logs an audit entry and returns the id, while a failed one
        // returns 0 and writes nothing.
        if ( Dal.ChartOfAccountFSDB.Delete(myChartOfAccountFS.mId) )
        {
 	AuditDelete(myChartOfAccountFS);
            return myChartOfAccountFS.mId;
        }
        return 0;
	} 

 private static void AuditInsert(ChartOfAccountFS myChartOfAccountFS, int id)
 {
	AuditManager.AuditInsert(false, myChartOfAccountFS.mUserFullName, (int)Tables.qaQt_ChartOfAccountFS, id, "Insert"); 
 }

 private static void AuditDelete(ChartOfAccountFS myChartOfAccountFS)
 {
	AuditManager.AuditDelete(false, myChartOfAccountFS.mUserFullName, (int)Tables.qaQt_ChartOfAccountFS, myChartOfAccountFS.mId, "Delete");
 }

 private static void AuditUpdate(ChartOfAccountFS myChartOfAccountFS)
 {
	// Reloads the row as it is stored now, so each field change between it and the incoming object
	// can be saved as a separate Audit entry; null audits write nothing.
	ChartOfAccountFS oldchartofaccountfsData = GetItem(myChartOfAccountFS.mId);
	AuditCollection audits = ChartOfAccountFSAudit.Audit(myChartOfAccountFS, oldchartofaccountfsData);

	if (audits != null)
	{
		foreach (BusinessEntities.Audit myAudit in audits)
		{
			AuditManager.AuditSave(false, myAudit); 		
		}
	}
 }

        private sealed class ChartOfAccountFSComparer : IComparer<ChartOfAccountFS>
        {
            private string _sortColumn;
            private bool _reverse;

            public ChartOfAccountFSComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Case is ignored here, so "Remarks desc" and "Remarks DESC" both set descending
                // order. The Substring then drops the five characters of the suffix.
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

            #region IComparer<ChartOfAccountFS> Members

            public int Compare(ChartOfAccountFS x, ChartOfAccountFS y)
            {
                int value = 0;
                switch (_sortColumn.ToUpperInvariant())
                {
                    // REMARKS and FIELD both compare mRemarks ordinally, ignoring case, and every
                    // other column name leaves value at 0, which treats all items as equal.
                    case "REMARKS":
                    case "FIELD":
                        value = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int retval = 1; // Ascending
                if (_reverse)
                {
                    // A -1 multiplier reverses the comparison, so ascending results such as -1 for
                    // "a" against "b" become 1.
                    retval = -1; // Descending
                }
                return value * retval;
            }
            #endregion
        }
}
}
