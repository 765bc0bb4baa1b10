/*
 * Typed collection of TransactionBook items that adds no members; its two constructors only
 * forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class TransactionBookCollection : BusinessCollectionBase<TransactionBook>
    {
        #region CTORS

        public TransactionBookCollection()
        {
        }

        public TransactionBookCollection(IList<TransactionBook> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
