/*
 * Provides the business layer for payment vouchers, between callers such as data-bound pages and
 * the PaymentVoucherDB data class. Reads go straight to the data layer. The GetList overloads all
 * funnel into one method that filters through PaymentVoucherCriteria, then optionally sorts with a
 * private comparer and pages in memory. Save validates the voucher and audits an update against
 * the stored copy. It then writes the header and saves or deletes four child line collections
 * under the returned header id, and audits an insert last. Delete removes the header by id and
 * audits only when the data layer reports success.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    #region PaymentVoucherManager
    /// <summary>
    /// Class to manage transactions for creating, saving, deleting and retrieving paymentvoucher
    /// </summary>

    [DataObject]
    public static class PaymentVoucherManager
    {

        /// <summary>
        /// Passes the id straight to the data layer and returns its collection unchanged, with no
        /// sorting, paging or auditing.
        /// </summary>
        public static PaymentVoucherCollection GetListPrintVoucher2(int id)
        {
            return PaymentVoucherDB.GetListPrintVoucher2(id);
        }

        /// <summary>
        /// Passes the criteria straight to PaymentVoucherDB.GetListSummary, so which rows and
        /// columns come back is decided entirely by the data layer.
        /// </summary>
        public static PaymentVoucherCollection GetListSummary(PaymentVoucherCriteria paymentvoucher)
        {
            return PaymentVoucherDB.GetListSummary(paymentvoucher);
            
        }

        /// <summary>
        /// Passes the id straight to the data layer, like GetListPrintVoucher2, and adds no
        /// processing of its own.
        /// </summary>
        public static PaymentVoucherCollection GetListPrintVoucher1(int id)
        {
            return PaymentVoucherDB.GetListPrintVoucher1(id);
        }


        #region GetList

        /// <summary>
        /// Gets the complete list of paymentvouchers
        /// </summary>
        /// <returns>a created PaymentVoucherCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PaymentVoucherCollection GetList()
        {
            // A new, unset criteria object asks the data layer for the unfiltered list; the empty
            // sort string and -1 paging values make the main overload skip both sorting and
            // paging.
            PaymentVoucherCriteria myPaymentVoucherCriteria = new PaymentVoucherCriteria();
            return GetList(myPaymentVoucherCriteria, string.Empty, -1, -1);
        }


        /// <summary>
        /// Gets the complete list of paymentvouchers sorted by the specified expression
        /// </summary>
        /// <returns>a created PaymentVoucherCollection sorted by the specified expression</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCollection GetList(string sortExpression)
        {
            // Same unfiltered criteria as GetList(), but the sort expression is forwarded, so the
            // whole list is sorted and returned without paging.
            PaymentVoucherCriteria myPaymentVoucherCriteria = new PaymentVoucherCriteria();
            return GetList(myPaymentVoucherCriteria, sortExpression, -1, -1);
        }


        /// <summary>
        /// Gets the complete list of paymentvouchers 
        /// </summary>
        /// <returns>a created PaymentVoucherCollection paged starting at startRowIndex
        /// and containing up to maximumRows elements.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCollection GetList(int startRowIndex, int maximumRows)
        {
            // Paging only applies when startRowIndex is at least 0 and maximumRows is above 0;
            // otherwise the main overload returns the full list.
            PaymentVoucherCriteria myPaymentVoucherCriteria = new PaymentVoucherCriteria();
            return GetList(myPaymentVoucherCriteria, string.Empty, startRowIndex, maximumRows);
        }


        /// <summary>
        /// Gets a filtered list of paymentvouchers
        /// </summary>
        /// <returns>a created PaymentVoucherCollection meeting the filter criteria</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCollection GetList(PaymentVoucherCriteria paymentvoucherCriteria)
        {
            // Filters only; the empty sort string and -1 paging values return every matching row
            // in data-layer order.
            return GetList(paymentvoucherCriteria, string.Empty, -1, -1);
        }


        /// <summary>
        /// Gets a filtered list of paymentvouchers sorted by the specified expression
        /// </summary>
        /// <returns>a created PaymentVoucherCollection meeting the filter criteria and sorted by the specified expression</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCollection GetList(PaymentVoucherCriteria paymentvoucherCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full filtered result is always fetched from the database first, so sorting and
            // paging below work in memory on every matching row.
            PaymentVoucherCollection myPaymentVoucherCollection = PaymentVoucherDB.GetList(paymentvoucherCriteria);
            if (string.IsNullOrEmpty(sortExpression) == false)
            {
                // Sorting happens on the complete list before paging, so a page holds rows from
                // the sorted order, not a sorted slice of unsorted rows.
                myPaymentVoucherCollection.Sort(new PaymentVoucherComparer(sortExpression));
            }
            // Example: startRowIndex 20 and maximumRows 10 skip 20 rows and return at most the
            // next 10, rows 21 to 30, in a new collection. A negative start or a maximumRows of 0
            // returns the original collection instance itself.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new PaymentVoucherCollection(myPaymentVoucherCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            else return myPaymentVoucherCollection;
        }
        #endregion GetList

        /// <summary>
        /// Gets the row count for the same criteria from the data layer, so a paging data source
        /// can work out the total number of pages alongside GetList.
        /// </summary>
        public static int SelectCountForGetList(PaymentVoucherCriteria paymentvoucherCriteria)
        {
            return PaymentVoucherDB.SelectCountForGetList(paymentvoucherCriteria);
        }


        #region PaymentVoucherComparer
        /// <summary>
        /// Orders vouchers for GetList from a sort expression made of a column name and an optional
        /// " desc" suffix.
        /// </summary>
        private class PaymentVoucherComparer : IComparer<PaymentVoucher>
        {
            /// <summary>
            /// Column name with any " desc" suffix removed; Compare matches it case-insensitively.
            /// </summary>
            private string _sortColumn;
            /// <summary>
            /// True when the expression ends in " desc"; Compare then negates every result.
            /// </summary>
            private bool _reverse = false;

            public PaymentVoucherComparer(string sortExpression)
            {
                // GetList only builds this comparer for a non-empty expression, so this default
                // applies only to other callers.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The suffix check ignores case, so "Remarks DESC" and "remarks desc" both set
                // reverse order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse == true)
                {
                    // Trims the five characters of " desc". For example, "Remarks desc" leaves
                    // "Remarks" as the sort column.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PaymentVoucher x, PaymentVoucher y)
            {
                int returnValue = 0;
                // Only REMARKS and FIELD select a comparison, and both compare mRemarks. Any other
                // column, including the default "field_name", leaves returnValue at 0, so every
                // pair counts as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        // An ordinal comparison that ignores case, so "abc" and "ABC" compare
                        // equal, regardless of the current culture.
                        returnValue = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int sortOrder = 1;
                if (_reverse == true)
                {
                    sortOrder = -1;
                }
                // Example: with "Remarks desc", a voucher with remarks "A" against one with "B"
                // gives -1 from string.Compare, and times -1 that becomes 1, so "B" sorts first.
                return returnValue * sortOrder;
            }
        }
        #endregion PaymentVoucherComparer

        /// <summary>
        /// Returns whatever the data layer gives for the id. AuditUpdate also uses this method to
        /// read the stored copy before an update.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucher GetItem(int id)
        {
            // get the paymentvoucher from database
            PaymentVoucher myPaymentVoucher = PaymentVoucherDB.GetItem(id);
            // and return it.
            return myPaymentVoucher;
        }


        
        /// <summary>
        /// Returns the header id from the data layer and also writes it back to mId. An mId of 0 is
        /// treated as an insert and any other value as an update.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PaymentVoucher myPaymentVoucher)
        {
            // make sure the PaymentVoucher passed in is valid
            if (myPaymentVoucher.Validate() == false)
            {
                // Validation is a precondition. An invalid voucher throws before any audit or
                // database write happens.
                throw new InvalidSaveOperationException("Can't save an invalid paymentvoucher. Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress, the calls inside are not enlisted in an ambient transaction, so each
            // write below stands on its own and is not rolled back with the others if a later step
            // throws.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Save audit trail for update only. Insert, will be handled after save id=0
                if (myPaymentVoucher.mId != 0)
                    AuditUpdate(myPaymentVoucher);


                int result = 0;
                // The update audit above must run before this call, because it reads the stored
                // row for comparison and this save overwrites it.
                result = PaymentVoucherDB.Save(myPaymentVoucher);

                // Each child collection is optional; a null collection is skipped. Saved rows take
                // the id returned above, so lines on a new voucher point at the freshly inserted
                // header.
                if (myPaymentVoucher.mPaymentVoucherDetailCollection != null)
                {
                    foreach (PaymentVoucherDetail myPaymentVoucherDetail in myPaymentVoucher.mPaymentVoucherDetailCollection)
                    {
                        // assign the parent ID
                        myPaymentVoucherDetail.mPaymentVoucherId = result;
                        // assign userfullname to line item
                        myPaymentVoucherDetail.mUserFullName = myPaymentVoucher.mUserFullName;
                        // and save...
                        PaymentVoucherDetailManager.Save(myPaymentVoucherDetail);

                        // no need to explicitly call auditing
                    }
                }

                // Rows the caller removed are kept in a separate deleted collection and removed
                // one by one through the detail manager, carrying the voucher's user name.
                if (myPaymentVoucher.mPaymentVoucherDetailCollectionDeleted != null)
                {
                    foreach (PaymentVoucherDetail myPaymentVoucherDetail in myPaymentVoucher.mPaymentVoucherDetailCollectionDeleted)
                    {
                        // assign userfullname to line item
                        myPaymentVoucherDetail.mUserFullName = myPaymentVoucher.mUserFullName;
                        PaymentVoucherDetailManager.Delete(myPaymentVoucherDetail);
                    }
                }

                // AP lines follow the same pattern as the detail lines: assign the parent id and
                // user name, then save through their own manager.
                if (myPaymentVoucher.mPaymentVoucherAPCollection != null)
                {
                    foreach (PaymentVoucherAP myPaymentVoucherAP in myPaymentVoucher.mPaymentVoucherAPCollection)
                    {
                        // assign the parent ID
                        myPaymentVoucherAP.mPaymentVoucherId = result;
                        // assign userfullname to line item
                        myPaymentVoucherAP.mUserFullName = myPaymentVoucher.mUserFullName;
                        // and save...
                        PaymentVoucherAPManager.Save(myPaymentVoucherAP);

                        // no need to explicitly call auditing
                    }
                }

                // Deleted AP lines are removed through PaymentVoucherAPManager after the current
                // AP lines are saved.
                if (myPaymentVoucher.mPaymentVoucherAPCollectionDeleted != null)
                {
                    foreach (PaymentVoucherAP myPaymentVoucherAP in myPaymentVoucher.mPaymentVoucherAPCollectionDeleted)
                    {
                        // assign userfullname to line item
                        myPaymentVoucherAP.mUserFullName = myPaymentVoucher.mUserFullName;
                        PaymentVoucherAPManager.Delete(myPaymentVoucherAP);
                    }
                }

                // PLD lines are handled third, with the same parent-id and user-name assignment.
                if (myPaymentVoucher.mPaymentVoucherPLDCollection != null)
                {
                    foreach (PaymentVoucherPLD myPaymentVoucherPLD in myPaymentVoucher.mPaymentVoucherPLDCollection)
                    {
                        // assign the parent ID
                        myPaymentVoucherPLD.mPaymentVoucherId = result;
                        // assign userfullname to line item
                        myPaymentVoucherPLD.mUserFullName = myPaymentVoucher.mUserFullName;
                        // and save...
                        PaymentVoucherPLDManager.Save(myPaymentVoucherPLD);

                        // no need to explicitly call auditing
                    }
                }

                if (myPaymentVoucher.mPaymentVoucherPLDCollectionDeleted != null)
                {
                    foreach (PaymentVoucherPLD myPaymentVoucherPLD in myPaymentVoucher.mPaymentVoucherPLDCollectionDeleted)
                    {
                        // assign userfullname to line item
                        myPaymentVoucherPLD.mUserFullName = myPaymentVoucher.mUserFullName;
                        PaymentVoucherPLDManager.Delete(myPaymentVoucherPLD);
                    }
                }

                // PO lines are handled last of the four child collections, again saving current
                // rows before deleting removed ones.
                if (myPaymentVoucher.mPaymentVoucherPOCollection != null)
                {
                    foreach (PaymentVoucherPO myPaymentVoucherPO in myPaymentVoucher.mPaymentVoucherPOCollection)
                    {
                        // assign the parent ID
                        myPaymentVoucherPO.mPaymentVoucherId = result;
                        // assign userfullname to line item
                        myPaymentVoucherPO.mUserFullName = myPaymentVoucher.mUserFullName;
                        // and save...
                        PaymentVoucherPOManager.Save(myPaymentVoucherPO);

                        // no need to explicitly call auditing
                    }
                }

                if (myPaymentVoucher.mPaymentVoucherPOCollectionDeleted != null)
                {
                    foreach (PaymentVoucherPO myPaymentVoucherPO in myPaymentVoucher.mPaymentVoucherPOCollectionDeleted)
                    {
                        // assign userfullname to line item
                        myPaymentVoucherPO.mUserFullName = myPaymentVoucher.mUserFullName;
                        PaymentVoucherPOManager.Delete(myPaymentVoucherPO);
                    }
                }

                // Audit Trail for new PaymentVoucher must be last because of the save processes earlier
                if (myPaymentVoucher.mId == 0)
                    AuditInsert(myPaymentVoucher, result);

                // mId is only updated here, after the insert check above. Setting it earlier would
                // make a new voucher look like an update and skip its insert audit.
                myPaymentVoucher.mId = result;

                // Marks the scope complete so that disposing it at the end of the using block does
                // not throw; the writes themselves were already made outside any ambient
                // transaction.
                transactionScope.Complete();

                return result;
            }
        }


        /// <summary>
        /// Returns the deleted voucher's id when the data layer reports success and 0 otherwise.
        /// Only the header id is passed, and child collections are not touched here.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PaymentVoucher myPaymentVoucher)
        {
            if (PaymentVoucherDB.Delete(myPaymentVoucher.mId) == true)
            {
                // The delete audit is written only after a successful delete, so a failed delete
                // leaves no audit entry.
                AuditDelete(myPaymentVoucher);
                return myPaymentVoucher.mId;
            }
            else
                return 0;
        }


        #region Auditing
        /// <summary>
        /// Takes the id separately because it is called before Save copies the new id into mId,
        /// which is still 0 at that point.
        /// </summary>
        private static void AuditInsert(PaymentVoucher myPaymentVoucher, int id)
        {
            // Records the insert against the table identifier from the Tables enum, using the
            // voucher's user name.
            AuditManager.AuditInsert(false, myPaymentVoucher.mUserFullName, (int)Tables.qaQt_PaymentVoucher, id, "Insert");
        }


        private static void AuditDelete(PaymentVoucher myPaymentVoucher)
        {
            // Uses mId, which still holds the deleted row's id because Delete does not clear it.
            AuditManager.AuditDelete(false, myPaymentVoucher.mUserFullName, (int)Tables.qaQt_PaymentVoucher, myPaymentVoucher.mId, "Delete");
        }


        private static void AuditUpdate(PaymentVoucher myPaymentVoucher)
        {
            // Reads the stored version by id so PaymentVoucherAudit.Audit can compare old and new
            // values before Save overwrites the row.
            PaymentVoucher originalCopy = PaymentVoucherManager.GetItem(myPaymentVoucher.mId);
            AuditCollection myAudits = PaymentVoucherAudit.Audit(myPaymentVoucher, originalCopy);
            // A null result means no audit entries were produced; otherwise each entry is saved on
            // its own.
            if (myAudits != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAudits)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
        #endregion
    }
    #endregion
}
