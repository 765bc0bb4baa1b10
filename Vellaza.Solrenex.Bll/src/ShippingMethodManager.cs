/*
 * Serves shipping methods to data-bound callers through the same list, count, get, save and delete
 * pattern. Every list overload fills in defaults and hands off to the full GetList. That method
 * loads all matching rows from ShippingMethodDB, sorts them in memory with ShippingMethodComparer
 * and pages them with Skip/Take. Save audits an update before writing, because the audit reads the
 * stored row, and audits an insert after writing, because it needs the new id. Delete writes an
 * audit entry only when the database reports success.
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
    /// <summary>
    /// DataObject lets data-source designers find this class, and each DataObjectMethod flag set to
    /// true marks the default method for its kind of operation.
    /// </summary>
    [DataObject]
    public static class ShippingMethodManager
    {
        #region ------------------ Select ------------------
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ShippingMethodCollection GetList()
        {
            ShippingMethodCriteria myShippingMethodCriteria = new ShippingMethodCriteria();
            return GetList(myShippingMethodCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ShippingMethodCollection GetList(string sortExpression)
        {
            ShippingMethodCriteria myShippingMethodCriteria = new ShippingMethodCriteria();
            return GetList(myShippingMethodCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ShippingMethodCollection GetList(int startRowIndex, int maximumRows)
        {
            ShippingMethodCriteria myShippingMethodCriteria = new ShippingMethodCriteria();
            return GetList(myShippingMethodCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ShippingMethodCollection GetList(ShippingMethodCriteria shippingMethodCriteria)
        {
            return GetList(shippingMethodCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ShippingMethodCollection GetList(ShippingMethodCriteria shippingMethodCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are fetched first; the sort and page steps below work on this
            // in-memory collection.
            ShippingMethodCollection myShippingMethodCollection = ShippingMethodDB.GetList(shippingMethodCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                myShippingMethodCollection.Sort(new ShippingMethodComparer(sortExpression));
            }

            // Paging needs a non-negative start and a positive size; startRowIndex 0 with
            // maximumRows 25 returns the first 25 rows, and -1 for either value returns
            // everything.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new ShippingMethodCollection(myShippingMethodCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return myShippingMethodCollection;
        }

        /// <summary>
        /// Gives the full row count for the criteria, which a pager needs because GetList returns
        /// only one page.
        /// </summary>
        public static int SelectCountForGetList(ShippingMethodCriteria shippingMethodCriteria)
        {
            return ShippingMethodDB.SelectCountForGetList(shippingMethodCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ShippingMethod GetItem(int id)
        {
            return ShippingMethodDB.GetItem(id);

        }

        #endregion ------------------ Select ---------------

        #region ------------------ Insert / Update ------------
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ShippingMethod myShippingMethod)
        {
            // Validation must pass before any database or audit call; otherwise the save is
            // refused with an exception.
            if (!myShippingMethod.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid producttracking. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the enclosed calls outside any ambient transaction the caller may have
            // open.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // An existing record is audited before the write, because AuditUpdate compares the
                // incoming values with the row as it is still stored.
                if (myShippingMethod.mId != 0)
                    AuditUpdate(myShippingMethod);


                // Returns the record's id, which for a new record is the generated one.
                int myRecordId = ShippingMethodDB.Save(myShippingMethod);

                // mId is still the caller's value here, so 0 means this call inserted the row, and
                // the insert audit takes the id just returned.
                if (myShippingMethod.mId == 0)
                    AuditInsert(myShippingMethod, myRecordId);

                // The caller's object takes the saved id only after both audit checks have used
                // the original mId.
                myShippingMethod.mId = myRecordId;
                myScope.Complete();
                return myRecordId;
            }
        }

        #endregion ------------------- Insert / Update ---------

        #region ----------------- Delete ---------------
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ShippingMethod myShippingMethod)
        {
            // Returns the deleted id on success or 0 otherwise; the audit row is written only on
            // success.
            if (ShippingMethodDB.Delete(myShippingMethod.mId))
            {
                AuditDelete(myShippingMethod);
                return myShippingMethod.mId;
            }
            return 0;
        }
        #endregion ----------- Delete ----------------------

        #region ------------------- Protected - Audit ----------
        /// <summary>
        /// Writes one insert audit row directly through AuditDB, using the id returned by the save
        /// because the object's mId is still 0 at that point.
        /// </summary>
        private static void AuditInsert(ShippingMethod myShippingMethod, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myShippingMethod.mUserId;
            myAudit.mTableId = (short)Tables.ShippingMethod;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Actions.Insert;
            AuditDB.Save(myAudit);
        }


        private static void AuditDelete(ShippingMethod myShippingMethod)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myShippingMethod.mUserId;
            myAudit.mTableId = (short)Tables.ShippingMethod;
            myAudit.mRowId = myShippingMethod.mId;
            myAudit.mActionId = (byte)Actions.Delete;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Reloads the stored row and diffs it against the incoming object; each resulting entry
        /// goes through AuditManager.AuditSave, and a null collection saves nothing.
        /// </summary>
        private static void AuditUpdate(ShippingMethod myShippingMethod)
        {
            ShippingMethod myShippingMethodTemp = GetItem(myShippingMethod.mId);
            AuditCollection myAuditCollection = ShippingMethodAudit.Audit(myShippingMethod, myShippingMethodTemp);

            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                    AuditManager.AuditSave(false, myAudit);
            }
        }

        #endregion ------------- Protected - Audit ----------

        /// <summary>
        /// Parses a sort expression of a column name with an optional trailing " desc" into a
        /// column and a direction.
        /// </summary>
        private class ShippingMethodComparer : IComparer<ShippingMethod>
        {
            private string _sortColumn;
            private bool _reverse;

            public ShippingMethodComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // An expression such as "mName desc" sets _reverse, and dropping the five
                // characters of " desc" leaves "mName" as the column.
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
            public int Compare(ShippingMethod x, ShippingMethod y)
            {
                int returnValue = 0;

                // A reverse sort negates the result so that the ascending order is flipped.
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
