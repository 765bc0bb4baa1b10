/*
 * Typed collection of ProductItemCashDisbursement items with no members of its own; its two
 * constructors only forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ProductItemCashDisbursementCollection : BusinessCollectionBase<ProductItemCashDisbursement>
    {
        #region CTORS

        public ProductItemCashDisbursementCollection()
        {
        }

        public ProductItemCashDisbursementCollection(IList<ProductItemCashDisbursement> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
