/*
 * Serves payment type records to data-bound pages, passing reads and writes to PaymentTypeDB and
 * adding in-memory sorting, paging and auditing. GetList loads every row for the criteria, orders
 * it through the nested comparer when a sort expression is given, then returns either the whole
 * collection or one Skip and Take page. Save and Delete record their changes through AuditManager,
 * and for an update the stored row is read and compared before it is overwritten. Save writes the
 * id it gets back into mId, so a new object becomes an existing one.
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
    /// Marked for ObjectDataSource discovery; the DataObjectMethod attributes name the default
    /// methods for each operation.
    /// </summary>
    [DataObject]
    public static class PaymentTypeManager
    {

        /// <summary>
        /// Default select: an empty criteria object and -1 paging values return all rows in
        /// data-layer order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PaymentTypeCollection GetList()
        {
            PaymentTypeCriteria paymenttypeCriteria = new PaymentTypeCriteria();
            return GetList(paymenttypeCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentTypeCollection GetList(string sortExpression)
        {
            PaymentTypeCriteria paymenttypeCriteria = new PaymentTypeCriteria();
            return GetList(paymenttypeCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentTypeCollection GetList(int startRowIndex, int maximumRows)
        {
            PaymentTypeCriteria paymenttypeCriteria = new PaymentTypeCriteria();
            return GetList(paymenttypeCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentTypeCollection GetList(PaymentTypeCriteria paymenttypeCriteria)
        {
            return GetList(paymenttypeCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// All rows matching the criteria are fetched first; sorting and paging below work on that
        /// complete collection in memory.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentTypeCollection GetList(PaymentTypeCriteria paymenttypeCriteria, string sortExpression, int startRowIndex, int maximumRows) {
            PaymentTypeCollection paymenttypes = PaymentTypeDB.GetList(paymenttypeCriteria);
            if (!string.IsNullOrEmpty(sortExpression)) {
                paymenttypes.Sort(new PaymentTypeComparer(sortExpression));
            }
            // For start 10 and size 10 the page holds the items at positions 10 to 19; negative
            // starts or non-positive sizes skip paging entirely.
            if (startRowIndex >= 0 && maximumRows > 0) {
                return new PaymentTypeCollection(paymenttypes.Skip(startRowIndex).Take(maximumRows).ToList());
            } else {
                return paymenttypes;
            }
        }

        /// <summary>
        /// The total comes straight from the data layer for the same criteria, so it matches the
        /// unpaged list size a pager needs.
        /// </summary>
        public static int SelectCountForGetList(PaymentTypeCriteria paymenttypeCriteria)
        {
            return PaymentTypeDB.SelectCountForGetList(paymenttypeCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentType GetItem(int id)
        {
            return PaymentTypeDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PaymentType myPaymentType)
        {
            // Nothing is audited or stored for an invalid object; InvalidSaveOperationException is
            // thrown instead.
            if (!myPaymentType.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid paymenttype. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress removes any ambient transaction for this block, so the audit records and
            // the save are each committed on their own.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit reads the stored row, so placing it after the save would leave
                // it with nothing to compare against.
                if (myPaymentType.mId != 0) AuditUpdate(myPaymentType);
                int insertId = PaymentTypeDB.Save(myPaymentType);
                // The insert audit needs the id the save produced, and this check must run while
                // mId is still 0.
                if (myPaymentType.mId == 0) AuditInsert(myPaymentType, insertId);
                myPaymentType.mId = insertId;
                myScope.Complete();
                return insertId;
            }
        }

        /// <summary>
        /// 0 means the data layer deleted nothing; otherwise the object's id is returned after the
        /// delete is audited.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PaymentType myPaymentType)
        {
            if (PaymentTypeDB.Delete(myPaymentType.mId))
            {
                AuditDelete(myPaymentType);
                return myPaymentType.mId;
            }
            else return 0;
        }

        private static void AuditInsert(PaymentType myPaymentType, int id)
        {
            AuditManager.AuditInsert(false, myPaymentType.mUserFullName, Vellaza.Pelnonix.Facade.mAuditTable.PaymentType, id, "Insert");
        }
        private static void AuditDelete(PaymentType myPaymentType)
        {
            AuditManager.AuditDelete(false, myPaymentType.mUserFullName, Vellaza.Pelnonix.Facade.mAuditTable.PaymentType, myPaymentType.mId, "Delete");
        }
        /// <summary>
        /// PaymentTypeAudit receives the new and stored versions; its entries, if any, are saved
        /// one by one through AuditManager.
        /// </summary>
        private static void AuditUpdate(PaymentType myPaymentType)
        {
            PaymentType currentPaymentType = PaymentTypeManager.GetItem(myPaymentType.mId);
            AuditCollection coll = PaymentTypeAudit.Audit(myPaymentType, currentPaymentType);
            if (coll != null)
            {
                foreach (Vellaza.Pelnonix.BusinessEntities.Audit objAudit in coll)
                {
                    AuditManager.AuditSave(false, objAudit);
                }
            }
        }

        /// <summary>
        /// Compares payment types for GetList using a column name, optionally followed by " desc".
        /// </summary>
        private class PaymentTypeComparer : IComparer<PaymentType>
        {
            private string _sortColumn;
            private bool _reverse;

            public PaymentTypeComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Ignoring case here means any capitalisation of " desc" reverses the order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Strips the five-character " desc" suffix, leaving the column name: "Field
                    // desc" becomes "Field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PaymentType x, PaymentType y) 

            {
                int result = 0;

                // REMARKS and FIELD compare mRemarks with ordinal, case-insensitive comparison; an
                // unrecognised column yields 0 for every pair and leaves no defined order.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                        
                }

                // Multiplying by -1 flips ascending to descending without changing ties.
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
