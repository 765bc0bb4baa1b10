/*
 * Static business-layer service for inventory category records that sits between callers and
 * InventoryCategoryDB, adding in-memory sorting, paging, validation and audit rows. Every GetList
 * overload funnels into the four-argument version, which loads the whole filtered list from the
 * database, sorts it when a sort expression is given, then slices one page. Save validates first,
 * then writes a field-level update audit before the row write for an existing record, or an insert
 * audit after the write once the new key is known, and writes that key back onto the object.
 * Delete writes an audit row only when the database reports success.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Transactions;
using System.ComponentModel;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
     /// <summary>
     /// [DataObject] and the DataObjectMethod attributes below expose these static methods to
     /// design-time data-source tools such as ObjectDataSource, and a true flag marks the default
     /// method for that kind of operation.
     /// </summary>
     [DataObject]
     public static class InventoryCategoryManager
     {
        #region Shared methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
         public static InventoryCategoryCollection GetList()
         {
             // A freshly constructed criteria object is the filter, and which rows it matches is
             // decided by InventoryCategoryDB.GetList; the -1 paging values make the four-argument
             // overload return the whole list.
             InventoryCategoryCriteria collection = new InventoryCategoryCriteria();
             return GetList(collection, string.Empty, -1, -1);
         }
 
         [DataObjectMethod(DataObjectMethodType.Select, false)]
         public static InventoryCategoryCollection GetList(string sortExpression)
         {
             InventoryCategoryCriteria collection = new InventoryCategoryCriteria();
             return GetList(collection, sortExpression, -1, -1);
         }
 
         [DataObjectMethod(DataObjectMethodType.Select, false)]
         public static InventoryCategoryCollection GetList(int startRowIndex, int maximumRows)
         {
             // Paging without sorting: rows keep the order InventoryCategoryDB returns them in, so
             // what lands on a given page depends on that order.
             InventoryCategoryCriteria collection = new InventoryCategoryCriteria();
             return GetList(collection, string.Empty, startRowIndex, maximumRows);
         }
 
         [DataObjectMethod(DataObjectMethodType.Select, false)]
         public static InventoryCategoryCollection GetList(InventoryCategoryCriteria inventoryCriteria)
         {
             return GetList(inventoryCriteria, string.Empty, -1, -1);
         }

         [DataObjectMethod(DataObjectMethodType.Select, false)]
         public static InventoryCategoryCollection GetList(InventoryCategoryCriteria inventoryCriteria, string sortExpression, int startRowIndex, int maximumRows)
         {
             // The full filtered list is loaded before sorting and paging, so both happen in
             // memory over every matching row rather than in the query.
             InventoryCategoryCollection collection = InventoryCategoryDB.GetList(inventoryCriteria);

             // Sort the list
             if (!string.IsNullOrEmpty(sortExpression))
             {
                 // The sort expression is parsed once in the comparer's constructor, not per
                 // comparison.
                 collection.Sort(new InventoryCategoryComparer(sortExpression));
             }

             // Retrieve only the needed rows
             if (startRowIndex >= 0 && maximumRows > 0)
             {
                 // Zero-based slice: startRowIndex 20 with maximumRows 10 gives items 20 to 29,
                 // fewer near the end, and an empty collection when the start is past the last
                 // item; a negative start or a size of 0 or less falls through to the whole list.
                 return new InventoryCategoryCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
             }
             else
                 return collection;
         }

        public static int SelectCountForGetList(InventoryCategoryCriteria inventoryCriteria)
        {
            // Counts through the database with the same criteria instead of counting a loaded
            // list, so it reports the total before paging, which a pager needs next to the paged
            // GetList.
            return InventoryCategoryDB.SelectCountForGetList(inventoryCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static InventoryCategory GetItem(int id)
        {
            InventoryCategory item;
            // Returns whatever InventoryCategoryDB.GetItem gives for the id, with no validation or
            // audit on the way.
            item = InventoryCategoryDB.GetItem(id);
            return item;
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(InventoryCategory myInventoryCategory)
        {
            // Validation is the caller's precondition: an invalid object stops here with
            // InvalidSaveOperationException, before any audit or database write.
            if (!myInventoryCategory.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid inventory. " +
                    "Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the enclosed calls with no ambient transaction, so Complete() does not
            // join the audit writes and the row write into one unit.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // if primary id is 0, then it's a insert transaction
                if (myInventoryCategory.mId != 0)
                    AuditUpdate(myInventoryCategory);

                // The update audit has to run before this line, because AuditUpdate reloads the
                // stored row to compare against and would read the new values afterwards; the
                // returned key feeds the insert audit and is written back to the object.
                int id = InventoryCategoryDB.Save(myInventoryCategory);
                // mId still holds the caller's original value here, which is what tells an insert
                // from an update, so this test must stay ahead of the mId assignment below.
                if (myInventoryCategory.mId == 0) // must audit after the save to get the id
                    AuditInsert(myInventoryCategory, id);

                // update the value of the primary id object field, in case it's persisted earlier by the caller
                myInventoryCategory.mId = id;
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(InventoryCategory myInventoryCategory)
        {
            // Deletes by key only; the boolean from the data layer decides both whether an audit
            // row is written and what is returned.
            if (InventoryCategoryDB.Delete(myInventoryCategory.mId))
            {
                AuditDelete(myInventoryCategory);
                // Returns the deleted key on success and 0 on failure, so an object whose mId is 0
                // reports 0 either way.
                return myInventoryCategory.mId;  // delete successful
            }
            else
                return 0;   // delete failed

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes one insert audit row through AuditDB.Save using the key returned by the database
        /// save, because the object's mId is still 0 when this runs.
        /// </summary>
        private static void AuditInsert(InventoryCategory myInventoryCategory, int id)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myInventoryCategory.mUserId;
            audit.mTableId = (short) Tables.InventoryCategory;
            audit.mRowId = id;
            audit.mActionId = (byte)Actions.Insert; // insert action
            AuditDB.Save(audit);
        }
        /// <summary>
        /// Delete audit keyed by the object's mId, called only after the database delete succeeded.
        /// </summary>
        private static void AuditDelete(InventoryCategory myInventoryCategory)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myInventoryCategory.mUserId;
            audit.mTableId = (short)Tables.InventoryCategory;
            audit.mRowId = myInventoryCategory.mId;
            audit.mActionId = (byte)Actions.Delete;  
            AuditDB.Save(audit);
        }
        /// <summary>
        /// Reloads the stored row by key and lets InventoryCategoryAudit.Audit compare it with the
        /// incoming object; each resulting entry goes through AuditManager.AuditSave rather than
        /// AuditDB.Save, and a null result records nothing.
        /// </summary>
        private static void AuditUpdate(InventoryCategory myInventoryCategory)
        {
            InventoryCategory oldInventoryCategory = GetItem(myInventoryCategory.mId);
            AuditCollection collection = InventoryCategoryAudit.Audit(myInventoryCategory, oldInventoryCategory);

            if (collection != null)
            {
                foreach (BusinessEntities.Audit audit in collection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion

         #region Sorting

        // Sort InventoryCategory by the specified field
         private class InventoryCategoryComparer : IComparer<InventoryCategory>
         {
             /// <summary>
             /// Column name from the sort expression with any trailing " desc" removed.
             /// </summary>
             private string _sortColumn;
             /// <summary>
             /// True when the expression ends in " desc" in any letter case.
             /// </summary>
             private bool _reverse;
 
             public InventoryCategoryComparer(string sortExpression)
             {
                 if (string.IsNullOrEmpty(sortExpression))
                 {
                     sortExpression = "field_name desc";
                 }
 
                 // parse the sort string
                 _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                 if (_reverse)
                 {
                     // Length - 5 strips exactly the five characters of " desc": "name DESC" has 9
                     // characters and leaves "name".
                     _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                 }
                 else
                 {
                     _sortColumn = sortExpression;
                 }
             }
 
             public int Compare(InventoryCategory x, InventoryCategory y)
             {
                 int result = 0;

 
                 // reverse the sort order if necessary
                 int reverseInt = 1;
                 if (_reverse)
                 {
                     reverseInt = -1;
                 }

                 return result * reverseInt;
             }
         }
 
         #endregion
     }
}
