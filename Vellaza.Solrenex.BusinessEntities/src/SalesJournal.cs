/*
 * Defines one sales journal row (date, customer, description, reference, amount, discount, VAT and
 * net sales) and a list type for such rows.
 */
using System;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesJournal : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mCustomerTin { get; set; }
        public string mCustomerName { get; set; }
        public string mAddress { get; set; }
        public string mDescription { get; set; }
        public string mRefNo { get; set; }
        public decimal mAmount { get; set; }
        public decimal mDiscount { get; set; }
        public decimal mVat { get; set; }
        public decimal mNetSales { get; set; }
    }

    public class SalesJournalCollection : List<SalesJournal>
    {
        /// <summary>
        /// The only constructor copies the given rows into a new list, and List&lt;T&gt; throws
        /// ArgumentNullException for null. Since there is no parameterless constructor, an empty
        /// journal is made by passing an empty sequence.
        /// </summary>
        public SalesJournalCollection(IEnumerable<SalesJournal> collection)
          : base(collection)
        {
        }
    }

}
