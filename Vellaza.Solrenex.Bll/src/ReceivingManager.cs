/*
 * Lists, loads, saves and deletes receiving headers through ReceivingDB and cascades saves and
 * deletes to their detail rows through ReceivingDetailManager. The select overloads end in the
 * four-argument GetList, which sorts and pages the loaded rows in memory. Save validates the
 * header, audits and flags an edit before writing, then writes the header, saves the attached
 * details with the header's id, deletes the detached ones, and handles cancellation. It finishes
 * with insert audits and notifications. Separate entry points update only the printed state or the
 * inspection time limit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// The attributes expose these methods to design-time data source tools, with the true-flagged
    /// method as the default for each operation.
    /// </summary>
    [DataObject]
    public static class ReceivingManager
    {

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReceivingCollection GetList()
        {
            ReceivingCriteria receivingCriteria = new ReceivingCriteria();
            return GetList(receivingCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingCollection GetList(string sortExpression)
        {
            ReceivingCriteria receivingCriteria = new ReceivingCriteria();
            return GetList(receivingCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingCollection GetList(int startRowIndex, int maximumRows)
        {
            ReceivingCriteria receivingCriteria = new ReceivingCriteria();
            return GetList(receivingCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingCollection GetList(ReceivingCriteria receivingCriteria)
        {
            // Overloaded method for ObjectDataSource
            return GetList(receivingCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Rows are loaded for the criteria, sorted when a sort expression is given, and paged when
        /// start ≥ 0 and size &gt; 0. For example, start 10 and size 5 give the items at indexes 10
        /// to 14.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReceivingCollection GetList(ReceivingCriteria receivingCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            ReceivingCollection receivingCollection = ReceivingDB.GetList(receivingCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                receivingCollection.Sort(new ReceivingComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ReceivingCollection(receivingCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return receivingCollection;
        }

        /// <summary>
        /// Number of matching rows from the data layer, separate from GetList, so a pager can show
        /// the total.
        /// </summary>
        public static int SelectCountForGetList(ReceivingCriteria receivingCriteria)
        {
            return ReceivingDB.SelectCountForGetList(receivingCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Receiving GetItem(int id)
        {
            return ReceivingDB.GetItem(id);
        }

        /// <summary>
        /// Only when the data layer reports success does this write update audit entries and return
        /// the id; otherwise it returns 0 with no audit.
        /// </summary>
        public static int PrintUpdate(Receiving myReceiving)
        {
            if (ReceivingDB.PrintUpdate(myReceiving.mId))
            {
                AuditUpdate(myReceiving);
                return myReceiving.mId;
            }

            return 0;
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Receiving myReceiving)
        {
            // Validation covers the header only. Each detail is checked later by
            // ReceivingDetailManager.Save, which throws after the header has already been written.
            if (!myReceiving.Validate())
            {
                throw (new InvalidSaveOperationException("Can't save an invalid purchaseOrder. Please make sure Validate() returns true before you call Save."));
            }

            // Suppress runs the enclosed calls outside any ambient transaction of the caller.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // An existing header is flagged as changed by its number and audited against the
                // stored row, before the save replaces that row.
                if (myReceiving.mId != 0)// Edit Mode
                {
                    MessageUtil.TransactChanged(myReceiving.mNumber);
                    AuditUpdate(myReceiving);
                }

                int id = ReceivingDB.Save(myReceiving);

                // Every attached detail takes the id just returned and the header's user, so new
                // details link to a newly inserted header. ReceivingDetailManager decides per
                // detail whether to insert or update.
                if (myReceiving.mReceivingDetailCollection != null)
                {
                    foreach (ReceivingDetail myNewReceivingDetail in myReceiving.mReceivingDetailCollection)
                    {
                        myNewReceivingDetail.mReceivingId = id;
                        myNewReceivingDetail.mUserId = myReceiving.mUserId;
                        ReceivingDetailManager.Save(myNewReceivingDetail);
                    }
                }

                // Details the caller removed are deleted one by one. The header's user is copied
                // so each delete's audit row records who made it.
                if (myReceiving.mDeletedReceivingDetailCollection != null)
                {
                    foreach (ReceivingDetail myReceivingDetail in myReceiving.mDeletedReceivingDetailCollection)
                    {
                        myReceivingDetail.mUserId = myReceiving.mUserId;
                        ReceivingDetailManager.Delete(myReceivingDetail);
                    }
                }

                // Cancellation applies only to a header that already existed. All of its details
                // now stored are reloaded and deleted, including any saved just above, and then a
                // cancelled notification is logged.
                if (!string.IsNullOrEmpty(myReceiving.mCancelledBy) && myReceiving.mId > 0)
                {
                    ReceivingDetailCriteria myReceivingDetailCriteria = new ReceivingDetailCriteria();
                    myReceivingDetailCriteria.mReceivingId = myReceiving.mId;
                    foreach (ReceivingDetail myReceivingDetail in ReceivingDetailManager.GetList(myReceivingDetailCriteria))
                    {
                        myReceivingDetail.mUserId = myReceiving.mUserId;
                        ReceivingDetailManager.Delete(myReceivingDetail);
                    }

                    NotificationLogsDB.SaveNotif(myReceiving.mUserId, myReceiving.mId, string.Format("{0} {1}", myReceiving.mNumber, NotificationLogsMessages.transaction_cancelled), Modules.Receiving.ToString(), NotificationLogsMessages.transaction);
                }

                // mId is still 0 for an insert here, because the assignment comes below.
                if (myReceiving.mId == 0) // Insert Mode
                {
                    AuditInsert(myReceiving, id);

                    // The header is read back by the new id, and its stored number is used in the
                    // saved message and the posted notification.
                    Receiving myNewReceiving = GetItem(id);
                    MessageUtil.TransactSaved(myNewReceiving.mNumber);
                    NotificationLogsDB.SaveNotif(myReceiving.mUserId, id, string.Format("{0} {1}", myNewReceiving.mNumber, NotificationLogsMessages.transaction_posted), Modules.Receiving.ToString(), NotificationLogsMessages.transaction);
                }

                // Writes the id back so a repeated Save on the same object takes the edit path.
                myReceiving.mId = id;

                scope.Complete();

                return id;
            }
        }

        /// <summary>
        /// Deletes only the header row and audits it on success, returning its id, or 0 when
        /// nothing was deleted.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Receiving myReceiving)
        {
            if (ReceivingDB.Delete(myReceiving.mId))
            {
                AuditDelete(myReceiving);
                return myReceiving.mId;
            }

            return 0;
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int SaveInspectionTimeLimit(Receiving myReceiving)
        {
            return ReceivingDB.Update(myReceiving.mId, myReceiving.mInspectionTimeLimit);
        }

        #region AUDIT
        /// <summary>
        /// One Add entry keyed by the new id, since the entity still holds 0 when this runs.
        /// </summary>
        private static void AuditInsert(Receiving myReceiving, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myReceiving.mUserId;
            myAudit.mTableId = Table.receiving;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Add;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// One Delete entry for the header's id and user.
        /// </summary>
        private static void AuditDelete(Receiving myReceiving)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myReceiving.mUserId;
            myAudit.mTableId = Table.receiving;
            myAudit.mRowId = myReceiving.mId;
            myAudit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Delete;
            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Reads the stored header by id and lets ReceivingAudit list the changes against the
        /// incoming one. Each entry is saved through AuditManager, and a null list saves nothing.
        /// </summary>
        private static void AuditUpdate(Receiving myReceiving)
        {
            Receiving myOldReceiving = GetItem(myReceiving.mId);
            AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.ReceivingAudit.Audit(myReceiving, myOldReceiving);

            if (myAuditCollection != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit mAudit in myAuditCollection)
                {
                    AuditManager.Save(mAudit);
                }
            }
        }
        #endregion


        /// <summary>
        /// Splits a trailing " desc" off the sort expression to get the direction and the column.
        /// </summary>
        private class ReceivingComparer : IComparer<Receiving>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReceivingComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The match ignores case, so "mNumber DESC" also sets descending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // For example, "mNumber desc" has 12 characters; cutting the last 5 leaves
                    // "mNumber".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(Receiving x, Receiving y)
            {
                int retVal = 0;

                // For descending order the result's sign is flipped by multiplying by -1.
                int dirModifier = 1;
                if (_reverse)
                {
                    dirModifier = -1;
                }

                return retVal * dirModifier;
            }
        }
    }
}
