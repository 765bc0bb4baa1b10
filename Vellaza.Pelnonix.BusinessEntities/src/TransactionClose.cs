/*
 * Record holding only an id and the mEncodedBy string; its details are separate
 * TransactionCloseDetails objects.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class TransactionClose : BusinessBase
	{
		public override int mId { get; set; }
		public string mEncodedBy { get; set; }

		public TransactionClose()
		{}

	} // end of class TransactionClose
}
