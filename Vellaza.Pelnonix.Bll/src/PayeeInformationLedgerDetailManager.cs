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
    /// Represents the business logic layer for <seealso cref="PayeeInformationLedgerDetail"/> objects.
    /// </summary>
    [DataObject]
    public static class PayeeInformationLedgerDetailManager
    {
        /// <summary>
        /// Passes the criteria straight to the data layer, with no sorting, paging or audit.
        /// </summary>
        public static PayeeInformationLedgerDetailCollection GetListOpen(PayeeInformationLedgerDetailCriteria payeeinformationledgerdetail)
        {
            return PayeeInformationLedgerDetailDB.GetListOpen(payeeinformationledgerdetail);
        }

        #region GetList

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedgerDetail"/> objects.
        /// </summary>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerDetailCollection"/> object containing the collection of <seealso cref="PayeeInformationLedgerDetail"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PayeeInformationLedgerDetailCollection GetList()
        {
            // An empty criteria object means no filter. The -1 values turn off paging in the full
            // GetList overload.
            PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria = new PayeeInformationLedgerDetailCriteria();
            return GetList(payeeinformationledgerdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedgerDetail"/> objects.
        /// </summary>
        /// <param name="sortExpression">A <see cref="String" /> that contains the sort column name and sort order.</param>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerDetailCollection"/> object containing the collection of <seealso cref="PayeeInformationLedgerDetail"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerDetailCollection GetList(string sortExpression)
        {
            PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria = new PayeeInformationLedgerDetailCriteria();
            // Passing -1 for both paging arguments returns the whole sorted list.
            return GetList(payeeinformationledgerdetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedgerDetail"/> objects.
        /// </summary>
        /// <param name="startRowIndex">The zero-based index of the the rows to be retrieved.</param>
        /// <param name="maximumRows">The number of rows to be retrieved.</param>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerDetailCollection"/> object containing the collection of <seealso cref="PayeeInformationLedgerDetail"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria = new PayeeInformationLedgerDetailCriteria();
            // A page is taken in the order the data layer returns rows, since no sort is given.
            return GetList(payeeinformationledgerdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedgerDetail"/> objects.
        /// </summary>
        /// <param name="payeeinformationledgerdetailCriteria"><seealso cref="PayeeInformationLedgerDetailCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerDetailCollection"/> object containing the collection of <seealso cref="PayeeInformationLedgerDetail"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerDetailCollection GetList(PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria)
        {
            // The -1 values for start and size return every matching row, with no paging.
            return GetList(payeeinformationledgerdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="PayeeInformationLedgerDetail"/> objects.
        /// </summary>
        /// <param name="payeeinformationledgerdetailCriteria"><seealso cref="PayeeInformationLedgerDetailCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <param name="sortExpression">A <see cref="String" /> that contains the sort column name and sort order.</param>
        /// <param name="startRowIndex">The zero-based index of the the rows to be retrieved.</param>
        /// <param name="maximumRows">The number of rows to be retrieved.</param>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerDetailCollection"/> object containing the collection of <seealso cref="PayeeInformationLedgerDetail"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerDetailCollection GetList(PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole filtered set is loaded into memory first. Sorting and paging then work on
            // that list, so every matching row is read even when only one page is wanted.
            var payeeinformationledgerdetailCollection = PayeeInformationLedgerDetailDB.GetList(payeeinformationledgerdetailCriteria);

            // A null or empty sort expression keeps the order the data layer returned. The
            // comparer's empty-expression fallback is never reached from here.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                payeeinformationledgerdetailCollection.Sort(new PayeeInformationLedgerDetailComparer(sortExpression));
            }

            // Paging needs a start of zero or more and a size above zero. Otherwise the full list
            // is returned. For example, a start of 0 and a size of 25 returns the first 25 rows,
            // or all of them if there are fewer.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // The page is a new collection. The loaded list is not changed.
                return new PayeeInformationLedgerDetailCollection(payeeinformationledgerdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return payeeinformationledgerdetailCollection;
            }
        }

        /// <summary>
        /// Returns the number of rows based on the criteria provided.
        /// </summary>
        /// <param name="payeeinformationledgerdetailCriteria"><seealso cref="PayeeInformationLedgerDetailCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <returns>Returns an <see cref="Int32" /> containing the number of rows in the query.</returns>
        public static int SelectCountForGetList(PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria)
        {
            // The count uses the same criteria as the data layer's list, so it counts all matching
            // rows, not just one page.
            return PayeeInformationLedgerDetailDB.SelectCountForGetList(payeeinformationledgerdetailCriteria);
        }

#endregion GetList

        /// <summary>
        /// Gets a single <seealso cref="PayeeInformationLedgerDetail"/> object based on the id.
        /// </summary>
        /// <returns>Returns a <seealso cref="PayeeInformationLedgerDetail"/> object in the collection of <seealso cref="PayeeInformationLedgerDetail"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PayeeInformationLedgerDetail GetItem(int id)
        {
            // Whatever the data layer returns for an unknown id is passed through unchanged.

            return PayeeInformationLedgerDetailDB.GetItem(id);
        }

        /// <summary>
        /// Saves a <seealso cref="PayeeInformationLedgerDetail" /> object to the database.
        /// </summary>
        /// <returns>Returns the primary key of the object if successful. If not, returns 0.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PayeeInformationLedgerDetail myPayeeInformationLedgerDetail)
        {
            // Validation happens before any audit or database write, so an invalid line leaves
            // nothing behind.
            if (myPayeeInformationLedgerDetail.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save an invalid payeeinformationledgerdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps this save out of any ambient transaction, including a journal save
            // that calls in. The audit and save writes are not rolled back together on failure.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must read the stored row before the save overwrites it.
                // Otherwise the comparison would find no differences.
                if (myPayeeInformationLedgerDetail.mId != 0) AuditUpdate(myPayeeInformationLedgerDetail);

                int result = PayeeInformationLedgerDetailDB.Save(myPayeeInformationLedgerDetail);

                // A zero id marks an insert, so it is audited with the key the save just returned.
                if (myPayeeInformationLedgerDetail.mId == 0) AuditInsert(myPayeeInformationLedgerDetail, result);

                // The id is set only after both audit checks, because those checks rely on the id
                // as it was before the save.
                myPayeeInformationLedgerDetail.mId = result;
                ts.Complete();

                return result;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PayeeInformationLedgerDetail myPayeeInformationLedgerDetail)
        {
            // The delete is audited, and the id returned, only when the data layer reports
            // success. Otherwise 0 is returned and no audit is written.
            if (PayeeInformationLedgerDetailDB.Delete(myPayeeInformationLedgerDetail.mId))
            {
                AuditDelete(myPayeeInformationLedgerDetail);
                return myPayeeInformationLedgerDetail.mId;
            }
            else
            {
                return 0;
            }
        }

        #region AuditTrail
        private static void AuditInsert(PayeeInformationLedgerDetail myPayeeInformationLedgerDetail, Int32 id)
        {
            AuditManager.AuditInsert(false, myPayeeInformationLedgerDetail.mUserFullName, (int)AuditTable.PayeeInformationLedgerDetail, id, "Insert");
        }

        private static void AuditDelete(PayeeInformationLedgerDetail myPayeeInformationLedgerDetail)
        {
            AuditManager.AuditDelete(false, myPayeeInformationLedgerDetail.mUserFullName, (int)AuditTable.PayeeInformationLedgerDetail, myPayeeInformationLedgerDetail.mId, "Delete");
        }

        private static void AuditUpdate(PayeeInformationLedgerDetail myPayeeInformationLedgerDetail)
        {
            // This reloads the stored detail so the audit can compare its old values against the
            // unsaved object.
            PayeeInformationLedgerDetail db = GetItem(myPayeeInformationLedgerDetail.mId);

            // A null result from the audit comparison means there are no audit rows to write.
            AuditCollection auditcollection = PayeeInformationLedgerDetailAudit.Audit(myPayeeInformationLedgerDetail, db);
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
        /// Summary comparer class for PayeeInformationLedgerDetail.
        /// </summary>
        private class PayeeInformationLedgerDetailComparer : IComparer<PayeeInformationLedgerDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Initializes a new instance of the <see cref="PayeeInformationLedgerDetailComparer"/> class.
            /// </summary>
            /// <param name="sortExpression">The sort.</param>
            public PayeeInformationLedgerDetailComparer(string sortExpression)
            {
                // This default is used only when the comparer is built directly with an empty
                // expression. It matches no case in Compare, so every comparison gives 0.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The " desc" suffix is found without regard to case. For example, "FIELD Desc"
                // gives a reverse sort.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // This removes the five characters of " desc". For example, "Field desc"
                    // becomes "Field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PayeeInformationLedgerDetail x, PayeeInformationLedgerDetail y)
            {
                int result = 0;

                // Only the column name "FIELD", in any case, sorts on mRemarks. Every other name
                // makes all items compare as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        {
                            // In this ordinal comparison that ignores case, a null mRemarks sorts
                            // first.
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
