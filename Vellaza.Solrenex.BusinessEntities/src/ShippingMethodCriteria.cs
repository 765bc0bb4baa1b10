/*
 * Adds nothing to ShippingMethod; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ShippingMethodCriteria : ShippingMethod
    {
        public ShippingMethodCriteria() : base() { }
    }
}
