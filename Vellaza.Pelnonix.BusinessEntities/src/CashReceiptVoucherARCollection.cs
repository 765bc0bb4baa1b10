/*
 * Typed collection of CashReceiptVoucherAR items with no members of its own; both constructors
 * forward to BusinessCollectionBase, which provides Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CashReceiptVoucherARCollection : BusinessCollectionBase<CashReceiptVoucherAR>
    {
        #region CTORS

        public CashReceiptVoucherARCollection()
        {
        }

        public CashReceiptVoucherARCollection(IList<CashReceiptVoucherAR> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
