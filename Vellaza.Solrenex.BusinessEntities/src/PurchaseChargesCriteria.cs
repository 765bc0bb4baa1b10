/*
 * Adds nothing to PurchaseCharges; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseChargesCriteria : PurchaseCharges
    {
        public PurchaseChargesCriteria() : base() { }
    }
}
