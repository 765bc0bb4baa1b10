using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.Bll;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Static manager for role access details, with the same read, save, delete and audit pattern
    /// as the return managers.
    /// </summary>
    [DataObject]
    public static class RoleAccessDetailManager
    {
        #region Read Methods

        /// <summary>
        /// Returns a collection of all roleaccessdetails.
        /// </summary>
        /// <returns>Collection of RoleAccessDetails.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static RoleAccessDetailCollection GetList()
        {
            var roleaccessdetailCriteria = new RoleAccessDetailCriteria();
            return GetList(roleaccessdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Returns a collection of roleaccessdetails.
        /// </summary>
        /// <param name="sortExpression">Sort expression to sort collection.</param>
        /// <returns>Sorted RoleAccessDetailCollection.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessDetailCollection GetList(string sortExpression)
        {
            var roleaccessdetailCriteria = new RoleAccessDetailCriteria();
            return GetList(roleaccessdetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Returns a collection of roleaccessdetails.
        /// </summary>
        /// <param name="startRowIndex">Specifies what record to start returning.</param>
        /// <param name="maximumRows">Specifies how many records to return.</param>
        /// <returns>RoleAccessDetailCollection containing all roleaccessdetails.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            var roleaccessdetailCriteria = new RoleAccessDetailCriteria();
            return GetList(roleaccessdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Returns a collection of roleaccessdetails.
        /// </summary>
        /// <param name="roleaccessdetailCriteria">Criteria of Method GetList.</param>
        /// <returns>RoleAccessDetailCollection containing all RoleAccessDetails.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessDetailCollection GetList(RoleAccessDetailCriteria roleaccessdetailCriteria)
        {
            return GetList(roleaccessdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Returns collection of roleaccessdetails according to specified criteria.
        /// </summary>
        /// <param name="roleaccessdetailCriteria">Criteria of Method GetList.</param>
        /// <param name="sortExpression">Sort expression to Sort Collection.</param>
        /// <param name="startRowIndex">Specifies what record to start returning.</param>
        /// <param name="maximumRows">Specifies how many records to return.</param>
        /// <returns>RoleAccessDetailCollection containing all RoleAccessDetails.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessDetailCollection GetList(RoleAccessDetailCriteria roleaccessdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Sorting and paging are done in memory after the data layer returns every matching
            // row.
            var roleaccessdetails = RoleAccessDetailDB.GetList(roleaccessdetailCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
                roleaccessdetails.Sort(new RoleAccessDetailComparer(sortExpression));
            // Paging applies only when start is at least zero and maximumRows is positive.
            // Otherwise the full list is returned.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new RoleAccessDetailCollection(roleaccessdetails.Skip(startRowIndex).Take(maximumRows).ToList());
            return roleaccessdetails;
        }

        /// <summary>
        /// Returns a single count of roleaccessdetails according to specified criteria.
        /// </summary>
        /// <param name="roleaccessdetailCriteria">Criteria of Method GetList.</param>
        /// <returns>int containing count of RoleAccessDetails.</returns>
        public static int SelectCountForGetList(RoleAccessDetailCriteria roleaccessdetailCriteria)
        {
            return RoleAccessDetailDB.SelectCountForGetList(roleaccessdetailCriteria);
        }

        /// <summary>
        /// Gets a single RoleAccessDetail by its id.
        /// </summary>
        /// <param name="id">Integer containing the value of the id of the RoleAccessDetail you want.</param>
        /// <returns>RoleAccessDetail with id = id.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessDetail GetItem(int id)
        {
            return RoleAccessDetailDB.GetItem(id);
        }

        #endregion Read Methods
        
        #region Save Methods

        /// <summary>
        /// Saves an RoleAccessDetail (uses :id to determine which insert or update statement to use).
        /// Validates the RoleAccessDetail before attempting to save.
        /// </summary>
        /// <param name="myRoleAccessDetail">RoleAccessDetail to save.</param>
        /// <returns>Integer containing the new id if we sucessfully inserted, rows affected otherwise.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(RoleAccessDetail myRoleAccessDetail)
        {
            if (!myRoleAccessDetail.Validate())
                throw new InvalidSaveOperationException("Can't save an invalid roleaccessdetail. Please make sure Validate() returns true before you call Save.");


            // Suppress keeps the save and its audit rows out of any ambient transaction, so
            // neither is rolled back by a caller's failure.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // The update audit must precede the save so that it reads the pre-change row.
                if (myRoleAccessDetail.mId != 0) AuditUpdate(myRoleAccessDetail);


                var roleaccessdetailId = RoleAccessDetailDB.Save(myRoleAccessDetail);

               // --Audit Here
                if (myRoleAccessDetail.mId == 0) AuditInsert(myRoleAccessDetail, roleaccessdetailId);
                // This is assigned after the insert check, which relies on mId still being zero
                // for new rows.
                myRoleAccessDetail.mId = roleaccessdetailId;

                myScope.Complete();

                return roleaccessdetailId;
            }
        }

        /// <summary>
        /// Deletes a single RoleAccessDetail by its id and audits the deletion.
        /// </summary>
        /// <param name="myRoleAccessDetail">RoleAccessDetail to delete.</param>
        /// <returns>The id of the deleted item, or 0 if nothing was deleted.</returns>
       [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(RoleAccessDetail myRoleAccessDetail)
        {
            // The delete audit is written only when a row was actually removed. Otherwise 0 is
            // returned.
            if (RoleAccessDetailDB.Delete(myRoleAccessDetail.mId))
            {
            AuditDelete(myRoleAccessDetail);
                return myRoleAccessDetail.mId;          
            }
            else
            return 0;
        }

        private static void AuditInsert(RoleAccessDetail myRoleAccessDetail, int id)
        {
            //Audit Here
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit
            {
                mUserId = myRoleAccessDetail.mUserId,
                mTableId = (short)Tables.RoleAccessDetail,
                mRowId = id,
                mActionId = (byte)Actions.Insert
            };

            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(RoleAccessDetail myRoleAccessDetail)
        {
            //Audit Here
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit
            {
                mUserId = myRoleAccessDetail.mUserId,
                mTableId = (short)Tables.RoleAccessDetail,
                mRowId = myRoleAccessDetail.mId,
                mActionId = (byte)Actions.Delete
            };

            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(RoleAccessDetail myRoleAccessDetail)
        {
            // The stored row is read before the save overwrites it, for comparison with the
            // incoming values.
            var oldRoleAccessDetail = GetItem(myRoleAccessDetail.mId);
            //Audit Here
            var myAuditCollection = RoleAccessDetailAudit.Audit(myRoleAccessDetail, oldRoleAccessDetail);
            if (myAuditCollection != null)
            {
                foreach (var myAudit in myAuditCollection)
                {
                    // Field changes here go through AuditManager.Save, while the other managers
                    // call AuditSave(false, ...).
                    AuditManager.Save(myAudit);
                }
            }
        }

   
        
        #endregion Save Methods
    
        #region Sort Classes
        private class RoleAccessDetailComparer : IComparer<RoleAccessDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Parses an optional trailing " desc" to reverse the order; the rest of the expression
            /// is kept as the column name.
            /// </summary>
            public RoleAccessDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                    sortExpression = "field_name desc";
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(RoleAccessDetail x, RoleAccessDetail y)
            {
                var returnValue = 0;

                // No column cases exist, so every comparison returns 0 and sorting leaves no
                // defined order.
                switch (_sortColumn.ToLowerInvariant())
                {
                }
                var reverseModifier = 1;
                if (_reverse)
                {
                    reverseModifier = -1;
                }
                // With returnValue always 0, reversing has no effect.
                return returnValue * reverseModifier;
            }
        }
        #endregion Sort Classes

    }
}
