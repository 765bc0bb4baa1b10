/*
 * One journal entry detail line. mJournalEntryId holds its header's id and stays 0 until assigned.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class JournalEntryDetails : BusinessBase
	{
		public override int mId { get; set; }
		public int mJournalEntryId { get; set; }

		public JournalEntryDetails() { }
	} // end of class JournalEntryDetails
}
