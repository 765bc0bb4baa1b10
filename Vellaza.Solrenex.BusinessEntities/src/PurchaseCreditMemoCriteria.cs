/*
 * Extends PurchaseCreditMemo with non-nullable start and end dates, which default to
 * DateTime.MinValue, and an mForRs flag.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseCreditMemoCriteria : PurchaseCreditMemo
    {

        public DateTime mStartDate { get; set; }
        public DateTime mEndDate { get; set; }

        public bool mForRs { get; set; }


        public PurchaseCreditMemoCriteria()
            : base() { }
    }
}
