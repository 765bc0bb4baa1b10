/*
 * Typed collection of AccountsReceivableSales items with no members of its own; both constructors
 * hand off to BusinessCollectionBase, which provides Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class AccountsReceivableSalesCollection : BusinessCollectionBase<AccountsReceivableSales>
    {
        #region CTORS

        public AccountsReceivableSalesCollection()
        {
        }

        public AccountsReceivableSalesCollection(IList<AccountsReceivableSales> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
