using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountCategoryCollection object in the AccountCategory class
    /// that will hold the AccountCategory in a collection type.
    /// </summary>
    public class AccountCategoryCollection : BusinessCollectionBase<AccountCategory>
    {
        /// <summary>
        /// Must be declared explicitly, because declaring the list overload below removes the
        /// implicit parameterless constructor.
        /// </summary>
        public AccountCategoryCollection() { }
        public AccountCategoryCollection(IList<AccountCategory> initialList)
            : base(initialList) { }
    }
}
