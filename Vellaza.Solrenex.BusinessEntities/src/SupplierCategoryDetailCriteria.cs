/*
 * Adds nothing to SupplierCategoryDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierCategoryDetailCriteria : SupplierCategoryDetail
    {
        public SupplierCategoryDetailCriteria() : base() { }
    }
}
