/*
 * Business-layer access to canvass records and the entry point for saving a whole canvass with its
 * child rows. Save validates, then raises a change message and audits field changes for an
 * existing canvass. It writes the header, saves or deletes detail and supplier children through
 * their own managers, logs a cancellation notice when mCancelledBy is set, and for a new canvass
 * writes the insert audit, raises a saved message and logs a posted notification. PrintUpdate and
 * Delete each touch one row and audit only when the data layer reports success.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Transactions;
using System.Linq;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class CanvassManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CanvassCollection GetList()
        {
            CanvassCriteria canvassCriteria = new CanvassCriteria();

            return GetList(canvassCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassCollection GetList(CanvassCriteria canvassCriteria)
        {
            return CanvassDB.GetList(canvassCriteria);
        }
        public static int SelectCountForGetList(CanvassCriteria canvassCriteria)
        {
            return CanvassDB.SelectCountForGetList(canvassCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Canvass GetItem(int id)
        {
            return CanvassDB.GetItem(id);
        }
        /// <summary>
        /// Audits after CanvassDB.PrintUpdate succeeds and returns the canvass id, or 0 when the
        /// data layer reports failure.
        /// </summary>
        public static int PrintUpdate(Canvass myCanvass)
        {
            if (CanvassDB.PrintUpdate(myCanvass.mId))
            {
                AuditUpdate(myCanvass);
                return myCanvass.mId;
            }
            return 0;
        }
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Canvass myCanvass)
        {
            if (!myCanvass.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid canvassdetail. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress keeps the header and child writes out of any ambient transaction, so a
            // child that fails validation leaves earlier writes in place.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // For an existing canvass, the change message and the audit diff both happen
                // before CanvassDB.Save, while the stored row still holds the old values.
                if (myCanvass.mId != 0)
                {
                    MessageUtil.TransactChanged(myCanvass.mNumber);
                    AuditUpdate(myCanvass);
                }
                int id = CanvassDB.Save(myCanvass);                

                if (myCanvass.mCanvassDetailCollection != null)
                {
                    foreach (CanvassDetail canvassDetail in myCanvass.mCanvassDetailCollection)
                    {
                        // Each detail gets the header id from the save result, which is how
                        // details of a new canvass, still at mId 0, are attached to it.
                        canvassDetail.mCanvassId = id;
                        canvassDetail.mUserId = myCanvass.mUserId;
                        CanvassDetailManager.Save(canvassDetail);
                    }
                }
                // Deleted details get the header's user id first, so their delete audit records
                // the user who saved the canvass.
                if (myCanvass.mDeletedCanvassDetailCollection != null)
                {
                    foreach (CanvassDetail canvassDetail in myCanvass.mDeletedCanvassDetailCollection)
                    {
                        canvassDetail.mUserId = myCanvass.mUserId;
                        CanvassDetailManager.Delete(canvassDetail);
                    }
                }
                // Any non-empty mCancelledBy logs a cancellation notification on every save, new
                // or existing, built from the in-memory mNumber.
                if (!string.IsNullOrEmpty(myCanvass.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myCanvass.mUserId, id, Convert.ToString(myCanvass.mNumber) + " " + NotificationLogsMessages.transaction_cancelled, Modules.Canvass.ToString(), NotificationLogsMessages.transaction);
                }
                if (myCanvass.mCanvassDetailSupplierCollection != null)
                {
                    // Unlike details, suppliers get only the user id here. Their canvass detail id
                    // is left as it already is on each supplier.
                    foreach (CanvassDetailSupplier canvassDetailSupplier in myCanvass.mCanvassDetailSupplierCollection)
                    {
                        canvassDetailSupplier.mUserId = myCanvass.mUserId;
                        CanvassDetailSupplierManager.Save(canvassDetailSupplier);
                    }
                }
                if (myCanvass.mDeletedCanvassDetailSupplierCollection != null)
                {
                    foreach (CanvassDetailSupplier canvassDetailSupplier in myCanvass.mDeletedCanvassDetailSupplierCollection)
                    {
                        canvassDetailSupplier.mUserId = myCanvass.mUserId;
                        CanvassDetailSupplierManager.Delete(canvassDetailSupplier);
                    }
                }                
                if (myCanvass.mId == 0)
                {
                    AuditInsert(myCanvass, id);
                    // The saved row is read back by id, and its mNumber is used for the saved
                    // message and the notification, rather than the in-memory value.
                    var savedCanvass = GetItem(id);
                    MessageUtil.TransactSaved(savedCanvass.mNumber);
                    //save notification
                    NotificationLogsDB.SaveNotif(myCanvass.mUserId, id, Convert.ToString(savedCanvass.mNumber) + " " + NotificationLogsMessages.transaction_posted, Modules.Canvass.ToString(), NotificationLogsMessages.transaction);
                }
                // Assigning mId last keeps the insert check above working for a new canvass.
                myCanvass.mId = id;
                ts.Complete();
                return id;
            }
        }
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Canvass myCanvass)
        {
            // The audit runs and the id is returned only when a row was deleted. Otherwise the
            // result is 0.
            if (CanvassDB.Delete(myCanvass.mId))
            {
                AuditDelete(myCanvass);
                return myCanvass.mId; 
            }
            return 0;
        }
        private static void AuditInsert(Canvass myCanvass, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit auditRecord = new Vellaza.Solrenex.BusinessEntities.Audit();
            auditRecord.mUserId = myCanvass.mUserId;
            auditRecord.mTableId = (short)Tables.Canvass;
            auditRecord.mRowId = id;
            auditRecord.mActionId = (byte)Actions.Insert;
            AuditDB.Save(auditRecord);
        }
        private static void AuditDelete(Canvass myCanvass)
        {
            Vellaza.Solrenex.BusinessEntities.Audit auditRecord = new Vellaza.Solrenex.BusinessEntities.Audit();
            auditRecord.mUserId = myCanvass.mUserId;
            auditRecord.mTableId = (short)Tables.Canvass;
            auditRecord.mRowId = myCanvass.mId;
            auditRecord.mActionId = (byte)Actions.Delete;
            AuditDB.Save(auditRecord);
        }
        /// <summary>
        /// Reloads the stored canvass and saves each change record from CanvassAudit. A null
        /// collection saves nothing.
        /// </summary>
        private static void AuditUpdate(Canvass myCanvass)
        {
            Canvass oldCanvass = GetItem(myCanvass.mId);
            Vellaza.Solrenex.BusinessEntities.AuditCollection auditRecords = Vellaza.Solrenex.Audit.CanvassAudit.Audit(myCanvass, oldCanvass);
            if (auditRecords != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit auditRecord in auditRecords)
                {
                    AuditManager.Save(auditRecord);
                }
            }
        }
    }
}
