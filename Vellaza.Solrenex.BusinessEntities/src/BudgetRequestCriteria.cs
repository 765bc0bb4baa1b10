/*
 * Extends BudgetRequest with nullable start and end required dates; either bound may stay null.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class BudgetRequestCriteria : BudgetRequest
    {
        public DateTime? mStartRequiredDate { get; set; }
        public DateTime? mEndRequiredDate { get; set; }

        public BudgetRequestCriteria() : base() { }
    }
}
