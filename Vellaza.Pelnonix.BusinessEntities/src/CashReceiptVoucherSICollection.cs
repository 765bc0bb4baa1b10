/*
 * Typed collection of CashReceiptVoucherSI items that adds no members; both constructors only
 * forward to BusinessCollectionBase, which provides Sort and the rest of the behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CashReceiptVoucherSICollection : BusinessCollectionBase<CashReceiptVoucherSI>
    {
        #region CTORS

        public CashReceiptVoucherSICollection()
        {
        }

        public CashReceiptVoucherSICollection(IList<CashReceiptVoucherSI> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
