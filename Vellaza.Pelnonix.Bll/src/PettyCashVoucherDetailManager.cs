/*
 * Business-layer access to petty cash voucher detail rows: reads come from
 * PettyCashVoucherDetailDB and are then sorted and paged in memory, and writes add audit entries
 * around the database call. Every GetList overload fills in defaults and hands off to the
 * four-argument GetList. SelectCountForGetList asks the database for the total separately, for
 * callers that page. Save audits an update before writing, because that audit compares against the
 * stored row, and audits an insert only after the database returns the new id.
 */
using System;
using System.Linq;
using System.Transactions;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.Validation;
namespace Vellaza.Pelnonix.Bll
{
    [System.ComponentModel.DataObject]
    public static class PettyCashVoucherDetailManager
    {
        #region GetList Methods.

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static PettyCashVoucherDetailCollection GetList()
        {
            PettyCashVoucherDetailCriteria pettycashvoucherdetailCriteria = new PettyCashVoucherDetailCriteria();
            return GetList(pettycashvoucherdetailCriteria, String.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherDetailCollection GetList(string sortExpression)
        {
            PettyCashVoucherDetailCriteria pettycashvoucherdetailCriteria = new PettyCashVoucherDetailCriteria();
            return GetList(pettycashvoucherdetailCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            PettyCashVoucherDetailCriteria pettycashvoucherdetailCriteria = new PettyCashVoucherDetailCriteria();
            return GetList(pettycashvoucherdetailCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherDetailCollection GetList(PettyCashVoucherDetailCriteria pettycashvoucherdetailCriteria)
        {
            return GetList(pettycashvoucherdetailCriteria, String.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherDetailCollection GetList(PettyCashVoucherDetailCriteria pettycashvoucherdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The criteria filter is applied by the database call; sorting and paging below work
            // only on the list it returns.
            PettyCashVoucherDetailCollection pettycashvoucherdetailCollection = PettyCashVoucherDetailDB.GetList(pettycashvoucherdetailCriteria);
            if (!String.IsNullOrEmpty(sortExpression))
            {
                pettycashvoucherdetailCollection.Sort(new PettyCashVoucherDetailComparer(sortExpression));
            }
            // Paging applies only when both values are usable. startRowIndex 20 with maximumRows
            // 10 returns items 21 to 30 of the sorted list, and a start past the end returns an
            // empty collection. A start of -1 or a maximumRows of 0 returns the full list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PettyCashVoucherDetailCollection(pettycashvoucherdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return pettycashvoucherdetailCollection;
        }

        /// <summary>
        /// Counts in the database with the same criteria, so sort and paging have no effect on it.
        /// </summary>
        public static int SelectCountForGetList(PettyCashVoucherDetailCriteria pettycashvoucherdetailCriteria)
        {
            return PettyCashVoucherDetailDB.SelectCountForGetList(pettycashvoucherdetailCriteria);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherDetail GetItem(int id) 
        {
return PettyCashVoucherDetailDB.GetItem(id);
        }

        #endregion

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
        public static int Save(PettyCashVoucherDetail myPettyCashVoucherDetail)
        {
        	// Validation runs first, so an invalid entity reaches neither the audit log nor the
        	// database.
        	if (!myPettyCashVoucherDetail.Validate()) 
        	{
        		throw new InvalidSaveOperationException("Can't save an invalid pettycashvoucherdetail. Please make sure Validate() returns true before you call Save.");
        	}
int id;
// Suppress runs the calls inside with no ambient transaction, so they are not enlisted in any
// transaction the caller has open.
using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress)) 
{

//update needs auditing before it reaches the database
if (myPettyCashVoucherDetail.mId != 0) //if it is not new
    AuditUpdate(myPettyCashVoucherDetail);

            
            id = PettyCashVoucherDetailDB.Save(myPettyCashVoucherDetail);

// mId is still 0 here for a new entity, so the insert audit must come before mId is overwritten
// below. For example, DB.Save returns 57, the insert is audited under 57, and then mId becomes 57.
if (myPettyCashVoucherDetail.mId == 0) //it is new record
    AuditInsert(myPettyCashVoucherDetail, id);

            // Writing the id back turns a later Save of the same object into an update.
            myPettyCashVoucherDetail.mId = id;

scope.Complete();
return id;

 }//End using transaction

        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(PettyCashVoucherDetail myPettyCashVoucherDetail)
        {
            // Returns the deleted id on success, or 0 when the database reports nothing deleted.
            if (PettyCashVoucherDetailDB.Delete(myPettyCashVoucherDetail.mId))
            {
                AuditDelete(myPettyCashVoucherDetail);
                return myPettyCashVoucherDetail.mId;
            }
            return 0;
        }

        #region Auditing Methods.

        private static void AuditInsert(PettyCashVoucherDetail myPettyCashVoucherDetail, int id)
        {
            AuditManager.AuditInsert(false, myPettyCashVoucherDetail.mUserFullName, (int)Vellaza.Pelnonix.AuditEntityTypes.PettyCashVoucherDetail, id, "Insert");
        }

        private static void AuditDelete(PettyCashVoucherDetail myPettyCashVoucherDetail)
        {
            AuditManager.AuditDelete(false, myPettyCashVoucherDetail.mUserFullName, (int)Vellaza.Pelnonix.AuditEntityTypes.PettyCashVoucherDetail, myPettyCashVoucherDetail.mId, "Delete");
        }

        private static void AuditUpdate(PettyCashVoucherDetail myPettyCashVoucherDetail)
        {
            // Reads the stored row by id before it is overwritten, which is why Save calls
            // AuditUpdate ahead of the database write.
            PettyCashVoucherDetail oldPettyCashVoucherDetail = PettyCashVoucherDetailManager.GetItem(myPettyCashVoucherDetail.mId);

            AuditCollection AC = PettyCashVoucherDetailAudit.Audit(myPettyCashVoucherDetail, oldPettyCashVoucherDetail);

            // The audit helper may return null, and then no entries are written; otherwise each
            // returned entry is saved on its own.
            if (AC != null)
            {
                foreach (BusinessEntities.Audit audit in AC)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion




        #region PettyCashVoucherDetailComparer sorter

        class PettyCashVoucherDetailComparer : System.Collections.Generic.IComparer<PettyCashVoucherDetail>
        {
            private string _sortColumn;

            private bool _reverse = false;

            public PettyCashVoucherDetailComparer(string sortExpression)
            {
                // GetList never passes an empty expression, but a direct caller gets "field_name
                // desc", which matches no case in Compare.
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix check ignores case, so "Remarks DESC" sorts descending; the five
                // characters of " desc" are then cut off to leave "Remarks".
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

            public int Compare(PettyCashVoucherDetail x, PettyCashVoucherDetail y)
            {
                int result = 0;
                // Only REMARKS and FIELD are recognised, and both compare mRemarks ordinally
                // without regard to case. Any other column leaves result at 0, so every pair
                // compares equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int dirMod = 1;

                if (_reverse)
                {
                    dirMod = -1;
                }

                // Descending negates the comparison: "a" against "b" is negative ascending and
                // positive descending.
                return result * dirMod;
            }
        }
        #endregion



    }
}
