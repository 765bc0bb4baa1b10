/*
 * Business-layer access to landed cost detail lines: filtered lists, counts, single reads,
 * validated saves, single deletes, and deletes by parent landed cost, all through
 * LandedCostDetailDB. LandedCostManager.Save calls Save and Delete here for each line of a landed
 * cost, after setting the line's parent id and user. List overloads all fall through to one method
 * that loads the matching rows and then sorts and pages them in memory. Saves and single deletes
 * record audit entries; the delete by parent does not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll {
    [DataObject]
    public static class LandedCostDetailManager {
        /// <summary>
        /// The criteria, sort and paging arguments all take their "no filter, no sort, no paging"
        /// forms here.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static LandedCostDetailCollection GetList() {
            LandedCostDetailCriteria landedcostdetailCriteria = new LandedCostDetailCriteria();
            return LandedCostDetailManager.GetList(landedcostdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostDetailCollection GetList(string sortExpression) {
            LandedCostDetailCriteria landedcostdetailCriteria = new LandedCostDetailCriteria();
            return LandedCostDetailManager.GetList(landedcostdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostDetailCollection GetList(int startRowIndex, int maximumRows) {
            LandedCostDetailCriteria landedcostdetailCriteria = new LandedCostDetailCriteria();
            return LandedCostDetailManager.GetList(landedcostdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostDetailCollection GetList(LandedCostDetailCriteria landedcostdetailCriteria) {
            return LandedCostDetailManager.GetList(landedcostdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Every matching row is read from the database before the optional sort and page are
        /// applied in memory.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostDetailCollection GetList(LandedCostDetailCriteria landedcostdetailCriteria, string sortExpression, int startRowIndex, int maximumRows) {
            LandedCostDetailCollection landedcostdetailCollection = LandedCostDetailDB.GetList(landedcostdetailCriteria);
            if (!string.IsNullOrEmpty(sortExpression)) {
                landedcostdetailCollection.Sort(new LandedCostDetailComparer(sortExpression));
            }

            // For example, startRowIndex 5 with maximumRows 5 returns the sixth to tenth rows. A
            // start of -1 or a maximum of 0 or less returns the full list unchanged.
            if (startRowIndex >= 0 && maximumRows > 0) {
                return new LandedCostDetailCollection(landedcostdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return landedcostdetailCollection;
        }

        /// <summary>
        /// The total comes from the database under the same criteria and is unaffected by sort or
        /// paging.
        /// </summary>
        public static int SelectCountForGetList(LandedCostDetailCriteria landedcostdetailCriteria) {
            return LandedCostDetailDB.SelectCountForGetList(landedcostdetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostDetail GetItem(int id) {
            return LandedCostDetailDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(LandedCostDetail myLandedCostDetail) {
            // An invalid line throws before any audit or database write. When this is called from
            // LandedCostManager.Save, the exception stops that save part-way.
            if (!myLandedCostDetail.Validate()) {
                throw new InvalidSaveOperationException("Can't save an invalid landedcostdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these writes out of any ambient transaction, including one the caller
            // may have opened.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress)) {
                // if we are updating update the audit 
                if (myLandedCostDetail.mId != 0) AuditUpdate(myLandedCostDetail);

                // The update audit has already read the old stored values, so overwriting them now
                // is safe for the comparison.
                int landedCostDetailId = LandedCostDetailDB.Save(myLandedCostDetail);

                // A zero mId at this point marks an insert, and the audit records the id the
                // database returned.
                if (myLandedCostDetail.mId == 0) AuditInsert(myLandedCostDetail, landedCostDetailId);
                // Writing the id back lets the caller's object, and any later Save of it, be
                // treated as an update.
                myLandedCostDetail.mId = landedCostDetailId;

                scope.Complete();
                return landedCostDetailId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(LandedCostDetail myLandedCostDetail) {
            // On success, returns the line's own id after writing a Deleted entry. On failure,
            // returns 0 with no audit.
            if (LandedCostDetailDB.Delete(myLandedCostDetail.mId)) {
                AuditDelete(myLandedCostDetail);
                return myLandedCostDetail.mId;
            }
            else return 0;
        }

        /// <summary>
        /// Removes all lines of one landed cost in a single database call. Returns the parent id on
        /// success, or 0 otherwise. No audit entries are written for the removed lines.
        /// </summary>
        public static int DeleteFromLandedCost(int landed_cost_id) {
            if (LandedCostDetailDB.DeleteFromLandedCost(landed_cost_id))
            {
                return landed_cost_id;
            }
            else return 0;
        }

        private static void AuditInsert(LandedCostDetail myLandedCostDetail, int id) {
            BusinessEntities.Audit _Audit = new BusinessEntities.Audit();
            _Audit.mUserId = myLandedCostDetail.mUserId;
            _Audit.mTableId = (short)BusinessEntities.Tables.LandedCostDetail;
            _Audit.mRowId = id;
            _Audit.mActionId = (byte)BusinessEntities.Actions.Created;
            AuditDB.Save(_Audit);
        }

        private static void AuditDelete(LandedCostDetail myLandedCostDetail) {
            BusinessEntities.Audit _Audit = new BusinessEntities.Audit();
            _Audit.mUserId = myLandedCostDetail.mUserId;
            _Audit.mTableId = (short)BusinessEntities.Tables.LandedCostDetail;
            _Audit.mRowId = myLandedCostDetail.mId;
            _Audit.mActionId = (byte)BusinessEntities.Actions.Deleted;
            AuditDB.Save(_Audit);
        }

        /// <summary>
        /// Produces field-level audit entries by comparing the incoming line with the row currently
        /// stored under its id. A null collection from the audit helper writes nothing.
        /// </summary>
        private static void AuditUpdate(LandedCostDetail myLandedCostDetail) {
            LandedCostDetail oldLandedCostDetail = LandedCostDetailManager.GetItem(myLandedCostDetail.mId);
            AuditCollection auditCollection = LandedCostDetailAudit.Audit(myLandedCostDetail, oldLandedCostDetail);
            if (auditCollection != null) {
                foreach (BusinessEntities.Audit audittrail in auditCollection) {
                    AuditManager.AuditSave(false, audittrail);
                }
            }
        }

        /// <summary>
        /// Compares lines by mRemarks when the expression names "field". A trailing " desc"
        /// reverses the order.
        /// </summary>
        sealed class LandedCostDetailComparer : IComparer<LandedCostDetail> {
            string _sortColumn;
            bool _reverse;
            public LandedCostDetailComparer(string sortExpression) {
                if (string.IsNullOrEmpty(sortExpression)) {
                    sortExpression = "field_name desc";
                }

                // For "field desc", _reverse is true and removing the last five characters leaves
                // "field". For "field", nothing is removed.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse) {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(LandedCostDetail x, LandedCostDetail y) {
                int result = 0;
                // Unknown column names fall to default, and every pair then compares as 0.
                switch (_sortColumn.ToUpperInvariant()) {
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                    default:
                        break;
                }

                int reverseTrend = 1;
                if (_reverse) {
                    reverseTrend = -1;
                }
                return result * reverseTrend;
            }

        }

    }
}
