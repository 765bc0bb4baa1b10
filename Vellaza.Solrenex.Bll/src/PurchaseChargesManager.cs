/*
 * Business-layer access to purchase charge records, exposed to data-bound controls through
 * DataObject attributes. The GetList overloads all resolve to one method that loads rows from
 * PurchaseChargesDB, sorts them only when an expression is given, and then pages the result with
 * Skip/Take. Save validates, audits and persists within a suppressed transaction scope, and Delete
 * audits only a confirmed removal. Insert and delete audit rows are built here and saved directly
 * through AuditDB, while update audits come from PurchaseChargesAudit and go through AuditManager.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using System.Collections.Generic;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Summary description for PurchaseChargesManager
    /// </summary>
    /// 
    [DataObject]
    public static class PurchaseChargesManager
    {
        #region Select Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static PurchaseChargesCollection GetList()
        {
            PurchaseChargesCriteria purchaseChargesCriteria = new PurchaseChargesCriteria();
            // The empty sort expression and -1 paging values make the main overload return
            // everything PurchaseChargesDB finds, in database order.
            return GetList(purchaseChargesCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseChargesCollection GetList(string sortExpression)
        {
            PurchaseChargesCriteria purchaseChargesCriteria = new PurchaseChargesCriteria();
            return GetList(purchaseChargesCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseChargesCollection GetList(int startRowIndex, int maximumRows)
        {
            PurchaseChargesCriteria purchaseChargesCriteria = new PurchaseChargesCriteria();
            return GetList(purchaseChargesCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseChargesCollection GetList(PurchaseChargesCriteria purchaseChargesCriteria)
        {
            return GetList(purchaseChargesCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseChargesCollection GetList(PurchaseChargesCriteria purchaseChargesCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Only the criteria reach the database; any sorting and paging are done afterwards on
            // the full list in memory.
            PurchaseChargesCollection myPurchaseChargesCollection = PurchaseChargesDB.GetList(purchaseChargesCriteria);
            #region Sort
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sorting runs whenever an expression is supplied, but the comparer below treats
                // every pair as equal.
                myPurchaseChargesCollection.Sort(new PurchaseChargesComparer(sortExpression));
            }
            #endregion

            #region Paging
            // Example: startRowIndex 5 and maximumRows 5 return the sixth to tenth charges. A
            // negative start or a maximumRows of 0 or less returns the whole list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PurchaseChargesCollection(myPurchaseChargesCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            #endregion
            else return myPurchaseChargesCollection;
        }

        #region Sorting
        /// <summary>
        /// sorting the columns.
        /// </summary>
        private class PurchaseChargesComparer : IComparer<PurchaseCharges>
        {
            /// <summary>
            /// Set from the sort expression, but Compare does not read it.
            /// </summary>
            private string _sortColumn;
            private bool _reverse;

            public PurchaseChargesComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // A trailing " desc" (any case) sets _reverse, and the five characters of that
                // suffix are cut to leave the column name.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            /// <summary>
            /// No column is handled, so result stays 0 and every pair compares equal in either
            /// direction.
            /// </summary>
            public int Compare(PurchaseCharges x, PurchaseCharges y)
            {
                int result = 0;

                int reverse = 1;
                if (_reverse)
                {
                    reverse = -1;
                }
                return result * reverse;
            }
        }
        #endregion

        /// <summary>
        /// Total rows matching the criteria, computed by the database and independent of any page
        /// requested.
        /// </summary>
        public static int SelectCountForGetList(PurchaseChargesCriteria purchaseChargesCriteria)
        {
            return PurchaseChargesDB.SelectCountForGetList(purchaseChargesCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static PurchaseCharges GetItem(int id)
        {
            return PurchaseChargesDB.GetItem(id);
        }

        #endregion

        #region Save

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(PurchaseCharges myPurchaseCharges)
        {
            // An invalid charge stops the save before any audit or database write.
            if (!myPurchaseCharges.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid meter. Please make sure Validate() returns true before you call Save.");
            }

            // Under Suppress the scope has no transaction, so these writes do not take part in any
            // transaction the caller has open.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))//suppress element is used when we have to add both accounting and solrenex part. So that the children (other part)cannot rollback by turning the state of transaction root to true.
            {
                // The old row is audited before PurchaseChargesDB.Save so that the stored values
                // can still be read.
                if (myPurchaseCharges.mId != 0)
                    AuditUpdate(myPurchaseCharges);//audit must come first to get old node
                int id = PurchaseChargesDB.Save(myPurchaseCharges);

                // mId still holds its pre-save value at this point, so a new charge (mId 0) is
                // audited using the id the save returned.
                if (myPurchaseCharges.mId == 0)
                    AuditInsert(myPurchaseCharges, id);

                // Writes the stored id back onto the caller's object, which makes a later Save of
                // the same object an update.
                myPurchaseCharges.mId = id;
                ts.Complete();
                return id;
            }
        }

        #endregion

        #region Delete

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(PurchaseCharges myPurchaseCharges)
        {
            // Returns the removed id and writes a delete audit only when the database confirms the
            // delete. Otherwise it returns 0 with no audit.
            if (PurchaseChargesDB.Delete(myPurchaseCharges.mId))
            {
                AuditDelete(myPurchaseCharges);

                return myPurchaseCharges.mId;
            }
            return 0;
        }
        #endregion

        //audit insert
        private static void AuditInsert(PurchaseCharges myPurchaseCharges, int id)
        {
            // Builds the audit row field by field: the user id comes from the entity, while the
            // table, the new row id and the insert action identify the change.
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseCharges.mUserId;
            myAudit.mTableId = (int)BusinessEntities.Tables.syBa_PurchaseCharges;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)BusinessEntities.AuditAction.Insert;

            // Saved straight through AuditDB rather than through AuditManager, unlike the update
            // path below.
            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(PurchaseCharges myPurchaseCharges)
        {
            // Same layout as the insert audit, but it records the entity's own mId and the delete
            // action.
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myPurchaseCharges.mUserId;
            myAudit.mTableId = (int)BusinessEntities.Tables.syBa_PurchaseCharges;
            myAudit.mRowId = myPurchaseCharges.mId;
            myAudit.mActionId = (int)BusinessEntities.AuditAction.Delete;
            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(PurchaseCharges myPurchaseCharges)
        {
            // Loads the stored version so PurchaseChargesAudit.Audit can compare old and new
            // values.
            PurchaseCharges myPurchaseCharges2 = GetItem(myPurchaseCharges.mId);//exising record in db

            Vellaza.Solrenex.BusinessEntities.AuditCollection myAuditCollection = Vellaza.Solrenex.Audit.PurchaseChargesAudit.Audit(myPurchaseCharges, myPurchaseCharges2);

            // A null collection is skipped; otherwise each audit entry is saved one by one through
            // AuditManager.
            if (myAuditCollection != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

    }
}
