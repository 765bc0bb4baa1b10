/*
 * Adds nothing to ReplacementFromSupplierDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReplacementFromSupplierDetailCriteria : ReplacementFromSupplierDetail
    {
        public ReplacementFromSupplierDetailCriteria() : base() { }
    }
}
