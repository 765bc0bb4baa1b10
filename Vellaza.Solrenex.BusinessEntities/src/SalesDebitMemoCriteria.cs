/*
 * Adds nothing to SalesDebitMemo; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesDebitMemoCriteria : SalesDebitMemo
    {
        public SalesDebitMemoCriteria() : base() { }
    }
}
