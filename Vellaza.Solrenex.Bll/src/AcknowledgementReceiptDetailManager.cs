/*
 * Reads acknowledgement receipt detail rows through AcknowledgementReceiptDetailDB, then sorts and
 * pages them in memory; Save and Delete wrap the DB calls with audit records. Save picks update or
 * insert by whether mId is zero, so both the audit step that runs and the point where the new id
 * is copied back depend on that test. AcknowledgementReceiptManager.Save calls Save and Delete
 * here for each child detail after stamping the parent id and user id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Utilities;

using System.Transactions;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// DataObject and the DataObjectMethod attributes let data-source designers list these static
    /// methods; the true flag marks the default Select, Update or Delete.
    /// </summary>
    [DataObject()]
    public static class AcknowledgementReceiptDetailManager
    {
        #region Methods

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static AcknowledgementReceiptDetailCollection GetList()
        {
            // The shorter overloads pass an empty criteria and -1 for both paging values, which
            // the full overload treats as return every row unpaged.
            AcknowledgementReceiptDetailCriteria acknowledgementreceiptdetailCriteria = new AcknowledgementReceiptDetailCriteria();
            return GetList(acknowledgementreceiptdetailCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptDetailCollection GetList(string sortExpression)
        {
            AcknowledgementReceiptDetailCriteria acknowledgementreceiptdetailCriteria = new AcknowledgementReceiptDetailCriteria();
            return GetList(acknowledgementreceiptdetailCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            AcknowledgementReceiptDetailCriteria acknowledgementreceiptdetailCriteria = new AcknowledgementReceiptDetailCriteria();
            return GetList(acknowledgementreceiptdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptDetailCollection GetList(AcknowledgementReceiptDetailCriteria acknowledgementreceiptdetailCriteria)
        {
            return GetList(acknowledgementreceiptdetailCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptDetailCollection GetList(AcknowledgementReceiptDetailCriteria acknowledgementreceiptdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the DB call; sorting and paging follow in memory, so the whole
            // filtered set is loaded before a page is cut.
            AcknowledgementReceiptDetailCollection acknowledgementreceiptdetailcollection = AcknowledgementReceiptDetailDB.GetList(acknowledgementreceiptdetailCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                acknowledgementreceiptdetailcollection.Sort(new AcknowledgementReceiptDetailComparer(sortExpression));
            }
            // Paging needs a non-negative start and a positive size: start 20 and size 10 return
            // indices 20 to 29, fewer if the list is shorter; any other pair returns the full
            // list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new AcknowledgementReceiptDetailCollection(acknowledgementreceiptdetailcollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return acknowledgementreceiptdetailcollection;
        }

        public static int SelectCountForGetList(AcknowledgementReceiptDetailCriteria acknowledgementreceiptdetailCriteria)
        {
            // Counts rows matching the same criteria, for paging controls that need the total;
            // sort and page values play no part.
            return AcknowledgementReceiptDetailDB.SelectCountForGetList(acknowledgementreceiptdetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AcknowledgementReceiptDetail GetItem(int id)
        {
            return AcknowledgementReceiptDetailDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AcknowledgementReceiptDetail myAcknowledgementReceiptDetail)
        {
            // An invalid detail throws InvalidSaveOperationException before any audit or DB write.
            if (!myAcknowledgementReceiptDetail.Validate())
            {
                throw new Vellaza.Solrenex.Validation.InvalidSaveOperationException("Can't save an invalid acknowledgementreceiptdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these calls out of any ambient transaction the caller holds; Complete
            // only closes this scope.
            using (TransactionScope _transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Updates are audited before the save because AuditUpdate rereads the stored row
                // to diff against; after the save the two would match.
                if (myAcknowledgementReceiptDetail.mId != 0) AuditUpdate(myAcknowledgementReceiptDetail);

                int _mId = AcknowledgementReceiptDetailDB.Save(myAcknowledgementReceiptDetail);

                // mId still holds the caller's value, so zero still marks an insert, and the audit
                // row needs the id the save returned.
                if (myAcknowledgementReceiptDetail.mId == 0) AuditInsert(myAcknowledgementReceiptDetail, _mId);

                // The id is copied back only after the insert test above, which would otherwise
                // see a non-zero id.
                myAcknowledgementReceiptDetail.mId = _mId;

                _transaction.Complete();
                return _mId;
            }
        }


        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(AcknowledgementReceiptDetail myAcknowledgementReceiptDetail)
        {
            // The delete audit is written only when the DB layer reports success; the result is
            // the deleted id, or 0 when nothing was removed.
            if (AcknowledgementReceiptDetailDB.Delete(myAcknowledgementReceiptDetail.mId))
            {
                AuditDelete(myAcknowledgementReceiptDetail);
                return myAcknowledgementReceiptDetail.mId;
            }
            else
                return 0;
        }



        private static void AuditInsert(AcknowledgementReceiptDetail myAcknowledgementReceiptDetail, int id)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myAcknowledgementReceiptDetail.mUserId;
            audit.mTableId = (int)Tables.syBa_AcknowledgementReceiptDetail;
            audit.mRowId = id;
            audit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(audit);
        }

        private static void AuditDelete(AcknowledgementReceiptDetail myAcknowledgementReceiptDetail)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myAcknowledgementReceiptDetail.mUserId;
            audit.mTableId = (int)Tables.syBa_AcknowledgementReceiptDetail;
            audit.mRowId = myAcknowledgementReceiptDetail.mId;
            audit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(audit);
        }

        private static void AuditUpdate(AcknowledgementReceiptDetail myAcknowledgementReceiptDetail)
        {
            // The stored row is fetched by id and compared with the incoming object; a null result
            // is treated as nothing to record.
            AcknowledgementReceiptDetail original = GetItem(myAcknowledgementReceiptDetail.mId);

            AuditCollection _AuditCollection = Audit.AcknowledgementReceiptDetailAudit.Audit(myAcknowledgementReceiptDetail, original);

            if (_AuditCollection != null)
            {
                foreach (BusinessEntities.Audit audit in _AuditCollection)
                {
                    AuditManager.Save(audit);
                }
            }
        }
        #endregion

        #region Nested Classes

        private class AcknowledgementReceiptDetailComparer : IComparer<AcknowledgementReceiptDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public AcknowledgementReceiptDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // A trailing " desc" in any case marks descending order: "mNumber DESC" gives
                // _reverse true and _sortColumn "mNumber" by cutting the last five characters. An
                // empty expression falls back to "field_name desc".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(AcknowledgementReceiptDetail x, AcknowledgementReceiptDetail y)
            {
                int comparisonResult = 0;
                string _sortColumn = this._sortColumn.ToLowerInvariant();

                // The result is negated when _reverse is set, turning ascending order into
                // descending.
                return comparisonResult * (_reverse ? -1 : 1);
            }
        }


        #endregion
    }
}
