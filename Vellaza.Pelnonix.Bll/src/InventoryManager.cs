/*
 * Business-layer access to inventory records through InventoryDB, with audit entries written
 * through AuditManager on each change. The list overloads all delegate to the four-argument
 * GetList, which loads matching rows and then sorts and pages them in memory. Save audits an
 * update before writing and an insert after writing, then stores the returned id on the entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Transactions;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit; 
namespace Vellaza.Pelnonix.Bll
{
	[DataObject]
	public static class InventoryManager
	{

		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static InventoryCollection GetList()
		{
			InventoryCriteria inventoryCriteria = new InventoryCriteria();
			return InventoryManager.GetList(inventoryCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static InventoryCollection GetList(string sortExpression)
		{
			InventoryCriteria inventoryCriteria = new InventoryCriteria();
			return InventoryManager.GetList(inventoryCriteria, sortExpression, -1, -1);
		}

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static InventoryCollection GetList(int startRowIndex, int maximumRows)
        {
			InventoryCriteria inventoryCriteria = new InventoryCriteria();
			return InventoryManager.GetList(inventoryCriteria, String.Empty, startRowIndex, maximumRows);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static InventoryCollection GetList(InventoryCriteria inventoryCriteria)
		{
			return InventoryManager.GetList(inventoryCriteria, String.Empty, -1, -1);
		}

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static InventoryCollection GetList(InventoryCriteria inventoryCriteria, string sortExpression, int startRowIndex, int maximumRows)
		{
			// The full filtered set is loaded here, and sorting and paging below work on it in
			// memory.
			InventoryCollection inventoryList = InventoryDB.GetList(inventoryCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
			{ 
				inventoryList.Sort(new InventoryComparer(sortExpression));
			}

            // Paging needs a start of 0 or more and a positive size, and the -1 defaults skip it.
            // Start 10 with max 5 yields items 10 to 14.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new InventoryCollection(inventoryList.Skip(startRowIndex).Take(maximumRows).ToList());
            else
			    return inventoryList;
		}

		/// <summary>
		/// Asks the database for the matching row count, so a pager can show a total without
		/// loading the rows.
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
        
		[DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(Inventory myInventory)
		{
			if (!myInventory.Validate())
			{
				throw new Validation.InvalidSaveOperationException
					("Can't save an invalid inventory. Please make sure Validate() returns true before you call Save.");
			}

			// With Suppress, these writes are not enlisted in a transaction the caller may have
			// open.
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			 {
				// The existing row is audited first, because the audit reads the stored values and
				// the save would overwrite them.
				if (myInventory.mId != 0)
					AuditUpdate(myInventory);
					
				int id = InventoryDB.Save(myInventory);
				
				// mId is still 0 for a new item here, and the insert audit records the id the save
				// produced.
				if (myInventory.mId == 0)
					AuditInsert(myInventory, id);
				
				myInventory.mId = id;

				scope.Complete();

				return id;
			}
		}
		
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
		public static int Delete(Inventory myInventory)
		{
			// Returns the deleted id, or 0 when the data layer reports failure. Only a successful
			// delete is audited.
			if (InventoryDB.Delete(myInventory.mId))
			{
				AuditDelete(myInventory);
				return myInventory.mId;
			}
			else 
				return 0;
				
		}

        private static void AuditInsert(Inventory myInventory, int id)
		{
			AuditManager.AuditInsert(false, myInventory.mUserFullName, (int)AuditObjects.Inventory, id, "Insert");
		}

        private static void AuditDelete(Inventory myInventory)
		{
			AuditManager.AuditDelete(false, myInventory.mUserFullName, (int)AuditObjects.Inventory, myInventory.mId, "Delete");
		}

        private static void AuditUpdate(Inventory myInventory)
		{
			// Loads the stored copy for comparison with the pending one, then saves each returned
			// audit entry. A null collection is skipped.
			Inventory myInventoryOld = GetItem(myInventory.mId);
            AuditCollection myAuditCollection = InventoryAudit.Audit(myInventory, myInventoryOld);

			// === Save the audit ================
			if (myAuditCollection != null)
				foreach (BusinessEntities.Audit myAudit in myAuditCollection)
				{
					AuditManager.AuditSave(false, myAudit);
				}
		}
        
        #region Nested type: InventoryComparer

        private class InventoryComparer :

            IComparer<Inventory>
        {
            private readonly bool _reverse;
            private readonly string _sortColumn;

            public InventoryComparer
                (string sortExpression)
            {
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // A case-insensitive " desc" suffix sets descending order and is stripped.
                // "Remarks desc" becomes column "Remarks" with _reverse true.
                _reverse = sortExpression.ToUpperInvariant().EndsWith
                    (" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0,
                                                           sortExpression.
                                                               Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            #region IComparer<Inventory> Members

            public int Compare
                (Inventory x,
                 Inventory y)
            {
                int retVal = 0;
                // REMARKS and FIELD both order by mRemarks ignoring case. Any other column leaves
                // every comparison at 0.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                          retVal = String.Compare(x.mRemarks,
                                                y.mRemarks,
                                                StringComparison.OrdinalIgnoreCase);
						break;
                }

                int reverse = 1;
                if (_reverse)
                {
                    reverse = -1;
                }

                // Negating the result reverses the order for descending sorts.
                return retVal*reverse;
            }

            #endregion
        }

        #endregion
	}
}
