/*
 * Extends SalesCreditMemo with non-nullable start and end dates; both are DateTime.MinValue until
 * assigned.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesCreditMemoCriteria : SalesCreditMemo
    {

        public DateTime mStartDate { get; set; }
        public DateTime mEndDate { get; set; }


        public SalesCreditMemoCriteria() : base() { }
    }
}
