using System;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using System.Transactions;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Vellaza.Solrenex.Bll
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	/// <summary>
	/// [Required] The BudgetRequestDetailManager manager class executes <c>BudgetRequestDetail</c> business logic and rules as well as coordinates <c>BudgetRequestDetail</c> transactions with the database.
	/// </summary>
	[DataObject]
	public static class BudgetRequestDetailManager  
	{
      

		#region Get Methods
		/// <summary>
		/// Returns all items of the <see cref="BudgetRequestDetail"/> class.
		/// </summary>
		/// <returns>A <see cref="BudgetRequestDetailCollection"/> containing all <see cref="BudgetRequestDetail"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static BudgetRequestDetailCollection GetList()
		{
			BudgetRequestDetailCriteria budgetrequestdetailCriteria = new BudgetRequestDetailCriteria();
			// Passing -1 for both start row and maximum rows turns paging off, so the whole list
			// comes back.
			return GetList(budgetrequestdetailCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Returns all items of the <see cref="BudgetRequestDetail"/> class.
		/// </summary>
		/// <param name="sortExpression">Sort expression.</param>
		/// <returns>A <see cref="BudgetRequestDetailCollection"/> containing all <see cref="BudgetRequestDetail"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestDetailCollection GetList(string sortExpression)
		{
			BudgetRequestDetailCriteria budgetrequestdetailCriteria = new BudgetRequestDetailCriteria();
			return GetList(budgetrequestdetailCriteria, sortExpression, -1, -1);
		}

		/// <summary>
		/// Returns all items of the <see cref="BudgetRequestDetail"/> class.
		/// </summary>
		/// <param name="startRowIndex">Start row index.</param>
		/// <param name="maximumRows">Maximum number of rows.</param>
		/// <returns>A <see cref="BudgetRequestDetailCollection"/> containing all <see cref="BudgetRequestDetail"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestDetailCollection GetList(int startRowIndex, int maximumRows)
		{
			BudgetRequestDetailCriteria budgetrequestdetailCriteria = new BudgetRequestDetailCriteria();
			return GetList(budgetrequestdetailCriteria, string.Empty, startRowIndex, maximumRows);
		}

		/// <summary>
		/// Returns all items of the <see cref="BudgetRequestDetail"/> class.
		/// </summary>
		/// <param name="budgetrequestdetailCriteria">Selection criteria.</param>
		/// <returns>A <see cref="BudgetRequestDetailCollection"/> containing all <see cref="BudgetRequestDetail"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestDetailCollection GetList(BudgetRequestDetailCriteria budgetrequestdetailCriteria)
		{
			return GetList(budgetrequestdetailCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Returns all items of the <see cref="BudgetRequestDetail"/> class.
		/// </summary>
		/// <param name="budgetrequestdetailCriteria">Selection criteria.</param>
		/// <param name="sortExpression">Sort expression.</param>
		/// <param name="startRowIndex">Start row index.</param>
		/// <param name="maximumRows">Maximum number of rows.</param>
		/// <returns>A <see cref="BudgetRequestDetailCollection"/> containing all <see cref="BudgetRequestDetail"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestDetailCollection GetList(BudgetRequestDetailCriteria budgetrequestdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
		    // The full list for the criteria is fetched first, then sorted and paged in memory.
		    // SelectCountForGetList gives the total row count a pager needs.
		    BudgetRequestDetailCollection collection = BudgetRequestDetailDB.GetList(budgetrequestdetailCriteria);

			// Sorting happens before paging, so a page is a slice of the sorted list.
			if (!string.IsNullOrEmpty(sortExpression))
				collection.Sort(new BudgetRequestDetailComparer(sortExpression));

			// Paging needs both a non-negative start and a positive maximum; otherwise the whole
			// collection is returned. Example: start 20 with maximum 10 returns items 21 to 30. It
			// returns fewer if the list is shorter, and an empty collection if it holds 20 or
			// fewer.
			if (startRowIndex >= 0 && maximumRows > 0)
				return new BudgetRequestDetailCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
			else
				return collection;
		}

		/// <summary>
		/// This method simply calls BudgetRequestDetailDB.SelectCountForGetList
		/// </summary>
		/// <returns>Total rows of the records.</returns>
		public static int SelectCountForGetList(BudgetRequestDetailCriteria budgetrequestdetailCriteria)
		{
			return BudgetRequestDetailDB.SelectCountForGetList(budgetrequestdetailCriteria);
		}

		/// <summary>
		/// Returns an item of the <see cref="BudgetRequestDetail"/> class.
		/// </summary>
		/// <param name="id">The value of the id.</param>
		/// <returns>A <see cref="BudgetRequestDetail"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestDetail GetItem(int id)
		{
			return BudgetRequestDetailDB.GetItem(id);
		}

		
		#endregion

		#region Save/Delete Methods

		/// <summary>
		/// Save or update <see cref="BudgetRequestDetail"/> instance.
		/// </summary>
		/// <param name="myBudgetRequestDetail">An instance of the <see cref="BudgetRequestDetail"/> class.</param>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(BudgetRequestDetail myBudgetRequestDetail)
		{
			// Validation runs before anything is written or audited.
			if (!myBudgetRequestDetail.Validate())
			{
				throw new InvalidSaveOperationException("Can't save an invalid budgetrequestdetail. " + "Please make sure Validate() returns true before you call Save.");
			}

			// Suppress runs the audit and save calls outside any ambient transaction. Each call
			// commits on its own, and a caller's transaction scope does not cover them.
			using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// The update audit diffs the new values against the stored row. It must therefore
				// run before Save overwrites that row.
				if (myBudgetRequestDetail.mId != 0) 
                    AuditUpdate(myBudgetRequestDetail);

				int result = BudgetRequestDetailDB.Save(myBudgetRequestDetail);

                // mId still holds the incoming value here, so zero means a new row. The insert
                // audit is given the id that Save returned.
                if (myBudgetRequestDetail.mId == 0) 
                    AuditInsert(myBudgetRequestDetail, result);

				// Written back only after both audit checks, because both rely on the original
				// mId.
				myBudgetRequestDetail.mId = result;

				transaction.Complete();
				return result;
			}
		}

		/// <summary>
		/// Delete a <see cref="BudgetRequestDetail"/> instance.
		/// </summary>
		/// <param name="myBudgetRequestDetail">An instance of the <see cref="BudgetRequestDetail"/> class.</param>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(BudgetRequestDetail myBudgetRequestDetail)
		{
			// The delete audit is written only when the data layer reports the row deleted.
			// Returns the id on success and 0 otherwise.
			if(BudgetRequestDetailDB.Delete(myBudgetRequestDetail.mId))
			{
                AuditDelete(myBudgetRequestDetail);
				return myBudgetRequestDetail.mId;
			}
			return 0;
		}
		#endregion

        #region Audit Methods
        /// <summary>
        /// Logs against the id passed in, because mId is still 0 when this runs for a new row.
        /// </summary>
        private static void AuditInsert(BudgetRequestDetail myBudgetRequestDetail, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myBudgetRequestDetail.mUserId;
            myAudit.mTableId = (short)Tables.syBa_BudgetRequestDetail;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)ActionsDone.Insert_1;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(BudgetRequestDetail myBudgetRequestDetail)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myBudgetRequestDetail.mUserId;
            myAudit.mTableId = (short)Tables.syBa_BudgetRequestDetail;
            myAudit.mRowId = myBudgetRequestDetail.mId;
            myAudit.mActionId = (byte)ActionsDone.Delete_3;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Reads the row as currently stored and saves one audit record per entry the diff returns.
        /// Nothing is saved when the diff returns null.
        /// </summary>
        private static void AuditUpdate(BudgetRequestDetail myBudgetRequestDetail)
        {
            BudgetRequestDetail oldBudgetRequestDetail = GetItem(myBudgetRequestDetail.mId);

            AuditCollection myAuditCollection = Solrenex.Audit.BudgetRequestDetailAudit.Audit(myBudgetRequestDetail, oldBudgetRequestDetail);
            if (myAuditCollection != null)
            {
                foreach (Audit myAudit in myAuditCollection)
                {
                    AuditManager.Save(myAudit);
                }
            }
        }
        #endregion

		#region BudgetRequestDetailComparer
		/// <summary>
		/// This inner class is used to sort BudgetRequestDetail.
		/// </summary>
		private class BudgetRequestDetailComparer : IComparer<BudgetRequestDetail>
		{
			#region Constructor
			/// <summary>
			/// Initializes a new instance of the BudgetRequestDetailComparer class with sort experession.
			/// </summary>
			/// <param name="sortExpression">Sort expression.</param>
			public BudgetRequestDetailComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// A trailing " desc", in any letter case, sets reverse order and is cut off to
				// leave the column name. Example: "mNumber DESC" gives column "mNumber", reversed.
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
				_sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
			}
			#endregion

			#region Method Implementations
			/// <summary>
			/// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
			/// </summary>
			/// <param name="x">The first object to compare.</param>
			/// <param name="y">The second object to compare.</param>
			/// <returns>Less than zero if x is less than y. 
			/// Zero if x equals y. 
			/// Greater than zero if x is greater than y. </returns>
			public int Compare(BudgetRequestDetail x, BudgetRequestDetail y)
			{
				int returnValue = 0;

				switch (_sortColumn.ToLowerInvariant())
				{
					default:
						break;
				}
				return returnValue * (_reverse ? -1 : 1);
			}
			#endregion

			#region Private Fields
			private string _sortColumn;
			private bool _reverse;
			#endregion
		}
		#endregion
	}
}
