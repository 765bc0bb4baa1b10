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
	/// [Required] The BudgetRequestManager manager class executes <c>BudgetRequest</c> business logic and rules as well as coordinates <c>BudgetRequest</c> transactions with the database.
	/// </summary>
	[DataObject]
	public static class BudgetRequestManager  
	{

        #region Get Transaction Number Method
        /// <summary>
        /// Gets the new transaction number of an item.
        /// </summary>
        /// <param name='user_id'>The user id.</param>
        /// <param name='module_id'>The module id.</param>
        /// <param name='project_id'>The project id.</param>
        /// <returns>The new transaction number.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static string NewTransactionNo(int user_id, int module_id, int project_id)
        {
            return BudgetRequestDB.NewTransactionNo(user_id, module_id, project_id);
        }

        #endregion

      

		#region Get Methods
		/// <summary>
		/// Returns the signatories of <see cref="BudgetRequest"/>.
		/// </summary>
        public static BudgetRequestCollection GetListBudgetRequestSignatories()
        {
            return BudgetRequestDB.GetListBudgetRequestSignatories();
        }        
		
		/// <summary>
		/// Returns all items of the <see cref="BudgetRequest"/> class.
		/// </summary>
        /// <returns>A <see cref="BudgetRequestCollection"/> containing all <see cref="BudgetRequest"/>.</returns>
		public static BudgetRequestCollection GetList()
		{
			BudgetRequestCriteria budgetrequestCriteria = new BudgetRequestCriteria();
			return GetList(budgetrequestCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Returns all items of the <see cref="BudgetRequest"/> class.
		/// </summary>
		/// <param name="sortExpression">Sort expression.</param>
		/// <returns>A <see cref="BudgetRequestCollection"/> containing all <see cref="BudgetRequest"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestCollection GetList(string sortExpression)
		{
			BudgetRequestCriteria budgetrequestCriteria = new BudgetRequestCriteria();
			return GetList(budgetrequestCriteria, sortExpression, -1, -1);
		}

		/// <summary>
		/// Returns all items of the <see cref="BudgetRequest"/> class.
		/// </summary>
		/// <param name="startRowIndex">Start row index.</param>
		/// <param name="maximumRows">Maximum number of rows.</param>
		/// <returns>A <see cref="BudgetRequestCollection"/> containing all <see cref="BudgetRequest"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestCollection GetList(int startRowIndex, int maximumRows)
		{
			BudgetRequestCriteria budgetrequestCriteria = new BudgetRequestCriteria();
			return GetList(budgetrequestCriteria, string.Empty, startRowIndex, maximumRows);
		}

		/// <summary>
		/// Returns all items of the <see cref="BudgetRequest"/> class.
		/// </summary>
		/// <param name="budgetrequestCriteria">Selection criteria.</param>
		/// <returns>A <see cref="BudgetRequestCollection"/> containing all <see cref="BudgetRequest"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestCollection GetList(BudgetRequestCriteria budgetrequestCriteria)
		{
			return GetList(budgetrequestCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Returns all items of the <see cref="BudgetRequest"/> class.
		/// </summary>
		/// <param name="budgetrequestCriteria">Selection criteria.</param>
		/// <param name="sortExpression">Sort expression.</param>
		/// <param name="startRowIndex">Start row index.</param>
		/// <param name="maximumRows">Maximum number of rows.</param>
		/// <returns>A <see cref="BudgetRequestCollection"/> containing all <see cref="BudgetRequest"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequestCollection GetList(BudgetRequestCriteria budgetrequestCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
		    // The full list is fetched, then sorted before paging so each page is a slice of the
		    // sorted order.
		    BudgetRequestCollection collection = BudgetRequestDB.GetList(budgetrequestCriteria);

			if (!string.IsNullOrEmpty(sortExpression))
				collection.Sort(new BudgetRequestComparer(sortExpression));

			// Paging applies only when the start is non-negative and the maximum is positive.
			// Example: start 0 with maximum 25 returns the first 25 requests.
			if (startRowIndex >= 0 && maximumRows > 0)
				return new BudgetRequestCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
			else
				return collection;
		}

		/// <summary>
		/// This method simply calls BudgetRequestDB.SelectCountForGetList
		/// </summary>
		/// <returns>Total rows of the records.</returns>
		public static int SelectCountForGetList(BudgetRequestCriteria budgetrequestCriteria)
		{
			return BudgetRequestDB.SelectCountForGetList(budgetrequestCriteria);
		}

		/// <summary>
		/// Returns an item of the <see cref="BudgetRequest"/> class.
		/// </summary>
		/// <param name="id">The value of the id.</param>
		/// <returns>A <see cref="BudgetRequest"/>.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static BudgetRequest GetItem(int id)
		{
			return BudgetRequestDB.GetItem(id);
		}

		
		#endregion

		#region Save/Delete Methods

		/// <summary>
		/// Save or update <see cref="BudgetRequest"/> instance.
		/// </summary>
		/// <param name="myBudgetRequest">An instance of the <see cref="BudgetRequest"/> class.</param>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(BudgetRequest myBudgetRequest)
		{
			if (!myBudgetRequest.Validate())
			{
				throw new InvalidSaveOperationException("Can't save an invalid budgetrequest. " + "Please make sure Validate() returns true before you call Save.");
			}

			// Suppress runs every call below outside any ambient transaction. Each save commits on
			// its own, so an exception part-way leaves the earlier writes in place.
			using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// For an existing request, the change message and the update audit run before
				// Save. This way the audit compares against the row as still stored.
				if (myBudgetRequest.mId != 0) 
                {
                    Vellaza.Pelnonix.Utilities.MessageUtil.TransactChanged(myBudgetRequest.mNumber);
                    AuditUpdate(myBudgetRequest);
                }

				// result is the request's row id. For a new request it is the only source of the
				// id that the details and attachments below are tied to.
				int result = BudgetRequestDB.Save(myBudgetRequest);

                // Each detail is tied to the saved request id and given the request's user id,
                // which its own audit records use. Saving through BudgetRequestDetailManager
                // validates and audits every detail separately. An invalid detail throws out of
                // this method after the request row has been written.
                if (myBudgetRequest.mBudgetRequestDetailCollection != null)
                {
                    foreach (BudgetRequestDetail myBudgetRequestDetail in myBudgetRequest.mBudgetRequestDetailCollection)
                    {
                        myBudgetRequestDetail.mBudgetRequestId = result;
                        myBudgetRequestDetail.mUserId = myBudgetRequest.mUserId;
                        BudgetRequestDetailManager.Save(myBudgetRequestDetail);
                    }
                }

                // Deleted details receive the user id only, so that their delete audits record the
                // right user.
                if (myBudgetRequest.mDeletedBudgetRequestDetailCollection != null)
                {
                    foreach (BudgetRequestDetail myBudgetRequestDetail in myBudgetRequest.mDeletedBudgetRequestDetailCollection)
                    {
                        myBudgetRequestDetail.mUserId = myBudgetRequest.mUserId;
                        BudgetRequestDetailManager.Delete(myBudgetRequestDetail);
                    }
                }



                // Attachments are linked to the request by setting mRowId to the saved id.
                if (myBudgetRequest.mAttachedFilesCollection != null)
                {
                    foreach (Vellaza.Pelnonix.BusinessEntities.AttachedFiles myAttachedFile in myBudgetRequest.mAttachedFilesCollection)
                    {
                        myAttachedFile.mRowId = result;
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Save(myAttachedFile);
                    }
                }

                /* delete attachment */
                if (myBudgetRequest.mDeletedAttachedFilesCollection != null)
                {
                    foreach (Vellaza.Pelnonix.BusinessEntities.AttachedFiles myAttachedFile in myBudgetRequest.mDeletedAttachedFilesCollection)
                    {
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Delete(myAttachedFile);
                    }
                }

                // Runs on every save in which mCancelledBy is non-empty. It uses the id as passed
                // in, because mId is not updated until later.
                if (!string.IsNullOrEmpty(myBudgetRequest.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myBudgetRequest.mUserId, myBudgetRequest.mId, string.Format("{0} {1}", myBudgetRequest.mNumber, Solrenex.Audit.NotificationLogsMessages.transaction_cancelled), Modules.BudgetRequest.ToString(), Solrenex.Audit.NotificationLogsMessages.transaction);
                }
                // mId is still the incoming value here, so this branch covers new requests only.
                if (myBudgetRequest.mId == 0)
                {
                    AuditInsert(myBudgetRequest, result);

                    // Reloads the saved row so that the saved message and the posted notification
                    // use mNumber as stored, not the value passed in.
                    BudgetRequest budgetrequest = GetItem(result);
                    Vellaza.Pelnonix.Utilities.MessageUtil.TransactSaved(budgetrequest.mNumber);

                    NotificationLogsDB.SaveNotif(myBudgetRequest.mUserId, result, string.Format("{0} {1}", budgetrequest.mNumber, Solrenex.Audit.NotificationLogsMessages.transaction_posted), Modules.BudgetRequest.ToString(), Solrenex.Audit.NotificationLogsMessages.transaction);
                }
				// Written back last because the checks above depend on the original mId.
				myBudgetRequest.mId = result;

				transaction.Complete();
				return result;
			}
		}

		/// <summary>
		/// Delete a <see cref="BudgetRequest"/> instance.
		/// </summary>
		/// <param name="myBudgetRequest">An instance of the <see cref="BudgetRequest"/> class.</param>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(BudgetRequest myBudgetRequest)
		{
			// The delete audit is written only when the data layer reports the row deleted.
			// Returns the id on success and 0 otherwise.
			if(BudgetRequestDB.Delete(myBudgetRequest.mId))
			{
                AuditDelete(myBudgetRequest);
				return myBudgetRequest.mId;
			}
			return 0;
		}
		#endregion

        #region Print Update
        /// <summary>
        /// Writes the print update first and audits only if the data layer reports success. Returns
        /// the id on success and 0 otherwise.
        /// </summary>
        public static int PrintUpdate(BudgetRequest myBudgetRequest)
        {
            if (BudgetRequestDB.PrintUpdate(myBudgetRequest.mId))
            {
                AuditUpdate(myBudgetRequest);
                return myBudgetRequest.mId;
            }
            return 0;
        }
        #endregion


        #region Audit Methods
        /// <summary>
        /// Logs against the id passed in, because mId is still 0 when this runs for a new request.
        /// </summary>
        private static void AuditInsert(BudgetRequest myBudgetRequest, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myBudgetRequest.mUserId;
            myAudit.mTableId = (short)Tables.syBa_BudgetRequest;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)ActionsDone.Insert_1;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(BudgetRequest myBudgetRequest)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myBudgetRequest.mUserId;
            myAudit.mTableId = (short)Tables.syBa_BudgetRequest;
            myAudit.mRowId = myBudgetRequest.mId;
            myAudit.mActionId = (byte)ActionsDone.Delete_3;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Reads the row as currently stored and saves one audit record per entry the diff returns.
        /// Nothing is saved when the diff returns null.
        /// </summary>
        private static void AuditUpdate(BudgetRequest myBudgetRequest)
        {
            BudgetRequest oldBudgetRequest = GetItem(myBudgetRequest.mId);

            AuditCollection myAuditCollection = Solrenex.Audit.BudgetRequestAudit.Audit(myBudgetRequest, oldBudgetRequest);
            if (myAuditCollection != null)
            {
                foreach (Audit myAudit in myAuditCollection)
                {
                    AuditManager.Save(myAudit);
                }
            }
        }
        #endregion

		#region BudgetRequestComparer
		/// <summary>
		/// This inner class is used to sort BudgetRequest.
		/// </summary>
		private class BudgetRequestComparer : IComparer<BudgetRequest>
		{
			#region Constructor
			/// <summary>
			/// Initializes a new instance of the BudgetRequestComparer class with sort experession.
			/// </summary>
			/// <param name="sortExpression">Sort expression.</param>
			public BudgetRequestComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// A trailing " desc", in any letter case, sets reverse order and is cut off to
				// leave the column name. An empty expression has already been replaced by
				// "field_name desc".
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
			public int Compare(BudgetRequest x, BudgetRequest y)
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
