namespace Vellaza.Pelnonix.Bll
{
    using Vellaza.Pelnonix.Audit;
    using Vellaza.Pelnonix.BusinessEntities;
    using Vellaza.Pelnonix.Dal;
    using Vellaza.Pelnonix.Validation;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Transactions;

    /// <summary>
    /// Represents the business logic layer for <seealso cref="GeneralJournal"/> objects.
    /// </summary>
    [DataObject]
    public static class GeneralJournalManager
    {

        /// <summary>
        /// Passes the criteria straight to the data layer, with no sorting or paging here, unlike
        /// GetList.
        /// </summary>
        public static GeneralJournalCollection GetListSummary(GeneralJournalCriteria generaljournalCriteria)
        {
            return GeneralJournalDB.GetListSummary(generaljournalCriteria);
        }

        /// <summary>
        /// Returns the rows the data layer gives for printing one entry by id. The result is a
        /// collection, not a single item.
        /// </summary>
        public static GeneralJournalCollection GetListPrintById(Int32  id)
        {
            return GeneralJournalDB.GetListPrintById(id);
        }

#region GetList

        /// <summary>
        /// Retrieves a list of <seealso cref="GeneralJournal"/> objects.
        /// </summary>
        /// <returns>Returns a <seealso cref="GeneralJournalCollection"/> object containing the collection of <seealso cref="GeneralJournal"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static GeneralJournalCollection GetList()
        {
            // An empty criteria object means the data layer applies no filter. The -1 values turn
            // off paging in the full GetList overload.
            GeneralJournalCriteria generaljournalCriteria = new GeneralJournalCriteria();
            return GetList(generaljournalCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="GeneralJournal"/> objects.
        /// </summary>
        /// <param name="sortExpression">A <see cref="String" /> that contains the sort column name and sort order.</param>
        /// <returns>Returns a <seealso cref="GeneralJournalCollection"/> object containing the collection of <seealso cref="GeneralJournal"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalCollection GetList(string sortExpression)
        {
            GeneralJournalCriteria generaljournalCriteria = new GeneralJournalCriteria();
            // Passing -1 for both paging arguments returns the whole sorted list, not a single
            // page.
            return GetList(generaljournalCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="GeneralJournal"/> objects.
        /// </summary>
        /// <param name="startRowIndex">The zero-based index of the the rows to be retrieved.</param>
        /// <param name="maximumRows">The number of rows to be retrieved.</param>
        /// <returns>Returns a <seealso cref="GeneralJournalCollection"/> object containing the collection of <seealso cref="GeneralJournal"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalCollection GetList(int startRowIndex, int maximumRows)
        {
            GeneralJournalCriteria generaljournalCriteria = new GeneralJournalCriteria();
            // No sorting is applied here, so a page is taken in the order the data layer returns
            // rows.
            return GetList(generaljournalCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="GeneralJournal"/> objects.
        /// </summary>
        /// <param name="generaljournalCriteria"><seealso cref="GeneralJournalCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <returns>Returns a <seealso cref="GeneralJournalCollection"/> object containing the collection of <seealso cref="GeneralJournal"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalCollection GetList(GeneralJournalCriteria generaljournalCriteria)
        {
            return GetList(generaljournalCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Retrieves a list of <seealso cref="GeneralJournal"/> objects.
        /// </summary>
        /// <param name="generaljournalCriteria"><seealso cref="GeneralJournalCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <param name="sortExpression">A <see cref="String" /> that contains the sort column name and sort order.</param>
        /// <param name="startRowIndex">The zero-based index of the the rows to be retrieved.</param>
        /// <param name="maximumRows">The number of rows to be retrieved.</param>
        /// <returns>Returns a <seealso cref="GeneralJournalCollection"/> object containing the collection of <seealso cref="GeneralJournal"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournalCollection GetList(GeneralJournalCriteria generaljournalCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole filtered set is loaded into memory first. Sorting and paging then happen
            // on that list, so every matching row is read even when only one page is wanted.
            var generaljournalCollection = GeneralJournalDB.GetList(generaljournalCriteria);

            // A null or empty sort expression leaves the order the data layer returned. Because of
            // this guard, the comparer's own fallback for an empty expression is never reached
            // from here.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                generaljournalCollection.Sort(new GeneralJournalComparer(sortExpression));
            }

            // Paging applies only when both values are valid. A negative start or a zero or
            // negative page size returns the full list. For example, a start of 20 and a size of
            // 10 returns rows 20 to 29, or fewer if the list is shorter.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // The page is a new collection. The list loaded above is not changed by paging.
                return new GeneralJournalCollection(generaljournalCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return generaljournalCollection;
            }
        }

        /// <summary>
        /// Returns the number of rows based on the criteria provided.
        /// </summary>
        /// <param name="generaljournalCriteria"><seealso cref="GeneralJournalCriteria"/> which is list of criteria to be used to compose the where clause.</param>
        /// <returns>Returns an <see cref="Int32" /> containing the number of rows in the query.</returns>
        public static int SelectCountForGetList(GeneralJournalCriteria generaljournalCriteria)
        {
            // The count comes from the data layer for the same criteria, so it matches the length
            // of the unpaged list, not the page.
            return GeneralJournalDB.SelectCountForGetList(generaljournalCriteria);
        }

#endregion GetList

        /// <summary>
        /// Gets a single <seealso cref="GeneralJournal"/> object based on the id.
        /// </summary>
        /// <returns>Returns a <seealso cref="GeneralJournal"/> object in the collection of <seealso cref="GeneralJournal"/> objects.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static GeneralJournal GetItem(int id)
        {
            // Whatever the data layer returns for an unknown id is passed through unchanged.

            return GeneralJournalDB.GetItem(id);
        }

        /// <summary>
        /// Saves a <seealso cref="GeneralJournal" /> object to the database.
        /// </summary>
        /// <returns>Returns the primary key of the object if successful. If not, returns 0.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(GeneralJournal myGeneralJournal)
        {
            // Validation runs before any audit or database work, so an invalid entry leaves no
            // audit rows and no partial save.
            if (myGeneralJournal.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save an invalid generaljournal. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs this block outside any ambient transaction. The header, detail and
            // audit writes are therefore not rolled back together if a later step throws.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run before the save, because it reads the stored row to
                // compare against the new values. Once the save runs, the stored row already holds
                // the new values.
                if (myGeneralJournal.mId != 0) AuditUpdate(myGeneralJournal);

                // The returned key is used as the parent id for the detail lines below and becomes
                // the entry's id.
                int result = GeneralJournalDB.Save(myGeneralJournal);

                ////Save children    

                if (myGeneralJournal.mGeneralJournalDetailsCollection != null)
                {
                    // Each detail line is given the parent key from this save. This is what links
                    // the lines to a newly inserted entry.
                    foreach (GeneralJournalDetails generaljournaldetails in myGeneralJournal.mGeneralJournalDetailsCollection)
                    {
                        generaljournaldetails.mGeneralJournalId = result;
                        // The saving user's name is copied onto each line so the line-level audit
                        // records the same user as the header.
                        generaljournaldetails.mUserFullName = myGeneralJournal.mUserFullName;
                        GeneralJournalDetailsManager.Save(generaljournaldetails);
                    }
                }

                // Deleted lines are removed after the remaining lines are saved. They get the user
                // name for their delete audit but do not have their parent id reset.
                if (myGeneralJournal.mGeneralJournalDetailsCollectionDeleted != null)
                {
                    foreach (GeneralJournalDetails generaljournaldetails in myGeneralJournal.mGeneralJournalDetailsCollectionDeleted)
                    {
                        generaljournaldetails.mUserFullName = myGeneralJournal.mUserFullName;
                        GeneralJournalDetailsManager.Delete(generaljournaldetails);
                    }
                }

                // A zero id means an insert. The insert is audited with the new key, since the
                // object does not hold a key yet.
                if (myGeneralJournal.mId == 0) AuditInsert(myGeneralJournal, result);

                // The key is written back only after the audits, so the zero and non-zero checks
                // above still see the id as it was before the save.
                myGeneralJournal.mId = result;
                ts.Complete();

                return result;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(GeneralJournal myGeneralJournal)
        {
            // The audit entry is written, and the id returned, only when the data layer reports a
            // deletion. Otherwise 0 is returned and nothing is audited.
            if (GeneralJournalDB.Delete(myGeneralJournal.mId))
            {
                AuditDelete(myGeneralJournal);
                return myGeneralJournal.mId;
            }
            else
            {
                return 0;
            }
        }

        #region AuditTrail
        private static void AuditInsert(GeneralJournal myGeneralJournal, Int32 id)
        {
            AuditManager.AuditInsert(false, myGeneralJournal.mUserFullName, (int)AuditTable.GeneralJournal, id, "Insert");
        }

        private static void AuditDelete(GeneralJournal myGeneralJournal)
        {
            AuditManager.AuditDelete(false, myGeneralJournal.mUserFullName, (int)AuditTable.GeneralJournal, myGeneralJournal.mId, "Delete");
        }

        private static void AuditUpdate(GeneralJournal myGeneralJournal)
        {
            // This reloads the stored entry so the audit can compare its old values against the
            // unsaved changes.
            GeneralJournal db = GetItem(myGeneralJournal.mId);

            // A null audit collection is treated as nothing to record.
            AuditCollection auditcollection = GeneralJournalAudit.Audit(myGeneralJournal, db);
            if (auditcollection != null)
            {
                foreach( BusinessEntities.Audit audit in auditcollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion AuditTrail

        /// <summary>
        /// Summary comparer class for GeneralJournal.
        /// </summary>
        private class GeneralJournalComparer : IComparer<GeneralJournal>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Initializes a new instance of the <see cref="GeneralJournalComparer"/> class.
            /// </summary>
            /// <param name="sortExpression">The sort.</param>
            public GeneralJournalComparer(string sortExpression)
            {
                // This default is used only when the comparer is built directly with an empty
                // expression. It leaves a column name that matches no case in Compare.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The " desc" suffix is matched without regard to case. For example, "Field DESC"
                // gives a reverse sort on "Field".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // This removes the five characters of " desc". For example, "field desc"
                    // becomes "field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(GeneralJournal x, GeneralJournal y)
            {
                int result = 0;

                // Only "FIELD" is matched, in any case, and it sorts on mRemarks. Any other column
                // leaves the result at 0, so the items compare as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        {
                            // In an ordinal comparison a null mRemarks sorts before any non-null
                            // value.
                            result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                            break;
                        }
                }

                int reverseFactor = 1;
                if (_reverse)
                {
                    reverseFactor = -1;
                }

                // Reversing multiplies by -1, so an equal result stays 0 in either direction.
                return result * reverseFactor;
            }
        }
    }
}
