/*
 * Typed collection of CashReceiptVoucherDetail items that adds no members; its two constructors
 * forward to BusinessCollectionBase, so sorting and all other behavior come from there.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CashReceiptVoucherDetailCollection : BusinessCollectionBase<CashReceiptVoucherDetail>
    {
        #region CTORS

        public CashReceiptVoucherDetailCollection()
        {
        }

        public CashReceiptVoucherDetailCollection(IList<CashReceiptVoucherDetail> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
