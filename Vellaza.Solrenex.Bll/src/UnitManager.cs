/*
 * Exposes unit records to Web Form data-source controls: reads go through UnitDB with optional
 * in-memory sorting and paging, and saves and deletes record audit entries. Every GetList overload
 * funnels into the four-argument version, which loads all matching rows before sorting and slicing
 * them. Save validates, audits the field changes of an existing unit before writing, saves through
 * UnitDB, and logs an insert for a new unit. Delete logs an entry only when UnitDB reports the row
 * removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Signal class for presenting fetched records and providing support for 
    /// Web Form databinding.
    /// </summary>
    [DataObject] 
    public static class UnitManager
    {
        #region Methods

        #region Get
        /// <summary>
        /// Default select method for data-source controls; -1 for both paging arguments means no
        /// paging.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)] 
        public static UnitCollection GetList()
        {
            UnitCriteria unitCriteria = new UnitCriteria();
            return GetList(unitCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static UnitCollection GetList(string sortExpression)
        {
            UnitCriteria unitCriteria = new UnitCriteria();
            return GetList(unitCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static UnitCollection GetList(int startRowIndex, int maximumRows)
        {
            UnitCriteria unitCriteria = new UnitCriteria();
            return GetList(unitCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static UnitCollection GetList(UnitCriteria unitCriteria)
        {
            return GetList(unitCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Every overload ends here. UnitDB returns all matching rows, and sorting and paging run
        /// in memory afterwards.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static UnitCollection GetList(UnitCriteria unitCriteria, string sortExpression,
        int startRowIndex, int maximumRows)
        {
            UnitCollection units = UnitDB.GetList(unitCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                units.Sort(new UnitComparer(sortExpression));
            }
            // Only a start of zero or more with a positive page size pages the list. For example,
            // 0 and 25 return the first 25 units, while -1, -1 return all of them.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new UnitCollection(units.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return units;
        }


        /// <summary>
        /// Counts matching rows in the database, so a pager gets the full total even though GetList
        /// pages in memory.
        /// </summary>
        public static int SelectCountForGetList(UnitCriteria unitCriteria)
        {
            return UnitDB.SelectCountForGetList(unitCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static Unit GetItem(int id)
        {
            return UnitDB.GetItem(id);
        }
        #endregion

        #region Save
        [DataObjectMethod(DataObjectMethodType.Update, true)] 
        public static int Save(Unit myUnit)
        {
            // An invalid unit throws before any write or audit entry.
            if (!myUnit.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid unit. Please make sure Validate() returns true before you call Save.");
            } // if

            // Suppress makes the enclosed calls run without an ambient transaction, so this scope
            // does not group the UnitDB and audit writes.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
            {
                // An existing unit is audited before the save, while the database still holds the
                // old values to compare against.
                if (myUnit.mId != 0) //for auditing only
                    AuditUpdate(myUnit); // we want to know what was changed

                int id = UnitDB.Save(myUnit);

                // For a new unit mId is still 0 at this point, since it is set from the returned
                // id only on the next line.
                if (myUnit.mId == 0) //for auditing only
                    AuditInsert(myUnit, id);

                myUnit.mId = id;

                scope.Complete();

                return id;
            }

        }
        #endregion

        #region Delete
        [DataObjectMethod(DataObjectMethodType.Delete, true)] 
        public static int Delete(Unit myUnit)
        {
            // Deletes by id, returning the id when UnitDB reports success and 0 otherwise; only a
            // successful delete is audited.
            if (UnitDB.Delete(myUnit.mId))
            {
                AuditDelete(myUnit);
                return myUnit.mId;
            } // if

            return 0;
        }

        #endregion

        #region Audit Methods

        /// <summary>
        /// Records an INSERT for the Unit table against the id that UnitDB.Save returned.
        /// </summary>
        private static void AuditInsert(Unit myUnit, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myUnit.mUserId;
            myAudit.mTableId = (int)(TransTableId.Unit);
            myAudit.mRowId = id;
            myAudit.mActionId = (int)(ActionType.INSERT);
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(Unit myUnit)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myUnit.mUserId;
            myAudit.mTableId = (int)(TransTableId.Unit);
            myAudit.mRowId = myUnit.mId;
            myAudit.mActionId = (int)(ActionType.DELETE);
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Reads the stored unit by id and has UnitAudit build an entry for each change. Each entry
        /// is saved through AuditManager.Save, and a null collection records nothing.
        /// </summary>
        private static void AuditUpdate(Unit myUnit)
        {
            Unit prevUnit = GetItem(myUnit.mId);

            AuditCollection auditcollection = UnitAudit.Audit(myUnit, prevUnit);
            if (auditcollection != null)
            {
                foreach (Audit audit in auditcollection)
                {
                    AuditManager.Save(audit);
                }
            }
        }
        #endregion
        #endregion

        #region Nested Classes

        /// <summary>
        /// Parses "column" or "column desc" the same way as the customer comparer: a trailing "
        /// desc" in any letter case sets reverse, and the last five characters are cut to leave the
        /// column name.
        /// </summary>
        private class UnitComparer : IComparer<Unit>
        {
            private string _sortColumn = null;
            private bool _reverse = false;

            public UnitComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                } // if

                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                } // if...else
            } // UnitComparer

            /// <summary>
            /// No column is inspected, so result stays 0 and every pair compares equal whatever the
            /// expression; the multiplier cannot change that.
            /// </summary>
            public int Compare(Unit x, Unit y)
            {
                int result = 0;

                int multiplier = 1;

                if (_reverse)
                {
                    multiplier = -1;
                } // if

                return result * multiplier;
            } // Compare

        } // UnitComparer
        #endregion
    }
}
