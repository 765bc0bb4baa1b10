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
	/// Business logic Manager for AccountsReceivable.
	/// </summary>
	[DataObject]
	public static class AccountsReceivableManager
	{
		#region Custom

		/// <summary>
		/// The methods in this region pass their arguments straight to the data layer, with no
		/// sorting, paging or auditing.
		/// </summary>
		public static AccountsReceivableCollection GetListSummary(AccountsReceivableCriteria accountsreceivableCriteria)
		{
			return AccountsReceivableDB.GetListSummary(accountsreceivableCriteria);
		}
		public static AccountsReceivableCollection GetListOutstandingARAccountCode()
		{
			return AccountsReceivableDB.GetListOutstandingARAccountCode();
		}

		public static AccountsReceivableCollection GetListOutstanding(AccountsReceivableCriteria accountsreceivableCriteria)
		{
			return AccountsReceivableDB.GetListOutstanding(accountsreceivableCriteria);
		}

		public static AccountsReceivableCollection GetListAgingScheduleListDetails(AccountsReceivableCriteria accountsreceivableCriteria)
		{
			return AccountsReceivableDB.GetListAgingScheduleListDetails(accountsreceivableCriteria);
		}

		public static AccountsReceivableCollection GetListAgingScheduleListAccounts()
		{
            // Always called with a blank criteria, so the data layer receives no filter values
            // from here.
            AccountsReceivableCriteria accountsreceivableCriteria= new AccountsReceivableCriteria();
            return AccountsReceivableDB.GetListAgingScheduleListAccounts(accountsreceivableCriteria);
		}

		public static AccountsReceivableCollection GetListAgingScheduleList(AccountsReceivableCriteria accountsreceivableCriteria)
		{
			return AccountsReceivableDB.GetListAgingScheduleList(accountsreceivableCriteria);
		}

		public static AccountsReceivableCollection GetListOpen(int id)
		{
			return AccountsReceivableDB.GetListOpen(id);
		}

		public static AccountsReceivableCollection GetListPrintVoucher2(int id)
		{
			return AccountsReceivableDB.GetListPrintVoucher2(id);
		}

		public static AccountsReceivableCollection GetListPrintVoucher1(int id)
		{
			return AccountsReceivableDB.GetListPrintVoucher1(id);
		}
		#endregion

		#region List

		/// <summary>
		/// Get a list of AccountsReceivable.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static AccountsReceivableCollection GetList()
		{
			AccountsReceivableCriteria accountsreceivableCriteria = new AccountsReceivableCriteria();
			// An empty sort expression skips sorting, and -1 paging values return the whole
			// collection.
			return GetList(accountsreceivableCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Get a list of AccountsReceivable.
		/// </summary>
		/// <param name="sortExpression">Sort expression.</param>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableCollection GetList(string sortExpression)
		{
			AccountsReceivableCriteria accountsreceivableCriteria = new AccountsReceivableCriteria();
			return GetList(accountsreceivableCriteria, sortExpression, -1, -1);
		}

		/// <summary>
		/// Get a list of AccountsReceivable.
		/// </summary>
		/// <param name="startRowIndex">Start row index.</param>
		/// <param name="maximumRows">Maximum rows.</param>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableCollection GetList(int startRowIndex, int maximumRows)
		{
			AccountsReceivableCriteria accountsreceivableCriteria = new AccountsReceivableCriteria();
			return GetList(accountsreceivableCriteria, string.Empty, startRowIndex, maximumRows);
		}

		/// <summary>
		/// Get a list of AccountsReceivable.
		/// </summary>
		/// <param name="accountsreceivableCriteria">AccountsReceivable criteria.</param>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableCollection GetList(AccountsReceivableCriteria accountsreceivableCriteria)
		{
			return GetList(accountsreceivableCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Get a list of AccountsReceivable.
		/// </summary>
		/// <param name="accountsreceivableCriteria">AccountsReceivable criteria.</param>
		/// <param name="sortExpression">Sort expression. Unknown fields leave the order unchanged.</param>
		/// <param name="startRowIndex">Start row index.</param>
		/// <param name="maximumRows">Maximum rows.</param>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivableCollection GetList(AccountsReceivableCriteria accountsreceivableCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// Sorting and paging are applied in memory after every matching row has loaded.
			AccountsReceivableCollection accountsreceivableCollection = AccountsReceivableDB.GetList(accountsreceivableCriteria);
																				
			// Sometimes people may pass in a sort expression for a field that doesn't exist in AccountsReceivable.
			// If that is the case, then ignore the sorting.
			if (!string.IsNullOrEmpty(sortExpression))
			{
				// Only the column name FIELD is recognised, and it sorts by mRemarks without
				// regard to case. Other names leave all pairs equal.
				accountsreceivableCollection.Sort(new AccountsReceivableComparer(sortExpression));
			}

			// The startRowIndex and maximumRows parameters are automatically supplied by ASP.NET 2.0 if you implement paging.
			// When fetching the entire collection is not desired someone may set these parameters to get a subset of the whole collection.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
				return new AccountsReceivableCollection(accountsreceivableCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			}
			else
			{
				return accountsreceivableCollection;
			}
		}

		#endregion

		#region Select
	
		/// <summary>
		/// Get total number of records if GetList were to be called instead
		/// </summary>
		public static int SelectCountForGetList(AccountsReceivableCriteria accountsreceivableCriteria)
		{
			// Counts with the same criteria in the database, so the result ignores sorting and
			// paging.
			return AccountsReceivableDB.SelectCountForGetList(accountsreceivableCriteria);
		}	
		
		/// <summary>
		/// Get an AccountsReceivable object by it's primary key
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AccountsReceivable GetItem(int id)
		{
			return AccountsReceivableDB.GetItem(id);
		}

		#endregion
		
		#region Save
		
		/// <summary>
		/// Saves the AccountsReceivable object to the database.
		/// It will insert it if it's new, or replace it if it already exists.
		/// Before saving an Validate method will be called on these occasions.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(AccountsReceivable myAccountsReceivable)
		{
			// Validate the AccountsReceivable.
			// An exception will be thrown if it is invalid.
            if (!myAccountsReceivable.Validate())
            {
				throw new InvalidSaveOperationException("Can't save an invalid accountsreceivable. Please make sure Validate() returns true before you call Save.");
            }

			// Suppress means the parent and every child save and delete below commit separately.
			// Complete does not make them succeed or fail as one unit.
			using(TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// Audit must come before save as audit is calculated upon comparison of old entry and new entry
				if (myAccountsReceivable.mId != 0) AuditUpdate(myAccountsReceivable);

				// For a new record this returns the generated key. The children below need it as
				// their parent id.
				int id = AccountsReceivableDB.Save(myAccountsReceivable);

				if (myAccountsReceivable.mAccountsReceivableProductDetailsCollection != null)
				{
					foreach (AccountsReceivableProductDetails myAccountsReceivableProductDetails in myAccountsReceivable.mAccountsReceivableProductDetailsCollection)
					{
						// Each product line is linked to the parent through the id just saved,
						// which also covers a parent that was new.
						myAccountsReceivableProductDetails.mAccountsReceivableId = id;
						// The parent's user name is copied onto each child so that the child's own
						// audit records the same user.
						myAccountsReceivableProductDetails.mUserFullName = myAccountsReceivable.mUserFullName;
						AccountsReceivableProductDetailsManager.Save(myAccountsReceivableProductDetails);
					}
				}

				// Lines removed from the screen are kept in this separate collection and deleted
				// only after the current lines are saved.
				if (myAccountsReceivable.mAccountsReceivableProductDetailsCollectionDeleted != null)
				{
					foreach (AccountsReceivableProductDetails myAccountsReceivableProductDetails in myAccountsReceivable.mAccountsReceivableProductDetailsCollectionDeleted)
					{
						myAccountsReceivableProductDetails.mUserFullName = myAccountsReceivable.mUserFullName;
						// These rows are not given the parent id, because deletion works from
						// their own mId.
						AccountsReceivableProductDetailsManager.Delete(myAccountsReceivableProductDetails);
					}
				}

				if (myAccountsReceivable.mAccountsReceivableDetailsCollection != null)
				{
					foreach (AccountsReceivableDetails myAccountsReceivableDetails in myAccountsReceivable.mAccountsReceivableDetailsCollection)
					{
						// A new detail line with an amount of 0 is not saved or audited. An already
						// stored line is saved whatever its amount, so one changed to 0 stores 0.
						if (myAccountsReceivableDetails.mAmount == 0 && myAccountsReceivableDetails.mId == 0)
						{
							continue;	// skip saving
						}
						myAccountsReceivableDetails.mAccountsReceivableId = id;
						myAccountsReceivableDetails.mUserFullName = myAccountsReceivable.mUserFullName;
						AccountsReceivableDetailsManager.Save(myAccountsReceivableDetails);
					}
				}

				// Removed detail lines are deleted through the detail manager, so each deletion
				// writes its own audit row.
				if (myAccountsReceivable.mAccountsReceivableDetailsCollectionDeleted != null)
				{
					foreach (AccountsReceivableDetails myAccountsReceivableDetails in myAccountsReceivable.mAccountsReceivableDetailsCollectionDeleted)
					{
						myAccountsReceivableDetails.mUserFullName = myAccountsReceivable.mUserFullName;
						AccountsReceivableDetailsManager.Delete(myAccountsReceivableDetails);
					}
				}

				if (myAccountsReceivable.mAccountsReceivableSalesCollection != null)
				{
					foreach (AccountsReceivableSales myAccountsReceivableSales in myAccountsReceivable.mAccountsReceivableSalesCollection)
					{
						// Sales lines are linked and saved in the same way as product lines, after
						// all detail deletions have run.
						myAccountsReceivableSales.mAccountsReceivableId = id;
						myAccountsReceivableSales.mUserFullName = myAccountsReceivable.mUserFullName;
						AccountsReceivableSalesManager.Save(myAccountsReceivableSales);
					}
				}	
				
				// mId is still the incoming value here, so 0 identifies an insert. This check must
				// stay before the assignment below, or inserts would go unaudited.
				if (myAccountsReceivable.mId == 0) AuditInsert (myAccountsReceivable, id);
				
                // Writes the key back so that a later Save of the same object updates the row
                // instead of inserting it again.
                myAccountsReceivable.mId = id;	//update id for new record

				scope.Complete();
				return id;
			}
		}

		#endregion
		
		#region Delete
		
		/// <summary>
		/// Deletes a AccountsReceivable object from the database.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(AccountsReceivable myAccountsReceivable)
		{
			// Only the parent row is deleted here. The collections of product, detail and sales
			// lines are not touched.
			bool ok = AccountsReceivableDB.Delete(myAccountsReceivable.mId);
			if (ok)
			{
				AuditDelete(myAccountsReceivable);

				// Returns the deleted id on success and 0 on failure. An audit row is written only
				// for a successful delete.
				return myAccountsReceivable.mId;
			}
			else
			{
				return 0;
			}
		}

		#endregion

		#region Audit

		private static void AuditInsert(AccountsReceivable myAccountsReceivable, int id)
		{
			AuditManager.AuditInsert(false, myAccountsReceivable.mUserFullName, (int)AdtMst.AccountsReceivable, id, "Insert");
		}
		
		private static void AuditDelete(AccountsReceivable myAccountsReceivable)
		{
			AuditManager.AuditDelete(false, myAccountsReceivable.mUserFullName, (int)AdtMst.AccountsReceivable, myAccountsReceivable.mId, "Delete");
		}

		private static void AuditUpdate(AccountsReceivable myAccountsReceivable)
		{
			// Reads the stored version before the save overwrites it. The audit class needs both
			// versions to find the changed fields.
			AccountsReceivable oldItem = GetItem (myAccountsReceivable.mId);	// only the old item need to be passed in the sub-class since the new item is already there
			AuditCollection myAuditCollection = Vellaza.Pelnonix.Audit.AccountsReceivableAudit.Audit (myAccountsReceivable, oldItem);
			if (myAuditCollection != null)
			{
				foreach (Audit myAudit in myAuditCollection)
				{
					AuditManager.AuditSave(false, myAudit);
				}
			}
		}

		#endregion
		
		#region private class AccountsReceivableComparer
		
		private class AccountsReceivableComparer : IComparer<AccountsReceivable>
		{
			private string _sortColumn;
			private bool _reverse;

			public AccountsReceivableComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// The suffix check ignores case, so " DESC" and " desc" are treated the same.
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", System.StringComparison.OrdinalIgnoreCase);
				if (_reverse)
				{
                    // Removes the five characters of " desc". For example, "field desc" becomes
                    // "field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
				}
				else
				{
					_sortColumn = sortExpression;
				}
			}
			
			public int Compare(AccountsReceivable x, AccountsReceivable y)
			{
				int returnValue = 0;

				// Unknown columns fall through with returnValue 0, so every pair compares equal
				// and the order is not defined.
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

				return returnValue * reverseMultiplier;
			}
		}
		
		#endregion
	}
}

#pragma warning restore 1591
