/*
 * Typed BusinessCollectionBase of Warehouse; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class WarehouseCollection : BusinessCollectionBase<Warehouse>
    {
        public WarehouseCollection() { }

        public WarehouseCollection(IList<Warehouse> initialList)
            : base(initialList) { }
    }
}
