using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Create the AccountsPayableReversingEntriesCollection object in the AccountsPayableReversingEntries class
    /// that will hold the AccountsPayableReversingEntries in a collection type.
    /// </summary>
    public class AccountsPayableReversingEntriesCollection : BusinessCollectionBase<AccountsPayableReversingEntries>
    {
        /// <summary>
        /// Declared because the list overload below suppresses the implicit parameterless
        /// constructor that callers rely on.
        /// </summary>
        public AccountsPayableReversingEntriesCollection() { }
        public AccountsPayableReversingEntriesCollection(IList<AccountsPayableReversingEntries> initialList)
            : base(initialList) { }
    }
}
