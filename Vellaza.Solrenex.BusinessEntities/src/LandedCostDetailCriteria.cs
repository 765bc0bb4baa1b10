/*
 * Adds nothing to LandedCostDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class LandedCostDetailCriteria : LandedCostDetail
    {
        public LandedCostDetailCriteria() : base()
        {
        }
    }
}
