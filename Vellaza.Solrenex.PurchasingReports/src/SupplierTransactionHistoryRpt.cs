/*
 * Points the Crystal Reports ReportClass at the embedded layout by its short and fully qualified
 * resource names; the empty setters discard assignments, so these names stay fixed.
 */
using CrystalDecisions.CrystalReports.Engine;
namespace Vellaza.Solrenex.PurchasingReports
{
    /// <summary>
    /// Typed wrapper around the embedded SupplierTransactionHistoryRpt.rpt, which
    /// CachedSupplierTransactionHistoryRpt creates.
    /// </summary>
    public class SupplierTransactionHistoryRpt : ReportClass
    {
        public SupplierTransactionHistoryRpt() { }
        public override string ResourceName { get => "SupplierTransactionHistoryRpt.rpt"; set { } }
        public override bool NewGenerator { get => true; set { } }
        public override string FullResourceName { get => "Vellaza.Solrenex.PurchasingReports.SupplierTransactionHistoryRpt.rpt"; set { } }
    }
}
