/*
 * Business-layer access to canvass detail supplier rows: reads are passed through to
 * CanvassDetailSupplierDB, and writes are audited. Save validates, audits an update against the
 * stored row before writing, then audits an insert with the new id. CanvassDetailManager and
 * CanvassManager call Save and Delete here for each supplier they carry, after setting the
 * supplier's user id so the audit records name the right user.
 */
using System.Data;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using System.ComponentModel;
using System.Transactions;
using System.Linq;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class CanvassDetailSupplierManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CanvassDetailSupplierCollection GetList()
        {
            CanvassDetailSupplierCriteria canvassdetailsupplierCriteria = new CanvassDetailSupplierCriteria();

            return GetList(canvassdetailsupplierCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetailSupplierCollection GetList(CanvassDetailSupplierCriteria canvassdetailsupplierCriteria)
        {
            return CanvassDetailSupplierDB.GetList(canvassdetailsupplierCriteria); 
        }
        public static int SelectCountForGetList(CanvassDetailSupplierCriteria canvassdetailsupplierCriteria)
        {
            return CanvassDetailSupplierDB.SelectCountForGetList(canvassdetailsupplierCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetailSupplier GetItem(int id)
        {
            return CanvassDetailSupplierDB.GetItem(id);
        }
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CanvassDetailSupplier myCanvassDetailSupplier)
        {
            // An invalid supplier throws here, which also aborts the caller's loop over the
            // remaining suppliers.
            if (!myCanvassDetailSupplier.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid canvassdetailsupplier. Please make sure Validate() returns true before you call Save.");
            }
            // Under Suppress the write does not take part in any ambient transaction the caller
            // may have open.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // An existing row is diffed against its stored version before the save overwrites
                // it.
                if (myCanvassDetailSupplier.mId != 0) AuditUpdate(myCanvassDetailSupplier);
                int id = CanvassDetailSupplierDB.Save(myCanvassDetailSupplier);
                //save audit logs trail
                if (myCanvassDetailSupplier.mId == 0) AuditInsert(myCanvassDetailSupplier,id);
                // The id is copied back only after the insert check, which needs mId still at 0 to
                // detect a new row.
                myCanvassDetailSupplier.mId = id;
                ts.Complete();
                return id;
            }

        }
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CanvassDetailSupplier myCanvassDetailSupplier)
        {
            // The delete audit uses the entity's own mId, because the row can no longer be read
            // back. It runs only when the data layer reports success.
            if (CanvassDetailSupplierDB.Delete(myCanvassDetailSupplier.mId))
            {
                AuditDelete(myCanvassDetailSupplier);
                return myCanvassDetailSupplier.mId; 
            }
            return 0;
        }
        /// <summary>
        /// Logs user, table, row and action only, with no field values.
        /// </summary>
        private static void AuditInsert(CanvassDetailSupplier myCanvassDetailSupplier, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit auditRecord = new Vellaza.Solrenex.BusinessEntities.Audit();
            auditRecord.mUserId = myCanvassDetailSupplier.mUserId;
            auditRecord.mTableId = (short)Tables.CanvassDetailSupplier;
            auditRecord.mRowId = id;
            auditRecord.mActionId = (byte)Actions.Insert;
            AuditDB.Save(auditRecord);
        }
        private static void AuditDelete(CanvassDetailSupplier myCanvassDetailSupplier)
        {
            Vellaza.Solrenex.BusinessEntities.Audit auditRecord = new Vellaza.Solrenex.BusinessEntities.Audit();
            auditRecord.mUserId = myCanvassDetailSupplier.mUserId;
            auditRecord.mTableId = (short)Tables.CanvassDetailSupplier;
            auditRecord.mRowId = myCanvassDetailSupplier.mId;
            auditRecord.mActionId = (byte)Actions.Delete;
            AuditDB.Save(auditRecord);
        }
        /// <summary>
        /// A null collection from CanvassDetailSupplierAudit means no records are saved.
        /// </summary>
        private static void AuditUpdate(CanvassDetailSupplier myCanvassDetailSupplier)
        {
            CanvassDetailSupplier oldCanvassDetailSupplier = GetItem(myCanvassDetailSupplier.mId);
            Vellaza.Solrenex.BusinessEntities.AuditCollection auditRecords = CanvassDetailSupplierAudit.Audit(myCanvassDetailSupplier, oldCanvassDetailSupplier);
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
