/*
 * Holds one budget request line, joined to its header through mBudgetRequestId. mAmountRequested
 * is decimal and has no range check here.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class BudgetRequestDetail
         : BusinessBase

    {
        #region Constructors

        public BudgetRequestDetail()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        public int mBudgetRequestId { get; set; }
        public int mProductId { get; set; }
        public int mItemNo { get; set; }
        public string mRefNo { get; set; }
        public string mBudgetAllocation { get; set; }
        public string mBudgetPeriod { get; set; }
        public decimal mAmountRequested { get; set; }
        public string mDescription { get; set; }
    }

}
