/*
 * Serves statement-of-accounts detail rows to data-bound callers and persists them. Every list
 * overload fills in defaults and hands off to the full GetList. That method loads all matching
 * rows from StatementOfAccountsDetailDB, sorts them in memory with the nested comparer and pages
 * them with Skip/Take. Save audits an update before the write, since the audit reads the stored
 * row, and an insert after it, since it needs the new id. Insert and delete audits go through
 * AuditManager with the user's full name rather than a user id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Transactions;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class StatementOfAccountsDetailManager
    {
        #region ------------------ Select ------------------
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static StatementOfAccountsDetailCollection GetList()
        {
            StatementOfAccountsDetailCriteria myStatementOfAccountsDetailCriteria = new StatementOfAccountsDetailCriteria();
            return GetList(myStatementOfAccountsDetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatementOfAccountsDetailCollection GetList(string sortExpression)
        {
            StatementOfAccountsDetailCriteria myStatementOfAccountsDetailCriteria = new StatementOfAccountsDetailCriteria();
            return GetList(myStatementOfAccountsDetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatementOfAccountsDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            StatementOfAccountsDetailCriteria myStatementOfAccountsDetailCriteria = new StatementOfAccountsDetailCriteria();
            return GetList(myStatementOfAccountsDetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatementOfAccountsDetailCollection GetList(StatementOfAccountsDetailCriteria statementofaccountsdetailCriteria)
        {
            return GetList(statementofaccountsdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatementOfAccountsDetailCollection GetList(StatementOfAccountsDetailCriteria statementofaccountsdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole matching set comes back from the database; sorting and paging happen
            // afterwards in memory.
            StatementOfAccountsDetailCollection myStatementOfAccountsDetailCollection = StatementOfAccountsDetailDB.GetList(statementofaccountsdetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                myStatementOfAccountsDetailCollection.Sort(new StatementOfAccountsDetailComparer(sortExpression));
            }

            // Both paging values must be in range to page; for example, startRowIndex 10 with
            // maximumRows 5 returns positions 10 to 14, and -1 returns the full list.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new StatementOfAccountsDetailCollection(myStatementOfAccountsDetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return myStatementOfAccountsDetailCollection;
        }

        /// <summary>
        /// Returns the database count for the criteria, used as a pager's total while GetList
        /// returns one page.
        /// </summary>
        public static int SelectCountForGetList(StatementOfAccountsDetailCriteria statementofaccountsdetailCriteria)
        {
            return StatementOfAccountsDetailDB.SelectCountForGetList(statementofaccountsdetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatementOfAccountsDetail GetItem(int id)
        {
            return StatementOfAccountsDetailDB.GetItem(id);

        }

        #endregion ------------------ Select ---------------

        #region ------------------ Insert / Update ------------
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(StatementOfAccountsDetail myStatementOfAccountsDetail)
        {
            // A detail that fails Validate throws here, before any audit or database write.
            if (!myStatementOfAccountsDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid statementofaccountsdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the enclosed calls outside any ambient transaction the caller may have
            // open.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // An existing detail is audited before the write, because AuditUpdate compares the
                // incoming values with the row still stored.
                if (myStatementOfAccountsDetail.mId != 0)
                    AuditUpdate(myStatementOfAccountsDetail);


                // The returned id is the existing one on update or the generated one on insert.
                int myRecordId = StatementOfAccountsDetailDB.Save(myStatementOfAccountsDetail);

                // The original mId still decides the case here, so 0 means insert, and the insert
                // audit takes the id just returned.
                if (myStatementOfAccountsDetail.mId == 0)
                    AuditInsert(myStatementOfAccountsDetail, myRecordId);

                // mId is overwritten only after both checks, so the caller's object ends up
                // carrying the saved id.
                myStatementOfAccountsDetail.mId = myRecordId;
                myScope.Complete();
                return myRecordId;
            }
        }

        #endregion ------------------- Insert / Update ---------

        #region ----------------- Delete ---------------
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(StatementOfAccountsDetail myStatementOfAccountsDetail)
        {
            // The delete audit is written only when the database reports success; the return value
            // is the id, or 0 on failure.
            if (StatementOfAccountsDetailDB.Delete(myStatementOfAccountsDetail.mId))
            {
                AuditDelete(myStatementOfAccountsDetail);
                return myStatementOfAccountsDetail.mId;
            }
            return 0;
        }
        #endregion ----------- Delete ----------------------

        #region ------------------- Protected - Audit ----------
        private static void AuditInsert(StatementOfAccountsDetail myStatementOfAccountsDetail, int id)
        {
            // Records the insert through AuditManager with the user's full name, the detail table
            // id, the new row id and an "Insert" label.
            AuditManager.AuditInsert(false, myStatementOfAccountsDetail.mUserFullName, (short)Tables.StatementOfAccountsDetail, id, "Insert");
        }


        private static void AuditDelete(StatementOfAccountsDetail myStatementOfAccountsDetail)
        {
            // Records the delete through AuditManager with the user's full name, the detail table
            // id, the deleted row's id and a "Delete" label.
            AuditManager.AuditDelete(false, myStatementOfAccountsDetail.mUserFullName, (short)Tables.StatementOfAccountsDetail, myStatementOfAccountsDetail.mId, "Delete");
        }

        private static void AuditUpdate(StatementOfAccountsDetail myStatementOfAccountsDetail)
        {
            // The stored row is the "before" side of the diff, and any entries found go through
            // AuditManager.AuditSave; a null collection saves nothing.
            StatementOfAccountsDetail myStatementOfAccountsDetailTemp = GetItem(myStatementOfAccountsDetail.mId);
            AuditCollection myAuditCollection = StatementOfAccountsDetailAudit.Audit(myStatementOfAccountsDetail, myStatementOfAccountsDetailTemp);

            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                    AuditManager.AuditSave(false, myAudit);
            }
        }

        #endregion ------------- Protected - Audit ----------

        /// <summary>
        /// Orders detail rows for GetList from a sort expression of a column name with an optional
        /// trailing " desc".
        /// </summary>
        private class StatementOfAccountsDetailComparer : IComparer<StatementOfAccountsDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public StatementOfAccountsDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // For "mRemarks desc" (13 characters) _reverse is true, and Substring keeps the
                // first 8 characters, "mRemarks".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }
            public int Compare(StatementOfAccountsDetail x, StatementOfAccountsDetail y)
            {
                int returnValue = 0;
                // The column is matched in upper case, so "field" and "Field" both select the
                // FIELD case; any other name leaves returnValue at 0, and such pairs compare as
                // equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        // Remarks are compared ordinally while ignoring case, so "apple" sorts
                        // before "Banana" and gives a negative result.
                        returnValue = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // With _reverse set, the negative result for "apple" against "Banana" becomes
                // positive, so "Banana" sorts first.
                int reverseMultiplier = 1;
                if (_reverse)
                {
                    reverseMultiplier = -1;
                }

                return returnValue * reverseMultiplier;
            }
        }

    }
}
