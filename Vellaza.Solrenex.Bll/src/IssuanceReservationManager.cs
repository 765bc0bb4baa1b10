/*
 * Business-layer access to issuance reservations: list queries, counts, single reads, validated
 * saves and deletes, all backed by IssuanceReservationDB, with audit rows written around each
 * change. Every GetList overload ends in the four-argument one, which loads all matching rows and
 * then sorts and pages them in memory with the nested comparer. On update, Save compares the new
 * values with the stored row before overwriting it. Inserts and deletes each get a single Created
 * or Deleted entry. The DataObject attributes let designer-bound data sources discover the select,
 * update and delete methods.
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
    public static class IssuanceReservationManager {
        /// <summary>
        /// Default select for bound data sources. An empty sort with -1 paging arguments means the
        /// rows come back unsorted and unpaged.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static IssuanceReservationCollection GetList() {
            IssuanceReservationCriteria issuancereservationCriteria = new IssuanceReservationCriteria();
            return IssuanceReservationManager.GetList(issuancereservationCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceReservationCollection GetList(string sortExpression) {
            IssuanceReservationCriteria issuancereservationCriteria = new IssuanceReservationCriteria();
            return IssuanceReservationManager.GetList(issuancereservationCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceReservationCollection GetList(int startRowIndex, int maximumRows) {
            IssuanceReservationCriteria issuancereservationCriteria = new IssuanceReservationCriteria();
            return IssuanceReservationManager.GetList(issuancereservationCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceReservationCollection GetList(IssuanceReservationCriteria issuancereservationCriteria) {
            return IssuanceReservationManager.GetList(issuancereservationCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Filtering is done in the database, but sorting and paging are done here after every
        /// matching row has been loaded.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceReservationCollection GetList(IssuanceReservationCriteria issuancereservationCriteria, string sortExpression, int startRowIndex, int maximumRows) {
            IssuanceReservationCollection issuancereservationCollection = IssuanceReservationDB.GetList(issuancereservationCriteria);
            // The comparer is built only for a non-empty expression, so its own empty-string
            // default is never reached from here.
            if (!string.IsNullOrEmpty(sortExpression)) {
                issuancereservationCollection.Sort(new IssuanceReservationComparer(sortExpression));
            }

            // Paging applies only when both values are in range, so a negative start or a zero
            // maximum returns the whole list. For example, start 20 with maximum 10 yields the
            // rows at zero-based positions 20 to 29, or fewer near the end.
            if (startRowIndex >= 0 && maximumRows > 0) {
                return new IssuanceReservationCollection(issuancereservationCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return issuancereservationCollection;
        }

        /// <summary>
        /// Counts in the database with the same criteria and ignores sorting and paging, which
        /// gives the total to pair with a paged GetList.
        /// </summary>
        public static int SelectCountForGetList(IssuanceReservationCriteria issuancereservationCriteria) {
            return IssuanceReservationDB.SelectCountForGetList(issuancereservationCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceReservation GetItem(int id) {
            return IssuanceReservationDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceReservation GetItemDetail(int id) {
            return IssuanceReservationDB.GetItemDetail(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(IssuanceReservation myIssuanceReservation) {
            // Nothing is written unless Validate returns true.
            if (!myIssuanceReservation.Validate()) {
                throw new InvalidSaveOperationException("Can't save an invalid issuancereservation. Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress, the writes below run outside any ambient transaction, so each one
            // commits on its own.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress)) {
                // if we are updating update the audit 
                if (myIssuanceReservation.mId != 0) AuditUpdate(myIssuanceReservation);

                // The update audit above must run first because it reads the stored row and
                // compares it with the new values. After this save, the old values are gone.
                int issuanceReservationId = IssuanceReservationDB.Save(myIssuanceReservation);

                // mId still holds the pre-save value here, so zero means this call inserted the
                // row. The Created entry then takes the id just returned.
                if (myIssuanceReservation.mId == 0) AuditInsert(myIssuanceReservation, issuanceReservationId);
                myIssuanceReservation.mId = issuanceReservationId;

                scope.Complete();
                return issuanceReservationId;
            }
        }

        /// <summary>
        /// Returns the deleted id, or 0 if the database reports no delete. The Deleted entry is
        /// written only on success and uses the entity's mUserId.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(IssuanceReservation myIssuanceReservation) {
            if (IssuanceReservationDB.Delete(myIssuanceReservation.mId)) {
                AuditDelete(myIssuanceReservation);
                return myIssuanceReservation.mId;
            }
            else return 0;
        }

        private static void AuditInsert(IssuanceReservation myIssuanceReservation, int id) {
            BusinessEntities.Audit _Audit = new BusinessEntities.Audit();
            _Audit.mUserId = myIssuanceReservation.mUserId;
            _Audit.mTableId = (short)BusinessEntities.Tables.IssuanceReservation;
            _Audit.mRowId = id;
            _Audit.mActionId = (byte)BusinessEntities.Actions.Created;
            AuditDB.Save(_Audit);
        }

        private static void AuditDelete(IssuanceReservation myIssuanceReservation) {
            BusinessEntities.Audit _Audit = new BusinessEntities.Audit();
            _Audit.mUserId = myIssuanceReservation.mUserId;
            _Audit.mTableId = (short)BusinessEntities.Tables.IssuanceReservation;
            _Audit.mRowId = myIssuanceReservation.mId;
            _Audit.mActionId = (byte)BusinessEntities.Actions.Deleted;
            AuditDB.Save(_Audit);
        }

        /// <summary>
        /// Loads the stored row and hands the old and new rows to IssuanceReservationAudit.Audit,
        /// then saves each entry it returns. A null result saves nothing.
        /// </summary>
        private static void AuditUpdate(IssuanceReservation myIssuanceReservation) {
            IssuanceReservation oldIssuanceReservation = IssuanceReservationManager.GetItem(myIssuanceReservation.mId);
            AuditCollection auditCollection = IssuanceReservationAudit.Audit(myIssuanceReservation, oldIssuanceReservation);
            if (auditCollection != null) {
                foreach (BusinessEntities.Audit audittrail in auditCollection) {
                    AuditManager.AuditSave(false, audittrail);
                }
            }
        }

        sealed class IssuanceReservationComparer : IComparer<IssuanceReservation> {
            string _sortColumn;
            bool _reverse;
            public IssuanceReservationComparer(string sortExpression) {
                if (string.IsNullOrEmpty(sortExpression)) {
                    sortExpression = "field_name desc";
                }

                // A trailing " desc" in any letter case sets descending order, and its five
                // characters are cut off to leave the column. For example, "Field DESC" gives
                // column "Field" and _reverse true.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse) {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(IssuanceReservation x, IssuanceReservation y) {
                int result = 0;
                // Only "FIELD" is recognised, and it compares mRemarks ordinally, ignoring case.
                // Any other name, such as "field_name", leaves result at 0, so every pair compares
                // equal.
                switch (_sortColumn.ToUpperInvariant()) {
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                    default:
                        break;
                }

                // Descending order negates the result, so -1 becomes 1.
                int reverseTrend = 1;
                if (_reverse) {
                    reverseTrend = -1;
                }
                return result * reverseTrend;
            }

        }

    }
}
