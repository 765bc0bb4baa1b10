/*
 * Adds nothing to SupplierCategory; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierCategoryCriteria : SupplierCategory
    {
        public SupplierCategoryCriteria() : base() { }
    }
}
