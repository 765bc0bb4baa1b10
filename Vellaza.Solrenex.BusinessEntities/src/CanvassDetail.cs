/*
 * Holds one canvass line for a product, joined to its header by mCanvassId, with ids paired with
 * display strings and a nested CanvassDetailSupplierCollection of supplier rows. mQuantity is
 * decimal, so fractional quantities such as 2.5 are accepted.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetail
         : BusinessBase

    {
        #region Constructors

        public CanvassDetail()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        public int mCanvassId { get; set; }
        public string mCanvassName { get; set; }
        public int mProductId { get; set; }
        public string mProductName { get; set; }
        public decimal mQuantity { get; set; }
        public int mUnitId { get; set; }
        public int mCurrencyId { get; set; }
        public bool mConfirm { get; set; }
        public DateTime mDate { get; set; }
        public DateTime mDateNeeded { get; set; }
        public int mCanvassFromRSMId { get; set; }
        public int mCanvassDetailRSMId { get; set; }
        public string mRSMNo { get; set; }
        public string mRequestedByName { get; set; }
        public string mPreparedByName { get; set; }
        public string mDepartmentCode { get; set; }
        public string mWarehouseCode { get; set; }
        public string mProductCode { get; set; }
        public string mDepartmentName { get; set; }
        public string mWarehouseName { get; set; }
        public string mUnitName { get; set; }
        public string mCurrencyCode { get; set; }
        public string mSupplierIdName { get; set; }
        public string mProjectByName { get; set; }
        public string mNumber { get; set; }
        public string mPurchaseRequestNo { get; set; }

        /// <summary>
        /// These three fields hold one supplier's values directly on the line, apart from the
        /// nested collection. Nothing keeps them in step with the rows in that collection.
        /// </summary>
        public int mCanvassDetailSupplierId { get; set; }
        public decimal mUnitPrice { get; set; }
        public int mSupplierId { get; set; }

        /// <summary>
        /// Null on a new instance, since the constructor does not create it.
        /// </summary>
        public CanvassDetailSupplierCollection mCanvassDetailSupplierCollection { get; set; }
    }
}
