/*
 * Runs report queries for sales data: each method passes the criteria straight to the matching
 * SalesReportsDB query and returns its collection unchanged, with no sorting, paging, validation
 * or auditing in this layer.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities.Collection;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Holds no state, so each call is independent and the methods can be called in any order.
    /// </summary>
    public static class SalesReportsManager
    {
        public static SalesReportsCollection GetListCustomerMasterList(SalesReportsCriteria criteria)
        {
            return SalesReportsDB.GetListCustomerMasterList(criteria);
        }

        public static SalesReportsCollection GetListTopCustomerList(SalesReportsCriteria criteria)
        {
            return SalesReportsDB.GetListTopCustomerList(criteria);
        }

        public static SalesReportsCollection GetListWacList (SalesReportsCriteria criteria)
        {
            return SalesReportsDB.GetListWacList(criteria);
        }

        public static SalesReportsCollection GetListServiceInvoiceList(SalesReportsCriteria criteria)
        {
            return SalesReportsDB.GetListServiceInvoiceList(criteria);
        }

        public static SalesReportsCollection GetListCustomerTransactionHistory(SalesReportsCriteria criteria)
        {
            return SalesReportsDB.GetListCustomerTransactionHistory(criteria);
        }

    }
}
