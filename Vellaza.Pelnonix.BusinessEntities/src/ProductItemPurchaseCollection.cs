/*
 * Typed collection of ProductItemPurchase items that adds no members; the empty and the
 * list-taking constructor both forward to BusinessCollectionBase, which provides Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ProductItemPurchaseCollection : BusinessCollectionBase<ProductItemPurchase>
    {
        #region CTORS

        public ProductItemPurchaseCollection()
        {
        }

        public ProductItemPurchaseCollection(IList<ProductItemPurchase> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
