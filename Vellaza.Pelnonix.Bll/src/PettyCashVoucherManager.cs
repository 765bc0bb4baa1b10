/*
 * Business-layer access to petty cash vouchers and their detail lines, with the same in-memory
 * sort and paging over PettyCashVoucherDB results used for the other entities. Save writes the
 * voucher header first and uses the returned id for every kept detail line. It then saves those
 * lines through PettyCashVoucherDetailManager and deletes the lines held in the deleted
 * collection. The header insert audit comes last, while the header update audit runs before any
 * write, because it reads the stored row. Each detail save and delete writes its own audit entries
 * under the header's user name.
 */
using System;
using System.Linq;
using System.Transactions;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.Validation;

using Vellaza.Pelnonix;
namespace Vellaza.Pelnonix.Bll
{
    [System.ComponentModel.DataObject]
    public static class PettyCashVoucherManager
    {
        /// <summary>
        /// Passes the criteria straight to the database, with no in-memory sort or paging.
        /// </summary>
        public static PettyCashVoucherCollection GetListSummary(PettyCashVoucherCriteria pettycashvoucherCriteria)
        {
            return PettyCashVoucherDB.GetListSummary(pettycashvoucherCriteria);
        }

        /// <summary>
        /// Passes the voucher id straight to the database and returns the collection it produces.
        /// </summary>
        public static PettyCashVoucherCollection GetListPrintVoucher1(int id)
        {
            return PettyCashVoucherDB.GetListPrintVoucher1(id);
        }

        #region GetList Methods.

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static PettyCashVoucherCollection GetList()
        {
            PettyCashVoucherCriteria pettycashvoucherCriteria = new PettyCashVoucherCriteria();
            return GetList(pettycashvoucherCriteria, String.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherCollection GetList(string sortExpression)
        {
            PettyCashVoucherCriteria pettycashvoucherCriteria = new PettyCashVoucherCriteria();
            return GetList(pettycashvoucherCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherCollection GetList(int startRowIndex, int maximumRows)
        {
            PettyCashVoucherCriteria pettycashvoucherCriteria = new PettyCashVoucherCriteria();
            return GetList(pettycashvoucherCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherCollection GetList(PettyCashVoucherCriteria pettycashvoucherCriteria)
        {
            return GetList(pettycashvoucherCriteria, String.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucherCollection GetList(PettyCashVoucherCriteria pettycashvoucherCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The database applies the criteria, and the sorting and paging below act only on the
            // returned list.
            PettyCashVoucherCollection pettycashvoucherCollection = PettyCashVoucherDB.GetList(pettycashvoucherCriteria);
            if (!String.IsNullOrEmpty(sortExpression))
            {
                pettycashvoucherCollection.Sort(new PettyCashVoucherComparer(sortExpression));
            }
            // For example, startRowIndex 0 and maximumRows 25 returns the first 25 items, while
            // the -1 defaults from the shorter overloads skip paging and return everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new PettyCashVoucherCollection(pettycashvoucherCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return pettycashvoucherCollection;
        }

        /// <summary>
        /// The count comes from the database with the same criteria, so the total is unaffected by
        /// sort and paging.
        /// </summary>
        public static int SelectCountForGetList(PettyCashVoucherCriteria pettycashvoucherCriteria)
        {
            return PettyCashVoucherDB.SelectCountForGetList(pettycashvoucherCriteria);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static PettyCashVoucher GetItem(int id) 
        {
return PettyCashVoucherDB.GetItem(id);
        }

        #endregion

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
        public static int Save(PettyCashVoucher myPettyCashVoucher)
        {
        	// An invalid header throws before anything is audited or written; the detail lines are
        	// validated one by one later, by the detail manager.
        	if (!myPettyCashVoucher.Validate()) 
        	{
        		throw new InvalidSaveOperationException("Can't save an invalid pettycashvoucher. Please make sure Validate() returns true before you call Save.");
        	}
int id;
// Suppress keeps the header and detail calls out of any transaction the caller has open.
using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress)) 
{

//update needs auditing before it reaches the database
if (myPettyCashVoucher.mId != 0) //if it is not new
    AuditUpdate(myPettyCashVoucher);

            
            // For a new voucher the returned id is the database-assigned one, and the detail lines
            // below need it as their parent id.
            id = PettyCashVoucherDB.Save(myPettyCashVoucher);


            if (myPettyCashVoucher.mPettyCashVoucherDetailCollection != null)
            {
                // The detail manager validates each line and throws on an invalid one; by then the
                // header and any earlier lines have already been written.
                foreach (PettyCashVoucherDetail pettycashvoucherdetail in myPettyCashVoucher.mPettyCashVoucherDetailCollection)
                { 
                    // New lines with an amount of zero are not saved. An existing line is saved
                    // whatever its amount, so one edited to zero stores zero.
                    if (pettycashvoucherdetail.mAmount == 0 && pettycashvoucherdetail.mId == 0)
                        continue;
                    
                    // The parent id is set on every kept line, so lines added to a new voucher
                    // point at the id just assigned.
                    pettycashvoucherdetail.mPettyCashVoucherId = id;

                    // The detail manager records its audit entries under this name, so each line
                    // carries the header's user.
                    pettycashvoucherdetail.mUserFullName = myPettyCashVoucher.mUserFullName;

                    PettyCashVoucherDetailManager.Save(pettycashvoucherdetail);
                }
            }


            // Deleted lines go through the detail manager, so each removal is audited as well; a
            // line whose database delete reports nothing is skipped silently.
            if (myPettyCashVoucher.mPettyCashVoucherDetailCollectionDeleted != null)
            {
                foreach (PettyCashVoucherDetail pettycashvoucherdetail in myPettyCashVoucher.mPettyCashVoucherDetailCollectionDeleted)
                {

                    pettycashvoucherdetail.mUserFullName = myPettyCashVoucher.mUserFullName;

                    PettyCashVoucherDetailManager.Delete(pettycashvoucherdetail);
                }
            }


// mId is still 0 for a new voucher, so this check must precede the assignment below. For example,
// an id of 12 is audited as inserted, and then mId becomes 12.
if (myPettyCashVoucher.mId == 0) //it is new record
    AuditInsert(myPettyCashVoucher, id);

            myPettyCashVoucher.mId = id;

scope.Complete();
return id;

 }//End using transaction

        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(PettyCashVoucher myPettyCashVoucher)
        {
            // Only the header row is deleted here; detail lines are not touched by this method.
            // The result is the deleted id, or 0 when nothing was removed.
            if (PettyCashVoucherDB.Delete(myPettyCashVoucher.mId))
            {
                AuditDelete(myPettyCashVoucher);
                return myPettyCashVoucher.mId;
            }
            return 0;
        }

        #region Auditing Methods.

        private static void AuditInsert(PettyCashVoucher myPettyCashVoucher, int id)
        {
            AuditManager.AuditInsert(false, myPettyCashVoucher.mUserFullName, (int)Vellaza.Pelnonix.AuditEntityTypes.PettyCashVoucher, id, "Insert");
        }

        private static void AuditDelete(PettyCashVoucher myPettyCashVoucher)
        {
            AuditManager.AuditDelete(false, myPettyCashVoucher.mUserFullName, (int)Vellaza.Pelnonix.AuditEntityTypes.PettyCashVoucher, myPettyCashVoucher.mId, "Delete");
        }

        private static void AuditUpdate(PettyCashVoucher myPettyCashVoucher)
        {
            // Reads the stored header before the save overwrites it, so the audit compares old
            // values with new.
            PettyCashVoucher oldPettyCashVoucher = PettyCashVoucherManager.GetItem(myPettyCashVoucher.mId);

            // A null result means no entries are written; otherwise each audit entry is saved
            // separately.
            AuditCollection AC = PettyCashVoucherAudit.Audit(myPettyCashVoucher, oldPettyCashVoucher);

            if (AC != null)
            {
                foreach (BusinessEntities.Audit audit in AC)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion




        #region PettyCashVoucherComparer sorter

        class PettyCashVoucherComparer : System.Collections.Generic.IComparer<PettyCashVoucher>
        {
            private string _sortColumn;

            private bool _reverse = false;

            public PettyCashVoucherComparer(string sortExpression)
            {
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The check ignores case, so "Remarks DESC" sorts descending on "Remarks" once the
                // five characters of " desc" are removed.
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

            public int Compare(PettyCashVoucher x, PettyCashVoucher y)
            {
                int result = 0;
                // REMARKS and FIELD both compare mRemarks ordinally, ignoring case. Any other
                // column leaves result at 0, which leaves every pair equal.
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

                // A descending sort negates the result, so the order of any two differing remarks
                // flips.
                return result * dirMod;
            }
        }
        #endregion



    }
}
