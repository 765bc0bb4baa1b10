/*
 * Lists, fetches, saves and deletes sales credit memos through SalesCreditMemoDB, and writes each
 * change to the audit log. Lists are fetched whole from the data layer, then sorted and paged in
 * memory. Save validates the memo and audits an update against the stored row before overwriting
 * it. It then writes the memo, saves or deletes its attached files under the returned id, and logs
 * notifications. The DataObject attributes let data-source controls bind these static methods
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
using Vellaza.Pelnonix.Utilities;
using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Solrenex.Bll
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	[DataObjectAttribute]
	public static class SalesCreditMemoManager
	{
		#region Get
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static SalesCreditMemoCollection GetList()
		{
			SalesCreditMemoCriteria salescreditmemoCriteria = new SalesCreditMemoCriteria();
			return GetList(salescreditmemoCriteria, String.Empty, -1, -1);
		}

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesCreditMemoCollection GetList(string sortExpression)
        {
            SalesCreditMemoCriteria salescreditmemoCriteria = new SalesCreditMemoCriteria();
            return GetList(salescreditmemoCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesCreditMemoCollection GetList(int startRowIndex, int maximumRows)
        {
            SalesCreditMemoCriteria salescreditmemoCriteria = new SalesCreditMemoCriteria();
            return GetList(salescreditmemoCriteria, String.Empty, startRowIndex, maximumRows);
        }

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static SalesCreditMemoCollection GetList(SalesCreditMemoCriteria salescreditmemoCriteria)
		{
			return GetList(salescreditmemoCriteria, String.Empty, -1, -1);
		}

		/// <summary>
		/// Every other GetList overload lands here. An empty sort expression skips sorting, and a
		/// negative start or non-positive size skips paging, so the -1, -1 passed by the shorter
		/// overloads return the full list.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static SalesCreditMemoCollection GetList(SalesCreditMemoCriteria salescreditmemoCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			SalesCreditMemoCollection salescreditmemos = SalesCreditMemoDB.GetList(salescreditmemoCriteria);
			if (!String.IsNullOrEmpty(sortExpression))
			{
				salescreditmemos.Sort(new SalesCreditMemoComparer(sortExpression));
			}
			// Paging is applied after the sort, in memory. For example, startRowIndex 20 with
			// maximumRows 10 yields the 21st to 30th items, or fewer if the list is shorter.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
				return new SalesCreditMemoCollection(
					salescreditmemos.Skip(startRowIndex).Take(maximumRows).ToList()
				);
			}
			return salescreditmemos;
		}

		/// <summary>
		/// Counts rows in the data layer for the same criteria, with no paging, so a pager can work
		/// out the total number of pages.
		/// </summary>
		public static int SelectCountForGetList(SalesCreditMemoCriteria salescreditmemoCriteria)
		{
			return SalesCreditMemoDB.SelectCountForGetList(salescreditmemoCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static SalesCreditMemo GetItem(int id)
		{
			return SalesCreditMemoDB.GetItem(id);
		}
		#endregion

		#region DML
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(SalesCreditMemo mySalesCreditMemo)
		{
            // Save refuses an entity whose Validate() is false by throwing, so callers must
            // validate first.
            if (!mySalesCreditMemo.Validate())
            { throw new InvalidSaveOperationException("Can't save an invalid salesdebitmemo. Please make sure Validate() returns true before you call Save."); }

			// With TransactionScopeOption.Suppress, the calls below run outside any ambient
			// transaction. The memo, attachment, audit and notification writes are not enlisted
			// together.
			using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
			{
				int id;
				// A non-zero id means an existing memo. AuditUpdate must run before
				// SalesCreditMemoDB.Save because it reads the stored row to compare the old values
				// with the new ones.
				if (mySalesCreditMemo.mId != 0) 
				{
                    MessageUtil.TransactChanged(mySalesCreditMemo.mNumber);
					AuditUpdate(mySalesCreditMemo); 
				}
                id = SalesCreditMemoDB.Save(mySalesCreditMemo);
                #region Attachment
                if (mySalesCreditMemo.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myAttachedFiles in mySalesCreditMemo.mAttachedFilesCollection)
                    {
                        // Each attachment is tied to the id returned by the save, so files on a
                        // new memo link to its newly assigned row.
                        myAttachedFiles.mRowId = id;
                        AttachedFilesManager.Save(myAttachedFiles);
                    }
                }
                if (mySalesCreditMemo.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myAttachedFiles in mySalesCreditMemo.mDeletedAttachedFilesCollection)
                    {
                        AttachedFilesManager.Delete(myAttachedFiles);
                    }
                }
                #endregion
                // A non-empty cancelling user adds a cancellation notification on every save of
                // that memo, not only on the save that cancels it.
                if (!String.IsNullOrEmpty(mySalesCreditMemo.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(
                                mySalesCreditMemo.mUserId, mySalesCreditMemo.mId, mySalesCreditMemo.mNumber + " " + NotificationLogsMessages.transaction_cancelled,
                                    Modules.SalesCreditMemo.ToString(), NotificationLogsMessages.transaction);
                }
                // mId is still 0 here for a new memo, because it is only assigned after this
                // block. The memo is reloaded by id so that the message and notification use the
                // number as stored.
                if (mySalesCreditMemo.mId == 0) 
                { 
                    AuditInsert(mySalesCreditMemo, id);
                    SalesCreditMemo sp = SalesCreditMemoManager.GetItem(id);
                    MessageUtil.TransactSaved(sp.mNumber);
                    NotificationLogsDB.SaveNotif(
                                mySalesCreditMemo.mUserId, id, sp.mNumber + " " + NotificationLogsMessages.transaction_posted,
                                    Modules.SalesCreditMemo.ToString(), NotificationLogsMessages.transaction);
                }
            	// Copying the id back lets the caller's object be saved again as an update.
            	mySalesCreditMemo.mId = id;
                ts.Complete();
            	return id;
			}
		}

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(SalesCreditMemo mySalesCreditMemo)
		{			
            // The delete is audited only when the data layer reports success. The caller gets the
            // deleted id, or 0 if nothing was deleted.
            if (SalesCreditMemoDB.Delete(mySalesCreditMemo.mId)) { AuditDelete(mySalesCreditMemo); return mySalesCreditMemo.mId; }
            else { return 0; }  
		}
		#endregion

		#region Audit
		/// <summary>
		/// Records a single insert entry for the whole row, using the id produced by the save
		/// rather than the entity's own mId, which is still 0.
		/// </summary>
		private static void AuditInsert(SalesCreditMemo mySalesCreditMemo, int id)
		{
			Audit myAudit = new Audit();
            myAudit.mUserId = mySalesCreditMemo.mUserId;			
            myAudit.mTableId = (short)Tables.SalesCreditMemo;
			myAudit.mRowId = id;
			myAudit.mActionId = (byte)Actions.Insert; 

			AuditDB.Save(myAudit);
		}

		private static void AuditDelete(SalesCreditMemo mySalesCreditMemo)
		{
			Audit myAudit = new Audit();
            myAudit.mUserId = mySalesCreditMemo.mUserId;
            myAudit.mTableId = (short)Tables.SalesCreditMemo;
			myAudit.mRowId = mySalesCreditMemo.mId;
			myAudit.mActionId = (byte)Actions.Delete;

			AuditDB.Save(myAudit);
		}

		private static void AuditUpdate(SalesCreditMemo mySalesCreditMemo)
		{
			// Reloads the stored version so SalesCreditMemoAudit can diff it against the incoming
			// values. A null result from that diff means no entries are saved.
			SalesCreditMemo myOldSalesCreditMemo = GetItem(mySalesCreditMemo.mId);
			AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.SalesCreditMemoAudit.Audit(mySalesCreditMemo, myOldSalesCreditMemo);

			if (myAuditCollection != null)
			{
				foreach (Audit myAudit in myAuditCollection)
				{
					AuditManager.Save(myAudit);
				}
			}
		}
		#endregion

		#region Comparer
		/// <summary>
		/// Comparer built from a sort expression of the form "Column" or "Column desc".
		/// </summary>
		private class SalesCreditMemoComparer : IComparer<SalesCreditMemo>
		{
			private string _sortColumn;
			private bool _reverse;

			public SalesCreditMemoComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{ sortExpression = "field_name desc"; }

                // A trailing " desc", in any letter case, sets reverse order and is cut off, those
                // being its last five characters. For example, "Number DESC" gives column "Number"
                // with _reverse true.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
			}

            public int Compare(SalesCreditMemo x, SalesCreditMemo y)
            {
                int result = 0;
                return result * (this._reverse ? -1 : 1);
            }
        }
		#endregion
	}
}
