#region Using Directives

using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Audit;

#endregion

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// This class lets you perform various action with the Branch business class and the collection of Branch called BranchCollection.
    /// You can fetch a list of or single Branch, save, update and delete Branch object to the database.
    /// </summary>
	[DataObject(true)]
    public static class BranchManager
    {
		#region Selecting


		#region NO CRITERIA

		#region GetList

        /// <summary>
        /// Fetches the list of branch without filter.
        /// </summary>
        /// <returns>A collection of Branch objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static BranchCollection GetList()
		{
			// The empty criteria and -1 paging values ask the full GetList overload for every
			// record, unsorted and unpaged.
			BranchCriteria branchCriteria = new BranchCriteria();
			return GetList(branchCriteria, string.Empty, -1, -1);
		}

		/// <summary>
        /// Fetches the list of branch without filter.
        /// </summary>
        /// <param name="sortExpression">Sort expression to sort the records in the collection.</param>
        /// <returns>A collection of Branch objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BranchCollection GetList(string sortExpression)
        { 
			BranchCriteria branchCriteria = new BranchCriteria();
			// Passing -1 for both paging values returns the whole sorted collection.
			return GetList(branchCriteria, sortExpression, -1, -1);
		}

		/// <summary>
        /// Fetches the list of branch without filter.
        /// </summary>
        /// <param name="startRowIndex">Start row index (0 is the first).</param>
        /// <param name="maximumRows">Number of total records to fetch.</param>
        /// <returns>A collection of Branch objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BranchCollection GetList(int startRowIndex, int maximumRows)
		{
			BranchCriteria branchCriteria = new BranchCriteria();
			// No filter is applied, so paging runs over every record.
			return GetList(branchCriteria, string.Empty, startRowIndex, maximumRows);
		}

		#endregion

		#endregion

		#region WITH CRITERIA

		#region GetList

		/// <summary>
        /// Fetches the list of branch. Filtered with branchCriteria.
        /// </summary>
        /// <param name="branchCriteria">An BranchCriteria object with the filter.</param>
        /// <returns>A collection of Branch objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BranchCollection GetList(BranchCriteria branchCriteria)
		{
			// An empty sort expression keeps the order in which the data layer returned the
			// records.
			return GetList(branchCriteria, string.Empty, -1, -1);
		}

		/// <summary>
        /// Fetches the list of branch. Filtered with branchCriteria and sorted by sortExpression.
        /// </summary>
        /// <param name="branchCriteria">An BranchCriteria object with the filter.</param>
        /// <param name="sortExpression">Sort expression to sort the records in the collection.</param>
        /// <returns>A collection of Branch objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BranchCollection GetList(BranchCriteria branchCriteria, string sortExpression,
															int startRowIndex, int maximumRows)
		{
			// The whole filtered set is loaded before sorting and paging, so both run in memory on
			// the full result.
			BranchCollection collection = BranchDB.GetList(branchCriteria);

			// A null or empty expression leaves the data-layer order as it is.
			if (!string.IsNullOrEmpty(sortExpression))
			{
				collection.Sort(new BranchComparer(sortExpression));
			}

			// Paging applies only when both values are in range. A negative start or a zero or
			// negative maximum returns the full collection. For example, start 10 with maximum 5
			// returns items 10 to 14; a start past the end returns an empty collection.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
				// The page is copied into a new collection, so changing it does not change the
				// collection that was loaded.
				return new BranchCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
			}
			else
			{
				return collection;
			}
		}

		/// <summary>
		/// The count comes from the data layer with the same criteria but no paging, so a caller
		/// can size its pages from it.
		/// </summary>
		public static int SelectCountForGetList(BranchCriteria branchCriteria)
		{
			return BranchDB.SelectCountForGetList(branchCriteria);
		}
		#endregion

		#endregion

		#region GetItem
		/// <summary>
        /// Returns a Branch object that has the id.
        /// </summary>
        /// <param name="id">Identification number of Branch</param>
        /// <returns>An Branch object</returns>
        /// <remarks>An Branch object.</remarks>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static Branch GetItem(int id)
		{
			// Whatever the data layer returns for an unknown id is passed through unchanged.
			return BranchDB.GetItem(id);
		}
		#endregion

		#endregion  //Selecting


		#region Saving
		
		/// <summary>
        /// Saves a branch into the database.
        /// </summary>
        /// <param name="myBranch">Branch class</param>
        /// <returns>The Identity of the Branch record in the database.</returns>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(Branch myBranch)
		{            
			//validate first.
			if (!myBranch.Validate())
			{
				// Validation runs before any audit or database call, so an invalid branch writes
				// nothing.
				throw new InvalidSaveOperationException("Can't save an invalid branch. Please make sure Validate() returns true before you call Save.");
			}

			// Suppress runs the audit and save calls outside any ambient transaction the caller
			// may hold.
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			{
                //for updating id not equal to 0
                //compare new values to old then make an entry to audit table.
                if (myBranch.mId != 0)
                    AuditUpdate(myBranch);

				// The update audit above has to run before this call, because it reads the stored
				// row to compare against and the save overwrites that row.
				int id = BranchDB.Save(myBranch);

                //for adding id = mId = 0
                if (myBranch.mId == 0)
                    AuditInsert(myBranch, id);

				// The id is assigned only after the insert check above, because that check relies
				// on mId still being 0 for a new record.
				myBranch.mId = id;
				scope.Complete();
				return id;
			}
		}
		#endregion // Saving

		#region Deleting

		/// <summary>
        /// Deletes a branch from the database.
        /// </summary>
        /// <param name="myBranch">Branch class</param>
        /// <returns>The Identity of the Branch record deleted in the database.</returns>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(Branch myBranch)
		{
			// An audit entry is written and the id returned only when the data layer reports that
			// the delete succeeded; otherwise the result is 0.
			if (BranchDB.Delete(myBranch.mId))
            {
                AuditDelete(myBranch);

				return myBranch.mId;
            }
			else
				return 0;
		}
		#endregion // Deleting

		#region Auditing

        /// <summary>
        /// Inserts an entry about the record that has been inserted.
        /// </summary>
        /// <param name="myBranch">Branch class</param>
        static void AuditInsert(Branch myBranch, int id)
        {
            // The id passed in is the one returned by the save, because mId is still 0 at this
            // point.
            AuditManager.AuditInsert(false, myBranch.mUserFullName, (int)Tables.qaQt_Branch, id, "Insert");
        }



        /// <summary>
        /// Inserts an entry about the record that has been deleted.
        /// </summary>
        /// <param name="myBranch">Branch class</param>
        static void AuditDelete(Branch myBranch)
        {
            AuditManager.AuditDelete(false, myBranch.mUserFullName, (int)Tables.qaQt_Branch, myBranch.mId, "Delete");
        }

        /// <summary>
        /// Inserts an entry about the record that has been updated.
        /// </summary>
        /// <param name="myBranch">Branch class</param>
        static void AuditUpdate(Branch myBranch)
        {
            // This reads the row as it is currently stored so the audit can compare it with the
            // incoming values.
            Branch nBranch = GetItem(myBranch.mId);
            AuditCollection nAuditCollection = BranchAudit.Audit(myBranch, nBranch);

            // A null collection means no audit entries are saved.
            if (nAuditCollection != null)
            {
                foreach (BusinessEntities.Audit nAudit in nAuditCollection)
                {
                    AuditManager.AuditSave(false, nAudit);
                }
            }
        }

        #endregion // Auditing

        /// <summary>
        /// This class is used for sorting.
        /// </summary>
		private class BranchComparer : IComparer<Branch>
		{
			private string _sortColumn;
			private Boolean _reverse;

			/// <summary>
			/// The sort expression takes the form "column" or "column desc", and the comparison
			/// ignores case.
			/// </summary>
			public BranchComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// Because the check looks for a leading space, an expression that is exactly
				// "desc" sorts ascending.
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

				if (_reverse)
				{
					// Five characters are removed, the length of " desc". For example, "Field
					// desc" becomes "Field".
					_sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
				}
				else
				{
					_sortColumn = sortExpression;
				}
			}

			public int Compare(Branch x, Branch y)
			{
				int value = 0;
				// Only the column name FIELD compares anything, and it uses mRemarks; any other
				// name leaves every pair equal.
				switch (_sortColumn.ToUpperInvariant())
				{
					case "REMARKS":
					case "FIELD":
						value = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
						break;
				}

				int multipler = 1;
                if (_reverse)
                {
                    multipler = -1;
                }

                // Negating the result reverses the order. An equal pair stays 0 in either
                // direction.
                return value * multipler;
			}
		}
    }
}
