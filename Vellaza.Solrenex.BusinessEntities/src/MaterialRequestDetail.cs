/*
 * One requested item line linked by mMaterialRequestId, with a decimal quantity and stock level
 * and a unit id. The receiving id is 0 and the expiry date DateTime.MinValue until set.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class MaterialRequestDetail : BusinessBase
    {
        #region Properties

        public override int mId { get; set; }
        public int mMaterialRequestId { get; set; }
        public int mProductId { get; set; }
        public decimal mQuantity { get; set; }
        public int mUnitId { get; set; }
        public decimal mCurrentStockLvl { get; set; }
        public System.DateTime mExpiryDate { get; set; }
        public int mReceivingId { get; set; }

        #endregion Properties
    }
}
