/*
 * Typed collection of PaymentVoucherPO items that adds no members; both constructors only forward
 * to BusinessCollectionBase, which supplies Sort and the rest of the behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherPOCollection : BusinessCollectionBase<PaymentVoucherPO>
    {
        #region CTORS

        public PaymentVoucherPOCollection()
        {
        }

        public PaymentVoucherPOCollection(IList<PaymentVoucherPO> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
