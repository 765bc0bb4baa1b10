/*
 * Business-layer operations for receipt material barcodes, delegating storage to
 * ReceiptsMaterialBarcodeDB and recording audits. Every GetList overload funnels into the
 * four-argument version. That version loads the whole filtered set, sorts it in memory when a sort
 * expression is given, and then pages it. Save validates the entity, records field changes against
 * the stored copy for existing rows, writes, and records an insert audit for new rows. Delete
 * audits only after the data layer reports success.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Audit;

using System.Data;
using System.Collections;

#endregion

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class ReceiptsMaterialBarcodeManager
    {
        //PUBLIC Functions======================

        #region Public Functions

        #region Get List

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReceiptsMaterialBarcodeCollection GetList()
        {
            ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria = new ReceiptsMaterialBarcodeCriteria();
            // An empty sort expression and -1 paging values make the core overload return the
            // full, unsorted list.
            return GetList(receiptsmaterialbarcodeCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceiptsMaterialBarcodeCollection GetList(string sortExpression)
        {
            ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria = new ReceiptsMaterialBarcodeCriteria();
            return GetList(receiptsmaterialbarcodeCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceiptsMaterialBarcodeCollection GetList(int startRowIndex, int maximumRows)
        {
            ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria = new ReceiptsMaterialBarcodeCriteria();
            // The sort expression is empty, so this pages the rows in the order the data layer
            // returned them.
            return GetList(receiptsmaterialbarcodeCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceiptsMaterialBarcodeCollection GetList(ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria)
        {
            return GetList(receiptsmaterialbarcodeCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceiptsMaterialBarcodeCollection GetList(ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are loaded before sorting and paging, so paging happens in memory
            // rather than in the query.
            ReceiptsMaterialBarcodeCollection myData = ReceiptsMaterialBarcodeDB.GetList(receiptsmaterialbarcodeCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sort reorders myData in place, so the paging below works on the sorted order.
                myData.Sort(new ReceiptsMaterialBarcodeComparer(sortExpression));
            }

            // Paging needs a non-negative start and a positive size. For example, start 20 with
            // size 10 returns items 20 to 29, or fewer near the end. A start of -1 or a size of 0
            // returns the whole list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ReceiptsMaterialBarcodeCollection(myData.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return myData;
        }

        public static int SelectCountForGetList(ReceiptsMaterialBarcodeCriteria receiptsmaterialbarcodeCriteria)
        {
            // The count comes from the data layer for the same criteria, not from a loaded list,
            // so it ignores paging.
            return ReceiptsMaterialBarcodeDB.SelectCountForGetList(receiptsmaterialbarcodeCriteria);
        }

        #endregion

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static  ReceiptsMaterialBarcode GetItem(int id)
        {
             return ReceiptsMaterialBarcodeDB.GetItem(id);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceiptsMaterialBarcode GetItemDetail(int id)
        {
            // A separate data-layer read from GetItem; AuditUpdate compares against GetItem, not
            // this.
            return ReceiptsMaterialBarcodeDB.GetItemDetail(id);
        }

        public static int GetRemainingQuantity(int productId, int receiving_id)
        {
            // Both ids are passed through; the quantity is computed entirely in the data layer.
            return ReceiptsMaterialBarcodeDB.GetRemainingQuantity(productId, receiving_id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReceiptsMaterialBarcode myReceiptsMaterialBarcode)
        {
            // An invalid entity throws before any audit or database write takes place.
            if ((!myReceiptsMaterialBarcode.Validate()))
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid receiptsmaterialbarcode. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress keeps these calls out of any ambient transaction, so the audit writes and
            // the save each commit independently.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                if (myReceiptsMaterialBarcode.mId != 0)
                {
                    // Runs before the save so the stored copy still holds the old values to diff
                    // against.
                    AuditUpdate(myReceiptsMaterialBarcode);
                }

                int result = ReceiptsMaterialBarcodeDB.Save(myReceiptsMaterialBarcode);

                // mId still holds its pre-save value here, so 0 marks an insert. The insert audit
                // gets the id returned by Save.
                if (myReceiptsMaterialBarcode.mId == 0)
                {

                    AuditInsert(myReceiptsMaterialBarcode, result);
                }
                // Storing the new id sends later saves of this object down the update path.
                myReceiptsMaterialBarcode.mId = result;
                transaction.Complete();

                return result;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReceiptsMaterialBarcode myReceiptsMaterialBarcode)
        {
            // On success the deleted id is returned and an audit is recorded; otherwise 0 is
            // returned and nothing is audited.
            if (ReceiptsMaterialBarcodeDB.Delete(myReceiptsMaterialBarcode.mId))
            {

                AuditDelete(myReceiptsMaterialBarcode);

                return myReceiptsMaterialBarcode.mId;
            }

            return 0;
        }

        #endregion
        #region "Audit"


        private static void AuditInsert(ReceiptsMaterialBarcode myReceiptsMaterialBarcode, int id)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReceiptsMaterialBarcode.mUserId;
            myAudit.mTableId = (int)DataBaseTables.ReceiptsMaterialBarcode;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)DataBaseActions.Insert;

            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(ReceiptsMaterialBarcode myReceiptsMaterialBarcode)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReceiptsMaterialBarcode.mUserId;
            myAudit.mTableId = (int)DataBaseTables.ReceiptsMaterialBarcode;
            myAudit.mRowId = myReceiptsMaterialBarcode.mId;
            myAudit.mActionId = (int)DataBaseActions.Delete;

            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(ReceiptsMaterialBarcode myReceiptsMaterialBarcode)
        {
            // Reads the stored row by mId; a null list from the audit comparison means no change
            // rows are saved.
            ReceiptsMaterialBarcode oldInstance = GetItem(myReceiptsMaterialBarcode.mId);
            AuditCollection auditList = ReceiptsMaterialBarcodeAudit.Audit(myReceiptsMaterialBarcode, oldInstance);
            if (auditList != null)
            {
                foreach (BusinessEntities.Audit audit in auditList)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds an ordering from a sort expression like "Field desc". A trailing " desc" in any
        /// case switches to descending and is stripped to leave the column name.
        /// </summary>
        private class ReceiptsMaterialBarcodeComparer : IComparer<ReceiptsMaterialBarcode>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReceiptsMaterialBarcodeComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(
                         " desc", System.StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Drops the last five characters, e.g. "field desc" becomes "field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ReceiptsMaterialBarcode x, ReceiptsMaterialBarcode y)
            {
                int result = 0;

                // Only "FIELD" in any case compares rows, by mRemarks ignoring case. Any other
                // column leaves every comparison at 0.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        //use this if its a string
                        result = System.String.Compare(x.mRemarks, y.mRemarks,
                                                StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int reverse = 1;

                if (_reverse)
                {
                    reverse = -1;
                }

                // Descending negates the result, e.g. -1 becomes 1.
                return result * reverse;
            }
        }
    }
}
