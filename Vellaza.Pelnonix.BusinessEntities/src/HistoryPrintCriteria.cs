namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for HistoryPrint. It inherits all fields and adds no new ones.
	/// </summary>
	public class HistoryPrintCriteria : HistoryPrint
	{
		public HistoryPrintCriteria() { } //end class constructor
	} //end of class HistoryPrintCriteria
} //end namespace
