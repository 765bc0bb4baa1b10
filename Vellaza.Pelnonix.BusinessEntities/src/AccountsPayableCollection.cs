using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountsPayableCollection object in the AccountsPayable class
    /// that will hold the AccountsPayable in a collection type.
    /// </summary>
    public class AccountsPayableCollection : BusinessCollectionBase<AccountsPayable>
    {
        /// <summary>
        /// Declared explicitly, because with the list overload present no implicit parameterless
        /// constructor would exist.
        /// </summary>
        public AccountsPayableCollection() { }
        public AccountsPayableCollection(IList<AccountsPayable> initialList)
            : base(initialList) { }
    }
}
