/*
 * Typed collection of PaymentFor items with no members of its own; both constructors only forward
 * to BusinessCollectionBase, which supplies Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentForCollection : BusinessCollectionBase<PaymentFor>
    {
        #region CTORS

        public PaymentForCollection()
        {
        }

        public PaymentForCollection(IList<PaymentFor> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
