/*
 * Reads actual amount entries through ActualAmountEntryDB, sorting and paging them in memory, and
 * saves or deletes single entries with audit records around each DB call. Save chooses update or
 * insert by whether mId is zero, auditing updates before the write and inserts after it, and
 * copies the new id back last. The insert and delete audits record the fixed table id 114.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

using System.Transactions;

namespace Vellaza.Solrenex.Bll
{
    [DataObject()]
    public static class ActualAmountEntryManager
    {
        #region Methods

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static ActualAmountEntryCollection GetList()
        {
            // The shorter overloads pass an empty criteria and -1 for both paging values, which
            // the full overload treats as return every row unpaged.
            ActualAmountEntryCriteria actualamountentryCriteria = new ActualAmountEntryCriteria();
            return GetList(actualamountentryCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ActualAmountEntryCollection GetList(string sortExpression)
        {
            ActualAmountEntryCriteria actualamountentryCriteria = new ActualAmountEntryCriteria();
            return GetList(actualamountentryCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ActualAmountEntryCollection GetList(int startRowIndex, int maximumRows)
        {
            ActualAmountEntryCriteria actualamountentryCriteria = new ActualAmountEntryCriteria();
            return GetList(actualamountentryCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ActualAmountEntryCollection GetList(ActualAmountEntryCriteria actualamountentryCriteria)
        {
            return GetList(actualamountentryCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ActualAmountEntryCollection GetList(ActualAmountEntryCriteria actualamountentryCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the DB call; sorting and paging follow in memory on the loaded
            // list.
            ActualAmountEntryCollection actualamountentrycollection = ActualAmountEntryDB.GetList(actualamountentryCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                actualamountentrycollection.Sort(new ActualAmountEntryComparer(sortExpression));
            }
            // Paging needs a non-negative start and a positive size: start 10 and size 5 return
            // indices 10 to 14, fewer if the list is shorter; otherwise the whole list is
            // returned.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ActualAmountEntryCollection(actualamountentrycollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return actualamountentrycollection;
        }

        public static int SelectCountForGetList(ActualAmountEntryCriteria actualamountentryCriteria)
        {
            // Returns the total matching the criteria, for paging controls; sort and page values
            // play no part.
            return ActualAmountEntryDB.SelectCountForGetList(actualamountentryCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ActualAmountEntry GetItem(int id)
        {
            return ActualAmountEntryDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ActualAmountEntry myActualAmountEntry)
        {
            // An invalid entry throws InvalidSaveOperationException before any audit or DB write.
            if (!myActualAmountEntry.Validate())
            {
                throw new Vellaza.Solrenex.Validation.InvalidSaveOperationException("Can't save an invalid actualamountentry. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these calls out of any ambient transaction the caller holds; Complete
            // only closes this scope.
            using (TransactionScope _transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Updates are audited before the save so the stored row being diffed still holds
                // the old values.
                if (myActualAmountEntry.mId != 0) AuditUpdate(myActualAmountEntry);

                int _mId = ActualAmountEntryDB.Save(myActualAmountEntry);

                // mId is still the caller's value, so zero marks an insert; the audit row takes
                // the id the save returned.
                if (myActualAmountEntry.mId == 0) AuditInsert(myActualAmountEntry, _mId);

                // The id is copied back only after the insert test above, which would otherwise
                // see a non-zero id.
                myActualAmountEntry.mId = _mId;

                _transaction.Complete();
                return _mId;
            }
        }


        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(ActualAmountEntry myActualAmountEntry)
        {
            // The delete audit is written only when the DB layer reports success; the result is
            // the deleted id, or 0.
            if (ActualAmountEntryDB.Delete(myActualAmountEntry.mId))
            {
                AuditDelete(myActualAmountEntry);
                return myActualAmountEntry.mId;
            }
            else
                return 0;
        }



        private static void AuditInsert(ActualAmountEntry myActualAmountEntry, int id)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myActualAmountEntry.mUserId;
            // The same literal table id is used in AuditDelete, so both must be kept in step.
            audit.mTableId = 114;
            audit.mRowId = id;
            audit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(audit);
        }

        private static void AuditDelete(ActualAmountEntry myActualAmountEntry)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myActualAmountEntry.mUserId;
            audit.mTableId = 114;
            audit.mRowId = myActualAmountEntry.mId;
            audit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(audit);
        }

        private static void AuditUpdate(ActualAmountEntry myActualAmountEntry)
        {
            // The stored row is fetched by id and diffed against the incoming object; a null
            // result is treated as nothing to record.
            ActualAmountEntry original = GetItem(myActualAmountEntry.mId);

            AuditCollection _AuditCollection = Audit.ActualAmountEntryAudit.Audit(myActualAmountEntry, original);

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

        private class ActualAmountEntryComparer : IComparer<ActualAmountEntry>
        {
            private string _sortColumn;
            private bool _reverse;

            public ActualAmountEntryComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // A trailing " desc" in any case sets descending order and the last five
                // characters are cut from the column name; an empty expression falls back to
                // "field_name desc".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(ActualAmountEntry x, ActualAmountEntry y)
            {
                int comparisonResult = 0;
                string _sortColumn = this._sortColumn.ToLowerInvariant();

                return comparisonResult * (_reverse ? -1 : 1);
            }
        }


        #endregion
    }
}
