  
/*
 * Adds nothing to InventoryCategory; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class InventoryCategoryCriteria : InventoryCategory
    {
        public InventoryCategoryCriteria() : base() { }
    }
}
