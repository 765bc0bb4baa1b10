/*
 * Adds nothing to SalesDebitMemoDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesDebitMemoDetailCriteria : SalesDebitMemoDetail
    {
        public SalesDebitMemoDetailCriteria() : base() { }
    }
}
