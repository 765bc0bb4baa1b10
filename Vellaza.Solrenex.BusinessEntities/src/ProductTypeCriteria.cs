/*
 * Adds nothing to ProductType; the constructor still runs the base constructor implicitly.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductTypeCriteria : ProductType
    {
        public ProductTypeCriteria() { }
    }
}
