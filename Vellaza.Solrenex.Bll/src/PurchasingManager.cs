using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;

using System.Linq; 
using System.ComponentModel;

using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// PURPOSE: Handle Update/Insert of Purchasing Table
    /// </summary>
    [DataObject]
    public static class PurchasingManager
    {

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchasingCollection GetList()
        {
            PurchasingCriteria purchasingCriteria = new PurchasingCriteria();
            return GetList(purchasingCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchasingCollection GetList(string sortExpression)
        {
            PurchasingCriteria purchasingCriteria = new PurchasingCriteria();
            return GetList(purchasingCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchasingCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchasingCriteria purchasingCriteria = new PurchasingCriteria();
            return GetList(purchasingCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchasingCollection GetList(PurchasingCriteria purchasingCriteria)
        {
            return GetList(purchasingCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Contains Master List
        /// </summary>
        /// <param name="purchasingCriteria"></param>
        /// <param name="sortExpression"></param>
        /// <param name="startRowIndex">Delimited by Paging Size. Sets from what record the selection is to take place.</param>
        /// <param name="maximumRows">Delimited by Paging Size. Sets the size of the record selected.</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchasingCollection GetList(PurchasingCriteria purchasingCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // call database view
            PurchasingCollection purchasingCollections = PurchasingDB.GetList(purchasingCriteria);

            // now sort list
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sorting happens before paging, so pages follow the sort order.
                purchasingCollections.Sort(
                    new PurchasingComparer(
                        sortExpression)
                );
            }

            // return filtered list when paging..
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // For example, startRowIndex 10 and maximumRows 5 return items 11 to 15 of the
                // sorted list.
                return new PurchasingCollection(
                    (from tran in purchasingCollections
                        select tran).Skip(startRowIndex).Take(maximumRows).ToList()
                );
            }
            // return the list itself
            else
            {
                // A negative startRowIndex or a maximumRows of zero or less returns the full list.
                return purchasingCollections;
            }
        }

        private class PurchasingComparer : IComparer<Purchasing>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Splits an expression like "Col desc" into the column "Col" and a descending flag.
            /// </summary>
            public PurchasingComparer(string sortExpression)
            {
                // if not provided
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Check and process the given sort expression.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                    System.StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // This removes the 5 characters of " desc".
                    _sortColumn = sortExpression.Substring(0,
                        sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            // Compare two purchasing records based on the given criteria.
            public int Compare(Purchasing x, Purchasing y)
            {
                // No column is matched here, so all records compare equal.
                int compareResult = 0;

                // Reverse the comparison if required.
                int modifier = _reverse ? -1 : 1;

                return compareResult * modifier;
            }
        }

        /// <summary>
        /// Select the Row Count of Master List (Used for the Paging)
        /// </summary>
        /// <param name="purchasingCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(PurchasingCriteria purchasingCriteria)
        {
            // Uses the same criteria as GetList so the pager total matches.
            return PurchasingDB.SelectCountForGetList(purchasingCriteria);
        }


        /// <summary>
        /// Selects details from purchasing given a valid primary key
        /// </summary>
        /// <param name="id">primary key</param>
        /// <returns>purchasing with this primary key, null otherwise</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Purchasing GetItem(int id)
        {
            return PurchasingDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Purchasing myPurchasing)
        {
            // Validate must pass before any audit or save is written.
            if (!myPurchasing.Validate())
            {
                throw new InvalidSaveOperationException(
                "Can't save an invalid purchasing. " +
                "Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the save and its audit writes outside any ambient transaction, so
            // they do not roll back together.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Audit if Update id is not equal to zero
                if (myPurchasing.mId != 0) AuditUpdate(myPurchasing);

                // save the transaction
                int id = PurchasingDB.Save(myPurchasing);

                // Audit if Insert
                if (myPurchasing.mId == 0) AuditInsert(myPurchasing, id);

                // Get the ID
                myPurchasing.mId = id;

                // Transaction
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        /// <summary>
        /// Delete a purchasing in the database using the primary key
        /// </summary>
        /// <param name="myPurchasing">purchasing record to delete</param>
        /// <returns>returns the id if the purchasing record is deleted successfully and 0 otherwise</returns>
        public static int Delete(Purchasing myPurchasing)
        {
            // Audits and returns the id only when the delete succeeds. Otherwise it returns 0.
            if (PurchasingDB.Delete(myPurchasing.mId))
            {
                AuditDelete(myPurchasing);

                return myPurchasing.mId;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// INSERT Audit Transaction
        /// </summary>
        /// <param name="myPurchasing"></param>
        /// <param name="id"></param>
        private static void AuditInsert(Purchasing myPurchasing, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myPurchasing.mUserId;
            myAudit.mTableId = (int)Enums.Table.Purchasing;
            // The returned id is used since the entity's mId is still 0.
            myAudit.mRowId = id;
            myAudit.mActionId = (int)Enums.Action.Insert;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// DELETE Audit Transaction
        /// </summary>
        /// <param name="myPurchasing"></param>
        private static void AuditDelete(Purchasing myPurchasing)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myPurchasing.mUserId;
            myAudit.mTableId = (int)Enums.Table.Purchasing;
            myAudit.mRowId = myPurchasing.mId;
            myAudit.mActionId = (int)Enums.Action.Delete;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// UPDATE Audit Transaction
        /// </summary>
        /// <param name="myPurchasing"></param>
        private static void AuditUpdate(Purchasing myPurchasing)
        {
            Purchasing oldPurchasing;
            // Loads the stored record to diff against the incoming values.
            oldPurchasing = GetItem(myPurchasing.mId);

            AuditCollection collection = PurchasingAudit.Audit(myPurchasing, oldPurchasing);

            // A null collection records nothing.
            if (collection != null)
            {
                foreach (BusinessEntities.Audit audit in collection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }



        }

    }
}
