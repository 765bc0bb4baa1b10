/*
 * Holds one sales quotation line on BusinessBase, linked by id to a quotation and a product. It
 * stores decimal quantity, price, discount and amount as separate values, plus code and product
 * name text. Nothing here derives mAmount from the others.
 */
using Vellaza.Pelnonix.BusinessEntities;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesQuotationDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSalesQuotationId { get; set; }
        public int mProductId { get; set; }
        public decimal mQuantity { get; set; }
        public decimal mPrice { get; set; }
        public decimal mDiscount { get; set; }
        public decimal mAmount { get; set; }

        public string mCode { get; set; }
        public string mProductName { get; set; }

        public SalesQuotationDetail()
        {
        }
    }
}
