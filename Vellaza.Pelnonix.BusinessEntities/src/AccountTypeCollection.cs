/*
 * Typed collection of AccountType items that adds no members; both constructors only forward to
 * BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class AccountTypeCollection : BusinessCollectionBase<AccountType>
    {
        #region CTORS

        public AccountTypeCollection()
        {
        }

        public AccountTypeCollection(IList<AccountType> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
