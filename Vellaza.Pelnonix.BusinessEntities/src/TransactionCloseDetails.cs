/*
 * Links one TransactionClose, through mTransactionCloseId, to another record through mGjId. Both
 * ints default to 0 until set.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class TransactionCloseDetails : BusinessBase
	{
		public override int mId { get; set; }
		public int mTransactionCloseId { get; set; }
		public int mGjId { get; set; }

		public TransactionCloseDetails() { }

	} // end of class TransactionCloseDetails
}
