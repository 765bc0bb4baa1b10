/*
 * Defines the product entity on BusinessBase. It holds ids for unit, currency, category, project
 * and accounts, along with quantities, prices, display names and a long run of string properties
 * ending in ByString that mirror many typed fields as text. Only mName, mUnitId and mCurrencyId
 * carry validation attributes. The class holds no conversion logic, so each ByString value is
 * independent of its typed counterpart and the two can disagree.
 */
using Vellaza.Solrenex.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{ 
    public class Product : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        public override int mId { get; set; }

        public string mCode { get; set; }
        
        /// <summary>
        /// With no Display attribute, {0} in the message is the property name and {2} the minimum,
        /// so a two-character value gives "The mName must be at least 3 characters long."; the same
        /// message is used when the value exceeds 500 characters.
        /// </summary>
        [Required]
        [StringLength(500, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid product description.")]
        public string mName { get; set; }
        
        /// <summary>
        /// Required can never fail on an int, which always has a value; an unselected unit is the
        /// default 0, which is the value passed to NotEqualTo's mValue.
        /// </summary>
        [Required]
        [NotEqualTo(Message = "Please select purchase unit", mValue = "0")]
        public int mUnitId { get; set; }

        public string mUnitName { get; set; }
        
        public int mProductTypeId { get; set; }

        public int mProductCategoryId { get; set; }

        public bool mPost { get; set; }

        /// <summary>
        /// Paired with mFromCanvassDetailIdItem, but nothing in this class ties the flag to that
        /// id.
        /// </summary>
        public bool mIsFromCanvassReg { get; set; }

        public int mFromCanvassDetailIdItem { get; set; }

        public bool mIsemv { get; set; }

        public int mTrackingId { get; set; }

        public int mLocationId { get; set; }

        public int mGroupingId { get; set; }
        
        /// <summary>
        /// Same pairing as mUnitId: the int default 0 is the value NotEqualTo is given.
        /// </summary>
        [Required]
        [NotEqualTo(Message = "Please select currency", mValue = "0")]
        public int mCurrencyId { get; set; }

        public int mPurchaseId { get; set; }

        public int mInventoryId { get; set; }

        public int mInventoryTypeId { get; set; }

        public decimal mDiscrepancyRate { get; set; }

        public decimal mReorderLevel { get; set; }

        public decimal mCardEquivalent { get; set; }

        public bool mIsconversion { get; set; }

        public int mApprovedById { get; set; }

        public decimal mUnitPrice { get; set; }

        public decimal mUnitCost { get; set; }

        /// <summary>
        /// Quantities are mixed: mBeginningQty is decimal, while mBufferQty, mGitQty, mOnhandQty
        /// and mMinimumQty are int and cannot hold fractions.
        /// </summary>
        public decimal mBeginningQty { get; set; }

        public int mBufferQty { get; set; }

        public int mGitQty { get; set; }

        public decimal mConversionValue { get; set; }

        public decimal mPercentageValue { get; set; }

        public int mOperatorId { get; set; }

        public int mDisapprovedById { get; set; }

        public int mDepartmentId { get; set; }

        public int mSupplierId { get; set; }

        public string mItemType { get; set; }

        public int mProjectId { get; set; }

        public int mProjectPhaseId { get; set; }

        public int mProjectDescriptionId { get; set; }

        public int mOnhandQty { get; set; }

        public int mMinimumQty { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime mOnhandDateQtyDate { get; set; }

        public string mApprovedByName { get; set; }

        public string mProductCategoryName { get; set; }

        public string mProductTypeName { get; set; }

        public string mInventoryTypeName { get; set; }

        public DateTime mDate { get; set; }

        public string mDisapprovedByName { get; set; }

        public string mStatus { get; set; }

        public string mApprovedDisapprovedByName { get; set; }

        public int mAtcCodeId { get; set; }

        public string mCurrency { get; set; }

        /// <summary>
        /// Text counterparts of typed fields, for example mUnitCostByString beside the decimal
        /// mUnitCost; nothing here parses or formats between them.
        /// </summary>
        public string mItemTypeByString { get; set; }

        public string mItemCategoryByString { get; set; }

        public string mProjectByString { get; set; }

        public string mProjectPhaseByString { get; set; }

        public string mProjectDescriptionByString { get; set; }

        public string mItemCodeByString { get; set; }

        public string mDescriptionByString { get; set; }

        public string mInventoryCategoryByString { get; set; }

        public string mItemGroupingByString { get; set; }

        public string mTrackingByString { get; set; }

        public string mLocationByString { get; set; }

        public string mDepartmentByString { get; set; }

        public string mSupplierByString { get; set; }

        public string mCurrencyByString { get; set; }

        public string mPurchaseUnitByString { get; set; }

        public string mInventoryUnitByString { get; set; }

        public string mConversionOperatorByString { get; set; }

        public string mConversionValueByString { get; set; }

        public string mDiscrepancyRateByString { get; set; }

        public string mReorderLevelByString { get; set; }

        public string mBeginningQtyByString { get; set; }

        public string mBufferQtyByString { get; set; }

        public string mGitQtyByString { get; set; }

        public string mUnitCostByString { get; set; }

        public string mUnitPriceByString { get; set; }

        public string mAtcCodeByString { get; set; }

        public string mRemarksByString { get; set; }

        /// <summary>
        /// Four plain int references, each 0 by default when none is set.
        /// </summary>
        public int mChartOfAccountIdPayable { get; set; }

        public int mChartOfAccountIdSales { get; set; }

        public int mCashDisbursementId { get; set; }

        public int mCashReceiptsId { get; set; }

        #endregion
    }
}
