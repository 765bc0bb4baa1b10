/*
 * Typed collection of TransactionCloseDetails items with no members of its own; its two
 * constructors forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class TransactionCloseDetailsCollection : BusinessCollectionBase<TransactionCloseDetails>
    {
        #region CTORS

        public TransactionCloseDetailsCollection()
        {
        }

        public TransactionCloseDetailsCollection(IList<TransactionCloseDetails> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
