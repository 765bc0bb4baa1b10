/*
 * Gives data-bound callers list, count, single-item, save and delete access to operator records.
 * Every GetList shortcut forwards to one overload that reads the matching rows from OperatorDB and
 * sorts and pages them in memory. Save validates, then writes through OperatorDB and audits inside
 * a suppressed transaction scope, treating an mId of 0 as a new record. Insert and delete audits
 * are built as Audit entities and written with AuditDB. Update audits come from OperatorAudit's
 * comparison of old and new values and go through AuditManager.AuditSave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class OperatorManager
    {
        #region Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static OperatorCollection GetList()
        {
            OperatorCriteria criteria = new OperatorCriteria();
            return GetList(criteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static OperatorCollection GetList(string sortExpression)
        {
            OperatorCriteria criteria = new OperatorCriteria();
            // The sort text is passed through, and -1 for both paging values keeps the whole list.
            return GetList(criteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static OperatorCollection GetList(int startRowIndex, int maximumRows)
        {
            OperatorCriteria criteria = new OperatorCriteria();
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static OperatorCollection GetList(OperatorCriteria operatorCriteria)
        {
            return GetList(operatorCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static OperatorCollection GetList(OperatorCriteria operatorCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full result for the criteria is loaded before any sorting or paging takes place.
            OperatorCollection items = OperatorDB.GetList(operatorCriteria);
            // sort the retrieved items
            if (!string.IsNullOrEmpty(sortExpression))
            {
                items.Sort(new OperatorManager.OperatorComparer(sortExpression));
            }
            // select items within the range
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Only a non-negative start with a positive page size trims the list. For example,
                // startRowIndex 0 and maximumRows 25 returns the first 25 items in a new
                // OperatorCollection.
                return new OperatorCollection(items.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return items;
        }
        public static int SelectCountForGetList(OperatorCriteria operatorCriteria)
        {
            return OperatorDB.SelectCountForGetList(operatorCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Operator GetItem(int id)
        {
            return OperatorDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Operator myOperator)
        {
            // The exception is thrown before the scope opens, so no audit or database write
            // happens for an invalid operator.
            if (!myOperator.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid producttracking. Please make sure Validate() returns true before you call Save.");
            }
            // With Suppress, the writes below do not join a caller's transaction, so rolling that
            // transaction back does not undo them.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // An existing operator is audited before OperatorDB.Save, because AuditUpdate
                // reloads the stored row to find what changed.
                if (myOperator.mId != 0)
                    AuditUpdate(myOperator);

                int holdId = OperatorDB.Save(myOperator);
              
                // The new key is copied into mId only after this check, which is how an insert is
                // told apart from an update.
                if (myOperator.mId == 0)
                    AuditInsert(myOperator, holdId);
                myOperator.mId = holdId;


                ts.Complete();
                return holdId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Operator myOperator)
        {
            // Returns the operator's id when OperatorDB.Delete reports success, and writes the
            // delete audit only in that case; a failed delete returns 0 with no audit.
            if (OperatorDB.Delete(myOperator.mId))
            {
                AuditDelete(myOperator);
                return myOperator.mId;
            }
            else
                return 0;
        }
        /// <summary>
        /// Builds a Create audit for the id that OperatorDB.Save returned, since myOperator.mId is
        /// still 0 when this runs.
        /// </summary>
        private static void AuditInsert(Operator myOperator, int id)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myOperator.mUserId;
            audit.mTableId = (short)Utilities.AuditAction.Operator;
            audit.mRowId = id;
            audit.mActionId = (byte)Utilities.UserActivityType.Create;
            AuditDB.Save(audit);
        }

        private static void AuditDelete(Operator myOperator)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myOperator.mUserId;
            audit.mTableId = (short)Utilities.AuditAction.Operator;
            audit.mRowId = myOperator.mId;
            audit.mActionId = (byte)Utilities.UserActivityType.Delete;
            AuditDB.Save(audit);
        }

        /// <summary>
        /// A null collection from OperatorAudit.Audit means no audit is written; otherwise each
        /// entry goes to AuditManager.AuditSave with false as its first argument.
        /// </summary>
        private static void AuditUpdate(Operator myOperator)
        {
            Operator oldOperator = OperatorManager.GetItem(myOperator.mId);
            AuditCollection aul = OperatorAudit.Audit(myOperator, oldOperator);
            if (aul != null)
            {
                foreach (BusinessEntities.Audit newAudit in aul)
                {
                    AuditManager.AuditSave(false, newAudit);
                }
            }
        }
        #endregion
 
        //Sorting
        private class OperatorComparer : IComparer<Operator>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// An expression ending in " desc", in any case, sets _reverse and drops those five
            /// characters: "Name DESC" yields column "Name" with _reverse true.
            /// </summary>
            public OperatorComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5); ;
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(Operator x, Operator y)
            {
                int result = 0;
                int reverseFlag = 1;
                if (_reverse)
                {
                    reverseFlag = -1;
                }
                return result * reverseFlag;
            }
        }
    }
}
