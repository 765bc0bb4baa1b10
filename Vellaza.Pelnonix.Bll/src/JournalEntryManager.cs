/*
 * Manages journal entries, which are headers that own a collection of detail rows, through
 * JournalEntryDB, and audits each change. GetList filters in the database, then sorts and pages in
 * memory. Save writes the header first, then saves each listed detail and deletes each removed
 * detail through JournalEntryDetailsManager, stamping each detail with the header's id and the
 * same user name. The header's own insert audit is written last, while its mId is still zero.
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
    public static class JournalEntryManager
    {
        /// <summary>
        /// Returns the data layer's result for this id as it is, with no sorting or paging.
        /// </summary>
        public static JournalEntryCollection GetListPrintById(int id)
        {
            return JournalEntryDB.GetListPrintById(id);
        }
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static JournalEntryCollection GetList()
        {
            JournalEntryCriteria journalentryCriteria = new JournalEntryCriteria();
            return GetList(journalentryCriteria, String.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryCollection GetList(string sortExpression)
        {
            JournalEntryCriteria journalentryCriteria = new JournalEntryCriteria();
            return GetList(journalentryCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryCollection GetList(int startRowIndex, int maximumRows)
        {
            JournalEntryCriteria journalentryCriteria = new JournalEntryCriteria();
            return GetList(journalentryCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryCollection GetList
            (JournalEntryCriteria journalentryCriteria)
        {
            return GetList(journalentryCriteria, String.Empty, -1, -1);
        }

        #region General Methods

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntryCollection GetList
            (JournalEntryCriteria journalentryCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All rows for the criteria are loaded here; the sort and the page are applied
            // afterwards in memory.
            JournalEntryCollection journalentryCollection = JournalEntryDB.GetList(journalentryCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                journalentryCollection.Sort(new JournalEntryComparer(sortExpression));
            }

            // startRowIndex 10 with maximumRows 5 returns the items at positions 10 to 14; a
            // negative start or a non-positive count returns every row.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new JournalEntryCollection(journalentryCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return journalentryCollection;
        }

        public static int SelectCountForGetList(JournalEntryCriteria journalentryCriteria)
        {
            return JournalEntryDB.SelectCountForGetList(journalentryCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static JournalEntry GetItem(int id)
        {

            return JournalEntryDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static Int32 Save(JournalEntry myJournalEntry)
        {
            if (!myJournalEntry.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid journalentry. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the header, detail and audit writes out of any ambient transaction
            // the caller holds.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // The header's update audit reads the stored entry before the save replaces it.
                if (myJournalEntry.mId != 0) AuditUpdate(myJournalEntry);
                int result = JournalEntryDB.Save(myJournalEntry);

                #region Save JournalEntryDetailsCollection
                // Each detail's save goes through JournalEntryDetailsManager, so it is validated
                // and audited on its own. An exception from a detail leaves the method after the
                // header and earlier details have already gone to the data layer.
                if (myJournalEntry.mJournalEntryDetailsCollection != null)
                {
                    foreach (JournalEntryDetails myJournalEntryDetails in myJournalEntry.mJournalEntryDetailsCollection)
                    {
                        // Sets the foreign key from the saved header id, which gives the details
                        // of a brand-new entry the id that was just created.
                        myJournalEntryDetails.mJournalEntryId = result;
                        // The user name is copied so the details' audit entries name the same user
                        // as the header.
                        myJournalEntryDetails.mUserFullName = myJournalEntry.mUserFullName;
                        JournalEntryDetailsManager.Save(myJournalEntryDetails);
                    }
                }
                #endregion
                #region Delete JournalEntryDetailsDeleted
                // Removed details are deleted one by one and audited when the delete succeeds; the
                // return value of Delete is not used here.
                if (myJournalEntry.mJournalEntryDetailsCollectionDeleted != null)
                {
                    foreach (JournalEntryDetails myJournalEntryDetails in myJournalEntry.mJournalEntryDetailsCollectionDeleted)
                    {
                        myJournalEntryDetails.mUserFullName = myJournalEntry.mUserFullName;
                        JournalEntryDetailsManager.Delete(myJournalEntryDetails);
                    }
                }
                #endregion
                // The header's insert audit comes after the details are handled, and it still sees
                // the zero mId because the new id is assigned only below.
                if (myJournalEntry.mId == 0) AuditInsert(myJournalEntry, result);

                myJournalEntry.mId = result;
                scope.Complete();
                return result;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static Int32 Delete(JournalEntry myJournalEntry)
        {
            Boolean res;
            // Deletes only the header row by mId and audits it on success. On failure it returns
            // 0.
            res = JournalEntryDB.Delete(myJournalEntry.mId);
            if (res)
            {
                AuditDelete(myJournalEntry);
                return myJournalEntry.mId;
            }
            else
                return 0;
        }

        private static void AuditInsert(JournalEntry myJournalEntry, int id)
        {
            AuditManager.AuditInsert(false, myJournalEntry.mUserFullName, (int)TableName.dbo_t_journal_entry, id, "Insert");
        }
        private static void AuditDelete(JournalEntry myJournalEntry)
        {
            AuditManager.AuditDelete(false, myJournalEntry.mUserFullName, (int)TableName.dbo_t_journal_entry, myJournalEntry.mId, "Delete");
        }
        private static void AuditUpdate(JournalEntry myJournalEntry)
        {
            // Loads the stored entry and saves each audit entry that JournalEntryAudit returns
            // from comparing it with the new one; a null result writes none.
            JournalEntry oldJournalEntry = JournalEntryManager.GetItem(myJournalEntry.mId);
            AuditCollection auditCollection = JournalEntryAudit.Audit(myJournalEntry, oldJournalEntry);
            if (auditCollection != null)
            {
                foreach (BusinessEntities.Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion
        #region [ class JournalEntryComparer ]

        /// <summary>
        /// Sorts entries by a column name plus an optional " desc" suffix that is matched in any
        /// case.
        /// </summary>
        private class JournalEntryComparer : IComparer<JournalEntry>
        {

            private string _sortColumn;

            private bool _reverse;



            public JournalEntryComparer(string sortExpression)
            {

                if (string.IsNullOrEmpty(sortExpression))

                {

                    sortExpression = "field_name desc";

                }



                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);



                if (_reverse)

                {

                    // Strips the five-character " desc" suffix: "Remarks Desc" becomes "Remarks".
                    _sortColumn = sortExpression.Substring(0, (sortExpression.Length - 5));

                }

                else

                {

                    _sortColumn = sortExpression;

                }

            }



            public int Compare(JournalEntry x, JournalEntry y)

            {

                int result = 0;



                // Only "REMARKS" and "FIELD" compare mRemarks, ignoring case. Any other name
                // returns 0, so no order is imposed.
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
