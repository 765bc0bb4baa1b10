namespace Vellaza.Pelnonix.Bll
{
    #region PaymentVoucherCancelledManager using directives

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
    /// This is PaymentVoucherCancelled business / manager class.
    /// This class contains methods to create, read, update and delete PaymentVoucherCancelled.
    /// </summary>    
    [DataObject]
    public static class PaymentVoucherCancelledManager
    {
        #region [ PaymentVoucherCancelled Methods ]

        /// <summary>
        /// Cancels the payment voucher with the given id and records who encoded the cancellation.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="encoded_by">The encoded by.</param>
        /// <returns></returns>
        public static int SaveByIdEncodedBy(int id, string encoded_by)
        {
            // Cancellation and the reversal of the transaction are done by the data layer. A false
            // result means nothing was cancelled, so nothing is audited and 0 is returned.
            if (PaymentVoucherCancelledDB.SaveByIdEncodedBy(id, encoded_by))
            {
                // Logged as an insert under the cancelled-voucher module, against the cancelled
                // voucher's id and with encoded_by as the user, instead of going through the
                // private AuditInsert helper.
                AuditManager.AuditInsert(false, encoded_by, (int)Modules.PaymentVoucherCancelled, id, "Cancelled and reverse transaction ref id:" + id.ToString());
                // Returns the id that was passed in, not a new row id, so callers can tell success
                // apart only by a non-zero result.
                return id;
            }
            else
            {
                return 0;
            }
        }




        /// <summary>
        /// Retrieves PaymentVoucherCancelled collection with data from the persistence store.
        /// </summary>

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PaymentVoucherCancelledCollection GetList()
        {
            // Builds an empty criteria object to ask for every row; the empty sort and -1 paging
            // values make the main overload skip both steps.
            PaymentVoucherCancelledCriteria paymentvouchercancelledCriteria = new PaymentVoucherCancelledCriteria();
            return GetList(paymentvouchercancelledCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherCancelled collection with data from the persistence store in a particular sort order.
        /// </summary>
        /// <param name="sortExpression">Sort expression. Sort direction can be specified using the "ASC" or "DESC" keywords.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCancelledCollection GetList(string sortExpression)
        {
            PaymentVoucherCancelledCriteria paymentvouchercancelledCriteria = new PaymentVoucherCancelledCriteria();
            // The sort is applied in memory after all rows are loaded, and -1 for start and size
            // turns paging off.
            return GetList(paymentvouchercancelledCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherCancelled collection with data from the persistence store, retrieving the requested number of rows from the specified row number.
        /// </summary>
        /// <param name="startRowIndex">Row index to start retrieval from.</param>
        /// <param name="maximumRows">Number of rows to retrieve.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCancelledCollection GetList(int startRowIndex, int maximumRows)
        {
            PaymentVoucherCancelledCriteria paymentvouchercancelledCriteria = new PaymentVoucherCancelledCriteria();
            // With no sort expression, each page follows the data layer's own row order.
            return GetList(paymentvouchercancelledCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Retrieves PaymentVoucherCancelled collection with criteria data from the persistence store.
        /// </summary>
        /// <param name="paymentvouchercancelledCriteria">PaymentVoucherCancelled criteria object to be used for filtering, sorting and retrieving the result.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCancelledCollection GetList(PaymentVoucherCancelledCriteria paymentvouchercancelledCriteria)
        {
            return GetList(paymentvouchercancelledCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves PaymentVoucherCancelled collection with criteria data from the persistence store in a particular sort order.
        /// </summary>
        /// <param name="paymentvouchercancelledCriteria">PaymentVoucherCancelled criteria object to be used for filtering, sorting and retrieving the result.</param>
        /// <param name="sortExpression">Sort expression. Sort direction can be specified using the "ASC" or "DESC" keywords.</param>

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCancelledCollection GetList(PaymentVoucherCancelledCriteria paymentvouchercancelledCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the data layer, but sorting and paging happen in memory, so
            // every matching row is loaded on each call.
            PaymentVoucherCancelledCollection paymentvouchercancelledCollection = PaymentVoucherCancelledDB.GetList(paymentvouchercancelledCriteria);

            // A null or empty sort expression leaves the data layer's order in place.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                paymentvouchercancelledCollection.Sort(new PaymentVoucherCancelledComparer(sortExpression));
            }

            // Paging applies only with a start of 0 or more and a size above 0; otherwise the full
            // list is returned. Example: start 0 and size 25 give the first 25 rows.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PaymentVoucherCancelledCollection(paymentvouchercancelledCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return paymentvouchercancelledCollection;
            }
        }


        /// <summary>
        /// Retrieves PaymentVoucherCancelled collection count with criteria data from the persistence store in for caculating total no of rows in a query. used for paging
        /// </summary>
        /// <param name="paymentvouchercancelledCriteria">PaymentVoucherCancelled criteria object to be used for counting total no of rows in  result.</param>
        public static int SelectCountForGetList(PaymentVoucherCancelledCriteria paymentvouchercancelledCriteria)
        {
            // The count ignores sort and paging, so it matches the full unpaged GetList result for
            // the same criteria.
            return PaymentVoucherCancelledDB.SelectCountForGetList(paymentvouchercancelledCriteria);
        }




        /// <summary>
        /// Retrieves PaymentVoucherCancelled object with the specified id.
        /// </summary>
        /// <param name="id">Id</param>


        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PaymentVoucherCancelled GetItem(int id)
        {
            return PaymentVoucherCancelledDB.GetItem(id);
        }





        /// <summary>
        /// Inserts or updates the PaymentVoucherCancelled in the persistence store.
        /// </summary>
        /// <param name="myPaymentVoucherCancelled">PaymentVoucherCancelled object to be updated</param>

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PaymentVoucherCancelled myPaymentVoucherCancelled)
        {
            // Validation runs before any audit or write, so an invalid entity leaves neither a
            // store change nor an audit row.
            if (!myPaymentVoucherCancelled.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid paymentvouchercancelled. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress takes this work out of any ambient transaction, so the audit and save here
            // commit even if the caller's transaction later rolls back.
            using (TransactionScope oTransactionScope = new TransactionScope(TransactionScopeOption.Suppress))//Audit was placed outside the transaction
            {
                // The update audit must come before the save, because it reads the stored row as
                // the old state.
                if (myPaymentVoucherCancelled.mId != 0)
                    PaymentVoucherCancelledManager.AuditUpdate(myPaymentVoucherCancelled);

                int id = PaymentVoucherCancelledDB.Save(myPaymentVoucherCancelled);
                // mId still holds the pre-save value, so zero marks an insert, and the new id from
                // the data layer is audited.
                if (myPaymentVoucherCancelled.mId == 0)
                    PaymentVoucherCancelledManager.AuditInsert(myPaymentVoucherCancelled, id);
                // Writing the id back after the insert check keeps an insert from being taken for
                // an update.
                myPaymentVoucherCancelled.mId = id;

                oTransactionScope.Complete();
                return id;
            }
        }

        /// <summary>
        /// Deletes PaymentVoucherCancelled from the persistence store.
        /// </summary>
        /// <param name="myPaymentVoucherCancelled">PaymentVoucherCancelled object to be deleted.</param>

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PaymentVoucherCancelled myPaymentVoucherCancelled)
        {

            // The deletion is audited only when the data layer confirms it; 0 means nothing was
            // deleted.
            if (PaymentVoucherCancelledDB.Delete(myPaymentVoucherCancelled.mId))
            {
                PaymentVoucherCancelledManager.AuditDelete(myPaymentVoucherCancelled);
                return myPaymentVoucherCancelled.mId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Audit of Insert.
        /// </summary>
        /// <param name="myPaymentVoucherCancelled">PaymentVoucherCancelled object to be audited.</param>
        /// <param name="id">Last inserted Id</param>
        private static void AuditInsert(PaymentVoucherCancelled myPaymentVoucherCancelled, int id)
        {
            AuditManager.AuditInsert(false, myPaymentVoucherCancelled.mUserFullName, (int)Modules.PaymentVoucherCancelled, id, "Insert");
        }

        /// <summary>
        /// Audit of Deletion.
        /// </summary>
        /// <param name="myPaymentVoucherCancelled">PaymentVoucherCancelled object to be audited.</param>
        private static void AuditDelete(PaymentVoucherCancelled myPaymentVoucherCancelled)
        {
            AuditManager.AuditDelete(false, myPaymentVoucherCancelled.mUserFullName, (int)Modules.PaymentVoucherCancelled, myPaymentVoucherCancelled.mId, "Delete");
        }

        /// <summary>
        /// Audit of Update.
        /// </summary>
        /// <param name="myPaymentVoucherCancelled">PaymentVoucherCancelled object to be audited.</param>
        private static void AuditUpdate(PaymentVoucherCancelled myPaymentVoucherCancelled)
        {
            // The stored row is reloaded as the old state for the comparison, so this must run
            // before the save.
            PaymentVoucherCancelled oldPaymentVoucherCancelled = PaymentVoucherCancelledManager.GetItem(myPaymentVoucherCancelled.mId);
            AuditCollection auditCollection = PaymentVoucherCancelledAudit.Audit(myPaymentVoucherCancelled, oldPaymentVoucherCancelled);
      
            if (auditCollection != null)
            {
                foreach (Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }


        #endregion
     
        #region [ PaymentVoucherCancelledComparer class ]

        /// <summary>
        /// This Comparer inner class is used for sorting the PaymentVoucherCancelled.
        /// </summary>
        
        private class PaymentVoucherCancelledComparer : IComparer<PaymentVoucherCancelled>
        {
            private string _sortColumn;
            private bool _reverse;


            /// <summary>
            /// Parses the sort column and direction from the sort expression
            /// </summary>
            /// <param name="sortExpression"></param>
            public PaymentVoucherCancelledComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // The fallback column matches no case below, so every comparison returns 0 and
                    // the order is left unchanged.
                    sortExpression = "field_name desc";

                }
                // Only a desc suffix is recognised, and the match ignores case; any other suffix
                // stays part of the column name.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Removes the five characters of " desc". Example: "field desc" becomes
                    // "field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            /// <summary>
            /// Compares PaymentVoucherCancelled objects 
            /// </summary>
            /// <param name="x">x</param>
            /// <param name="y">y</param>

            public int Compare(PaymentVoucherCancelled x, PaymentVoucherCancelled y)
            {
                int returnValue = 0;

                // Unknown column names give 0 for every pair, which leaves the order unchanged.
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

                // Negating the result reverses the order for desc; equal remarks stay at 0.
                return returnValue * multiplier;

            }
        }
        #endregion
    }
}
