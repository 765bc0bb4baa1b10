/*
 * Typed collection of CashReceiptVoucherCancelled items that adds no members; the empty and the
 * list-taking constructor both forward unchanged to BusinessCollectionBase, which supplies Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CashReceiptVoucherCancelledCollection : BusinessCollectionBase<CashReceiptVoucherCancelled>
    {
        #region CTORS

        public CashReceiptVoucherCancelledCollection()
        {
        }

        public CashReceiptVoucherCancelledCollection(IList<CashReceiptVoucherCancelled> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
