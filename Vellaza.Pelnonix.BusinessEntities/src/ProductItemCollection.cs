/*
 * Typed collection of ProductItem items with no members of its own; both constructors only forward
 * to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ProductItemCollection : BusinessCollectionBase<ProductItem>
    {
        #region CTORS

        public ProductItemCollection()
        {
        }

        public ProductItemCollection(IList<ProductItem> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
