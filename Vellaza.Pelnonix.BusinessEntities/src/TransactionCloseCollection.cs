/*
 * Typed collection of TransactionClose items that adds no members; both constructors only forward
 * to BusinessCollectionBase, which supplies Sort and all other behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class TransactionCloseCollection : BusinessCollectionBase<TransactionClose>
    {
        #region CTORS

        public TransactionCloseCollection()
        {
        }

        public TransactionCloseCollection(IList<TransactionClose> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
