/*
 * Typed collection of AccountsReceivable items with no members of its own; both the empty and the
 * list-taking constructor simply forward to BusinessCollectionBase.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class AccountsReceivableCollection : BusinessCollectionBase<AccountsReceivable>
    {
        #region CTORS

        public AccountsReceivableCollection()
        {
        }

        public AccountsReceivableCollection(IList<AccountsReceivable> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
