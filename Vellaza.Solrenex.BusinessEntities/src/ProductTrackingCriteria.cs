/*
 * Adds nothing to ProductTracking; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductTrackingCriteria : ProductTracking
    {
        public ProductTrackingCriteria() : base() { }
    }
}
