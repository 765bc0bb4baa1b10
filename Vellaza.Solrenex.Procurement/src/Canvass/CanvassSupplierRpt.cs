using CrystalDecisions.CrystalReports.Engine;
namespace Vellaza.Solrenex.Procurement.Canvass
{
    /// <summary>
    /// Typed wrapper around the embedded CanvassSupplierRpt.rpt (the suppliers' quotes of a
    /// canvass), which CachedCanvassSupplierRpt creates and the Viewer shows beside CanvassRpt.
    /// </summary>
    public class CanvassSupplierRpt : ReportClass
    {
        public CanvassSupplierRpt() { }
        public override string ResourceName { get => "CanvassSupplierRpt.rpt"; set { } }
        public override bool NewGenerator { get => true; set { } }
        public override string FullResourceName { get => "Vellaza.Solrenex.Procurement.Canvass.CanvassSupplierRpt.rpt"; set { } }
    }
}
