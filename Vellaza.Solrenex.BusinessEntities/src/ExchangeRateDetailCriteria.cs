/*
 * Adds nothing to ExchangeRateDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ExchangeRateDetailCriteria : ExchangeRateDetail
    {
        public ExchangeRateDetailCriteria() : base()
        {
        }
    }
}
