/*
 * Extends SalesInvoice with non-nullable start and end dates, which default to DateTime.MinValue.
 * It also adds three separate flags: mForSic, mForDm and mForCm.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesInvoiceCriteria : SalesInvoice
    {
        public DateTime mStartDate { get; set; }
        public DateTime mEndDate { get; set; }

        public bool mForSic { get; set; }
        public bool mForDm { get; set; }
        public bool mForCm { get; set; }


        public SalesInvoiceCriteria() : base() { }
    }
}
