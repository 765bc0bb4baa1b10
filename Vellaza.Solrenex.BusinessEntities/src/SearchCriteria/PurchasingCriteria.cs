/*
 * Adds nothing to Purchasing, so it carries exactly the inherited properties.
 */
namespace Vellaza.Solrenex.BusinessEntities.SearchCriteria
{
    public class PurchasingCriteria : Purchasing
    {
    }
}
