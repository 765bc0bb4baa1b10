using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountsPayableReceivingCollection object in the AccountsPayableReceiving class
    /// that will hold the AccountsPayableReceiving in a collection type.
    /// </summary>
    public class AccountsPayableReceivingCollection : BusinessCollectionBase<AccountsPayableReceiving>
    {
        public AccountsPayableReceivingCollection() { }
        /// <summary>
        /// Forwards initialList to the base constructor as it is; this class checks neither null
        /// nor duplicates.
        /// </summary>
        public AccountsPayableReceivingCollection(IList<AccountsPayableReceiving> initialList)
            : base(initialList) { }
    }
}
