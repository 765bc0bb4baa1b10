/*
 * Adds nothing to ProductGrouping; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
     public class ProductGroupingCriteria : ProductGrouping
    {
        public ProductGroupingCriteria() : base() { }
    }
}
