/*
 * Serves CustomerPO records to data-bound callers and writes them back, along with audit rows and
 * notifications. Every GetList overload passes its defaults to the four-argument GetList, which
 * loads matches from CustomerPODB and then sorts and pages them in memory with the nested
 * comparer. Save validates first. For an existing record it audits the changes against the stored
 * row before overwriting it. It then saves the header and uses the returned id to save or delete
 * the detail lines and attached files. New records get an insert audit and a posted notification
 * built from the row read back after saving. Delete audits only when the data layer reports
 * success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Transactions;
using System.Data.SqlClient;

using Vellaza.Pelnonix.Utilities;
using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Provides instance methods and shared (static) methods such as create, save, and delete from the data source. 
    /// </summary>
    [DataObject]
    public static class CustomerPOManager
    {
        //Get Methods

        /// <summary>
        /// This overloaded method derives a list of CustomerPO objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CustomerPOCollection GetList()
        {
            // An empty criteria object is passed down, so which rows it selects is decided by
            // CustomerPODB.GetList.
            CustomerPOCriteria customerpoCriteria = new CustomerPOCriteria();

            // An empty sort expression and -1 for both paging arguments make the full overload
            // skip sorting and paging and return every loaded row.
            return GetList(customerpoCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of CustomerPO objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPOCollection GetList(String sortExpression)
        {
            CustomerPOCriteria customerpoCriteria = new CustomerPOCriteria();

            return GetList(customerpoCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of CustomerPO objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPOCollection GetList(int startRowIndex, int maximumRows)
        {
            CustomerPOCriteria customerpoCriteria = new CustomerPOCriteria();
            
            // Paging applies only when startRowIndex is 0 or more and maximumRows is above 0; any
            // other pair returns the full list.
            return GetList(customerpoCriteria, String.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// This overloaded method derives a list of CustomerPO objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPOCollection GetList(CustomerPOCriteria customerpoCriteria)
        {
            return GetList(customerpoCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of CustomerPO objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPOCollection GetList(CustomerPOCriteria customerpoCriteria, String sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the data layer, while the sorting and paging below work in
            // memory over every matching row.
            CustomerPOCollection customerpoCollection = CustomerPODB.GetList(customerpoCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                // Sorts the loaded collection in place; a null or empty expression keeps the order
                // the data layer returned.
                customerpoCollection.Sort(new CustomerPOComparer(sortExpression));
            }

            // Example: startRowIndex 20 and maximumRows 10 skip 20 items and return the next 10
            // (positions 20 to 29), or fewer near the end; maximumRows 0 or a negative start
            // returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // The page is copied into a new collection, so the caller gets a list separate
                // from the one loaded above.
                return new CustomerPOCollection(customerpoCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return customerpoCollection;
        }

        /// <summary>
        /// Counts matching rows in the data layer for the same criteria, so a pager can learn the
        /// total without GetList loading the rows.
        /// </summary>
        public static int SelectCountForGetList(CustomerPOCriteria customerpoCriteria)
        {
            return CustomerPODB.SelectCountForGetList(customerpoCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CustomerPO GetItem(int id)
        {
            // Used by AuditUpdate to read the stored version before it is overwritten, and by Save
            // to read a new row back.
            return CustomerPODB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CustomerPO myCustomerPO)
        {
            if (!myCustomerPO.Validate())
            {
                // Validate must return true before anything is written; otherwise this throws and
                // nothing below runs.
                throw new InvalidSaveOperationException("Can't save an invalid customerpo. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the calls below outside any ambient transaction, so each data-layer
            // call stands on its own and Complete only closes the scope.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The change message and the audit diff come before the save, because AuditUpdate
                // reads the stored row to compare against and must see it unchanged.
                if (myCustomerPO.mId != 0)
                {
                    MessageUtil.TransactChanged(myCustomerPO.mNumber);
                    AuditUpdate(myCustomerPO);
                }

                // iId is the key the child rows below are tied to; for a new record this is where
                // the id first becomes known.
                int iId = CustomerPODB.Save(myCustomerPO);

                if (myCustomerPO.mCustomerPODetailCollection != null)
                {
                    foreach (CustomerPODetail myCustomerPODetail in myCustomerPO.mCustomerPODetailCollection)
                    {
                        // Each detail line is stamped with the parent id and the header's user
                        // before its own manager saves it.
                        myCustomerPODetail.mCustomerPOId = iId;
                        myCustomerPODetail.mUserId = myCustomerPO.mUserId;
                        CustomerPODetailManager.Save(myCustomerPODetail);
                    }
                }


                if (myCustomerPO.mDeletedCustomerPODetailCollection != null)
                {
                    foreach (CustomerPODetail myCustomerPODetail in myCustomerPO.mDeletedCustomerPODetailCollection)
                    {
                        // Removed detail lines carry the header's user id into
                        // CustomerPODetailManager.Delete.
                        myCustomerPODetail.mUserId = myCustomerPO.mUserId;
                        CustomerPODetailManager.Delete(myCustomerPODetail);
                    }
                }

                if (myCustomerPO.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myAttachedFiles in myCustomerPO.mAttachedFilesCollection)
                    {
                        // Attachments are linked to the header by setting mRowId to the saved id.
                        myAttachedFiles.mRowId = iId;
                        AttachedFilesManager.Save(myAttachedFiles);
                    }
                }

                if (myCustomerPO.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myAttachedFiles in myCustomerPO.mDeletedAttachedFilesCollection)
                    {
                        AttachedFilesManager.Delete(myAttachedFiles);
                    }
                }
                // A non-empty mCancelledBy adds a cancelled notification keyed by the saved id,
                // with the module number passed as text.
                if (!String.IsNullOrEmpty(myCustomerPO.mCancelledBy))
                {

                    NotificationLogsDB.SaveNotif(myCustomerPO.mUserId, iId, string.Format("{0} {1}", myCustomerPO.mNumber, NotificationLogsMessages.transaction_cancelled), ((int)Modules.CustomerPO).ToString(), NotificationLogsMessages.transaction);


                }

                // mId still holds the value passed in, so this branch runs only for records that
                // were new; it is overwritten just below.
                if (myCustomerPO.mId == 0)
                {
                    AuditInsert(myCustomerPO, iId);
                    // The number used in the message and notification comes from the row as read
                    // back, not from the object passed in.
                    CustomerPO newCustomerPO = GetItem(iId);
                    MessageUtil.TransactSaved(newCustomerPO.mNumber);
                    NotificationLogsDB.SaveNotif(myCustomerPO.mUserId, iId, string.Format("{0} {1}", newCustomerPO.mNumber, NotificationLogsMessages.transaction_posted), ((int)Modules.CustomerPO).ToString(), NotificationLogsMessages.transaction);
                }


                // Writing the id back lets the caller keep using the same object as a saved
                // record.
                myCustomerPO.mId = iId;

                ts.Complete();

                return iId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CustomerPO myCustomerPO)
        {
            // The audit row is written only when the data layer reports the delete succeeded;
            // otherwise 0 is returned.
            if (CustomerPODB.Delete(myCustomerPO.mId))
            {
                AuditDelete(myCustomerPO);
                return myCustomerPO.mId;
            }
            return 0;
        }

        #region Audit Methods

        /// <summary>
        /// Records an Add action against the new id, written directly through AuditDB.
        /// </summary>
        private static void AuditInsert(CustomerPO myCustomerPO, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myCustomerPO.mUserId;
            myAudit.mTableId = (short)AuditedTables.CustomerPO;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditedActions.Add;
            AuditDB.Save(myAudit);

        }

        private static void AuditDelete(CustomerPO myCustomerPO)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myCustomerPO.mUserId;
            myAudit.mTableId = (short)AuditedTables.CustomerPO;
            myAudit.mRowId = myCustomerPO.mId;
            myAudit.mActionId = (byte)AuditedActions.Delete;
            AuditDB.Save(myAudit);

        }

        /// <summary>
        /// Compares the incoming object with the stored row and saves each resulting audit entry; a
        /// null result writes nothing.
        /// </summary>
        private static void AuditUpdate(CustomerPO myCustomerPO)
        {

            CustomerPO oldCustomerPO = GetItem(myCustomerPO.mId);
            AuditCollection myAuditCollection = CustomerPOAudit.Audit(myCustomerPO, oldCustomerPO);
            if (myAuditCollection != null)
            {
                foreach (Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false,myAudit);
                }
            }
        }

        #endregion

        // Comparer class for sorting

        private class CustomerPOComparer : IComparer<CustomerPO>
        {
            /// <summary>
            /// Column name with any trailing " desc" removed.
            /// </summary>
            string _sortColumn;
            /// <summary>
            /// True when the expression ends in " desc", which flips the sign of every comparison.
            /// </summary>
            bool _reverse;


            public CustomerPOComparer(string sortExpression)
            {
                // GetList only builds the comparer for a non-empty expression, so this default
                // applies only to other callers.
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // Example: "Remarks DESC" ends with " desc" ignoring case, so reversal is on and
                // the column becomes the first 7 of 12 characters, "Remarks"; "Remarks" alone
                // sorts ascending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(CustomerPO x, CustomerPO y)
            {

                int iReturn = 0;

                // Only a column of FIELD, in any case, orders by mRemarks with case ignored; any
                // other column leaves iReturn at 0, so those items compare as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        {
                            iReturn = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                            break;
                        }


                }

                int iMultiplier = 1;



                if (_reverse == true)
                {
                    iMultiplier = -1;
                }


                // Multiplying by -1 turns ascending order into descending.
                return iReturn * iMultiplier;
            }

        }
    }
}
