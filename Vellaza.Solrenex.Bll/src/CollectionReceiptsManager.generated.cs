using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;
using Vellaza.Pelnonix.Bll;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Business Access Layer for CollectionReceipts.
    /// </summary>
	[DataObject]
	public static class CollectionReceiptsManager
	{
		#region Get methods

        /// <summary>
        /// Gets a collection of CollectionReceipts objects.
        /// </summary>
        /// <returns> A CollectionReceiptsCollection object containing the list of CollectionReceipts objects</returns>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static CollectionReceiptsCollection GetList()
		{
			// An empty criteria with no sort; the -1 start and row count turn paging off in the
			// full overload.
			CollectionReceiptsCriteria _CollectionReceiptsCriteria = new CollectionReceiptsCriteria();
			return GetList(_CollectionReceiptsCriteria, string.Empty, -1, -1);		
		}
		
        /// <summary>
        /// Gets a collection of CollectionReceipts objects according to the specified sort expression
        /// </summary>
        /// <param name="sortExpression">A valid sort expression</param>
        /// <returns>A CollectionReceiptsCollection object containing the list of CollectionReceipts objects according to the specified sort expression</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsCollection GetList(string sortExpression)
		{
			CollectionReceiptsCriteria _CollectionReceiptsCriteria = new CollectionReceiptsCriteria();
			return GetList(_CollectionReceiptsCriteria, sortExpression, -1, -1);		
		}
		
        /// <summary>
        /// Gets a collection of CollectionReceipts objects according to the specified paging settings
        /// </summary>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns>A CollectionReceiptsCollection object containing the list of CollectionReceipts objects according to the specified paging settings</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsCollection GetList(int startRowIndex, int maximumRows)
		{
			CollectionReceiptsCriteria _CollectionReceiptsCriteria = new CollectionReceiptsCriteria();
			return GetList(_CollectionReceiptsCriteria, string.Empty,	startRowIndex, maximumRows);
		}
	
		/// <summary>
        /// Gets a collection of CollectionReceipts objects according to the specified critiera
        /// </summary>
        /// <param name="collectionreceiptsCriteria"></param>
        /// <returns>A CollectionReceiptsCollection object containing the list of CollectionReceipts objects according to the specified critiera</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsCollection GetList(CollectionReceiptsCriteria collectionreceiptsCriteria)
		{
            return GetList(collectionreceiptsCriteria, string.Empty, -1, -1);
		}
		/// <summary>
        /// Gets a collection of CollectionReceipts objects according to the specified critiera, sort expression, and page settings
        /// </summary>
        /// <param name="collectionreceiptsCriteria"></param>
        /// <param name="sortExpression"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns>A CollectionReceiptsCollection object containing the list of CollectionReceipts objects according to the specified critiera, sort expression, and page settings</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsCollection GetList(CollectionReceiptsCriteria collectionreceiptsCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{			
			// Sorting and paging run in memory after the whole criteria result is loaded.
			CollectionReceiptsCollection myCollectionReceiptsCollection = CollectionReceiptsDB.GetList(collectionreceiptsCriteria);		
			
			if (!string.IsNullOrEmpty(sortExpression))
				myCollectionReceiptsCollection.Sort(new CollectionReceiptsComparer(sortExpression));	
				
			// Paging applies only for a start of zero or more and a row count above zero. Example:
			// start 0 and max 25 return the first 25 items.
			if (startRowIndex >= 0 && maximumRows > 0)
				return new CollectionReceiptsCollection(myCollectionReceiptsCollection.Skip(startRowIndex).Take(maximumRows).ToList<CollectionReceipts>());
		
			return myCollectionReceiptsCollection;
		}

		/// <summary>
		/// Selects the number of collectionreceipts objects according to the specified criteria
        /// </summary>
        /// <param name="collectionreceiptsCriteria"></param>
        /// <returns>The number of CollectionReceipts objects according to the specified critiera</returns>
		public static int SelectCountForGetList(CollectionReceiptsCriteria collectionreceiptsCriteria)
		{	
			// Counts with the same criteria but no paging, for use as a pager total.
			return CollectionReceiptsDB.SelectCountForGetList(collectionreceiptsCriteria);
		}

        /// <summary>
        /// Selects a single collectionreceipts object according to the specified id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A single CollectionReceipts object</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceipts GetItem(int id)
		{
			return CollectionReceiptsDB.GetItem(id);
		}
		#endregion
		#region Save, Delete methods
        /// <summary>
        /// Saves the supplied CollectionReceipts entity to the database. It also creates an audit log
        /// </summary>
        /// <param name="myCollectionReceipts"></param>
        /// <returns>The id of the saved entity.</returns>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CollectionReceipts myCollectionReceipts)
		{
			// Only the header is validated here. Each detail is validated again in
			// CollectionReceiptsDetailManager.Save, which throws for an invalid detail after the
			// header is already stored.
			if (!myCollectionReceipts.Validate())
			{
				throw new InvalidSaveOperationException(
					"Can't save an invalid collectionreceipts. Please make sure Validate() returns true before you call Save.");
			}
            
            // Suppress runs the body outside any ambient transaction, so the header, details,
            // attachments, audits and notifications each commit on their own. Complete does not
            // undo earlier writes if a later step throws.
            using (TransactionScope _TransactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // For an existing receipt this work runs before the save, because AuditUpdate
                // reads the stored row to compare with the new values.
                if (myCollectionReceipts.mId != 0)
                {
                    MessageUtil.TransactChanged(myCollectionReceipts.mNumber);
                    AuditUpdate(myCollectionReceipts);
                }
                // The header is saved first so that its id is known before details and attachments
                // are linked to it.
                int _Id = CollectionReceiptsDB.Save(myCollectionReceipts);
            
            
                if (myCollectionReceipts.mCollectionReceiptsDetailCollection != null)
                {
                    foreach (CollectionReceiptsDetail _CollectionReceiptsDetail in myCollectionReceipts.mCollectionReceiptsDetailCollection)
                    {
                        // Links each detail to the saved header; for a new receipt this is the id
                        // just created.
                        _CollectionReceiptsDetail.mCollectionReceiptsId = _Id;
                        // Copies the header's user so the detail's own audit records name the same
                        // user.
                        _CollectionReceiptsDetail.mUserId = myCollectionReceipts.mUserId;
                        CollectionReceiptsDetailManager.Save(_CollectionReceiptsDetail);
                    }
                } 
                
                
                if (myCollectionReceipts.mDeletedCollectionReceiptsDetailCollection != null)
                {
                    foreach (CollectionReceiptsDetail _CollectionReceiptsDetail in myCollectionReceipts.mDeletedCollectionReceiptsDetailCollection)
                    {
                        // The user is set before deleting so that the detail's delete audit
                        // records it.
                        _CollectionReceiptsDetail.mUserId = myCollectionReceipts.mUserId;
                        CollectionReceiptsDetailManager.Delete(_CollectionReceiptsDetail);
                    }
                }
                
                if (myCollectionReceipts.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles _AttachedFiles in myCollectionReceipts.mAttachedFilesCollection)
                    {
                        // Links each attachment to the receipt by the saved id.
                        _AttachedFiles.mRowId = _Id;
                        AttachedFilesManager.Save(_AttachedFiles);
                    }
                }

                if (myCollectionReceipts.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles _AttachedFiles in myCollectionReceipts.mDeletedAttachedFilesCollection)
                    {
                        AttachedFilesManager.Delete(_AttachedFiles);
                    }
                }
				
				
                // Written on every save where CancelledBy is non-empty, for new and existing
                // receipts alike, using the Number held in memory.
                if (!string.IsNullOrEmpty(myCollectionReceipts.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myCollectionReceipts.mUserId, _Id,
                            string.Format("{0} {1}", myCollectionReceipts.mNumber, NotificationLogsMessages.transaction_cancelled),
                            Modules.CollectionReceipts.ToString(), NotificationLogsMessages.transaction);
                }
                
                // Id still holds the caller's value because it is assigned only after this block,
                // so this branch runs only for new receipts.
                if (myCollectionReceipts.mId == 0)
                {
                    AuditInsert(myCollectionReceipts, _Id);
                    // Reloaded so the posted message uses the Number as stored after the save
                    // rather than the in-memory one.
                    CollectionReceipts _CollectionReceipts = GetItem(_Id);

                    MessageUtil.TransactSaved(_CollectionReceipts.mNumber);

                    NotificationLogsDB.SaveNotif(myCollectionReceipts.mUserId, _Id,
                        string.Format("{0} {1}", _CollectionReceipts.mNumber, NotificationLogsMessages.transaction_posted),
                        Modules.CollectionReceipts.ToString(), NotificationLogsMessages.transaction);
                }
                // Must stay after every Id == 0 check. Assigning it earlier would skip the insert
                // audit and the posted notification.
                myCollectionReceipts.mId = _Id;
                _TransactionScope.Complete();
                return _Id;
            }
		}

        /// <summary>
        /// Deletes the supplied CollectionReceipts entity in the database. It also creates an audit log
        /// </summary>
        /// <param name="myCollectionReceipts"></param>
        /// <returns>
        /// Returns the Id if operation successful, otherwise will return 0
        /// </returns>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(CollectionReceipts myCollectionReceipts)
		{
			// Only the header row is removed here, and the audit is written only on success; a
			// false result returns 0.
			if (CollectionReceiptsDB.Delete(myCollectionReceipts.mId) == true)
            {
                AuditDelete(myCollectionReceipts);
                return myCollectionReceipts.mId;
            }
            else
                return 0;
		}

		#endregion
		#region Audit
        /// <summary>
        /// Creates an audit log in the database when a new entity is created
        /// </summary>
        /// <param name="myCollectionReceipts"></param>
        /// <param name="id"></param>
        private static void AuditInsert(CollectionReceipts myCollectionReceipts, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myCollectionReceipts.mUserId;
            myAudit.mTableId = (short)Tables.COLLECTION_RECEIPTS;
            myAudit.mRowId = id; // Use new id                          
            myAudit.mActionId = (byte)DataActions.Insert;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Creates an audit log in the database when an entity is deleted
        /// </summary>
        /// <param name="myCollectionReceipts"></param>
        private static void AuditDelete(CollectionReceipts myCollectionReceipts)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myCollectionReceipts.mUserId;
            myAudit.mTableId = (short)Tables.COLLECTION_RECEIPTS;
            myAudit.mRowId = myCollectionReceipts.mId; // Use original id                          
            myAudit.mActionId = (byte)DataActions.Delete;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Creates an audit log in the database when an entity is modified
        /// </summary>
        /// <param name="myCollectionReceipts"></param>
        private static void AuditUpdate(CollectionReceipts myCollectionReceipts)
        {
            // check if there are any changed fields
            CollectionReceipts _myCollectionReceiptsOriginal = GetItem(myCollectionReceipts.mId);

            // Compares the incoming receipt with the stored one; a null result writes no audit
            // records.
            AuditCollection _myaudits = CollectionReceiptsAudit.Audit(myCollectionReceipts, _myCollectionReceiptsOriginal);

            if (_myaudits != null)
            {
                foreach (Audit _myAudit in _myaudits)
                {
                    AuditManager.AuditSave(false, _myAudit);
                }
            }
        }
		#endregion
        /// <summary>
        /// Sort comparer built from an expression such as "Field" or "Field desc".
        /// </summary>
        private class CollectionReceiptsComparer : System.Collections.Generic.IComparer<CollectionReceipts>
		{
			private string _sortColumn;
			private bool _reverse;
						
			public CollectionReceiptsComparer(string sortExpression)
			{
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The trailing " desc" check ignores case.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
				if (_reverse)
				{
				// Drops the five characters of " desc". Example: "Field desc" leaves "Field".
				_sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
				}
				else
				{
					_sortColumn = sortExpression;
				}
				
			}

			/// <summary>
			/// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
			/// </summary>
			/// <param name="x">The first object to compare.</param>
			/// <param name="y">The second object to compare.</param>
			/// <returns>Value Condition Less than zerox is less than y.Zerox equals y.Greater than zerox is greater than y.</returns>
            public int Compare(CollectionReceipts x, CollectionReceipts y)
			{
				int _result = 0;
				// Only the column FIELD, matched regardless of case, compares Remarks. Any other
				// column name makes every pair compare equal.
				switch(_sortColumn.ToUpperInvariant())
				{ 
                    case "FIELD":
                        _result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
				}

				// Multiplying by -1 flips the sign for descending order; a zero result stays zero.
				int _multiplier = 1;
				if (_reverse)
				{
					_multiplier = -1;
				}

				return _result * _multiplier;
			}
		}
    } // CollectionReceipts	
} // CollectionReceipts 
