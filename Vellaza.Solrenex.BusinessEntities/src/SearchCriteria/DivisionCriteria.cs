/*
 * Adds nothing to Division, so it carries exactly the inherited properties.
 */
namespace Vellaza.Solrenex.BusinessEntities.SearchCriteria
{
    public class DivisionCriteria : Division
    {
    }
}
