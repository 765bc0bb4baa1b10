/*
 * A standalone class derived from no entity. It holds non-nullable start and end dates, a
 * transaction book name and a company id; unset dates are DateTime.MinValue.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseAndSalesBookCriteria
    {
    
        public DateTime mStartDate { get; set; }
        public DateTime mEndDate { get; set; }
        public string mTransactionBookName { get; set; }

        public int mCompanyId { get; set; }


        public PurchaseAndSalesBookCriteria() { }
    }
}
