/*
 * Provides the business layer for payroll entries on payment vouchers, wrapping
 * PaymentVoucherPayrollDB. Lookups pass straight through, while the GetList overloads converge on
 * one method that filters by criteria, then optionally sorts and pages in memory. Save validates
 * the entry, audits an update against the stored copy, writes the row, then audits an insert and
 * copies the returned id into mId. Delete removes the row by id and audits only on success.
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
    #region PaymentVoucherPayrollManager
    /// <summary>
    /// Class to manage transactions for creating, saving, deleting and retrieving paymentvoucherpayroll
    /// </summary>

    [DataObject]
    public static class PaymentVoucherPayrollManager
    {

        /// <summary>
        /// Forwards the criteria to the data layer and returns its collection unchanged.
        /// </summary>
        public static PaymentVoucherPayrollCollection GetListPayrollSetupEntry(PaymentVoucherPayrollCriteria paymentvoucherpayroll)
        {
            return PaymentVoucherPayrollDB.GetListPayrollSetupEntry(paymentvoucherpayroll);
        }

        /// <summary>
        /// Takes no criteria; the rows returned are chosen entirely by the data layer.
        /// </summary>
        public static PaymentVoucherPayrollCollection GetListPayrollList()
        {
            return PaymentVoucherPayrollDB.GetListPayrollList();
        }
        #region GetList

        /// <summary>
        /// Gets the complete list of paymentvoucherpayrolls
        /// </summary>
        /// <returns>a created PaymentVoucherPayrollCollection</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PaymentVoucherPayrollCollection GetList()
        {
            // An empty criteria object with an empty sort and -1 paging returns every row,
            // unsorted and unpaged.
            PaymentVoucherPayrollCriteria myPaymentVoucherPayrollCriteria = new PaymentVoucherPayrollCriteria();
            return GetList(myPaymentVoucherPayrollCriteria, string.Empty, -1, -1);
        }


        /// <summary>
        /// Gets the complete list of paymentvoucherpayrolls sorted by the specified expression
        /// </summary>
        /// <returns>a created PaymentVoucherPayrollCollection sorted by the specified expression</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherPayrollCollection GetList(string sortExpression)
        {
            PaymentVoucherPayrollCriteria myPaymentVoucherPayrollCriteria = new PaymentVoucherPayrollCriteria();
            return GetList(myPaymentVoucherPayrollCriteria, sortExpression, -1, -1);
        }


        /// <summary>
        /// Gets the complete list of paymentvoucherpayrolls 
        /// </summary>
        /// <returns>a created PaymentVoucherPayrollCollection paged starting at startRowIndex
        /// and containing up to maximumRows elements.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherPayrollCollection GetList(int startRowIndex, int maximumRows)
        {
            PaymentVoucherPayrollCriteria myPaymentVoucherPayrollCriteria = new PaymentVoucherPayrollCriteria();
            return GetList(myPaymentVoucherPayrollCriteria, string.Empty, startRowIndex, maximumRows);
        }


        /// <summary>
        /// Gets a filtered list of paymentvoucherpayrolls
        /// </summary>
        /// <returns>a created PaymentVoucherPayrollCollection meeting the filter criteria</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherPayrollCollection GetList(PaymentVoucherPayrollCriteria paymentvoucherpayrollCriteria)
        {
            return GetList(paymentvoucherpayrollCriteria, string.Empty, -1, -1);
        }


        /// <summary>
        /// Gets a filtered list of paymentvoucherpayrolls sorted by the specified expression
        /// </summary>
        /// <returns>a created PaymentVoucherPayrollCollection meeting the filter criteria and sorted by the specified expression</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherPayrollCollection GetList(PaymentVoucherPayrollCriteria paymentvoucherpayrollCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every matching row is loaded before any sorting or paging, so both work on the full
            // in-memory list.
            PaymentVoucherPayrollCollection myPaymentVoucherPayrollCollection = PaymentVoucherPayrollDB.GetList(paymentvoucherpayrollCriteria);
            if (string.IsNullOrEmpty(sortExpression) == false)
            {
                // The comparer is only built for a non-empty sort expression, so its "field_name
                // desc" fallback is not reached from here.
                myPaymentVoucherPayrollCollection.Sort(new PaymentVoucherPayrollComparer(sortExpression));
            }
            // Example: startRowIndex 0 and maximumRows 25 return the first 25 sorted rows in a new
            // collection. Any negative start or non-positive size returns the original collection
            // as is.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new PaymentVoucherPayrollCollection(myPaymentVoucherPayrollCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            else return myPaymentVoucherPayrollCollection;
        }
        #endregion GetList

        /// <summary>
        /// Supplies the total count for the same criteria, which paging callers pair with GetList.
        /// </summary>
        public static int SelectCountForGetList(PaymentVoucherPayrollCriteria paymentvoucherpayrollCriteria)
        {
            return PaymentVoucherPayrollDB.SelectCountForGetList(paymentvoucherpayrollCriteria);
        }


        #region PaymentVoucherPayrollComparer
        /// <summary>
        /// Sorts payroll rows by a column name with an optional case-insensitive " desc" suffix.
        /// </summary>
        private class PaymentVoucherPayrollComparer : IComparer<PaymentVoucherPayroll>
        {
            private string _sortColumn;
            private bool _reverse = false;

            public PaymentVoucherPayrollComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The suffix is matched with a leading space, so a name such as "remarksdesc"
                // stays ascending and is used whole as the column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse == true)
                {
                    // Drops the five-character " desc" suffix, leaving only the column name.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PaymentVoucherPayroll x, PaymentVoucherPayroll y)
            {
                int returnValue = 0;
                // Only REMARKS and FIELD compare anything, both using mRemarks; any other column
                // returns 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        returnValue = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int sortOrder = 1;
                if (_reverse == true)
                {
                    sortOrder = -1;
                }
                // Negating the result for descending order turns, for example, a comparison of 1
                // into -1.
                return returnValue * sortOrder;
            }
        }
        #endregion PaymentVoucherPayrollComparer

        /// <summary>
        /// Also used by AuditUpdate to load the stored row before it is overwritten.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherPayroll GetItem(int id)
        {
            // get the paymentvoucherpayroll from database
            PaymentVoucherPayroll myPaymentVoucherPayroll = PaymentVoucherPayrollDB.GetItem(id);
            // and return it.
            return myPaymentVoucherPayroll;
        }


        /// <summary>
        /// mId 0 means insert and anything else means update. The id returned by the data layer is
        /// written back to mId and returned.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PaymentVoucherPayroll myPaymentVoucherPayroll)
        {
            // make sure the PaymentVoucherPayroll passed in is valid
            if (myPaymentVoucherPayroll.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save an invalid paymentvoucherpayroll. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these calls out of any surrounding transaction, so the audit writes
            // and the row save each stand on their own.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Save audit trail for update only. Insert, will be handled after save id=0
                if (myPaymentVoucherPayroll.mId != 0)
                    AuditUpdate(myPaymentVoucherPayroll);


                int result = 0;
                // The update audit has already read the stored row, so the comparison sees the
                // values from before this write.
                result = PaymentVoucherPayrollDB.Save(myPaymentVoucherPayroll);
                // Audit Trail for new PaymentVoucherPayroll must be last because of the save processes earlier
                if (myPaymentVoucherPayroll.mId == 0)
                    AuditInsert(myPaymentVoucherPayroll, result);

                // The mId check above must come before this assignment, or a new row would not be
                // recognised as an insert.
                myPaymentVoucherPayroll.mId = result;

                // Completing the scope lets it dispose normally; it has no ambient transaction to
                // commit.
                transactionScope.Complete();

                return result;
            }
        }


        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PaymentVoucherPayroll myPaymentVoucherPayroll)
        {
            // Returns the id on a successful delete and 0 when the data layer reports failure,
            // auditing only the success case.
            if (PaymentVoucherPayrollDB.Delete(myPaymentVoucherPayroll.mId) == true)
            {
                AuditDelete(myPaymentVoucherPayroll);
                return myPaymentVoucherPayroll.mId;
            }
            else
                return 0;
        }


        #region Auditing
        /// <summary>
        /// Called with the id returned by the save, because mId is still 0 at that point.
        /// </summary>
        private static void AuditInsert(PaymentVoucherPayroll myPaymentVoucherPayroll, int id)
        {
            AuditManager.AuditInsert(false, myPaymentVoucherPayroll.mUserFullName, (int)Tables.qaQt_PaymentVoucherPayroll, id, "Insert");
        }


        /// <summary>
        /// Logs the delete against the payroll table identifier, using the entry's mId and user
        /// name.
        /// </summary>
        private static void AuditDelete(PaymentVoucherPayroll myPaymentVoucherPayroll)
        {
            AuditManager.AuditDelete(false, myPaymentVoucherPayroll.mUserFullName, (int)Tables.qaQt_PaymentVoucherPayroll, myPaymentVoucherPayroll.mId, "Delete");
        }


        private static void AuditUpdate(PaymentVoucherPayroll myPaymentVoucherPayroll)
        {
            // Fetches the stored version by id so the audit helper can compare old and new field
            // values.
            PaymentVoucherPayroll originalCopy = PaymentVoucherPayrollManager.GetItem(myPaymentVoucherPayroll.mId);
            AuditCollection myAudits = PaymentVoucherPayrollAudit.Audit(myPaymentVoucherPayroll, originalCopy);
            // A null collection means nothing to record; otherwise each audit entry is saved
            // separately.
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
