/*
 * Prefix setting that pairs an mModulePrefix string with debit and credit account ids and their
 * display names. The name strings are set separately and are not derived from the ids.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class TransactionPrefix : BusinessBase
	{
		public override int mId { get; set; }
		public string mModulePrefix { get; set; }
		public int mDebitAccountId { get; set; }
		public int mCreditAccountId { get; set; }
		public string mDebitAccountIdName { get; set; }
		public string mCreditAccountIdName { get; set; }

		public TransactionPrefix(){}

	} // end of class TransactionPrefix
}
