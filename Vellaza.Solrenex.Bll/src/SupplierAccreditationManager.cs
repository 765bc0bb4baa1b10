using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Manager class for manage business operations against the Supplier Accreditation type
    /// </summary>
    [DataObject()]
    public static class SupplierAccreditationManager
    {
        /// <summary>
        /// Returns the list of all Supplier Accreditations from the database.
        /// </summary>
        /// <returns>
        /// Collection of the Supplier Accreditation.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SupplierAccreditationCollection GetList()
        {
            SupplierAccreditationCriteria supplieraccreditationCriteria = new SupplierAccreditationCriteria();
            return GetList(supplieraccreditationCriteria, string.Empty, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplier Accreditation types from the database.
        /// </summary>
        /// <param name="sortExpression">
        /// Field name for do the sort.
        /// </param>
        /// <returns>
        /// Collection of the Supplier Accreditation.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationCollection GetList(string sortExpression)
        {
            SupplierAccreditationCriteria supplieraccreditationCriteria = new SupplierAccreditationCriteria();
            return GetList(supplieraccreditationCriteria, sortExpression, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplier Accreditation types from the database.
        /// </summary>
        /// <param name="startRowIndex">
        /// Starting row for fetch the records.
        /// </param>
        /// <param name="maximumRows">
        /// Number of maximum records should be return.
        /// </param>
        /// <returns>
        /// Collection of the Supplier Accreditation.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationCollection GetList(int startRowIndex, int maximumRows)
        {
            SupplierAccreditationCriteria iSupplierAccreditationCriteria = new SupplierAccreditationCriteria();
            return GetList(iSupplierAccreditationCriteria, string.Empty, startRowIndex, maximumRows);
        }
        
        /// <summary>
        /// Returns the list of all Supplier Accreditation types from the database.
        /// </summary>
        /// <param name="supplieraccreditationCriteria">
        /// Collection of the criteria fields for fetch the records.
        /// </param>
        /// <returns>
        /// Collection of the Supplier Accreditation.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationCollection GetList(SupplierAccreditationCriteria supplieraccreditationCriteria)
        {
            return GetList(supplieraccreditationCriteria, string.Empty, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplier Accreditation types from the database.
        /// </summary>
        /// <param name="supplieraccreditationCriteria">
        /// Collection of the criteria fields for fetch the records.
        /// </param>
        /// <param name="sortExpression">
        /// Field name for do the sorting.
        /// </param>
        /// <param name="startRowIndex">
        /// Starting row for fetch the records.
        /// </param>
        /// <param name="maximumRows">
        /// Number of maximum records should be return.
        /// </param>
        /// <returns>
        /// Collection of the Supplier Accreditation.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationCollection GetList(SupplierAccreditationCriteria supplieraccreditationCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full filtered set is always fetched from the database; sorting and paging then
            // happen in memory on that list, so a large result set is loaded whole even when only
            // one page is asked for.
            SupplierAccreditationCollection supplieraccreditations = SupplierAccreditationDB.GetList(supplieraccreditationCriteria);
            
            // A null or empty sort expression leaves the records in the order the data layer
            // returned them.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                supplieraccreditations.Sort(new SupplierAccreditationComparer(sortExpression));
            }
    
            // Paging applies only when both values are in range. For example, startRowIndex 20 and
            // maximumRows 10 give records 21 to 30. Any negative start or a maximumRows of zero or
            // less returns the whole list, which is how the overloads passing -1, -1 ask for
            // everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // A start past the end of the list gives an empty collection rather than an error.
                return new SupplierAccreditationCollection(supplieraccreditations.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return supplieraccreditations;
                
        }
        
        /// <summary>
        /// Returns the total number of records in the database.
        /// </summary>
        /// <returns>
        /// Total number of count as an int.
        /// </returns>
        public static int SelectCountForGetList(SupplierAccreditationCriteria supplieraccreditationCriteria)
        {
            // The count comes from a separate database query on the same criteria, not from the
            // in-memory list, so a pager's total and the fetched page may differ if rows change
            // between the two calls.
            return SupplierAccreditationDB.SelectCountForGetList(supplieraccreditationCriteria);
        }
        
        /// <summary>
        /// Get an item of the Supplier Accreditation from the id
        /// </summary>
        /// <param name="id">
        /// Uniqe id for the Supplier Accreditation
        /// </param>
        /// <returns>
        /// return an Supplier Accreditation object
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditation GetItem(int id)
        {
            return SupplierAccreditationDB.GetItem(id);
        }
        /// <summary>
        /// Save (Insert or update) the Supplier Accreditation. 
        /// </summary>
        /// <param name="mySupplierAccreditation">
        /// A SupplierAccreditation instance to save.
        /// </param>  
        /// <returns>
        /// returns primary id after insert or update. 
        /// </returns> 
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SupplierAccreditation mySupplierAccreditation)
        {
            // Validation runs before any audit or database work, so an invalid record leaves no
            // audit rows behind.
            if (!mySupplierAccreditation.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid supplieraccreditation. Please make sure Validate() returns true before you call Save.");
            }
    
            // Suppress runs the audit writes and the save outside any ambient transaction from the
            // caller, so a caller's rollback does not undo them.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                                 
                // The update audit must run before the save, because it reads the stored copy to
                // compare against; after the save the stored copy would already match.
                if (mySupplierAccreditation.mId != 0)
                    AuditUpdate(mySupplierAccreditation);
                int supplierAccreditationId = SupplierAccreditationDB.Save(mySupplierAccreditation);
                // This check still sees the id the record had before saving, because mId is only
                // overwritten below. Moving the assignment above it would stop inserts from being
                // audited.
                if (mySupplierAccreditation.mId == 0)
                    AuditInsert(mySupplierAccreditation, supplierAccreditationId);
                // Write the returned key back so that a later Save of the same object is treated
                // as an update.
                mySupplierAccreditation.mId = supplierAccreditationId;
                scope.Complete();
                return supplierAccreditationId;
            }
        }
        
    
        /// <summary>
        /// Delete the Supplier Accreditation. 
        /// </summary>
        /// <param name="mySupplierAccreditation">
        /// A SupplierAccreditation instance to delete.
        /// </param>
        /// <returns>
        /// Id of the deleted record, or 0 if nothing was deleted.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SupplierAccreditation mySupplierAccreditation)
        {
            // The delete audit is written only when the data layer reports a row was removed;
            // otherwise 0 is returned and nothing is audited.
            if (SupplierAccreditationDB.Delete(mySupplierAccreditation.mId))
            {
                AuditDelete(mySupplierAccreditation);
                return mySupplierAccreditation.mId;
            }
            else
                return 0;      
        }

        /// <summary>
        /// Orders records by a sort expression of the form "column" or "column desc", as passed to
        /// GetList.
        /// </summary>
        private class SupplierAccreditationComparer : IComparer<SupplierAccreditation>
        {
            private string _sortColumn;
            private bool _reverse;
            public SupplierAccreditationComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The suffix test is case-insensitive. For example, "Field DESC" and "field desc"
                // both sort in reverse.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Strip the five characters of " desc". For example, "Field desc" (10 chars)
                    // becomes "Field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(SupplierAccreditation x, SupplierAccreditation y)
            {
                int result = 0;
                
                // Column names match without regard to case. A name with no case here leaves
                // result at 0, so every pair compares equal and the order is not defined.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int reverseModifier = 1;
                if (_reverse)
                {
                    reverseModifier = -1;
                }

                // Multiplying by -1 flips the sign, turning an ascending comparison into a
                // descending one.
                return (result * reverseModifier);
            }
        }

        /// <summary>
        /// The insert audit takes the key returned by the save, because the entity still holds id 0
        /// at this point.
        /// </summary>
        private static void AuditInsert(SupplierAccreditation mySupplierAccreditation, int id)
        {
            AuditManager.AuditInsert(false, mySupplierAccreditation.mUserFullName, (int)Tables.syBa_SupplierAccreditation, id, "Insert");
        }

        private static void AuditDelete(SupplierAccreditation mySupplierAccreditation)
        {
            AuditManager.AuditDelete(false, mySupplierAccreditation.mUserFullName, (int)Tables.syBa_SupplierAccreditation, mySupplierAccreditation.mId, "Delete");
        }

        private static void AuditUpdate(SupplierAccreditation mySupplierAccreditation)
        {
            // Reads the stored version of the record by its id, so the audit compares the new
            // values against what is in the database before the save.
            SupplierAccreditation supplieraccreditation = SupplierAccreditationManager.GetItem(mySupplierAccreditation.mId);
            AuditCollection audits = SupplierAccreditationAudit.Audit(mySupplierAccreditation, supplieraccreditation);

            // A null audit collection means nothing is written.
            if (audits != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit audit in audits)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
    }
}
