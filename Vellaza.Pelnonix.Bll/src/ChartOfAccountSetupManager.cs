/*
 * Business layer for chart of account setup records that sits between callers and
 * ChartOfAccountSetupDB, adding in-memory sorting and paging to reads and audit logging to writes.
 * Every GetList overload funnels into the four-argument version, which loads the whole filtered
 * list from the database, optionally sorts it with the private comparer and then slices out a
 * page. Save validates the entity, writes either an update diff or an insert entry around the
 * database call, and stores the returned id back on the entity. Delete writes its audit entry only
 * after the database reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using System.Data.SqlClient;
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Bll
{
	/// <summary>
	/// The DataObject and DataObjectMethod attributes let design-time data source tools find this
	/// class; the methods marked true become the default select, update and delete operations.
	/// </summary>
	[DataObject]
	public static class ChartOfAccountSetupManager
	{

		#region Get Methods

		/// <summary>
		/// Passing -1 for both paging arguments makes the main overload skip slicing, so this
		/// returns every record matching empty criteria in database order.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static ChartOfAccountSetupCollection GetList()
		{
			var chartofaccountsetupCriteria = new ChartOfAccountSetupCriteria();
			return GetList(chartofaccountsetupCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ChartOfAccountSetupCollection GetList(string sortExpression)
		{
			var chartofaccountsetupCriteria = new ChartOfAccountSetupCriteria();
			return GetList(chartofaccountsetupCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ChartOfAccountSetupCollection GetList(int startRowIndex, int maximumRows)
		{
			var chartofaccountsetupCriteria = new ChartOfAccountSetupCriteria();
			return GetList(chartofaccountsetupCriteria, string.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ChartOfAccountSetupCollection GetList(ChartOfAccountSetupCriteria chartofaccountsetupCriteria)
		{
			return GetList(chartofaccountsetupCriteria, string.Empty, -1, -1);
		}


		/// <summary>
		/// Sorting and paging happen in memory after the full filtered set is loaded. Example:
		/// startRowIndex 20 and maximumRows 10 over 35 rows returns the rows at positions 20
		/// through 29 of the sorted list.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ChartOfAccountSetupCollection GetList(ChartOfAccountSetupCriteria chartofaccountsetupCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			var chartofaccountsetupCollection = ChartOfAccountSetupDB.GetList(chartofaccountsetupCriteria);

			// A null or empty sort expression keeps the order the database returned.
			if (!string.IsNullOrEmpty(sortExpression))
			{
				chartofaccountsetupCollection.Sort(new ChartOfAccountSetupComparer(sortExpression));
			}

			// Paging applies only when both values are usable; a negative start or a maximum of
			// zero or less returns the whole list, and a start past the end yields an empty
			// collection.
			if(startRowIndex >= 0 && maximumRows > 0)
			{
				return new ChartOfAccountSetupCollection(chartofaccountsetupCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			}
			return chartofaccountsetupCollection;
		}

		/// <summary>
		/// Counts through its own database call instead of the loaded list, so a paging control can
		/// get the total without GetList trimming it to one page.
		/// </summary>
		public static int SelectCountForGetList(ChartOfAccountSetupCriteria chartofaccountsetupCriteria)
		{
			return ChartOfAccountSetupDB.SelectCountForGetList(chartofaccountsetupCriteria);
		}
		
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ChartOfAccountSetup GetItem(int id)
		{
			return ChartOfAccountSetupDB.GetItem(id);
		}
		
		#endregion

		#region Save Methods

		/// <summary>
		/// Returns the id the database reports for the saved row; for a new record, where mId is 0,
		/// this is its new id, which is also written back to mId.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(ChartOfAccountSetup myChartOfAccountSetup)
		{
			// Validate Entity first: This is a good practice to employ for all Save methods.
			if (!myChartOfAccountSetup.Validate())
			{
				throw new InvalidSaveOperationException("Can't save an invalid chartofaccountsetup. Please make sure Validate() returns true before you call Save.");
			}
			// Suppress runs the body outside any ambient transaction, so the audit writes and the
			// save are not rolled back together if a later step fails.
			using (var tran = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// The old values must be read before the save; auditing afterwards would compare
				// the entity with its own freshly stored copy.
				if (myChartOfAccountSetup.mId != 0) AuditUpdate(myChartOfAccountSetup);

				var result = ChartOfAccountSetupDB.Save(myChartOfAccountSetup);

				// Insert auditing waits for the new id from the save, and runs before mId is
				// overwritten below, because mId still being 0 is what marks this as an insert.
				if (myChartOfAccountSetup.mId == 0) AuditInsert(myChartOfAccountSetup, result);

				myChartOfAccountSetup.mId = result;
				tran.Complete();

				return result;
			}
		}

		#endregion

		#region Delete Methods

		/// <summary>
		/// Returns the deleted id, or 0 when the database reports no deletion; the audit entry is
		/// written only on success.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete (ChartOfAccountSetup myChartOfAccountSetup)
		{
			if (ChartOfAccountSetupDB.Delete(myChartOfAccountSetup.mId))
			{
				AuditDelete(myChartOfAccountSetup);
				return myChartOfAccountSetup.mId;
			}
			return 0;
		}
		#endregion

		/// <summary>
		/// Orders entities by the column named in a sort expression, where a trailing " desc"
		/// reverses the order.
		/// </summary>
		private class ChartOfAccountSetupComparer : IComparer<ChartOfAccountSetup>
        {
            private readonly string _sortColumn;
            private readonly bool _reverse;

            public ChartOfAccountSetupComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The suffix test ignores case, so "Remarks DESC" also sorts descending; cutting
                // the five characters of " desc" turns "Remarks desc" (12 characters) into
                // "Remarks" (7).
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

            public int Compare(ChartOfAccountSetup x, ChartOfAccountSetup y)
            {

                int result = 0;
                // Only REMARKS and FIELD are recognised, and both compare mRemarks ordinally
                // ignoring case; any other column leaves result at 0, so every pair compares
                // equal.
                switch (_sortColumn.ToUpperInvariant())
                {
					case "REMARKS":
					case "FIELD":
					result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
					break;
                }

                // Flipping the sign turns an ascending result into a descending one, so 1 becomes
                // -1.
                int directionModifier = 1;
                if (_reverse)
                {
                    directionModifier = -1;
                }

                return result * directionModifier;
            }
        }

		#region Audit Methods

		/// <summary>
		/// Takes the id separately because the entity's mId is still 0 when this runs.
		/// </summary>
		private static void AuditInsert(ChartOfAccountSetup myChartOfAccountSetup, int id)
		{
			AuditManager.AuditInsert(
						false,
						myChartOfAccountSetup.mUserFullName,
						(int)AuditManager.AuditModel.ChartOfAccountSetup,
						id,
						"Insert"
			);
		}

		/// <summary>
		/// Uses mId, which still holds the deleted row's id because Delete does not clear it.
		/// </summary>
		private static void AuditDelete(ChartOfAccountSetup myChartOfAccountSetup)
		{
			AuditManager.AuditDelete(
						false,
						myChartOfAccountSetup.mUserFullName,
						(int)AuditManager.AuditModel.ChartOfAccountSetup,
						myChartOfAccountSetup.mId,
						"Delete"
			);
		}

		/// <summary>
		/// Compares the incoming entity with the stored row and saves each resulting audit entry; a
		/// null result from the comparison writes nothing.
		/// </summary>
		private static void AuditUpdate(ChartOfAccountSetup myChartOfAccountSetup)
		{
			// GetItem goes back to the database, so this is the row as it stands before the
			// pending save.
			var oldChartOfAccountSetup = GetItem(myChartOfAccountSetup.mId);

			var auditCollection = ChartOfAccountSetupAudit.Audit(myChartOfAccountSetup, oldChartOfAccountSetup);
			if (auditCollection != null)
			{
				foreach (var audit in auditCollection)
				{
					AuditManager.AuditSave(
						false,
						audit
					);
				}
			}
		}
		#endregion Audit Methods
	}
}
