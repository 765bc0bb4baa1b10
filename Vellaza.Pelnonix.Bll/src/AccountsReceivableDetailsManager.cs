#pragma warning disable 1591

namespace Vellaza.Pelnonix.Bll
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Transactions;

	using Vellaza.Pelnonix.BusinessEntities;
	using Vellaza.Pelnonix.Dal;
	using Vellaza.Pelnonix.Validation;
	using System.Data.SqlClient;
	using Vellaza.Pelnonix.Audit;

	/// <summary>
	/// Business logic Manager for AccountsReceivableDetails.
	/// </summary>
	[DataObject]
	public static class AccountsReceivableDetailsManager
	{
		#region Custom

		/// <summary>
		/// Creates the detail entries automatically and audits the insert.
		/// </summary>
		/// <param name="id">Accounts receivable id.</param>
		/// <returns>The id on success, otherwise 0.</returns>
		public static int AutoEntry(int id, AccountsReceivable myAccountsReceivable) 
		{
			// Returns false when no detail lines could be generated. In that case nothing is
			// audited and the caller gets 0 instead of the id.
			bool b = AccountsReceivableDetailsDB.AutoEntry(id);
			if (b == true)
			{
                // The audit row is keyed by the accounts receivable id, not by a detail id,
                // because one call can create several lines. The user name comes from the parent
                // receivable passed in.
                AuditManager.AuditInsert(false, myAccountsReceivable.mUserFullName, (int)AdtMst.AccountsReceivableDetails, id, "Auto Inser AP");
                return id;
			}
			else
			{
				return 0;
			}
		}

		#endregion

		#region List

		/// <summary>
		/// Get a list of AccountsReceivableDetails.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static AccountsReceivableDetailsCollection GetList()
		{
			AccountsReceivableDetailsCriteria accountsreceivabledetailsCriteria = new AccountsReceivableDetailsCriteria();
			// An empty sort expression skips sorting, and -1 paging values return the whole
			// collection. This gives every row matched by a blank criteria, in database order.
			return GetList(accountsreceivabledetailsCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Get a list of AccountsReceivableDetails.
		/// </summary>
		/// <param name="sortExpression">Sort expression.</param>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableDetailsCollection GetList(string sortExpression)
		{
			AccountsReceivableDetailsCriteria accountsreceivabledetailsCriteria = new AccountsReceivableDetailsCriteria();
			return GetList(accountsreceivabledetailsCriteria, sortExpression, -1, -1);
		}

		/// <summary>
		/// Get a list of AccountsReceivableDetails.
		/// </summary>
		/// <param name="startRowIndex">Start row index.</param>
		/// <param name="maximumRows">Maximum rows.</param>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableDetailsCollection GetList(int startRowIndex, int maximumRows)
		{
			AccountsReceivableDetailsCriteria accountsreceivabledetailsCriteria = new AccountsReceivableDetailsCriteria();
			return GetList(accountsreceivabledetailsCriteria, string.Empty, startRowIndex, maximumRows);
		}

		/// <summary>
		/// Get a list of AccountsReceivableDetails.
		/// </summary>
		/// <param name="accountsreceivabledetailsCriteria">AccountsReceivableDetails criteria.</param>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableDetailsCollection GetList(AccountsReceivableDetailsCriteria accountsreceivabledetailsCriteria)
		{
			return GetList(accountsreceivabledetailsCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Get a list of AccountsReceivableDetails.
		/// </summary>
		/// <param name="accountsreceivabledetailsCriteria">AccountsReceivableDetails criteria.</param>
		/// <param name="sortExpression">Sort expression. Unknown fields leave the order unchanged.</param>
		/// <param name="startRowIndex">Start row index.</param>
		/// <param name="maximumRows">Maximum rows.</param>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableDetailsCollection GetList(AccountsReceivableDetailsCriteria accountsreceivabledetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// Sorting and paging both happen in memory after the full list has loaded. A page
			// request still fetches every matching row.
			AccountsReceivableDetailsCollection accountsreceivabledetailsCollection = AccountsReceivableDetailsDB.GetList(accountsreceivabledetailsCriteria);
																				
			// Sometimes people may pass in a sort expression for a field that doesn't exist in AccountsReceivableDetails.
			// If that is the case, then ignore the sorting.
			if (!string.IsNullOrEmpty(sortExpression))
			{
				// The comparer only recognises the column name FIELD, which compares mRemarks
				// without regard to case. Any other column makes every pair compare equal.
				accountsreceivabledetailsCollection.Sort(new AccountsReceivableDetailsComparer(sortExpression));
			}

			// The startRowIndex and maximumRows parameters are automatically supplied by ASP.NET 2.0 if you implement paging.
			// When fetching the entire collection is not desired someone may set these parameters to get a subset of the whole collection.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
				// The page is a new collection, so adding to it or removing from it does not
				// change the sorted source list.
				return new AccountsReceivableDetailsCollection(accountsreceivabledetailsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			}
			else
			{
				return accountsreceivabledetailsCollection;
			}
		}

		#endregion

		#region Select
	
		/// <summary>
		/// Get total number of records if GetList were to be called instead
		/// </summary>
		public static int SelectCountForGetList(AccountsReceivableDetailsCriteria accountsreceivabledetailsCriteria)
		{
			// The count runs against the database with the same criteria, so it ignores
			// sortExpression and paging.
			return AccountsReceivableDetailsDB.SelectCountForGetList(accountsreceivabledetailsCriteria);
		}	
		
		/// <summary>
		/// Get an AccountsReceivableDetails object by it's primary key
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableDetails GetItem(int id)
		{
			return AccountsReceivableDetailsDB.GetItem(id);
		}

		#endregion
		
		#region Save
		
		/// <summary>
		/// Saves the AccountsReceivableDetails object to the database.
		/// It will insert it if it's new, or replace it if it already exists.
		/// Before saving an Validate method will be called on these occasions.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(AccountsReceivableDetails myAccountsReceivableDetails)
		{
			// Validate the AccountsReceivableDetails.
			// An exception will be thrown if it is invalid.
            if (!myAccountsReceivableDetails.Validate())
            {
				throw new InvalidSaveOperationException("Can't save an invalid accountsreceivabledetails. Please make sure Validate() returns true before you call Save.");
            }

			// Suppress runs the body with no ambient transaction, so each database and audit call
			// commits on its own. Complete does not roll any of them back together.
			using(TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// Audit must come before save as audit is calculated upon comparison of old entry and new entry
				if (myAccountsReceivableDetails.mId != 0) AuditUpdate(myAccountsReceivableDetails);
				int id = AccountsReceivableDetailsDB.Save(myAccountsReceivableDetails);
                // mId is still 0 for a new record at this point, because it is only assigned from
                // id on the next line. Swapping these two lines would stop inserts from being
                // audited.
                if (myAccountsReceivableDetails.mId == 0) AuditInsert (myAccountsReceivableDetails, id);
				
                myAccountsReceivableDetails.mId = id;	//update id for new record

				scope.Complete();
				return id;
			}
		}

		#endregion
		
		#region Delete
		
		/// <summary>
		/// Deletes a AccountsReceivableDetails object from the database.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(AccountsReceivableDetails myAccountsReceivableDetails)
		{
			// The delete is audited only when the database reports success. A failed delete leaves
			// no audit row and returns 0.
			bool ok = AccountsReceivableDetailsDB.Delete(myAccountsReceivableDetails.mId);
			if (ok)
			{
				AuditDelete(myAccountsReceivableDetails);

				return myAccountsReceivableDetails.mId;
			}
			else
			{
				return 0;
			}
		}

		#endregion

		#region Audit

		private static void AuditInsert(AccountsReceivableDetails myAccountsReceivableDetails, int id)
		{
			AuditManager.AuditInsert(false, myAccountsReceivableDetails.mUserFullName, (int)AdtMst.AccountsReceivableDetails, id, "Insert");
		}
		
		private static void AuditDelete(AccountsReceivableDetails myAccountsReceivableDetails)
		{
			AuditManager.AuditDelete(false, myAccountsReceivableDetails.mUserFullName, (int)AdtMst.AccountsReceivableDetails, myAccountsReceivableDetails.mId, "Delete");
		}

		private static void AuditUpdate(AccountsReceivableDetails myAccountsReceivableDetails)
		{
			// Runs while the database still holds the previous values. This must stay before the
			// save, or the comparison would see two identical records.
			AccountsReceivableDetails oldItem = GetItem (myAccountsReceivableDetails.mId);	// only the old item need to be passed in the sub-class since the new item is already there
			// A null collection is accepted and means there is nothing to record.
			AuditCollection myAuditCollection = Vellaza.Pelnonix.Audit.AccountsReceivableDetailsAudit.Audit (myAccountsReceivableDetails, oldItem);
			if (myAuditCollection != null)
			{
				foreach (Audit myAudit in myAuditCollection)
				{
					AuditManager.AuditSave(false, myAudit);
				}
			}
		}

		#endregion
		
		#region private class AccountsReceivableDetailsComparer
		
		private class AccountsReceivableDetailsComparer : IComparer<AccountsReceivableDetails>
		{
			private string _sortColumn;
			private bool _reverse;

			public AccountsReceivableDetailsComparer(string sortExpression)
			{
				// GetList never reaches this default, because it only builds a comparer for a
				// non-empty expression.
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// The test is case-insensitive, so "Remarks DESC" and "Remarks desc" both reverse
				// the order.
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", System.StringComparison.OrdinalIgnoreCase);
				if (_reverse)
				{
                    // Strips the five characters of " desc". For example, "field desc" (10
                    // characters) becomes "field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
				}
				else
				{
					_sortColumn = sortExpression;
				}
			}
			
			public int Compare(AccountsReceivableDetails x, AccountsReceivableDetails y)
			{
				int returnValue = 0;

				// Unrecognised columns leave returnValue at 0, so the order the sort produces for
				// them is not defined by any field.
				switch (_sortColumn.ToUpperInvariant())
				{
					case "REMARKS":
					case "FIELD":
						returnValue = string.Compare(x.mRemarks, y.mRemarks, System.StringComparison.OrdinalIgnoreCase);
						break;
				}

				int reverseMultiplier = 1;
				if (_reverse)
				{
					reverseMultiplier = -1;
				}

				// Negating the result reverses the order. Equal items stay at 0 either way.
				return returnValue * reverseMultiplier;
			}
		}
		
		#endregion
	}
}

#pragma warning restore 1591
