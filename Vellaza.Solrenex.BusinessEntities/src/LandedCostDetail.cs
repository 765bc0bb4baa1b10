/*
 * One landed cost line, linked to its header by mLandedCostId and to a received line by
 * mReceivingDetailId. It holds a product id, a decimal quantity, and description, name and unit
 * strings.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class LandedCostDetail : BusinessBase
	{
		#region Properties

        public override int mId { get; set; }
        public int mLandedCostId { get; set; }
        public int mReceivingDetailId { get; set; }
        public int mProductId { get; set; }
        public decimal mQuantity { get; set; }
        public string mDescription { get; set; }
        public string mProductName { get; set; }
        public string mUnitName { get; set; }
		#endregion Properties

	}
}
