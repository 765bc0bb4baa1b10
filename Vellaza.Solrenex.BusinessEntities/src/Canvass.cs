/*
 * Holds a canvass header with two child sets: product lines in a CanvassDetailCollection and
 * supplier rows in a CanvassDetailSupplierCollection. Each set has a second collection of the same
 * type named for deleted entries. The purchase request appears both as an id and as a number
 * string, and the two are set independently.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class Canvass
         : BusinessBase

    {
        #region Constructors

        public Canvass()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        public DateTime mDatePrepared { get; set; }
        public DateTime mDateNeeded { get; set; }
        public int mDepartmentId { get; set; }
        public string mDepartmentName { get; set; }
        public int mWarehouseId { get; set; }
        public string mRSMNumber { get; set; }
        public int mRequestedById { get; set; }
        public int mPreparedById { get; set; }
        public int mApprovedById { get; set; }
        public string mApprovedByName { get; set; }
        public int mCheckedById { get; set; }
        public bool mPost { get; set; }
        public int mProjectId { get; set; }
        public int mProjectPhaseId { get; set; }
        public int mProjectDescriptionId { get; set; }
        /// <summary>
        /// mStatus is free text; nothing here limits it to known values or changes it with mPost.
        /// </summary>
        public string mStatus { get; set; }
        public string mPaymentTerms { get; set; }
        public int mPurchaseRequestId { get; set; }
        public string mPurchaseRequestNo { get; set; }

        public string mRequestedByName { get; set; }
        public string mCheckedByName { get; set; }
        public string mPreparedByName { get; set; }
        public string mNumber { get; set; }
        public int mCanvassFromRSMId { get; set; }
        public string mProjectByName { get; set; }
        /// <summary>
        /// All four collections on this class are null after construction and must be created
        /// before use.
        /// </summary>
        public CanvassDetailCollection mCanvassDetailCollection { get; set; }
        public CanvassDetailCollection mDeletedCanvassDetailCollection { get; set; }
 

        public CanvassDetailSupplierCollection mCanvassDetailSupplierCollection { get; set; }
        public CanvassDetailSupplierCollection mDeletedCanvassDetailSupplierCollection { get; set; }
    }
}
