/*
 * Wraps PaymentForDB for data-bound pages, adding in-memory sorting and paging on lists and audit
 * logging on saves and deletes. A list request loads every row matching the criteria, then the
 * nested comparer may reorder it before Skip and Take select a page. Save picks insert or update
 * from mId: 0 means a new row. It audits an update by comparing the object with the stored version
 * before writing, and audits an insert after writing so the new id can be logged. Delete audits
 * only when a row was removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using System.Transactions;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// These component-model attributes let ObjectDataSource tooling discover the class and its
    /// default select, update and delete methods.
    /// </summary>
    [DataObject]
    public static class PaymentForManager
    {

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PaymentForCollection GetList()
        {
            PaymentForCriteria paymentforCriteria = new PaymentForCriteria();
            return GetList(paymentforCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentForCollection GetList(string sortExpression)
        {
            PaymentForCriteria paymentforCriteria = new PaymentForCriteria();
            return GetList(paymentforCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentForCollection GetList(int startRowIndex, int maximumRows)
        {
            PaymentForCriteria paymentforCriteria = new PaymentForCriteria();
            return GetList(paymentforCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentForCollection GetList(PaymentForCriteria paymentforCriteria)
        {
            return GetList(paymentforCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// The criteria filter in the data layer, but sorting and paging happen here on the full
        /// returned collection.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentForCollection GetList(PaymentForCriteria paymentforCriteria, string sortExpression, int startRowIndex, int maximumRows) {
            PaymentForCollection paymentfors = PaymentForDB.GetList(paymentforCriteria);
            if (!string.IsNullOrEmpty(sortExpression)) {
                paymentfors.Sort(new PaymentForComparer(sortExpression));
            }
            // Both conditions must hold: start 0 and size 5 give the first five items, while a
            // negative start or a size of 0 returns the unpaged list.
            if (startRowIndex >= 0 && maximumRows > 0) {
                return new PaymentForCollection(paymentfors.Skip(startRowIndex).Take(maximumRows).ToList());
            } else {
                return paymentfors;
            }
        }

        /// <summary>
        /// Counts rows for the criteria in the data layer, giving a pager its total independently
        /// of the page GetList returns.
        /// </summary>
        public static int SelectCountForGetList(PaymentForCriteria paymentforCriteria)
        {
            return PaymentForDB.SelectCountForGetList(paymentforCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentFor GetItem(int id)
        {
            return PaymentForDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PaymentFor myPaymentFor)
        {
            // Validation failure throws InvalidSaveOperationException, so callers should check
            // Validate() themselves first.
            if (!myPaymentFor.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid paymentfor. Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress there is no ambient transaction inside, so the audit rows and the save
            // commit separately rather than as part of any caller transaction.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Auditing an update compares the object with the stored row, so it must happen
                // before the save overwrites that row.
                if (myPaymentFor.mId != 0) AuditUpdate(myPaymentFor);
                int insertId = PaymentForDB.Save(myPaymentFor);
                // Must come before the mId assignment below, which would otherwise hide that this
                // was an insert.
                if (myPaymentFor.mId == 0) AuditInsert(myPaymentFor, insertId);
                // Storing the returned id makes a later Save on the same object take the update
                // path.
                myPaymentFor.mId = insertId;
                myScope.Complete();
                return insertId;
            }
        }

        /// <summary>
        /// Gives back the object's id when the data layer reports success and 0 otherwise; the
        /// delete audit runs only on success.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PaymentFor myPaymentFor)
        {
            if (PaymentForDB.Delete(myPaymentFor.mId))
            {
                AuditDelete(myPaymentFor);
                return myPaymentFor.mId;
            }
            else return 0;
        }

        private static void AuditInsert(PaymentFor myPaymentFor, int id)
        {
            AuditManager.AuditInsert(false, myPaymentFor.mUserFullName, Vellaza.Pelnonix.Facade.mAuditTable.PaymentFor, id, "Insert");
        }
        private static void AuditDelete(PaymentFor myPaymentFor)
        {
            AuditManager.AuditDelete(false, myPaymentFor.mUserFullName, Vellaza.Pelnonix.Facade.mAuditTable.PaymentFor, myPaymentFor.mId, "Delete");
        }
        /// <summary>
        /// Compares the incoming object with a fresh copy loaded by id; PaymentForAudit may return
        /// null, in which case nothing is saved.
        /// </summary>
        private static void AuditUpdate(PaymentFor myPaymentFor)
        {
            PaymentFor currentPaymentFor = PaymentForManager.GetItem(myPaymentFor.mId);
            AuditCollection coll = PaymentForAudit.Audit(myPaymentFor, currentPaymentFor);
            if (coll != null)
            {
                foreach (Vellaza.Pelnonix.BusinessEntities.Audit objAudit in coll)
                {
                    AuditManager.AuditSave(false, objAudit);
                }
            }
        }

        /// <summary>
        /// Sorts by an expression of a column name with an optional " desc" suffix.
        /// </summary>
        private class PaymentForComparer : IComparer<PaymentFor>
        {
            private string _sortColumn;
            private bool _reverse;

            public PaymentForComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The case-insensitive check makes " desc" and " DESC" equivalent.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Drops the trailing " desc", which is five characters long: "remarks desc"
                    // becomes "remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PaymentFor x, PaymentFor y) 

            {
                int result = 0;

                // Only REMARKS and FIELD are recognised, both comparing mRemarks without regard to
                // case; other names leave every pair equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                        
                }

                // A reversed sort simply negates the comparison result.
                int multiplier = 1;
                if (_reverse)
                {
                    multiplier = -1;
                }

                return result * multiplier;
            }
        }


    }
}
