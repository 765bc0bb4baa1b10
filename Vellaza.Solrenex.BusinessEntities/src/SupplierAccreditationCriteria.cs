 
/*
 * Adds nothing to SupplierAccreditation; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAccreditationCriteria : SupplierAccreditation
    {
        public SupplierAccreditationCriteria() : base() { }
    }
}
