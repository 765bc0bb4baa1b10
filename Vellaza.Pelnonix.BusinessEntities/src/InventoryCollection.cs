/*
 * Typed collection of Inventory items with no members of its own; both constructors forward to
 * BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class InventoryCollection : BusinessCollectionBase<Inventory>
    {
        #region CTORS

        public InventoryCollection()
        {
        }

        public InventoryCollection(IList<Inventory> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
