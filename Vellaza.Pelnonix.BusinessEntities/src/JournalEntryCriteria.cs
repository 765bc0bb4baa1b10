namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for JournalEntry. It inherits all fields and adds no new ones.
	/// </summary>
	public class JournalEntryCriteria : JournalEntry
	{
		public JournalEntryCriteria() { } //end class constructor
	} //end of class JournalEntryCriteria
} //end namespace
