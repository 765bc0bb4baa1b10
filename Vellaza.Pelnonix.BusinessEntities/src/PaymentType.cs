/*
 * Payment type record with a name and two flags, mCheckIfPayment and mCheckIfSameDay. Both are
 * false until set, and the class applies no rules.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class PaymentType : BusinessBase
	{
		public override int mId { get; set; }
		public string mName { get; set; }
		public bool mCheckIfPayment { get; set; }
		public bool mCheckIfSameDay { get; set; }

		public PaymentType() { }
	} // end of class PaymentType
}
