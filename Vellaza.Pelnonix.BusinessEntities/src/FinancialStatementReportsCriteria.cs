namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for FinancialStatementReports. It inherits all fields and adds no new ones.
	/// </summary>
	public class FinancialStatementReportsCriteria : FinancialStatementReports
	{
		public FinancialStatementReportsCriteria() { } //end class constructor
	} //end of class FinancialStatementReportsCriteria
} //end namespace
