/*
 * Adds nothing to IssuanceDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class IssuanceDetailCriteria : IssuanceDetail
    {
        public IssuanceDetailCriteria() : base() { }
    }
}
