/*
 * One journal detail line. mGeneralJournalId holds its header's id and stays 0 until assigned.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class GeneralJournalDetails : BusinessBase
	{
		public override int mId { get; set; }
		public int mGeneralJournalId { get; set; }

		public GeneralJournalDetails() { }
	} // end of class GeneralJournalDetails
}
