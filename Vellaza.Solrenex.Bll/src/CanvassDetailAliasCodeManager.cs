/*
 * Business-layer access to canvass detail alias code records: reads go straight to
 * CanvassDetailAliasCodeDB, and writes are wrapped with audit logging. Every list overload funnels
 * into one GetList, which fetches all rows matching the criteria, then sorts and pages them in
 * memory. Save and Delete write through the data layer. Inserts and deletes log a single action
 * record, while updates reload the stored row so CanvassDetailAliasCodeAudit can build change
 * records from the difference.
 */
using System;
using System.Collections.Generic;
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
    public static class CanvassDetailAliasCodeManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static CanvassDetailAliasCodeCollection GetList()
        {
            CanvassDetailAliasCodeCriteria canvassdetailaliascodeCriteria = new CanvassDetailAliasCodeCriteria();

            // Passing -1 for start row and maximum rows turns paging off in the full GetList, and
            // the empty sort expression skips sorting.
            return GetList(canvassdetailaliascodeCriteria, string.Empty, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetailAliasCodeCollection GetList(string sortExpression)
        {
            CanvassDetailAliasCodeCriteria canvassdetailaliascodeCriteria = new CanvassDetailAliasCodeCriteria();

            return GetList(canvassdetailaliascodeCriteria, sortExpression, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetailAliasCodeCollection GetList(int startRowIndex, int maximumRows)
        {
            CanvassDetailAliasCodeCriteria canvassdetailaliascodeCriteria = new CanvassDetailAliasCodeCriteria();

            return GetList(canvassdetailaliascodeCriteria, string.Empty, startRowIndex, maximumRows);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetailAliasCodeCollection GetList(CanvassDetailAliasCodeCriteria canvassdetailaliascodeCriteria)
        {
            return GetList(canvassdetailaliascodeCriteria, string.Empty, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetailAliasCodeCollection GetList(CanvassDetailAliasCodeCriteria canvassdetailaliascodeCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The data layer returns every matching row, so sorting and paging below work on the
            // whole result set in memory.
            CanvassDetailAliasCodeCollection rList = CanvassDetailAliasCodeDB.GetList(canvassdetailaliascodeCriteria);

            // Sort reorders rList in place and runs before paging, so each page is cut from the
            // sorted order.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                rList.Sort(new CanvassDetailAliasCodeComparer(sortExpression));
            }

            // With startRowIndex 10 and maximumRows 5, the result holds the items at positions 10
            // to 14, or fewer if the list is shorter. A negative start or a zero maximum returns
            // the full list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new CanvassDetailAliasCodeCollection(rList.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return rList;
        }
        public static int SelectCountForGetList(CanvassDetailAliasCodeCriteria canvassdetailaliascodeCriteria)
        {
            return CanvassDetailAliasCodeDB.SelectCountForGetList(canvassdetailaliascodeCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static CanvassDetailAliasCode GetItem(int id)
        {
            return CanvassDetailAliasCodeDB.GetItem(id);
        }
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(CanvassDetailAliasCode myCanvassDetailAliasCode)
        {
            if (!myCanvassDetailAliasCode.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid canvassdetailaliascode. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress keeps these calls out of any ambient transaction, so an exception partway
            // through does not undo data-layer writes already made.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run before the save, because it reloads the stored row by
                // mId to compare old values with new ones.
                if (myCanvassDetailAliasCode.mId != 0) AuditUpdate(myCanvassDetailAliasCode);
                int id = CanvassDetailAliasCodeDB.Save(myCanvassDetailAliasCode);
                //save audit logs trail
                if (myCanvassDetailAliasCode.mId == 0) AuditInsert(myCanvassDetailAliasCode,id);
                // mId is overwritten only after the insert check above, which is what lets that
                // check still see 0 for a new record.
                myCanvassDetailAliasCode.mId = id;
                ts.Complete();
                return id;
            }

        }
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(CanvassDetailAliasCode myCanvassDetailAliasCode)
        {
            // The audit is written only when the data layer reports a deletion. The method returns
            // the deleted id, or 0 otherwise.
            if (CanvassDetailAliasCodeDB.Delete(myCanvassDetailAliasCode.mId))
            {
                AuditDelete(myCanvassDetailAliasCode);
                return myCanvassDetailAliasCode.mId;
            }
            return 0;
        }
        private class CanvassDetailAliasCodeComparer : IComparer<CanvassDetailAliasCode>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// An expression ending in " desc", in any case, sets _reverse and has the suffix
            /// stripped: "name desc" gives column "name" reversed. An empty expression falls back
            /// to "field_name desc".
            /// </summary>
            public CanvassDetailAliasCodeComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                    
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Five is the length of " desc", leading space included.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }

            }

            public int Compare(CanvassDetailAliasCode x, CanvassDetailAliasCode y)
            {
                int rValue = 0; 
                int sortOrder = 1;

                if (_reverse)
                {
                    sortOrder = -1;
                }

                return rValue * sortOrder;
            }
        }
        /// <summary>
        /// The id is passed in separately because the entity's mId is still 0 when this runs.
        /// </summary>
        private static void AuditInsert(CanvassDetailAliasCode myCanvassDetailAliasCode, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit auditRecord = new Vellaza.Solrenex.BusinessEntities.Audit();
            auditRecord.mUserId = myCanvassDetailAliasCode.mUserId;
            auditRecord.mTableId = (short)Tables.CanvassDetailAliasCode;
            auditRecord.mRowId = id;
            auditRecord.mActionId = (byte)Actions.Insert;
            AuditDB.Save(auditRecord);
        }
        private static void AuditDelete(CanvassDetailAliasCode myCanvassDetailAliasCode)
        {
            Vellaza.Solrenex.BusinessEntities.Audit auditRecord = new Vellaza.Solrenex.BusinessEntities.Audit();
            auditRecord.mUserId = myCanvassDetailAliasCode.mUserId;
            auditRecord.mTableId = (short)Tables.CanvassDetailAliasCode;
            auditRecord.mRowId = myCanvassDetailAliasCode.mId;
            auditRecord.mActionId = (byte)Actions.Delete;
            AuditDB.Save(auditRecord);
        }
        /// <summary>
        /// A null collection from CanvassDetailAliasCodeAudit writes nothing. Each record is saved
        /// through AuditManager.AuditSave with false as its first argument.
        /// </summary>
        private static void AuditUpdate(CanvassDetailAliasCode myCanvassDetailAliasCode)
        {
            CanvassDetailAliasCode oldCanvassDetailAliasCode = GetItem(myCanvassDetailAliasCode.mId);
            Vellaza.Solrenex.BusinessEntities.AuditCollection auditRecords = CanvassDetailAliasCodeAudit.Audit(myCanvassDetailAliasCode, oldCanvassDetailAliasCode);
            if (auditRecords != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit auditRecord in auditRecords)
                {
                    AuditManager.AuditSave(false, auditRecord);
                }
            }
        }
    }
}
