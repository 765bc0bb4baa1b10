/*
 * Business-layer access to canvass detail records, forwarding reads to CanvassDetailDB and adding
 * audit logging to writes. Save also writes the detail's attached supplier rows through
 * CanvassDetailSupplierManager, after stamping each one with the saved detail id and the detail's
 * user id. Updates are audited by reloading the stored row and diffing it with CanvassDetailAudit
 * before the write. Inserts and deletes log one action record each.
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
    public static class CanvassDetailManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CanvassDetailCollection GetList()
        {
            CanvassDetailCriteria canvassdetailCriteria = new CanvassDetailCriteria();

            return GetList(canvassdetailCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetailCollection GetList(CanvassDetailCriteria canvassdetailCriteria)
        {
            return CanvassDetailDB.GetList(canvassdetailCriteria);
        }
        public static CanvassDetailCollection GetListPricePerSupplier(CanvassDetailCriteria canvassdetailCriteria)
        {
            return CanvassDetailDB.GetListPricePerSupplier(canvassdetailCriteria);
        }
        public static int SelectCountForGetList(CanvassDetailCriteria canvassdetailCriteria)
        {
            return CanvassDetailDB.SelectCountForGetList(canvassdetailCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetail GetItem(int id)
        {
            return CanvassDetailDB.GetItem(id);
        }
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CanvassDetail myCanvassDetail)
        {
            // A failed validation throws before anything is written or audited.
            if (!myCanvassDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid canvassdetail. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress means these writes do not join any ambient transaction, so if one supplier
            // save throws, the detail and earlier suppliers stay saved.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // This has to come before CanvassDetailDB.Save, since AuditUpdate reads the old
                // values from the database by mId.
                if (myCanvassDetail.mId != 0) AuditUpdate(myCanvassDetail);
                int id = CanvassDetailDB.Save(myCanvassDetail);

                if (myCanvassDetail.mCanvassDetailSupplierCollection != null)
                {
                    foreach (CanvassDetailSupplier canvassDetailSupplier in myCanvassDetail.mCanvassDetailSupplierCollection)
                    {
                        // Setting the parent id from the save result links suppliers of a
                        // brand-new detail, whose mId is still 0, to the generated row.
                        canvassDetailSupplier.mCanvassDetailId = id;
                        canvassDetailSupplier.mUserId = myCanvassDetail.mUserId;
                        // Each supplier runs its own validation and audit in
                        // CanvassDetailSupplierManager.Save, so an invalid supplier throws there
                        // after the detail row is already saved.
                        CanvassDetailSupplierManager.Save(canvassDetailSupplier);
                    }
                }
               
                //save audit logs trail
                if (myCanvassDetail.mId == 0) AuditInsert(myCanvassDetail,id);
                // mId is assigned only after the insert check, so that check can still see 0 for a
                // new record.
                myCanvassDetail.mId = id;
                ts.Complete();
                return id;
            }

        }
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CanvassDetail myCanvassDetail)
        {
            // The delete audit is written only if a row was removed. The method returns 0 when
            // nothing was deleted.
            if (CanvassDetailDB.Delete(myCanvassDetail.mId))
            {
                AuditDelete(myCanvassDetail);
                return myCanvassDetail.mId; 
            }
            return 0;
        }
        private static void AuditInsert(CanvassDetail myCanvassDetail, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit auditRecord = new Vellaza.Solrenex.BusinessEntities.Audit();
            auditRecord.mUserId = myCanvassDetail.mUserId;
            auditRecord.mTableId = (short)Tables.CanvassDetail;
            auditRecord.mRowId = id;
            auditRecord.mActionId = (byte)Actions.Insert;
            AuditDB.Save(auditRecord);
        }
        private static void AuditDelete(CanvassDetail myCanvassDetail)
        {
            Vellaza.Solrenex.BusinessEntities.Audit auditRecord = new Vellaza.Solrenex.BusinessEntities.Audit();
            auditRecord.mUserId = myCanvassDetail.mUserId;
            auditRecord.mTableId = (short)Tables.CanvassDetail;
            auditRecord.mRowId = myCanvassDetail.mId;
            auditRecord.mActionId = (byte)Actions.Delete;
            AuditDB.Save(auditRecord);
        }
        /// <summary>
        /// Reads the stored version first and saves each change record from CanvassDetailAudit
        /// through AuditManager.Save. A null collection saves nothing.
        /// </summary>
        private static void AuditUpdate(CanvassDetail myCanvassDetail)
        {
            CanvassDetail oldCanvassDetail = GetItem(myCanvassDetail.mId);
            Vellaza.Solrenex.BusinessEntities.AuditCollection auditRecords = CanvassDetailAudit.Audit(myCanvassDetail, oldCanvassDetail);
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
