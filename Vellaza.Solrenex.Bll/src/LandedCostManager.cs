/*
 * Business-layer access to landed cost headers, whose Save also writes each line's changes through
 * LandedCostDetailManager. Lists load all matching rows from LandedCostDB and then sort and page
 * them in memory. Save validates the header, audits and flags an update, writes the header, saves
 * the current lines with the header's id, and deletes the removed lines. For a new header, it then
 * writes the Created audit, a saved message and a notification log entry. Delete removes only the
 * header row and audits it.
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
    public static class LandedCostManager {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static LandedCostCollection GetList() {
            LandedCostCriteria landedcostCriteria = new LandedCostCriteria();
            return LandedCostManager.GetList(landedcostCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostCollection GetList(string sortExpression) {
            LandedCostCriteria landedcostCriteria = new LandedCostCriteria();
            return LandedCostManager.GetList(landedcostCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostCollection GetList(int startRowIndex, int maximumRows) {
            LandedCostCriteria landedcostCriteria = new LandedCostCriteria();
            return LandedCostManager.GetList(landedcostCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostCollection GetList(LandedCostCriteria landedcostCriteria) {
            return LandedCostManager.GetList(landedcostCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Sorting and paging happen after the full filtered list is loaded, so the result is at
        /// most maximumRows items when paging applies.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCostCollection GetList(LandedCostCriteria landedcostCriteria, string sortExpression, int startRowIndex, int maximumRows) {
            LandedCostCollection landedcostCollection = LandedCostDB.GetList(landedcostCriteria);
            if (!string.IsNullOrEmpty(sortExpression)) {
                landedcostCollection.Sort(new LandedCostComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0) {
                return new LandedCostCollection(landedcostCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return landedcostCollection;
        }

        public static int SelectCountForGetList(LandedCostCriteria landedcostCriteria) {
            return LandedCostDB.SelectCountForGetList(landedcostCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static LandedCost GetItem(int id) {
            return LandedCostDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(LandedCost myLandedCost) {
            // Only the header is validated here. Each line is validated later by
            // LandedCostDetailManager.Save, which throws on an invalid line.
            if (!myLandedCost.Validate()) {
                throw new InvalidSaveOperationException("Can't save an invalid landedcost. Please make sure Validate() returns true before you call Save.");
            }

            // Under Suppress, the header, line, audit and notification writes each commit
            // separately. If a line save throws, the header stays written, and the insert audit
            // and notification below do not run.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress)) {
                // if we are updating update the audit 
                if (myLandedCost.mId != 0) { 
                    // Update path: the change message uses the number already on the entity, and
                    // the audit reads the stored row before the save overwrites it.
                    MessageUtil.TransactChanged(myLandedCost.mNumber);
                    AuditUpdate(myLandedCost);
                }

                // The returned id is needed before the lines are saved, because a new header only
                // gets its id here.
                int landedCostId = LandedCostDB.Save(myLandedCost);

                if (myLandedCost.mLandedCostDetailCollection != null)
                {
                    foreach (LandedCostDetail entry in myLandedCost.mLandedCostDetailCollection) {
                        // Each current line is tied to this header and stamped with the header's
                        // user, so the line's own audit records the same user.
                        entry.mLandedCostId = landedCostId;
                        entry.mUserId = myLandedCost.mUserId;
                        LandedCostDetailManager.Save(entry);
                    }
                }

                // Removed lines are deleted one by one through the detail manager, which writes a
                // Deleted audit entry for each successful delete.
                if (myLandedCost.mDeletedLandedCostDetailCollection != null)
                {
                    foreach (LandedCostDetail entry in myLandedCost.mDeletedLandedCostDetailCollection) {
                        entry.mUserId = myLandedCost.mUserId;
                        LandedCostDetailManager.Delete(entry);
                    }
                }

                // mId is still zero only when this call inserted the header, since it is assigned
                // further down.
                if (myLandedCost.mId == 0) {
                    AuditInsert(myLandedCost, landedCostId);

                    // The header is read back from the database so the message and notification
                    // use the stored mNumber rather than the in-memory one.
                    LandedCost landedcost = LandedCostManager.GetItem(landedCostId);
                    MessageUtil.TransactSaved(landedcost.mNumber);
                    // The notification stores the new id, the number followed by the posted text,
                    // and the LandedCost module name as the form.
                    NotificationLogsDB.SaveNotif(mUserId: myLandedCost.mUserId, mTransactId: landedCostId, mTransactNumber: string.Format("{0} {1}", landedcost.mNumber, NotificationLogsMessages.transaction_posted), mFormName: Modules.LandedCost.ToString(), mTransactionType: NotificationLogsMessages.transaction);
                }

                // Set after the insert check so that check still sees the pre-save id. The line
                // ids were already written back by their own saves.
                myLandedCost.mId = landedCostId;

                scope.Complete();
                return landedCostId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(LandedCost myLandedCost) {
            // Deletes only the header row by id and returns it on success, or 0 otherwise. No line
            // deletes are issued here.
            if (LandedCostDB.Delete(myLandedCost.mId)) {
                AuditDelete(myLandedCost);
                return myLandedCost.mId;
            }
            else return 0;
        }

        private static void AuditInsert(LandedCost myLandedCost, int id) {
            BusinessEntities.Audit _Audit = new BusinessEntities.Audit();
            _Audit.mUserId = myLandedCost.mUserId;
            _Audit.mTableId = (short)BusinessEntities.Tables.LandedCost;
            _Audit.mRowId = id;
            _Audit.mActionId = (byte)BusinessEntities.Actions.Created;
            AuditDB.Save(_Audit);
        }

        private static void AuditDelete(LandedCost myLandedCost) {
            BusinessEntities.Audit _Audit = new BusinessEntities.Audit();
            _Audit.mUserId = myLandedCost.mUserId;
            _Audit.mTableId = (short)BusinessEntities.Tables.LandedCost;
            _Audit.mRowId = myLandedCost.mId;
            _Audit.mActionId = (byte)BusinessEntities.Actions.Deleted;
            AuditDB.Save(_Audit);
        }

        /// <summary>
        /// Compares the incoming header with the stored one through LandedCostAudit.Audit and saves
        /// each resulting entry.
        /// </summary>
        private static void AuditUpdate(LandedCost myLandedCost) {
            LandedCost oldLandedCost = LandedCostManager.GetItem(myLandedCost.mId);
            AuditCollection auditCollection = LandedCostAudit.Audit(myLandedCost, oldLandedCost);
            if (auditCollection != null) {
                foreach (BusinessEntities.Audit audittrail in auditCollection) {
                    AuditManager.AuditSave(false, audittrail);
                }
            }
        }

        sealed class LandedCostComparer : IComparer<LandedCost> {
            string _sortColumn;
            bool _reverse;
            public LandedCostComparer(string sortExpression) {
                if (string.IsNullOrEmpty(sortExpression)) {
                    sortExpression = "field_name desc";
                }

                // The suffix test is case-insensitive. For example, "FIELD Desc" sets _reverse and
                // leaves "FIELD" as the column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse) {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(LandedCost x, LandedCost y) {
                int result = 0;
                // Only "FIELD" compares mRemarks; any other column leaves every pair equal at 0.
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
