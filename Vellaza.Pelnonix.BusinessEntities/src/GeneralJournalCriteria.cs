namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for GeneralJournal. It inherits all fields and adds no new ones.
	/// </summary>
	public class GeneralJournalCriteria : GeneralJournal
	{
		public GeneralJournalCriteria() { } //end class constructor
	} //end of class GeneralJournalCriteria
} //end namespace
