using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountsPayableProductDetailsCollection object in the AccountsPayableProductDetails class
    /// that will hold the AccountsPayableProductDetails in a collection type.
    /// </summary>
    public class AccountsPayableProductDetailsCollection : BusinessCollectionBase<AccountsPayableProductDetails>
    {
        /// <summary>
        /// Required explicitly, since declaring the list overload removes the compiler's implicit
        /// parameterless constructor.
        /// </summary>
        public AccountsPayableProductDetailsCollection() { }
        public AccountsPayableProductDetailsCollection(IList<AccountsPayableProductDetails> initialList)
            : base(initialList) { }
    }
}
