/*
 * Extends SalesBillingStatement with two independent flags, mForSi and mForDm, both false by
 * default.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesBillingStatementCriteria : SalesBillingStatement
    {
        public bool mForSi { get; set; }
        public bool mForDm { get; set; }


        public SalesBillingStatementCriteria() : base() { }
    }
}
