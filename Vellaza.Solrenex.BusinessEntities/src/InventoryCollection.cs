/*
 * Typed BusinessCollectionBase of Inventory; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class InventoryCollection : BusinessCollectionBase<Inventory>
    {
        public InventoryCollection() { }

        public InventoryCollection(IList<Inventory> initialList)
            : base(initialList) { }
    }
}
