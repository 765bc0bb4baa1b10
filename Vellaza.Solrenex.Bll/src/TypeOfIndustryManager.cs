/*
 * Exposes industry types to data-bound pages. The GetList overloads fill in default criteria and
 * forward to the four-argument GetList, which loads rows from TypeOfIndustryDB, optionally sorts
 * them and then pages them in memory. Save validates and, for an existing row, audits the update
 * from the stored before-values. It then writes the row, audits an insert for a new one and stores
 * the returned id on the entity. Delete removes the row and audits it only on reported success.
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
    /// The DataObject attributes let design-time data source controls list these methods; true
    /// marks the default select, update and delete methods.
    /// </summary>
    [DataObject]
    public static class TypeOfIndustryManager
    {
        /// <summary>
        /// Returns every type matching empty criteria; -1 paging arguments disable paging in the
        /// full GetList.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static TypeOfIndustryCollection GetList()
        {
            TypeOfIndustryCriteria typeOfIndustryCriteria = new TypeOfIndustryCriteria();
            return GetList(typeOfIndustryCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TypeOfIndustryCollection GetList(string sortExpression)
        {
            TypeOfIndustryCriteria typeOfIndustryCriteria = new TypeOfIndustryCriteria();
            return GetList(typeOfIndustryCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TypeOfIndustryCollection GetList(int startRowIndex, int maximumRows)
        {
            TypeOfIndustryCriteria typeOfIndustryCriteria = new TypeOfIndustryCriteria();
            return GetList(typeOfIndustryCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TypeOfIndustryCollection GetList(TypeOfIndustryCriteria typeOfIndustryCriteria)
        {
            return GetList(typeOfIndustryCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Filtering is done by the data layer; sorting and paging then run in memory over the full
        /// result.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TypeOfIndustryCollection GetList(TypeOfIndustryCriteria typeOfIndustryCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            TypeOfIndustryCollection typeOfIndustryColl = TypeOfIndustryDB.GetList(typeOfIndustryCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                typeOfIndustryColl.Sort(new TypeOfIndustryComparer(sortExpression));
            }
            // For example, startRowIndex 10 and maximumRows 5 returns items 10 to 14; a negative
            // start or a non-positive maximum returns the whole collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new TypeOfIndustryCollection(typeOfIndustryColl.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return typeOfIndustryColl;
            }
        }

        /// <summary>
        /// Counts matching rows without sorting or paging, to pair with a paged GetList.
        /// </summary>
        public static int SelectCountForGetList(TypeOfIndustryCriteria typeOfIndustryCriteria)
        {
            return TypeOfIndustryDB.SelectCountForGetList(typeOfIndustryCriteria);
        }

        class TypeOfIndustryComparer : IComparer<TypeOfIndustry>
        {
            private string _sortColumn;
            private bool _reverse;

            public TypeOfIndustryComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // A trailing " desc" in any case sets descending order; "Sector Desc" becomes
                // column "Sector" once five characters are removed.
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

            public int Compare(TypeOfIndustry x, TypeOfIndustry y)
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
        /// Also serves AuditUpdate, which needs the stored row as before-values.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TypeOfIndustry GetItem(int id)
        {
            return TypeOfIndustryDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(TypeOfIndustry myTypeOfIndustry)
        {
            // Saving an invalid entity throws, so callers must call Validate first.
            if (!myTypeOfIndustry.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid meter. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress runs the enclosed calls outside any ambient transaction the caller may have
            // open.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //Here we will audit the values
                if (myTypeOfIndustry.mId != 0)
                    AuditUpdate(myTypeOfIndustry);
                // The update audit sits above this call because it reads the values that the save
                // overwrites.
                int myOutParam = TypeOfIndustryDB.Save(myTypeOfIndustry);
                //here the values related to the audit complete
                if (myTypeOfIndustry.mId == 0)
                    AuditInsert(myTypeOfIndustry, myOutParam);
                // Assigning the id must come after the insert check above, which relies on mId
                // still being 0 for a new row.
                myTypeOfIndustry.mId = myOutParam;
                myScope.Complete();
                return myOutParam;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(TypeOfIndustry myTypeOfIndustry)
        {
            // Returns the deleted id, or 0 if the data layer reports no deletion; only a
            // successful deletion is audited.
            if (TypeOfIndustryDB.Delete(myTypeOfIndustry.mId))
            {
                AuditDelete(myTypeOfIndustry);
                return myTypeOfIndustry.mId;
            }
            else
                return 0;
        }

        private static void AuditInsert(TypeOfIndustry myTypeOfIndustry, int id)
        {
            // The record holds the acting user, the industry type table, the new row id passed in
            // by Save, and the insert action.
            Audit myAudit = new Audit();
            myAudit.mUserId = myTypeOfIndustry.mUserId;
            myAudit.mTableId = (int)Tables.syBa_TypeOfIndustry;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(myAudit);
            return;
        }

        private static void AuditDelete(TypeOfIndustry myTypeOfIndustry)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myTypeOfIndustry.mUserId;
            myAudit.mTableId = (int)Tables.syBa_TypeOfIndustry;
            myAudit.mRowId = myTypeOfIndustry.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(myAudit);
            return;
        }

        private static void AuditUpdate(TypeOfIndustry myTypeOfIndustry)
        {
            // Create a instance of TypeOfIndustry using the existing values
            TypeOfIndustry myOldValuesTypeOfIndustry = GetItem(myTypeOfIndustry.mId);
            // A null result writes nothing; otherwise each entry built from the new and old values
            // goes through AuditManager.AuditSave.
            AuditCollection myAuditColl = TypeOfIndustryAudit.Audit(myTypeOfIndustry, myOldValuesTypeOfIndustry);
            if (myAuditColl != null)
                foreach (Audit myAudit in myAuditColl)
                    AuditManager.AuditSave(false, myAudit);
            return;
        }

    }
}
