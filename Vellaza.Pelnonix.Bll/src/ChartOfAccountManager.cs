/*
 * Offers static list, count, fetch, save and delete operations for ChartOfAccount records over
 * Dal.ChartOfAccountDB, with audit logging through AuditManager, plus a pass-through count keyed
 * by id. Every GetList overload supplies defaults to the full overload, which loads the filtered
 * rows once and then sorts and pages them in memory. Save and Delete wrap the data call with audit
 * writes whose order depends on the record's id, and the nested comparer orders items by mRemarks.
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
 public static class ChartOfAccountManager
{
	[DataObjectMethod(DataObjectMethodType.Select, true)]
    public static ChartOfAccountCollection GetList()
	{
        ChartOfAccountCriteria chartofaccountCriteria = new ChartOfAccountCriteria();
        return GetList(chartofaccountCriteria, string.Empty, -1, -1);
	}
	
	[DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountCollection GetList(string sortExpression)
	{
        ChartOfAccountCriteria chartofaccountCriteria = new ChartOfAccountCriteria();
        return GetList(chartofaccountCriteria, sortExpression, -1, -1);
	}

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountCollection GetList(int startRowIndex, int maximumRows)
    {
        ChartOfAccountCriteria chartofaccountCriteria = new ChartOfAccountCriteria();
        return GetList(chartofaccountCriteria, string.Empty, startRowIndex, maximumRows);
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountCollection GetList(ChartOfAccountCriteria chartofaccountCriteria)
    {
        return GetList(chartofaccountCriteria, string.Empty, -1, -1);
    }
    
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccountCollection GetList(ChartOfAccountCriteria chartofaccountCriteria, string sortExpression, int startRowIndex, int maximumRows)
	{
        // The whole filtered result is loaded here, and sort and page are applied afterwards, so
        // large tables are fully read even when only one page is shown.
        ChartOfAccountCollection collection = Dal.ChartOfAccountDB.GetList(chartofaccountCriteria);

		if (!string.IsNullOrEmpty(sortExpression))
		{
            collection.Sort(new ChartOfAccountComparer(sortExpression));
		}

		// Both conditions must hold before paging. For example, start 5 and size 0 return every
		// row, while start 5 and size 10 return rows 5 to 14.
		if (startRowIndex >= 0 && maximumRows > 0)
		{
            return new ChartOfAccountCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
		}
		return collection;
	}
    /// <summary>
    /// Returns the data layer's total for the criteria, not the size of any page, so it fits
    /// alongside the paged GetList overloads.
    /// </summary>
    public static int SelectCountForGetList(ChartOfAccountCriteria chartofaccountCriteria)
    {
        return Dal.ChartOfAccountDB.SelectCountForGetList(chartofaccountCriteria);
    }

    /// <summary>
    /// Passes the id straight to the data layer and returns the count it reports, with no checks in
    /// between.
    /// </summary>
    public static int GetCOASubAccountCount(int id)
    {
        return Dal.ChartOfAccountDB.GetCOASubAccountCount(id);
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static ChartOfAccount GetItem(int id)
    {

        return Dal.ChartOfAccountDB.GetItem(id);
    }
	
	[DataObjectMethod(DataObjectMethodType.Update, true)]
    public static int Save(ChartOfAccount myChartOfAccount)
	{
		if (!myChartOfAccount.Validate())
		{
			throw new InvalidSaveOperationException("Can't save an invalid chartofaccount. Please make sure Validate() returns true before you call Save.");
		}

		// With Suppress, the audit writes and the save run outside any ambient transaction, so a
		// rollback in the caller leaves them in place.
		using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
        {
		// The comparison with the stored row must happen before the save overwrites it; new
		// records skip it because there is nothing stored yet.
		if (myChartOfAccount.mId != 0)
        		AuditUpdate(myChartOfAccount);

		int id = Dal.ChartOfAccountDB.Save(myChartOfAccount);
		// A new record's mId is still 0 here, and the id returned by the save is the key the
		// insert audit uses.
		if (myChartOfAccount.mId == 0) AuditInsert(myChartOfAccount, id);

        myChartOfAccount.mId = id;
        ts.Complete();
        return id;
        }
	}
	
	[DataObjectMethod(DataObjectMethodType.Delete, true)]
    public static int Delete(ChartOfAccount myChartOfAccount)
	{
        // The record's mId is used as the key, and the audit plus id return happen only on a
        // reported delete, otherwise 0.
        if ( Dal.ChartOfAccountDB.Delete(myChartOfAccount.mId) )
        {
 	AuditDelete(myChartOfAccount);
            return myChartOfAccount.mId;
        }
        return 0;
	} 

 private static void AuditInsert(ChartOfAccount myChartOfAccount, int id)
 {
	AuditManager.AuditInsert(false, myChartOfAccount.mUserFullName, (int)Tables.qaQt_ChartOfAccount, id, "Insert"); 
 }

 private static void AuditDelete(ChartOfAccount myChartOfAccount)
 {
	AuditManager.AuditDelete(false, myChartOfAccount.mUserFullName, (int)Tables.qaQt_ChartOfAccount, myChartOfAccount.mId, "Delete");
 }

 private static void AuditUpdate(ChartOfAccount myChartOfAccount)
 {
	// Fetches the stored record by the same id to compare with the incoming object; each Audit in
	// the result is saved separately, and null means nothing is saved.
	ChartOfAccount oldchartofaccountData = GetItem(myChartOfAccount.mId);
	AuditCollection audits = ChartOfAccountAudit.Audit(myChartOfAccount, oldchartofaccountData);

	if (audits != null)
	{
		foreach (BusinessEntities.Audit myAudit in audits)
		{
			AuditManager.AuditSave(false, myAudit); 		
		}
	}
 }

        private sealed class ChartOfAccountComparer : IComparer<ChartOfAccount>
        {
            private string _sortColumn;
            private bool _reverse;

            public ChartOfAccountComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix match is case-insensitive, so "Remarks DESC" becomes column "Remarks"
                // with _reverse set once the five suffix characters are cut off.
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

            #region IComparer<ChartOfAccount> Members

            public int Compare(ChartOfAccount x, ChartOfAccount y)
            {
                int value = 0;
                // Column names are upper-cased, so "remarks" and "Remarks" both match. Only
                // REMARKS and FIELD compare mRemarks, and any other name returns 0.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        value = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int retval = 1; // Ascending
                if (_reverse)
                {
                    retval = -1; // Descending
                }
                // The sign of the ordinal comparison is flipped when _reverse is set, giving
                // descending order.
                return value * retval;
            }
            #endregion
        }
}
}
