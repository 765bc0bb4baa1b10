/*
 * Provides the business-layer entry points for Personnel records, exposed to data-bound controls
 * through the DataObject attributes. Every read goes through the one full GetList overload, which
 * fetches from Dal.PersonnelDB, sorts with the nested comparer when given a sort expression, then
 * pages in memory; the shorter overloads only fill in defaults. Save and Delete write through the
 * data layer and record audit rows. Save requires Validate to pass and reads the stored copy
 * before an update so the audit can compare old and new values.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class PersonnelManager
    {

        #region Comparer Class

        /// <summary>
        /// Splits a sort expression such as "name desc" into a column name and a direction flag;
        /// when the flag is set, Compare multiplies its result by -1.
        /// </summary>
        private class PersonnelComparer : IComparer<Personnel>
        {
            private string _sortColumn;
            private bool _reverse;

            public PersonnelComparer(string sortExpression)
            {
                // Covers a null or empty argument; GetList itself never passes one, because it
                // builds a comparer only for a non-empty expression.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "Name DESC" and "name desc" both set _reverse;
                // a bare "desc" with no leading space does not.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                    StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Removes the five characters of " desc", so "name desc" (9 characters)
                    // becomes "name".
                    _sortColumn = sortExpression.Substring(0,
                        sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(Personnel x, Personnel y)
            {
                int result = 0;

                int reverseDiff = 1;
                if (_reverse)
                {
                    reverseDiff = -1;
                }

                return result * reverseDiff;
            }
        }

        #endregion

        #region GetList

        /// <summary>
        /// Default Select method: it passes an empty criteria object, no sort, and -1 for both
        /// paging values, which turns paging off.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PersonnelCollection GetList()
        {
            PersonnelCriteria myCriteria = new PersonnelCriteria();
            return GetList(myCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PersonnelCollection GetList(string sortExpression)
        {
            PersonnelCriteria myCriteria = new PersonnelCriteria();
            return GetList(myCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PersonnelCollection GetList(int startRowIndex, int maximumRows)
        {
            PersonnelCriteria myCriteria = new PersonnelCriteria();
            return GetList(myCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PersonnelCollection GetList(PersonnelCriteria personnelCriteria)
        {
            return GetList(personnelCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Loads every row matching the criteria, then sorts and pages in memory, so the whole
        /// result set is read even when only one page is shown. Paging applies only when
        /// startRowIndex is zero or more and maximumRows is above zero. For example, start 10 and
        /// max 5 return the items at positions 10 to 14, fewer near the end, and an empty
        /// collection when start is past the last item. Otherwise the data-layer collection is
        /// returned as is.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PersonnelCollection GetList(PersonnelCriteria personnelCriteria, 
            string sortExpression, int startRowIndex, int maximumRows)
        {
            PersonnelCollection personnels = Dal.PersonnelDB.GetList(personnelCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                personnels.Sort(new PersonnelComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PersonnelCollection(
                    personnels.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return personnels;
        }

        /// <summary>
        /// The count comes straight from the data layer for the same criteria, so a pager can size
        /// itself without loading any rows.
        /// </summary>
        public static int SelectCountForGetList(PersonnelCriteria personnelCriteria)
        {
            return Dal.PersonnelDB.SelectCountForGetList(personnelCriteria);
        }

        #endregion

        #region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Personnel GetItem(int id)
        {
            return Dal.PersonnelDB.GetItem(id);
        }

        #endregion

        #region SaveItem

        /// <summary>
        /// Throws InvalidSaveOperationException when Validate returns false. An mId of 0 marks a
        /// new row; any other value is saved as an update of that id, and the new id is returned
        /// and written back to the object.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Personnel myPersonnel)
        {
            if (!myPersonnel.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save an invalid personnel. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the audit and save calls outside any ambient transaction the caller
            // may hold.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit has to run before the save, because it reads the stored row to
                // compare with the incoming values; after the save the stored row would already
                // match.
                if (myPersonnel.mId != 0) AuditUpdate(myPersonnel);
                int id = Dal.PersonnelDB.Save(myPersonnel);

                // mId is tested before it is overwritten below, so only new rows get an insert
                // audit row, keyed by the id the data layer returned.
                if (myPersonnel.mId == 0) AuditInsert(myPersonnel, id);

                myPersonnel.mId = id;

                ts.Complete();
                return id;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Returns the deleted id, or 0 when the data layer reports that nothing was deleted; the
        /// delete audit row is written only on success.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Personnel myPersonnel)
        {
            if (Dal.PersonnelDB.Delete(myPersonnel.mId))
            {
                AuditDelete(myPersonnel);
                return myPersonnel.mId;
            }
            return 0;
        }

        #endregion

        #region Audit

        private static void AuditInsert(Personnel myPersonnel, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myPersonnel.mUserId;
            myAudit.mTableId = (int)Tables.syBa_Personnel;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Actions.Insert;
            Dal.AuditDB.Save(myAudit);
        }

        private static void AuditDelete(Personnel myPersonnel)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myPersonnel.mUserId;
            myAudit.mTableId = (int)Tables.syBa_Personnel;
            myAudit.mRowId = myPersonnel.mId;
            myAudit.mActionId = (byte)Actions.Delete;
            Dal.AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Passes the incoming object first and the stored one second to
        /// Audit.PersonnelAudit.Audit. A null result means there is nothing to record; otherwise
        /// each entry is saved through AuditManager.Save.
        /// </summary>
        private static void AuditUpdate(Personnel myPersonnel)
        {  
            Personnel obj = Bll.PersonnelManager.GetItem(myPersonnel.mId);
            AuditCollection objAudit = Audit.PersonnelAudit.Audit(myPersonnel, obj);

            if (objAudit != null)
            {
                foreach (BusinessEntities.Audit audit in objAudit)
                {
                    AuditManager.Save(audit);
                }
            }
        }

        #endregion

    }


}
