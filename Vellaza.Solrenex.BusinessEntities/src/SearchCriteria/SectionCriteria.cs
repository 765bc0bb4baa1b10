/*
 * Adds nothing to Section, so it carries exactly the inherited properties.
 */
namespace Vellaza.Solrenex.BusinessEntities.SearchCriteria
{
    public class SectionCriteria : Section
    {
    }
}
