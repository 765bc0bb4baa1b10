using CrystalDecisions.CrystalReports.Engine;

namespace Vellaza.Solrenex.Sales.StatementOfAccounts
{
    /// <summary>
    /// Typed wrapper over the embedded StatementOfAccountsRpt.rpt (the layout itself is not in the repository).
    /// </summary>
    public class StatementOfAccountsRpt : ReportClass
    {
        public StatementOfAccountsRpt() { }

        public override string ResourceName { get { return "StatementOfAccountsRpt.rpt"; } set { /* do nothing */ } }
        public override bool NewGenerator { get { return true; } set { /* do nothing */ } }
        public override string FullResourceName { get { return "Vellaza.Solrenex.Sales.StatementOfAccounts.StatementOfAccountsRpt.rpt"; } set { /* do nothing */ } }
    }
}
