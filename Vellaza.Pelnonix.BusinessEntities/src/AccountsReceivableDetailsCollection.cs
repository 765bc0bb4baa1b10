/*
 * Typed collection of AccountsReceivableDetails items that adds no members; its two constructors
 * only forward to BusinessCollectionBase, so sorting and any other behavior come from there.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class AccountsReceivableDetailsCollection : BusinessCollectionBase<AccountsReceivableDetails>
    {
        #region CTORS

        public AccountsReceivableDetailsCollection()
        {
        }

        public AccountsReceivableDetailsCollection(IList<AccountsReceivableDetails> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
