/*
 * Wraps the purchase data layer in static methods. GetList and GetItem read through PurchaseDB,
 * while Save and Delete write through it and record each change with AuditManager under the
 * Purchase table code. Lists are loaded in full, then sorted by PurchaseComparer and paged in
 * memory. Save must be given an entity whose Validate returns true, and for an existing row it
 * reads the stored copy first so changes can be audited field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Business logic for purchases.
    ///</summary>
    [DataObject]
    public static class PurchaseManager
    {
        #region GetList
        /// <summary>
        /// Get a collection of all purchase. 
        /// </summary>
        /// <returns>A collection of purchase.</returns>        
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseCollection GetList()
        {
            PurchaseCriteria purchaseCriteria = new PurchaseCriteria();
            // -1 for both paging values means the whole list is returned.
            return PurchaseManager.GetList(purchaseCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCollection GetList(string sortExpression)
        {
            PurchaseCriteria purchaseCriteria = new PurchaseCriteria();
            return PurchaseManager.GetList(purchaseCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseCriteria purchaseCriteria = new PurchaseCriteria();
            return PurchaseManager.GetList(purchaseCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCollection GetList(PurchaseCriteria purchaseCriteria)
        {
            return PurchaseManager.GetList(purchaseCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCollection GetList(PurchaseCriteria purchaseCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The data layer returns every row matching the criteria; the sorting and paging below
            // work on that full set in memory.
            PurchaseCollection purchaseCollection = PurchaseDB.GetList(purchaseCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
                purchaseCollection.Sort(new PurchaseComparer(sortExpression));

            // For example, startRowIndex 0 with maximumRows 25 gives the first 25 purchases; if
            // either value is out of range, the full list comes back unpaged.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new PurchaseCollection(purchaseCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            else
                return purchaseCollection;
        }

        public static int SelectCountForGetList(PurchaseCriteria purchaseCriteria)
        {
            // Uses the same criteria as GetList but counts in the data layer, giving the total a
            // pager needs.
            return PurchaseDB.SelectCountForGetList(purchaseCriteria);
        }
        #endregion

        #region GetItem
        // get one row from the purchase table.
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Purchase GetItem(int id)
        {

            return PurchaseDB.GetItem(id);
        }
        #endregion

        #region Save
        // Save (for both insert and update)
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Purchase myPurchase)
        {
            if (!myPurchase.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid purchase. Please make sure Validate() returns true before you call Save.");
            }

            // Suppressing the ambient transaction means the save and its audit entries commit
            // independently of any transaction the caller has open.
            using (var myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit reads the stored row, so it must come before the save replaces
                // it.
                if (myPurchase.mId != 0) AuditUpdate(myPurchase);

                int _id = PurchaseDB.Save(myPurchase);

                // mId is still 0 here for a new purchase, so the insert is audited with the id
                // just issued; assigning mId first would skip this.
                if (myPurchase.mId == 0) AuditInsert(myPurchase, _id);

                myPurchase.mId = _id;

                myScope.Complete();

                return _id;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete Purchase
        /// </summary>
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Purchase myPurchase)
        {

            // Only a delete confirmed by PurchaseDB is audited and returns the id; otherwise 0 is
            // returned.
            if (PurchaseDB.Delete(myPurchase.mId))
            {
                AuditDelete(myPurchase);

                return myPurchase.mId;
            }

            return 0;
        }
        #endregion

        #region Audit

        private static void AuditInsert(Purchase myPurchase, int id)
        {
            AuditManager.AuditInsert(false, myPurchase.mUserFullName, (int)SystemTables.Purchase, id, "Insert");
        }

        private static void AuditDelete(Purchase myPurchase)
        {
            AuditManager.AuditDelete(false, myPurchase.mUserFullName, (int)SystemTables.Purchase, myPurchase.mId, "Delete");
        }

        private static void AuditUpdate(Purchase myPurchase)
        {
            // The stored copy is the baseline that PurchaseAudit.Audit compares the incoming
            // values against.
            Purchase _purchase = GetItem(myPurchase.mId);

            AuditCollection _auditCollection = PurchaseAudit.Audit(myPurchase, _purchase);

            if (_auditCollection != null)
            {
                foreach (BusinessEntities.Audit _audit in _auditCollection)
                {
                    AuditManager.AuditSave(false, _audit);
                }
            }
        }
        #endregion

        #region private class PurchaseComparer
        /// <summary>
        /// Only "remarks" and "field", with an optional " desc" suffix, produce an ordering; other
        /// column names compare every pair as equal.
        /// </summary>
        private class PurchaseComparer : IComparer<Purchase>
        {
            private string _sortColumn;
            private bool _reverse;

            // Constructor with sort expression.
            public PurchaseComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Length minus 5 drops " desc", so "Remarks Desc" becomes "Remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(Purchase x, Purchase y)
            {
                int _valRet = 0;

                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        {
                            _valRet = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);

                            break;
                        }
                }

                // A factor of -1 turns ascending into descending.
                int _order = 1;
                if (_reverse)
                {
                    _order = -1;
                }
                return _valRet * _order;
            }
        }
        #endregion
    }
}
