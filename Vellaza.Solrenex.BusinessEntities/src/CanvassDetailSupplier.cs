/*
 * Holds one supplier's quote for a canvass line, linked by mCanvassDetailId. Validation attributes
 * from Vellaza.Solrenex.Validation sit on the supplier id and the price.
 */
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetailSupplier
         : BusinessBase

    {
        #region Constructors

        public CanvassDetailSupplier()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        public int mCanvassDetailId { get; set; }
        /// <summary>
        /// A new instance has mSupplierId 0, matching the "0" given as mValue, so a supplier must
        /// be assigned first.
        /// </summary>
        [NotEqualTo(mValue = "0", Message = "Please select supplier")]
        public int mSupplierId { get; set; }
        /// <summary>
        /// mPrice starts at 0m; mAmount below is a separate field, not computed from mPrice and
        /// mSupplierQuantity.
        /// </summary>
        [NotLessEqualToZero(Message = "Invalid price")]
        public decimal mPrice { get; set; }
        public decimal mSupplierQuantity { get; set; }
        public bool mSupplierSelected { get; set; }
        public int mCurrencyId { get; set; }
        public int mUnitId { get; set; }
        public string mCurrencyName { get; set; }
        public string mSupplierName { get; set; }
        public decimal mAmount { get; set; }

        public int mProductId { get; set; }
        public string mProductName { get; set; }
    }
}
