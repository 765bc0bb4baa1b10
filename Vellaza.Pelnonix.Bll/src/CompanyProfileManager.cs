/*
 * Business layer for company profile records that wraps CompanyProfileDB, adding in-memory sorting
 * and paging to reads and audit logging to writes. All GetList overloads route to the
 * four-argument version, which loads the filtered list, sorts it through the private comparer when
 * an expression is given and then slices out a page. Save validates the entity and runs its audit
 * steps and the database save inside one transaction scope, then writes the returned id back to
 * the entity. Delete writes its audit entry only after the database confirms the deletion.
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
	/// The attributes expose the class to design-time data source tools, with the methods flagged
	/// true as the default select, update and delete.
	/// </summary>
	[DataObject]
	public static class CompanyProfileManager
	{

		#region Get Methods

		/// <summary>
		/// Both paging arguments are -1, so the main overload returns all records for empty
		/// criteria without sorting.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static CompanyProfileCollection GetList()
		{
			var companyprofileCriteria = new CompanyProfileCriteria();
			return GetList(companyprofileCriteria, string.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyProfileCollection GetList(string sortExpression)
		{
			var companyprofileCriteria = new CompanyProfileCriteria();
			return GetList(companyprofileCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyProfileCollection GetList(int startRowIndex, int maximumRows)
		{
			var companyprofileCriteria = new CompanyProfileCriteria();
			return GetList(companyprofileCriteria, string.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyProfileCollection GetList(CompanyProfileCriteria companyprofileCriteria)
		{
			return GetList(companyprofileCriteria, string.Empty, -1, -1);
		}


		/// <summary>
		/// Sorting and paging run in memory on the full filtered set. Example: startRowIndex 10 and
		/// maximumRows 5 over 12 rows returns the rows at positions 10 and 11.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyProfileCollection GetList(CompanyProfileCriteria companyprofileCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			var companyprofileCollection = CompanyProfileDB.GetList(companyprofileCriteria);

			if (!string.IsNullOrEmpty(sortExpression))
			{
				companyprofileCollection.Sort(new CompanyProfileComparer(sortExpression));
			}

			// Paging is skipped when the start is negative or the maximum is zero or less, which
			// returns the whole list.
			if(startRowIndex >= 0 && maximumRows > 0)
			{
				return new CompanyProfileCollection(companyprofileCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			}
			return companyprofileCollection;
		}

		/// <summary>
		/// Gets the total from its own database query, not from a loaded list.
		/// </summary>
		public static int SelectCountForGetList(CompanyProfileCriteria companyprofileCriteria)
		{
			return CompanyProfileDB.SelectCountForGetList(companyprofileCriteria);
		}
		
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static CompanyProfile GetItem(int id)
		{
			return CompanyProfileDB.GetItem(id);
		}
		
		#endregion

		#region Save Methods

		/// <summary>
		/// Returns the saved row's database id, also written to mId so a new record (mId 0) gets
		/// its id.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(CompanyProfile myCompanyProfile)
		{
			// Validate Entity first: This is a good practice to employ for all Save methods.
			if (!myCompanyProfile.Validate())
			{
				throw new InvalidSaveOperationException("Can't save an invalid companyprofile. Please make sure Validate() returns true before you call Save.");
			}
			// The default scope option joins or creates an ambient transaction; if an exception
			// occurs before Complete, work enlisted in it, including the audit entries and the
			// save, is rolled back together.
			using (var tran = new TransactionScope())
			{
				// The old values are read before the save, while the stored row still holds them.
				if (myCompanyProfile.mId != 0) AuditUpdate(myCompanyProfile);

				var result = CompanyProfileDB.Save(myCompanyProfile);

				// Needs the save's id, and must run before mId is assigned below because it relies
				// on mId still being 0.
				if (myCompanyProfile.mId == 0) AuditInsert(myCompanyProfile, result);

				myCompanyProfile.mId = result;
				tran.Complete();

				return result;
			}
		}

		#endregion

		#region Delete Methods

		/// <summary>
		/// Returns the id on a confirmed deletion or 0 otherwise; only a confirmed deletion is
		/// audited.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete (CompanyProfile myCompanyProfile)
		{
			if (CompanyProfileDB.Delete(myCompanyProfile.mId))
			{
				AuditDelete(myCompanyProfile);
				return myCompanyProfile.mId;
			}
			return 0;
		}
		#endregion

		/// <summary>
		/// Orders profiles by the column in a sort expression; a trailing " desc" reverses it.
		/// </summary>
		private class CompanyProfileComparer : IComparer<CompanyProfile>
        {
            private readonly string _sortColumn;
            private readonly bool _reverse;

            public CompanyProfileComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The " desc" suffix is matched ignoring case and then removed by dropping the
                // last five characters.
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

            public int Compare(CompanyProfile x, CompanyProfile y)
            {

                int result = 0;
                // Only REMARKS and FIELD are handled, both by an ordinal case-insensitive
                // comparison of mRemarks; other names return 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
					case "REMARKS":
					case "FIELD":
					result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
					break;
                }

                // A descending sort negates the result.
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
		/// The id is passed in because mId is still 0 when the insert is audited.
		/// </summary>
		private static void AuditInsert(CompanyProfile myCompanyProfile, int id)
		{
			AuditManager.AuditInsert(
						false,
						myCompanyProfile.mUserFullName,
						(int)AuditManager.AuditModel.CompanyProfile,
						id,
						"Insert"
			);
		}

		private static void AuditDelete(CompanyProfile myCompanyProfile)
		{
			AuditManager.AuditDelete(
						false,
						myCompanyProfile.mUserFullName,
						(int)AuditManager.AuditModel.CompanyProfile,
						myCompanyProfile.mId,
						"Delete"
			);
		}

		/// <summary>
		/// Compares the incoming profile with the stored one and saves each audit entry returned; a
		/// null result writes nothing.
		/// </summary>
		private static void AuditUpdate(CompanyProfile myCompanyProfile)
		{
			var oldCompanyProfile = GetItem(myCompanyProfile.mId);

			var auditCollection = CompanyProfileAudit.Audit(myCompanyProfile, oldCompanyProfile);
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
