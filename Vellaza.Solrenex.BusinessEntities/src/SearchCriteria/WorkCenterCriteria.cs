/*
 * Adds nothing to WorkCenter, so it carries exactly the inherited properties.
 */
namespace Vellaza.Solrenex.BusinessEntities.SearchCriteria
{
    public class WorkCenterCriteria : WorkCenter
    {
    }
}
