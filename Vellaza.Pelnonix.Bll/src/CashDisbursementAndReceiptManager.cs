/*
 * Passes cash disbursement and cash receipt queries for a criteria object straight to
 * CashDisbursementAndReceiptsDB, with no sorting, paging, validation or audit added. Two methods
 * return typed collections and two return DataTable results for search-list pivots.
 */
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit;
using System.Transactions;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Bll
{
    public class CashDisbursementAndReceiptManager
    {
        #region Get
        public static CashDisbursementAndReceiptCollection GetListCashDisbursement(CashDisbursementAndReceiptCriteria criteria)
        {
            return CashDisbursementAndReceiptsDB.GetListCashDisbursement(criteria);
        }

        public static CashDisbursementAndReceiptCollection GetListCashReceipt(CashDisbursementAndReceiptCriteria criteria)
        {
            return CashDisbursementAndReceiptsDB.GetListCashReceipt(criteria);
        }

        /// <summary>
        /// Returns a plain DataTable whose columns are shaped by the data layer, not a typed
        /// collection.
        /// </summary>
        public static System.Data.DataTable GetListCashDisbursementSearchListPivot(CashDisbursementAndReceiptCriteria criteria)
        {
            return CashDisbursementAndReceiptsDB.GetListCashDisbursementSearchListPivot(criteria);
        }

        public static System.Data.DataTable GetListCashReceiptSearchListPivot(CashDisbursementAndReceiptCriteria criteria)
        {
            return CashDisbursementAndReceiptsDB.GetListCashReceiptSearchListPivot(criteria);
        }
        #endregion
    }
}
