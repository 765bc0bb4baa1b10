/*
 * Adds nothing to ProjectPhase; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProjectPhaseCriteria : ProjectPhase
    {
        public ProjectPhaseCriteria() : base() { }
    }
}
