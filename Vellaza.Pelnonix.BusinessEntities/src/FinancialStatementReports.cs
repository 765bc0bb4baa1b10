/*
 * Flat row type shared by several kinds of report output. It holds account and period fields,
 * ledger totals, sales and purchase tax amounts, trade and tax balances, inventory quantities and
 * costs, three parallel amount, rate and withheld groups, and payee name parts, all as independent
 * auto-properties. A given report fills only the members it needs and leaves the rest at their
 * defaults. No member computes another, so every total is whatever the code that fills the row
 * stores.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class FinancialStatementReports : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mCoaId { get; set; }

        public String mAccountCategoryIdName { get; set; }

        public String mAccountTypeIdName { get; set; }

        public String mAccountClassification { get; set; }

        public String mAccountGroupIdName { get; set; }

        public String mCoaCode { get; set; }

        public String mCoaName { get; set; }

        public String mCodeName { get; set; }

        /// <summary>
        /// mMonth and mYear are plain Int32 values with no range check and are 0 when unset.
        /// </summary>
        public Int32 mMonth { get; set; }

        public Int32 mYear { get; set; }

        /// <summary>
        /// These amounts are Double, unlike the Decimal fields further down, so they carry binary
        /// rounding, and mixing them with a Decimal requires an explicit conversion.
        /// </summary>
        public Double mIsToDateDebit { get; set; }

        public Double mIsToDateCredit { get; set; }

        public String mSiNo { get; set; }

        public String mOrNo { get; set; }

        public Double mLandedCost { get; set; }

        public Double mForeignCost { get; set; }

        public Double mReleaseFromCustom { get; set; }

        public Double mImportAmount { get; set; }

        public Double mExportAmount { get; set; }

        public Double mGrossAmount { get; set; }

        public Double mExemptSales { get; set; }

        public Double mZeroRatedAmount { get; set; }

        public Double mAmountTaxableSales { get; set; }

        public Double mAmountOutputTax { get; set; }

        public Double mAmountGrossTaxableSales { get; set; }

        public Double mExemptPurchase { get; set; }

        public Double mTaxablePurchase { get; set; }

        public Double mPurchaseOfService { get; set; }

        public Double mPurchaseOfCapitalGoods { get; set; }

        public Double mPurchaseOfGoodsOtherThanCapital { get; set; }

        public Double mInputTax { get; set; }

        public Double mGrossTaxablePurchase { get; set; }

        /// <summary>
        /// Unset, mDate is DateTime.MinValue rather than null, so a missing date cannot be told
        /// apart from that value.
        /// </summary>
        public System.DateTime mDate { get; set; }

        public String mName { get; set; }

        public String mDescription { get; set; }

        public String mTin { get; set; }

        public String mNumber { get; set; }

        /// <summary>
        /// From here on the money fields are Decimal; adding one to a Double field above does not
        /// compile without a cast.
        /// </summary>
        public Decimal mAccountsPayableTrade { get; set; }

        public Decimal mWithholdingTax { get; set; }

        public Decimal mInventory { get; set; }

        public String mPOnumber { get; set; }

        public String mRRnumber { get; set; }

        public String mInvoicenumber { get; set; }

        public String mAccountTitle { get; set; }

        public Decimal mAccountsReceivableTrade { get; set; }

        public Decimal mAdvancesFromCustomer { get; set; }

        public Decimal mDeferredOutputTax { get; set; }

        public Decimal mOutputTax { get; set; }

        public Decimal mSalesLocal { get; set; }

        public String mCode { get; set; }

        /// <summary>
        /// Quantities are Int32 and amounts Decimal; the ending fields are stored values, not
        /// worked out here from the beginning, received and issued figures.
        /// </summary>
        public Int32 mBeginningQty { get; set; }

        public Decimal mBeginningAmount { get; set; }

        public Int32 mReceivedQty { get; set; }

        public Decimal mReceivedAmount { get; set; }

        public Int32 mIssuedQty { get; set; }

        public Decimal mIssuedPrice { get; set; }

        public Int32 mEndingUnitQty { get; set; }

        public Decimal mEndingUnitCost { get; set; }

        public Decimal mEndingTotalCost { get; set; }

        public Int32 mQuantity { get; set; }

        public String mUnitName { get; set; }

        public Decimal mPrice { get; set; }

        /// <summary>
        /// Three parallel groups, each made of an amount, a rate and a withheld value; no code here
        /// derives the withheld value from the other two.
        /// </summary>
        public Double mFqAmount { get; set; }

        public Double mFqTaxRate { get; set; }

        public Double mFqTaxWithheld { get; set; }

        public Double mSqAmount { get; set; }

        public Double mSqTaxRate { get; set; }

        public Double mSqTaxWithheld { get; set; }

        public Double mTqAmount { get; set; }

        public Double mTqTaxRate { get; set; }

        public Double mTqTaxWithheld { get; set; }

        /// <summary>
        /// mIsIndividual and the name parts sit beside mName, and the class does not choose between
        /// them.
        /// </summary>
        public Boolean mIsIndividual { get; set; }

        public String mLastname { get; set; }

        public String mFirstname { get; set; }

        public String mMiddlename { get; set; }
        #endregion
    }
}
