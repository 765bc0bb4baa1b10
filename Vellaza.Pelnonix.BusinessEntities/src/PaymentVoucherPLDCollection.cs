/*
 * Typed collection of PaymentVoucherPLD items with no members of its own; its two constructors
 * forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherPLDCollection : BusinessCollectionBase<PaymentVoucherPLD>
    {
        #region CTORS

        public PaymentVoucherPLDCollection()
        {
        }

        public PaymentVoucherPLDCollection(IList<PaymentVoucherPLD> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
