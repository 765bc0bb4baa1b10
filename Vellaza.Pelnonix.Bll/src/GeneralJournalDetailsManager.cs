/*
 * Reads, saves and deletes general journal detail rows through GeneralJournalDetailsDB and records
 * each change through AuditManager. Every list overload passes its arguments to one GetList, which
 * loads all rows for a criteria, can sort them in memory with the nested comparer, and can then
 * cut out a page. Save and Delete use the entity's mId to pick the audit entry: zero marks a new
 * row and any other value an existing one. For an update, the audit reads the stored row before
 * the write so the old values can still be compared.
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
    public static class GeneralJournalDetailsManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static GeneralJournalDetailsCollection GetList()
        {
            GeneralJournalDetailsCriteria generaljournaldetailsCriteria = new GeneralJournalDetailsCriteria();
            // An empty criteria, an empty sort and the -1, -1 pair make the full overload return
            // every matching row, unsorted and unpaged.
            return GetList(generaljournaldetailsCriteria, String.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalDetailsCollection GetList(string sortExpression)
        {
            GeneralJournalDetailsCriteria generaljournaldetailsCriteria = new GeneralJournalDetailsCriteria();
            return GetList(generaljournaldetailsCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalDetailsCollection GetList(int startRowIndex, int maximumRows)
        {
            GeneralJournalDetailsCriteria generaljournaldetailsCriteria = new GeneralJournalDetailsCriteria();
            return GetList(generaljournaldetailsCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalDetailsCollection GetList
            (GeneralJournalDetailsCriteria generaljournaldetailsCriteria)
        {
            return GetList(generaljournaldetailsCriteria, String.Empty, -1, -1);
        }

        #region General Methods

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalDetailsCollection GetList
            (GeneralJournalDetailsCriteria generaljournaldetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Loads every row that matches the criteria; the sorting and paging below work in
            // memory on this full list, not in the query.
            GeneralJournalDetailsCollection generaljournaldetailsCollection = GeneralJournalDetailsDB.GetList(generaljournaldetailsCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                generaljournaldetailsCollection.Sort(new GeneralJournalDetailsComparer(sortExpression));
            }

            // Paging happens only when both values are usable: startRowIndex 20 and maximumRows 10
            // return the items at positions 20 to 29, while a negative start or a row count of
            // zero or less returns the whole list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new GeneralJournalDetailsCollection(generaljournaldetailsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return generaljournaldetailsCollection;
        }

        public static int SelectCountForGetList(GeneralJournalDetailsCriteria generaljournaldetailsCriteria)
        {
            return GeneralJournalDetailsDB.SelectCountForGetList(generaljournaldetailsCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalDetails GetItem(int id)
        {

            return GeneralJournalDetailsDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static Int32 Save(GeneralJournalDetails myGeneralJournalDetails)
        {
            if (!myGeneralJournalDetails.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid generaljournaldetails. Please make sure Validate() returns true before you call Save.");
            }

            // TransactionScopeOption.Suppress runs the audit writes and the save outside any
            // ambient transaction the caller holds, so a rollback of that transaction does not
            // undo them.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // The update audit has to run before the save because it reads the stored row by
                // mId to compare old values with new ones; once the save has run, the old values
                // are gone.
                if (myGeneralJournalDetails.mId != 0) AuditUpdate(myGeneralJournalDetails);
                int result = GeneralJournalDetailsDB.Save(myGeneralJournalDetails);
                // mId is still zero here for a new row, so the insert audit runs only in that case
                // and uses the id the save returned.
                if (myGeneralJournalDetails.mId == 0) AuditInsert(myGeneralJournalDetails, result);

                myGeneralJournalDetails.mId = result;
                scope.Complete();
                return result;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static Int32 Delete(GeneralJournalDetails myGeneralJournalDetails)
        {
            Boolean res;
            // Deletes by mId. On success it writes the audit and returns that id; otherwise it
            // returns 0 and writes no audit.
            res = GeneralJournalDetailsDB.Delete(myGeneralJournalDetails.mId);
            if (res)
            {
                AuditDelete(myGeneralJournalDetails);
                return myGeneralJournalDetails.mId;
            }
            else
                return 0;

        }

        private static void AuditInsert(GeneralJournalDetails myGeneralJournalDetails, int id)
        {
            AuditManager.AuditInsert(false, myGeneralJournalDetails.mUserFullName, (int)TableName.dbo_t_general_journal_details, id, "Insert");
        }
        private static void AuditDelete(GeneralJournalDetails myGeneralJournalDetails)
        {
            AuditManager.AuditDelete(false, myGeneralJournalDetails.mUserFullName, (int)TableName.dbo_t_general_journal_details, myGeneralJournalDetails.mId, "Delete");
        }
        private static void AuditUpdate(GeneralJournalDetails myGeneralJournalDetails)
        {
            // Loads the stored copy through GetItem; GeneralJournalDetailsAudit compares it with
            // the new object, and each entry it returns is saved on its own.
            GeneralJournalDetails oldGeneralJournalDetails = GeneralJournalDetailsManager.GetItem(myGeneralJournalDetails.mId);
            AuditCollection auditCollection = GeneralJournalDetailsAudit.Audit(myGeneralJournalDetails, oldGeneralJournalDetails);
            if (auditCollection != null)
            {
                foreach (BusinessEntities.Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion
        #region [ class GeneralJournalDetailsComparer ]

        /// <summary>
        /// Orders rows by a sort expression such as "Remarks" or "Remarks DESC": a trailing " desc"
        /// in any case reverses the order, and the rest of the expression names the column.
        /// </summary>
        private class GeneralJournalDetailsComparer : IComparer<GeneralJournalDetails>
        {

            private string _sortColumn;

            private bool _reverse;



            public GeneralJournalDetailsComparer(string sortExpression)
            {

                if (string.IsNullOrEmpty(sortExpression))

                {

                    sortExpression = "field_name desc";

                }



                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);



                if (_reverse)

                {

                    // Cuts off the five characters of " desc", so "Remarks DESC", which is 12
                    // characters, becomes "Remarks".
                    _sortColumn = sortExpression.Substring(0, (sortExpression.Length - 5));

                }

                else

                {

                    _sortColumn = sortExpression;

                }

            }



            public int Compare(GeneralJournalDetails x, GeneralJournalDetails y)

            {

                int result = 0;



                switch (_sortColumn.ToUpperInvariant())

                {

                    case "REMARKS":
                    case "FIELD":

                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);

                        break;

                    // Any other column leaves result at 0, so every pair compares as equal and the
                    // sort imposes no order.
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
