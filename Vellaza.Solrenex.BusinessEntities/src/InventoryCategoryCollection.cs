/*
 * Typed BusinessCollectionBase of InventoryCategory; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class InventoryCategoryCollection : BusinessCollectionBase<InventoryCategory>
    {
        public InventoryCategoryCollection() { }

        public InventoryCategoryCollection(IList<InventoryCategory> initialList)
            : base(initialList) { }
    }
}
