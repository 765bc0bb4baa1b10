/*
 * Exposes customer records to Web Form data-source controls: reads go through CustomerDB with
 * optional in-memory sorting and paging, and writes keep the audit trail and the customer's
 * address details in step. Every GetList overload funnels into the four-argument version, which
 * loads all matching rows and then sorts and slices them. Save validates first and records field
 * changes for an existing customer. It then saves the customer, saves or deletes the address
 * details under the returned id, and logs an insert for a new customer. Delete refuses customers
 * that still have transactions and logs each successful delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Signal class for presenting fetched records and providing support for 
    /// Web Form databinding.
    /// </summary>
    [DataObject] 
    public static class CustomerManager
    {
        #region Methods

        #region Get
        /// <summary>
        /// Default select method for data-source controls; passing -1 for both paging arguments
        /// returns the whole list unsorted.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)] 
        public static CustomerCollection GetList()
        {
            CustomerCriteria customerCriteria = new CustomerCriteria();
            return GetList(customerCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static CustomerCollection GetList(string sortExpression)
        {
            CustomerCriteria customerCriteria = new CustomerCriteria();
            return GetList(customerCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Pages the full list without filter or sort; for example, startRowIndex 20 and
        /// maximumRows 10 yield rows 20 to 29.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static CustomerCollection GetList(int startRowIndex, int maximumRows)
        {
            CustomerCriteria customerCriteria = new CustomerCriteria();
            return GetList(customerCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static CustomerCollection GetList(CustomerCriteria customerCriteria)
        {
            return GetList(customerCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// All other overloads end here. CustomerDB returns every matching row, and sorting and
        /// paging then happen in memory, so the database delivers the full set whatever page is
        /// asked for.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static CustomerCollection GetList(CustomerCriteria customerCriteria, string sortExpression,
        int startRowIndex, int maximumRows)
        {
            CustomerCollection customers = CustomerDB.GetList(customerCriteria);
            // A null or empty sort expression leaves the order in which CustomerDB returned the
            // rows.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                customers.Sort(new CustomerComparer(sortExpression));
            }
            // Paging applies only when the start is zero or more and the page size is positive.
            // Any other pair, such as the -1, -1 the shorter overloads pass, returns the whole
            // sorted list. A start past the end gives an empty collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new CustomerCollection(customers.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return customers;
        }


        /// <summary>
        /// Gives the total row count for the criteria from the database, not from the in-memory
        /// list, so a pager can size itself while GetList returns one page.
        /// </summary>
        public static int SelectCountForGetList(CustomerCriteria customerCriteria)
        {
            return CustomerDB.SelectCountForGetList(customerCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static Customer GetItem(int id)
        {
            return CustomerDB.GetItem(id);
        }
        #endregion

        #region Save
        [DataObjectMethod(DataObjectMethodType.Update, true)] 
        public static int Save(Customer myCustomer)
        {
            // Validation must pass before anything is written; a failing customer throws, and
            // nothing is saved or audited.
            if (!myCustomer.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid customer. Please make sure Validate() returns true before you call Save.");
            } // if

            // TransactionScopeOption.Suppress runs the enclosed calls with no ambient transaction,
            // so each database call stands on its own and Complete does not commit them as a
            // group.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
            {
                // A non-zero id marks an existing row. Its changes are audited before the save, so
                // the previous values can still be read from the database.
                if (myCustomer.mId != 0) //for auditing only
                    AuditUpdate(myCustomer); // we want to know what was changed

                // CustomerDB.Save returns the row id, which for a new customer is the one the
                // database assigned.
                int id = CustomerDB.Save(myCustomer);

                if (myCustomer.mCustomerAddressesDetailCollection != null) // foreign table
                {
                    // Each address detail is tied to the saved customer's id and user before its
                    // own save, so the details of a new customer get the new id. Null entries are
                    // skipped.
                    foreach (CustomerAddressesDetail myCustomerAddressesDetail in myCustomer.mCustomerAddressesDetailCollection)
                    {
                        if (myCustomerAddressesDetail == null)
                            continue;
                        myCustomerAddressesDetail.mCustomerId = id;
                        myCustomerAddressesDetail.mUserId = myCustomer.mUserId;
                        CustomerAddressesDetailManager.Save(myCustomerAddressesDetail);
                    } // foreach
                } // if

                if (myCustomer.mDeletedCustomerAddressesDetailCollection != null) // foreign table
                {
                    // Details removed from the customer are deleted through their manager and
                    // carry the customer's user id.
                    foreach (CustomerAddressesDetail myCustomerAddressesDetail in myCustomer.mDeletedCustomerAddressesDetailCollection)
                    {
                        myCustomerAddressesDetail.mUserId = myCustomer.mUserId;
                        CustomerAddressesDetailManager.Delete(myCustomerAddressesDetail);
                    } // foreach
                } // if

                // For a new customer mId is still 0 here, because it is only overwritten below;
                // moving that assignment above this check would stop insert auditing.
                if (myCustomer.mId == 0) //for auditing only
                    AuditInsert(myCustomer, id);

                myCustomer.mId = id;

                scope.Complete();

                return id;
            }

        }
        #endregion

        #region Delete
        [DataObjectMethod(DataObjectMethodType.Delete, true)] 
        public static int Delete(Customer myCustomer)
        {
            // A related-transaction count above zero blocks the delete: the user is shown a
            // message and 0 is returned, the same value as a failed delete.
            if (CustomerDB.CountChecker(myCustomer.mId) > 0)
            {
                MessageUtil.Message("Cannot delete this customer. This customer has an existing transaction/s.");
                return 0;
            }

            // On success the deletion is audited and the customer's id is returned; 0 means
            // nothing was deleted.
            if (CustomerDB.Delete(myCustomer.mId))
            {
                AuditDelete(myCustomer);
                return myCustomer.mId;
            } // if

            return 0;
        }
        #endregion

        #region Audit Methods

        /// <summary>
        /// Writes one INSERT audit row for the Customer table, using the id returned by the save,
        /// because the entity's own id is still 0 when this runs.
        /// </summary>
        private static void AuditInsert(Customer myCustomer, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myCustomer.mUserId;
            myAudit.mTableId = (int)(TransTableId.Customer);
            myAudit.mRowId = id;
            myAudit.mActionId = (int)(ActionType.INSERT);
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(Customer myCustomer)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myCustomer.mUserId;
            myAudit.mTableId = (int)(TransTableId.Customer);
            myAudit.mRowId = myCustomer.mId;
            myAudit.mActionId = (int)(ActionType.DELETE);
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Loads the stored copy by id and has CustomerAudit compare it with the incoming customer,
        /// then saves each resulting audit entry. A null result records nothing.
        /// </summary>
        private static void AuditUpdate(Customer myCustomer)
        {
            Customer prevCustomer = GetItem(myCustomer.mId);

            AuditCollection auditcollection = CustomerAudit.Audit(myCustomer, prevCustomer);
            if (auditcollection != null)
            {
                foreach (Audit audit in auditcollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion
        #endregion

        #region Nested Classes

        /// <summary>
        /// Orders customers by a sort expression of the form "column" or "column desc", as
        /// data-bound controls supply it.
        /// </summary>
        private class CustomerComparer : IComparer<Customer>
        {
            private string _sortColumn = null;
            private bool _reverse = false;

            public CustomerComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                } // if

                // A trailing " desc" in any letter case sets descending order. For example, "Field
                // DESC" gives reverse true, and cutting the last five characters leaves the column
                // "Field".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                } // if...else
            } // CustomerComparer

            public int Compare(Customer x, Customer y)
            {
                int result = 0;
                // Column names match case-insensitively, and only FIELD is recognised; it compares
                // mRemarks ordinally, ignoring case. Any other column leaves result at 0, so every
                // pair compares equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;

                    default:
                        break;
                } // switch

                // Descending order flips the sign of the comparison result.
                int multiplier = 1;

                if (_reverse)
                {
                    multiplier = -1;
                } // if

                return result * multiplier;
            } // Compare

        } // CustomerComparer
        #endregion
    }
}
