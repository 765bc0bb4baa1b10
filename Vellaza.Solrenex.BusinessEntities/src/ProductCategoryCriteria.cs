/*
 * Adds nothing to ProductCategory; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductCategoryCriteria : ProductCategory
    {
        public ProductCategoryCriteria() : base() { }
    }
}
