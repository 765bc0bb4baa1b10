/*
 * Typed collection of CashReceiptVoucher items with no members of its own; both constructors only
 * forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CashReceiptVoucherCollection : BusinessCollectionBase<CashReceiptVoucher>
    {
        #region CTORS

        public CashReceiptVoucherCollection()
        {
        }

        public CashReceiptVoucherCollection(IList<CashReceiptVoucher> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
