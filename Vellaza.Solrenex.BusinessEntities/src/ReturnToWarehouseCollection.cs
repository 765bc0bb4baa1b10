/*
 * Typed BusinessCollectionBase of ReturnToWarehouse; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToWarehouseCollection : BusinessCollectionBase<ReturnToWarehouse>
    {
        public ReturnToWarehouseCollection() { }

        public ReturnToWarehouseCollection(IList<ReturnToWarehouse> initialList)
            : base(initialList) { }
    }
}
