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
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Static manager for return-to-warehouse headers. Saving a header also saves or deletes its
    /// detail lines, handles cancellation, and sends notifications.
    /// </summary>
    [DataObject]
    public static class ReturnToWarehouseManager
    {
        #region Read Methods

        /// <summary>
        /// Returns a collection of all returntowarehouses.
        /// </summary>
        /// <returns>Collection of ReturnToWarehouses.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReturnToWarehouseCollection GetList()
        {
            var returntowarehouseCriteria = new ReturnToWarehouseCriteria();
            return GetList(returntowarehouseCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Returns a collection of returntowarehouses.
        /// </summary>
        /// <param name="sortExpression">Sort expression to sort collection.</param>
        /// <returns>Sorted ReturnToWarehouseCollection.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseCollection GetList(string sortExpression)
        {
            var returntowarehouseCriteria = new ReturnToWarehouseCriteria();
            return GetList(returntowarehouseCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Returns a collection of returntowarehouses.
        /// </summary>
        /// <param name="startRowIndex">Specifies what record to start returning.</param>
        /// <param name="maximumRows">Specifies how many records to return.</param>
        /// <returns>ReturnToWarehouseCollection containing all returntowarehouses.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseCollection GetList(int startRowIndex, int maximumRows)
        {
            var returntowarehouseCriteria = new ReturnToWarehouseCriteria();
            return GetList(returntowarehouseCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Returns a collection of returntowarehouses.
        /// </summary>
        /// <param name="returntowarehouseCriteria">Criteria of Method GetList.</param>
        /// <returns>ReturnToWarehouseCollection containing all ReturnToWarehouses.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseCollection GetList(ReturnToWarehouseCriteria returntowarehouseCriteria)
        {
            return GetList(returntowarehouseCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Returns collection of returntowarehouses according to specified criteria.
        /// </summary>
        /// <param name="returntowarehouseCriteria">Criteria of Method GetList.</param>
        /// <param name="sortExpression">Sort expression to Sort Collection.</param>
        /// <param name="startRowIndex">Specifies what record to start returning.</param>
        /// <param name="maximumRows">Specifies how many records to return.</param>
        /// <returns>ReturnToWarehouseCollection containing all ReturnToWarehouses.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouseCollection GetList(ReturnToWarehouseCriteria returntowarehouseCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            var returntowarehouses = ReturnToWarehouseDB.GetList(returntowarehouseCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
                returntowarehouses.Sort(new ReturnToWarehouseComparer(sortExpression));
            if (startRowIndex >= 0 && maximumRows > 0)
                return new ReturnToWarehouseCollection(returntowarehouses.Skip(startRowIndex).Take(maximumRows).ToList());
            return returntowarehouses;
        }

        /// <summary>
        /// Returns a single count of returntowarehouses according to specified criteria.
        /// </summary>
        /// <param name="returntowarehouseCriteria">Criteria of Method GetList.</param>
        /// <returns>int containing count of ReturnToWarehouses.</returns>
        public static int SelectCountForGetList(ReturnToWarehouseCriteria returntowarehouseCriteria)
        {
            return ReturnToWarehouseDB.SelectCountForGetList(returntowarehouseCriteria);
        }

        /// <summary>
        /// Gets a single ReturnToWarehouse by its id.
        /// </summary>
        /// <param name="id">Integer containing the value of the id of the ReturnToWarehouse you want.</param>
        /// <returns>ReturnToWarehouse with id = id.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToWarehouse GetItem(int id)
        {
            return ReturnToWarehouseDB.GetItem(id);
        }

        #endregion Read Methods
        
        #region Save Methods

        /// <summary>
        /// Saves an ReturnToWarehouse (uses :id to determine which insert or update statement to use).
        /// Validates the ReturnToWarehouse before attempting to save.
        /// </summary>
        /// <param name="myReturnToWarehouse">ReturnToWarehouse to save.</param>
        /// <returns>Integer containing the new id if we sucessfully inserted, rows affected otherwise.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReturnToWarehouse myReturnToWarehouse)
        {
            if (!myReturnToWarehouse.Validate())
                throw new InvalidSaveOperationException("Can't save an invalid returntowarehouse. Please make sure Validate() returns true before you call Save.");


            // Suppress means the header, its lines, the audits and the notifications are not one
            // unit. A failure partway through leaves the earlier writes in place.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // For an existing header, the change message and the update audit both run before
                // the save, so the audit can diff against the stored row.
                if (myReturnToWarehouse.mId != 0)
                {
                    MessageUtil.TransactChanged(myReturnToWarehouse.mNumber);
                    AuditUpdate(myReturnToWarehouse);
                }


                var returntowarehouseId = ReturnToWarehouseDB.Save(myReturnToWarehouse);

                // Lines are saved after the header so that a new header's id exists before it is
                // stamped onto each line.
                if (myReturnToWarehouse.mReturnToWarehouseDetailCollection != null)
                {
                    foreach (var myReturnToWarehouseDetail in myReturnToWarehouse.mReturnToWarehouseDetailCollection)
                    {
                        // This overwrites any parent id already on the line, so every line in the
                        // collection belongs to this header.
                        myReturnToWarehouseDetail.mReturnToWarehouseId = returntowarehouseId;
                        myReturnToWarehouseDetail.mUserFullName = myReturnToWarehouse.mUserFullName;
                        ReturnToWarehouseDetailManager.Save(myReturnToWarehouseDetail);
                    }
                }

                // Lines the caller removed are deleted and audited under the header's user.
                if (myReturnToWarehouse.mDeletedReturnToWarehouseDetailCollection != null)
                {
                    foreach (var myReturnToWarehouseDetail in myReturnToWarehouse.mDeletedReturnToWarehouseDetailCollection)
                    {
                        myReturnToWarehouseDetail.mUserId = myReturnToWarehouse.mUserId;
                        ReturnToWarehouseDetailManager.Delete(myReturnToWarehouseDetail);
                    }
                }

                // Cancellation is signalled by a non-empty mCancelledBy on an existing header.
                // Every line still stored for the header is then deleted and a cancelled
                // notification is logged. Lines saved just above are removed again too.
                if (!String.IsNullOrEmpty(myReturnToWarehouse.mCancelledBy) && myReturnToWarehouse.mId > 0)
                {
                    ReturnToWarehouseDetailCriteria myDetailCriteria = new ReturnToWarehouseDetailCriteria();
                    myDetailCriteria.mReturnToWarehouseId = myReturnToWarehouse.mId;
                    // An empty-string sort and -1 paging mean this is the full unsorted list of
                    // lines for the header.
                    var rtwDetailForDelete = ReturnToWarehouseDetailManager.GetList(myDetailCriteria);

                    foreach (var myDetail in rtwDetailForDelete)
                    {
                        myDetail.mUserId = myReturnToWarehouse.mUserId;
                        ReturnToWarehouseDetailManager.Delete(myDetail);
                    }

                    NotificationLogsDB.SaveNotif(myReturnToWarehouse.mUserId, myReturnToWarehouse.mId, myReturnToWarehouse.mNumber + " " + NotificationLogsMessages.transaction_cancelled, Modules.ReturnToWarehouse.ToString(), NotificationLogsMessages.transaction);
                }

                //--Audit Here
                if (myReturnToWarehouse.mId == 0)
                {
                    AuditInsert(myReturnToWarehouse, returntowarehouseId);

                    // The header is re-read after insert, so the number used in the message and
                    // the notification is the stored one rather than the caller's copy.
                    var savedReturnToWarehouse = GetItem(returntowarehouseId);
                    MessageUtil.TransactSaved(savedReturnToWarehouse.mNumber);
                    NotificationLogsDB.SaveNotif(myReturnToWarehouse.mUserId, returntowarehouseId, savedReturnToWarehouse.mNumber + " " + NotificationLogsMessages.transaction_posted, Modules.ReturnToWarehouse.ToString(), NotificationLogsMessages.transaction);
                }

                // The id is set last so that the new-versus-existing checks above see the original
                // value.
                myReturnToWarehouse.mId = returntowarehouseId;

                myScope.Complete();

                return returntowarehouseId;
            }
        }

         /// <summary>
        /// Deletes a single ReturnToWarehouse by its id and audits the deletion.
        /// </summary>
        /// <param name="myReturnToWarehouse">ReturnToWarehouse to delete.</param>
        /// <returns>The id of the deleted item, or 0 if nothing was deleted.</returns>
       [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReturnToWarehouse myReturnToWarehouse)
        {
            // An audit row is written only when the header row was actually deleted. This does not
            // delete the header's detail lines.
            if (ReturnToWarehouseDB.Delete(myReturnToWarehouse.mId))
            {
            AuditDelete(myReturnToWarehouse);
                return myReturnToWarehouse.mId;          
            }
            else
            return 0;
        }

        private static void AuditInsert(ReturnToWarehouse myReturnToWarehouse, int id)
        {
            //Audit Here
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit
            {
                mUserId = myReturnToWarehouse.mUserId,
                mTableId = (short)Tables.ReturnToWarehouse,
                mRowId = id,
                mActionId = (byte)Actions.Insert
            };

            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(ReturnToWarehouse myReturnToWarehouse)
        {
            //Audit Here
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit
            {
                mUserId = myReturnToWarehouse.mUserId,
                mTableId = (short)Tables.ReturnToWarehouse,
                mRowId = myReturnToWarehouse.mId,
                mActionId = (byte)Actions.Delete
            };

            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(ReturnToWarehouse myReturnToWarehouse)
        {
            // This loads the stored header before it is overwritten, giving the "old" side of the
            // field diff.
            var oldReturnToWarehouse = GetItem(myReturnToWarehouse.mId);
            //Audit Here
            var myAuditCollection = ReturnToWarehouseAudit.Audit(myReturnToWarehouse, oldReturnToWarehouse);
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
        /// Same rules as the detail comparer: only FIELD sorts, by remarks. Other columns leave all
        /// items equal.
        /// </summary>
        private class ReturnToWarehouseComparer : IComparer<ReturnToWarehouse>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReturnToWarehouseComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                    sortExpression = "field_name desc";
                // For example, "field desc" sets reverse, and the column becomes "field".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                else
                    _sortColumn = sortExpression;
            }

            public int Compare(ReturnToWarehouse x, ReturnToWarehouse y)
            {
                var returnValue = 0;

                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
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
