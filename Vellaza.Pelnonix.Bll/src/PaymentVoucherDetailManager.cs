namespace Vellaza.Pelnonix.Bll
{
    #region PaymentVoucherDetailManager using directives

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
    /// This is PaymentVoucherDetail business / manager class.
    /// This class contains methods to create, read, update and delete PaymentVoucherDetail.
    /// </summary>    
    [DataObject]
    public static class PaymentVoucherDetailManager
    {
        #region [ PaymentVoucherDetail Methods ]

        /// <summary>
        /// Retrieves PaymentVoucherDetail collection with data from the persistence store.
        /// </summary>

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PaymentVoucherDetailCollection GetList()
        {
            // An empty criteria object asks for every row, and the -1 values turn paging off.
            PaymentVoucherDetailCriteria paymentvoucherdetailCriteria = new PaymentVoucherDetailCriteria();
            return GetList(paymentvoucherdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherDetail collection with data from the persistence store in a particular sort order.
        /// </summary>
        /// <param name="sortExpression">Sort expression. Sort direction can be specified using the "ASC" or "DESC" keywords.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherDetailCollection GetList(string sortExpression)
        {
            PaymentVoucherDetailCriteria paymentvoucherdetailCriteria = new PaymentVoucherDetailCriteria();
            // The sort is applied in memory, with no paging.
            return GetList(paymentvoucherdetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherDetail collection with data from the persistence store, retrieving the requested number of rows from the specified row number.
        /// </summary>
        /// <param name="startRowIndex">Row index to start retrieval from.</param>
        /// <param name="maximumRows">Number of rows to retrieve.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            PaymentVoucherDetailCriteria paymentvoucherdetailCriteria = new PaymentVoucherDetailCriteria();
            // Pages follow the data layer's row order, because no sort is given.
            return GetList(paymentvoucherdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Retrieves PaymentVoucherDetail collection with criteria data from the persistence store.
        /// </summary>
        /// <param name="paymentvoucherdetailCriteria">PaymentVoucherDetail criteria object to be used for filtering, sorting and retrieving the result.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherDetailCollection GetList(PaymentVoucherDetailCriteria paymentvoucherdetailCriteria)
        {
            return GetList(paymentvoucherdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherDetail collection with criteria data from the persistence store in a particular sort order.
        /// </summary>
        /// <param name="paymentvoucherdetailCriteria">PaymentVoucherDetail criteria object to be used for filtering, sorting and retrieving the result.</param>
        /// <param name="sortExpression">Sort expression. Sort direction can be specified using the "ASC" or "DESC" keywords.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherDetailCollection GetList(PaymentVoucherDetailCriteria paymentvoucherdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Only the filtering happens in the data layer. Sorting and paging below work on the
            // full in-memory result, so every matching row is loaded each time.
            PaymentVoucherDetailCollection paymentvoucherdetailCollection = PaymentVoucherDetailDB.GetList(paymentvoucherdetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                paymentvoucherdetailCollection.Sort(new PaymentVoucherDetailComparer(sortExpression));
            }

            // Paging needs a start of 0 or more and a size above 0; otherwise every row is
            // returned. Example: start 10 and size 5 give rows 11 to 15.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PaymentVoucherDetailCollection(paymentvoucherdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return paymentvoucherdetailCollection;
            }
        }


        /// <summary>
        /// Retrieves PaymentVoucherDetail collection count with criteria data from the persistence store in for caculating total no of rows in a query. used for paging
        /// </summary>
        /// <param name="paymentvoucherdetailCriteria">PaymentVoucherDetail criteria object to be used for counting total no of rows in  result.</param>
        public static int SelectCountForGetList(PaymentVoucherDetailCriteria paymentvoucherdetailCriteria)
        {
            // The count uses the criteria only, so it matches the total that a paged GetList call
            // splits into pages.
            return PaymentVoucherDetailDB.SelectCountForGetList(paymentvoucherdetailCriteria);
        }




        /// <summary>
        /// Retrieves PaymentVoucherDetail object with the specified id.
        /// </summary>
        /// <param name="id">Id</param>


        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherDetail GetItem(int id)
        {
            return PaymentVoucherDetailDB.GetItem(id);
        }





        /// <summary>
        /// Inserts or updates the PaymentVoucherDetail in the persistence store.
        /// </summary>
        /// <param name="myPaymentVoucherDetail">PaymentVoucherDetail object to be updated</param>

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PaymentVoucherDetail myPaymentVoucherDetail)
        {
            // Validation runs before any audit or write, so an invalid entity leaves neither a
            // store change nor an audit row.
            if (!myPaymentVoucherDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid paymentvoucherdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the audit and save out of any caller transaction, so they persist
            // even if that transaction rolls back.
            using (TransactionScope oTransactionScope = new TransactionScope(TransactionScopeOption.Suppress))//Audit was placed outside the transaction
            {
                // The update audit reads the stored row, so it must run before the save overwrites
                // it.
                if (myPaymentVoucherDetail.mId != 0)
                    PaymentVoucherDetailManager.AuditUpdate(myPaymentVoucherDetail);

                int id = PaymentVoucherDetailDB.Save(myPaymentVoucherDetail);
                // A zero mId before the save marks an insert, and the audit records the new id.
                if (myPaymentVoucherDetail.mId == 0)
                    PaymentVoucherDetailManager.AuditInsert(myPaymentVoucherDetail, id);
                // The id is set only after the insert check, so the check still sees the pre-save
                // value.
                myPaymentVoucherDetail.mId = id;

                oTransactionScope.Complete();
                return id;
            }
        }

        /// <summary>
        /// Deletes PaymentVoucherDetail from the persistence store.
        /// </summary>
        /// <param name="myPaymentVoucherDetail">PaymentVoucherDetail object to be deleted.</param>

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PaymentVoucherDetail myPaymentVoucherDetail)
        {

            // The deletion is audited only when the data layer reports success; otherwise 0 is
            // returned.
            if (PaymentVoucherDetailDB.Delete(myPaymentVoucherDetail.mId))
            {
                PaymentVoucherDetailManager.AuditDelete(myPaymentVoucherDetail);
                return myPaymentVoucherDetail.mId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Audit of Insert.
        /// </summary>
        /// <param name="myPaymentVoucherDetail">PaymentVoucherDetail object to be audited.</param>
        /// <param name="id">Last inserted Id</param>
        private static void AuditInsert(PaymentVoucherDetail myPaymentVoucherDetail, int id)
        {
            AuditManager.AuditInsert(false, myPaymentVoucherDetail.mUserFullName, (int)Modules.PaymentVoucherDetail, id, "Insert");
        }

        /// <summary>
        /// Audit of Deletion.
        /// </summary>
        /// <param name="myPaymentVoucherDetail">PaymentVoucherDetail object to be audited.</param>
        private static void AuditDelete(PaymentVoucherDetail myPaymentVoucherDetail)
        {
            AuditManager.AuditDelete(false, myPaymentVoucherDetail.mUserFullName, (int)Modules.PaymentVoucherDetail, myPaymentVoucherDetail.mId, "Delete");
        }

        /// <summary>
        /// Audit of Update.
        /// </summary>
        /// <param name="myPaymentVoucherDetail">PaymentVoucherDetail object to be audited.</param>
        private static void AuditUpdate(PaymentVoucherDetail myPaymentVoucherDetail)
        {
            // The stored row is reloaded to serve as the old values for the audit comparison.
            PaymentVoucherDetail oldPaymentVoucherDetail = PaymentVoucherDetailManager.GetItem(myPaymentVoucherDetail.mId);
            AuditCollection auditCollection = PaymentVoucherDetailAudit.Audit(myPaymentVoucherDetail, oldPaymentVoucherDetail);
      
            if (auditCollection != null)
            {
                foreach (Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }


        #endregion
     
        #region [ PaymentVoucherDetailComparer class ]

        /// <summary>
        /// This Comparer inner class is used for sorting the PaymentVoucherDetail.
        /// </summary>
        
        private class PaymentVoucherDetailComparer : IComparer<PaymentVoucherDetail>
        {
            private string _sortColumn;
            private bool _reverse;


            /// <summary>
            /// Parses the sort column and direction from the sort expression
            /// </summary>
            /// <param name="sortExpression"></param>
            public PaymentVoucherDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // No case below matches this fallback column, so an empty expression leaves
                    // the order unchanged.
                    sortExpression = "field_name desc";

                }
                // Only a desc suffix sets reverse order, and the match ignores case.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Removes the five characters of " desc" to leave the column name.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            /// <summary>
            /// Compares PaymentVoucherDetail objects 
            /// </summary>
            /// <param name="x">x</param>
            /// <param name="y">y</param>

            public int Compare(PaymentVoucherDetail x, PaymentVoucherDetail y)
            {
                int returnValue = 0;

                // FIELD is the only column handled, compared on remarks without regard to case;
                // any other name yields 0.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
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

                // Multiplying by -1 turns ascending into descending; ties stay at 0.
                return returnValue * multiplier;

            }
        }
        #endregion
    }
}
