/*
 * Adds nothing to Inventory, so it carries exactly the inherited properties.
 */
namespace Vellaza.Solrenex.BusinessEntities.SearchCriteria
{
    public class InventoryCriteria : Inventory
    {
    }
}
