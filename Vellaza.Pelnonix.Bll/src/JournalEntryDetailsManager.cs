/*
 * Loads, saves and deletes journal entry detail rows through JournalEntryDetailsDB, and writes an
 * audit entry for each change. The parameterless, sort-only, paging-only and criteria-only
 * overloads all reach the general GetList, which filters in the database and then sorts and pages
 * in memory. Save decides between an update audit before the write and an insert audit after it by
 * checking whether mId is zero. JournalEntryManager.Save also calls Save and Delete here once for
 * each detail of an entry.
 */
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;

namespace Vellaza.Pelnonix.Bll
{
    [DataObject]
    public static class JournalEntryDetailsManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static JournalEntryDetailsCollection GetList()
        {
            JournalEntryDetailsCriteria journalentrydetailsCriteria = new JournalEntryDetailsCriteria();
            // Passing -1 for both paging arguments and String.Empty for the sort turns off both
            // in-memory steps.
            return GetList(journalentrydetailsCriteria, String.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryDetailsCollection GetList(string sortExpression)
        {
            JournalEntryDetailsCriteria journalentrydetailsCriteria = new JournalEntryDetailsCriteria();
            return GetList(journalentrydetailsCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryDetailsCollection GetList(int startRowIndex, int maximumRows)
        {
            JournalEntryDetailsCriteria journalentrydetailsCriteria = new JournalEntryDetailsCriteria();
            return GetList(journalentrydetailsCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryDetailsCollection GetList
            (JournalEntryDetailsCriteria journalentrydetailsCriteria)
        {
            return GetList(journalentrydetailsCriteria, String.Empty, -1, -1);
        }

        #region General Methods

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryDetailsCollection GetList
            (JournalEntryDetailsCriteria journalentrydetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The criteria is the only filter sent to the data layer; every matching row comes
            // back before sorting or paging.
            JournalEntryDetailsCollection journalentrydetailsCollection = JournalEntryDetailsDB.GetList(journalentrydetailsCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                journalentrydetailsCollection.Sort(new JournalEntryDetailsComparer(sortExpression));
            }

            // A page is taken only when startRowIndex is zero or more and maximumRows is positive.
            // For example, 0 and 25 keep the first 25 items, and any other pair returns the full
            // list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new JournalEntryDetailsCollection(journalentrydetailsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return journalentrydetailsCollection;
        }

        public static int SelectCountForGetList(JournalEntryDetailsCriteria journalentrydetailsCriteria)
        {
            return JournalEntryDetailsDB.SelectCountForGetList(journalentrydetailsCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryDetails GetItem(int id)
        {

            return JournalEntryDetailsDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static Int32 Save(JournalEntryDetails myJournalEntryDetails)
        {
            // An invalid detail throws InvalidSaveOperationException before any audit or database
            // call. A batch caller such as JournalEntryManager.Save stops at that detail.
            if (!myJournalEntryDetails.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid journalentrydetails. Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress, none of the writes below take part in a transaction the caller may
            // have opened.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // The audit runs before the save because it compares the incoming object with the
                // row still stored under mId.
                if (myJournalEntryDetails.mId != 0) AuditUpdate(myJournalEntryDetails);
                int result = JournalEntryDetailsDB.Save(myJournalEntryDetails);
                // The insert check reads mId before the line below overwrites it with the new id,
                // so it still sees zero for a new row.
                if (myJournalEntryDetails.mId == 0) AuditInsert(myJournalEntryDetails, result);

                myJournalEntryDetails.mId = result;
                scope.Complete();
                return result;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static Int32 Delete(JournalEntryDetails myJournalEntryDetails)
        {
            Boolean res;
            // The audit and the non-zero return happen only when the data layer reports that the
            // delete succeeded; a failed delete returns 0.
            res = JournalEntryDetailsDB.Delete(myJournalEntryDetails.mId);
            if (res)
            {
                AuditDelete(myJournalEntryDetails);
                return myJournalEntryDetails.mId;
            }
            else
                return 0;

        }

        private static void AuditInsert(JournalEntryDetails myJournalEntryDetails, int id)
        {
            AuditManager.AuditInsert(false, myJournalEntryDetails.mUserFullName, (int)TableName.dbo_t_journal_entry_details, id, "Insert");
        }
        private static void AuditDelete(JournalEntryDetails myJournalEntryDetails)
        {
            AuditManager.AuditDelete(false, myJournalEntryDetails.mUserFullName, (int)TableName.dbo_t_journal_entry_details, myJournalEntryDetails.mId, "Delete");
        }
        private static void AuditUpdate(JournalEntryDetails myJournalEntryDetails)
        {
            // Reads the current stored version through GetItem so JournalEntryDetailsAudit can
            // compare old and new. A null result from the comparison writes no audit.
            JournalEntryDetails oldJournalEntryDetails = JournalEntryDetailsManager.GetItem(myJournalEntryDetails.mId);
            AuditCollection auditCollection = JournalEntryDetailsAudit.Audit(myJournalEntryDetails, oldJournalEntryDetails);
            if (auditCollection != null)
            {
                foreach (BusinessEntities.Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion
        #region [ class JournalEntryDetailsComparer ]

        /// <summary>
        /// Compares details for the sort in GetList, using a column name with an optional " desc"
        /// suffix that is matched without regard to case.
        /// </summary>
        private class JournalEntryDetailsComparer : IComparer<JournalEntryDetails>
        {

            private string _sortColumn;

            private bool _reverse;



            public JournalEntryDetailsComparer(string sortExpression)
            {

                if (string.IsNullOrEmpty(sortExpression))

                {

                    sortExpression = "field_name desc";

                }



                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);



                if (_reverse)

                {

                    // Drops the last five characters, which is the length of " desc": "remarks
                    // desc" becomes "remarks".
                    _sortColumn = sortExpression.Substring(0, (sortExpression.Length - 5));

                }

                else

                {

                    _sortColumn = sortExpression;

                }

            }



            public int Compare(JournalEntryDetails x, JournalEntryDetails y)

            {

                int result = 0;



                // "REMARKS" and "FIELD" both sort on mRemarks, ignoring case. Any other name
                // yields 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())

                {

                    case "REMARKS":
                    case "FIELD":

                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);

                        break;

                    default:

                        break;

                }

                int multiplier = 1;



                // For descending order the comparison result is negated, so a value of 1 becomes
                // -1.
                if (_reverse)

                {

                    multiplier = -1;

                }



                return result * multiplier;

            }


        }
        #endregion
    }
}
