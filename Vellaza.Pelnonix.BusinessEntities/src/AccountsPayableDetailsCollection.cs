using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountsPayableDetailsCollection object in the AccountsPayableDetails class
    /// that will hold the AccountsPayableDetails in a collection type.
    /// </summary>
    public class AccountsPayableDetailsCollection : BusinessCollectionBase<AccountsPayableDetails>
    {
        public AccountsPayableDetailsCollection() { }
        /// <summary>
        /// initialList goes straight to the base constructor, with no check here for null or
        /// duplicate rows.
        /// </summary>
        public AccountsPayableDetailsCollection(IList<AccountsPayableDetails> initialList)
            : base(initialList) { }
    }
}
