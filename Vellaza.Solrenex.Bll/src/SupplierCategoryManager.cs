/*
 * Exposes supplier categories to data-bound pages. Every GetList overload fills in default
 * criteria and forwards to the four-argument GetList, which loads matching rows from
 * SupplierCategoryDB, optionally sorts them and then cuts out one page in memory. Save validates
 * the category and, for an existing row, audits the update from the stored before-values. It then
 * writes the row, saves or deletes its detail rows under the returned id, and audits an insert
 * last. Delete removes the row and writes a delete audit only when the data layer reports success.
 */
#region System Using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Transactions;
#endregion System Using

#region Solrenex/Pelnonix Using
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
#endregion Solrenex/Pelnonix Using

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;
    /// <summary>
    /// DataObject and the DataObjectMethod attributes let design-time data source controls discover
    /// these static methods; the true flag marks the default method for select, update and delete.
    /// </summary>
    [DataObject]
    public static class SupplierCategoryManager
    {
        /// <summary>
        /// Returns all categories that match empty criteria, unsorted and unpaged; passing -1 for
        /// both paging arguments turns paging off in the full GetList.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SupplierCategoryCollection GetList()
        {
            SupplierCategoryCriteria supplierCategoryCriteria = new SupplierCategoryCriteria();
            return GetList(supplierCategoryCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryCollection GetList(string sortExpression)
        {
            SupplierCategoryCriteria supplierCategoryCriteria = new SupplierCategoryCriteria();
            return GetList(supplierCategoryCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Pages without a filter or sort; for example, startRowIndex 20 and maximumRows 10 yields
        /// items 20 to 29 of the loaded list.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryCollection GetList(int startRowIndex, int maximumRows)
        {
            SupplierCategoryCriteria supplierCategoryCriteria = new SupplierCategoryCriteria();
            return GetList(supplierCategoryCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryCollection GetList(SupplierCategoryCriteria supplierCategoryCriteria)
        {
            return GetList(supplierCategoryCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Filtering is left to the data layer, but sorting and paging run in memory over the whole
        /// result, so each page request loads every matching row first.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryCollection GetList(SupplierCategoryCriteria supplierCategoryCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            SupplierCategoryCollection supplierCategoryColl = SupplierCategoryDB.GetList(supplierCategoryCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                supplierCategoryColl.Sort(new SupplierCategoryComparer(sortExpression));
            }
            // Paging needs both conditions: a negative start or a zero maximum returns the full
            // collection. A start past the end yields an empty collection, and a short last page
            // holds only the remaining rows.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SupplierCategoryCollection(supplierCategoryColl.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return supplierCategoryColl;
            }
        }

        /// <summary>
        /// Counts matching rows for the same criteria without sorting or paging, so a pager can
        /// size itself while GetList returns only one page.
        /// </summary>
        public static int SelectCountForGetList(SupplierCategoryCriteria supplierCategoryCriteria)
        {
            return SupplierCategoryDB.SelectCountForGetList(supplierCategoryCriteria);
        }

        /// <summary>
        /// Turns a sort expression into a column name and a direction, and is handed to the
        /// collection's Sort in GetList.
        /// </summary>
        class SupplierCategoryComparer : IComparer<SupplierCategory>
        {
            private string _sortColumn;
            private bool _reverse;

            public SupplierCategoryComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // A trailing " desc" in any letter case sets descending order. For example, "Name
                // DESC" gives _reverse true, and cutting off the last five characters leaves
                // _sortColumn "Name"; "Name asc" is kept whole as the column.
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

            public int Compare(SupplierCategory x, SupplierCategory y)
            {
                int result = 0;

                int reverseModifier = 1;
                if (_reverse)
                {
                    reverseModifier = -1;
                }

                return result * reverseModifier;
            }
        }

        /// <summary>
        /// Reads one category by id; AuditUpdate also calls this to fetch the stored before-values.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategory GetItem(int id)
        {
            return SupplierCategoryDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SupplierCategory mySupplierCategory)
        {
            // Invalid entities are rejected by throwing, not by a return code, so callers must
            // check Validate first.
            if (!mySupplierCategory.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid meter. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress runs the enclosed database calls outside any ambient transaction the caller
            // may have open.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //Here we will audit the values
                if (mySupplierCategory.mId != 0)
                    AuditUpdate(mySupplierCategory);
                // The update audit has to run above this call, because it reads the stored row as
                // the before-values and the save overwrites them. The returned id becomes the
                // parent id for the detail rows below.
                int myOutParam = SupplierCategoryDB.Save(mySupplierCategory);
                //here the values related to the audit complete
                if (mySupplierCategory.mSupplierCategoryDetailCollection != null)
                {
                    // Each detail gets the saved category's id and user name before its own save,
                    // so the details of a new category point at the id just assigned; null entries
                    // are skipped.
                    foreach (SupplierCategoryDetail mySupplierCategoryDetail in mySupplierCategory.mSupplierCategoryDetailCollection)
                    {
                        if (mySupplierCategoryDetail == null)
                            continue;
                        mySupplierCategoryDetail.mSupplierCategoryId = myOutParam;
                        mySupplierCategoryDetail.mUserFullName = mySupplierCategory.mUserFullName;
                        SupplierCategoryDetailManager.Save(mySupplierCategoryDetail);
                    }
                }

                if (mySupplierCategory.mDeletedSupplierCategoryDetailCollection != null)
                {
                    foreach (SupplierCategoryDetail mydeletedSupplierCategoryDetail in mySupplierCategory.mDeletedSupplierCategoryDetailCollection)
                    {
                        // Detail rows removed from the category are deleted through their own
                        // manager, carrying the category's user name.
                        mydeletedSupplierCategoryDetail.mUserFullName = mySupplierCategory.mUserFullName;
                        SupplierCategoryDetailManager.Delete(mydeletedSupplierCategoryDetail);
                    }
                }

                // This check must stay above the next line. mId is still 0 for a new category
                // until it is set to the returned id, which is also why AuditInsert takes that id
                // as a separate argument.
                if (mySupplierCategory.mId == 0)
                    AuditInsert(mySupplierCategory, myOutParam);
                mySupplierCategory.mId = myOutParam;
                myScope.Complete();
                return myOutParam;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SupplierCategory mySupplierCategory)
        {
            // Returns the deleted id on success and 0 when the data layer reports no deletion; the
            // delete audit is written only on success.
            if (SupplierCategoryDB.Delete(mySupplierCategory.mId))
            {
                AuditDelete(mySupplierCategory);
                return mySupplierCategory.mId;
            }
            else
                return 0;
        }

        private static void AuditInsert(SupplierCategory mySupplierCategory, int id)
        {
            // Each audit record holds the acting user, the category table from the Tables enum,
            // the affected row and the action, and is written straight to AuditDB.
            Audit myAudit = new Audit();
            myAudit.mUserId = mySupplierCategory.mUserId;
            myAudit.mTableId = (int)Tables.syBa_SupplierCategory;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(myAudit);
            return;
        }

        private static void AuditDelete(SupplierCategory mySupplierCategory)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = mySupplierCategory.mUserId;
            myAudit.mTableId = (int)Tables.syBa_SupplierCategory;
            myAudit.mRowId = mySupplierCategory.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(myAudit);
            return;
        }

        private static void AuditUpdate(SupplierCategory mySupplierCategory)
        {
            // Create a instance of SupplierCategory using the existing values
            SupplierCategory myOldValuesSupplierCategory = GetItem(mySupplierCategory.mId);
            // The entries are built from the new and the stored values. A null collection writes
            // nothing; otherwise each entry is passed to AuditManager.AuditSave.
            AuditCollection myAuditColl = SupplierCategoryAudit.Audit(mySupplierCategory, myOldValuesSupplierCategory);
            if (myAuditColl != null)
                foreach (Audit myAudit in myAuditColl)
                    AuditManager.AuditSave(false, myAudit);
            return;
        }

    }
}
