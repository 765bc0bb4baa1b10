/*
 * Provides the business layer for BankReconDetails rows over BankReconDetailsDB. Two report-style
 * reads pass criteria or an id straight through, and the GetList family adds in-memory sorting and
 * paging. Save and Delete add validation and audit entries around the data-layer write.
 * BankReconManager.Save calls Save and Delete here for each child row after setting the parent id
 * and user name, so detail audit entries carry the header's user. Updates are audited by comparing
 * with the stored row before writing, and inserts after the write once the id exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{ 
    /// <summary>
    /// These attributes only expose the methods to data-source designers and do not change what the
    /// methods do.
    /// </summary>
    [DataObject]
    public static class BankReconDetailsManager
    {
        #region Get
        /// <summary>
        /// Fetches rows for printing by a single id, with no sort, paging or audit; how the id is
        /// matched is decided in BankReconDetailsDB.
        /// </summary>
        public static BankReconDetailsCollection GetListPrinting(int id)
        {
            return BankReconDetailsDB.GetListPrinting(id);
        }

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static BankReconDetailsCollection GetListListing(BankReconDetailsCriteria bankrecondetailsCriteria)
        {
            return BankReconDetailsDB.GetListListing(bankrecondetailsCriteria);
        }

        #region GetList
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static BankReconDetailsCollection GetList()
        {
            BankReconDetailsCriteria bankrecondetailsCriteria = new BankReconDetailsCriteria();
            // Passing -1 for both paging values tells the four-argument GetList to skip paging and
            // return every row.
            return GetList(bankrecondetailsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconDetailsCollection GetList(string sortExpression)
        {
            BankReconDetailsCriteria bankrecondetailsCriteria = new BankReconDetailsCriteria();
            return GetList(bankrecondetailsCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconDetailsCollection GetList(int startRowIndex, int maximumRows)
        {
            BankReconDetailsCriteria bankrecondetailsCriteria = new BankReconDetailsCriteria();
            return GetList(bankrecondetailsCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconDetailsCollection GetList(BankReconDetailsCriteria bankrecondetailsCriteria)
        {
            return GetList(bankrecondetailsCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Sorts by mRemarks only, and the constructor splits an expression such as "remarks desc"
        /// into column "remarks" and reverse order.
        /// </summary>
        private class BankReconDetailsComparer : IComparer<BankReconDetails>
        {
            private string _sortColumn;
            private bool _reverse;

            public BankReconDetailsComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                //
                // accepted formats: "[field] [ASC|DESC]" OR "[field]"
                //
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                // EndsWith ignores case, so " DESC", " desc" or " Desc" all flag descending, and
                // the five characters of that suffix are then removed.
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(BankReconDetails x, BankReconDetails y)
            {
                int result = 0;
                // Any column other than REMARKS or FIELD leaves result 0, so every pair compares
                // equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int inverter = 1;
                if (_reverse)
                {
                    inverter = -1;
                }
                // Multiplying by -1 flips the order: for mRemarks "a" against "b", ascending gives
                // a negative value and descending a positive one.
                return result * inverter;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconDetailsCollection GetList(BankReconDetailsCriteria bankrecondetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Sorting and paging run in memory on the complete result from the data layer.
            BankReconDetailsCollection result = BankReconDetailsDB.GetList(bankrecondetailsCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                result.Sort(new BankReconDetailsComparer(sortExpression));
            }

            // A start of at least 0 and a size above 0 are both needed. Start 0 and size 20 yield
            // the first 20 rows, and a start past the end yields an empty collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new BankReconDetailsCollection(result.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return result;
        }

        /// <summary>
        /// Returns the total count for the same criteria, read from the data layer rather than from
        /// a fetched list.
        /// </summary>
        public static int SelectCountForGetList(BankReconDetailsCriteria bankrecondetailsCriteria)
        {
            return BankReconDetailsDB.SelectCountForGetList(bankrecondetailsCriteria);
        }
        #endregion

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconDetails GetItem(int id)
        {
            return BankReconDetailsDB.GetItem(id);
        }

        #endregion

        #region InsertUpdateDelete
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(BankReconDetails myBankReconDetails)
        {
            // An invalid row throws InvalidSaveOperationException; when this is called from
            // BankReconManager.Save's loop, the exception stops the remaining detail rows from
            // being saved.
            if (!myBankReconDetails.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid bankrecondetails. Please make sure Validate() returns true before you call Save.");
            }

            // The data and audit calls inside run with the ambient transaction suppressed.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //
                // get the original object for audit
                //
                if (myBankReconDetails.mId != 0)
                    AuditUpdate(myBankReconDetails);

                // A non-zero mId was audited as an update above, against the stored row read
                // before this write. A zero mId is audited as an insert below, using the id
                // returned here.
                int id = BankReconDetailsDB.Save(myBankReconDetails);

                if (myBankReconDetails.mId == 0)
                    AuditInsert(myBankReconDetails, id);

                // The returned id is written back onto the object only after the insert check,
                // which still needs the original zero.
                myBankReconDetails.mId = id;
                ts.Complete();

                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(BankReconDetails myBankReconDetails) 
        {
            // Only a successful delete is audited and returns the row's id; otherwise the method
            // returns 0 and writes no audit.
            bool result = BankReconDetailsDB.Delete(myBankReconDetails.mId);
            if (result == true)
            {
                //
                // delete audit
                //
                AuditDelete(myBankReconDetails);

                return myBankReconDetails.mId;
            }
            return 0;
        }

        private static void AuditInsert(BankReconDetails myBankReconDetails, int id)
        {
            //
            // create audit .. hard coded for the time being
            //
            const int tableId = (int)Tables.qaQt_BankReconDetails;
            // The id argument is used because the entity's mId is still 0 during an insert.
            AuditManager.AuditInsert(false, myBankReconDetails.mUserFullName, tableId, id, "Insert");
        }

        private static void AuditDelete(BankReconDetails myBankReconDetails)
        {
            //
            // create audit .. hard coded for the time being
            //
            const int tableId = (int)Tables.qaQt_BankReconDetails;
            AuditManager.AuditDelete(false, myBankReconDetails.mUserFullName, tableId, myBankReconDetails.mId, "Delete");
        }

        private static void AuditUpdate(BankReconDetails myBankReconDetails)
        {
            // Reads the stored row before it is overwritten, and BankReconDetailsAudit.Audit diffs
            // it with the new one. Each resulting entry is saved, and none are saved when it
            // returns null.
            BankReconDetails originalBankReconDetails = BankReconDetailsManager.GetItem(myBankReconDetails.mId);
            AuditCollection myAuditCollection = BankReconDetailsAudit.Audit(myBankReconDetails, originalBankReconDetails);
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
        #endregion
    }
}
