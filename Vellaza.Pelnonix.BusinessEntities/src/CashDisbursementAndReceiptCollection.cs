/*
 * Typed collection of CashDisbursementAndReceipt items that adds no members; its empty and
 * list-taking constructors only forward to BusinessCollectionBase, which supplies Sort and
 * everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CashDisbursementAndReceiptCollection : BusinessCollectionBase<CashDisbursementAndReceipt>
    {
        #region CTORS

        public CashDisbursementAndReceiptCollection()
        {
        }

        public CashDisbursementAndReceiptCollection(IList<CashDisbursementAndReceipt> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
