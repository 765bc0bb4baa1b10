namespace Vellaza.Solrenex.Sales.ServiceInvoice
{
    using CrystalDecisions.CrystalReports.Engine;

    public class ServiceInvoiceRpt : ReportClass
    {
        public override string ResourceName
        {
            get { return "ServiceInvoiceRpt.rpt"; }
            // Assignments are ignored; the resource names stay fixed to the embedded report file.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Vellaza.Solrenex.Sales.ServiceInvoice.ServiceInvoiceRpt.rpt"; }
            set { }
        }
    }
}
