/*
 * Typed collection of AccountsReceivableProductDetails items that adds no members; the empty
 * constructor and the one taking an initial list both forward unchanged to BusinessCollectionBase,
 * which supplies Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class AccountsReceivableProductDetailsCollection : BusinessCollectionBase<AccountsReceivableProductDetails>
    {
        #region CTORS

        public AccountsReceivableProductDetailsCollection()
        {
        }

        public AccountsReceivableProductDetailsCollection(IList<AccountsReceivableProductDetails> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
