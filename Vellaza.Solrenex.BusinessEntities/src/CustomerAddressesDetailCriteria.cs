/*
 * Adds nothing to CustomerAddressesDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerAddressesDetailCriteria : CustomerAddressesDetail
    {
        public CustomerAddressesDetailCriteria() : base() { }
    }
}
