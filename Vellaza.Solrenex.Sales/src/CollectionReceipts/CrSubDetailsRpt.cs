using CrystalDecisions.CrystalReports.Engine;

namespace Vellaza.Solrenex.Sales.CollectionReceipts
{
    /// <summary>
    /// Typed wrapper over the embedded CrSubDetailsRpt.rpt (the layout itself is not in the repository).
    /// </summary>
    public class CrSubDetailsRpt : ReportClass
    {
        public CrSubDetailsRpt() { }

        public override string ResourceName { get { return "CrSubDetailsRpt.rpt"; } set { /* do nothing */ } }
        public override bool NewGenerator { get { return true; } set { /* do nothing */ } }
        public override string FullResourceName { get { return "Vellaza.Solrenex.Sales.CollectionReceipts.CrSubDetailsRpt.rpt"; } set { /* do nothing */ } }
    }
}
