/*
 * Serves service invoices to data-bound callers and persists them with their child rows. Every
 * list overload fills in an empty criteria, no sort and -1 paging, then hands off to the full
 * GetList. That method loads all matching rows from ServiceInvoiceDB, sorts them in memory and
 * pages them with Skip/Take. Save validates the invoice and writes the header, then stamps the
 * returned id onto detail rows and attached files before saving or deleting them, and writes audit
 * and notification log entries. Update audits compare the incoming object with the row still
 * stored, so they run before the write; insert audits need the new id, so they run after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Transactions;

using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// DataObject lets data-source designers find this class, and each DataObjectMethod flag set to
    /// true marks the default method for its kind of operation.
    /// </summary>
    [DataObject]
    public static class ServiceInvoiceManager
    {
        #region ------------------ Select ------------------
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ServiceInvoiceCollection GetList()
        {
            ServiceInvoiceCriteria myServiceInvoiceCriteria = new ServiceInvoiceCriteria();
            // An empty criteria with an empty sort and -1 for both paging values returns every
            // invoice, unsorted and unpaged.
            return GetList(myServiceInvoiceCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceCollection GetList(string sortExpression)
        {
            ServiceInvoiceCriteria myServiceInvoiceCriteria = new ServiceInvoiceCriteria();
            return GetList(myServiceInvoiceCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceCollection GetList(int startRowIndex, int maximumRows)
        {
            ServiceInvoiceCriteria myServiceInvoiceCriteria = new ServiceInvoiceCriteria();
            return GetList(myServiceInvoiceCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceCollection GetList(ServiceInvoiceCriteria serviceinvoiceCriteria)
        {
            return GetList(serviceinvoiceCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceCollection GetList(ServiceInvoiceCriteria serviceinvoiceCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full matching set is loaded here, so sorting and paging below act on an
            // in-memory list, not in the query.
            ServiceInvoiceCollection myServiceInvoiceCollection = ServiceInvoiceDB.GetList(serviceinvoiceCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sorting comes before paging, so a page is a slice of the sorted order rather
                // than a sorted slice.
                myServiceInvoiceCollection.Sort(new ServiceInvoiceComparer(sortExpression));
            }

            // Paging applies only when both values are in range; for example, startRowIndex 20
            // with maximumRows 10 returns list positions 20 to 29, while either value at -1
            // returns the whole list.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new ServiceInvoiceCollection(myServiceInvoiceCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return myServiceInvoiceCollection;
        }

        /// <summary>
        /// The total row count for a pager comes from the database, because GetList only returns
        /// one page.
        /// </summary>
        public static int SelectCountForGetList(ServiceInvoiceCriteria serviceinvoiceCriteria)
        {
            return ServiceInvoiceDB.SelectCountForGetList(serviceinvoiceCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoice GetItem(int id)
        {
            return ServiceInvoiceDB.GetItem(id);

        }

        /// <summary>
        /// Returns the invoice id when the database reports success, otherwise 0. The audit runs
        /// after the print update, so it compares the passed object with the row as stored after
        /// that update.
        /// </summary>
        public static int PrintUpdate(ServiceInvoice myServiceInvoice)
        {
            if (ServiceInvoiceDB.PrintUpdate(myServiceInvoice.mId))
            {
                AuditUpdate(myServiceInvoice);
                return myServiceInvoice.mId;
            }
            return 0;
        }

        #endregion ------------------ Select ---------------

        #region ------------------ Insert / Update ------------
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ServiceInvoice myServiceInvoice)
        {
            // An invalid invoice throws before anything is written, so no header, detail or file
            // row is touched.
            if (!myServiceInvoice.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid serviceinvoice. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the enclosed calls outside any ambient transaction, so they do not
            // enlist in a caller's transaction.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A non-zero mId marks an existing invoice. Its audit must run before
                // ServiceInvoiceDB.Save, because AuditUpdate reloads the stored row to diff
                // against, and after the write that row would already hold the new values.
                if (myServiceInvoice.mId != 0)
                {
                    MessageUtil.TransactChanged(myServiceInvoice.mNumber);
                    AuditUpdate(myServiceInvoice);
                }

                // The returned id is the existing id on update or the newly created one on insert,
                // and the child rows below are linked to it.
                int myRecordId = ServiceInvoiceDB.Save(myServiceInvoice);

                if (myServiceInvoice.mServiceInvoiceDetailCollection != null)
                {
                    foreach (ServiceInvoiceDetail myServiceInvoiceDetail in myServiceInvoice.mServiceInvoiceDetailCollection)
                    {
                        // Each detail gets the parent id, so new details of a new invoice point at
                        // the row just created, and it takes the invoice's user for its own save.
                        myServiceInvoiceDetail.mServiceInvoiceId = myRecordId;
                        myServiceInvoiceDetail.mUserId = myServiceInvoice.mUserId;
                        ServiceInvoiceDetailManager.Save(myServiceInvoiceDetail);
                    }
                }

                if (myServiceInvoice.mDeletedServiceInvoiceDetailCollection != null)
                {
                    foreach (ServiceInvoiceDetail myServiceInvoiceDetail in myServiceInvoice.mDeletedServiceInvoiceDetailCollection)
                    {
                        // Deleted details also take the invoice's user before
                        // ServiceInvoiceDetailManager.Delete is called.
                        myServiceInvoiceDetail.mUserId = myServiceInvoice.mUserId;
                        ServiceInvoiceDetailManager.Delete(myServiceInvoiceDetail);
                    }
                }


                if (myServiceInvoice.mAttachedFilesCollection != null)
                {

                    foreach (AttachedFiles myAttachedFiles in myServiceInvoice.mAttachedFilesCollection)
                    {
                        // Attached files are tied to the invoice through mRowId, set here to the
                        // saved record id.
                        myAttachedFiles.mRowId = myRecordId;
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Save(myAttachedFiles);
                    }
                }

                if (myServiceInvoice.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myAttachedFiles in myServiceInvoice.mDeletedAttachedFilesCollection)
                    {
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Delete(myAttachedFiles);
                    }
                }

                // Notifier for cancel
                if ((!string.IsNullOrEmpty(myServiceInvoice.mCancelledBy)) && (myServiceInvoice.mId > 0))
                {
                    // The mId > 0 check limits the cancel notice to invoices that already existed;
                    // the message is the invoice number followed by the cancelled text.
                    NotificationLogsDB.SaveNotif(myServiceInvoice.mUserId, myServiceInvoice.mId, string.Format("{0} {1}", myServiceInvoice.mNumber, NotificationLogsMessages.transaction_cancelled), Modules.ServiceInvoice.ToString(), NotificationLogsMessages.transaction);
                }

                // mId still holds the caller's value here, because it is only overwritten after
                // these checks, so 0 still means this call inserted the row.
                if (myServiceInvoice.mId == 0)
                {
                    AuditInsert(myServiceInvoice, myRecordId);

                    // Notifier for post
                    ServiceInvoice myServiceInvoiceTemp = GetItem(myRecordId);
                    // The invoice is reloaded so the number used in the message and the posted
                    // notice is mNumber as stored after the save, not the value on the passed
                    // object.
                    MessageUtil.TransactSaved(myServiceInvoiceTemp.mNumber);
                    NotificationLogsDB.SaveNotif(myServiceInvoice.mUserId, myRecordId, string.Format("{0} {1}", myServiceInvoiceTemp.mNumber, NotificationLogsMessages.transaction_posted), Modules.ServiceInvoice.ToString(), NotificationLogsMessages.transaction);
                }

                // The caller's object takes the saved id only after every insert-or-update check
                // has used the original value.
                myServiceInvoice.mId = myRecordId;
                myScope.Complete();
                return myRecordId;
            }
        }

        #endregion ------------------- Insert / Update ---------

        #region ------------------- Select Related ----------
        #endregion --------------- Select Related -------------

        #region ----------------- Delete ---------------
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ServiceInvoice myServiceInvoice)
        {
            // The audit entry is written only when the database reports the delete succeeded; the
            // method returns the deleted id, or 0 on failure.
            if (ServiceInvoiceDB.Delete(myServiceInvoice.mId))
            {
                AuditDelete(myServiceInvoice);
                return myServiceInvoice.mId;
            }
            return 0;
        }
        #endregion ----------- Delete ----------------------

        #region ------------------- Protected - Audit ----------
        /// <summary>
        /// Writes one audit row through AuditDB with the invoice table, the given row id and the
        /// insert action; the id is passed in because the object still has mId 0 when this runs.
        /// </summary>
        private static void AuditInsert(ServiceInvoice myServiceInvoice, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myServiceInvoice.mUserId;
            myAudit.mTableId = (short)Tables.ServiceInvoice;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Actions.Insert;
            AuditDB.Save(myAudit);
        }


        private static void AuditDelete(ServiceInvoice myServiceInvoice)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myServiceInvoice.mUserId;
            myAudit.mTableId = (short)Tables.ServiceInvoice;
            myAudit.mRowId = myServiceInvoice.mId;
            myAudit.mActionId = (byte)Actions.Delete;
            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(ServiceInvoice myServiceInvoice)
        {
            // The stored copy is the "before" side of the comparison, so calling this after the
            // row is rewritten would leave ServiceInvoiceAudit with nothing to tell apart.
            ServiceInvoice myServiceInvoiceTemp = GetItem(myServiceInvoice.mId);
            AuditCollection myAuditCollection = ServiceInvoiceAudit.Audit(myServiceInvoice, myServiceInvoiceTemp);

            // A null result from ServiceInvoiceAudit.Audit saves no audit rows.
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                    AuditManager.Save(myAudit);
            }
        }


        #endregion ------------- Protected - Audit ----------

        /// <summary>
        /// Orders invoices for GetList from a sort expression of a column name with an optional
        /// trailing " desc".
        /// </summary>
        private class ServiceInvoiceComparer : IComparer<ServiceInvoice>
        {
            private string _sortColumn;
            private bool _reverse;

            public ServiceInvoiceComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // For example, "mNumber DESC" ends with " desc" when case is ignored, so _reverse
                // is true, and removing its last five characters leaves "mNumber" as the column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }
            public int Compare(ServiceInvoice x, ServiceInvoice y)
            {
                int returnValue = 0;
                switch (_sortColumn.ToLowerInvariant())
                {
                }

                // A reverse sort flips the sign of the comparison result, so descending order is
                // ascending order negated.
                int reverseMultiplier = 1;
                if (_reverse)
                {
                    reverseMultiplier = -1;
                }

                return returnValue * reverseMultiplier;
            }
        }

    }
}
