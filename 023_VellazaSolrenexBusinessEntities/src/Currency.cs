using Vellaza.Solrenex.Validation;


namespace Vellaza.Solrenex.BusinessEntities
{
    public partial class Currency
         : BusinessBase

    {
        #region Constructors

        public Currency()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        public string mCode { get; set; }
        public string mName { get; set; }
        /// <summary>
        /// Both rates are decimal, unchecked, and default to 0 until assigned.
        /// </summary>
        public decimal mPurchaseRate { get; set; }
        public decimal mSalesRate { get; set; }
    }
}
