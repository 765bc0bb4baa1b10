/*
 * Typed collection of PaymentVoucherPayroll items with no members of its own; the empty and the
 * list-taking constructor forward to BusinessCollectionBase, which supplies Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherPayrollCollection : BusinessCollectionBase<PaymentVoucherPayroll>
    {
        #region CTORS

        public PaymentVoucherPayrollCollection()
        {
        }

        public PaymentVoucherPayrollCollection(IList<PaymentVoucherPayroll> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
