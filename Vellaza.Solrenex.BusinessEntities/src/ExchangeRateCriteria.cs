/*
 * Adds nothing to ExchangeRate; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ExchangeRateCriteria : ExchangeRate
    {
        public ExchangeRateCriteria() : base() { }
    }
}
