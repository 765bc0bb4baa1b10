/*
 * Business-layer access to BankBranchCheckDetails records: listing with optional in-memory sorting
 * and paging, single-record lookup, saving and deleting, with each write matched by audit entries.
 * Every GetList overload ends in the four-argument version, which loads all matching rows from
 * BankBranchCheckDetailsDB, sorts them, then cuts out the requested page. Save validates first,
 * records field-level changes for existing records before writing, writes, and then records an
 * insert audit for new records. Delete writes its audit entry only when the data layer reports
 * that it deleted the row.
 */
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
	public static class BankBranchCheckDetailsManager
	{

		#region Get Methods
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static BankBranchCheckDetailsCollection GetList()
		{
			var o_myBankBranchCheckDetailsCriteria = new BankBranchCheckDetailsCriteria();

			// An empty sort expression and -1 paging values mean no sorting and the whole list is
			// returned.
			return GetList(o_myBankBranchCheckDetailsCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCheckDetailsCollection GetList(string sortExpression)
		{
			var o_myBankBranchCheckDetailsCriteria = new BankBranchCheckDetailsCriteria();

			return GetList(o_myBankBranchCheckDetailsCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCheckDetailsCollection GetList(int startRowIndex, int maximumRows)
		{
			var o_myBankBranchCheckDetailsCriteria = new BankBranchCheckDetailsCriteria();

			return GetList(o_myBankBranchCheckDetailsCriteria, string.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCheckDetailsCollection GetList(BankBranchCheckDetailsCriteria bankbranchcheckdetailsCriteria)
		{
			return GetList(bankbranchcheckdetailsCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCheckDetailsCollection GetList(BankBranchCheckDetailsCriteria bankbranchcheckdetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// All rows matching the criteria are loaded here; sorting and paging below happen in
			// memory and do not narrow the query.
			BankBranchCheckDetailsCollection o_BankBranchCheckDetailsCollection = BankBranchCheckDetailsDB.GetList(bankbranchcheckdetailsCriteria);

			// define the Comparer when the user clicks the column header to sort the grid
			if (!string.IsNullOrEmpty(sortExpression))
			{
				o_BankBranchCheckDetailsCollection.Sort(new BankBranchCheckDetailsComparer(sortExpression));
			}

			// Paging applies only when both values are in range, so -1 returns everything. Sorting
			// runs first, so the page follows the sort order: startRowIndex 20 and maximumRows 10
			// give sorted items 20 to 29.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
			    return new BankBranchCheckDetailsCollection(o_BankBranchCheckDetailsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			}

			return o_BankBranchCheckDetailsCollection;
		}

		/// <summary>
		/// Gets the total count from the data layer, which paged callers need because GetList
		/// returns just one page.
		/// </summary>
		public static int SelectCountForGetList(BankBranchCheckDetailsCriteria bankbranchcheckdetailsCriteria)
		{
			return BankBranchCheckDetailsDB.SelectCountForGetList(bankbranchcheckdetailsCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BankBranchCheckDetails GetItem(int id)
		{

			return BankBranchCheckDetailsDB.GetItem(id);
		}
		#endregion

		#region Save Methods
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(BankBranchCheckDetails myBankBranchCheckDetails)
		{
			if (myBankBranchCheckDetails.Validate() == false)
			{
				throw new InvalidSaveOperationException("Can't save an invalid bankbranchcheckdetails. Please make sure Validate() returns true before you call Save.");
			}

			// Suppress runs the audit and save outside any ambient transaction the caller may have
			// opened.
			using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
			{
			    // If the record is being updated, it calls His Method to check if the record must be audited.
			    // The AuditUpdate audits only the fields that are modified and the value is changed.
                if (myBankBranchCheckDetails.mId != 0) AuditUpdate(myBankBranchCheckDetails);

			    // Any AuditUpdate for an existing record must come before this call, because it
			    // reads the stored values through GetItem to compare against.
			    var id = BankBranchCheckDetailsDB.Save(myBankBranchCheckDetails);

                // If it is a new record, it creates a record in the audit database with the ID (from the table) 
                // and the table id.
                if (myBankBranchCheckDetails.mId == 0) AuditInsert(myBankBranchCheckDetails, id);

				// The id is assigned only after the insert check above, which relies on mId still
				// being 0 for a new record.
				myBankBranchCheckDetails.mId = id;
				ts.Complete();
				return id;
			}
		}
		#endregion

		#region Delete Methods
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(BankBranchCheckDetails myBankBranchCheckDetails)
		{
			// Returns the deleted record's id on success and 0 when the data layer reports no
			// deletion; in that case no audit entry is written.
			if (BankBranchCheckDetailsDB.Delete(myBankBranchCheckDetails.mId))
			{
				AuditDelete(myBankBranchCheckDetails);
				return myBankBranchCheckDetails.mId;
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
        private static void AuditInsert(BankBranchCheckDetails myBankBranchCheckDetails, int id)
        {
            // The audit entry uses the id returned by the save, since the entity's own mId is
            // still 0 when this runs.
            AuditManager.AuditInsert(false, myBankBranchCheckDetails.mUserFullName, (int)Tables.qaQt_BankBranchCheckDetails, id, "Insert");
        }
        #endregion

		#region AuditDelete
        /// <summary>
        /// AuditDelete is the reverse of AuditInsert.
        /// </summary>
        private static void AuditDelete(BankBranchCheckDetails myBankBranchCheckDetails)
        {
            AuditManager.AuditDelete(false, myBankBranchCheckDetails.mUserFullName, (int)Tables.qaQt_BankBranchCheckDetails, myBankBranchCheckDetails.mId, "Delete");
        }
        #endregion

        #region AuditUpdate
        /// <summary>
        /// AuditUpdate only stores the record of the fields that are changed, making the audit storage compact and efficient. 
        /// </summary>
        private static void AuditUpdate(BankBranchCheckDetails myBankBranchCheckDetails)
        {
            // Reloads the stored record so Audit can compare old and new values field by field.
            var o_Original_Values = GetItem(myBankBranchCheckDetails.mId);
            var o_Audit_Records = BankBranchCheckDetailsAudit.Audit(myBankBranchCheckDetails, o_Original_Values);

            // A null result from Audit means no audit records are written.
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
        private class BankBranchCheckDetailsComparer : IComparer<BankBranchCheckDetails>
		{
			private readonly string _sortColumn;
			private readonly bool _reverse;

			public BankBranchCheckDetailsComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// The ToUpperInvariant call does not change the result, because EndsWith already
				// ignores case; for example, "FIELD desc" and "FIELD DESC" both set _reverse.
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
				// Drops the five-character " desc" suffix, so "FIELD desc" becomes "FIELD".
				_sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
			}

			public int Compare(BankBranchCheckDetails x, BankBranchCheckDetails y)
			{
				var returnValue = 0;

				// Only the column name FIELD, in any case, compares anything, and it orders by
				// mRemarks; any other column gives 0 for every pair.
				if (_sortColumn.ToUpperInvariant() == "FIELD") returnValue = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);

				var reverseMultiplier = 1;
				// Multiplying by -1 reverses the comparison result, which gives descending order.
				if (_reverse) { reverseMultiplier = -1; }

				return returnValue * reverseMultiplier;
			}
		}
		#endregion
	}
}
