 
/*
 * Adds nothing to Warehouse; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class WarehouseCriteria : Warehouse
    {
        public WarehouseCriteria() : base() { }
    }
}
