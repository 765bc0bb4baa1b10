/*
 * Journal entry header with a creation date, a transaction number and two detail collections, the
 * second named Deleted. The collections start null and mDateCreated starts at DateTime.MinValue.
 */
using System;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class JournalEntry : BusinessBase
	{
		public override int mId { get; set; }
		public DateTime mDateCreated { get; set; }
		public string mTrxNo { get; set; }
		public JournalEntryDetailsCollection mJournalEntryDetailsCollection { get; set; }
		public JournalEntryDetailsCollection mJournalEntryDetailsCollectionDeleted { get; set; }

		public JournalEntry()
		{}

	} // end of class JournalEntry
}
