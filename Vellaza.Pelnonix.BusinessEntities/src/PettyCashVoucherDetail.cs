/*
 * One petty cash voucher detail line. mPettyCashVoucherId holds its header's id and stays 0 until
 * assigned.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class PettyCashVoucherDetail : BusinessBase
	{
		public override int mId { get; set; }
		public int mPettyCashVoucherId { get; set; }

		public PettyCashVoucherDetail() { }
	} // end of class PettyCashVoucherDetail
}
