/*
 * Business-layer calls for return-to-supplier shipping labels, with the same shape as the parent
 * manager but no child records. Lists come from ReturnToSupplierShippingLabelDB and are sorted and
 * paged in memory. Save validates and writes a single row, with a field diff audited before an
 * update and an insert entry after a new row. Delete audits only when the database reports a
 * removal. The parent's Save and its cancellation branch call Save and Delete here for each label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Transactions;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Bll;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;

using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class ReturnToSupplierShippingLabelManager
    {
        /// <summary>
        /// Default select for data-source binding: empty criteria, no sort and no paging.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReturnToSupplierShippingLabelCollection GetList()
        {
            ReturnToSupplierShippingLabelCriteria myReturnToSupplierShippingLabelCriteria = new ReturnToSupplierShippingLabelCriteria();
            return GetList(myReturnToSupplierShippingLabelCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierShippingLabelCollection GetList(string sortExpression)
        {
            ReturnToSupplierShippingLabelCriteria myReturnToSupplierShippingLabelCriteria = new ReturnToSupplierShippingLabelCriteria();
            return GetList(myReturnToSupplierShippingLabelCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierShippingLabelCollection GetList(int startRowIndex, int maximumRows)
        {
            ReturnToSupplierShippingLabelCriteria myReturnToSupplierShippingLabelCriteria = new ReturnToSupplierShippingLabelCriteria();
            return GetList(myReturnToSupplierShippingLabelCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierShippingLabelCollection GetList(ReturnToSupplierShippingLabelCriteria returntosuppliershippinglabelCriteria)
        {
            return GetList(returntosuppliershippinglabelCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Every other GetList overload ends here with defaults filled in.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierShippingLabelCollection GetList(ReturnToSupplierShippingLabelCriteria returntosuppliershippinglabelCriteria,
            string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full filtered set is fetched before any sort or paging is applied.
            ReturnToSupplierShippingLabelCollection result = ReturnToSupplierShippingLabelDB.GetList(returntosuppliershippinglabelCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                result.Sort(new ReturnToSupplierShippingLabelComparer(sortExpression));
            }
            // Start 0 with size 25 returns the first 25 sorted labels; a negative start or a zero
            // size returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ReturnToSupplierShippingLabelCollection(result.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return result;
        }

        /// <summary>
        /// Uses the same criteria as GetList so a pager's total matches the filtered list.
        /// </summary>
        public static int SelectCountForGetList(ReturnToSupplierShippingLabelCriteria returntosuppliershippinglabelCriteria)
        {
            return ReturnToSupplierShippingLabelDB.SelectCountForGetList(returntosuppliershippinglabelCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierShippingLabel GetItem(int id)
        {
            return ReturnToSupplierShippingLabelDB.GetItem(id);
        }


        /// <summary>
        /// Returns the database key; a label passed with mId 0 is inserted and then carries the new
        /// key.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReturnToSupplierShippingLabel myReturnToSupplierShippingLabel)
        {
            // Validate returntosuppliershippinglabel first
            if (!myReturnToSupplierShippingLabel.Validate())
            {
                // No audit or write happens for a label that fails Validate().
                throw new InvalidSaveOperationException("Can't save an invalid returntosuppliershippinglabel. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these writes out of any ambient transaction, including one opened by
            // a calling manager.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Audit Logs
                if (myReturnToSupplierShippingLabel.mId != 0)
                    AuditUpdate(myReturnToSupplierShippingLabel);

                // Persist the returntosuppliershippinglabel object
                int insertedId = ReturnToSupplierShippingLabelDB.Save(myReturnToSupplierShippingLabel);
                // mId is checked before it is overwritten below, so 0 still means this call
                // inserted the row.
                if (myReturnToSupplierShippingLabel.mId == 0)
                    AuditInsert(myReturnToSupplierShippingLabel, insertedId);

                // The caller's object now holds the stored key, so saving it again updates that
                // row.
                myReturnToSupplierShippingLabel.mId = insertedId;

                scope.Complete();
                return insertedId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReturnToSupplierShippingLabel myReturnToSupplierShippingLabel)
        {
            // Success returns the label's id and failure returns 0; the audit row uses the label's
            // own mUserId, which the parent sets before calling.
            bool bDeleted = ReturnToSupplierShippingLabelDB.Delete(myReturnToSupplierShippingLabel.mId);

            if (bDeleted)
            {
                AuditDelete(myReturnToSupplierShippingLabel);

                return myReturnToSupplierShippingLabel.mId;
            }
            else
                return 0;
        }

        /// <summary>
        /// Parses an expression such as "Number desc" into a column and a direction flag.
        /// </summary>
        private class ReturnToSupplierShippingLabelComparer : IComparer<ReturnToSupplierShippingLabel>
        {
            string _sortColumn;
            bool _reverse;

            public ReturnToSupplierShippingLabelComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // " desc" is five characters, which the Substring below trims; "Number desc"
                // becomes column "Number" with _reverse set.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(ReturnToSupplierShippingLabel x, ReturnToSupplierShippingLabel y)
            {
                int result = 0;
                switch (_sortColumn.ToLowerInvariant())
                {
                }
                // A set _reverse negates the result to give descending order.
                return result * (_reverse ? -1 : 1);
            }
        }


        /// <summary>
        /// Takes the key as a parameter because the label's mId is still 0 when Save calls this.
        /// </summary>
        private static void AuditInsert(ReturnToSupplierShippingLabel myReturnToSupplierShippingLabel, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReturnToSupplierShippingLabel.mUserId;
            myAudit.mTableId = (short)Solrenex.Audit.Tool.RtsInvTableValues.ReturnToSupplierShippingLabel;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Solrenex.Audit.Tool.RtsInvActionValues.Insert;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Records the label's current mId as the deleted row, with the delete action id.
        /// </summary>
        private static void AuditDelete(ReturnToSupplierShippingLabel myReturnToSupplierShippingLabel)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReturnToSupplierShippingLabel.mUserId;
            myAudit.mTableId = (short)Solrenex.Audit.Tool.RtsInvTableValues.ReturnToSupplierShippingLabel;
            myAudit.mRowId = myReturnToSupplierShippingLabel.mId;
            myAudit.mActionId = (byte)Solrenex.Audit.Tool.RtsInvActionValues.Delete;
            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(ReturnToSupplierShippingLabel myReturnToSupplierShippingLabel)
        {
            // The stored label is read before the save overwrites it, giving the old values for
            // the diff.
            ReturnToSupplierShippingLabel sourceReturnToSupplierShippingLabel = GetItem(myReturnToSupplierShippingLabel.mId);

            AuditCollection auditCollection = ReturnToSupplierShippingLabelAudit.Audit(myReturnToSupplierShippingLabel, sourceReturnToSupplierShippingLabel);

            // A null audit collection writes nothing.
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
