namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for GeneralJournalDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class GeneralJournalDetailsCriteria : GeneralJournalDetails
	{
		public GeneralJournalDetailsCriteria() { } //end class constructor
	} //end of class GeneralJournalDetailsCriteria
} //end namespace
