/*
 * Serves purchasing reports through thin static wrappers: each method hands its criteria object
 * unchanged to the same-named PurchasingReportsDB method and returns that collection as is.
 * Nothing here sorts, pages or checks the criteria, so which criteria fields a report uses is
 * settled by the data-layer query behind it.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.Collection;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Holds no fields, so report calls need no setup and no set order.
    /// </summary>
    public static class PurchasingReportsManager
    {
        /// <summary>
        /// A null criteria is not caught here; it reaches the data layer as given.
        /// </summary>
        public static PurchasingReportsCollection GetListPurchaseOrderRegister
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListPurchaseOrderRegister(criteria);
        }

        public static PurchasingReportsCollection GetListSupplierTransactionHistory
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListSupplierTransactionHistory(criteria);
        }

        public static PurchasingReportsCollection GetListPRtoRRHistory
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListPRtoRRHistory(criteria);
        }

        public static PurchasingReportsCollection GetListSupplierMasterList
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListSupplierMasterList(criteria);
        }

        public static PurchasingReportsCollection GetListTopSupplierList
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListTopSupplierList(criteria);
        }

        public static PurchasingReportsCollection GetListTopItemList
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListTopItemList(criteria);
        }

        public static PurchasingReportsCollection GetListPurchaseOrderList
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListPurchaseOrderList(criteria);
        }

        public static PurchasingReportsCollection GetListReceivingList
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListReceivingList(criteria);
        }

        /// <summary>
        /// The From and To lookups are separate data-layer calls taking the same criteria type, so
        /// a caller needing both makes two calls.
        /// </summary>
        public static PurchasingReportsCollection GetListControlNoFrom
            (PurchasingReportsCriteria criteria)
        {
            return PurchasingReportsDB.GetListControlNoFrom(criteria);
        }

        public static PurchasingReportsCollection GetListControlNoTo
            (PurchasingReportsCriteria criteria)
        {
            // Returns the data layer's collection itself, not a copy made here.
            return PurchasingReportsDB.GetListControlNoTo(criteria);
        }
        
    }
}
