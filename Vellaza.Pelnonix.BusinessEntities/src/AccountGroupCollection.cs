using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountGroupCollection object in the AccountGroup class
    /// that will hold the AccountGroup in a collection type.
    /// </summary>
    public class AccountGroupCollection : BusinessCollectionBase<AccountGroup>
    {
        /// <summary>
        /// Declared explicitly because the list overload would otherwise remove the parameterless
        /// constructor.
        /// </summary>
        public AccountGroupCollection() { }
        public AccountGroupCollection(IList<AccountGroup> initialList)
            : base(initialList) { }
    }
}
