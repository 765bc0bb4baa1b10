/*
 * Business-layer gateway for MaterialRequest records, sitting between data-bound callers and
 * MaterialRequestDB. Lists are fetched in full for a criteria object and then optionally sorted
 * with a private comparer and paged with Skip/Take. Save validates the entity, writes an update
 * audit from a comparison with the stored row before saving, or an insert audit after saving once
 * the new id is known, and writes the id back onto the entity. Delete audits only when the data
 * layer reports a successful removal. DataObject attributes expose the methods to
 * ObjectDataSource-style binding.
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
    public static class MaterialRequestManager
    {
        #region Select
        /// <summary>
        /// Return all the materialrequest
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static MaterialRequestCollection GetList()
        {
            // Empty criteria, no sort and -1 paging sentinels together ask for every row in
            // data-layer order.
            MaterialRequestCriteria lMaterialRequestCriteria = new MaterialRequestCriteria();

            return GetList(lMaterialRequestCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestCollection GetList(string sortExpression)
        {
            MaterialRequestCriteria lMaterialRequestCriteria = new MaterialRequestCriteria();

            return GetList(lMaterialRequestCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestCollection GetList(int startRowIndex, int maximumRows)
        {
            MaterialRequestCriteria lMaterialRequestCriteria = new MaterialRequestCriteria();

            return GetList(lMaterialRequestCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Return all the materialrequest based on criteria
        /// </summary>
        /// <param name="materialrequestCriteria"></param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestCollection GetList(MaterialRequestCriteria materialrequestCriteria)
        {
            return GetList(materialrequestCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Every list overload ends here. Sorting and paging happen in memory after the full result
        /// for the criteria has been fetched.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequestCollection GetList(MaterialRequestCriteria materialrequestCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            MaterialRequestCollection coll = MaterialRequestDB.GetList(materialrequestCriteria);

            // Sorting is skipped for a null or empty expression, so the comparer never sees one
            // from this path.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                coll.Sort(new MaterialRequestComparer(sortExpression));
            }

            // Paging applies only with a non-negative start and a positive page size. Example:
            // startRowIndex 50 and maximumRows 25 return items 51 to 75, or fewer if the list is
            // shorter.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new MaterialRequestCollection(coll.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return coll;
        }


        /// <summary>
        /// Returns the count of rows matching the criteria without sort or paging, as the total for
        /// a pager.
        /// </summary>
        public static int SelectCountForGetList(MaterialRequestCriteria materialrequestCriteria)
        {
            return MaterialRequestDB.SelectCountForGetList(materialrequestCriteria);
        }
        /// <summary>
        /// Return item based on id
        /// </summary>
        /// <param name="id"></param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MaterialRequest GetItem(int id)
        {
            return MaterialRequestDB.GetItem(id);
        }
        #endregion

        #region Save Delete
        /// <summary>
        /// Save the new or existing items into database
        /// </summary>
        /// <param name="myMaterialRequest"></param>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(MaterialRequest myMaterialRequest)
        {
            // An invalid entity throws before any audit or data-layer call.
            if (!myMaterialRequest.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid materialrequest. Please make sure Validate() returns true before you call Save.");
            }

            else
            {
                // Suppress keeps these calls out of any ambient transaction, so the audit rows and
                // the saved row are written independently.
                using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Suppress))
                {
                    // An existing row is audited before saving so the stored version can still be
                    // read for the comparison.
                    if (myMaterialRequest.mId != 0)
                        AuditUpdate(myMaterialRequest);
                    int id = MaterialRequestDB.Save(myMaterialRequest);
                    // mId has not been replaced yet, so a zero here identifies a new row, whose
                    // audit needs the id just returned.
                    if (myMaterialRequest.mId == 0)
                    {
                        AuditInsert(myMaterialRequest, id);
                    }
                    // After this assignment the same object saves as an update on the next call.
                    myMaterialRequest.mId = id;

                    tx.Complete();
                    return id;
                }

            }
        }
        /// <summary>
        /// Delete Item
        /// </summary>
        /// <param name="myMaterialRequest"></param>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(MaterialRequest myMaterialRequest)
        {
            // Returns the row id and writes a Deleted audit when the data layer confirms the
            // delete, and returns 0 with no audit otherwise.
            if (MaterialRequestDB.Delete(myMaterialRequest.mId))
            {
                AuditDelete(myMaterialRequest);
                return myMaterialRequest.mId;
            }
            else
                return 0;
        }
        #endregion

        #region Sorting Functionality
        /// <summary>
        /// Holds a column name and direction parsed from a sort expression such as 'Column' or
        /// 'Column desc'.
        /// </summary>
        private class MaterialRequestComparer : IComparer<MaterialRequest>
        {
            private string _sortColumn;
            private bool _reverse;

            public MaterialRequestComparer(string sortExpression)
            {
                // GetList never passes an empty expression, so this default only applies to other
                // callers.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // A case-insensitive ' desc' suffix sets descending order and is stripped by
                // cutting five characters. Example: 'RequestDate desc' leaves 'RequestDate' with
                // _reverse true.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;

            }

            public int Compare(MaterialRequest x, MaterialRequest y)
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
        /// The audit row is keyed by the id from the save, because the entity's mId is still 0 when
        /// this runs. The user comes from the entity's mUserId.
        /// </summary>
        private static void AuditInsert(MaterialRequest myMaterialRequest, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myMaterialRequest.mUserId;
            myAudit.mTableId = (short)TableClass.MaterialRequest;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Actions.Inserted;
            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Runs only after a confirmed delete, so no audit is written for a row that was not
        /// removed.
        /// </summary>
        private static void AuditDelete(MaterialRequest myMaterialRequest)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myMaterialRequest.mUserId;
            myAudit.mTableId = (short)TableClass.MaterialRequest;
            myAudit.mRowId = myMaterialRequest.mId;
            myAudit.mActionId = (byte)Actions.Deleted;
            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Compares the stored row with the incoming one through MaterialRequestAudit.Audit. Each
        /// returned entry is saved through AuditManager.Save, and a null result writes nothing.
        /// </summary>
        private static void AuditUpdate(MaterialRequest myMaterialRequest)
        {
            MaterialRequest oldMaterialRequest = GetItem(myMaterialRequest.mId);
            AuditCollection Audits = Vellaza.Solrenex.Audit.MaterialRequestAudit.Audit(myMaterialRequest, oldMaterialRequest);
            if (Audits != null)
                foreach (Audit myAudit in Audits)
                {
                    AuditManager.Save(myAudit);
                }
        }
        #endregion


    }
}
