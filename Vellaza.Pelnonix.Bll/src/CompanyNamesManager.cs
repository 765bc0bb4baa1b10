/*
 * Business layer for company name records that wraps CompanyNamesDB, adding in-memory sorting and
 * paging to list reads and audit logging to saves and deletes. Two currency methods pass straight
 * through to the data layer with no sorting, paging or auditing. Each GetList overload fills in
 * defaults and calls the four-argument version, which loads the filtered list, sorts it if asked
 * and then cuts out a page. Save validates first, audits an update before writing or an insert
 * after writing, and copies the returned id onto the entity.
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
using System.Data;

namespace Vellaza.Pelnonix.Bll
{
	/// <summary>
	/// These attributes let design-time data source tools list the class and use the methods
	/// flagged true as its default select, update and delete.
	/// </summary>
	[DataObject]
	public static class CompanyNamesManager
    {

        /// <summary>
        /// Hands the currency id and date straight to CompanyNamesDB and returns its rate
        /// unchanged; nothing is checked or cached here.
        /// </summary>
        public static double GetListCurrencyRate(int from_currency_by_id, DateTime date)
        {
            return CompanyNamesDB.GetListCurrencyRate(from_currency_by_id, date);
        }

        /// <summary>
        /// Builds default, empty criteria and returns the data layer's currency list without the
        /// sorting or paging GetList offers.
        /// </summary>
        public static CompanyNamesCollection GetListCurrency()
        {
            
            CompanyNamesCriteria companynamesCriteria = new CompanyNamesCriteria();            

            return CompanyNamesDB.GetListCurrency(companynamesCriteria);
        }

		#region Get Methods

		/// <summary>
		/// With -1 for both paging arguments, the main overload returns everything matching empty
		/// criteria, unsorted.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static CompanyNamesCollection GetList()
		{
			var companynamesCriteria = new CompanyNamesCriteria();
			return GetList(companynamesCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyNamesCollection GetList(string sortExpression)
		{
			var companynamesCriteria = new CompanyNamesCriteria();
			return GetList(companynamesCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyNamesCollection GetList(int startRowIndex, int maximumRows)
		{
			var companynamesCriteria = new CompanyNamesCriteria();
			return GetList(companynamesCriteria, string.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyNamesCollection GetList(CompanyNamesCriteria companynamesCriteria)
		{
			return GetList(companynamesCriteria, string.Empty, -1, -1);
		}


		/// <summary>
		/// The full filtered set is loaded before sorting and paging. Example: startRowIndex 0 and
		/// maximumRows 25 over 60 rows returns the first 25 rows after sorting.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyNamesCollection GetList(CompanyNamesCriteria companynamesCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			var companynamesCollection = CompanyNamesDB.GetList(companynamesCriteria);

			if (!string.IsNullOrEmpty(sortExpression))
			{
				companynamesCollection.Sort(new CompanyNamesComparer(sortExpression));
			}

			// A negative start or a maximum of zero or less turns paging off and returns the whole
			// list; a start beyond the last row gives an empty collection.
			if(startRowIndex >= 0 && maximumRows > 0)
			{
				return new CompanyNamesCollection(companynamesCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			}
			return companynamesCollection;
		}

		/// <summary>
		/// Queries the count separately from the database, so the total covers all matching rows,
		/// not one page.
		/// </summary>
		public static int SelectCountForGetList(CompanyNamesCriteria companynamesCriteria)
		{
			return CompanyNamesDB.SelectCountForGetList(companynamesCriteria);
		}
		
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyNames GetItem(int id)
		{
			return CompanyNamesDB.GetItem(id);
		}
		
		#endregion

		#region Save Methods

		/// <summary>
		/// Returns the database id of the saved row and also stores it in mId, which turns a new
		/// record (mId 0) into a known one.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(CompanyNames myCompanyNames)
		{
			// Validate Entity first: This is a good practice to employ for all Save methods.
			if (!myCompanyNames.Validate())
			{
				throw new InvalidSaveOperationException("Can't save an invalid companynames. Please make sure Validate() returns true before you call Save.");
			}
			// With Suppress the body runs outside any ambient transaction, so the audit entries
			// and the save each stand on their own.
			using (var tran = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// The stored values are read here, before the save overwrites them, so the diff
				// sees the real changes.
				if (myCompanyNames.mId != 0) AuditUpdate(myCompanyNames);

				var result = CompanyNamesDB.Save(myCompanyNames);

				// Runs after the save to get the new id but before mId is assigned, since the zero
				// check below that assignment would never match.
				if (myCompanyNames.mId == 0) AuditInsert(myCompanyNames, result);

				myCompanyNames.mId = result;
				tran.Complete();

				return result;
			}
		}

		#endregion

		#region Delete Methods

		/// <summary>
		/// Returns the id when the database reports the row deleted, otherwise 0, and audits only
		/// the successful case.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete (CompanyNames myCompanyNames)
		{
			if (CompanyNamesDB.Delete(myCompanyNames.mId))
			{
				AuditDelete(myCompanyNames);
				return myCompanyNames.mId;
			}
			return 0;
		}
		#endregion

		/// <summary>
		/// Sorts by a named column; a trailing " desc" in the expression reverses the order.
		/// </summary>
		private class CompanyNamesComparer : IComparer<CompanyNames>
        {
            private readonly string _sortColumn;
            private readonly bool _reverse;

            public CompanyNamesComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The " desc" check ignores case; on a match its five characters are stripped, so
                // "FIELD desc" leaves "FIELD".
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

            public int Compare(CompanyNames x, CompanyNames y)
            {

                int result = 0;
                // REMARKS and FIELD both compare mRemarks ordinally ignoring case; any other name
                // keeps result at 0 and treats all pairs as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
					case "REMARKS":
					case "FIELD":
					result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
					break;
                }

                // Reversing multiplies the result by -1, so -1 becomes 1.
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
		/// The id comes from the save's result because mId has not been set yet.
		/// </summary>
		private static void AuditInsert(CompanyNames myCompanyNames, int id)
		{
			AuditManager.AuditInsert(
						false,
						myCompanyNames.mUserFullName,
						(int)AuditManager.AuditModel.CompanyNames,
						id,
						"Insert"
			);
		}

		/// <summary>
		/// Reads mId, which Delete leaves set to the removed row's id.
		/// </summary>
		private static void AuditDelete(CompanyNames myCompanyNames)
		{
			AuditManager.AuditDelete(
						false,
						myCompanyNames.mUserFullName,
						(int)AuditManager.AuditModel.CompanyNames,
						myCompanyNames.mId,
						"Delete"
			);
		}

		/// <summary>
		/// Loads the stored row, diffs it against the incoming entity and saves each audit entry
		/// produced; a null diff writes nothing.
		/// </summary>
		private static void AuditUpdate(CompanyNames myCompanyNames)
		{
			var oldCompanyNames = GetItem(myCompanyNames.mId);

			var auditCollection = CompanyNamesAudit.Audit(myCompanyNames, oldCompanyNames);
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
