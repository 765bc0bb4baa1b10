/*
 * Transaction book header with module type and name strings, an mCheckIfDollar flag and two
 * TransactionBookDetailsCollection properties, the second named Deleted. Both collections start
 * null.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class TransactionBook : BusinessBase
	{
		public override int mId { get; set; }
		public string mModuleType { get; set; }
		public string mName { get; set; }
		public bool mCheckIfDollar { get; set; }
		public TransactionBookDetailsCollection mTransactionBookDetailsCollection { get; set; }
		public TransactionBookDetailsCollection mTransactionBookDetailsCollectionDeleted { get; set; }

		public TransactionBook() { }

	} // end of class TransactionBook
}
