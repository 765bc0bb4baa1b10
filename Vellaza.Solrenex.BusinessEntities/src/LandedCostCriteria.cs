/*
 * Adds nothing to LandedCost; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class LandedCostCriteria : LandedCost
    {
        public LandedCostCriteria() : base()
        {
        }
    }
}
