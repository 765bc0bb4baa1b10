/*
 * Handles BankRecon headers at the business layer over BankReconDB, offering criteria reads with
 * in-memory sorting and paging plus an audited save and delete. Save writes the header first. It
 * then pushes the header id and user name onto each detail in mBankReconDetailsCollection and
 * saves that detail through BankReconDetailsManager. Next it deletes each row listed in
 * mBankReconDetailsCollectionDeleted the same way. Header update entries are built from the stored
 * row before writing, and insert entries after the id is known.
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
    /// Exposes the methods below to ObjectDataSource designers; the flags choose default methods
    /// and do not affect behaviour.
    /// </summary>
    [DataObject]
    public static class BankReconManager
    {
        #region Get

        #region GetList
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static BankReconCollection GetList()
        {
            BankReconCriteria bankreconCriteria = new BankReconCriteria();
            // Empty criteria plus -1 paging returns every header in data-layer order.
            return GetList(bankreconCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconCollection GetList(string sortExpression)
        {
            BankReconCriteria bankreconCriteria = new BankReconCriteria();
            return GetList(bankreconCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconCollection GetList(int startRowIndex, int maximumRows)
        {
            BankReconCriteria bankreconCriteria = new BankReconCriteria();
            return GetList(bankreconCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconCollection GetList(BankReconCriteria bankreconCriteria)
        {
            return GetList(bankreconCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Built from a sort expression, this comparer compares only mRemarks.
        /// </summary>
        private class BankReconComparer : IComparer<BankRecon>
        {
            private string _sortColumn;
            private bool _reverse;

            public BankReconComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                //
                // accepted formats: "[field] [ASC|DESC]" OR "[field]"
                //
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                // If the expression ends in " desc" in any case, the last five characters are cut
                // off, so "Remarks desc" becomes "Remarks" with reverse set; otherwise the whole
                // text is the column.
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(BankRecon x, BankRecon y)
            {
                int result = 0;
                // REMARKS and FIELD both compare mRemarks ordinally without case, and other
                // columns leave result 0.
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
                // Negating the result reverses the order for descending sorts.
                return result * inverter;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankReconCollection GetList(BankReconCriteria bankreconCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full result is fetched before sorting and paging are applied in memory.
            BankReconCollection result = BankReconDB.GetList(bankreconCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                result.Sort(new BankReconComparer(sortExpression));
            }

            // Paging needs a start of at least 0 and a size above 0. Start 40 and size 20 return
            // rows 40 to 59, or fewer if the list is shorter.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new BankReconCollection(result.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return result;
        }

        public static int SelectCountForGetList(BankReconCriteria bankreconCriteria)
        {
            return BankReconDB.SelectCountForGetList(bankreconCriteria);
        }
        #endregion

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BankRecon GetItem(int id)
        {
            return BankReconDB.GetItem(id);
        }

        #endregion

        #region InsertUpdateDelete
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(BankRecon myBankRecon)
        {
            // A validation failure throws before anything, header or details, is written.
            if (!myBankRecon.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid bankrecon. Please make sure Validate() returns true before you call Save.");
            }

            // The header, detail and audit calls inside run with the ambient transaction
            // suppressed.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //
                // get the original object for audit
                //
                if (myBankRecon.mId != 0)
                    AuditUpdate(myBankRecon);

                // The header is saved first so that an id exists for the detail rows; for a new
                // header this is the freshly assigned id, and an update has already been audited
                // above against the stored row.
                int id = BankReconDB.Save(myBankRecon);

                #region Save the Information Table
                if (myBankRecon.mBankReconDetailsCollection != null)
                {
                    foreach (BankReconDetails myBankReconDetails in myBankRecon.mBankReconDetailsCollection)
                    {
                        // Each detail takes the header id and user name before saving, so its own
                        // insert or update audit is filed under the header's user. A detail that
                        // fails validation throws here, after the header and any earlier details
                        // were written.
                        myBankReconDetails.mBankReconId = id;
                        myBankReconDetails.mUserFullName = myBankRecon.mUserFullName;

                        BankReconDetailsManager.Save(myBankReconDetails);
                    }
                }

                #endregion

                #region Save the BankReconDetailsCollectionDeleted Table
                if (myBankRecon.mBankReconDetailsCollectionDeleted != null)
                {
                    foreach (BankReconDetails myBankReconDetails in myBankRecon.mBankReconDetailsCollectionDeleted)
                    {
                        // Removed details get the header's user name for their delete audit.
                        // BankReconDetailsManager.Delete returns 0 and writes no audit for a row
                        // the data layer did not delete.
                        myBankReconDetails.mUserFullName = myBankRecon.mUserFullName;
                        BankReconDetailsManager.Delete(myBankReconDetails);
                    }
                }
                #endregion

                // mId is still 0 here for a new header because it is only set below, so the detail
                // loops do not disturb the insert check.
                if (myBankRecon.mId == 0)
                    AuditInsert(myBankRecon, id);

                myBankRecon.mId = id;
                ts.Complete();

                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(BankRecon myBankRecon) 
        {
            // Only the header row is deleted through BankReconDB, and this method does not touch
            // the details. An audit is written and the id returned only on success; otherwise the
            // method returns 0.
            bool result = BankReconDB.Delete(myBankRecon.mId);
            if (result == true)
            {
                //
                // delete audit
                //
                AuditDelete(myBankRecon);

                return myBankRecon.mId;
            }
            return 0;
        }

        private static void AuditInsert(BankRecon myBankRecon, int id)
        {
            //
            // create audit .. hard coded for the time being
            //
            const int tableId = (int)Tables.qaQt_BankRecon;
            // Uses the id from the save, since myBankRecon.mId is still 0 when this is called.
            AuditManager.AuditInsert(false, myBankRecon.mUserFullName, tableId, id, "Insert");
        }

        private static void AuditDelete(BankRecon myBankRecon)
        {
            //
            // create audit .. hard coded for the time being
            //
            const int tableId = (int)Tables.qaQt_BankRecon;
            AuditManager.AuditDelete(false, myBankRecon.mUserFullName, tableId, myBankRecon.mId, "Delete");
        }

        private static void AuditUpdate(BankRecon myBankRecon)
        {
            // Fetches the stored header before the write so BankReconAudit.Audit can compare old
            // and new values. Each entry it returns is saved, and a null collection writes
            // nothing.
            BankRecon originalBankRecon = BankReconManager.GetItem(myBankRecon.mId);
            AuditCollection myAuditCollection = BankReconAudit.Audit(myBankRecon, originalBankRecon);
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
