namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for JournalEntryDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class JournalEntryDetailsCriteria : JournalEntryDetails
	{
		public JournalEntryDetailsCriteria() { } //end class constructor
	} //end of class JournalEntryDetailsCriteria
} //end namespace
