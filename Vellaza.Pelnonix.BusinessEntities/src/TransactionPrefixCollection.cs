/*
 * Typed collection of TransactionPrefix items that adds no members; the empty and the list-taking
 * constructor both forward to BusinessCollectionBase, which provides Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class TransactionPrefixCollection : BusinessCollectionBase<TransactionPrefix>
    {
        #region CTORS

        public TransactionPrefixCollection()
        {
        }

        public TransactionPrefixCollection(IList<TransactionPrefix> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
