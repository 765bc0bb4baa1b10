/*
 * Adds nothing to ReturnToWarehouseDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToWarehouseDetailCriteria : ReturnToWarehouseDetail
    {
        public ReturnToWarehouseDetailCriteria() : base() { }
    }
}
