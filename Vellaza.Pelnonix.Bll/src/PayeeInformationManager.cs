/*
 * Gives data-bound pages list, count, single-item, save and delete operations on payee
 * information, leaving storage to PayeeInformationDB. Lists come back whole from the data layer
 * and are then sorted in memory by the nested comparer and optionally cut to one page. Save and
 * Delete also write audit records through AuditManager. An update is compared against the stored
 * row before the write, an insert is logged once its new id exists, and a delete is logged only
 * after it succeeds.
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
    /// DataObject and the DataObjectMethod attributes below let ObjectDataSource design tools find
    /// this class and pick its default select, update and delete methods.
    /// </summary>
    [DataObject]
    public static class PayeeInformationManager
    {
        public static PayeeInformation GetItemVerify(int id)
        {
            return PayeeInformationDB.GetItemVerify(id);
        }

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PayeeInformationCollection GetList()
        {
            PayeeInformationCriteria payeeinformationCriteria = new PayeeInformationCriteria();
            return GetList(payeeinformationCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationCollection GetList(string sortExpression)
        {
            PayeeInformationCriteria payeeinformationCriteria = new PayeeInformationCriteria();
            return GetList(payeeinformationCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationCollection GetList(int startRowIndex, int maximumRows)
        {
            PayeeInformationCriteria payeeinformationCriteria = new PayeeInformationCriteria();
            return GetList(payeeinformationCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationCollection GetList(PayeeInformationCriteria payeeinformationCriteria)
        {
            return GetList(payeeinformationCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Every overload ends here: the data layer returns all rows matching the criteria, and
        /// sorting and paging both run in memory afterwards, so the cost grows with the full
        /// result, not the page size.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationCollection GetList(PayeeInformationCriteria payeeinformationCriteria, string sortExpression, int startRowIndex, int maximumRows) {
            PayeeInformationCollection payeeinformations = PayeeInformationDB.GetList(payeeinformationCriteria);
            if (!string.IsNullOrEmpty(sortExpression)) {
                payeeinformations.Sort(new PayeeInformationComparer(sortExpression));
            }
            // Paging needs a non-negative start and a positive size: start 20 and size 10 return
            // the items at positions 20 to 29, a start past the end returns an empty collection,
            // and the -1 used by the other overloads keeps the whole list.
            if (startRowIndex >= 0 && maximumRows > 0) {
                return new PayeeInformationCollection(payeeinformations.Skip(startRowIndex).Take(maximumRows).ToList());
            } else {
                return payeeinformations;
            }
        }

        /// <summary>
        /// The count is computed by the data layer apart from GetList, so a pager can show the
        /// total while GetList returns only one page.
        /// </summary>
        public static int SelectCountForGetList(PayeeInformationCriteria payeeinformationCriteria)
        {
            return PayeeInformationDB.SelectCountForGetList(payeeinformationCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformation GetItem(int id)
        {
            return PayeeInformationDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PayeeInformation myPayeeInformation)
        {
            // An invalid object throws InvalidSaveOperationException before anything is written or
            // audited.
            if (!myPayeeInformation.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid payeeinformation. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the block with no ambient transaction, so neither the audit writes nor
            // the save join a transaction the caller has open, and neither is rolled back with it.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit reads the stored row to compare against, so it must run before
                // the save; after the write the two would already match.
                if (myPayeeInformation.mId != 0) AuditUpdate(myPayeeInformation);
                int insertId = PayeeInformationDB.Save(myPayeeInformation);
                // This test still sees the old mId, so it must stay above the assignment; a new
                // object has no id of its own, hence insertId is logged.
                if (myPayeeInformation.mId == 0) AuditInsert(myPayeeInformation, insertId);
                myPayeeInformation.mId = insertId;
                myScope.Complete();
                return insertId;
            }
        }

        /// <summary>
        /// Returns the deleted id, or 0 when the data layer reports no deletion; only a successful
        /// delete is audited.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PayeeInformation myPayeeInformation)
        {
            if (PayeeInformationDB.Delete(myPayeeInformation.mId))
            {
                AuditDelete(myPayeeInformation);
                return myPayeeInformation.mId;
            }
            else return 0;
        }

        private static void AuditInsert(PayeeInformation myPayeeInformation, int id)
        {
            AuditManager.AuditInsert(false, myPayeeInformation.mUserFullName, Vellaza.Pelnonix.Facade.mAuditTable.PayeeInformation, id, "Insert");
        }
        private static void AuditDelete(PayeeInformation myPayeeInformation)
        {
            AuditManager.AuditDelete(false, myPayeeInformation.mUserFullName, Vellaza.Pelnonix.Facade.mAuditTable.PayeeInformation, myPayeeInformation.mId, "Delete");
        }
        /// <summary>
        /// Loads the stored version by id and passes both versions to PayeeInformationAudit; a null
        /// result means nothing is recorded, otherwise each entry is saved.
        /// </summary>
        private static void AuditUpdate(PayeeInformation myPayeeInformation)
        {
            PayeeInformation currentPayeeInformation = PayeeInformationManager.GetItem(myPayeeInformation.mId);
            AuditCollection coll = PayeeInformationAudit.Audit(myPayeeInformation, currentPayeeInformation);
            if (coll != null)
            {
                foreach (Vellaza.Pelnonix.BusinessEntities.Audit objAudit in coll)
                {
                    AuditManager.AuditSave(false, objAudit);
                }
            }
        }

        private class PayeeInformationComparer : IComparer<PayeeInformation>
        {
            private string _sortColumn;
            private bool _reverse;

            public PayeeInformationComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "Remarks desc" and "Remarks DESC" both reverse
                // the order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Cuts the five characters of " desc": "Remarks DESC" becomes "Remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PayeeInformation x, PayeeInformation y) 

            {
                int result = 0;

                // REMARKS and FIELD both order by mRemarks using ordinal, case-insensitive
                // comparison; any other column leaves result at 0, so every pair compares equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                        
                }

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
