/*
 * Typed collection of PaymentType items that adds no members; both constructors forward to
 * BusinessCollectionBase, which provides Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentTypeCollection : BusinessCollectionBase<PaymentType>
    {
        #region CTORS

        public PaymentTypeCollection()
        {
        }

        public PaymentTypeCollection(IList<PaymentType> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
