using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountsPayableCancelledCollection object in the AccountsPayableCancelled class
    /// that will hold the AccountsPayableCancelled in a collection type.
    /// </summary>
    public class AccountsPayableCancelledCollection : BusinessCollectionBase<AccountsPayableCancelled>
    {
        public AccountsPayableCancelledCollection() { }
        /// <summary>
        /// Passes initialList unchanged to BusinessCollectionBase; null or duplicate entries are
        /// left to the base to handle.
        /// </summary>
        public AccountsPayableCancelledCollection(IList<AccountsPayableCancelled> initialList)
            : base(initialList) { }
    }
}
