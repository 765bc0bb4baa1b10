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
    /// Static business layer over CustomerPODetailDB. The DataObject attributes expose its methods
    /// to design-time data source tools.
    /// </summary>
    [DataObject]
    public static class CustomerPODetailManager
    {
        #region CustomerPODetailManager Methods
        #region Select Methods

        #region Get List

        /// <summary>
        /// GetList
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CustomerPODetailCollection GetList()
        {
            var customerpodetailCriteria = new CustomerPODetailCriteria();
            // A value of -1 for both paging values disables paging.
            return GetList(customerpodetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="sortExpression">A string containing the sort column and the sort order</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPODetailCollection GetList(string sortExpression)
        {
            var customerpodetailCriteria = new CustomerPODetailCriteria();
            return GetList(customerpodetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="startRowIndex">The row at which to retrieve records.  Specify a value of -1 to ignore</param>
        /// <param name="maximumRows">The maximum number of rows to retrieve.  Specify a value of -1 to ignore</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPODetailCollection GetList(int startRowIndex, int maximumRows)
        {
            var customerpodetailCriteria = new CustomerPODetailCriteria();
            return GetList(customerpodetailCriteria, String.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="customerpodetailCriteria">Business Entities CustomerPODetailCriteria</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPODetailCollection GetList(CustomerPODetailCriteria customerpodetailCriteria)
        {
            return GetList(customerpodetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// GetList 
        /// </summary>
        /// <param name="customerpodetailCriteria">Business Entities CustomerPODetailCriteria</param>
        /// <param name="sortExpression">A string containing the sort column and the sort order</param>
        /// <param name="startRowIndex">The row at which to retrieve records.  Specify a value of -1 to ignore</param>
        /// <param name="maximumRows">The maximum number of rows to retrieve.  Specify a value of -1 to ignore</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPODetailCollection GetList(CustomerPODetailCriteria customerpodetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Loads every match for the criteria. Sorting and paging then run in memory on this
            // collection.
            CustomerPODetailCollection customerpodetailCollection = CustomerPODetailDB.GetList(customerpodetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sorting first means the page below is taken from the sorted order.
                customerpodetailCollection.Sort(new CustomerPODetailComparer(sortExpression));
            }

            // Both conditions must hold for paging. For example, start 0 with maximum 25 returns
            // the first 25 items. A -1 in either value, or a maximum of 0, returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new CustomerPODetailCollection(customerpodetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return customerpodetailCollection;
        }
        #endregion

        #region GetList Count
        /// <summary>
        /// GetListCount
        /// </summary>
        /// <param name="customerpodetailCriteria">Business Entities CustomerPODetailCriteria</param>
        public static int SelectCountForGetList(CustomerPODetailCriteria customerpodetailCriteria)
        {
            // Counts with the same criteria, so a pager's total matches GetList.
            return CustomerPODetailDB.SelectCountForGetList(customerpodetailCriteria);
        }
        #endregion

        #region Get Item

        /// <summary>
        ///  GetItem Method
        /// </summary>
        /// <param name="id">CustomerPODetail id to get</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPODetail GetItem(int id)
        {
            return CustomerPODetailDB.GetItem(id);
        } 

        #endregion

        #endregion

        #region Save Method

        /// <summary>
        /// Save CustomerPODetail info 
        /// </summary>
        /// <param name="myCustomerPODetail">Object to be saved</param>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CustomerPODetail myCustomerPODetail)
        {
            // Precondition: Validate() must return true. A null record throws on this call.
            if (!myCustomerPODetail.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save an invalid customerpodetail. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress runs the audit writes and the save outside any ambient transaction, so each
            // one commits separately.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                 //Make All Null to String Empty
                 myCustomerPODetail.mRemarks = string.IsNullOrEmpty(myCustomerPODetail.mRemarks) ? string.Empty : myCustomerPODetail.mRemarks;

                //Audit in Update
                if (myCustomerPODetail.mId != 0) AuditUpdate(myCustomerPODetail);

                // Remarks were made empty before AuditUpdate, so the audit comparison and the
                // stored row both see "" rather than null. Update auditing must precede this save
                // to read the old row.
                int id = CustomerPODetailDB.Save(myCustomerPODetail);
                // Audit if Valid Insert
                if (myCustomerPODetail.mId == 0) AuditInsert(myCustomerPODetail, id);
                // Assigned only after the insert check, which needs mId to still be 0 for a new
                // record.
                myCustomerPODetail.mId = id;

                transactionScope.Complete();
                return id;
            }
        }
        #endregion

        #region Delete Method

        /// <summary>
        /// Delete method
        /// </summary>
        /// <param name="myCustomerPODetail">Object to be deleted</param>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CustomerPODetail myCustomerPODetail)
        {
            // The deletion is audited only when the data layer reports success. The method returns
            // the deleted id, or 0 when nothing was deleted.
            if (CustomerPODetailDB.Delete(myCustomerPODetail.mId))
            {
                AuditDelete(myCustomerPODetail);
                return myCustomerPODetail.mId;
            }
            return 0;
        }
        #endregion

        #region Private Methods

        #region Audit Insert
        /// <summary>
        /// Audit if Valid Insert
        /// </summary>
        /// <param name="myCustomerPODetail">The customerpodetail associated with the business action</param>
        /// <param name="id">Id of the saved row</param>
        private static void AuditInsert(CustomerPODetail myCustomerPODetail, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myCustomerPODetail.mUserId;
            // Table id 38 is used for every audit entry from this class. Action id 1 is written
            // for inserts and 3 for deletes.
            myAudit.mTableId = (int)Tables.syBa_CustomerPODetail;
            // Takes the id from the save, since mId is still 0 here.
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(myAudit);
        }
        #endregion

        #region Audit Delete
        /// <summary>
        /// Audit if Valid Delete
        /// </summary>
        /// <param name="myCustomerPODetail">The customerpodetail associated with the business action</param>
        private static void AuditDelete(CustomerPODetail myCustomerPODetail)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myCustomerPODetail.mUserId;
            myAudit.mTableId = (int)Tables.syBa_CustomerPODetail;
            myAudit.mRowId = myCustomerPODetail.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(myAudit);
        }
        #endregion

        #region Audit Update
        /// <summary>
        /// Audit if Valid Update
        /// </summary>
        /// <param name="myCustomerPODetail">The customerpodetail associated with the business action</param>
        private static void AuditUpdate(CustomerPODetail myCustomerPODetail)
        {
            // Reads the stored row before it is overwritten, so the audit has the old values to
            // set against the new ones.
            CustomerPODetail myOCustomerPODetail = CustomerPODetailManager.GetItem(myCustomerPODetail.mId);
            AuditCollection myAuditCollection = Audit.CustomerPODetailAudit.Audit(myCustomerPODetail, myOCustomerPODetail);

            // A null collection writes no entries.
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
        #endregion
        #endregion

        #region Apply Sort And Page
        private class CustomerPODetailComparer : IComparer<CustomerPODetail>
        {
            private string _sortColumn;
            private bool _reverse = false;

            public CustomerPODetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The " desc" match ignores case.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Strips the five characters of " desc", so "FIELD desc" leaves "FIELD" with
                    // the order reversed.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }


            #region IComparer<CustomerPODetail> Members

            public int Compare(CustomerPODetail x, CustomerPODetail y)
            {
                int retVal = 0;
                // Only FIELD sorts, comparing mRemarks without regard to case. Other columns
                // return 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        retVal = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int reverseModifier = 1;
                if (_reverse)
                {
                    reverseModifier = -1;
                }

                return retVal * reverseModifier;
            }

            #endregion
        }

        #endregion
        #endregion
    }
}
