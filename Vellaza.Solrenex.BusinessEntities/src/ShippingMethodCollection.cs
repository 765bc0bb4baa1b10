/*
 * Typed BusinessCollectionBase of ShippingMethod; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ShippingMethodCollection : BusinessCollectionBase<ShippingMethod>
    {
        public ShippingMethodCollection() { }

        public ShippingMethodCollection(IList<ShippingMethod> initialList)
            : base(initialList) { }
    }
}
