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
    /// Static manager for return-to-warehouse detail lines. Every read goes to
    /// ReturnToWarehouseDetailDB, and every insert, update and delete also writes an audit row.
    /// </summary>
    [DataObject]
    public static class ReturnToWarehouseDetailManager
    {
        #region Read Methods

        /// <summary>
        /// Returns a collection of all returntowarehousedetails.
        /// </summary>
        /// <returns>Collection of ReturnToWarehouseDetails.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReturnToWarehouseDetailCollection GetList()
        {
            var returntowarehousedetailCriteria = new ReturnToWarehouseDetailCriteria();
            return GetList(returntowarehousedetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Returns a collection of returntowarehousedetails.
        /// </summary>
        /// <param name="sortExpression">Sort expression to sort collection.</param>
        /// <returns>Sorted ReturnToWarehouseDetailCollection.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseDetailCollection GetList(string sortExpression)
        {
            var returntowarehousedetailCriteria = new ReturnToWarehouseDetailCriteria();
            return GetList(returntowarehousedetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Returns a collection of returntowarehousedetails.
        /// </summary>
        /// <param name="startRowIndex">Specifies what record to start returning.</param>
        /// <param name="maximumRows">Specifies how many records to return.</param>
        /// <returns>ReturnToWarehouseDetailCollection containing all returntowarehousedetails.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            var returntowarehousedetailCriteria = new ReturnToWarehouseDetailCriteria();
            return GetList(returntowarehousedetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Returns a collection of returntowarehousedetails.
        /// </summary>
        /// <param name="returntowarehousedetailCriteria">Criteria of Method GetList.</param>
        /// <returns>ReturnToWarehouseDetailCollection containing all ReturnToWarehouseDetails.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseDetailCollection GetList(ReturnToWarehouseDetailCriteria returntowarehousedetailCriteria)
        {
            return GetList(returntowarehousedetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Returns collection of returntowarehousedetails according to specified criteria.
        /// </summary>
        /// <param name="returntowarehousedetailCriteria">Criteria of Method GetList.</param>
        /// <param name="sortExpression">Sort expression to Sort Collection.</param>
        /// <param name="startRowIndex">Specifies what record to start returning.</param>
        /// <param name="maximumRows">Specifies how many records to return.</param>
        /// <returns>ReturnToWarehouseDetailCollection containing all ReturnToWarehouseDetails.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseDetailCollection GetList(ReturnToWarehouseDetailCriteria returntowarehousedetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the data layer; sorting and paging happen afterwards in memory
            // on the full result. So every matching row is loaded even when only one page is
            // wanted.
            var returntowarehousedetails = ReturnToWarehouseDetailDB.GetList(returntowarehousedetailCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
                returntowarehousedetails.Sort(new ReturnToWarehouseDetailComparer(sortExpression));
            // Paging only applies when both values are usable. A negative start or a maximumRows
            // of zero or less returns the whole list. For example, start 20 and max 10 returns
            // rows 20 to 29, and fewer if the list is shorter.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new ReturnToWarehouseDetailCollection(returntowarehousedetails.Skip(startRowIndex).Take(maximumRows).ToList());
            return returntowarehousedetails;
        }

        /// <summary>
        /// Returns a single count of returntowarehousedetails according to specified criteria.
        /// </summary>
        /// <param name="returntowarehousedetailCriteria">Criteria of Method GetList.</param>
        /// <returns>int containing count of ReturnToWarehouseDetails.</returns>
        public static int SelectCountForGetList(ReturnToWarehouseDetailCriteria returntowarehousedetailCriteria)
        {
            // The count comes from the data layer and ignores paging, so a pager can compute its
            // page total from it.
            return ReturnToWarehouseDetailDB.SelectCountForGetList(returntowarehousedetailCriteria);
        }

        /// <summary>
        /// Gets a single ReturnToWarehouseDetail by its id.
        /// </summary>
        /// <param name="id">Integer containing the value of the id of the ReturnToWarehouseDetail you want.</param>
        /// <returns>ReturnToWarehouseDetail with id = id.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseDetail GetItem(int id)
        {
            return ReturnToWarehouseDetailDB.GetItem(id);
        }

        #endregion Read Methods
        
        #region Save Methods

        /// <summary>
        /// Saves an ReturnToWarehouseDetail (uses :id to determine which insert or update statement to use).
        /// Validates the ReturnToWarehouseDetail before attempting to save.
        /// </summary>
        /// <param name="myReturnToWarehouseDetail">ReturnToWarehouseDetail to save.</param>
        /// <returns>Integer containing the new id if we sucessfully inserted, rows affected otherwise.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReturnToWarehouseDetail myReturnToWarehouseDetail)
        {
            // Validation runs before the scope opens, so an invalid detail throws without touching
            // the database or the audit log.
            if (!myReturnToWarehouseDetail.Validate())
                throw new InvalidSaveOperationException("Can't save an invalid returntowarehousedetail. Please make sure Validate() returns true before you call Save.");


            // Suppress runs this work outside any ambient transaction. The detail save and its
            // audit rows are therefore not rolled back together if a later step fails, and
            // Complete has nothing to commit.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // The update audit must run before the save, because it reads the stored row as
                // the "old" values to diff against. After the save the stored row would equal the
                // new values.
                if (myReturnToWarehouseDetail.mId != 0) AuditUpdate(myReturnToWarehouseDetail);


                // The returned value is the new id for an insert. The summary says an update
                // returns rows affected instead.
                var returntowarehousedetailId = ReturnToWarehouseDetailDB.Save(myReturnToWarehouseDetail);

               // --Audit Here
                if (myReturnToWarehouseDetail.mId == 0) AuditInsert(myReturnToWarehouseDetail, returntowarehousedetailId);
                // The id is only assigned after the insert check above has read mId as zero.
                // Moving this line earlier would stop inserts from being audited.
                myReturnToWarehouseDetail.mId = returntowarehousedetailId;

                myScope.Complete();

                return returntowarehousedetailId;
            }
        }

        /// <summary>
        /// Deletes a single ReturnToWarehouseDetail by its id and audits the deletion.
        /// </summary>
        /// <param name="myReturnToWarehouseDetail">ReturnToWarehouseDetail to delete.</param>
        /// <returns>The id of the deleted item, or 0 if nothing was deleted.</returns>
       [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReturnToWarehouseDetail myReturnToWarehouseDetail)
        {
            // The audit row is written only when the data layer reports a delete. Deleting a
            // missing id returns 0 and leaves no audit trace.
            if (ReturnToWarehouseDetailDB.Delete(myReturnToWarehouseDetail.mId))
            {
            AuditDelete(myReturnToWarehouseDetail);
                return myReturnToWarehouseDetail.mId;          
            }
            else
            return 0;
        }

        private static void AuditInsert(ReturnToWarehouseDetail myReturnToWarehouseDetail, int id)
        {
            //Audit Here
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit
            {
                mUserId = myReturnToWarehouseDetail.mUserId,
                mTableId = (short)Tables.ReturnToWarehouseDetail,
                mRowId = id,
                mActionId = (byte)Actions.Insert
            };

            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(ReturnToWarehouseDetail myReturnToWarehouseDetail)
        {
            //Audit Here
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit
            {
                mUserId = myReturnToWarehouseDetail.mUserId,
                mTableId = (short)Tables.ReturnToWarehouseDetail,
                mRowId = myReturnToWarehouseDetail.mId,
                mActionId = (byte)Actions.Delete
            };

            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(ReturnToWarehouseDetail myReturnToWarehouseDetail)
        {
            // This reads the current database row before the save overwrites it. The audit helper
            // compares it with the incoming values.
            var oldReturnToWarehouseDetail = GetItem(myReturnToWarehouseDetail.mId);
            //Audit Here
            var myAuditCollection = ReturnToWarehouseDetailAudit.Audit(myReturnToWarehouseDetail, oldReturnToWarehouseDetail);
            // A null collection means there are no differences to record.
            if (myAuditCollection != null)
            {
                foreach (var myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

   
        
        #endregion Save Methods
    
        #region Sort Classes
        /// <summary>
        /// Compares by the column named in the sort expression, with an optional trailing " desc"
        /// to reverse the order.
        /// </summary>
        private class ReturnToWarehouseDetailComparer : IComparer<ReturnToWarehouseDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReturnToWarehouseDetailComparer(string sortExpression)
            {
                // The comparer is only built when GetList has a non-empty expression, so this
                // default is not reached from the code shown.
                if (string.IsNullOrEmpty(sortExpression))
                    sortExpression = "field_name desc";
                // The expression is uppercased before the case-insensitive suffix test. For
                // example, "Field DESC" sets reverse, and the column becomes "Field" after
                // dropping the five characters of " desc".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                else
                    _sortColumn = sortExpression;
            }

            public int Compare(ReturnToWarehouseDetail x, ReturnToWarehouseDetail y)
            {
                var returnValue = 0;

                // Any column other than FIELD leaves returnValue at 0. Every pair then compares
                // equal, and the list order is left to List.Sort.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        // Case-insensitive ordinal comparison. A null remark sorts before any
                        // non-null one.
                        returnValue = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                var reverseModifier = 1;
                if (_reverse)
                    reverseModifier = -1;
                return returnValue * reverseModifier;
            }

        }
        #endregion Sort Classes

    }
}
