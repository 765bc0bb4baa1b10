using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Typed list of Purchase objects over BusinessCollectionBase.
	/// </summary>
	public class PurchaseCollection : BusinessCollectionBase<Purchase>
	{
		public PurchaseCollection() { } //end class constructor

		/// <summary>
		/// Starts the collection from an existing list passed on to the base.
		/// </summary>
		public PurchaseCollection(IList<Purchase> initialList) : base(initialList) { } //end class constructor
	} //end of class PurchaseCollection
} //end namespace
