/*
 * Provides static list, count, fetch, save and delete operations for CashReceiptVoucherSI records,
 * handing storage to Dal.CashReceiptVoucherSIDB and writing audit entries through AuditManager.
 * Every GetList overload ends in the four-argument version, which loads the filtered list, can
 * sort it in memory with the nested comparer, and can then cut out one page. Save reads the stored
 * row before overwriting it, so old and new values can be audited.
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
 /// <summary>
 /// DataObject and the DataObjectMethod attributes let design-time data source tools find these
 /// methods, and the Select marked true is offered as the default.
 /// </summary>
 [DataObject]
 public static class CashReceiptVoucherSIManager
{
	[DataObjectMethod(DataObjectMethodType.Select, true)]
    public static CashReceiptVoucherSICollection GetList()
	{
        CashReceiptVoucherSICriteria cashreceiptvouchersiCriteria = new CashReceiptVoucherSICriteria();
        return GetList(cashreceiptvouchersiCriteria, string.Empty, -1, -1);
	}
	
	[DataObjectMethod(DataObjectMethodType.Select, false)]
    public static CashReceiptVoucherSICollection GetList(string sortExpression)
	{
        CashReceiptVoucherSICriteria cashreceiptvouchersiCriteria = new CashReceiptVoucherSICriteria();
        return GetList(cashreceiptvouchersiCriteria, sortExpression, -1, -1);
	}

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static CashReceiptVoucherSICollection GetList(int startRowIndex, int maximumRows)
    {
        CashReceiptVoucherSICriteria cashreceiptvouchersiCriteria = new CashReceiptVoucherSICriteria();
        return GetList(cashreceiptvouchersiCriteria, string.Empty, startRowIndex, maximumRows);
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static CashReceiptVoucherSICollection GetList(CashReceiptVoucherSICriteria cashreceiptvouchersiCriteria)
    {
        return GetList(cashreceiptvouchersiCriteria, string.Empty, -1, -1);
    }
    
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static CashReceiptVoucherSICollection GetList(CashReceiptVoucherSICriteria cashreceiptvouchersiCriteria, string sortExpression, int startRowIndex, int maximumRows)
	{
        // Every matching row is fetched first, and the sorting and paging below run in memory on
        // this full list, so a page is always cut from the sorted order.
        CashReceiptVoucherSICollection collection = Dal.CashReceiptVoucherSIDB.GetList(cashreceiptvouchersiCriteria);

		if (!string.IsNullOrEmpty(sortExpression))
		{
            collection.Sort(new CashReceiptVoucherSIComparer(sortExpression));
		}

		// Paging needs a non-negative start and a positive size. For example, start 10 and size 5
		// give items 10 to 14, a start past the end gives an empty collection, and -1 or 0 return
		// the whole list.
		if (startRowIndex >= 0 && maximumRows > 0)
		{
            return new CashReceiptVoucherSICollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
		}
		return collection;
	}
    public static int SelectCountForGetList(CashReceiptVoucherSICriteria cashreceiptvouchersiCriteria)
    {
        return Dal.CashReceiptVoucherSIDB.SelectCountForGetList(cashreceiptvouchersiCriteria);
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public static CashReceiptVoucherSI GetItem(int id)
    {

        return Dal.CashReceiptVoucherSIDB.GetItem(id);
    }
	
	[DataObjectMethod(DataObjectMethodType.Update, true)]
    public static int Save(CashReceiptVoucherSI myCashReceiptVoucherSI)
	{
		if (!myCashReceiptVoucherSI.Validate())
		{
			throw new InvalidSaveOperationException("Can't save an invalid cashreceiptvouchersi. Please make sure Validate() returns true before you call Save.");
		}

		// Suppress runs the audit and data calls outside any transaction the caller has open, so a
		// caller's rollback does not undo them.
		using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
        {
		// The update audit must run before the data layer save, because it reloads the stored row
		// and would otherwise see the new values.
		if (myCashReceiptVoucherSI.mId != 0)
        		AuditUpdate(myCashReceiptVoucherSI);

		int id = Dal.CashReceiptVoucherSIDB.Save(myCashReceiptVoucherSI);
		// mId is still 0 here for a new record because it is only assigned on the next line, and
		// the insert audit needs the id that the save returned.
		if (myCashReceiptVoucherSI.mId == 0) AuditInsert(myCashReceiptVoucherSI, id);

        myCashReceiptVoucherSI.mId = id;
        ts.Complete();
        return id;
        }
	}
	
	[DataObjectMethod(DataObjectMethodType.Delete, true)]
    public static int Delete(CashReceiptVoucherSI myCashReceiptVoucherSI)
	{
        // The audit entry is written and mId returned only when the data layer reports a deletion;
        // otherwise 0 comes back.
        if ( Dal.CashReceiptVoucherSIDB.Delete(myCashReceiptVoucherSI.mId) )
        {
 	AuditDelete(myCashReceiptVoucherSI);
            return myCashReceiptVoucherSI.mId;
        }
        return 0;
	} 

 private static void AuditInsert(CashReceiptVoucherSI myCashReceiptVoucherSI, int id)
 {
	AuditManager.AuditInsert(false, myCashReceiptVoucherSI.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherSI, id, "Insert"); 
 }

 private static void AuditDelete(CashReceiptVoucherSI myCashReceiptVoucherSI)
 {
	AuditManager.AuditDelete(false, myCashReceiptVoucherSI.mUserFullName, (int)Tables.qaQt_CashReceiptVoucherSI, myCashReceiptVoucherSI.mId, "Delete");
 }

 private static void AuditUpdate(CashReceiptVoucherSI myCashReceiptVoucherSI)
 {
	// Reloads the stored version by id to compare with the incoming one. Each returned Audit is
	// saved on its own, and a null collection writes nothing.
	CashReceiptVoucherSI oldcashreceiptvouchersiData = GetItem(myCashReceiptVoucherSI.mId);
	AuditCollection audits = CashReceiptVoucherSIAudit.Audit(myCashReceiptVoucherSI, oldcashreceiptvouchersiData);

	if (audits != null)
	{
		foreach (BusinessEntities.Audit myAudit in audits)
		{
			AuditManager.AuditSave(false, myAudit); 		
		}
	}
 }

        private sealed class CashReceiptVoucherSIComparer : IComparer<CashReceiptVoucherSI>
        {
            private string _sortColumn;
            private bool _reverse;

            public CashReceiptVoucherSIComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "Remarks DESC" sets _reverse, and the Substring
                // then drops the five characters " DESC", leaving "Remarks".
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

            #region IComparer<CashReceiptVoucherSI> Members

            public int Compare(CashReceiptVoucherSI x, CashReceiptVoucherSI y)
            {
                int value = 0;
                // Only REMARKS and FIELD compare mRemarks, case-insensitively and ordinally. Any
                // other column leaves value at 0, so every pair compares equal.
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
                // Multiplying by -1 flips the order, so under desc a negative result for remarks
                // "a" versus "b" becomes positive.
                return value * retval;
            }
            #endregion
        }
}
}
