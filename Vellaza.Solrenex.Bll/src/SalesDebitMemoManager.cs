/*
 * Gives data-bound pages static select, save and delete operations for sales debit memos, built on
 * SalesDebitMemoDB. Every GetList overload feeds into the four-argument form, which loads the rows
 * that match the criteria, can sort them in memory, and then cuts out a page. Save validates the
 * memo and writes update audit records against the stored row before overwriting it. It then
 * stores the memo, links and saves its attached files, deletes removed files, and writes messages,
 * notifications and insert audits. Delete writes an audit record only when the data layer reports
 * success.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.ComponentModel;
using System.Collections.Generic;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;

using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Bll;
using AttachedFiles = Vellaza.Pelnonix.BusinessEntities.AttachedFiles;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// This is the business layer for Sales Debit Memo
    /// It is used by ObjectDataSource in the presentation layer
    /// </summary>
    [DataObject]
    public static class SalesDebitMemoManager
    {
        /* Use this section for methods that SELECT data */

        // get all salesdebitmemo
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SalesDebitMemoCollection GetList()
        {
            SalesDebitMemoCriteria salesdebitmemoCriteria = new SalesDebitMemoCriteria();

            // Empty criteria, an empty sort and -1 paging values make the main overload return
            // every row, unsorted.
            return GetList(salesdebitmemoCriteria, string.Empty, -1, -1);
        }

        // get all salesdebitmemo
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesDebitMemoCollection GetList(string sortExpression)
        {
            SalesDebitMemoCriteria salesdebitmemoCriteria = new SalesDebitMemoCriteria();
            return GetList(salesdebitmemoCriteria, sortExpression, -1, -1);
        }

        // return a page of salesdebitmemo
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesDebitMemoCollection GetList(int startRowIndex, int maximumRows)
        {
            SalesDebitMemoCriteria salesdebitmemoCriteria = new SalesDebitMemoCriteria();
            // A page is cut only when startRowIndex is at least 0 and maximumRows is above 0; any
            // other pair returns the full collection.
            return GetList(salesdebitmemoCriteria, string.Empty, startRowIndex, maximumRows);
        }

        // return salesdebitmemo matching the supplied criteria
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesDebitMemoCollection GetList(SalesDebitMemoCriteria salesdebitmemoCriteria)
        {
            return GetList(salesdebitmemoCriteria, string.Empty, -1, -1);
        }

        // return salesdebitmemo matching the supplied criteria, sorted and paged
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesDebitMemoCollection GetList(SalesDebitMemoCriteria salesdebitmemoCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The data layer filters the rows, but sorting and paging both run in memory on the
            // whole filtered result.
            SalesDebitMemoCollection collection = SalesDebitMemoDB.GetList(salesdebitmemoCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
                collection.Sort(new SalesDebitMemoComparer(sortExpression));

            // Example: start 20 and size 10 return the rows at positions 20 to 29 as a new
            // collection. Start -1 or size 0 returns the loaded collection itself.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new SalesDebitMemoCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
            else
                return collection;
        }

        // select count
        public static int SelectCountForGetList(SalesDebitMemoCriteria salesdebitmemoCriteria)
        {
            // Only the criteria reach the count, so it matches the unpaged size of GetList and a
            // pager can use it as the total.
            return Vellaza.Solrenex.Dal.SalesDebitMemoDB.SelectCountForGetList((SalesDebitMemo)salesdebitmemoCriteria);
        }

        // return salesdebitmemo with supplied id
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesDebitMemo GetItem(int id)
        {
            return SalesDebitMemoDB.GetItem(id);
        }

        /* Use this section for methods that UPDATE data */

        // save a new or update a salesdebitmemo
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SalesDebitMemo mySalesDebitMemo)
        {
            // Nothing is written, audited or announced for a memo that fails validation; the
            // caller gets an exception instead.
            if (!mySalesDebitMemo.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid salesdebitmemo. Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress, the calls inside do not join any ambient transaction, so each write
            // stands on its own and Complete does not group them.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // audit trail
                if (mySalesDebitMemo.mId != 0)
                {
                    // This branch runs only for an existing memo (mId not 0). AuditUpdate must
                    // come before SalesDebitMemoDB.Save because it reads the stored row as the old
                    // values.
                    MessageUtil.TransactChanged(mySalesDebitMemo.mNumber);
                    AuditUpdate(mySalesDebitMemo);
                }

                // transaction save
                Int32 id = SalesDebitMemoDB.Save(mySalesDebitMemo);

                // save attached files and delete removed ones
                if (mySalesDebitMemo.mAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myAttachedFiles in mySalesDebitMemo.mAttachedFilesCollection)
                    {
                        // Each file gets the id returned by the save, so files on a new memo point
                        // at the row that was just created.
                        myAttachedFiles.mRowId = id;
                        AttachedFilesManager.Save(myAttachedFiles);
                    }
                }

                if (mySalesDebitMemo.mDeletedAttachedFilesCollection != null)
                {
                    foreach (AttachedFiles myAttachedFiles in mySalesDebitMemo.mDeletedAttachedFilesCollection)
                    {
                        // Files the user removed are deleted only after the memo and its current
                        // files are saved.
                        AttachedFilesManager.Delete(myAttachedFiles);
                    }
                }

                // notification
                if (!string.IsNullOrEmpty(mySalesDebitMemo.mCancelledBy))
                    NotificationLogsDB.SaveNotif(mySalesDebitMemo.mUserId, mySalesDebitMemo.mId, string.Format("{0} {1}", mySalesDebitMemo.mNumber, NotificationLogsMessages.transaction_cancelled), Modules.SalesDebitMemo.ToString(), NotificationLogsMessages.transaction);

                // insert
                if (mySalesDebitMemo.mId == 0)
                {
                    // mId is still 0 here because it is set only after this block, and that is
                    // what marks the save as an insert.
                    AuditInsert(mySalesDebitMemo, id);

                    // The memo is read back so the message and the posted notification use the
                    // number in the stored row, not the number on the object passed in.
                    SalesDebitMemo salesDebitMemo = GetItem(id);
                    MessageUtil.TransactSaved(salesDebitMemo.mNumber);
                    NotificationLogsDB.SaveNotif(mySalesDebitMemo.mUserId, id, string.Format("{0} {1}", salesDebitMemo.mNumber, NotificationLogsMessages.transaction_posted), Modules.SalesDebitMemo.ToString(), NotificationLogsMessages.transaction);
                }

                // The id is assigned last so the mId checks above still see the value from before
                // the save; afterwards the caller's object holds the saved id.
                mySalesDebitMemo.mId = id;


                ts.Complete();

                return id;
            }
        }

        // delete a salesdebitmemo - call delete method in DAL
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SalesDebitMemo mySalesDebitMemo)
        {
            // The DAL result decides everything: on true the delete is audited and the id is
            // returned, and on false the method returns 0 with no audit.
            if (SalesDebitMemoDB.Delete(mySalesDebitMemo.mId))
            {
                AuditDelete(mySalesDebitMemo);
                return mySalesDebitMemo.mId;
            }
            return 0;
        }

        /// <summary>
        /// Writes a single insert record keyed by the new id, because the memo's own mId is still 0
        /// when this runs.
        /// </summary>
        private static void AuditInsert(SalesDebitMemo mySalesDebitMemo, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = mySalesDebitMemo.mUserId;
            myAudit.mTableId = (short)AuditTables.SALES_DEBIT_MEMO;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditActions.INSERT;
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(SalesDebitMemo mySalesDebitMemo)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = mySalesDebitMemo.mUserId;
            myAudit.mTableId = (short)AuditTables.SALES_DEBIT_MEMO;
            myAudit.mRowId = mySalesDebitMemo.mId;
            myAudit.mActionId = (byte)AuditActions.DELETE;
            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(SalesDebitMemo mySalesDebitMemo)
        {
            // Reads the stored row for comparison with the incoming memo, which is why Save calls
            // this before writing.
            SalesDebitMemo myOldSalesDebitMemo = GetItem(mySalesDebitMemo.mId);
            AuditCollection myAuditCollection = SalesDebitMemoAudit.Audit(mySalesDebitMemo, myOldSalesDebitMemo);
            // A null collection from the comparison means no field records are saved.
            if (myAuditCollection != null)
            {
                foreach (Audit myAudit in myAuditCollection)
                {
                    AuditManager.Save(myAudit);
                }
            }
        }

        /// <summary>
        /// Sorts memos by the column named in a sort expression, with an optional trailing " desc".
        /// </summary>
        private class SalesDebitMemoComparer : IComparer<SalesDebitMemo>
        {
            private string _sortColumn;
            private bool _reverse;

            public SalesDebitMemoComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Example: for "number DESC", _reverse becomes true and the five characters of "
                // DESC" are cut off, leaving "number" as the column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(SalesDebitMemo x, SalesDebitMemo y)
            {
                int compareResult = 0;

                // No column name is matched here, so compareResult stays 0 for every pair,
                // whatever the expression.
                switch (_sortColumn.ToLowerInvariant())
                {
                    
                }

                // Multiplying by -1 flips the sign of the result for descending order.
                return compareResult * (_reverse ? -1 : 1);
            }
        }
    }
}
