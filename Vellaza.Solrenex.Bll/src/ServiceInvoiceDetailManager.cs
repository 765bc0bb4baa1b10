/*
 * Business layer for service invoice detail lines. The list overloads funnel into one GetList that
 * loads matching rows from ServiceInvoiceDetailDB and sorts and pages them in memory, and Save and
 * Delete wrap the database calls with audit rows. The nested comparer parses a sort expression but
 * treats every pair as equal, so a sort expression does not set any order. Field-level update
 * audits go through AuditManager.Save.
 */
using System.ComponentModel;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.Linq;
using System.Collections.Generic;
using Vellaza.Solrenex.Audit;
using System;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class ServiceInvoiceDetailManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ServiceInvoiceDetailCollection GetList()
        {
            ServiceInvoiceDetailCriteria serviceinvoicedetailCriteria = new ServiceInvoiceDetailCriteria();
            return GetList(serviceinvoicedetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceDetailCollection GetList(string sortExpression)
        {
            ServiceInvoiceDetailCriteria serviceinvoicedetailCriteria = new ServiceInvoiceDetailCriteria();
            return GetList(serviceinvoicedetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            ServiceInvoiceDetailCriteria serviceinvoicedetailCriteria = new ServiceInvoiceDetailCriteria();
            return GetList(serviceinvoicedetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceDetailCollection GetList(ServiceInvoiceDetailCriteria serviceinvoicedetailCriteria)
        {
            return GetList(serviceinvoicedetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Paging applies only when startRowIndex is zero or more and maximumRows is positive; for
        /// instance, start 10 with max 5 returns rows 10 through 14. Passing -1 for either argument
        /// returns the whole collection.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceDetailCollection GetList(ServiceInvoiceDetailCriteria serviceinvoicedetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            ServiceInvoiceDetailCollection serviceinvoicedetailCollection = ServiceInvoiceDetailDB.GetList(serviceinvoicedetailCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                serviceinvoicedetailCollection.Sort(new ServiceInvoiceDetailComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ServiceInvoiceDetailCollection(serviceinvoicedetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return serviceinvoicedetailCollection;
            }
        }

        /// <summary>
        /// The database computes the count for the same criteria, so a pager can get the total
        /// without loading every row.
        /// </summary>
        public static int SelectCountForGetList(ServiceInvoiceDetailCriteria serviceinvoicedetailCriteria)
        {
            return ServiceInvoiceDetailDB.SelectCountForGetList(serviceinvoicedetailCriteria);
        }
        private class ServiceInvoiceDetailComparer : IComparer<ServiceInvoiceDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public ServiceInvoiceDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The " desc" suffix test ignores case, so "Amount desc" sets reverse and keeps
                // "Amount". The column is stored, but Compare never reads it.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(ServiceInvoiceDetail x, ServiceInvoiceDetail y)
            {
                int result = 0;

                // result is always 0, and 0 times either sign is still 0, so Compare returns 0 for
                // every pair.
                return result * (_reverse ? -1 : 1);
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ServiceInvoiceDetail GetItem(int id)
        {
            return ServiceInvoiceDetailDB.GetItem(id);
        }

        /// <summary>
        /// Returns the saved id and also writes it into mId, so a new detail carries its generated
        /// id afterwards.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ServiceInvoiceDetail myServiceInvoiceDetail)
        {
            // A validation failure throws, so callers must check Validate() before calling Save.
            if (!myServiceInvoiceDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid serviceinvoicedetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the audit and row writes out of any ambient transaction, so each
            // commits separately. A failure after the audit leaves that audit in place.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // The update audit has to read the stored detail before
                // ServiceInvoiceDetailDB.Save overwrites it.
                if (myServiceInvoiceDetail.mId != 0) AuditUpdate(myServiceInvoiceDetail);
                int id = ServiceInvoiceDetailDB.Save(myServiceInvoiceDetail);

                // mId has not been reassigned yet, so this test still identifies a new detail; the
                // insert audit uses the generated id.
                if (myServiceInvoiceDetail.mId == 0) AuditInsert(myServiceInvoiceDetail, id);
                myServiceInvoiceDetail.mId = id;
                ts.Complete();
                return id;
            }
        }

        /// <summary>
        /// Returns the detail's id when the database delete succeeds, otherwise 0; the delete audit
        /// row is written only on success.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ServiceInvoiceDetail myServiceInvoiceDetail)
        {
            if (ServiceInvoiceDetailDB.Delete(myServiceInvoiceDetail.mId))
            {

                AuditDelete(myServiceInvoiceDetail);
                return myServiceInvoiceDetail.mId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Audit rows are filed under ServicinvoiceTableEnum.ServiceInvoiceDetail, with the new id
        /// as the row, because mId is still 0 during an insert.
        /// </summary>
        private static void AuditInsert(ServiceInvoiceDetail myServiceInvoiceDetail, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myServiceInvoiceDetail.mUserId;
            myAudit.mTableId = (short)Table.ServicinvoiceTableEnum.ServiceInvoiceDetail;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)ActionType.ActionTypeEnum.Insert;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(ServiceInvoiceDetail myServiceInvoiceDetail)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myServiceInvoiceDetail.mUserId;
            myAudit.mTableId = (short)Table.ServicinvoiceTableEnum.ServiceInvoiceDetail;
            myAudit.mRowId = myServiceInvoiceDetail.mId;
            myAudit.mActionId = (byte)ActionType.ActionTypeEnum.Delete;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// ServiceInvoiceDetailAudit.Audit compares the incoming detail with the stored one. A null
        /// collection records nothing; otherwise each entry is passed to AuditManager.Save.
        /// </summary>
        private static void AuditUpdate(ServiceInvoiceDetail myServiceInvoiceDetail)
        {
            ServiceInvoiceDetail oldServiceInvoiceDetail = GetItem(myServiceInvoiceDetail.mId);
            AuditCollection auditcoll = ServiceInvoiceDetailAudit.Audit(myServiceInvoiceDetail, oldServiceInvoiceDetail);

            if (auditcoll != null)
            {
                foreach (BusinessEntities.Audit audit in auditcoll)
                {
                    AuditManager.Save(audit);
                }
            }
        }
    }
}
