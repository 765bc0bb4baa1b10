/*
 * Adds nothing to Dashboard; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class DashboardCriteria : Dashboard
    {
        public DashboardCriteria() : base() {  }
    }
}
