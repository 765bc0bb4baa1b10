/*
 * Static business-layer gateway for CustomerAddressesDetail rows. Every list read comes from
 * CustomerAddressesDetailDB.GetList and is then sorted and paged in memory by the widest GetList
 * overload, which the other overloads feed with defaults. Save validates first, records audit
 * entries around the database write, and uses mId being 0 to tell an insert from an update. Delete
 * records an audit entry only when the data layer reports that the row was removed.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.ComponentModel;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// The DataObject and DataObjectMethod attributes let designer data-source tools find these
    /// methods; the parameterless GetList, Save and Delete are flagged as the defaults for select,
    /// update and delete.
    /// </summary>
    [DataObject]
    public static class CustomerAddressesDetailManager
    {
        #region CustomerAddressesDetailManager Methods
        #region Select Methods

        #region Get List

        /// <summary>
        /// GetList
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CustomerAddressesDetailCollection GetList()
        {
            var customeraddressesdetailCriteria = new CustomerAddressesDetailCriteria();
            // An empty criteria object, an empty sort expression and -1 for both paging values
            // mean no filter, no sort and no paging in the full overload.
            return GetList(customeraddressesdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="sortExpression">A string containing the sort column and the sort order</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerAddressesDetailCollection GetList(string sortExpression)
        {
            var customeraddressesdetailCriteria = new CustomerAddressesDetailCriteria();
            return GetList(customeraddressesdetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="startRowIndex">The row at which to retrieve records.  Specify a value of -1 to ignore</param>
        /// <param name="maximumRows">The maximum number of rows to retrieve.  Specify a value of -1 to ignore</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerAddressesDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            var customeraddressesdetailCriteria = new CustomerAddressesDetailCriteria();
            return GetList(customeraddressesdetailCriteria, String.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="customeraddressesdetailCriteria">Business Entities CustomerAddressesDetailCriteria</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerAddressesDetailCollection GetList(CustomerAddressesDetailCriteria customeraddressesdetailCriteria)
        {
            return GetList(customeraddressesdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// GetList 
        /// </summary>
        /// <param name="customeraddressesdetailCriteria">Business Entities CustomerAddressesDetailCriteria</param>
        /// <param name="sortExpression">A string containing the sort column and the sort order</param>
        /// <param name="startRowIndex">The row at which to retrieve records.  Specify a value of -1 to ignore</param>
        /// <param name="maximumRows">The maximum number of rows to retrieve.  Specify a value of -1 to ignore</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerAddressesDetailCollection GetList(CustomerAddressesDetailCriteria customeraddressesdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every overload lands here, so the full filtered set is loaded before any sorting or
            // paging is applied.
            CustomerAddressesDetailCollection customeraddressesdetailCollection = CustomerAddressesDetailDB.GetList(customeraddressesdetailCriteria);

            // A null or empty sort expression leaves the rows in the order the data layer returned
            // them.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                customeraddressesdetailCollection.Sort(new CustomerAddressesDetailComparer(sortExpression));
            }

            // Paging needs both a non-negative start and a positive page size; maximumRows 0 or -1
            // returns the whole list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // For example, startRowIndex 20 and maximumRows 10 return the items at positions
                // 20 to 29; a start past the end gives an empty collection.
                return new CustomerAddressesDetailCollection(customeraddressesdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return customeraddressesdetailCollection;
        }
        #endregion

        #region GetList Count
        /// <summary>
        /// GetListCount
        /// </summary>
        /// <param name="customeraddressesdetailCriteria">Business Entities CustomerAddressesDetailCriteria</param>
        public static int SelectCountForGetList(CustomerAddressesDetailCriteria customeraddressesdetailCriteria)
        {
            // The count comes from the data layer with the same criteria and ignores sorting and
            // paging.
            return CustomerAddressesDetailDB.SelectCountForGetList(customeraddressesdetailCriteria);
        }
        #endregion

        #region Get Item

        /// <summary>
        ///  GetItem Method
        /// </summary>
        /// <param name="id">CustomerAddressesDetail id to get</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerAddressesDetail GetItem(int id)
        {
            return CustomerAddressesDetailDB.GetItem(id);
        } 

        #endregion

        #endregion

        #region Save Method

        /// <summary>
        /// Save CustomerAddressesDetail info 
        /// </summary>
        /// <param name="myCustomerAddressesDetail">Object to be saved</param>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CustomerAddressesDetail myCustomerAddressesDetail)
        {
            if (!myCustomerAddressesDetail.Validate())
            {
                // Validation runs before any database or audit work, so an invalid object leaves
                // nothing written.
                throw new Validation.InvalidSaveOperationException("Can't save an invalid customeraddressesdetail. Please make sure Validate() returns true before you call Save.");
            }
            // With Suppress, the calls in this block run outside any ambient transaction, so the
            // audit rows and the saved row are not rolled back together by this scope.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //Audit in Update
                if (myCustomerAddressesDetail.mId != 0) AuditUpdate(myCustomerAddressesDetail);

                // The update audit just above must run before this call, because it reloads the
                // stored row through GetItem to compare it with the new values, and after the save
                // both would match.
                int id = CustomerAddressesDetailDB.Save(myCustomerAddressesDetail);
                // Audit if Valid Insert
                if (myCustomerAddressesDetail.mId == 0) AuditInsert(myCustomerAddressesDetail, id);
                // mId is assigned only after the insert check, which depends on mId still being 0
                // for a new row; after this, saving the same object again takes the update path.
                myCustomerAddressesDetail.mId = id;

                transactionScope.Complete();
                return id;
            }
        }
        #endregion

        #region Delete Method

        /// <summary>
        /// Delete method
        /// </summary>
        /// <param name="myCustomerAddressesDetail">Object to be deleted</param>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CustomerAddressesDetail myCustomerAddressesDetail)
        {
            // The row is removed by mId, and the audit entry is written only when the data layer
            // reports that the delete succeeded.
            if (CustomerAddressesDetailDB.Delete(myCustomerAddressesDetail.mId))
            {
                AuditDelete(myCustomerAddressesDetail);
                // On success the caller gets the deleted row's id, and otherwise 0.
                return myCustomerAddressesDetail.mId;
            }
            return 0;
        }
        #endregion

        #region Private Methods

        #region Audit Insert
        /// <summary>
        /// Audit if Valid Insert
        /// </summary>
        /// <param name="myCustomerAddressesDetail">The customeraddressesdetail associated with the business action</param>
        /// <param name="id">Id of the saved row</param>
        private static void AuditInsert(CustomerAddressesDetail myCustomerAddressesDetail, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myCustomerAddressesDetail.mUserId;
            // The table is identified by its enum value cast to int, so the audit row links to
            // this entity type.
            myAudit.mTableId = (int)Tables.syBa_CustomerAddressesDetail;
            // The id returned by the save is used here because the entity's mId is still 0 when
            // this is called.
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(myAudit);
        }
        #endregion

        #region Audit Delete
        /// <summary>
        /// Audit if Valid Delete
        /// </summary>
        /// <param name="myCustomerAddressesDetail">The customeraddressesdetail associated with the business action</param>
        private static void AuditDelete(CustomerAddressesDetail myCustomerAddressesDetail)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myCustomerAddressesDetail.mUserId;
            myAudit.mTableId = (int)Tables.syBa_CustomerAddressesDetail;
            // The entity's own mId identifies the deleted row, since no new id exists for a
            // delete.
            myAudit.mRowId = myCustomerAddressesDetail.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(myAudit);
        }
        #endregion

        #region Audit Update
        /// <summary>
        /// Audit if Valid Update
        /// </summary>
        /// <param name="myCustomerAddressesDetail">The customeraddressesdetail associated with the business action</param>
        private static void AuditUpdate(CustomerAddressesDetail myCustomerAddressesDetail)
        {
            // This reads the row as it is currently stored, before the pending save overwrites it.
            CustomerAddressesDetail myOCustomerAddressesDetail = CustomerAddressesDetailManager.GetItem(myCustomerAddressesDetail.mId);
            // The audit helper compares the new object with the stored one; a null result means
            // there is nothing to record.
            AuditCollection myAuditCollection = Audit.CustomerAddressesDetailAudit.Audit(myCustomerAddressesDetail, myOCustomerAddressesDetail);

            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    // Each field-level audit entry is saved separately through AuditManager.
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
        #endregion
        #endregion

        #region Apply Sort And Page
        /// <summary>
        /// Built from a sort expression such as "field desc", this comparer orders rows by one
        /// column, in reverse when the expression ends in " desc".
        /// </summary>
        private class CustomerAddressesDetailComparer : IComparer<CustomerAddressesDetail>
        {
            private string _sortColumn;
            private bool _reverse = false;

            public CustomerAddressesDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The suffix check ignores case, so "field DESC" and "field desc" both set
                // _reverse.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // This strips the five characters of " desc"; for example, "field desc" leaves
                    // the column "field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }


            #region IComparer<CustomerAddressesDetail> Members

            public int Compare(CustomerAddressesDetail x, CustomerAddressesDetail y)
            {
                int retVal = 0;
                // Column matching ignores case; only "FIELD" is handled, and it compares mRemarks.
                // Any other column treats every pair as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        // The comparison is ordinal and ignores case, so "abc" and "ABC" compare
                        // equal.
                        retVal = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int reverseModifier = 1;
                if (_reverse)
                {
                    reverseModifier = -1;
                }

                // Multiplying by -1 flips the order for descending sorts. For example, mRemarks
                // "a" against "b" gives a negative result, which becomes positive, while equal
                // pairs stay 0.
                return retVal * reverseModifier;
            }

            #endregion
        }

        #endregion
        #endregion
    }
}
