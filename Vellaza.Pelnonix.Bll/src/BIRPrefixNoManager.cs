/*
 * Serves as the business layer for BIRPrefixNo records over BIRPrefixNoDB. Reads are passed to the
 * data layer, with optional in-memory sorting and paging added on top. Writes are validated and
 * audited. Every GetList overload funnels into the four-argument one, where -1 for both paging
 * values means the whole result. Save and Delete wrap the data-layer call with audit entries:
 * AuditUpdate diffs against the stored row before an update, and AuditInsert runs once the new id
 * is known.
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
    /// DataObject and the DataObjectMethod attributes below let ObjectDataSource designers list
    /// these static methods, and the true flag marks the default method of its kind.
    /// </summary>
    [DataObject]
    public static class BIRPrefixNoManager
    {
        /// <summary>
        /// Returns the data layer's list unchanged, with no sorting, paging or audit;
        /// GetListModuleType below works the same way.
        /// </summary>
        public static List<BIRPrefixNo> GetListFsSettings()
        {
            return BIRPrefixNoDB.GetListFsSettings();
        }

        public static List<BIRPrefixNo> GetListModuleType()
        {
            return BIRPrefixNoDB.GetListModuleType();
        }

        #region Get
        #region GetList
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static BIRPrefixNoCollection GetList()
        {
            BIRPrefixNoCriteria birprefixnoCriteria = new BIRPrefixNoCriteria();
            // An empty criteria object, no sort expression and -1 paging values fetch every row in
            // data-layer order.
            return GetList(birprefixnoCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BIRPrefixNoCollection GetList(string sortExpression)
        {
            BIRPrefixNoCriteria birprefixnoCriteria = new BIRPrefixNoCriteria();
            return GetList(birprefixnoCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BIRPrefixNoCollection GetList(int startRowIndex, int maximumRows)
        {
            BIRPrefixNoCriteria birprefixnoCriteria = new BIRPrefixNoCriteria();
            return GetList(birprefixnoCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BIRPrefixNoCollection GetList(BIRPrefixNoCriteria birprefixnoCriteria)
        {
            return GetList(birprefixnoCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Orders records by mRemarks for GetList, and the constructor parses the sort expression
        /// once into a column name and a descending flag.
        /// </summary>
        private class BIRPrefixNoComparer : IComparer<BIRPrefixNo>
        {
            private string _sortColumn;
            private bool _reverse;

            public BIRPrefixNoComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                //
                // accepted formats: "[field] [ASC|DESC]" OR "[field]"
                //
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                // A trailing " desc" in any case sets _reverse, and those five characters are
                // stripped, so "Remarks DESC" gives column "Remarks" in reverse order; text
                // without that suffix is used whole as the column name.
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(BIRPrefixNo x, BIRPrefixNo y)
            {
                int result = 0;
                // Only REMARKS or FIELD, in any case, compares mRemarks ordinally and ignoring
                // case; any other column leaves result 0, so every pair ties.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // Descending order comes from negating the comparison, so a result of 1 becomes
                // -1.
                int inverter = 1;
                if (_reverse)
                {
                    inverter = -1;
                }
                return result * inverter;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BIRPrefixNoCollection GetList(BIRPrefixNoCriteria birprefixnoCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows are loaded first, and the sorting and paging below happen in
            // memory on that collection.
            BIRPrefixNoCollection result = BIRPrefixNoDB.GetList(birprefixnoCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                result.Sort(new BIRPrefixNoComparer(sortExpression));
            }

            // Paging applies only with a non-negative start and a positive size: start 10 and size
            // 5 return rows 10 to 14 (zero-based) in a new collection; otherwise the full,
            // possibly sorted, collection is returned.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new BIRPrefixNoCollection(result.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return result;
        }

        /// <summary>
        /// Counts rows straight from the data layer, so a pager gets the total for the criteria
        /// regardless of the paging window.
        /// </summary>
        public static int SelectCountForGetList(BIRPrefixNoCriteria birprefixnoCriteria)
        {
            return BIRPrefixNoDB.SelectCountForGetList(birprefixnoCriteria);
        }
        #endregion

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static BIRPrefixNo GetItem(int id)
        {
            return BIRPrefixNoDB.GetItem(id);
        }

        #endregion

        #region InsertUpdateDelete
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(BIRPrefixNo myBIRPrefixNo)
        {
            // An object whose Validate returns false is never written, and the caller gets
            // InvalidSaveOperationException instead.
            if (!myBIRPrefixNo.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid birprefixno. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress makes the data and audit calls inside run without an ambient transaction.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                //
                // get the original object for audit
                //
                if (myBIRPrefixNo.mId != 0)
                    AuditUpdate(myBIRPrefixNo);

                // The update audit must run before this save because it reads the stored row to
                // diff against. The insert audit comes after, because only this call yields the
                // new id.
                int id = BIRPrefixNoDB.Save(myBIRPrefixNo);

                if (myBIRPrefixNo.mId == 0)
                    AuditInsert(myBIRPrefixNo, id);

                // mId is tested for zero before being overwritten here; assigning it earlier would
                // make a new record look like an update and leave its insert unaudited.
                myBIRPrefixNo.mId = id;
                ts.Complete();

                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(BIRPrefixNo myBIRPrefixNo) 
        {
            // An audit entry is written only when the data layer reports the row removed. The
            // method returns the deleted id, or 0 if nothing was deleted.
            bool result = BIRPrefixNoDB.Delete(myBIRPrefixNo.mId);
            if (result == true)
            {
                //
                // delete audit
                //
                AuditDelete(myBIRPrefixNo);

                return myBIRPrefixNo.mId;
            }
            return 0;
        }

        private static void AuditInsert(BIRPrefixNo myBIRPrefixNo, int id)
        {
            //
            // create audit .. hard coded for the time being
            //
            const int tableId = (int)Tables.qaQt_BIRPrefixNo;
            // Records the insert under the id passed in, since the entity's mId is still 0 when
            // this runs.
            AuditManager.AuditInsert(false, myBIRPrefixNo.mUserFullName, tableId, id, "Insert");
        }

        private static void AuditDelete(BIRPrefixNo myBIRPrefixNo)
        {
            //
            // create audit .. hard coded for the time being
            //
            const int tableId = (int)Tables.qaQt_BIRPrefixNo;
            AuditManager.AuditDelete(false, myBIRPrefixNo.mUserFullName, tableId, myBIRPrefixNo.mId, "Delete");
        }

        private static void AuditUpdate(BIRPrefixNo myBIRPrefixNo)
        {
            // Loads the currently stored version by id, and BIRPrefixNoAudit.Audit compares it
            // with the incoming object. A null result writes nothing; otherwise each entry is
            // saved separately.
            BIRPrefixNo originalBIRPrefixNo = BIRPrefixNoManager.GetItem(myBIRPrefixNo.mId);
            AuditCollection myAuditCollection = BIRPrefixNoAudit.Audit(myBIRPrefixNo, originalBIRPrefixNo);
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
