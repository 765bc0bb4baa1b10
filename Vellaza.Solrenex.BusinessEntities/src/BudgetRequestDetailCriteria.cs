/*
 * Adds nothing to BudgetRequestDetail; the constructor only chains to the base one.
 */
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class BudgetRequestDetailCriteria : BudgetRequestDetail
    {
        public BudgetRequestDetailCriteria() : base() { }
    }
}
