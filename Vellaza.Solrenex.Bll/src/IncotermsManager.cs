/*
 * Serves incoterms records for lookup and data binding, and writes audit rows for each change.
 * Every list overload delegates to one GetList, which loads all criteria matches from IncotermsDB
 * and then sorts and pages them in memory. Save audits an update against the stored row before
 * writing, and audits an insert after the database assigns an id. Delete audits only a confirmed
 * deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;
	/// <summary>
	/// A static controller class to manage incoterms.
	/// </summary>
	[DataObject]
	public static class IncotermsManager
	{
		#region Select Methods

		/// <summary>
		/// An empty sort expression and -1, -1 select the unsorted, unpaged full list.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static IncotermsCollection GetList()
		{
			IncotermsCriteria incotermsCriteria = new Vellaza.Solrenex.BusinessEntities.IncotermsCriteria();
			return GetList(incotermsCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static IncotermsCollection GetList(string sortExpression)
		{
			IncotermsCriteria incotermsCriteria = new IncotermsCriteria();
			return GetList(incotermsCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static IncotermsCollection GetList(int startRowIndex, int maximumRows)
		{
			IncotermsCriteria incotermsCriteria = new IncotermsCriteria();
			return GetList(incotermsCriteria, String.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static IncotermsCollection GetList(IncotermsCriteria incotermsCriteria)
		{
			return GetList(incotermsCriteria, String.Empty, -1, -1);
		}

		#region Heavy stuff.

		/// <summary>
		/// For example, startRowIndex 0 and maximumRows 15 return the first 15 matches, while
		/// startRowIndex -1 or maximumRows 0 return them all. Sorting and paging both happen after
		/// the full load.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static IncotermsCollection GetList(IncotermsCriteria incotermsCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			IncotermsCollection incotermsCollection = IncotermsDB.GetList(incotermsCriteria);

			if (!String.IsNullOrEmpty(sortExpression))
			{
				incotermsCollection.Sort(new IncotermsComparer(sortExpression));
			}
			if (startRowIndex >= 0 && maximumRows > 0)
				return new IncotermsCollection(incotermsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
			else
				return incotermsCollection;
		}

		#endregion

		public static int SelectCountForGetList(IncotermsCriteria incotermsCriteria)
		{
			return IncotermsDB.SelectCountForGetList(incotermsCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static Incoterms GetItem(int id)
		{
			return IncotermsDB.GetItem(id);
		}

		#endregion

		#region Update And Delete Methods

		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(Incoterms myIncoterms)
		{
			// Any object whose Validate() is false is refused before any audit or database write.
			if (!myIncoterms.Validate())
			{
				throw new InvalidSaveOperationException("Can't save an invalid meter. Please make sure Validate() returns true before you call Save.");
			}
			using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// Order matters here. The update diff reads the stored row, so it must come before
				// the save, and the insert check reads mId before it is overwritten with the new
				// id.
				if (myIncoterms.mId != 0) AuditUpdate(myIncoterms);
				int id = IncotermsDB.Save(myIncoterms);
				if (myIncoterms.mId == 0) AuditInsert(myIncoterms, id);
				// Writing the id back means a later Save of the same object takes the update path.
				myIncoterms.mId = id;
				transactionScope.Complete();
				return id;
			}
		}

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(Incoterms myIncoterms)
		{
			// A failed delete writes no audit and returns 0.
			if (IncotermsDB.Delete(myIncoterms.mId))
			{
				AuditDelete(myIncoterms);
				return myIncoterms.mId;
			}
			else return 0;
		}

		#endregion

		#region Audit

		/// <summary>
		/// Insert and delete audits record only the user, table, row and action; field-level detail
		/// comes only from AuditUpdate.
		/// </summary>
		private static void AuditInsert(Incoterms myIncoterms, int id)
		{
			Audit myAudit = new Audit();
			myAudit.mUserId = myIncoterms.mUserId;
			myAudit.mTableId = (short)EnumTable.Incoterms;
			myAudit.mRowId = id;
			myAudit.mActionId = (byte)EnumAction.INSERT;
			AuditDB.Save(myAudit);
		}

		private static void AuditDelete(Incoterms myIncoterms)
		{
			Audit myAudit = new Audit();
			myAudit.mUserId = myIncoterms.mUserId;
			myAudit.mTableId = (short)EnumTable.Incoterms;
			myAudit.mRowId = myIncoterms.mId;
			myAudit.mActionId = (byte)EnumAction.DELETE;
			AuditDB.Save(myAudit);
		}

		private static void AuditUpdate(Incoterms myIncoterms)
		{
			// Reloads the stored row through GetItem so the audit compares the old values with the
			// incoming ones.
			Incoterms auditincoterms = GetItem(myIncoterms.mId);
			AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.IncotermsAudit.Audit(myIncoterms, auditincoterms);
			if (myAuditCollection != null)
			{
				foreach (Audit item in myAuditCollection)
				{
					AuditManager.AuditSave(false, item);
				}
			}
		}

		#endregion

		#region Comparer

		private class IncotermsComparer : IComparer<Incoterms>
		{
			private string _sortColumn;
			private bool _reverse;

			public IncotermsComparer(string sortExpression)
			{
				// An empty expression falls back to a default, though GetList only builds a
				// comparer for a non-empty expression.
				if (String.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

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

			/// <summary>
			/// No column is compared. The result stays 0 and the reverse modifier keeps it 0, so
			/// every pair compares equal whatever the expression.
			/// </summary>
			public int Compare(Incoterms x, Incoterms y)
			{
				int result = 0;

				int reverseModifier = 1;
				if (_reverse)
				{
					reverseModifier = -1;
				}
				return result * reverseModifier;
			}
		}
		#endregion

	}
}
