/*
 * Defines several procurement entities on BusinessBase: receiving headers and lines, purchase
 * orders and their lines, purchase requests and their lines, and quotation lines. Headers and
 * lines link through int id properties such as mReceivingId, mPurchaseOrderId and
 * mPurchaseRequestId. Headers also hold their lines in collection properties of the detail
 * collection types. Many classes keep names as strings next to the ids, for example mSupplierName
 * beside mSupplierId, and nothing here keeps the two in step. No class here has validation
 * attributes; only QuotationDetail has Display names.
 */
using Vellaza.Solrenex.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{ 
    public class Receiving : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        /// <summary>
        /// Like every other int id here, this is 0 on a new instance until something assigns it.
        /// </summary>
        public override int mId { get; set; }
        
        /// <summary>
        /// mDateFiled and mDate are separate non-nullable dates, each DateTime.MinValue until set.
        /// </summary>
        public DateTime mDateFiled { get; set; }
        
        public DateTime mDate { get; set; }
        
        public string mNumber { get; set; }
        
        /// <summary>
        /// An int id, 0 when unset; the order number as text lives separately in mPurchaseOrderNo,
        /// which nothing here fills from this value.
        /// </summary>
        public int mPurchaseOrderId { get; set; }

        public int mSupplierId { get; set; }

        public string mDrNo { get; set; }

        public string mInvoiceNo { get; set; }

        public string mIedNo { get; set; }

        /// <summary>
        /// Prepared, checked, approved and posted people are held as int ids, with their names kept
        /// in the matching ByName strings further down.
        /// </summary>
        public int mPreparedById { get; set; }

        public int mCheckedById { get; set; }

        public int mApprovedById { get; set; }

        public int mPostedById { get; set; }

        public bool mPost { get; set; }

        public int mCompanyNamesId { get; set; }

        public string mOtherStatus { get; set; }

        public string mSupplierName { get; set; }

        public string mApprovedByName { get; set; }

        public string mPostedByName { get; set; }

        public string mCheckedByName { get; set; }

        public string mPreparedByName { get; set; }

        public string mPurchaseOrderNo { get; set; }

        /// <summary>
        /// Kept as a string, so no time arithmetic is possible on it without parsing.
        /// </summary>
        public string mInspectionTimeLimit { get; set; }

        public string mProductCode { get; set; }

        public string mProductName { get; set; }

        public string mUnit { get; set; }

        /// <summary>
        /// mProductCode, mProductName, mUnit, mQty and mDateRequired are single values on the
        /// header, separate from the per-line fields in ReceivingDetail.
        /// </summary>
        public decimal mQty { get; set; }

        public DateTime mDateRequired { get; set; }

        public string mPayments { get; set; }

        public string mTransactionType { get; set; }

        public int mProjectById { get; set; }

        public string mProjectByName { get; set; }

        /// <summary>
        /// Both detail collections are declared without an initializer and stay null until
        /// assigned.
        /// </summary>
        public ReceivingDetailCollection mReceivingDetailCollection { get; set; } 
        
        public ReceivingDetailCollection mDeletedReceivingDetailCollection { get; set; }

        #endregion
    }

    public class PurchaseOrder : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        public override int mId { get; set; }

        public DateTime mDate { get; set; }

        /// <summary>
        /// mDate, mDeliveryDate, mShipmentDate and mGoodThruDate are non-nullable, so each is
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime mDeliveryDate { get; set; }

        public int mPurchaseRequestId { get; set; }

        public string mNumber { get; set; }

        public int mSupplierId { get; set; }

        public int mPreparedById { get; set; }

        public int mCheckedById { get; set; }

        public int mApprovedById { get; set; }

        /// <summary>
        /// Payment terms are free text here, while Customer and Supplier hold mPaymentTerms as an
        /// int.
        /// </summary>
        public string mPaymentTerms { get; set; }

        public string mPurpose { get; set; }

        public bool mPost { get; set; }

        public bool mBrowseAP { get; set; }

        public int mCurrencyId { get; set; }

        public int mIncotermsId { get; set; }

        public DateTime mShipmentDate { get; set; }

        public int mModeOfPaymentById { get; set; }

        public int mTransactionBookById { get; set; }

        public string mTransactionType { get; set; }
        
        public string mCategoryType { get; set; }

        /// <summary>
        /// Three VAT switches and an int value sit side by side, and nothing in this class makes
        /// them agree; as an int, mAddVatValue holds no fractional part.
        /// </summary>
        public bool mIsVatInclusive { get; set; }

        public bool mIsAddVat { get; set; }

        public int mAddVatValue { get; set; }

        public bool mIsExempt { get; set; }

        public int mProjectId { get; set; }

        public int mDepartmentId { get; set; }

        public int mNotedById { get; set; }

        public bool mWithQuote { get; set; }
        
        public string mSubjectForEmail { get; set; }

        public string mNotes { get; set; }

        public DateTime mGoodThruDate { get; set; }

        public string mPrNumber { get; set; }

        public string mCanvassNo { get; set; }

        public int mDisapprovedById { get; set; }

        public string mDisapprovedRemarks { get; set; }

        public string mModeOfPaymentByName { get; set; }

        public string mNotedByName { get; set; }

        public string mSupplierName { get; set; }

        public string mPreparedByName { get; set; }

        public string mCheckedByName { get; set; }

        public string mApprovedByName { get; set; }

        public string mTransactionBookByName { get; set; }

        public string mProjectByName { get; set; }

        public string mBudgetByName { get; set; }

        public string mDisapprovedByName { get; set; }

        /// <summary>
        /// Two properties share this line: the current lines and a second collection of the same
        /// type, both without an initializer.
        /// </summary>
        public PurchaseOrderDetailCollection mPurchaseOrderDetailCollection { get; set; } public PurchaseOrderDetailCollection mDeletedPurchaseOrderDetailCollection { get; set; }

        /// <summary>
        /// The type is named in full because this file has no using for the
        /// Vellaza.Pelnonix.BusinessEntities namespace. Both attachment collections start null.
        /// </summary>
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mAttachedFilesCollection { get; set; }

        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }

        #endregion
    }

    public class ReceivingDetail : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        public override int mId { get; set; }

        public int mReceivingId { get; set; }

        /// <summary>
        /// An int id; mOrderedQty and mOngoingQty below are stored values, not computed from this
        /// link or from mQuantity.
        /// </summary>
        public int mPurchaseOrderDetailId { get; set; }

        public int mProductId { get; set; }

        public string mProductName { get; set; }

        /// <summary>
        /// mQuantity, mPrice and mAmount are independent decimals, and nothing here computes
        /// mAmount, so 10 at 2.50 only reads 25.00 if the caller stores it.
        /// </summary>
        public decimal mQuantity { get; set; }

        public decimal mPrice { get; set; }

        public string mUnitName { get; set; }

        public DateTime mExpireDate { get; set; }

        public string mDescription { get; set; }

        public decimal mAmount { get; set; }

        /// <summary>
        /// mInventoryQty and mInventoryUnit sit beside mQuantity and mUnitName as a second quantity
        /// and unit, with no conversion between them in this class.
        /// </summary>
        public decimal mInventoryQty { get; set; }

        public string mInventoryUnit { get; set; }

        /// <summary>
        /// Two properties on one line: the mConfirm flag and an mDate that is DateTime.MinValue
        /// until set.
        /// </summary>
        public bool mConfirm { get; set; }  public DateTime mDate { get; set; }

        public string mPurchaseOrderNo { get; set; } public string mReceivingNo { get; set; }

        public string mProductCode { get; set; }

        public decimal mOrderedQty { get; set; }

        public decimal mOngoingQty { get; set; }

        public string mSupplierName { get; set; } public string mTinNo { get; set; }

        public string mInvoiceNo { get; set; }

        #endregion
    }

    public class PurchaseRequest : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        public override int mId { get; set; }

        /// <summary>
        /// mCanvassId and mCanvassNo are an int and a string set separately; neither is derived
        /// from the other here.
        /// </summary>
        public int mCanvassId { get; set; }

        public string mCanvassNo { get; set; }
        public DateTime mDate { get; set; }

        public DateTime mDateRequired { get; set; }

        public string mNumber { get; set; }

        /// <summary>
        /// Requester, department, division and section are int ids; only requester and department
        /// have a name string below.
        /// </summary>
        public int mRequestedById { get; set; }

        public int mDepartmentById { get; set; }

        public int mDivisionById { get; set; }

        public int mSectionById { get; set; }

        public int mPreparedById { get; set; }

        public int mCheckedById { get; set; }

        public int mApprovedById { get; set; }

        public int mReceivedById { get; set; }

        public int mRsmRefId { get; set; }

        public int mProjectId { get; set; }

        public string mPurpose { get; set; }

        public bool mPost { get; set; }

        public int mSupplierId { get; set; }

        public string mPaymentTerms { get; set; }        

        public string mCheckedByName { get; set; }
        public string mPreparedByName { get; set; }

        public string mApprovedByName { get; set; }

        public string mRequestedByName { get; set; }

        /// <summary>
        /// These are the same four collection properties that PurchaseOrder has, each without an
        /// initializer.
        /// </summary>
        public PurchaseRequestDetailCollection mPurchaseRequestDetailCollection { get; set; } 
        
        public PurchaseRequestDetailCollection mDeletedPurchaseRequestDetailCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }

        public bool mSelectedItem { get; set; }

        public string mDepartmentByName { get; set; }

        public string mProjectByName { get; set; }

        public string mPurchaseOrderNo { get; set; }

        #endregion
    }

    public class PurchaseOrderDetail : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        public override int mId { get; set; }

        /// <summary>
        /// Three int links to the order, the request detail and the request itself, each 0 when
        /// unset.
        /// </summary>
        public int mPurchaseOrderId { get; set; }

        public int mPurchaseRequestDetailId { get; set; }

        public int mPurchaseRequestId { get; set; }

        public int mProductId { get; set; }

        /// <summary>
        /// mQuantity, mPrice, mAmount, mVat, mDiscount, mNetOfDiscount, mNetAmountVat and
        /// mTotalAmount are all stored decimals, and this class derives none of them from another.
        /// </summary>
        public decimal mQuantity { get; set; }

        public decimal mPrice { get; set; }

        public decimal mAmount { get; set; }

        public decimal mAllowance { get; set; }

        public decimal mNetAmountVat { get; set; }

        public decimal mNetOfDiscount { get; set; }

        public int mPurchaseChargeId { get; set; }

        public int mAtcCodeId { get; set; }

        public decimal mVat { get; set; }

        public decimal mDiscount { get; set; }

        public decimal mPurchaseCharge { get; set; }

        /// <summary>
        /// A separate decimal from mQuantity; nothing in this class relates the two.
        /// </summary>
        public decimal mRrQuantity { get; set; }

        public int mCanvassDetailId { get; set; }

        public int mCanvassDetailSupplierId { get; set; }

        public string mUnitName { get; set; }

        public string mCurrencyName { get; set; }

        public string mProductName { get; set; }

        public decimal mTotalAmount { get; set; }

        public string mPurchaseChargeName { get; set; }

        public decimal mPurchaseChargeNetAmount { get; set; }

        /// <summary>
        /// mConfirm and mDate share this line, as do the pairs below; this block repeats the names
        /// and types used in ReceivingDetail.
        /// </summary>
        public bool mConfirm { get; set; }  public DateTime mDate { get; set; }

        public string mPurchaseOrderNo { get; set; } public string mReceivingNo { get; set; }

        public string mProductCode { get; set; }

        public string mSupplierName { get; set; } public string mTinNo { get; set; }

        public string mInvoiceNo { get; set; }

        public string mPrNo { get; set; }

        #endregion
    }

    public class PurchaseRequestDetail : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        public override int mId { get; set; }

        public int mPurchaseRequestId { get; set; }

        public int mCanvassDetailSupplierId { get; set; }

        public int mRsmDetailRefId { get; set; }        

        /// <summary>
        /// mPoQuantity and mQuantity are separate decimals, and no relation between them is kept
        /// here.
        /// </summary>
        public decimal mPoQuantity { get; set; }

        public int mProductId { get; set; }

        public decimal mQuantity { get; set; }

        public int mUnitId { get; set; }  public string mProductName { get; set; }

        public string mProductCode { get; set; }

        public bool mConfirm { get; set; }

        public string mUnitName { get; set; }

        public DateTime mDate { get; set; }

        public string mRSMNo { get; set; }

        public string mRequestedByName { get; set; }

        public string mDepartmentCode { get; set; }

        public string mWarehouseCode { get; set; }

        public string mDepartmentName { get; set; }

        public int mPurchaseRequestFromRSMId { get; set; }

        public int mPurchaseRequestDetailRSMId { get; set; }

        public int mCanvassDetailCurrencyId { get; set; }

        #endregion
    }

    public class QuotationDetail : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        public override int mId { get; set; }

        public int mQuotationId { get; set; }

        /// <summary>
        /// Display gives messages and labels the name "Supplier" in place of mSupplierId;
        /// mSupplierName on the same line has no Display attribute.
        /// </summary>
        [Display(Name = "Supplier")]
        public int mSupplierId { get; set; }  public string mSupplierName { get; set; }

        [Display(Name = "Price")]
        public decimal mPrice { get; set; }

        /// <summary>
        /// No range attribute applies, so any decimal is accepted.
        /// </summary>
        [Display(Name = "Percentage")]
        public decimal mPercentage { get; set; }

        [Display(Name = "Award")]
        public bool mAward { get; set; }

        #endregion
    }
}
