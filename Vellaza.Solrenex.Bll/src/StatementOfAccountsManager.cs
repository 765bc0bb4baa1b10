/*
 * Business-layer entry point for statement-of-accounts records. List queries go to
 * StatementOfAccountsDB and are then optionally sorted and paged in memory. Save and Delete write
 * the header and fan out to detail rows, attached files, audit entries and notifications. Save
 * chooses between insert and update from whether mId is zero, and that original value must stay
 * untouched until the end of Save because several steps branch on it. Update auditing compares the
 * incoming record with the stored one, so it must run before the write. The nested comparer turns
 * a sort expression such as "Field desc" into a column and a direction.
 */
namespace Vellaza.Solrenex.Bll
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
    using Vellaza.Solrenex.BusinessEntities;
	using Vellaza.Solrenex.Dal;
	using Vellaza.Solrenex.Validation;
    using System.Transactions;


	[System.ComponentModel.DataObject]
	public static class StatementOfAccountsManager
	{
		
		/// <summary>
		/// The convenience overloads all pass into the four-argument GetList, using an empty
		/// criteria object, an empty sort and -1 paging to mean unsorted and unpaged.
		/// </summary>
		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
		public static StatementOfAccountsCollection GetList()
		{
			StatementOfAccountsCriteria statementofaccountsCriteria = new StatementOfAccountsCriteria();
			return GetList(statementofaccountsCriteria, string.Empty, -1, -1);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static StatementOfAccountsCollection GetList(string sortExpression)
		{
			StatementOfAccountsCriteria statementofaccountsCriteria = new StatementOfAccountsCriteria();
			return GetList(statementofaccountsCriteria, sortExpression, -1, -1);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static StatementOfAccountsCollection GetList(int startRowIndex, int maximumRows)
		{
			StatementOfAccountsCriteria statementofaccountsCriteria = new StatementOfAccountsCriteria();
			return GetList(statementofaccountsCriteria, string.Empty, startRowIndex, maximumRows);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static StatementOfAccountsCollection GetList(StatementOfAccountsCriteria statementofaccountsCriteria)
		{
			return GetList(statementofaccountsCriteria, string.Empty, -1, -1);
		}

		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static StatementOfAccountsCollection GetList(StatementOfAccountsCriteria statementofaccountsCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// The full filtered result is loaded first, and sorting and paging below happen in
			// memory on that collection. Paging keeps items from startRowIndex onward; for
			// example, start 20 with max 10 returns items 20 through 29 as a new collection. A
			// negative start or a non-positive max returns the whole list.
			StatementOfAccountsCollection list = StatementOfAccountsDB.GetList(statementofaccountsCriteria);

			// Sorting
			if (!string.IsNullOrEmpty(sortExpression))
			{
				list.Sort(new StatementOfAccountsComparer(sortExpression));
			}

			// Paging and return list
			if (startRowIndex >= 0 && maximumRows > 0)
				return new StatementOfAccountsCollection(list.Skip(startRowIndex).Take(maximumRows).ToList());
			else
				return (list);
		}

		/// <summary>
		/// The count comes straight from the data layer with the same criteria, so it reflects the
		/// unpaged total rather than a page size.
		/// </summary>
		public static int SelectCountForGetList(StatementOfAccountsCriteria statementofaccountsCriteria)
		{
			return StatementOfAccountsDB.SelectCountForGetList(statementofaccountsCriteria);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
		public static StatementOfAccounts GetItem(int id)
		{
			// Save uses this to read back a newly inserted header, and AuditUpdate uses it to
			// fetch the stored version as the old record.
			return StatementOfAccountsDB.GetItem(id);
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
		public static int Save(StatementOfAccounts myStatementOfAccounts)
		{
			// Validation is enforced here, and an invalid entity raises
			// InvalidSaveOperationException before anything is written.
			if (myStatementOfAccounts.Validate() == false)
			{
				throw (new InvalidSaveOperationException("Can't save an invalid statementofaccounts. Please make sure Validate() returns true before you call Save."));
			}

            // Suppress runs the body with no ambient transaction, so each database call below
            // commits on its own and Complete has no pending work to commit.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // For an existing record, the change message and update audit run before the
                // header is written. AuditUpdate reads the stored row via GetItem as the old
                // version, so after the save it would compare the record with itself.
                if (myStatementOfAccounts.mId != 0)
                {
                    Vellaza.Pelnonix.Utilities.MessageUtil.TransactChanged(myStatementOfAccounts.mNumber);
                    AuditUpdate(myStatementOfAccounts);
                }

                // Returns the id of the saved header; for a new record this is the freshly
                // assigned id that the child rows below need.
                int statementOfAccountsId = StatementOfAccountsDB.Save(myStatementOfAccounts);

                if (myStatementOfAccounts.mStatementOfAccountsDetailCollection != null)
                {
                    foreach (var statementofaccountsdetail in myStatementOfAccounts.mStatementOfAccountsDetailCollection)
                    {
                        // Each detail takes the returned id as its parent link and the header's
                        // mUserId before being saved through its own manager.
                        statementofaccountsdetail.mSoaId = statementOfAccountsId;
                        statementofaccountsdetail.mUserId = myStatementOfAccounts.mUserId;
                        StatementOfAccountsDetailManager.Save(statementofaccountsdetail);
                    }
                }

                if (myStatementOfAccounts.mDeletedStatementOfAccountsDetailCollection != null)
                {
                    foreach (var statementofaccountsdetail in myStatementOfAccounts.mDeletedStatementOfAccountsDetailCollection)
                    {
                        // Removed details are deleted one by one, each carrying the header's user.
                        statementofaccountsdetail.mUserId = myStatementOfAccounts.mUserId;
                        StatementOfAccountsDetailManager.Delete(statementofaccountsdetail);
                    }
                }

                if (myStatementOfAccounts.mAttachedFilesCollection != null)
                {
                    foreach (Vellaza.Pelnonix.BusinessEntities.AttachedFiles af in myStatementOfAccounts.mAttachedFilesCollection)
                    {
                        // Attached files are linked to the header through mRowId, while removed
                        // files further down are deleted without changing their fields.
                        af.mRowId = statementOfAccountsId;
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Save(af);
                    }
                }

                if (myStatementOfAccounts.mDeletedAttachedFilesCollection != null)
                {
                    foreach (Vellaza.Pelnonix.BusinessEntities.AttachedFiles af in myStatementOfAccounts.mDeletedAttachedFilesCollection)
                    {
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Delete(af);
                    }
                }

                // Cancellation applies only to an existing record with a non-empty mCancelledBy.
                // Every detail stored for the statement, including any just saved above, is
                // reloaded and deleted, and then a cancelled notification is logged.
                if (!string.IsNullOrEmpty(myStatementOfAccounts.mCancelledBy) && myStatementOfAccounts.mId > 0)
                {
                    var soadCriteria = new StatementOfAccountsDetailCriteria();
                    soadCriteria.mSoaId = myStatementOfAccounts.mId;
                    var soaDetailCollection = StatementOfAccountsDetailManager.GetList(soadCriteria);

                    foreach (var soad in soaDetailCollection)
                    {
                        soad.mUserId = myStatementOfAccounts.mUserId;
                        StatementOfAccountsDetailManager.Delete(soad);
                    }

                    NotificationLogsDB.SaveNotif(
                        myStatementOfAccounts.mUserId,
                        statementOfAccountsId,
                        string.Format("{0} {1}", myStatementOfAccounts.mNumber, Solrenex.Audit.NotificationLogsMessages.transaction_cancelled),
                        Vellaza.Solrenex.BusinessEntities.Modules.StatementOfAccounts.ToString(),
                        Solrenex.Audit.NotificationLogsMessages.transaction);
                }

                // This still sees the original mId, since it is only overwritten near the end, so
                // a new header gets an insert audit under the new id.
                if (myStatementOfAccounts.mId == 0)
                {
                    AuditInsert(myStatementOfAccounts, statementOfAccountsId);

                    // The saved header is read back so that the saved message and posted
                    // notification use the stored mNumber rather than the value on the incoming
                    // object.
                    StatementOfAccounts statementOfAccounts = GetItem(statementOfAccountsId);

                    Vellaza.Pelnonix.Utilities.MessageUtil.TransactSaved(statementOfAccounts.mNumber);
                    NotificationLogsDB.SaveNotif(
                        myStatementOfAccounts.mUserId,
                        statementOfAccountsId,
                        string.Format("{0} {1}", statementOfAccounts.mNumber, Solrenex.Audit.NotificationLogsMessages.transaction_posted),
                        Vellaza.Solrenex.BusinessEntities.Modules.StatementOfAccounts.ToString(),
                        Solrenex.Audit.NotificationLogsMessages.transaction);
                }

                // The caller's object receives the id only at this point; assigning it earlier
                // would turn off the mId == 0 branch and skip the insert audit and notification.
                myStatementOfAccounts.mId = statementOfAccountsId;
                ts.Complete();

                return (statementOfAccountsId);
            }
		}


		[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
		public static int Delete(StatementOfAccounts myStatementOfAccounts)
		{
			// The audit row is written only when the data layer reports a deletion. The method
			// returns the deleted id on success and 0 otherwise.
			if (StatementOfAccountsDB.Delete(myStatementOfAccounts.mId))
			{
				AuditDelete(myStatementOfAccounts);
				return (myStatementOfAccounts.mId);
			}
			else
			{
				return (0);
			}
		}


		private static void AuditInsert(StatementOfAccounts myStatementOfAccounts, int id)
		{
			// Records the insert against the StatementOfAccounts value of SOLRENEXTable,
			// identified by the new id and the user's full name.
			AuditManager.AuditInsert(false, myStatementOfAccounts.mUserFullName, (short)Solrenex.BusinessEntities.SOLRENEXTable.StatementOfAccounts, id, "Insert");
		}


		private static void AuditDelete(StatementOfAccounts myStatementOfAccounts)
		{
			AuditManager.AuditDelete(false, myStatementOfAccounts.mUserFullName, (short)Solrenex.BusinessEntities.SOLRENEXTable.StatementOfAccounts, myStatementOfAccounts.mId, "Delete");
		}


		private static void AuditUpdate(StatementOfAccounts myStatementOfAccounts)
		{
			// Reads the stored version before it is overwritten, and
			// StatementOfAccountsAudit.Audit turns the differences into audit entries. A null
			// result means nothing is written.
			StatementOfAccounts oldRecord = GetItem(myStatementOfAccounts.mId);
			AuditCollection auditCollection = Solrenex.Audit.StatementOfAccountsAudit.Audit(myStatementOfAccounts, oldRecord);
			if (auditCollection != null)
				foreach (Solrenex.BusinessEntities.Audit audit in auditCollection)
				{
					AuditManager.AuditSave(false,audit);
				}
		}


		// Custom Comparer for sorting
		private class StatementOfAccountsComparer : IComparer<StatementOfAccounts>
		{
			/// <summary>
			/// Column name with any trailing " desc" removed; Compare matches it
			/// case-insensitively.
			/// </summary>
			private string _sortColumn;
			/// <summary>
			/// True when the expression ends in " desc", which flips the sign of every comparison.
			/// </summary>
			private bool _reverse;
			public StatementOfAccountsComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}
				// The suffix check ignores case, so "Field DESC" also counts as descending. For
				// example, "Field desc" (10 characters) loses its last 5 and becomes column
				// "Field" with _reverse set to true.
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


			public int Compare(StatementOfAccounts x, StatementOfAccounts y)
			{
				// SortExpression cannot be an empty string or null at this point.
				int result = 0;
				// Only FIELD is matched, comparing mRemarks ordinally while ignoring case; any
				// other column leaves result at 0, so the items compare equal.
				switch (_sortColumn.ToUpperInvariant())
				{
					case "FIELD":
						result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase); //For string data type

						break;
				}
				// Descending negates the result, so a 1 becomes -1 and the order is reversed.
				int cdir = 1;
				if (_reverse)
					cdir = -1;
				return result * cdir;
			}
		}
	}
}
