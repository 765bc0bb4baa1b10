using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Dal;

namespace Vellaza.Pelnonix.Bll
{
	[DataObject]
	public static class BankBranchManager
	{

		#region Get Methods
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static BankBranchCollection GetList()
		{
			var o_myBankBranchCriteria = new BankBranchCriteria();

			return GetList(o_myBankBranchCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCollection GetList(string sortExpression)
		{
			var o_myBankBranchCriteria = new BankBranchCriteria();

			return GetList(o_myBankBranchCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCollection GetList(int startRowIndex, int maximumRows)
		{
			var o_myBankBranchCriteria = new BankBranchCriteria();

			return GetList(o_myBankBranchCriteria, string.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCollection GetList(BankBranchCriteria bankbranchCriteria)
		{
			return GetList(bankbranchCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// The data layer returns the full filtered set, and sorting and paging are then applied in
		/// memory. An empty sortExpression skips sorting.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCollection GetList(BankBranchCriteria bankbranchCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			BankBranchCollection o_BankBranchCollection = BankBranchDB.GetList(bankbranchCriteria);

			// define the Comparer when the user clicks the column header to sort the grid
			if (!string.IsNullOrEmpty(sortExpression))
			{
				o_BankBranchCollection.Sort(new BankBranchComparer(sortExpression));
			}

			// Paging needs a start of 0 or more and a positive maximumRows, so -1, -1 returns the
			// full list. Example: start 0 and maximumRows 25 give the first 25 rows.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
			    return new BankBranchCollection(o_BankBranchCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			}

			return o_BankBranchCollection;
		}

		/// <summary>
		/// The result ignores sort and paging and gives the total for the criteria.
		/// </summary>
		public static int SelectCountForGetList(BankBranchCriteria bankbranchCriteria)
		{
			return BankBranchDB.SelectCountForGetList(bankbranchCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranch GetItem(int id)
		{

			return BankBranchDB.GetItem(id);
		}
		#endregion

		#region Save Methods
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(BankBranch myBankBranch)
		{
			if (myBankBranch.Validate() == false)
			{
				throw new InvalidSaveOperationException("Can't save an invalid bankbranch. Please make sure Validate() returns true before you call Save.");
			}

			// Suppress keeps these writes out of any ambient transaction, so a caller's rollback
			// does not reverse them.
			using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
			{
			    // If the record is being updated, it calls His Method to check if the record must be audited.
			    // The AuditUpdate audits only the fields that are modified and the value is changed.
                if (myBankBranch.mId != 0) AuditUpdate(myBankBranch);

			    // AuditUpdate runs first because GetItem must still return the stored values it
			    // compares against.
			    var id = BankBranchDB.Save(myBankBranch);

                // If it is a new record, it creates a record in the audit database with the ID (from the table) 
                // and the table id.
                if (myBankBranch.mId == 0) AuditInsert(myBankBranch, id);

				// mId is assigned only after the new-record check, which relies on it still being
				// 0.
				myBankBranch.mId = id;
				ts.Complete();
				return id;
			}
		}
		#endregion

		#region Delete Methods
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(BankBranch myBankBranch)
		{
			// The audit is written only after a confirmed delete; otherwise the result is 0.
			if (BankBranchDB.Delete(myBankBranch.mId))
			{
				AuditDelete(myBankBranch);
				return myBankBranch.mId;
			}
			return 0;
		}
		#endregion

		#region Audit methods

		#region AuditInsert
        /// <summary>
        /// Creates a record in the audit database with the ID (from the table) 
        /// and the table id.
        /// </summary>
        private static void AuditInsert(BankBranch myBankBranch, int id)
        {
            // AuditDelete passes the same 28, so keep the two equal.
            AuditManager.AuditInsert(false, myBankBranch.mUserFullName, (int)Tables.qaQt_BankBranch, id, "Insert");
        }
        #endregion

		#region AuditDelete
        /// <summary>
        /// AuditDelete is the reverse of AuditInsert.
        /// </summary>
        private static void AuditDelete(BankBranch myBankBranch)
        {
            AuditManager.AuditDelete(false, myBankBranch.mUserFullName, (int)Tables.qaQt_BankBranch, myBankBranch.mId, "Delete");
        }
        #endregion

        #region AuditUpdate
        /// <summary>
        /// AuditUpdate only stores the record of the fields that are changed, making the audit storage compact and efficient. 
        /// </summary>
        private static void AuditUpdate(BankBranch myBankBranch)
        {
            var o_Original_Values = GetItem(myBankBranch.mId);
            // A null result means no audit records are saved.
            var o_Audit_Records = BankBranchAudit.Audit(myBankBranch, o_Original_Values);

            if (o_Audit_Records != null)
            {
                foreach (var o_Audit_Record in o_Audit_Records)
                {
                    AuditManager.AuditSave(false, o_Audit_Record);
                }
            }
        }
        #endregion
        #endregion

        #region Nested Sorting and Filtering classes for lists
        private class BankBranchComparer : IComparer<BankBranch>
		{
			private readonly string _sortColumn;
			private readonly bool _reverse;

			public BankBranchComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// " desc" matches in any case; "FIELD desc" sets reverse and is cut by 5
				// characters to "FIELD".
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
				_sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
			}

			public int Compare(BankBranch x, BankBranch y)
			{
				var returnValue = 0;

				// Only the name FIELD, in any case, compares mRemarks; other names give 0.
				if (_sortColumn.ToUpperInvariant() == "FIELD") returnValue = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);

				var reverseMultiplier = 1;
				if (_reverse) { reverseMultiplier = -1; }

				return returnValue * reverseMultiplier;
			}
		}
		#endregion
	}
}
