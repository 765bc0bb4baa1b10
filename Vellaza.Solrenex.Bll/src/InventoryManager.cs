/*
 * Serves inventory rows for lookup and data binding, and writes audit rows for each change, filed
 * under the SKU table id. All list overloads route to one GetList, which loads every criteria
 * match from InventoryDB and then sorts and pages in memory. Save validates first, audits an
 * update against the stored row before writing, and audits an insert once the new id exists.
 * Delete audits only when the database confirms the deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;
	/// <summary>
	/// A static controller class to manage inventory.
	/// </summary>
	[DataObject]
	public static class InventoryManager
	{
		#region Select Methods

		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static InventoryCollection GetList()
		{
			// The criteria type comes from the SearchCriteria namespace. A fresh instance with -1
			// paging yields the full, unsorted list.
			InventoryCriteria inventoryCriteria = new Vellaza.Solrenex.BusinessEntities.SearchCriteria.InventoryCriteria();
			return GetList(inventoryCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static InventoryCollection GetList(string sortExpression)
		{
			InventoryCriteria inventoryCriteria = new InventoryCriteria();
			return GetList(inventoryCriteria, sortExpression, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static InventoryCollection GetList(int startRowIndex, int maximumRows)
		{
			InventoryCriteria inventoryCriteria = new InventoryCriteria();
			return GetList(inventoryCriteria, String.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static InventoryCollection GetList(InventoryCriteria inventoryCriteria)
		{
			return GetList(inventoryCriteria, String.Empty, -1, -1);
		}

		#region Heavy stuff.

		/// <summary>
		/// For example, startRowIndex 5 and maximumRows 5 return items 5 to 9 after sorting. A
		/// negative start or non-positive maximum skips paging.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static InventoryCollection GetList(InventoryCriteria inventoryCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			InventoryCollection inventory = InventoryDB.GetList(inventoryCriteria);

			if (!String.IsNullOrEmpty(sortExpression))
			{
				inventory.Sort(new InventoryComparer(sortExpression));
			}
			if (startRowIndex >= 0 && maximumRows > 0)
				return new InventoryCollection(inventory.Skip(startRowIndex).Take(maximumRows).ToList());
			else
				return inventory;
		}

		#endregion

		/// <summary>
		/// Counts matches in the database directly, without loading or paging rows.
		/// </summary>
		public static int SelectCountForGetList(InventoryCriteria inventoryCriteria)
		{
			return InventoryDB.SelectCountForGetList(inventoryCriteria);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static Inventory GetItem(int id)
		{
			return InventoryDB.GetItem(id);
		}

		#endregion

		#region Update And Delete Methods

		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(Inventory myInventory)
		{
			// Validation runs before the scope opens, so an invalid object causes no audit and no
			// write.
			if (!myInventory.Validate())
			{
				throw new InvalidSaveOperationException("Can't save an invalid inventory. Please make sure Validate() returns true before you call Save.");
			}
			// The audit for an update must precede the save because it diffs against the stored
			// row. The insert check relies on mId still being 0 until the line that assigns the
			// new id.
			using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
			{
				if (myInventory.mId != 0) AuditUpdate(myInventory);
				int id = InventoryDB.Save(myInventory);
				if (myInventory.mId == 0) AuditInsert(myInventory, id);
				// Storing the returned id makes a repeat Save of this object take the update path.
				myInventory.mId = id;
				transactionScope.Complete();
				return id;
			}
		}

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(Inventory myInventory)
		{
			// Returns the id and writes a delete audit only on success; otherwise it returns 0.
			if (InventoryDB.Delete(myInventory.mId))
			{
				AuditDelete(myInventory);
				return myInventory.mId;
			}
			else return 0;
		}

		#endregion

		#region Audit

		private static void AuditInsert(Inventory myInventory, int id)
		{
			Audit myAudit = new Audit();
			myAudit.mUserId = myInventory.mUserId;
			// Inventory audits use the SKU table id, both here and in AuditDelete, so these rows
			// appear under that table in the audit trail.
			myAudit.mTableId = (short)EnumTable.SKU;
			myAudit.mRowId = id;
			myAudit.mActionId = (byte)EnumAction.INSERT;
			AuditDB.Save(myAudit);
		}

		private static void AuditDelete(Inventory myInventory)
		{
			Audit myAudit = new Audit();
			myAudit.mUserId = myInventory.mUserId;
			myAudit.mTableId = (short)EnumTable.SKU;
			myAudit.mRowId = myInventory.mId;
			myAudit.mActionId = (byte)EnumAction.DELETE;
			AuditDB.Save(myAudit);
		}

		private static void AuditUpdate(Inventory myInventory)
		{
			// Loads the stored version so the audit can compare old and new values. A null result
			// from the audit writes nothing.
			Inventory auditinventory = GetItem(myInventory.mId);
			AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.InventoryAudit.Audit(myInventory, auditinventory);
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

		private class InventoryComparer : IComparer<Inventory>
		{
			private string _sortColumn;
			private bool _reverse;

			public InventoryComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// For example, "Qty DESC" gives _reverse true and _sortColumn "Qty", while "Qty"
				// alone is kept as given.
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
			/// No column is read, so result is always 0, and multiplying by the reverse modifier
			/// keeps it 0. Every pair compares equal.
			/// </summary>
			public int Compare(Inventory x, Inventory y)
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
