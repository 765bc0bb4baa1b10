/*
 * Typed collection of PaymentVoucher items with no members of its own; both constructors only
 * forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherCollection : BusinessCollectionBase<PaymentVoucher>
    {
        #region CTORS

        public PaymentVoucherCollection()
        {
        }

        public PaymentVoucherCollection(IList<PaymentVoucher> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
