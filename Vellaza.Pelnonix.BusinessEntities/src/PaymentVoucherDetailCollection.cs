/*
 * Typed collection of PaymentVoucherDetail items that adds no members; both constructors forward
 * to BusinessCollectionBase, which provides Sort and all other behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherDetailCollection : BusinessCollectionBase<PaymentVoucherDetail>
    {
        #region CTORS

        public PaymentVoucherDetailCollection()
        {
        }

        public PaymentVoucherDetailCollection(IList<PaymentVoucherDetail> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
