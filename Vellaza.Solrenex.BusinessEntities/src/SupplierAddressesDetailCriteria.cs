/*
 * Adds nothing to SupplierAddressesDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAddressesDetailCriteria : SupplierAddressesDetail
    {
        public SupplierAddressesDetailCriteria() : base() { }
    }
}
