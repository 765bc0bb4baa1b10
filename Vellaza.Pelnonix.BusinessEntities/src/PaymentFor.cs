/*
 * Payment-for entry with an id, a name and an mRequiredFileUpload flag, all plain properties left
 * at their defaults until assigned.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class PaymentFor : BusinessBase
	{
		public override int mId { get; set; }
		public string mName { get; set; }
		public bool mRequiredFileUpload { get; set; }

		public PaymentFor() { }
	} // end of class PaymentFor
}
