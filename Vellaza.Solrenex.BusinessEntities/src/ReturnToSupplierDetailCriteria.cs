/*
 * Adds nothing to ReturnToSupplierDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToSupplierDetailCriteria : ReturnToSupplierDetail
    {
        public ReturnToSupplierDetailCriteria() : base() { }
    }
}
