namespace Vellaza.Pelnonix.Bll
{
    using Vellaza.Pelnonix.Audit;
    using Vellaza.Pelnonix.BusinessEntities;
    using Vellaza.Pelnonix.Dal;
    using Vellaza.Pelnonix.Validation;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Transactions;

    /// <summary>
    /// Represents the business logic layer for <seealso cref="PayeeInformationLedger"/> objects.
    /// </summary>
    [DataObject]
    public static class PayeeInformationLedgerManager
    {
        #region GetList

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedger"/> objects.
        /// </summary>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerCollection"/> object containing the collection of <seealso cref="PayeeInformationLedger"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PayeeInformationLedgerCollection GetList()
        {
            // An empty criteria object means no filter. The -1 values turn off paging in the full
            // GetList overload.
            PayeeInformationLedgerCriteria payeeinformationledgerCriteria = new PayeeInformationLedgerCriteria();
            return GetList(payeeinformationledgerCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedger"/> objects.
        /// </summary>
        /// <param name="sortExpression">A <see cref="String" /> that contains the sort column name and sort order.</param>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerCollection"/> object containing the collection of <seealso cref="PayeeInformationLedger"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerCollection GetList(string sortExpression)
        {
            PayeeInformationLedgerCriteria payeeinformationledgerCriteria = new PayeeInformationLedgerCriteria();
            // Passing -1 for both paging arguments returns the complete sorted list.
            return GetList(payeeinformationledgerCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedger"/> objects.
        /// </summary>
        /// <param name="startRowIndex">The zero-based index of the the rows to be retrieved.</param>
        /// <param name="maximumRows">The number of rows to be retrieved.</param>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerCollection"/> object containing the collection of <seealso cref="PayeeInformationLedger"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerCollection GetList(int startRowIndex, int maximumRows)
        {
            PayeeInformationLedgerCriteria payeeinformationledgerCriteria = new PayeeInformationLedgerCriteria();
            // A page is taken in the order the data layer returns rows, since no sort is given.
            return GetList(payeeinformationledgerCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedger"/> objects.
        /// </summary>
        /// <param name="payeeinformationledgerCriteria"><seealso cref="PayeeInformationLedgerCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerCollection"/> object containing the collection of <seealso cref="PayeeInformationLedger"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerCollection GetList(PayeeInformationLedgerCriteria payeeinformationledgerCriteria)
        {
            // The -1 values for start and size return every matching row, with no paging.
            return GetList(payeeinformationledgerCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedger"/> objects.
        /// </summary>
        /// <param name="payeeinformationledgerCriteria"><seealso cref="PayeeInformationLedgerCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <param name="sortExpression">A <see cref="String" /> that contains the sort column name and sort order.</param>
        /// <param name="startRowIndex">The zero-based index of the the rows to be retrieved.</param>
        /// <param name="maximumRows">The number of rows to be retrieved.</param>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerCollection"/> object containing the collection of <seealso cref="PayeeInformationLedger"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerCollection GetList(PayeeInformationLedgerCriteria payeeinformationledgerCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole filtered set is loaded before sorting and paging in memory, so every
            // matching row is read even when only one page is wanted.
            var payeeinformationledgerCollection = PayeeInformationLedgerDB.GetList(payeeinformationledgerCriteria);

            // A null or empty sort expression leaves the order from the data layer.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                payeeinformationledgerCollection.Sort(new PayeeInformationLedgerComparer(sortExpression));
            }

            // Paging happens only for a start of zero or more and a size above zero. For example,
            // a start of 50 and a size of 25 returns rows 50 to 74. Any other values return the
            // full list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // The page is a new collection. The list loaded above is left as it was.
                return new PayeeInformationLedgerCollection(payeeinformationledgerCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return payeeinformationledgerCollection;
            }
        }

        /// <summary>
        /// Returns the number of rows based on the criteria provided.
        /// </summary>
        /// <param name="payeeinformationledgerCriteria"><seealso cref="PayeeInformationLedgerCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <returns>Returns an <see cref="Int32" /> containing the number of rows in the query.</returns>
        public static int SelectCountForGetList(PayeeInformationLedgerCriteria payeeinformationledgerCriteria)
        {
            // The count covers all rows matching the criteria, not the current page.
            return PayeeInformationLedgerDB.SelectCountForGetList(payeeinformationledgerCriteria);
        }

#endregion GetList

        /// <summary>
        /// Gets a single <seealso cref="PayeeInformationLedger"/> object based on the id.
        /// </summary>
        /// <returns>Returns a <seealso cref="PayeeInformationLedger"/> object in the collection of <seealso cref="PayeeInformationLedger"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedger GetItem(int id)
        {
            // Whatever the data layer returns for an unknown id is passed through unchanged.

            return PayeeInformationLedgerDB.GetItem(id);
        }

        /// <summary>
        /// Saves a <seealso cref="PayeeInformationLedger" /> object to the database.
        /// </summary>
        /// <returns>Returns the primary key of the object if successful. If not, returns 0.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PayeeInformationLedger myPayeeInformationLedger)
        {
            // Validation runs before any audit or database write, so an invalid ledger leaves no
            // audit rows and no partial save.
            if (myPayeeInformationLedger.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save an invalid payeeinformationledger. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps this save out of any ambient transaction. The audit and save writes
            // are not undone together if a step throws.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The stored row must be read for the audit before the save overwrites it.
                if (myPayeeInformationLedger.mId != 0) AuditUpdate(myPayeeInformationLedger);

                int result = PayeeInformationLedgerDB.Save(myPayeeInformationLedger);

                // A zero id means an insert, audited with the key the save just returned.
                if (myPayeeInformationLedger.mId == 0) AuditInsert(myPayeeInformationLedger, result);

                // The key is written back only after the checks above, so they still see the id as
                // it was before the save.
                myPayeeInformationLedger.mId = result;
                ts.Complete();

                return result;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PayeeInformationLedger myPayeeInformationLedger)
        {
            // The audit is written, and the id returned, only after the data layer reports a
            // deletion. Otherwise 0 is returned.
            if (PayeeInformationLedgerDB.Delete(myPayeeInformationLedger.mId))
            {
                AuditDelete(myPayeeInformationLedger);
                return myPayeeInformationLedger.mId;
            }
            else
            {
                return 0;
            }
        }

        #region AuditTrail
        private static void AuditInsert(PayeeInformationLedger myPayeeInformationLedger, Int32 id)
        {
            AuditManager.AuditInsert(false, myPayeeInformationLedger.mUserFullName, (int)AuditTable.PayeeInformationLedger, id, "Insert");
        }

        private static void AuditDelete(PayeeInformationLedger myPayeeInformationLedger)
        {
            AuditManager.AuditDelete(false, myPayeeInformationLedger.mUserFullName, (int)AuditTable.PayeeInformationLedger, myPayeeInformationLedger.mId, "Delete");
        }

        private static void AuditUpdate(PayeeInformationLedger myPayeeInformationLedger)
        {
            // This reloads the stored ledger so the audit can compare its old values with the new
            // ones.
            PayeeInformationLedger db = GetItem(myPayeeInformationLedger.mId);

            AuditCollection auditcollection = PayeeInformationLedgerAudit.Audit(myPayeeInformationLedger, db);
            if (auditcollection != null)
            {
                foreach( BusinessEntities.Audit audit in auditcollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion AuditTrail

        /// <summary>
        /// Summary comparer class for PayeeInformationLedger.
        /// </summary>
        private class PayeeInformationLedgerComparer : IComparer<PayeeInformationLedger>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Initializes a new instance of the <see cref="PayeeInformationLedgerComparer"/> class.
            /// </summary>
            /// <param name="sortExpression">The sort.</param>
            public PayeeInformationLedgerComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The " desc" suffix is matched without regard to case, and it turns on the
                // reverse sort.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // This removes the five characters of " desc". For example, "field desc"
                    // becomes "field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PayeeInformationLedger x, PayeeInformationLedger y)
            {
                int result = 0;

                // Only "FIELD", in any case, sorts on mRemarks. Any other name makes all items
                // compare as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        {
                            result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                            break;
                        }
                }

                int reverseFactor = 1;
                if (_reverse)
                {
                    reverseFactor = -1;
                }

                // Multiplying by -1 flips the order, and an equal result stays 0.
                return result * reverseFactor;
            }
        }
    }
}
