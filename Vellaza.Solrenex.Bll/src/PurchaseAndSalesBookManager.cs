/*
 * Pass-through from the business layer to PurchaseAndSalesBookDB for purchase book lists and
 * purchase journal tables, covering both local and petty-cash variants. Each method forwards its
 * arguments unchanged and returns the database result as is; the class holds no state and adds no
 * sorting, paging or validation.
 */
using System;
using System.Data;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using System.ComponentModel;

/// <summary>
/// Summary description for PurchaseAndSalesBookManager
/// </summary>
/// 
namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public class PurchaseAndSalesBookManager
    {
        public static PurchaseAndSalesBookCollection GetListPurchaseBookLocal(PurchaseAndSalesBookCriteria criteria)
        {
            return PurchaseAndSalesBookDB.GetListPurchaseBookLocal(criteria);
        }

        public static PurchaseAndSalesBookCollection GetListPurchaseBookPettyCash(PurchaseAndSalesBookCriteria criteria)
        {
            return PurchaseAndSalesBookDB.GetListPurchaseBookPettyCash(criteria);
        }


        /// <summary>
        /// The date range, book name and company id go unchanged to the data layer, which does all
        /// filtering.
        /// </summary>
        public static DataTable GetPurchaseJournalData(DateTime startDate, DateTime endDate, string transactionBookName, int company_id)
        {
            return PurchaseAndSalesBookDB.GetPurchaseJournalData(startDate, endDate, transactionBookName, company_id);
        }

        public static DataTable GetPurchaseJournalDataPettyCash(DateTime startDate, DateTime endDate, string transactionBookName, int company_id)
        {
            return PurchaseAndSalesBookDB.GetPurchaseJournalDataPettyCash(startDate, endDate, transactionBookName, company_id);
        }

    }
}
