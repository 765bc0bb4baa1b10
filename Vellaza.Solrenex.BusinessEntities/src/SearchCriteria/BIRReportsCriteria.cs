/*
 * Adds nothing to BIRReports, so it carries exactly the inherited properties.
 */
namespace Vellaza.Solrenex.BusinessEntities.SearchCriteria
{
    public class BIRReportsCriteria : BIRReports
    {
    }
}
