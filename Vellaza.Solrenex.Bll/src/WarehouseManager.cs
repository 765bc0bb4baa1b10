/*
 * Gives warehouse records create, read, update and delete operations, and writes an audit entry
 * for each change. Lists come from WarehouseDB and are then sorted and paged in memory. Save and
 * Delete call private audit helpers. An update is audited by diffing the entity against the stored
 * row before the write. An insert is audited after the write, once the new id is known. The
 * DataObject attributes expose these static methods to data-source controls, with the true flag
 * marking the default select, update and delete methods.
 */
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class WarehouseManager
    {
        #region Methods

        /// <summary>
        /// Passes an empty criteria, no sort expression and -1 paging values, so the full, unsorted
        /// list comes back.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static WarehouseCollection GetList()
        {
            WarehouseCriteria warehouseCriteria = new WarehouseCriteria();
            return GetList(warehouseCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WarehouseCollection GetList(string sortExpression)
        {
            WarehouseCriteria warehouseCriteria = new WarehouseCriteria();
            return GetList(warehouseCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WarehouseCollection GetList(int startRowIndex, int maximumRows)
        {
            WarehouseCriteria warehouseCriteria = new WarehouseCriteria();
            return GetList(warehouseCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WarehouseCollection GetList(WarehouseCriteria warehouseCriteria)
        {
            return GetList(warehouseCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// The other GetList overloads funnel into this one. A startRowIndex below zero or a
        /// maximumRows of zero or less turns paging off.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WarehouseCollection GetList(WarehouseCriteria warehouseCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every row matching the criteria is loaded first, so sorting and paging both work on
            // the whole result in memory.
            WarehouseCollection mCol = WarehouseDB.GetList(warehouseCriteria);

            // The comparer is built only for a non-empty expression, so its own default expression
            // is never used from here.
            if (string.IsNullOrEmpty(sortExpression) == false)
                mCol.Sort(new WarehouseComparer(sortExpression));

            // For example, startRowIndex 20 and maximumRows 10 return items 20 to 29 in a new
            // collection. A start past the end gives an empty collection.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new WarehouseCollection(mCol.Skip(startRowIndex).Take(maximumRows).ToList());
            else
                return mCol;
        }

        /// <summary>
        /// Returns the total match count from the database, which a paging control pairs with the
        /// paged GetList overload.
        /// </summary>
        public static int SelectCountForGetList(WarehouseCriteria warehouseCriteria)
        {
            return WarehouseDB.SelectCountForGetList(warehouseCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Warehouse GetItem(int id)
        {
            return WarehouseDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Warehouse myWarehouse)
        {
            // Validation runs before any audit or database call, so an invalid entity leaves no
            // partial writes.
            if (!myWarehouse.Validate())
                throw new Validation.InvalidSaveOperationException("Can't save an invalid warehouse. Please make sure Validate() returns true before you call Save.");

            // Suppress runs the audit and save calls outside any ambient transaction. Each write
            // then commits on its own, and an exception after the save does not undo it.
            using (TransactionScope mScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Must run before the save, because AuditUpdate reads the stored row to compare
                // old values with new ones.
                if (myWarehouse.mId != 0) AuditUpdate(myWarehouse);

                int insertedId = WarehouseDB.Save(myWarehouse);

                // mId is still the pre-save value here, since it is assigned only below, so a zero
                // marks the call as an insert.
                if (myWarehouse.mId == 0) AuditInsert(myWarehouse, insertedId);

                // Copies the database id back onto the caller's entity, so a second Save of the
                // same object is treated as an update.
                myWarehouse.mId = insertedId;

                mScope.Complete();

                return insertedId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Warehouse myWarehouse)
        {
            // Returns the deleted id on success and 0 otherwise. The delete audit is written only
            // when the database reports success.
            if (WarehouseDB.Delete(myWarehouse.mId))
            {
                AuditDelete(myWarehouse);
                return myWarehouse.mId;
            }
            else
                return 0;
        }

        #endregion Methods

        #region Utilities
        /// <summary>
        /// Parses a sort expression such as "name desc" into a column name and a direction flag.
        /// </summary>
        class WarehouseComparer : System.Collections.Generic.IComparer<Warehouse>
        {
            private string _sortColumn;
            private bool _reverse;

            public WarehouseComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Example: "code desc" sets _reverse to true. The upper-casing is redundant with
                // the case-insensitive comparison, so "Code DESC" matches as well.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Five is the length of " desc", so "code desc" leaves "code" as the column.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(Warehouse x, Warehouse y)
            {
                int returnValue = 0;

                int factor = 1;
                // Descending order is produced by negating the comparison result.
                if (_reverse)
                {
                    factor = -1;
                }

                return returnValue * factor;
            }
        }
        #endregion Utilities

        #region Audit
        /// <summary>
        /// The id comes in as a parameter because the entity's mId is still 0 when this is called
        /// during an insert.
        /// </summary>
        private static void AuditInsert(Warehouse myWarehouse, int id)
        {
            BusinessEntities.Audit mAudit = new BusinessEntities.Audit();

            mAudit.mUserId = myWarehouse.mUserId;
            mAudit.mTableId = (short)Modules.Warehouse;
            mAudit.mRowId = id;
            mAudit.mActionId = (int)Actions.Insert;

            AuditDB.Save(mAudit);
        }

        private static void AuditDelete(Warehouse myWarehouse)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myWarehouse.mUserId;
            myAudit.mTableId = (short)Modules.Warehouse;
            // Uses the id still held on the caller's object, since the row itself is already gone.
            myAudit.mRowId = myWarehouse.mId;
            myAudit.mActionId = (int)Actions.Delete;

            Dal.AuditDB.Save(myAudit);
        }


        private static void AuditUpdate(Warehouse myWarehouse)
        {
            // Reads the stored row before the save overwrites it, giving the baseline for the
            // field-by-field diff.
            Warehouse oldData = WarehouseManager.GetItem(myWarehouse.mId);

            //compute audit
            AuditCollection mAuditCollection = WarehouseAudit.Audit(myWarehouse, oldData);

            //save changes
            if (mAuditCollection != null)
            {
                // A null collection from the audit computation is skipped. Otherwise each entry is
                // saved separately.
                foreach (BusinessEntities.Audit modifiedWarehouse in mAuditCollection)
                {
                    AuditManager.AuditSave(false, modifiedWarehouse);
                }
            }
        }

        #endregion

    }
}
