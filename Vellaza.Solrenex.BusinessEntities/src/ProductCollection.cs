/*
 * Typed BusinessCollectionBase of Product; the list constructor passes the given IList to the base
 * constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductCollection : BusinessCollectionBase<Product>
    {
        public ProductCollection() { }

        public ProductCollection(IList<Product> initialList)
            : base(initialList) { }
    }
}
