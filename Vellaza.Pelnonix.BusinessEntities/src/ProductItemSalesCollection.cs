/*
 * Typed collection of ProductItemSales items with no members of its own; both constructors forward
 * to BusinessCollectionBase, which supplies Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ProductItemSalesCollection : BusinessCollectionBase<ProductItemSales>
    {
        #region CTORS

        public ProductItemSalesCollection()
        {
        }

        public ProductItemSalesCollection(IList<ProductItemSales> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
