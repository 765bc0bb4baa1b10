/*
 * Manages detail lines of non-conforming-material records: reads go through
 * NonConfirmingMaterialsDetailDB, and each write is paired with an audit entry. All GetList
 * overloads end in the four-argument version, which loads every matching row, can sort them with
 * the nested comparer, and then slices out one page in memory. Save rejects entities that fail
 * Validate, audits changes against the stored row before an update or adds an Added entry after an
 * insert, and copies the returned id back. NonConfirmingMaterialsManager.Save calls Save and
 * Delete for each line, after it sets the parent id and user. Delete audits only when the data
 * layer confirms the removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// The DataObject and DataObjectMethod attributes expose these static methods to design-time
    /// data-source tooling, and true marks the default Select, Update and Delete.
    /// </summary>
    [DataObject]
    public static class NonConfirmingMaterialsDetailManager
    {
        #region Query
        #region GetList
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static NonConfirmingMaterialsDetailCollection GetList()
        {
            NonConfirmingMaterialsDetailCriteria nonconfirmingmaterialsdetailCriteria = new NonConfirmingMaterialsDetailCriteria();
            return GetList(nonconfirmingmaterialsdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsDetailCollection GetList(string sortExpression)
        {
            NonConfirmingMaterialsDetailCriteria nonconfirmingmaterialsdetailCriteria = new NonConfirmingMaterialsDetailCriteria();
            return GetList(nonconfirmingmaterialsdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            NonConfirmingMaterialsDetailCriteria nonconfirmingmaterialsdetailCriteria = new NonConfirmingMaterialsDetailCriteria();
            return GetList(nonconfirmingmaterialsdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsDetailCollection GetList(NonConfirmingMaterialsDetailCriteria nonconfirmingmaterialsdetailCriteria)
        {
            return GetList(nonconfirmingmaterialsdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Sorting runs before paging, so a page is a slice of the sorted list. Both happen in
        /// memory on everything the criteria matched. Paging needs startRowIndex of 0 or more and
        /// maximumRows above 0, otherwise the whole list is returned. Example: start 0 and max 25
        /// return the first 25 lines, and start 50 and max 25 return positions 50 to 74.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsDetailCollection GetList(NonConfirmingMaterialsDetailCriteria nonconfirmingmaterialsdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            NonConfirmingMaterialsDetailCollection nonconfirmingmaterialsdetailCollection = NonConfirmingMaterialsDetailDB.GetList(nonconfirmingmaterialsdetailCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                nonconfirmingmaterialsdetailCollection.Sort(new NonConfirmingMaterialsDetailComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new NonConfirmingMaterialsDetailCollection(
                    nonconfirmingmaterialsdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return nonconfirmingmaterialsdetailCollection;
        }

        #endregion

        #region SelectCountForGetList
        /// <summary>
        /// Asks the data layer for the total count under the same criteria, because GetList may
        /// return only one page of it.
        /// </summary>
        public static int SelectCountForGetList(NonConfirmingMaterialsDetailCriteria nonconfirmingmaterialsdetailCriteria)
        {
            return NonConfirmingMaterialsDetailDB.SelectCountForGetList(nonconfirmingmaterialsdetailCriteria);
        }
        #endregion

        #region GetItem
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsDetail GetItem(int id)
        {
            return NonConfirmingMaterialsDetailDB.GetItem(id);
        }
        #endregion
        #endregion
        #region Transaction
        #region Save
        /// <summary>
        /// Throws InvalidSaveOperationException on failed validation. When this runs from the
        /// parent's Save, the parent row is already stored by then.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(NonConfirmingMaterialsDetail myNonConfirmingMaterialsDetail)
        {
            // validate the entity
            if (!myNonConfirmingMaterialsDetail.Validate())
            {
                // invalid
                throw new InvalidSaveOperationException("Can't save an invalid nonconfirmingmaterialsdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the audit and save outside any ambient transaction, so each write
            // commits on its own and a failure part way leaves earlier writes in place.
            using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A non-zero mId means an existing row, and its audit has to come first because
                // AuditUpdate reads the stored version to compare against.
                if (myNonConfirmingMaterialsDetail.mId != 0)
                    AuditUpdate(myNonConfirmingMaterialsDetail);

                int id = NonConfirmingMaterialsDetailDB.Save(myNonConfirmingMaterialsDetail);

                // mId is not yet overwritten here, so 0 still marks an insert, and the new id is
                // taken from the save's return value.
                if (myNonConfirmingMaterialsDetail.mId == 0)
                    AuditInsert(myNonConfirmingMaterialsDetail, id);

                // Copy back value to business entity
                myNonConfirmingMaterialsDetail.mId = id;

                ts.Complete();

                return id;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Returns the deleted line's id, or 0 if the data layer removed nothing, in which case no
        /// audit entry is written. The user recorded is the one on the entity, which the parent's
        /// Save sets before calling.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(NonConfirmingMaterialsDetail myNonConfirmingMaterialsDetail)
        {
            // Delete record
            if (NonConfirmingMaterialsDetailDB.Delete(myNonConfirmingMaterialsDetail.mId))
            {
                // Audit Delete
                AuditDelete(myNonConfirmingMaterialsDetail);
                return myNonConfirmingMaterialsDetail.mId;
            }

            return 0;
        }
        #endregion
        #endregion
        #region Private Methods
        /// <summary>
        /// Records an Added entry for the new row, keyed by the id returned from the save and by
        /// the line's user.
        /// </summary>
        private static void AuditInsert(NonConfirmingMaterialsDetail myNonConfirmingMaterialsDetail, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myNonConfirmingMaterialsDetail.mUserId;
            myAudit.mTableId = (short)Tables.NonconfirmingMaterialsDetail;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditActions.Added;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Records a Deleted entry keyed by the removed row's own id.
        /// </summary>
        private static void AuditDelete(NonConfirmingMaterialsDetail myNonConfirmingMaterialsDetail)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myNonConfirmingMaterialsDetail.mUserId;
            myAudit.mTableId = (short)Tables.NonconfirmingMaterialsDetail;
            myAudit.mRowId = myNonConfirmingMaterialsDetail.mId;
            myAudit.mActionId = (byte)AuditActions.Deleted;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Loads the stored line and lets NonConfirmingMaterialsDetailAudit build audit entries
        /// from old and new. Each is saved through AuditManager, and a null result records nothing.
        /// </summary>
        private static void AuditUpdate(NonConfirmingMaterialsDetail myNonConfirmingMaterialsDetail)
        {
            NonConfirmingMaterialsDetail prevInstance = GetItem(myNonConfirmingMaterialsDetail.mId);
            AuditCollection auditCollection = NonConfirmingMaterialsDetailAudit.Audit(myNonConfirmingMaterialsDetail, prevInstance);

            if (auditCollection != null)
            {
                foreach (Audit item in auditCollection)
                {
                    AuditManager.Save(item);
                }
            }
}
        #endregion
        #region NonConfirmingMaterialsDetail NonConfirmingMaterialsDetailComparer
        private class NonConfirmingMaterialsDetailComparer: IComparer<NonConfirmingMaterialsDetail>
        {
            string _sortColumn;
            bool _reverse;

            public NonConfirmingMaterialsDetailComparer(string sortExpression)
            {
                // Falls back to a fixed expression when none is given. GetList only builds the
                // comparer for a non-empty expression, so this default is not reached from there.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Detects a trailing " desc" in any case and removes those five characters.
                // Example: "mQty desc" gives _reverse true and _sortColumn "mQty".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",System.StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5):sortExpression;
            }

            #region IComparer<NonConfirmingMaterialsDetail> Members
            public int Compare(NonConfirmingMaterialsDetail x, NonConfirmingMaterialsDetail y)
            {
                int returnValue = 0;
                string sortColumn = _sortColumn.ToLowerInvariant();

                // Negates the result when descending was requested, so one comparison serves both
                // orders.
                returnValue *= (_reverse) ? -1 : 1;
                return returnValue;
            }
            #endregion
        }
        #endregion
    }
}
