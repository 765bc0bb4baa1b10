/*
 * Record with an mEncodedBy string and two int ids, mReferenceId and mReverseId. Both ids start at
 * 0 until assigned.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class PettyCashVoucherCancelled : BusinessBase
	{
		public override int mId { get; set; }
		public string mEncodedBy { get; set; }
		public int mReferenceId { get; set; }
		public int mReverseId { get; set; }

		public PettyCashVoucherCancelled() { }
	} // end of class PettyCashVoucherCancelled
}
