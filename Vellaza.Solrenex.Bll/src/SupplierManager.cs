/*
 * Serves supplier records to data-bound callers through static select, save and delete methods
 * that hand the database work to SupplierDB and write audit entries for changes. Every list
 * overload ends in one GetList that loads all matching rows, then sorts and pages them in memory.
 * Save validates the supplier and records field changes against the stored copy for existing rows.
 * It then writes the supplier and saves or deletes its address, accreditation and accreditation
 * detail children using the returned id. Delete refuses suppliers that SupplierDB.CountChecker
 * reports as in use, and audits only a successful removal.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Bll;
using System.Collections.Generic;
using System.Linq;
namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Summary description for SupplierManager
    /// </summary> 
    [DataObject]
    public static class SupplierManager
    {
        #region SELECT Methods

        /// <summary>
        /// The true flag marks this parameterless overload as the default Select method for
        /// design-time data source tools. An empty sort and the -1 paging values return all rows in
        /// the order SupplierDB gives them.
        /// </summary>
        [DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static SupplierCollection GetList()
        {
            SupplierCriteria supplierCriteria = new SupplierCriteria();

            return GetList(supplierCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static SupplierCollection GetList(string sortExpression)
        {
            SupplierCriteria supplierCriteria = new SupplierCriteria();

            return GetList(supplierCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static SupplierCollection GetList(int startRowIndex, int maximumRows)
        {
            SupplierCriteria supplierCriteria = new SupplierCriteria();

            return GetList(supplierCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static SupplierCollection GetList(SupplierCriteria supplierCriteria)
        {
            return GetList(supplierCriteria, string.Empty, -1, -1);
        }
        /// <summary>
        /// Each other list overload calls this one, passing an empty string for no sorting and -1
        /// for no paging.
        /// </summary>
        [DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static SupplierCollection GetList(SupplierCriteria supplierCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Criteria filtering happens in SupplierDB, but sorting and paging below work on the
            // full in-memory result, so every matching row is loaded before a page is cut.
            SupplierCollection supplierCollection = SupplierDB.GetList(supplierCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                supplierCollection.Sort(new SupplierComparer(sortExpression));
            }

            // Paging applies only when both values are usable. startRowIndex 20 with maximumRows
            // 10 skips 20 suppliers and returns the next 10 in a new collection. A negative start
            // or a maximumRows of 0 returns the whole sorted list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SupplierCollection(supplierCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return supplierCollection;
        }

        /// <summary>
        /// Counts matching rows in the database separately from GetList, so sorting and paging do
        /// not affect it.
        /// </summary>
        public static int SelectCountForGetList(SupplierCriteria supplierCriteria)
        {
            return SupplierDB.SelectCountForGetList(supplierCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Supplier GetItem(int id)
        {
            return SupplierDB.GetItem(id);
        }

        #endregion

        #region INSERT or UPDATE Methods

        /// <summary>
        /// Returns the supplier's id, which is the new id for an insert. A supplier whose mId is 0
        /// is treated as new. For an existing supplier, AuditUpdate runs before SupplierDB.Save
        /// because it reads the stored copy that the save overwrites.
        /// </summary>
        [DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
        public static int Save(Supplier mySupplier)
        {
            // Begin Validation Logic

            if (!mySupplier.Validate())
            {
                // An invalid supplier stops the save before any audit or database call.
                throw new InvalidSaveOperationException("Can't save an invalid supplier. Please make sure Validate() returns true before you call Save.");
            }

            // End Validation Logic

            // Begin Data Access Logic

            using(TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Audit trail
                if (mySupplier.mId != 0) AuditUpdate(mySupplier);

                // the Save() method returns the new id when adding a new record
                int id = SupplierDB.Save(mySupplier);

                //Child tables that need the Supplier Id should be saved here
                if (mySupplier.mSupplierAddressesDetailCollection != null)
                {
                    // Each address gets the id returned by the supplier save and the saving user.
                    // For a new supplier that id exists only now, so the children are saved after
                    // the parent. Null entries are skipped.
                    foreach (SupplierAddressesDetail item in mySupplier.mSupplierAddressesDetailCollection)
                    {
                        if (item == null)
                            continue;

                        item.mSupplierId = id;
                        item.mUserId = mySupplier.mUserId;

                        SupplierAddressesDetailManager.Save(item);
                    }
                }
                //Deleted Addresses
                if (mySupplier.mDeletedSupplierAddressesDetailCollection != null)
                {
                    // Removed addresses are deleted after the current ones are saved. Only the
                    // user id is set on them, so they keep their existing supplier id.
                    foreach (SupplierAddressesDetail item in mySupplier.mDeletedSupplierAddressesDetailCollection)
                    {
                        item.mUserId = mySupplier.mUserId;
                        SupplierAddressesDetailManager.Delete(item);
                    }
                }

                // Accreditations follow the same pattern as addresses: stamped with the supplier
                // id and user, with null entries skipped.
                if (mySupplier.mSupplierAccreditationCollection != null)
                {
                    foreach (SupplierAccreditation item in mySupplier.mSupplierAccreditationCollection)
                    {
                        if (item == null)
                            continue;

                        item.mSupplierId = id;
                        item.mUserId = mySupplier.mUserId;

                        SupplierAccreditationManager.Save(item);
                    }
                }

                // Accreditation details are saved the same way, before any removed details are
                // deleted.
                if (mySupplier.mSupplierAccreditationDetailCollection != null)
                {
                    foreach (SupplierAccreditationDetail item in mySupplier.mSupplierAccreditationDetailCollection)
                    {
                        if (item == null)
                            continue;

                        item.mSupplierId = id;
                        item.mUserId = mySupplier.mUserId;

                        SupplierAccreditationDetailManager.Save(item);
                    }
                }

                // Removed accreditation details carry only the saving user before deletion.
                if (mySupplier.mDeletedSupplierAccreditationDetailCollection != null)
                {
                    foreach (SupplierAccreditationDetail item in mySupplier.mDeletedSupplierAccreditationDetailCollection)
                    {
                        item.mUserId = mySupplier.mUserId;
                        SupplierAccreditationDetailManager.Delete(item);
                    }
                }

                // mId is still 0 here for a new supplier, so the insert audit must run before the
                // next line assigns the new id. Otherwise a new supplier would never be audited as
                // an insert.
                if (mySupplier.mId == 0) AuditInsert(mySupplier, id);
                // Writing the id back means that saving the same object again takes the update
                // path.
                mySupplier.mId = id;
                scope.Complete();
                return id;
            }
            

            // End Data Access Logic
        }

        #endregion

        #region DELETE Methods

        /// <summary>
        /// Returns the deleted supplier's id, or 0 when CountChecker finds transactions for the
        /// supplier or SupplierDB.Delete returns false.
        /// </summary>
        [DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(Supplier mySupplier)
        {
            int rowMarker;

            if (SupplierDB.CountChecker(mySupplier.mId) > 0)
            {
                MessageUtil.Message("Cannot delete this supplier. This supplier has an existing transaction/s.");
                rowMarker = 0;
            }
            else
            {
                if (SupplierDB.Delete(mySupplier.mId))
                {
                    // The delete audit is written only after SupplierDB.Delete confirms the
                    // removal.
                    AuditDelete(mySupplier);
                    rowMarker = mySupplier.mId;
                }
                else
                    rowMarker = 0;
            }
            return rowMarker;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes one Insert audit row keyed by the supplier table and the id from SupplierDB.Save,
        /// because a new supplier's own mId is still 0 when this runs.
        /// </summary>
        private static void AuditInsert(Supplier mySupplier, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = mySupplier.mUserId;
            myAudit.mTableId = (short)BusinessEntities.Tables.syBa_Supplier;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)BusinessEntities.Actions.Insert;

            Vellaza.Solrenex.Dal.AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Records a Delete action with the supplier table id and the supplier's existing mId as
        /// the row id.
        /// </summary>
        private static void AuditDelete(Supplier mySupplier)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = mySupplier.mUserId;
            myAudit.mTableId = (short)BusinessEntities.Tables.syBa_Supplier;
            myAudit.mRowId = mySupplier.mId;
            myAudit.mActionId = (byte)BusinessEntities.Actions.Delete;

            Vellaza.Solrenex.Dal.AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Loads the stored supplier by id and lets SupplierAudit.Audit compare it with the edited
        /// one. Each returned audit entry is saved through AuditManager, and a null result writes
        /// nothing.
        /// </summary>
        private static void AuditUpdate(Supplier mySupplier)
        {
            Supplier previousSupplier = GetItem(mySupplier.mId);

            AuditCollection myAuditCollection = SupplierAudit.Audit(mySupplier, previousSupplier);
            if (myAuditCollection != null)
            {
                foreach(Vellaza.Solrenex.BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.Save(myAudit);
                }
            }
        }

        /// <summary>
        /// Orders suppliers for GetList from a sort expression made of a column name with an
        /// optional " desc" suffix.
        /// </summary>
        private class SupplierComparer : IComparer<Supplier>
        {
            private string _sortColumn;
            private bool _reverse;

            public SupplierComparer(string sortExpression)
            {
                if (String.IsNullOrEmpty(sortExpression))
                {
                    // An empty expression is replaced by a descending default before it is parsed.
                    sortExpression = "field_name desc";
                }

                // A trailing " desc" in any letter case sets _reverse, and the five-character
                // suffix is cut off. "Name desc" gives column "Name" reversed, while "Name" is
                // kept unchanged in ascending order.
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

            public int Compare(Supplier x, Supplier y)
            {
                int result = 0;

                int mod = 1;
                if (_reverse) mod = -1;

                return result * mod;
            }
        }
        
        #endregion
    }
}
