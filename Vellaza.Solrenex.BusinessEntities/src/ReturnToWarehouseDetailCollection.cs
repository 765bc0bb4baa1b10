/*
 * Typed BusinessCollectionBase of ReturnToWarehouseDetail; both constructors defer to the base,
 * the second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToWarehouseDetailCollection : BusinessCollectionBase<ReturnToWarehouseDetail>
    {
        public ReturnToWarehouseDetailCollection() { }

        public ReturnToWarehouseDetailCollection(IList<ReturnToWarehouseDetail> initialList)
            : base(initialList) { }
    }
}
