using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountsReceivableCancelledCollection object in the AccountsReceivableCancelled class
    /// that will hold the AccountsReceivableCancelled in a collection type.
    /// </summary>
    public class AccountsReceivableCancelledCollection : BusinessCollectionBase<AccountsReceivableCancelled>
    {
        public AccountsReceivableCancelledCollection() { }
        /// <summary>
        /// Forwards initialList to BusinessCollectionBase without checking it; null and duplicate
        /// handling belong to the base.
        /// </summary>
        public AccountsReceivableCancelledCollection(IList<AccountsReceivableCancelled> initialList)
            : base(initialList) { }
    }
}
