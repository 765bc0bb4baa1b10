/*
 * Adds nothing to ProjectDescription; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProjectDescriptionCriteria : ProjectDescription
    {
        public ProjectDescriptionCriteria() : base() { }
    }
}
