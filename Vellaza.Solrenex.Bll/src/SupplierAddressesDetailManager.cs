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
    /// Manager class for manage business operations against the Supplier Addresses type
    /// </summary>
    [DataObject()]
    public static class SupplierAddressesDetailManager
    {
        /// <summary>
        /// Returns the list of all Supplier Addresses from the database.
        /// </summary>
        /// <returns>
        /// Collection of the Supplier Addresses.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SupplierAddressesDetailCollection GetList()
        {
            SupplierAddressesDetailCriteria supplieraddressesdetailCriteria = new SupplierAddressesDetailCriteria();
            return GetList(supplieraddressesdetailCriteria, string.Empty, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplier Addresses types from the database.
        /// </summary>
        /// <param name="sortExpression">
        /// Field name for do the sort.
        /// </param>
        /// <returns>
        /// Collection of the Supplier Addresses.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAddressesDetailCollection GetList(string sortExpression)
        {
            SupplierAddressesDetailCriteria supplieraddressesdetailCriteria = new SupplierAddressesDetailCriteria();
            return GetList(supplieraddressesdetailCriteria, sortExpression, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplier Addresses types from the database.
        /// </summary>
        /// <param name="startRowIndex">
        /// Starting row for fetch the records.
        /// </param>
        /// <param name="maximumRows">
        /// Number of maximum records should be return.
        /// </param>
        /// <returns>
        /// Collection of the Supplier Addresses.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAddressesDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            SupplierAddressesDetailCriteria iSupplierAddressesDetailCriteria = new SupplierAddressesDetailCriteria();
            return GetList(iSupplierAddressesDetailCriteria, string.Empty, startRowIndex, maximumRows);
        }
        
        /// <summary>
        /// Returns the list of all Supplier Addresses types from the database.
        /// </summary>
        /// <param name="supplieraddressesdetailCriteria">
        /// Collection of the criteria fields for fetch the records.
        /// </param>
        /// <returns>
        /// Collection of the Supplier Addresses.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAddressesDetailCollection GetList(SupplierAddressesDetailCriteria supplieraddressesdetailCriteria)
        {
            return GetList(supplieraddressesdetailCriteria, string.Empty, -1, -1);
        }
        
        /// <summary>
        /// Returns the list of all Supplier Addresses types from the database.
        /// </summary>
        /// <param name="supplieraddressesdetailCriteria">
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
        /// Collection of the Supplier Addresses.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAddressesDetailCollection GetList(SupplierAddressesDetailCriteria supplieraddressesdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full filtered set is always fetched from the database; sorting and paging then
            // happen in memory on that list, so a large result set is loaded whole even when only
            // one page is asked for.
            SupplierAddressesDetailCollection supplieraddressesdetails = SupplierAddressesDetailDB.GetList(supplieraddressesdetailCriteria);
            
            // A null or empty sort expression keeps the order returned by the data layer.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                supplieraddressesdetails.Sort(new SupplierAddressesDetailComparer(sortExpression));
            }
    
            // Paging applies only when the start is zero or more and maximumRows is positive. For
            // example, start 0 and max 25 give the first 25 records. The -1, -1 passed by the
            // other overloads returns the entire list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // A start past the last record yields an empty collection, not an exception.
                return new SupplierAddressesDetailCollection(supplieraddressesdetails.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return supplieraddressesdetails;
                
        }
        
        /// <summary>
        /// Returns the total number of records in the database.
        /// </summary>
        /// <returns>
        /// Total number of count as an int.
        /// </returns>
        public static int SelectCountForGetList(SupplierAddressesDetailCriteria supplieraddressesdetailCriteria)
        {
            // The total comes from its own database query on the same criteria, independent of any
            // sorting or paging done in GetList.
            return SupplierAddressesDetailDB.SelectCountForGetList(supplieraddressesdetailCriteria);
        }
        
        /// <summary>
        /// Get an item of the Supplier Addresses from the id
        /// </summary>
        /// <param name="id">
        /// Uniqe id for the Supplier Addresses
        /// </param>
        /// <returns>
        /// return an Supplier Addresses object
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAddressesDetail GetItem(int id)
        {
            return SupplierAddressesDetailDB.GetItem(id);
        }
        /// <summary>
        /// Save (Insert or update) the Supplier Addresses. 
        /// </summary>
        /// <param name="mySupplierAddressesDetail">
        /// A SupplierAddressesDetail instance to save.
        /// </param>  
        /// <returns>
        /// returns primary id after insert or update. 
        /// </returns> 
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SupplierAddressesDetail mySupplierAddressesDetail)
        {
            // Validation is checked first, so a rejected record causes no audit or database
            // writes.
            if (!mySupplierAddressesDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid supplieraddressesdetail. Please make sure Validate() returns true before you call Save.");
            }
    
            // Suppress keeps the audit writes and the save out of any ambient transaction the
            // caller has open, so they are not rolled back with it.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                                 
                // The update audit must come before the save, since it compares against the stored
                // row; after the save the stored row would equal the new values.
                if (mySupplierAddressesDetail.mId != 0)
                    AuditUpdate(mySupplierAddressesDetail);
                int supplierAddressesDetailId = SupplierAddressesDetailDB.Save(mySupplierAddressesDetail);
                // mId still holds the pre-save value here; it is only replaced on the next line.
                // Reordering would skip the insert audit.
                if (mySupplierAddressesDetail.mId == 0)
                    AuditInsert(mySupplierAddressesDetail, supplierAddressesDetailId);
                // Storing the returned key means a second Save on the same object becomes an
                // update.
                mySupplierAddressesDetail.mId = supplierAddressesDetailId;
                scope.Complete();
                return supplierAddressesDetailId;
            }
        }
        
    
        /// <summary>
        /// Delete the Supplier Addresses. 
        /// </summary>
        /// <param name="mySupplierAddressesDetail">
        /// A SupplierAddressesDetail instance to delete.
        /// </param>
        /// <returns>
        /// Id of the deleted record, or 0 if nothing was deleted.
        /// </returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SupplierAddressesDetail mySupplierAddressesDetail)
        {
            // An audit row is written only if the data layer confirms the delete; a failed delete
            // returns 0 with no audit.
            if (SupplierAddressesDetailDB.Delete(mySupplierAddressesDetail.mId))
            {
                AuditDelete(mySupplierAddressesDetail);
                return mySupplierAddressesDetail.mId;
            }
            else
                return 0;      
        }

        /// <summary>
        /// Compares records by a "column" or "column desc" sort expression.
        /// </summary>
        private class SupplierAddressesDetailComparer : IComparer<SupplierAddressesDetail>
        {
            private string _sortColumn;
            private bool _reverse;
            public SupplierAddressesDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The " desc" suffix is matched without regard to case. For example, "field DESC"
                // sorts in reverse.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Remove the five-character " desc" suffix. For example, "FIELD desc" becomes
                    // "FIELD".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(SupplierAddressesDetail x, SupplierAddressesDetail y)
            {
                int result = 0;
                
                // Any column name not listed leaves result at 0, so all pairs compare equal and
                // the list order is not defined.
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

                // A modifier of -1 inverts the comparison for descending order.
                return (result * reverseModifier);
            }
        }

        /// <summary>
        /// The row id comes from the save's return value, because the entity's own id is still 0
        /// for a new record.
        /// </summary>
        private static void AuditInsert(SupplierAddressesDetail mySupplierAddressesDetail, int id)
        {
            BusinessEntities.Audit Audit = new BusinessEntities.Audit();
            Audit.mUserId = mySupplierAddressesDetail.mUserId;
            // Table and action codes are stored narrowed to short and byte, so the enum values
            // must fit those types.
            Audit.mTableId = (short)AuditLogEnum.SupplierAddresses;
            Audit.mRowId = id;
            Audit.mActionId = (byte)ActionsEnum.Insert;
            AuditDB.Save(Audit);
        }

        private static void AuditDelete(SupplierAddressesDetail mySupplierAddressesDetail)
        {
            BusinessEntities.Audit Audit = new BusinessEntities.Audit();
            Audit.mUserId = mySupplierAddressesDetail.mUserId;
            Audit.mTableId = (short)AuditLogEnum.SupplierAddresses;
            // Uses the entity's id, which the delete leaves unchanged.
            Audit.mRowId = mySupplierAddressesDetail.mId;
            Audit.mActionId = (byte)ActionsEnum.Delete;
            AuditDB.Save(Audit);
        }

        private static void AuditUpdate(SupplierAddressesDetail mySupplierAddressesDetail)
        {
            // Loads the database copy by id so the audit can record the differences between the
            // stored and the incoming values.
            SupplierAddressesDetail supplieraddressesdetail = SupplierAddressesDetailManager.GetItem(mySupplierAddressesDetail.mId);
            AuditCollection audits = SupplierAddressesDetailAudit.Audit(mySupplierAddressesDetail, supplieraddressesdetail);
            // When the audit helper returns null, no audit rows are saved.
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
