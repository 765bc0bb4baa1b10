using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the AccountsPayableProductDetails table.
    /// </summary>
    public class AccountsPayableProductDetails : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// AccountsPayableId
        /// </summary>
        public int mAccountsPayableId { get; set; }

        /// <summary>
        /// ProductId
        /// </summary>
        public int mProductId { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        public double mQuantity { get; set; }

        /// <summary>
        /// UnitPrice
        /// </summary>
        public double mUnitPrice { get; set; }

        /// <summary>
        /// Discount
        /// </summary>
        public double mDiscount { get; set; }

        /// <summary>
        /// DiscountAmount
        /// </summary>
        public double mDiscountAmount { get; set; }

        /// <summary>
        /// TotalAmount
        /// </summary>
        public double mTotalAmount { get; set; }

        /// <summary>
        /// ProductIdName
        /// </summary>
        public string mProductIdName { get; set; }
    }
}
