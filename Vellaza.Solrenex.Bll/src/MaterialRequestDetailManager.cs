/*
 * Business-layer gateway for MaterialRequestDetail records. It fetches lists from
 * MaterialRequestDetailDB, sorts and pages them in memory, and passes single-item reads and counts
 * straight to the data layer. Save refuses invalid entities, audits the changed fields of an
 * existing row before overwriting it, and audits the insert of a new row after the data layer
 * returns its id. Delete writes an audit entry only when the data layer confirms the removal. The
 * DataObject attributes make these static methods available to ObjectDataSource-style binding,
 * with the parameterless GetList as the default select and Save and Delete as the default update
 * and delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.ComponentModel;
using System.Transactions;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    [DataObject]
    public static class MaterialRequestDetailManager
    {

        #region Select
        /// <summary>
        /// Return all the material request details
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static MaterialRequestDetailCollection GetList()
        {
            // An empty criteria object means no filtering, and the -1 sentinels below turn paging
            // off.
            MaterialRequestDetailCriteria lMaterialRequestDetailCriteria = new MaterialRequestDetailCriteria();

            return GetList(lMaterialRequestDetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestDetailCollection GetList(string sortExpression)
        {
            MaterialRequestDetailCriteria lMaterialRequestDetailCriteria = new MaterialRequestDetailCriteria();

            return GetList(lMaterialRequestDetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Paging without a filter or sort: the full list is fetched and then sliced in memory.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            MaterialRequestDetailCriteria lMaterialRequestDetailCriteria = new MaterialRequestDetailCriteria();

            return GetList(lMaterialRequestDetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Return all the material request details based on criteria
        /// </summary>
        /// <param name="materialrequestdetailCriteria"></param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestDetailCollection GetList(MaterialRequestDetailCriteria materialrequestdetailCriteria)
        {
            return GetList(materialrequestdetailCriteria, string.Empty, -1, -1);

        }


        /// <summary>
        /// All list overloads delegate here. The complete result for the criteria is loaded before
        /// sorting and slicing, so memory use follows the full match count rather than the page
        /// size.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestDetailCollection GetList(MaterialRequestDetailCriteria materialrequestdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            MaterialRequestDetailCollection coll = MaterialRequestDetailDB.GetList(materialrequestdetailCriteria);

            // The comparer is only created for a non-empty sort expression. Otherwise the data
            // layer's order is kept.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                coll.Sort(new MaterialRequestDetailComparer(sortExpression));
            }

            // Both values must be usable for paging to apply, so a negative start or a
            // non-positive page size returns everything. Example: startRowIndex 0 and maximumRows
            // 25 return the first 25 items.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                // The slice is copied into a new collection, so the returned page is a separate
                // collection from the fetched one.
                return new MaterialRequestDetailCollection(coll.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return coll;
        }
        /// <summary>
        /// Gives the total match count for the criteria, ignoring sort and paging, for use next to
        /// the paged GetList.
        /// </summary>
        public static int SelectCountForGetList(MaterialRequestDetailCriteria materialrequestdetailCriteria)
        {
            return MaterialRequestDetailDB.SelectCountForGetList(materialrequestdetailCriteria);
        }
        /// <summary>
        /// Return item based on id
        /// </summary>
        /// <param name="id"></param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestDetail GetItem(int id)
        {
            return MaterialRequestDetailDB.GetItem(id);
        }
        #endregion

        #region Save Delete
        /// <summary>
        /// Save the new or existing items into database
        /// </summary>
        /// <param name="myMaterialRequestDetail"></param>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(MaterialRequestDetail myMaterialRequestDetail)
        {
            // Validation runs before any audit or database work, so a rejected entity leaves no
            // trace in either.
            if (!myMaterialRequestDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid materialrequestdetail. Please make sure Validate() returns true before you call Save.");
            }

            else
            {
                // With Suppress, the audit writes and the save run outside any ambient
                // transaction, so they are not committed or rolled back together.
                using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Suppress))
                {
                    // The update audit has to run first because it reloads the stored row by mId
                    // to compare against. After the save, the old values would already be
                    // overwritten.
                    if (myMaterialRequestDetail.mId != 0)
                        AuditUpdate(myMaterialRequestDetail);
                    int id = MaterialRequestDetailDB.Save(myMaterialRequestDetail);
                    // mId is not replaced until the next step, so it still tells whether this was
                    // an insert, and the insert audit uses the freshly returned id.
                    if (myMaterialRequestDetail.mId == 0)
                    {
                        AuditInsert(myMaterialRequestDetail, id);
                    }
                    // Copying the id onto the entity makes a repeat Save of the same object an
                    // update rather than a second insert.
                    myMaterialRequestDetail.mId = id;

                    tx.Complete();
                    return id;
                }

            }
        }
        /// <summary>
        /// Delete Item
        /// </summary>
        /// <param name="myMaterialRequestDetail"></param>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(MaterialRequestDetail myMaterialRequestDetail)
        {
            // On success the deleted row's id is returned and audited. A false result from the
            // data layer returns 0 and skips the audit.
            if (MaterialRequestDetailDB.Delete(myMaterialRequestDetail.mId))
            {
                AuditDelete(myMaterialRequestDetail);
                return myMaterialRequestDetail.mId;
            }
            else
                return 0;
        }
        #endregion

        #region Sorting Functionality
        /// <summary>
        /// Turns a sort expression like 'Column' or 'Column desc' into a column name plus a
        /// direction flag for the in-memory sort.
        /// </summary>
        private class MaterialRequestDetailComparer : IComparer<MaterialRequestDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public MaterialRequestDetailComparer(string sortExpression)
            {
                // Not reached from GetList, which only constructs the comparer for a non-empty
                // expression.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The ' desc' suffix is matched without regard to case. Example: 'Quantity DESC'
                // sets _reverse, and the Substring call drops the last five characters, leaving
                // 'Quantity'.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;

            }

            public int Compare(MaterialRequestDetail x, MaterialRequestDetail y)
            {
                int cmpVal = 0;

                string colname = _sortColumn.ToLowerInvariant();

                // Toggle the result if we are sorting in descending order.
                return (cmpVal * (_reverse ? -1 : 1));
            }
        }
        #endregion

        #region Audit
        /// <summary>
        /// Records the Inserted action against the new row id, taken from the save's return value
        /// because the entity's mId is still 0 at this point. The user comes from the entity's
        /// mUserId.
        /// </summary>
        private static void AuditInsert(MaterialRequestDetail myMaterialRequestDetail, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myMaterialRequestDetail.mUserId;
            myAudit.mTableId = (short)TableClass.MaterialRequestDetail;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Actions.Inserted;
            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Called only after a confirmed delete, and uses the entity's mId as the row key.
        /// </summary>
        private static void AuditDelete(MaterialRequestDetail myMaterialRequestDetail)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myMaterialRequestDetail.mUserId;
            myAudit.mTableId = (short)TableClass.MaterialRequestDetail;
            myAudit.mRowId = myMaterialRequestDetail.mId;
            myAudit.mActionId = (byte)Actions.Deleted;
            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Reads the stored row and lets MaterialRequestDetailAudit.Audit compare it with the
        /// incoming one to produce audit entries. A null collection means nothing is written, and
        /// each entry is saved through AuditManager.Save, while insert and delete audits go to
        /// AuditDB directly.
        /// </summary>
        private static void AuditUpdate(MaterialRequestDetail myMaterialRequestDetail)
        {
            MaterialRequestDetail oldMaterialRequestDetail = GetItem(myMaterialRequestDetail.mId);
            AuditCollection Audits = Vellaza.Solrenex.Audit.MaterialRequestDetailAudit.Audit(myMaterialRequestDetail, oldMaterialRequestDetail);
            if (Audits != null)
                foreach (Audit myAudit in Audits)
                {
                    AuditManager.Save(myAudit);
                }
        }
        #endregion


    }
}
