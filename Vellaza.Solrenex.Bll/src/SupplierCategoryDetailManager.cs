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
    /// Manager class for manage business operations against the Supplie Category type
    /// </summary>
    [DataObject()]
    public static class SupplierCategoryDetailManager
    {
        /// <summary>
        /// Returns the list of all Supplie Category types from the database.
        /// </summary>
        /// <returns>
        /// Collection of the Supplie Category.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SupplierCategoryDetailCollection GetList()
        {
            SupplierCategoryDetailCriteria supplierCategoryDetailCriteria = new SupplierCategoryDetailCriteria();
            return GetList(supplierCategoryDetailCriteria, string.Empty, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplie Category types from the database.
        /// </summary>
        /// <param name="sortExpression">
        /// Field name for do the sort.
        /// </param>
        /// <returns>
        /// Collection of the Supplie Category.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryDetailCollection GetList(string sortExpression)
        {
            SupplierCategoryDetailCriteria supplierCategoryDetailCriteria = new SupplierCategoryDetailCriteria();
            return GetList(supplierCategoryDetailCriteria, sortExpression, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplie Category types from the database.
        /// </summary>
        /// <param name="startRowIndex">
        /// Starting row for fetch the records.
        /// </param>
        /// <param name="maximumRows">
        /// Number of maximum records should be return.
        /// </param>
        /// <returns>
        /// Collection of the Supplie Category.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            SupplierCategoryDetailCriteria supplierCategoryDetailCriteria = new SupplierCategoryDetailCriteria();
            return GetList(supplierCategoryDetailCriteria, string.Empty, startRowIndex, maximumRows);
        }
        
        /// <summary>
        /// Returns the list of all Supplie Category types from the database.
        /// </summary>
        /// <param name="supplierCategoryDetailCriteria">
        /// Collection of the criteria fields for fetch the records.
        /// </param>
        /// <returns>
        /// Collection of the Supplie Category.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryDetailCollection GetList(SupplierCategoryDetailCriteria supplierCategoryDetailCriteria)
        {
            return GetList(supplierCategoryDetailCriteria, string.Empty, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplie Category types from the database.
        /// </summary>
        /// <param name="supplierCategoryDetailCriteria">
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
        /// Collection of the Supplie Category.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryDetailCollection GetList(SupplierCategoryDetailCriteria supplierCategoryDetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole filtered result is loaded from the database, then sorted and paged in
            // memory.
            SupplierCategoryDetailCollection supplierCategoryDetails = SupplierCategoryDetailDB.GetList(supplierCategoryDetailCriteria);
            
            // With no sort expression, the data layer's order is kept.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                supplierCategoryDetails.Sort(new SupplierCategoryDetailComparer(sortExpression));
            }
    
            // Paging applies only when the start is non-negative and maximumRows is positive. For
            // example, start 10 and max 5 return records 11 to 15. The -1 values used by the other
            // overloads return everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // A start beyond the list's end gives an empty collection.
                return new SupplierCategoryDetailCollection(supplierCategoryDetails.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return supplierCategoryDetails;
                
        }
        
        /// <summary>
        /// Returns the total number of records in the database.
        /// </summary>
        /// <returns>
        /// Total number of count as an int.
        /// </returns>
        public static int SelectCountForGetList(SupplierCategoryDetailCriteria supplierCategoryDetailCriteria)
        {
            // The count runs as its own query on the criteria, separate from the in-memory paging
            // in GetList.
            return SupplierCategoryDetailDB.SelectCountForGetList(supplierCategoryDetailCriteria);
        }
        
        /// <summary>
        /// Get an item of the Supplie Category from the id
        /// </summary>
        /// <param name="id">
        /// Uniqe id for the Supplie Category
        /// </param>
        /// <returns>
        /// return an Supplie Category object
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierCategoryDetail GetItem(int id)
        {
            return SupplierCategoryDetailDB.GetItem(id);
        }
        /// <summary>
        /// Save (Insert or update) the Supplie Category. 
        /// </summary>
        /// <param name="mySupplierCategoryDetail">
        /// A SupplierCategoryDetail instance to save.
        /// </param>  
        /// <returns>
        /// returns primary id after insert or update. 
        /// </returns> 
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SupplierCategoryDetail mySupplierCategoryDetail)
        {
            // Validation runs before any write, so a rejected record leaves no audit trail.
            if (!mySupplierCategoryDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid meter. Please make sure Validate() returns true before you call Save.");
            }
    
            // Suppress places the audit writes and the save outside any caller transaction, so a
            // caller rollback leaves them in place.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                                 
                // Auditing an update needs the stored row before it is overwritten, so this must
                // precede the save.
                if (mySupplierCategoryDetail.mId != 0)
                    AuditUpdate(mySupplierCategoryDetail);
                int supplierCategoryDetailId = SupplierCategoryDetailDB.Save(mySupplierCategoryDetail);
                // mId is still the pre-save value here; replacing it first would hide that this
                // was an insert.
                if (mySupplierCategoryDetail.mId == 0)
                    AuditInsert(mySupplierCategoryDetail, supplierCategoryDetailId);
                // The returned key is written back so that a repeat Save updates instead of
                // inserting.
                mySupplierCategoryDetail.mId = supplierCategoryDetailId;
                scope.Complete();
                return supplierCategoryDetailId;
            }
        }
        
    
        /// <summary>
        /// Delete the Supplie Category. 
        /// </summary>
        /// <param name="mySupplierCategoryDetail">
        /// A SupplierCategoryDetail instance to delete.
        /// </param>
        /// <returns>
        /// Id of the deleted record, or 0 if nothing was deleted.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SupplierCategoryDetail mySupplierCategoryDetail)
        {
            // The delete audit is written only when a row was actually removed; otherwise 0 is
            // returned.
            if (SupplierCategoryDetailDB.Delete(mySupplierCategoryDetail.mId))
            {
                AuditDelete(mySupplierCategoryDetail);
                return mySupplierCategoryDetail.mId;
            }
            else
                return 0;      
        }

        /// <summary>
        /// Parses a "column" or "column desc" sort expression. The comparison itself never looks at
        /// either record.
        /// </summary>
        private class SupplierCategoryDetailComparer : IComparer<SupplierCategoryDetail>
        {
            private string _sortColumn;
            private bool _reverse;
            public SupplierCategoryDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The descending suffix is matched case-insensitively.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Drop the five characters of " desc". For example, "Name desc" becomes
                    // "Name".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(SupplierCategoryDetail x, SupplierCategoryDetail y)
            {
                // result is always 0, so every pair compares equal and sorting gives no defined
                // order whatever the column.
                int result = 0;

                int reverseModifier = 1;
                if (_reverse)
                {
                    reverseModifier = -1;
                }

                return (result * reverseModifier);
            }
        }

        /// <summary>
        /// The key comes from the save's return value, because the entity's id is still 0 for a new
        /// record.
        /// </summary>
        private static void AuditInsert(SupplierCategoryDetail mySupplierCategoryDetail, int id)
        {
            BusinessEntities.Audit Audit = new BusinessEntities.Audit();
            Audit.mUserId = mySupplierCategoryDetail.mUserId;
            // Table and action codes are narrowed to short and byte, so the enum values must fit
            // those types.
            Audit.mTableId = (short)AuditLogEnum.SupplierCategory;
            Audit.mRowId = id;
            Audit.mActionId = (byte)ActionsEnum.Insert;
            AuditDB.Save(Audit);
        }

        private static void AuditDelete(SupplierCategoryDetail mySupplierCategoryDetail)
        {
            BusinessEntities.Audit Audit = new BusinessEntities.Audit();
            Audit.mUserId = mySupplierCategoryDetail.mUserId;
            Audit.mTableId = (short)AuditLogEnum.SupplierCategory;
            Audit.mRowId = mySupplierCategoryDetail.mId;
            Audit.mActionId = (byte)ActionsEnum.Delete;
            AuditDB.Save(Audit);
        }

        private static void AuditUpdate(SupplierCategoryDetail mySupplierCategoryDetail)
        {
            // Reads the stored record so the audit can list what changed against the incoming
            // values.
            SupplierCategoryDetail supplierCategoryDetail = SupplierCategoryDetailManager.GetItem(mySupplierCategoryDetail.mId);
            AuditCollection audits = SupplierCategoryDetailAudit.Audit(mySupplierCategoryDetail, supplierCategoryDetail);
            // A null audit collection writes nothing.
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
