/*
 * Purchase request detail business logic over PurchaseRequestDetailDB: reads pass through, and
 * list queries get in-memory sorting and paging. Save and Delete add audit entries around the
 * data-layer write. Save validates the line and normalises empty remarks. It then records an
 * update audit against the stored row before writing, or an insert audit keyed by the returned id
 * after writing. The nested comparer splits a sort expression into a column and a direction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using System.ComponentModel;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class PurchaseRequestDetailManager
    {
        #region Get
        /// <summary>
        /// Both RSM queries hand the criteria or id straight to the data layer, with no sorting or
        /// paging.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestDetailCollection GetPurchaseRequestDetailRSMData(PurchaseRequestDetailCriteria purchaserequestdetailCriteria)
        {
            return PurchaseRequestDetailDB.GetPurchaseRequestDetailRSMData(purchaserequestdetailCriteria);
        }
        public static PurchaseRequestDetail GetItemPurchaseRequestDetailRSM(int id)
        {

            return PurchaseRequestDetailDB.GetItemPurchaseRequestDetailRSM(id);

        }
        /// <summary>
        /// Each short overload supplies an empty criteria or sort and -1 paging, which makes the
        /// full overload return the whole list.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseRequestDetailCollection GetList()
        {
            PurchaseRequestDetailCriteria purchaserequestdetailCriteria = new PurchaseRequestDetailCriteria();
            return GetList(purchaserequestdetailCriteria, string.Empty, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestDetailCollection GetList(string sortExpression)
        {
            PurchaseRequestDetailCriteria purchaserequestdetailCriteria = new PurchaseRequestDetailCriteria();
            return GetList(purchaserequestdetailCriteria, sortExpression, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseRequestDetailCriteria purchaserequestdetailCriteria = new PurchaseRequestDetailCriteria();
            return GetList(purchaserequestdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestDetailCollection GetList(PurchaseRequestDetailCriteria purchaserequestdetailCriteria)
        {
            return GetList(purchaserequestdetailCriteria, string.Empty, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestDetailCollection GetList(PurchaseRequestDetailCriteria purchaserequestdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are loaded before sorting and paging, so both work in memory on
            // the whole result.
            PurchaseRequestDetailCollection myPurchaseRequestDetailCollection =
                PurchaseRequestDetailDB.GetList(purchaserequestdetailCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                myPurchaseRequestDetailCollection.Sort(new PurchaseRequestDetailComparer(sortExpression));
            }
            // Paging needs startRowIndex >= 0 and maximumRows > 0; start 0 with maximum 25 returns
            // the first 25 sorted rows, and anything else returns the full list.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new PurchaseRequestDetailCollection(myPurchaseRequestDetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return myPurchaseRequestDetailCollection;
        }
        /// <summary>
        /// The count uses the same criteria without paging, so it matches the full GetList result.
        /// </summary>
        public static int SelectCountForGetList(PurchaseRequestDetailCriteria purchaserequestdetailCriteria)
        {
            return PurchaseRequestDetailDB.SelectCountForGetList(purchaserequestdetailCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseRequestDetail GetItem(int id)
        {
            return PurchaseRequestDetailDB.GetItem(id);
        }
        #endregion
        #region Save, Delete
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseRequestDetail myPurchaseRequestDetail)
        {
            // An invalid line is rejected with InvalidSaveOperationException before any audit or
            // write.
            if (!myPurchaseRequestDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid purchaserequestdetail. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress keeps these calls out of any ambient transaction, so the audit and the
            // write are not bound into one unit.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Null or empty remarks become string.Empty before both the audit comparison and
                // the save, so neither of them sees a null.
                myPurchaseRequestDetail.mRemarks = string.IsNullOrEmpty(myPurchaseRequestDetail.mRemarks) ? string.Empty : myPurchaseRequestDetail.mRemarks;
                // Update auditing must come before the write because it diffs against the stored
                // row, which after the save would already hold the new values.
                if (myPurchaseRequestDetail.mId != 0)
                    AuditUpdate(myPurchaseRequestDetail);
                int result = PurchaseRequestDetailDB.Save(myPurchaseRequestDetail);
                // mId is still the incoming value here, so 0 marks an insert, which is audited
                // under the id the save returned.
                if (myPurchaseRequestDetail.mId == 0)
                    AuditInsert(myPurchaseRequestDetail, result);
                // The returned id is copied back so the caller's object refers to the stored row.
                myPurchaseRequestDetail.mId = result;
                ts.Complete();
                return result;
            }
        }
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseRequestDetail myPurchaseRequestDetail)
        {
            // The delete audit is written only when the data layer reports success; the method
            // returns the id, or 0 when nothing was deleted.
            if (PurchaseRequestDetailDB.Delete(myPurchaseRequestDetail.mId))
            {
                AuditDelete(myPurchaseRequestDetail);
                return myPurchaseRequestDetail.mId;
            }
            return 0;
        }
        #endregion
        #region Audit Trail
        /// <summary>
        /// Insert and delete audits each write one entry with user, table, row and action directly
        /// through AuditDB.
        /// </summary>
        static void AuditInsert(PurchaseRequestDetail myPurchaseRequestDetail, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseRequestDetail.mUserId;
            myAudit.mTableId = (int)Tables.syBa_PurchaseRequestDetail;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(myAudit);
        }
        static void AuditDelete(PurchaseRequestDetail myPurchaseRequestDetail)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseRequestDetail.mUserId;
            myAudit.mTableId = (int)Tables.syBa_PurchaseRequestDetail;
            myAudit.mRowId = myPurchaseRequestDetail.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(myAudit);
        }
        static void AuditUpdate(PurchaseRequestDetail myPurchaseRequestDetail)
        {
            // PurchaseRequestDetailAudit.Audit diffs the stored row against the edited one; a null
            // collection saves nothing, and otherwise each entry is saved through AuditManager.
            PurchaseRequestDetail lastSavedPurchaseRequestDetail = PurchaseRequestDetailManager.GetItem(myPurchaseRequestDetail.mId);
            AuditCollection AuditCollection = PurchaseRequestDetailAudit.Audit(myPurchaseRequestDetail, lastSavedPurchaseRequestDetail);
            if (AuditCollection != null)
            {
                foreach (BusinessEntities.Audit item in AuditCollection)
                {
                    AuditManager.Save(item);
                }
            }
        }
        #endregion
        #region IComparer
        class PurchaseRequestDetailComparer : IComparer<PurchaseRequestDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// A trailing " desc" in any case sets _reverse and its 5 characters are cut off, so
            /// "mRemarks desc" yields column "mRemarks". An empty expression falls back to the
            /// default one.
            /// </summary>
            public PurchaseRequestDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                        StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(PurchaseRequestDetail x, PurchaseRequestDetail y)
            {
                int result = 0;

                // if reverse, reverse the comparison result
                int reverse = 1;
                if (_reverse)
                {
                    reverse = -1;
                }

                return result * reverse;
            }
        }        
        #endregion
    }
}
