/*
 * Holds one returned line: the return document, the issuance line and product it comes from, and
 * the quantity returned. The issued quantity and product, issuance, order and receiving text are
 * kept for display.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToWarehouseDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mReturnToWarehouseId { get; set; }
        public int mIssuanceDetailId { get; set; }
        public int mProductId { get; set; }
        public decimal mQuantity { get; set; }

        public string mProductName { get; set; }
        public string mUnitName { get; set; }
        public string mProductCode { get; set; }
        public decimal mQuantityIssued { get; set; }
        public string mIssuanceNo { get; set; }
        public string mPoNo { get; set; }
        public string mRrNo { get; set; }
    }

}
