/*
 * Business-layer reads and writes for TransactionCloseDetails records. Reads go to
 * TransactionCloseDetailsDB, and every GetList overload funnels into one method that sorts and
 * pages the full result in memory. Save validates the record, audits an update by diffing it
 * against the stored row, writes it, then audits an insert with the returned id and stores that id
 * on the object. Delete audits only when the database reports success, and every audit entry is
 * filed under the record's mUserFullName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// The DataObject attributes expose these static methods to design-time data-source tools, with
    /// true marking the default method per operation.
    /// </summary>
    [DataObject]
    public static class TransactionCloseDetailsManager
    {
        #region Select Method
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static TransactionCloseDetailsCollection GetList()
        {
            TransactionCloseDetailsCriteria myTransactionCloseDetailsCriteria = new TransactionCloseDetailsCriteria();
            // With no sort expression and -1 for both paging arguments, the full overload returns
            // the list unsorted and unpaged.
            return GetList(myTransactionCloseDetailsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseDetailsCollection GetList(string sortExpression)
        {
            TransactionCloseDetailsCriteria myTransactionCloseDetailsCriteria = new TransactionCloseDetailsCriteria();
            return GetList(myTransactionCloseDetailsCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseDetailsCollection GetList(int startRowIndex, int maximumRows)
        {
            TransactionCloseDetailsCriteria myTransactionCloseDetailsCriteria = new TransactionCloseDetailsCriteria();
            return GetList(myTransactionCloseDetailsCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseDetailsCollection GetList(TransactionCloseDetailsCriteria transactionclosedetailsCriteria)
        {
            return GetList(transactionclosedetailsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseDetailsCollection GetList(TransactionCloseDetailsCriteria transactionclosedetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are fetched first, and sorting and paging then work in memory on
            // that collection.
            TransactionCloseDetailsCollection myCollection = TransactionCloseDetailsDB.GetList(transactionclosedetailsCriteria);
            
            // Without a sort expression the database's order is kept.
            if (!String.IsNullOrEmpty(sortExpression))
            {
                myCollection.Sort(new TransactionCloseDetailsComparer(sortExpression));
            }

            // Both arguments must be in range for paging to apply. Example: 0 and 25 return the
            // first 25 items, while -1 or a page size of 0 returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Skip and Take copy the page into a new collection, so the full list is not
                // altered.
                return new TransactionCloseDetailsCollection(myCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return myCollection;
        }

        /// <summary>
        /// Count comes from the database for the same criteria, for callers that page the results
        /// and need the total.
        /// </summary>
        public static int SelectCountForGetList(TransactionCloseDetailsCriteria transactionclosedetailsCriteria)
        {
            return TransactionCloseDetailsDB.SelectCountForGetList(transactionclosedetailsCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseDetails GetItem(int id)
        {
         
            return TransactionCloseDetailsDB.GetItem(id);
        }
        #endregion

        #region Save
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(TransactionCloseDetails myTransactionCloseDetails)
        {
            // An invalid record throws before any audit entry or database write happens.
            if (!myTransactionCloseDetails.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid transactionclosedetails. Please make sure Validate() returns true before you call Save.");
            }

            // No ambient transaction is active inside this Suppress scope, so these writes do not
            // join one the caller holds.
            using (TransactionScope myTransactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run first because it reads the stored row for comparison,
                // and that row still holds the old values only before the save.
                if (myTransactionCloseDetails.mId != 0) AuditUpdate(myTransactionCloseDetails);
                int iRecordAffected = TransactionCloseDetailsDB.Save(myTransactionCloseDetails);
                // An mId of 0 marks a new record. It is tested again after the save because the
                // next line is what replaces it.
                if (myTransactionCloseDetails.mId==0) AuditInsert(myTransactionCloseDetails, iRecordAffected);

                // Storing the returned id lets a later Save of this object audit and write as an
                // update.
                myTransactionCloseDetails.mId = iRecordAffected;
                myTransactionScope.Complete();
                
                return iRecordAffected;
            }         
        }
        #endregion

        #region Delete
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(TransactionCloseDetails myTransactionCloseDetails)
        {
            // Only mId is used to delete. When the database reports no deletion, 0 comes back and
            // no audit entry is written.
            if (TransactionCloseDetailsDB.Delete(myTransactionCloseDetails.mId))
            {
                AuditDelete(myTransactionCloseDetails);
                return myTransactionCloseDetails.mId;
            }

            return 0;
        }
        #endregion

        #region AuditPageTrail
        private static void AuditInsert(TransactionCloseDetails myTransactionCloseDetails,int id)
        {
            // The id comes in as a parameter because the object's mId is still 0 at this point.
            AuditManager.AuditInsert(false, myTransactionCloseDetails.mUserFullName, (int)Tables.qaQt_TransactionCloseDetails, id, "Insert");
        }

        private static void AuditDelete(TransactionCloseDetails myTransactionCloseDetails)
        {            
            AuditManager.AuditDelete(false, myTransactionCloseDetails.mUserFullName, (int)Tables.qaQt_TransactionCloseDetails, myTransactionCloseDetails.mId, "Delete");
        }

        private static void AuditUpdate(TransactionCloseDetails myTransactionCloseDetails)
        {
            // The old version is read back by id and diffed by TransactionCloseDetailsAudit; each
            // resulting entry is saved, and a null collection saves none.
            TransactionCloseDetails oldTransactionCloseDetails = TransactionCloseDetailsManager.GetItem(myTransactionCloseDetails.mId);
            AuditCollection myAuditCollection = TransactionCloseDetailsAudit.Audit(myTransactionCloseDetails, oldTransactionCloseDetails);
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {                    
                    AuditManager.AuditSave(false,myAudit);
                }
            }
        }
        #endregion

        #region TransactionCloseDetailsComparer
        /// <summary>
        /// Sorts by a column name with an optional " desc" suffix for descending order.
        /// </summary>
        private class TransactionCloseDetailsComparer : IComparer<TransactionCloseDetails>
        {
            private string _sortColumn;
            private bool _reverse;

            public TransactionCloseDetailsComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case. Example: "remarks Desc" (12 characters) reverses,
                // and cutting 5 characters leaves "remarks".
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

            public int Compare(TransactionCloseDetails x, TransactionCloseDetails y)
            {
                int comparisonResult = 0;
                // Upper-casing makes the column match case-insensitive. Only REMARKS and FIELD
                // sort by remarks; any other column compares every pair as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                            // Remarks compare ordinally, ignoring case, and a null remark sorts
                            // before a non-null one.
                            comparisonResult = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                            break;

                }

                int direction = 1;
                if (_reverse)
                {
                    direction = -1;
                }

                // direction is -1 when reversed, which flips the sign of every comparison.
                return comparisonResult * direction;
            }
        }
        #endregion
    }

}
