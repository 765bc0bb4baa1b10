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

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Business Access Layer for CollectionReceiptsDetail.
    /// </summary>
	[DataObject]
	public static class CollectionReceiptsDetailManager
	{
		#region Get methods

        /// <summary>
        /// Gets a collection of CollectionReceiptsDetail objects.
        /// </summary>
        /// <returns> A CollectionReceiptsDetailCollection object containing the list of CollectionReceiptsDetail objects</returns>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static CollectionReceiptsDetailCollection GetList()
		{
			// An empty criteria with no sort; the -1 start and row count turn paging off in the
			// full overload.
			CollectionReceiptsDetailCriteria _CollectionReceiptsDetailCriteria = new CollectionReceiptsDetailCriteria();
			return GetList(_CollectionReceiptsDetailCriteria, string.Empty, -1, -1);		
		}
		
        /// <summary>
        /// Gets a collection of CollectionReceiptsDetail objects according to the specified sort expression
        /// </summary>
        /// <param name="sortExpression">A valid sort expression</param>
        /// <returns>A CollectionReceiptsDetailCollection object containing the list of CollectionReceiptsDetail objects according to the specified sort expression</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsDetailCollection GetList(string sortExpression)
		{
			CollectionReceiptsDetailCriteria _CollectionReceiptsDetailCriteria = new CollectionReceiptsDetailCriteria();
			return GetList(_CollectionReceiptsDetailCriteria, sortExpression, -1, -1);		
		}
		
        /// <summary>
        /// Gets a collection of CollectionReceiptsDetail objects according to the specified paging settings
        /// </summary>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns>A CollectionReceiptsDetailCollection object containing the list of CollectionReceiptsDetail objects according to the specified paging settings</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsDetailCollection GetList(int startRowIndex, int maximumRows)
		{
			CollectionReceiptsDetailCriteria _CollectionReceiptsDetailCriteria = new CollectionReceiptsDetailCriteria();
			return GetList(_CollectionReceiptsDetailCriteria, string.Empty,	startRowIndex, maximumRows);
		}
	
		/// <summary>
        /// Gets a collection of CollectionReceiptsDetail objects according to the specified critiera
        /// </summary>
        /// <param name="collectionreceiptsdetailCriteria"></param>
        /// <returns>A CollectionReceiptsDetailCollection object containing the list of CollectionReceiptsDetail objects according to the specified critiera</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsDetailCollection GetList(CollectionReceiptsDetailCriteria collectionreceiptsdetailCriteria)
		{
            return GetList(collectionreceiptsdetailCriteria, string.Empty, -1, -1);
		}
		/// <summary>
        /// Gets a collection of CollectionReceiptsDetail objects according to the specified critiera, sort expression, and page settings
        /// </summary>
        /// <param name="collectionreceiptsdetailCriteria"></param>
        /// <param name="sortExpression"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns>A CollectionReceiptsDetailCollection object containing the list of CollectionReceiptsDetail objects according to the specified critiera, sort expression, and page settings</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsDetailCollection GetList(CollectionReceiptsDetailCriteria collectionreceiptsdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{			
			// Sorting and paging both run in memory after the whole criteria result is loaded, so
			// the cost follows the full match count, not the page size.
			CollectionReceiptsDetailCollection myCollectionReceiptsDetailCollection = CollectionReceiptsDetailDB.GetList(collectionreceiptsdetailCriteria);		
			
			// A null or empty expression keeps the order returned by
			// CollectionReceiptsDetailDB.GetList.
			if (!string.IsNullOrEmpty(sortExpression))
				myCollectionReceiptsDetailCollection.Sort(new CollectionReceiptsDetailComparer(sortExpression));	
				
			// Paging applies only when both values are in range; a negative start, or a row count
			// of zero or less, returns the full list. Example: start 20 and max 10 return the
			// items at indexes 20 to 29, and a start past the end gives an empty collection.
			if (startRowIndex >= 0 && maximumRows > 0)
				return new CollectionReceiptsDetailCollection(myCollectionReceiptsDetailCollection.Skip(startRowIndex).Take(maximumRows).ToList<CollectionReceiptsDetail>());
		
			return myCollectionReceiptsDetailCollection;
		}

		/// <summary>
		/// Selects the number of collectionreceiptsdetail objects according to the specified criteria
        /// </summary>
        /// <param name="collectionreceiptsdetailCriteria"></param>
        /// <returns>The number of CollectionReceiptsDetail objects according to the specified critiera</returns>
		public static int SelectCountForGetList(CollectionReceiptsDetailCriteria collectionreceiptsdetailCriteria)
		{	
			// Counts with the same criteria but no paging, so a pager can use it as the total row
			// count.
			return CollectionReceiptsDetailDB.SelectCountForGetList(collectionreceiptsdetailCriteria);
		}

        /// <summary>
        /// Selects a single collectionreceiptsdetail object according to the specified id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A single CollectionReceiptsDetail object</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CollectionReceiptsDetail GetItem(int id)
		{
			return CollectionReceiptsDetailDB.GetItem(id);
		}
		#endregion
		#region Save, Delete methods
        /// <summary>
        /// Saves the supplied CollectionReceiptsDetail entity to the database. It also creates an audit log
        /// </summary>
        /// <param name="myCollectionReceiptsDetail"></param>
        /// <returns>The id of the saved entity.</returns>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CollectionReceiptsDetail myCollectionReceiptsDetail)
		{
			// Validation runs before any database work, so an invalid detail leaves no row and no
			// audit record.
			if (!myCollectionReceiptsDetail.Validate())
			{
				throw new InvalidSaveOperationException(
					"Can't save an invalid collectionreceiptsdetail. Please make sure Validate() returns true before you call Save.");
			}
            
            // Suppress runs the body outside any ambient transaction, so the save and each audit
            // write commit on their own. Complete does not undo earlier writes if a later step
            // throws.
            using (TransactionScope _TransactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run before the save. It reads the stored row through
                // GetItem to compare with the new values, and after the save both would match.
                if (myCollectionReceiptsDetail.mId != 0) AuditUpdate(myCollectionReceiptsDetail);
                int _Id = CollectionReceiptsDetailDB.Save(myCollectionReceiptsDetail);
                // Id still holds the caller's value here because it is assigned only on the next
                // line. The insert audit needs the id returned by the save, so it follows it.
                if (myCollectionReceiptsDetail.mId == 0) AuditInsert(myCollectionReceiptsDetail, _Id);
                myCollectionReceiptsDetail.mId = _Id;
                _TransactionScope.Complete();
                return _Id;
            }
		}

        /// <summary>
        /// Deletes the supplied CollectionReceiptsDetail entity in the database. It also creates an audit log
        /// </summary>
        /// <param name="myCollectionReceiptsDetail"></param>
        /// <returns>
        /// Returns the Id if operation successful, otherwise will return 0
        /// </returns>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(CollectionReceiptsDetail myCollectionReceiptsDetail)
		{
			// The delete audit is written only when the row was removed; a false result writes no
			// audit and returns 0.
			if (CollectionReceiptsDetailDB.Delete(myCollectionReceiptsDetail.mId) == true)
            {
                AuditDelete(myCollectionReceiptsDetail);
                return myCollectionReceiptsDetail.mId;
            }
            else
                return 0;
		}

		#endregion
		#region Audit
        /// <summary>
        /// Creates an audit log in the database when a new entity is created
        /// </summary>
        /// <param name="myCollectionReceiptsDetail"></param>
        /// <param name="id"></param>
        private static void AuditInsert(CollectionReceiptsDetail myCollectionReceiptsDetail, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myCollectionReceiptsDetail.mUserId;
            myAudit.mTableId = (short)Tables.COLLECTION_RECEIPTS_DETAIL;
            myAudit.mRowId = id; // Use new id                          
            myAudit.mActionId = (byte)DataActions.Insert;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Creates an audit log in the database when an entity is deleted
        /// </summary>
        /// <param name="myCollectionReceiptsDetail"></param>
        private static void AuditDelete(CollectionReceiptsDetail myCollectionReceiptsDetail)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myCollectionReceiptsDetail.mUserId;
            myAudit.mTableId = (short)Tables.COLLECTION_RECEIPTS_DETAIL;
            myAudit.mRowId = myCollectionReceiptsDetail.mId; // Use original id                          
            myAudit.mActionId = (byte)DataActions.Delete;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Creates an audit log in the database when an entity is modified
        /// </summary>
        /// <param name="myCollectionReceiptsDetail"></param>
        private static void AuditUpdate(CollectionReceiptsDetail myCollectionReceiptsDetail)
        {
            // check if there are any changed fields
            CollectionReceiptsDetail _myCollectionReceiptsDetailOriginal = GetItem(myCollectionReceiptsDetail.mId);

            // Compares the incoming entity with the stored one; a null result writes no audit
            // records.
            AuditCollection _myaudits = CollectionReceiptsDetailAudit.Audit(myCollectionReceiptsDetail, _myCollectionReceiptsDetailOriginal);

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
        private class CollectionReceiptsDetailComparer : System.Collections.Generic.IComparer<CollectionReceiptsDetail>
		{
			private string _sortColumn;
			private bool _reverse;
						
			public CollectionReceiptsDetailComparer(string sortExpression)
			{
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The trailing " desc" check ignores case, so "Field DESC" and "field desc" both
                // reverse the order.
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
            public int Compare(CollectionReceiptsDetail x, CollectionReceiptsDetail y)
			{
				int _result = 0;
				// Only the column FIELD, matched regardless of case, compares Remarks. Any other
				// column name makes every pair compare equal.
				switch(_sortColumn.ToUpperInvariant())
				{ 
                    case "FIELD":
                        // Ordinal comparison ignoring case; String.Compare puts a null Remarks
                        // before any non-null value.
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
    } // CollectionReceiptsDetail	
} // CollectionReceiptsDetail 
