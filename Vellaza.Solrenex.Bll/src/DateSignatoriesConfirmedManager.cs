/*
 * Reads and writes DateSignatoriesConfirmed records for data-bound callers and logs each write to
 * the audit store. The GetList overloads fill in defaults and call the four-argument GetList,
 * which loads matches from DateSignatoriesConfirmedDB and then sorts and pages them in memory.
 * Save refuses invalid objects. It diffs an existing record against its stored copy before saving,
 * and logs an Add audit for a new one afterwards. Delete logs its audit only when the data layer
 * reports the row was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Transactions;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Provides instance methods and shared (static) methods such as create, save, and delete from the data source. 
    /// </summary>
    [DataObject]
    public static class DateSignatoriesConfirmedManager
    {
        //Get Methods

        /// <summary>
        /// This overloaded method derives a list of DateSignatoriesConfirmed objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static DateSignatoriesConfirmedCollection GetList()
        {
            // A fresh criteria object is handed to the data layer, which decides what an
            // unfiltered query returns.
            DateSignatoriesConfirmedCriteria datesignatoriesconfirmedCriteria = new DateSignatoriesConfirmedCriteria();

            // With no sort expression and -1 paging values, the full overload hands back the
            // loaded collection as is.
            return GetList(datesignatoriesconfirmedCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of DateSignatoriesConfirmed objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DateSignatoriesConfirmedCollection GetList(String sortExpression)
        {
            DateSignatoriesConfirmedCriteria datesignatoriesconfirmedCriteria = new DateSignatoriesConfirmedCriteria();

            return GetList(datesignatoriesconfirmedCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of DateSignatoriesConfirmed objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DateSignatoriesConfirmedCollection GetList(int startRowIndex, int maximumRows)
        {
            DateSignatoriesConfirmedCriteria datesignatoriesconfirmedCriteria = new DateSignatoriesConfirmedCriteria();
            
            // The pair must be a start of 0 or more and a positive row count for paging to apply;
            // otherwise every row is returned.
            return GetList(datesignatoriesconfirmedCriteria, String.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// This overloaded method derives a list of DateSignatoriesConfirmed objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DateSignatoriesConfirmedCollection GetList(DateSignatoriesConfirmedCriteria datesignatoriesconfirmedCriteria)
        {
            return GetList(datesignatoriesconfirmedCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of DateSignatoriesConfirmed objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DateSignatoriesConfirmedCollection GetList(DateSignatoriesConfirmedCriteria datesignatoriesconfirmedCriteria, String sortExpression, int startRowIndex, int maximumRows)
        {
            // Only the criteria reach the data layer; sorting and paging happen afterwards on the
            // complete result in memory.
            DateSignatoriesConfirmedCollection datesignatoriesconfirmedCollection = DateSignatoriesConfirmedDB.GetList(datesignatoriesconfirmedCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                // The comparer parses the expression once, and the collection is then reordered in
                // place.
                datesignatoriesconfirmedCollection.Sort(new DateSignatoriesConfirmedComparer(sortExpression));
            }

            // Example: startRowIndex 0 and maximumRows 25 return the first 25 items; a start of -1
            // or a row count of 0 skips paging entirely.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Skip and Take pick the page, which is wrapped in a new collection rather than
                // trimming the loaded one.
                return new DateSignatoriesConfirmedCollection(datesignatoriesconfirmedCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return datesignatoriesconfirmedCollection;
        }

        public static int SelectCountForGetList(DateSignatoriesConfirmedCriteria datesignatoriesconfirmedCriteria)
        {
            // Gives the total matching rows straight from the data layer, for pagers that need a
            // count apart from the page.
            return DateSignatoriesConfirmedDB.SelectCountForGetList(datesignatoriesconfirmedCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DateSignatoriesConfirmed GetItem(int id)
        {
            // AuditUpdate calls this to fetch the stored row it compares against.
            return DateSignatoriesConfirmedDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(DateSignatoriesConfirmed myDateSignatoriesConfirmed)
        {
            if (!myDateSignatoriesConfirmed.Validate())
            {
                // An object whose Validate returns false is rejected before any audit or database
                // call.
                throw new InvalidSaveOperationException("Can't save an invalid datesignatoriesconfirmed. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress opts out of any surrounding transaction, so the audit writes and the save
            // each commit through their own calls.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Auditing an update must come first, since it reads the row as stored before
                // DateSignatoriesConfirmedDB.Save replaces it.
                if (myDateSignatoriesConfirmed.mId != 0) AuditUpdate(myDateSignatoriesConfirmed);

                int iId = DateSignatoriesConfirmedDB.Save(myDateSignatoriesConfirmed);

                // This tests the original mId, so only a record that arrived with id 0 gets an Add
                // audit carrying the new id.
                if (myDateSignatoriesConfirmed.mId == 0) AuditInsert(myDateSignatoriesConfirmed, iId);

                // The id is assigned only after both mId checks, because both rely on the value
                // the caller passed.
                myDateSignatoriesConfirmed.mId = iId;

                ts.Complete();

                return iId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(DateSignatoriesConfirmed myDateSignatoriesConfirmed)
        {
            // A false result from the data layer skips the audit and returns 0 instead of the id.
            if (DateSignatoriesConfirmedDB.Delete(myDateSignatoriesConfirmed.mId))
            {
                AuditDelete(myDateSignatoriesConfirmed);
                return myDateSignatoriesConfirmed.mId;
            }
            return 0;
        }

        #region Audit Methods

        /// <summary>
        /// The Add entry uses the id returned by the save, since the object's own mId is still 0
        /// when this runs.
        /// </summary>
        private static void AuditInsert(DateSignatoriesConfirmed myDateSignatoriesConfirmed, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myDateSignatoriesConfirmed.mUserId;
            myAudit.mTableId = (short)AuditedTables.DateSignatoriesConfirmed;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditedActions.Add;
            AuditDB.Save(myAudit);

        }

        /// <summary>
        /// The Delete entry reuses the object's own mId and user id.
        /// </summary>
        private static void AuditDelete(DateSignatoriesConfirmed myDateSignatoriesConfirmed)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myDateSignatoriesConfirmed.mUserId;
            myAudit.mTableId = (short)AuditedTables.DateSignatoriesConfirmed;
            myAudit.mRowId = myDateSignatoriesConfirmed.mId;
            myAudit.mActionId = (byte)AuditedActions.Delete;
            AuditDB.Save(myAudit);

        }

        /// <summary>
        /// Builds audit entries by comparing the new object with the stored one and saves each
        /// through AuditManager; a null collection records nothing.
        /// </summary>
        private static void AuditUpdate(DateSignatoriesConfirmed myDateSignatoriesConfirmed)
        {

            DateSignatoriesConfirmed oldDateSignatoriesConfirmed = GetItem(myDateSignatoriesConfirmed.mId);
            AuditCollection myAuditCollection = DateSignatoriesConfirmedAudit.Audit(myDateSignatoriesConfirmed, oldDateSignatoriesConfirmed);
            if (myAuditCollection != null)
            {
                foreach (Audit myAudit in myAuditCollection)
                {
                    AuditManager.Save(myAudit);
                }
            }
        }

        #endregion

        // Comparer class for sorting

        private class DateSignatoriesConfirmedComparer : IComparer<DateSignatoriesConfirmed>
        {
            /// <summary>
            /// Column part of the sort expression, without a trailing " desc".
            /// </summary>
            string _sortColumn;
            /// <summary>
            /// Set when the expression ends with " desc", case ignored.
            /// </summary>
            bool _reverse;


            public DateSignatoriesConfirmedComparer(string sortExpression)
            {
                // GetList passes only non-empty expressions, so this default is reached only from
                // other callers.
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                // Example: "Date desc" has 9 characters and ends with " desc", so the column is
                // the first 4, "Date", with reversal on.
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(DateSignatoriesConfirmed x, DateSignatoriesConfirmed y)
            {
                 int iReturn = 0;

                string sortCol = _sortColumn.ToLowerInvariant();

                // Multiplying by -1 when _reverse is set turns an ascending result into a
                // descending one.
                return iReturn * (_reverse ? -1 : 1);
            }

        }
    }
}
