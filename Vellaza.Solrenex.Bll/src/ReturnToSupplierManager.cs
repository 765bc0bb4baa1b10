/*
 * Business-layer calls for return-to-supplier records: list, count, fetch, save and delete each
 * hand off to ReturnToSupplierDB, and sorting and paging run in memory on the fetched list. Save
 * validates the record and writes it. It then gives the returned key to its detail, shipping-label
 * and attached-file children and saves or deletes them through their own managers. Audit rows
 * surround each write: a field diff against the stored row before an update, and a single insert
 * or delete entry afterwards. A non-empty canceller name adds a cancellation notification and
 * removes the record's shipping labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Transactions;

using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;

using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class ReturnToSupplierManager
    {
        /// <summary>
        /// The true flag makes this the default select method for data-source binding. It fetches
        /// every row with empty criteria, no sort, and paging turned off by the -1 values.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReturnToSupplierCollection GetList()
        {
            ReturnToSupplierCriteria myReturnToSupplierCriteria = new ReturnToSupplierCriteria();
            return GetList(myReturnToSupplierCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierCollection GetList(string sortExpression)
        {
            ReturnToSupplierCriteria myReturnToSupplierCriteria = new ReturnToSupplierCriteria();
            return GetList(myReturnToSupplierCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierCollection GetList(int startRowIndex, int maximumRows)
        {
            ReturnToSupplierCriteria myReturnToSupplierCriteria = new ReturnToSupplierCriteria();
            return GetList(myReturnToSupplierCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierCollection GetList(ReturnToSupplierCriteria returntosupplierCriteria)
        {
            return GetList(returntosupplierCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Every other GetList overload funnels into this one, filling in defaults for whatever it
        /// leaves out.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierCollection GetList(ReturnToSupplierCriteria returntosupplierCriteria,
            string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole filtered set is loaded first, so the sort and paging below work on this
            // in-memory list, not in the query.
            ReturnToSupplierCollection result = ReturnToSupplierDB.GetList(returntosupplierCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sorting happens before paging, so a page is a slice of the sorted order.
                result.Sort(new ReturnToSupplierComparer(sortExpression));
            }
            // Paging applies only when both values are usable. Start 20 with size 10 returns items
            // 20 through 29, while a start of -1 or a size of 0 returns the full list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ReturnToSupplierCollection(result.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return result;
        }

        /// <summary>
        /// Counts in the database with the same criteria so a pager can size itself; sort and
        /// paging play no part.
        /// </summary>
        public static int SelectCountForGetList(ReturnToSupplierCriteria returntosupplierCriteria)
        {
            return ReturnToSupplierDB.SelectCountForGetList(returntosupplierCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplier GetItem(int id)
        {
            return ReturnToSupplierDB.GetItem(id);
        }


        /// <summary>
        /// Returns the key that ReturnToSupplierDB.Save hands back, which for an existing record is
        /// expected to match its mId.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReturnToSupplier myReturnToSupplier)
        {
            // Validate returntosupplier first
            if (!myReturnToSupplier.Validate())
            {
                // Thrown before any write, so an invalid record leaves no audit, row or child
                // changes behind.
                throw new InvalidSaveOperationException("Can't save an invalid returntosupplier. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress means the calls inside do not join any ambient transaction the caller has
            // open.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Audit Logs

                if (myReturnToSupplier.mId != 0)
                {
                    // A non-zero mId marks an existing row; the change message uses the number
                    // held in memory.
                    MessageUtil.TransactChanged(myReturnToSupplier.mNumber);
                    // This must run before ReturnToSupplierDB.Save, since it reads the stored row
                    // to diff against; after the save it would compare the record with its own new
                    // values.
                    AuditUpdate(myReturnToSupplier);
                }

                // Persist the returntosupplier object
                int insertedId = ReturnToSupplierDB.Save(myReturnToSupplier);

                // Save ReturnToSupplierDetailCollection for ReturnToSupplier
                if (myReturnToSupplier.mReturnToSupplierDetailCollection != null)
                {
                    // Each detail takes the parent key and user before saving; for a new parent,
                    // insertedId is the first point at which that key exists.
                    foreach (ReturnToSupplierDetail returntosupplierdetail in myReturnToSupplier.mReturnToSupplierDetailCollection)
                    {
                        returntosupplierdetail.mReturnToSupplierId = insertedId;
                        returntosupplierdetail.mUserId = myReturnToSupplier.mUserId;
                        ReturnToSupplierDetailManager.Save(returntosupplierdetail);
                    }
                }

                // Delete ReturnToSupplierDetailCollection for ReturnToSupplier
                if (myReturnToSupplier.mDeletedReturnToSupplierDetailCollection != null)
                {
                    // Removed details keep their own keys and get only the parent's user stamped
                    // on them before deletion.
                    foreach (ReturnToSupplierDetail returntosupplierdetail in myReturnToSupplier.mDeletedReturnToSupplierDetailCollection)
                    {
                        returntosupplierdetail.mUserId = myReturnToSupplier.mUserId;
                        ReturnToSupplierDetailManager.Delete(returntosupplierdetail);
                    }
                }

                // Save ReturnToSupplierShippingLabelCollection for ReturnToSupplier
                if (myReturnToSupplier.mReturnToSupplierShippingLabelCollection != null)
                {
                    foreach (ReturnToSupplierShippingLabel returntosuppliershippinglabel in myReturnToSupplier.mReturnToSupplierShippingLabelCollection)
                    {
                        returntosuppliershippinglabel.mReturnToSupplierId = insertedId;
                        returntosuppliershippinglabel.mUserId = myReturnToSupplier.mUserId;
                        ReturnToSupplierShippingLabelManager.Save(returntosuppliershippinglabel);
                    }
                }

                // Only mRowId is set to the parent key, the user is not copied.
                if (myReturnToSupplier.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles attachedfile in myReturnToSupplier.mAttachedFilesCollection)
                    {
                        attachedfile.mRowId = insertedId;
                        AttachedFilesManager.Save(attachedfile);
                    }
                }

                // Removed attachments also have mRowId set to the parent key before being deleted.
                if (myReturnToSupplier.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles attachedfile in myReturnToSupplier.mDeletedAttachedFilesCollection)
                    {
                        attachedfile.mRowId = insertedId;
                        AttachedFilesManager.Delete(attachedfile);
                    }
                }
                
                // A non-empty mCancelledBy marks the record as cancelled, which logs a
                // notification under the ReturnToSupplier module.
                if (!string.IsNullOrEmpty(myReturnToSupplier.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myReturnToSupplier.mUserId, insertedId,
                        string.Format("{0} {1}", myReturnToSupplier.mNumber, NotificationLogsMessages.transaction_cancelled),
                        Modules.ReturnToSupplier.ToString(), NotificationLogsMessages.transaction);

                    // Labels saved earlier in this same call are deleted here through the label
                    // manager, which writes a delete audit for each one it removes.
                    if (myReturnToSupplier.mReturnToSupplierShippingLabelCollection != null)
                    {
                        foreach (ReturnToSupplierShippingLabel detail in myReturnToSupplier.mReturnToSupplierShippingLabelCollection)
                        {
                            if (detail != null)
                            {
                                detail.mReturnToSupplierId = insertedId;
                                detail.mUserId = myReturnToSupplier.mUserId;
                                ReturnToSupplierShippingLabelManager.Delete(detail);
                            }
                        }
                    }
                }

                // mId still holds its value from before the save, because it is overwritten only
                // below, so 0 here still means this call inserted the row.
                if (myReturnToSupplier.mId == 0)
                {
                    // The new key is passed in because the record's own mId is still 0 at this
                    // point.
                    AuditInsert(myReturnToSupplier, insertedId);

                    // The row is reloaded so the saved message and posted notification use the
                    // number as stored, not the in-memory value.
                    ReturnToSupplier newReturnToSupplier = GetItem(insertedId);
                    MessageUtil.TransactSaved(newReturnToSupplier.mNumber);

                    NotificationLogsDB.SaveNotif(myReturnToSupplier.mUserId, insertedId,
                        string.Format("{0} {1}", newReturnToSupplier.mNumber, NotificationLogsMessages.transaction_posted),
                        Modules.ReturnToSupplier.ToString(), NotificationLogsMessages.transaction);
                }

                // Writing the key back means a second Save of the same object takes the update
                // path.
                myReturnToSupplier.mId = insertedId;

                scope.Complete();
                return insertedId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReturnToSupplier myReturnToSupplier)
        {
            // Returns the deleted id on success and 0 when the database reports nothing removed;
            // only a successful delete is audited.
            bool bDeleted = ReturnToSupplierDB.Delete(myReturnToSupplier.mId);

            if (bDeleted)
            {
                AuditDelete(myReturnToSupplier);

                return myReturnToSupplier.mId;
            }
            else
                return 0;
        }

        /// <summary>
        /// Built from a grid-style sort expression: a column name with an optional trailing "
        /// desc".
        /// </summary>
        private class ReturnToSupplierComparer : IComparer<ReturnToSupplier>
        {
            string _sortColumn;
            bool _reverse;

            public ReturnToSupplierComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // Fallback used only when the constructor gets an empty expression; GetList
                    // never passes one.
                    sortExpression = "field_name desc";
                }
                // "Number desc" sets _reverse and trims the five characters of " desc", leaving
                // "Number"; plain "Number" stays ascending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(ReturnToSupplier x, ReturnToSupplier y)
            {
                int result = 0;
                switch (_sortColumn.ToLowerInvariant())
                {
                }
                // Descending order comes from flipping the sign of the ascending result.
                return result * (_reverse ? -1 : 1);
            }
        }


        private static void AuditInsert(ReturnToSupplier myReturnToSupplier, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReturnToSupplier.mUserId;
            myAudit.mTableId = (short)Solrenex.Audit.Tool.RtsInvTableValues.ReturnToSupplier;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Solrenex.Audit.Tool.RtsInvActionValues.Insert;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(ReturnToSupplier myReturnToSupplier)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReturnToSupplier.mUserId;
            myAudit.mTableId = (short)Solrenex.Audit.Tool.RtsInvTableValues.ReturnToSupplier;
            myAudit.mRowId = myReturnToSupplier.mId;
            myAudit.mActionId = (byte)Solrenex.Audit.Tool.RtsInvActionValues.Delete;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Compares the incoming record with the stored row. A null collection means nothing is
        /// logged, and each entry goes through AuditManager, while insert and delete entries go
        /// straight to AuditDB.
        /// </summary>
        private static void AuditUpdate(ReturnToSupplier myReturnToSupplier)
        {
            ReturnToSupplier sourceReturnToSupplier = GetItem(myReturnToSupplier.mId);

            AuditCollection auditCollection = ReturnToSupplierAudit.Audit(myReturnToSupplier, sourceReturnToSupplier);

            if (auditCollection != null)
            {
                foreach (BusinessEntities.Audit audit in auditCollection)
                {
                    AuditManager.Save(audit);
                }
            }


        }

    }
}
