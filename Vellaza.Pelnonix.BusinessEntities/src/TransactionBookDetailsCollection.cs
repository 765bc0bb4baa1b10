/*
 * Typed collection of TransactionBookDetails items with no members of its own; the empty and the
 * list-taking constructor both forward to BusinessCollectionBase, which provides Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class TransactionBookDetailsCollection : BusinessCollectionBase<TransactionBookDetails>
    {
        #region CTORS

        public TransactionBookDetailsCollection()
        {
        }

        public TransactionBookDetailsCollection(IList<TransactionBookDetails> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
