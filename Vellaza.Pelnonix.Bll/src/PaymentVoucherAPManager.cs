namespace Vellaza.Pelnonix.Bll
{
    #region PaymentVoucherAPManager using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Vellaza.Pelnonix.BusinessEntities;
    using Vellaza.Pelnonix.Audit;
    using Vellaza.Pelnonix.Dal;
    using Vellaza.Pelnonix.Validation;
    using System.Transactions;
    #endregion

    /// <summary>
    /// This is PaymentVoucherAP business / manager class.
    /// This class contains methods to create, read, update and delete PaymentVoucherAP.
    /// </summary>    
    [DataObject]
    public static class PaymentVoucherAPManager
    {
        #region [ PaymentVoucherAP Methods ]

        /// <summary>
        /// Retrieves PaymentVoucherAP collection with data from the persistence store.
        /// </summary>

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PaymentVoucherAPCollection GetList()
        {
            // Builds an empty criteria object, which asks the data layer for every row; the empty
            // sort and the -1 paging values make the main overload skip both sorting and paging.
            PaymentVoucherAPCriteria paymentvoucherapCriteria = new PaymentVoucherAPCriteria();
            return GetList(paymentvoucherapCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherAP collection with data from the persistence store in a particular sort order.
        /// </summary>
        /// <param name="sortExpression">Sort expression. Sort direction can be specified using the "ASC" or "DESC" keywords.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherAPCollection GetList(string sortExpression)
        {
            PaymentVoucherAPCriteria paymentvoucherapCriteria = new PaymentVoucherAPCriteria();
            // The sort is applied in memory after every row is loaded, and -1 for start and size
            // turns paging off.
            return GetList(paymentvoucherapCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherAP collection with data from the persistence store, retrieving the requested number of rows from the specified row number.
        /// </summary>
        /// <param name="startRowIndex">Row index to start retrieval from.</param>
        /// <param name="maximumRows">Number of rows to retrieve.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherAPCollection GetList(int startRowIndex, int maximumRows)
        {
            PaymentVoucherAPCriteria paymentvoucherapCriteria = new PaymentVoucherAPCriteria();
            // Passing string.Empty leaves the rows in whatever order the data layer returns them,
            // so pages only stay stable if that order is repeatable.
            return GetList(paymentvoucherapCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Retrieves PaymentVoucherAP collection with criteria data from the persistence store.
        /// </summary>
        /// <param name="paymentvoucherapCriteria">PaymentVoucherAP criteria object to be used for filtering, sorting and retrieving the result.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherAPCollection GetList(PaymentVoucherAPCriteria paymentvoucherapCriteria)
        {
            return GetList(paymentvoucherapCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherAP collection with criteria data from the persistence store in a particular sort order.
        /// </summary>
        /// <param name="paymentvoucherapCriteria">PaymentVoucherAP criteria object to be used for filtering, sorting and retrieving the result.</param>
        /// <param name="sortExpression">Sort expression. Sort direction can be specified using the "ASC" or "DESC" keywords.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherAPCollection GetList(PaymentVoucherAPCriteria paymentvoucherapCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the data layer, but sorting and paging below happen in memory
            // on the full result. Every call therefore loads every matching row, even when only
            // one page is needed.
            PaymentVoucherAPCollection paymentvoucherapCollection = PaymentVoucherAPDB.GetList(paymentvoucherapCriteria);

            // A null or empty sort expression skips sorting, so the comparer's own fallback for an
            // empty expression is never reached from here.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                paymentvoucherapCollection.Sort(new PaymentVoucherAPComparer(sortExpression));
            }

            // Paging applies only when both values are valid. A negative start or a non-positive
            // size returns the whole list. Example: start 20 and size 10 return rows 21 to 30, and
            // a start beyond the end returns an empty collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PaymentVoucherAPCollection(paymentvoucherapCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                // The collection from the data layer is returned as it is, already sorted in place
                // when a sort expression was given.
                return paymentvoucherapCollection;
            }
        }


        /// <summary>
        /// Retrieves PaymentVoucherAP collection count with criteria data from the persistence store in for caculating total no of rows in a query. used for paging
        /// </summary>
        /// <param name="paymentvoucherapCriteria">PaymentVoucherAP criteria object to be used for counting total no of rows in  result.</param>
        public static int SelectCountForGetList(PaymentVoucherAPCriteria paymentvoucherapCriteria)
        {
            // The count comes from the data layer for the same criteria, so it ignores the sort
            // and paging arguments that GetList applies.
            return PaymentVoucherAPDB.SelectCountForGetList(paymentvoucherapCriteria);
        }




        /// <summary>
        /// Retrieves PaymentVoucherAP object with the specified id.
        /// </summary>
        /// <param name="id">Id</param>


        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherAP GetItem(int id)
        {
            return PaymentVoucherAPDB.GetItem(id);
        }





        /// <summary>
        /// Inserts or updates the PaymentVoucherAP in the persistence store.
        /// </summary>
        /// <param name="myPaymentVoucherAP">PaymentVoucherAP object to be updated</param>

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PaymentVoucherAP myPaymentVoucherAP)
        {
            // Validation runs before any audit or write, so an invalid entity leaves neither a
            // store change nor an audit row.
            if (!myPaymentVoucherAP.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid paymentvoucherap. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs this block outside any ambient transaction, so the audit writes and
            // the save below commit on their own. If the caller's transaction rolls back, these
            // rows still persist.
            using (TransactionScope oTransactionScope = new TransactionScope(TransactionScopeOption.Suppress))//Audit was placed outside the transaction
            {
                // The update audit runs before the save because it reads the stored row as the old
                // state to compare with. Moving it after the save would compare the entity with
                // itself.
                if (myPaymentVoucherAP.mId != 0)
                    PaymentVoucherAPManager.AuditUpdate(myPaymentVoucherAP);

                int id = PaymentVoucherAPDB.Save(myPaymentVoucherAP);
                // mId is still the pre-save value here, so zero marks an insert, and the audit
                // uses the new id returned by the data layer.
                if (myPaymentVoucherAP.mId == 0)
                    PaymentVoucherAPManager.AuditInsert(myPaymentVoucherAP, id);
                // The id is written back only after the insert check above, because setting it
                // earlier would make every insert look like an update.
                myPaymentVoucherAP.mId = id;

                oTransactionScope.Complete();
                return id;
            }
        }

        /// <summary>
        /// Deletes PaymentVoucherAP from the persistence store.
        /// </summary>
        /// <param name="myPaymentVoucherAP">PaymentVoucherAP object to be deleted.</param>

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PaymentVoucherAP myPaymentVoucherAP)
        {

            // The audit entry is written only when the data layer reports a deletion; returning 0
            // tells the caller that nothing was deleted.
            if (PaymentVoucherAPDB.Delete(myPaymentVoucherAP.mId))
            {
                PaymentVoucherAPManager.AuditDelete(myPaymentVoucherAP);
                return myPaymentVoucherAP.mId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Audit of Insert.
        /// </summary>
        /// <param name="myPaymentVoucherAP">PaymentVoucherAP object to be audited.</param>
        /// <param name="id">Last inserted Id</param>
        private static void AuditInsert(PaymentVoucherAP myPaymentVoucherAP, int id)
        {
            AuditManager.AuditInsert(false, myPaymentVoucherAP.mUserFullName, (int)Modules.PaymentVoucherAP, id, "Insert");
        }

        /// <summary>
        /// Audit of Deletion.
        /// </summary>
        /// <param name="myPaymentVoucherAP">PaymentVoucherAP object to be audited.</param>
        private static void AuditDelete(PaymentVoucherAP myPaymentVoucherAP)
        {
            AuditManager.AuditDelete(false, myPaymentVoucherAP.mUserFullName, (int)Modules.PaymentVoucherAP, myPaymentVoucherAP.mId, "Delete");
        }

        /// <summary>
        /// Audit of Update.
        /// </summary>
        /// <param name="myPaymentVoucherAP">PaymentVoucherAP object to be audited.</param>
        private static void AuditUpdate(PaymentVoucherAP myPaymentVoucherAP)
        {
            // Reloads the stored row as the old state for the field-by-field comparison, which is
            // why it must run before the save overwrites it.
            PaymentVoucherAP oldPaymentVoucherAP = PaymentVoucherAPManager.GetItem(myPaymentVoucherAP.mId);
            AuditCollection auditCollection = PaymentVoucherAPAudit.Audit(myPaymentVoucherAP, oldPaymentVoucherAP);
      
            // A null result means there is nothing to record, and each entry found is saved on its
            // own.
            if (auditCollection != null)
            {
                foreach (Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }


        #endregion
     
        #region [ PaymentVoucherAPComparer class ]

        /// <summary>
        /// This Comparer inner class is used for sorting the PaymentVoucherAP.
        /// </summary>
        
        private class PaymentVoucherAPComparer : IComparer<PaymentVoucherAP>
        {
            private string _sortColumn;
            private bool _reverse;


            /// <summary>
            /// Parses the sort column and direction from the sort expression
            /// </summary>
            /// <param name="sortExpression"></param>
            public PaymentVoucherAPComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // An empty expression falls back to a column with a desc suffix that no case
                    // below matches. The comparer then returns 0 for every pair, so the sort
                    // changes nothing.
                    sortExpression = "field_name desc";

                }
                // Only the desc suffix is detected, and the match ignores case. An asc suffix is
                // not stripped, so an expression such as "Field ASC" matches no column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Removes the five characters of " desc" found above. Example: "Field DESC"
                    // becomes "Field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            /// <summary>
            /// Compares PaymentVoucherAP objects 
            /// </summary>
            /// <param name="x">x</param>
            /// <param name="y">y</param>

            public int Compare(PaymentVoucherAP x, PaymentVoucherAP y)
            {
                int returnValue = 0;

                // The column name is matched without regard to case. Any name other than FIELD
                // leaves the result at 0, so the order stays unchanged.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        // Remarks are compared ordinally and without regard to case.
                        returnValue = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;

                    default:
                        break;
                }

                int multiplier = 1;
                if (_reverse)
                {
                    multiplier = -1;
                }

                // Negating the result gives descending order. Ties stay at 0 in both directions.
                return returnValue * multiplier;

            }
        }
        #endregion
    }
}
