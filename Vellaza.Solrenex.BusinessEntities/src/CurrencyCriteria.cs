/*
 * Adds nothing to Currency; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
   public class CurrencyCriteria : Currency
    {
       public CurrencyCriteria() : base()
        {
        }

    }
}
