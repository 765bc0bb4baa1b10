namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for IncomeStatementGrouping. It inherits all fields and adds no new ones.
	/// </summary>
	public class IncomeStatementGroupingCriteria : IncomeStatementGrouping
	{
		public IncomeStatementGroupingCriteria() { } //end class constructor
	} //end of class IncomeStatementGroupingCriteria
} //end namespace
