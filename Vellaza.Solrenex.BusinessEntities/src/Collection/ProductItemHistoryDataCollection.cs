/*
 * Typed collection of ProductItemHistoryData over BusinessCollectionBase. It can be built empty or
 * from an existing list passed through to the base constructor.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities.Collection
{
    public class ProductItemHistoryDataCollection : BusinessCollectionBase<ProductItemHistoryData>
    {
        public ProductItemHistoryDataCollection()
        {
        }

        public ProductItemHistoryDataCollection(IList<ProductItemHistoryData> initialList)
            : base(initialList)
        {
        }
    }
}
