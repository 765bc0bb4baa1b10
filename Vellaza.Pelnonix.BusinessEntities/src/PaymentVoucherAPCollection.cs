/*
 * Typed collection of PaymentVoucherAP items with no members of its own; its two constructors
 * forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherAPCollection : BusinessCollectionBase<PaymentVoucherAP>
    {
        #region CTORS

        public PaymentVoucherAPCollection()
        {
        }

        public PaymentVoucherAPCollection(IList<PaymentVoucherAP> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
