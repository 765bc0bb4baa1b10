/*
 * Binds the Crystal Reports engine to the acknowledgement receipt layout embedded in this
 * assembly.
 */
namespace Vellaza.Solrenex.Sales.AcknowledgementReceipt
{
    using CrystalDecisions.CrystalReports.Engine;

    public class AcknowledgementReceiptRpt : ReportClass
    {
        public override string ResourceName
        {
            get { return "AcknowledgementReceiptRpt.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // Must match the namespace-qualified name of the embedded resource; the empty setters
            // keep these values fixed.
            get { return "Vellaza.Solrenex.Sales.AcknowledgementReceipt.AcknowledgementReceiptRpt.rpt"; }
            set { }
        }
    }
}
