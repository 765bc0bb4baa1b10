/*
 * Reads module records through ModuleDB and pairs each save or delete with audit rows. Every
 * GetList overload passes into the four-argument version, which fetches all matching rows, can
 * sort them in memory with the nested comparer, and then cuts out a page. Save validates first.
 * Before an update it records field changes; after an insert it records an Added row. It then
 * writes the new id back onto the entity. Delete writes a Deleted audit row only when the data
 * layer reports that the row was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// The DataObject and DataObjectMethod attributes let design-time data-source tooling find
    /// these static methods, and the flag true marks the default method of each kind.
    /// </summary>
    [DataObject]
    public static class ModuleManager
    {
        #region Query
        #region GetList
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ModuleCollection GetList()
        {
            ModuleCriteria moduleCriteria = new ModuleCriteria();
            return GetList(moduleCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ModuleCollection GetList(string sortExpression)
        {
            ModuleCriteria moduleCriteria = new ModuleCriteria();
            return GetList(moduleCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ModuleCollection GetList(int startRowIndex, int maximumRows)
        {
            ModuleCriteria moduleCriteria = new ModuleCriteria();
            return GetList(moduleCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ModuleCollection GetList(ModuleCriteria moduleCriteria)
        {
            return GetList(moduleCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Filtering happens in ModuleDB, while sorting and paging happen here in memory on the
        /// full result, so the page follows the sorted order. Paging applies only when
        /// startRowIndex is 0 or more and maximumRows is above 0, so the -1, -1 from the shorter
        /// overloads returns everything. Example: start 20 and max 10 return positions 20 to 29, or
        /// fewer if the list is shorter.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ModuleCollection GetList(ModuleCriteria moduleCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            ModuleCollection moduleCollection = ModuleDB.GetList(moduleCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                moduleCollection.Sort(new ModuleComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ModuleCollection(
                    moduleCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return moduleCollection;
        }

        #endregion

        #region SelectCountForGetList
        /// <summary>
        /// Gets the total number of matching rows from the data layer, so a pager can show the full
        /// size while GetList returns one page.
        /// </summary>
        public static int SelectCountForGetList(ModuleCriteria moduleCriteria)
        {
            return ModuleDB.SelectCountForGetList(moduleCriteria);
        }
        #endregion

        #region GetItem
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Module GetItem(int id)
        {
            return ModuleDB.GetItem(id);
        }
        #endregion
        #endregion
        #region Transaction
        #region Save
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Module myModule)
        {
            // validate the entity
            if (!myModule.Validate())
            {
                // invalid
                throw new InvalidSaveOperationException("Can't save an invalid module. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these writes out of any ambient transaction the caller holds, so each
            // call stands on its own and Complete does not join them.
            using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run before the save, because AuditUpdate re-reads the
                // stored row to compare against it; after the save that row would already hold the
                // new values.
                if (myModule.mId != 0)
                    AuditUpdate(myModule);

                int id = ModuleDB.Save(myModule);

                // mId still holds the caller's original value here, so 0 means an insert, and the
                // audit uses the id the save just returned.
                if (myModule.mId == 0)
                    AuditInsert(myModule, id);

                // Copy back value to business entity
                myModule.mId = id;

                ts.Complete();

                return id;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Returns the deleted id, or 0 when ModuleDB.Delete reports nothing was removed; no audit
        /// row is written in that case.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Module myModule)
        {
            // Delete record
            if (ModuleDB.Delete(myModule.mId))
            {
                // Audit Delete
                AuditDelete(myModule);
                return myModule.mId;
            }

            return 0;
        }
        #endregion
        #endregion
        #region Private Methods
        private static void AuditInsert(Module myModule, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myModule.mUserId;
            myAudit.mTableId = (short)Tables.Module;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditActions.Added;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(Module myModule)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myModule.mUserId;
            myAudit.mTableId = (short)Tables.Module;
            myAudit.mRowId = myModule.mId;
            myAudit.mActionId = (byte)AuditActions.Deleted;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Loads the stored version and lets ModuleAudit build audit entries from old and new. Each
        /// entry is saved through AuditManager, and a null collection records nothing.
        /// </summary>
        private static void AuditUpdate(Module myModule)
        {
            Module prevInstance = GetItem(myModule.mId);
            AuditCollection auditCollection = ModuleAudit.Audit(myModule, prevInstance);

            if (auditCollection != null)
            {
                foreach (Audit item in auditCollection)
                {
                    AuditManager.Save(item);
                }
            }
}
        #endregion
        #region Module ModuleComparer
        private class ModuleComparer: IComparer<Module>
        {
            string _sortColumn;
            bool _reverse;

            public ModuleComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Matches a trailing " desc" in any letter case and strips those five characters.
                // Example: "mName DESC" gives _reverse true and _sortColumn "mName".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",System.StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5):sortExpression;
            }

            #region IComparer<Module> Members
            public int Compare(Module x, Module y)
            {
                int returnValue = 0;
                string sortColumn = _sortColumn.ToLowerInvariant();

                // Flips the sign for descending order, so one comparison serves both directions.
                returnValue *= (_reverse) ? -1 : 1;
                return returnValue;
            }
            #endregion
        }
        #endregion
    }
}
