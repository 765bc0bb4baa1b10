/*
 * Typed collection of ProductItemCashReceipts items that adds no members; both constructors
 * forward to BusinessCollectionBase, which provides Sort and all other behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ProductItemCashReceiptsCollection : BusinessCollectionBase<ProductItemCashReceipts>
    {
        #region CTORS

        public ProductItemCashReceiptsCollection()
        {
        }

        public ProductItemCashReceiptsCollection(IList<ProductItemCashReceipts> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
