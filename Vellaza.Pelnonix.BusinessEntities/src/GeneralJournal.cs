/*
 * Journal header holding an id, an entry type and two GeneralJournalDetailsCollection properties,
 * the second named Deleted. Both collections start null because the constructor sets nothing.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class GeneralJournal : BusinessBase
	{
		public override int mId { get; set; }
		public string mEntryType { get; set; }
		public GeneralJournalDetailsCollection mGeneralJournalDetailsCollection { get; set; }
		public GeneralJournalDetailsCollection mGeneralJournalDetailsCollectionDeleted { get; set; }

		public GeneralJournal()
		{}

	} // end of class GeneralJournal
}
