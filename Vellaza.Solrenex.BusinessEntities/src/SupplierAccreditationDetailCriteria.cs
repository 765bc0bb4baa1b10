/*
 * Adds nothing to SupplierAccreditationDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAccreditationDetailCriteria : SupplierAccreditationDetail
    {
        public SupplierAccreditationDetailCriteria() : base() { }
    }
}
