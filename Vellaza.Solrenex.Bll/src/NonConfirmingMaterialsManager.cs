/*
 * Saves, deletes and reads non-conforming-material headers together with their detail lines, audit
 * rows, user messages and notification logs. Reads go through NonConfirmingMaterialsDB. All
 * GetList overloads end in the four-argument version, which sorts and pages the full result in
 * memory. Save validates the header and writes it. It then pushes each current detail line through
 * NonConfirmingMaterialsDetailManager.Save with the header's new id and user, and deletes the
 * lines marked for removal. After that it logs cancel or post notifications and copies the id
 * back. Delete removes only the header row and audits it when the removal succeeds.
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
    /// data-source tooling, with true marking the default method of each kind.
    /// </summary>
    [DataObject]
    public static class NonConfirmingMaterialsManager
    {
        #region Query
        #region GetList
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static NonConfirmingMaterialsCollection GetList()
        {
            NonConfirmingMaterialsCriteria nonconfirmingmaterialsCriteria = new NonConfirmingMaterialsCriteria();
            return GetList(nonconfirmingmaterialsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsCollection GetList(string sortExpression)
        {
            NonConfirmingMaterialsCriteria nonconfirmingmaterialsCriteria = new NonConfirmingMaterialsCriteria();
            return GetList(nonconfirmingmaterialsCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsCollection GetList(int startRowIndex, int maximumRows)
        {
            NonConfirmingMaterialsCriteria nonconfirmingmaterialsCriteria = new NonConfirmingMaterialsCriteria();
            return GetList(nonconfirmingmaterialsCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsCollection GetList(NonConfirmingMaterialsCriteria nonconfirmingmaterialsCriteria)
        {
            return GetList(nonconfirmingmaterialsCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// The criteria filter in the data layer, then the full result is sorted and paged here.
        /// Sorting comes before the slice, so pages follow the sort. Paging needs startRowIndex of
        /// 0 or more and maximumRows above 0, otherwise everything is returned. Example: start 10
        /// and max 5 give positions 10 to 14.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterialsCollection GetList(NonConfirmingMaterialsCriteria nonconfirmingmaterialsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            NonConfirmingMaterialsCollection nonconfirmingmaterialsCollection = NonConfirmingMaterialsDB.GetList(nonconfirmingmaterialsCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                nonconfirmingmaterialsCollection.Sort(new NonConfirmingMaterialsComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new NonConfirmingMaterialsCollection(
                    nonconfirmingmaterialsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return nonconfirmingmaterialsCollection;
        }

        #endregion

        #region SelectCountForGetList
        /// <summary>
        /// Gives the total number of headers under the criteria, for pagers that show one GetList
        /// page at a time.
        /// </summary>
        public static int SelectCountForGetList(NonConfirmingMaterialsCriteria nonconfirmingmaterialsCriteria)
        {
            return NonConfirmingMaterialsDB.SelectCountForGetList(nonconfirmingmaterialsCriteria);
        }
        #endregion

        #region GetItem
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NonConfirmingMaterials GetItem(int id)
        {
            return NonConfirmingMaterialsDB.GetItem(id);
        }
        #endregion
        #endregion

        #region Transaction
        #region Save
        /// <summary>
        /// Throws InvalidSaveOperationException when the header fails Validate, before anything is
        /// written.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(NonConfirmingMaterials myNonConfirmingMaterials)
        {
            // validate the entity
            if (!myNonConfirmingMaterials.Validate())
            {
                // invalid
                throw new InvalidSaveOperationException("Can't save an invalid nonconfirmingmaterials. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps every write below, including the nested detail saves, out of any
            // ambient transaction. Each call commits on its own, so an exception part way, such as
            // an invalid detail line, leaves the header and earlier lines stored.
            using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // For an existing header, the change message and the audit run before the save,
                // because AuditUpdate re-reads the stored row to compare against it.
                if (myNonConfirmingMaterials.mId != 0)
                {
                    MessageUtil.TransactChanged(myNonConfirmingMaterials.mNumber);
                    AuditUpdate(myNonConfirmingMaterials);
                }

                int id = NonConfirmingMaterialsDB.Save(myNonConfirmingMaterials);

                // Each line gets the id returned by the save, which for a new header is the only
                // id available, and the header's user, so the line's audit entries carry it.
                if (myNonConfirmingMaterials.mNonConfirmingMaterialsDetailCollection != null)
                {
                    foreach (NonConfirmingMaterialsDetail item in myNonConfirmingMaterials.mNonConfirmingMaterialsDetailCollection)
                    {
                        item.mNcmId = id;
                        item.mUserId = myNonConfirmingMaterials.mUserId;
                        NonConfirmingMaterialsDetailManager.Save(item);
                    }
                }

                // The header's user is set on each removed line before
                // NonConfirmingMaterialsDetailManager.Delete, so the Deleted audit entry records
                // who removed it. A line the data layer does not find is silently skipped.
                if (myNonConfirmingMaterials.mDeletedNonConfirmingMaterialsDetailCollection != null)
                {
                    foreach (NonConfirmingMaterialsDetail item in myNonConfirmingMaterials.mDeletedNonConfirmingMaterialsDetailCollection)
                    {
                        item.mUserId = myNonConfirmingMaterials.mUserId;
                        NonConfirmingMaterialsDetailManager.Delete(item);
                    }
                }

                // A cancel notification is logged on every save while mCancelledBy is non-empty,
                // not only the save that first sets it.
                if (!string.IsNullOrEmpty(myNonConfirmingMaterials.mCancelledBy))
                    NotificationLogsDB.SaveNotif(myNonConfirmingMaterials.mUserId, id,
                        string.Format(@"{0} {1}", myNonConfirmingMaterials.mNumber, NotificationLogsMessages.transaction_cancelled),
                        Modules.NonconfirmingMaterials.ToString(), NotificationLogsMessages.transaction);

                // mId still holds the caller's value, so 0 means this save was an insert.
                if (myNonConfirmingMaterials.mId == 0)
                {
                    AuditInsert(myNonConfirmingMaterials, id);
                    // The number for the message and the posted notification is read back from the
                    // stored row by the new id, not taken from the entity passed in.
                    NonConfirmingMaterials myNCM = GetItem(id);
                    MessageUtil.TransactSaved(myNCM.mNumber);

                    NotificationLogsDB.SaveNotif(myNonConfirmingMaterials.mUserId, id,
                        string.Format(@"{0} {1}", myNCM.mNumber, NotificationLogsMessages.transaction_posted),
                        Modules.NonconfirmingMaterials.ToString(), NotificationLogsMessages.transaction);
                }

                // Copy back value to business entity
                myNonConfirmingMaterials.mId = id;

                ts.Complete();

                return id;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Removes only the header row and returns its id, or 0 if the data layer removed nothing.
        /// Detail lines are not touched here, and no audit entry is written on failure.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(NonConfirmingMaterials myNonConfirmingMaterials)
        {
            // Delete record
            if (NonConfirmingMaterialsDB.Delete(myNonConfirmingMaterials.mId))
            {
                // Audit Delete
                AuditDelete(myNonConfirmingMaterials);
                return myNonConfirmingMaterials.mId;
            }

            return 0;
        }
        #endregion
        #endregion

        #region Private Methods
        /// <summary>
        /// Records an Added entry keyed by the id returned from the save.
        /// </summary>
        private static void AuditInsert(NonConfirmingMaterials myNonConfirmingMaterials, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myNonConfirmingMaterials.mUserId;
            myAudit.mTableId = (short)Tables.NonconfirmingMaterials;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditActions.Added;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Records a Deleted entry keyed by the header's own id.
        /// </summary>
        private static void AuditDelete(NonConfirmingMaterials myNonConfirmingMaterials)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myNonConfirmingMaterials.mUserId;
            myAudit.mTableId = (short)Tables.NonconfirmingMaterials;
            myAudit.mRowId = myNonConfirmingMaterials.mId;
            myAudit.mActionId = (byte)AuditActions.Deleted;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Loads the stored header and lets NonConfirmingMaterialsAudit build audit entries from
        /// old and new. Each is saved through AuditManager, and a null result records nothing.
        /// </summary>
        private static void AuditUpdate(NonConfirmingMaterials myNonConfirmingMaterials)
        {
            NonConfirmingMaterials prevInstance = GetItem(myNonConfirmingMaterials.mId);
            AuditCollection auditCollection = NonConfirmingMaterialsAudit.Audit(myNonConfirmingMaterials, prevInstance);

            if (auditCollection != null)
            {
                foreach (Audit item in auditCollection)
                {
                    AuditManager.Save(item);
                }
            }
        }
        #endregion
        #region NonConfirmingMaterials NonConfirmingMaterialsComparer
        private class NonConfirmingMaterialsComparer : IComparer<NonConfirmingMaterials>
        {
            string _sortColumn;
            bool _reverse;

            public NonConfirmingMaterialsComparer(string sortExpression)
            {
                // Uses a fixed default when no expression is given. GetList never passes an empty
                // one, so this is only reached by other callers.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Detects a trailing " desc" in any letter case and cuts those five characters
                // off. Example: "mNumber DESC" gives _reverse true and _sortColumn "mNumber".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",System.StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5):sortExpression;
            }

            #region IComparer<NonConfirmingMaterials> Members
            public int Compare(NonConfirmingMaterials x, NonConfirmingMaterials y)
            {
                int returnValue = 0;
                string sortColumn = _sortColumn.ToLowerInvariant();

                // The sign is flipped for descending order, so one comparison covers both
                // directions.
                returnValue *= (_reverse) ? -1 : 1;
                return returnValue;
            }
            #endregion
        }
        #endregion
    }
}
