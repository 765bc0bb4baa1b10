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
	public static class AttachedFilesManager
	{

		#region Get Methods
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static AttachedFilesCollection GetList()
		{
			var o_myAttachedFilesCriteria = new AttachedFilesCriteria();

			return GetList(o_myAttachedFilesCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AttachedFilesCollection GetList(string sortExpression)
		{
			var o_myAttachedFilesCriteria = new AttachedFilesCriteria();

			return GetList(o_myAttachedFilesCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AttachedFilesCollection GetList(int startRowIndex, int maximumRows)
		{
			var o_myAttachedFilesCriteria = new AttachedFilesCriteria();

			return GetList(o_myAttachedFilesCriteria, string.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AttachedFilesCollection GetList(AttachedFilesCriteria attachedfilesCriteria)
		{
			return GetList(attachedfilesCriteria, string.Empty, -1, -1);
		}

		/// <summary>
		/// Sorting and paging happen in memory, after the data layer has returned every row that
		/// matches the criteria. A null or empty sortExpression keeps the order the data layer
		/// returned.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AttachedFilesCollection GetList(AttachedFilesCriteria attachedfilesCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			AttachedFilesCollection o_AttachedFilesCollection = AttachedFilesDB.GetList(attachedfilesCriteria);

			// define the Comparer when the user clicks the column header to sort the grid
			if (!string.IsNullOrEmpty(sortExpression))
			{
				o_AttachedFilesCollection.Sort(new AttachedFilesComparer(sortExpression));
			}

			// Paging applies only when startRowIndex is 0 or more and maximumRows is positive, so
			// the -1, -1 passed by the other overloads returns the whole list. Example:
			// startRowIndex 20 and maximumRows 10 return the 21st to 30th rows, and a start past
			// the end gives an empty collection.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
			    return new AttachedFilesCollection(o_AttachedFilesCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			}

			return o_AttachedFilesCollection;
		}

		/// <summary>
		/// This counts rows for the criteria alone. Sort and paging do not affect it, so it gives
		/// the total behind a paged GetList.
		/// </summary>
		public static int SelectCountForGetList(AttachedFilesCriteria attachedfilesCriteria)
		{
			return AttachedFilesDB.SelectCountForGetList(attachedfilesCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static AttachedFiles GetItem(int id)
		{

			return AttachedFilesDB.GetItem(id);
		}
		#endregion

		#region Save Methods
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(AttachedFiles myAttachedFiles)
		{
			if (myAttachedFiles.Validate() == false)
			{
				throw new InvalidSaveOperationException("Can't save an invalid attachedfiles. Please make sure Validate() returns true before you call Save.");
			}

			// Suppress runs the audit writes and the save outside any ambient transaction the
			// caller holds, so a rollback by the caller does not undo them.
			using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
			{
			    // If the record is being updated, it calls His Method to check if the record must be audited.
			    // The AuditUpdate audits only the fields that are modified and the value is changed.
                if (myAttachedFiles.mId != 0) AuditUpdate(myAttachedFiles);

			    // AuditUpdate has to run before this save, because it reads the stored values
			    // through GetItem, and after the save those would already equal the new ones.
			    var id = AttachedFilesDB.Save(myAttachedFiles);

                // If it is a new record, it creates a record in the audit database with the ID (from the table) 
                // and the table id.
                if (myAttachedFiles.mId == 0) AuditInsert(myAttachedFiles, id);

				// mId changes only here, after the insert check above, so a new record still shows
				// mId 0 when AuditInsert is chosen.
				myAttachedFiles.mId = id;
				ts.Complete();
				return id;
			}
		}
		#endregion

		#region Delete Methods
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(AttachedFiles myAttachedFiles)
		{
			// The audit entry is written only when the data layer reports a deletion; otherwise 0
			// is returned.
			if (AttachedFilesDB.Delete(myAttachedFiles.mId))
			{
				AuditDelete(myAttachedFiles);
				return myAttachedFiles.mId;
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
        private static void AuditInsert(AttachedFiles myAttachedFiles, int id)
        {
            // 1002 is the same value AuditDelete passes, so keep the two in step.
            AuditManager.AuditInsert(false, myAttachedFiles.mUserFullName, (int)Tables.qtPr_AttachedFiles, id, "Insert");
        }
        #endregion

		#region AuditDelete
        /// <summary>
        /// AuditDelete is the reverse of AuditInsert.
        /// </summary>
        private static void AuditDelete(AttachedFiles myAttachedFiles)
        {
            AuditManager.AuditDelete(false, myAttachedFiles.mUserFullName, (int)Tables.qtPr_AttachedFiles, myAttachedFiles.mId, "Delete");
        }
        #endregion

        #region AuditUpdate
        /// <summary>
        /// AuditUpdate only stores the record of the fields that are changed, making the audit storage compact and efficient. 
        /// </summary>
        private static void AuditUpdate(AttachedFiles myAttachedFiles)
        {
            var o_Original_Values = GetItem(myAttachedFiles.mId);
            // A null result writes no audit records.
            var o_Audit_Records = AttachedFilesAudit.Audit(myAttachedFiles, o_Original_Values);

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
        private class AttachedFilesComparer : IComparer<AttachedFiles>
		{
			private readonly string _sortColumn;
			private readonly bool _reverse;

			public AttachedFilesComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// The suffix test ignores case, so "FIELD desc" and "field DESC" both reverse. The
				// next line then strips those five characters, leaving "FIELD".
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
				_sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
			}

			public int Compare(AttachedFiles x, AttachedFiles y)
			{
				var returnValue = 0;

				// Only the column name FIELD, in any case, compares by mRemarks. Any other name
				// compares every pair as equal.
				if (_sortColumn.ToUpperInvariant() == "FIELD") returnValue = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);

				var reverseMultiplier = 1;
				if (_reverse) { reverseMultiplier = -1; }

				return returnValue * reverseMultiplier;
			}
		}
		#endregion
	}
}
