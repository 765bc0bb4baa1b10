/*
 * Typed collection of PaymentVoucherCancelled items that adds no members; the empty and the
 * list-taking constructor both forward to BusinessCollectionBase, which provides Sort and the
 * rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherCancelledCollection : BusinessCollectionBase<PaymentVoucherCancelled>
    {
        #region CTORS

        public PaymentVoucherCancelledCollection()
        {
        }

        public PaymentVoucherCancelledCollection(IList<PaymentVoucherCancelled> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
