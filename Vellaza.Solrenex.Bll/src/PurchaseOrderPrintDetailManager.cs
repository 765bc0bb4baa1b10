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

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// PURPOSE: Handle Update/Insert of Purchase Order Print Detail Table
    /// </summary>
    [DataObject]
    public static class PurchaseOrderPrintDetailManager
    {

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseOrderPrintDetailCollection GetList()
        {
            PurchaseOrderPrintDetailCriteria purchaseorderprintdetailCriteria = new PurchaseOrderPrintDetailCriteria();
            return GetList(purchaseorderprintdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderPrintDetailCollection GetList(string sortExpression)
        {
            PurchaseOrderPrintDetailCriteria purchaseorderprintdetailCriteria = new PurchaseOrderPrintDetailCriteria();
            return GetList(purchaseorderprintdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderPrintDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseOrderPrintDetailCriteria purchaseorderprintdetailCriteria = new PurchaseOrderPrintDetailCriteria();
            return GetList(purchaseorderprintdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderPrintDetailCollection GetList(PurchaseOrderPrintDetailCriteria purchaseorderprintdetailCriteria)
        {
            return GetList(purchaseorderprintdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Contains Master List
        /// </summary>
        /// <param name="purchaseorderprintdetailCriteria"></param>
        /// <param name="sortExpression"></param>
        /// <param name="startRowIndex">Delimited by Paging Size. Sets from what record the selection is to take place.</param>
        /// <param name="maximumRows">Delimited by Paging Size. Sets the size of the record selected.</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderPrintDetailCollection GetList(PurchaseOrderPrintDetailCriteria purchaseorderprintdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // call database view
            PurchaseOrderPrintDetailCollection purchaseorderprintdetailCollections = PurchaseOrderPrintDetailDB.GetList(purchaseorderprintdetailCriteria);

            // now sort list
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sorting happens before paging, so each page is a slice of the sorted list.
                purchaseorderprintdetailCollections.Sort(
                    new PurchaseOrderPrintDetailComparer(
                        sortExpression)
                );
            }

            // return filtered list when paging..
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Skip and Take pick the page after sorting. For example, startRowIndex 0 and
                // maximumRows 25 return the first 25 items.
                return new PurchaseOrderPrintDetailCollection(
                    (from tran in purchaseorderprintdetailCollections
                        select tran).Skip(startRowIndex).Take(maximumRows).ToList()
                );
            }
            // return the list itself
            else
            {
                // A negative startRowIndex or a maximumRows of zero or less returns the whole
                // list.
                return purchaseorderprintdetailCollections;
            }
        }

        /// <summary>
        /// Parses a sort expression such as "Field" or "Field desc" into a column and a direction.
        /// </summary>
        private class PurchaseOrderPrintDetailComparer : IComparer<PurchaseOrderPrintDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public PurchaseOrderPrintDetailComparer(string sortExpression)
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
                    // This removes the 5 characters of " desc". For example, "Field desc" becomes
                    // "Field".
                    _sortColumn = sortExpression.Substring(0,
                        sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            // Compare two print details based on the given criteria.
            public int Compare(PurchaseOrderPrintDetail x, PurchaseOrderPrintDetail y)
            {
                int compareResult = 0;
                // Only the column name "FIELD", in any case, is recognised, and it orders by
                // mRemarks ignoring case. Any other column leaves every pair equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        compareResult = string.Compare(x.mRemarks, y.mRemarks, System.StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // Reverse the comparison if required.
                int modifier = _reverse ? -1 : 1;

                // Multiplying by -1 flips the sign of the result, which turns an ascending order
                // into a descending one.
                return compareResult * modifier;
            }
        }

        /// <summary>
        /// Select the Row Count of Master List (Used for the Paging)
        /// </summary>
        /// <param name="purchaseorderprintdetailCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(PurchaseOrderPrintDetailCriteria purchaseorderprintdetailCriteria)
        {
            // Counts with the same criteria as GetList, so the pager total matches the unpaged
            // list.
            return PurchaseOrderPrintDetailDB.SelectCountForGetList(purchaseorderprintdetailCriteria);
        }


        /// <summary>
        /// Selects details from purchase order print detail given a valid primary key
        /// </summary>
        /// <param name="id">primary key</param>
        /// <returns>purchaseorderprintdetail with this primary key, null otherwise</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseOrderPrintDetail GetItem(int id)
        {
            return PurchaseOrderPrintDetailDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseOrderPrintDetail myPurchaseOrderPrintDetail)
        {
            // Validate must pass first, so a rejected save leaves no audit row behind.
            if (!myPurchaseOrderPrintDetail.Validate())
            {
                throw new InvalidSaveOperationException(
                "Can't save an invalid purchaseorderprintdetail. " +
                "Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the save and the audit writes out of any ambient transaction, so each
            // write commits on its own.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Audit if Update id is not equal to zero
                if (myPurchaseOrderPrintDetail.mId != 0) AuditUpdate(myPurchaseOrderPrintDetail);

                // save the transaction
                int id = PurchaseOrderPrintDetailDB.Save(myPurchaseOrderPrintDetail);

                // Audit if Insert
                if (myPurchaseOrderPrintDetail.mId == 0) AuditInsert(myPurchaseOrderPrintDetail, id);

                // Get the ID
                myPurchaseOrderPrintDetail.mId = id;

                // Transaction
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        /// <summary>
        /// Delete a purchaseorderprintdetail in the database using the primary key
        /// </summary>
        /// <param name="myPurchaseOrderPrintDetail">print detail to delete</param>
        /// <returns>returns the id if the print detail is deleted successfully and 0 otherwise</returns>
        public static int Delete(PurchaseOrderPrintDetail myPurchaseOrderPrintDetail)
        {
            // Audits and returns the id only on a successful delete. Otherwise it returns 0 with
            // no audit.
            if (PurchaseOrderPrintDetailDB.Delete(myPurchaseOrderPrintDetail.mId))
            {
                AuditDelete(myPurchaseOrderPrintDetail);

                return myPurchaseOrderPrintDetail.mId;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// INSERT Audit Transaction
        /// </summary>
        /// <param name="myPurchaseOrderPrintDetail"></param>
        /// <param name="id"></param>
        private static void AuditInsert(PurchaseOrderPrintDetail myPurchaseOrderPrintDetail, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myPurchaseOrderPrintDetail.mUserId;
            myAudit.mTableId = (int)Enums.Table.PurchaseOrderPrintDetail;
            // The returned id is used because the entity's mId has not been set yet.
            myAudit.mRowId = id;
            myAudit.mActionId = (int)Enums.Action.Insert;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// DELETE Audit Transaction
        /// </summary>
        /// <param name="myPurchaseOrderPrintDetail"></param>
        private static void AuditDelete(PurchaseOrderPrintDetail myPurchaseOrderPrintDetail)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myPurchaseOrderPrintDetail.mUserId;
            myAudit.mTableId = (int)Enums.Table.PurchaseOrderPrintDetail;
            myAudit.mRowId = myPurchaseOrderPrintDetail.mId;
            myAudit.mActionId = (int)Enums.Action.Delete;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// UPDATE Audit Transaction
        /// </summary>
        /// <param name="myPurchaseOrderPrintDetail"></param>
        private static void AuditUpdate(PurchaseOrderPrintDetail myPurchaseOrderPrintDetail)
        {
            PurchaseOrderPrintDetail oldPurchaseOrderPrintDetail;
            // Reads the stored values to diff against the incoming ones.
            oldPurchaseOrderPrintDetail = GetItem(myPurchaseOrderPrintDetail.mId);

            AuditCollection collection = PurchaseOrderPrintDetailAudit.Audit(myPurchaseOrderPrintDetail, oldPurchaseOrderPrintDetail);

            // A null collection writes no audit rows.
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
