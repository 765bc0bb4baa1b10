using CrystalDecisions.CrystalReports.Engine;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
    /// <summary>
    /// Typed wrapper over the embedded MainSalesInvoiceRpt.rpt (the layout itself is not in the repository).
    /// </summary>
    public class MainSalesInvoiceRpt : ReportClass
    {
        public MainSalesInvoiceRpt() { }

        public override string ResourceName { get { return "MainSalesInvoiceRpt.rpt"; } set { /* do nothing */ } }
        public override bool NewGenerator { get { return true; } set { /* do nothing */ } }
        public override string FullResourceName { get { return "Vellaza.Solrenex.Sales.SalesInvoice.MainSalesInvoiceRpt.rpt"; } set { /* do nothing */ } }
    }
}
