/*
 * Business-layer operations for supplier statement-of-account detail rows, following the same
 * pattern as the header manager. List calls load everything matching the criteria from
 * SupplierStatementOfAccountDetailDB, then sort and page it in memory. Save and Delete write the
 * row plus audit entries. Insert and delete audits are built here as Audit entities with a fixed
 * table id of 88 and written straight through AuditDB, while update audits go through
 * AuditManager.Save. Save chooses insert or update from whether mId is zero and relies on that
 * value staying unchanged until after both audit checks.
 */
namespace Vellaza.Solrenex.Bll
{

    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;
    using Vellaza.Solrenex.Validation;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Transactions;


	[System.ComponentModel.DataObject]
	public static class SupplierStatementOfAccountDetailManager
	{

		/// <summary>
		/// The convenience overloads all pass into the four-argument GetList; an empty sort and -1
		/// paging mean unsorted and unpaged.
		/// </summary>
		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
		public static SupplierStatementOfAccountDetailCollection GetList()
		{
			SupplierStatementOfAccountDetailCriteria mySupplierStatementOfAccountDetailCriteria = new SupplierStatementOfAccountDetailCriteria();
			return GetList(mySupplierStatementOfAccountDetailCriteria, string.Empty, -1, -1);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static SupplierStatementOfAccountDetailCollection GetList(string sortExpression)
		{
			SupplierStatementOfAccountDetailCriteria mySupplierStatementOfAccountDetailCriteria = new SupplierStatementOfAccountDetailCriteria();
			return GetList(mySupplierStatementOfAccountDetailCriteria, sortExpression, -1, -1);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static SupplierStatementOfAccountDetailCollection GetList(int startRowIndex, int maximumRows)
		{
			SupplierStatementOfAccountDetailCriteria mySupplierStatementOfAccountDetailCriteria = new SupplierStatementOfAccountDetailCriteria();
			return GetList(mySupplierStatementOfAccountDetailCriteria, string.Empty, startRowIndex, maximumRows);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static SupplierStatementOfAccountDetailCollection GetList(SupplierStatementOfAccountDetailCriteria statementofaccountsdetailCriteria)
		{
			return GetList(statementofaccountsdetailCriteria, string.Empty, -1, -1);
		}

		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static SupplierStatementOfAccountDetailCollection GetList(SupplierStatementOfAccountDetailCriteria statementofaccountsdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// Sorting and paging run in memory after the full load. For example, start 40 with max
			// 20 returns items 40 through 59, and a negative start or non-positive max returns the
			// whole list.
			SupplierStatementOfAccountDetailCollection list = SupplierStatementOfAccountDetailDB.GetList(statementofaccountsdetailCriteria);

			// Sorting
			if (!string.IsNullOrEmpty(sortExpression))
			{
                list.Sort(new SupplierStatementOfAccountDetailComparer(sortExpression));
			}

			// Paging and return list
			if (startRowIndex >= 0 && maximumRows > 0)
				return new SupplierStatementOfAccountDetailCollection(list.Skip(startRowIndex).Take(maximumRows).ToList());
			else
				return (list);
		}

		/// <summary>
		/// The count comes from the data layer with the same criteria, ignoring sorting and paging.
		/// </summary>
		public static int SelectCountForGetList(SupplierStatementOfAccountDetailCriteria statementofaccountsdetailCriteria)
		{
			return SupplierStatementOfAccountDetailDB.SelectCountForGetList(statementofaccountsdetailCriteria);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static SupplierStatementOfAccountDetail GetItem(int id)
		{
			return SupplierStatementOfAccountDetailDB.GetItem(id);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
		public static int Save(SupplierStatementOfAccountDetail mySupplierStatementOfAccountDetail)
		{
			// An invalid row raises InvalidSaveOperationException before any write or audit.
			if (mySupplierStatementOfAccountDetail.Validate() == false)
			{
				throw (new InvalidSaveOperationException("Can't save an invalid statementofaccountsdetail. Please make sure Validate() returns true before you call Save."));
			}

            // Suppress means no ambient transaction, so the row write and its audit entries each
            // commit separately.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must come before the write because it reads the stored row as
                // the old version.
                if (mySupplierStatementOfAccountDetail.mId != 0) AuditUpdate(mySupplierStatementOfAccountDetail);
                int id = SupplierStatementOfAccountDetailDB.Save(mySupplierStatementOfAccountDetail);
                // This is checked before mId is overwritten on the next line, so only new rows get
                // an insert audit, keyed by the id the data layer returned.
                if (mySupplierStatementOfAccountDetail.mId == 0) AuditInsert(mySupplierStatementOfAccountDetail, id);
                mySupplierStatementOfAccountDetail.mId = id;
                ts.Complete();
                return (id);
            }
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
		public static int Delete(SupplierStatementOfAccountDetail mySupplierStatementOfAccountDetail)
		{
			// The audit entry is written only if the data layer reports a deletion. The method
			// returns the row's id on success and 0 otherwise.
			if (SupplierStatementOfAccountDetailDB.Delete(mySupplierStatementOfAccountDetail.mId))
			{
				AuditDelete(mySupplierStatementOfAccountDetail);
				return (mySupplierStatementOfAccountDetail.mId);
			}
			else
			{
				return (0);
			}
		}


		private static void AuditInsert(SupplierStatementOfAccountDetail mySupplierStatementOfAccountDetail, int id)
		{
			// Insert audits hold only the user id, table 88, the new row id and the Insert action,
			// with no field values.
			Audit myAudit = new Audit();
			myAudit.mUserId = mySupplierStatementOfAccountDetail.mUserId;
			myAudit.mTableId = (short)88;
			myAudit.mRowId = id;
			myAudit.mActionId = (byte)AuditAction.Insert;
			AuditDB.Save(myAudit);
		}


		private static void AuditDelete(SupplierStatementOfAccountDetail mySupplierStatementOfAccountDetail)
		{
			Audit myAudit = new Audit();
			myAudit.mUserId = mySupplierStatementOfAccountDetail.mUserId;
			myAudit.mTableId = (short)88;
            // Uses the row's own mId, since the deleted row keeps its id on the object.
            myAudit.mRowId = mySupplierStatementOfAccountDetail.mId;
			myAudit.mActionId = (byte)AuditAction.Delete;
			AuditDB.Save(myAudit);
		}


		private static void AuditUpdate(SupplierStatementOfAccountDetail mySupplierStatementOfAccountDetail)
		{
			// The stored version is fetched as the old record and compared with the incoming one;
			// a null audit collection means nothing is saved.
			SupplierStatementOfAccountDetail oldRecord = GetItem(mySupplierStatementOfAccountDetail.mId);
            AuditCollection auditCollection = Vellaza.Solrenex.Audit.SupplierStatementOfAccountDetailAudit.Audit(mySupplierStatementOfAccountDetail, oldRecord);
			if (auditCollection != null)
				foreach (Audit audit in auditCollection)
				{
					AuditManager.Save(audit);
				}
		}


		// Custom Comparer for sorting
		private class SupplierStatementOfAccountDetailComparer : IComparer<SupplierStatementOfAccountDetail>
		{
			private string _sortColumn;
			private bool _reverse;
            /// <summary>
            /// Parses the expression like the header comparer does. A trailing " desc" in any case
            /// sets _reverse and is cut off, and a null or empty expression falls back to
            /// "field_name desc".
            /// </summary>
            public SupplierStatementOfAccountDetailComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
			}


			public int Compare(SupplierStatementOfAccountDetail x, SupplierStatementOfAccountDetail y)
			{
				// SortExpression cannot be an empty string or null at this point.
				int result = 0;
                string sort = _sortColumn.ToLowerInvariant();
				return result * (_reverse ? -1 : 1);
			}
		}
	}
}
