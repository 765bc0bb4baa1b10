/*
 * Represents a replacement-from-supplier document. It holds date, number, preparer, checker and
 * approver, remarks and a post flag, plus the supplier and the return-to-supplier document it
 * refers to, with its detail lines.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReplacementFromSupplier : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mNumber { get; set; }
        public int mPreparedById { get; set; }
        public string mPreparedByName { get; set; }
        public int mCheckedById { get; set; }
        public string mCheckedByName { get; set; }
        public int mApprovedById { get; set; }
        public string mApprovedByName { get; set; }
        public string mRemarks { get; set; }
        public bool mPost { get; set; }

        public int mSupplierId { get; set; }
        public string mSupplierName { get; set; }
        public int mReturnToSupplierId { get; set; }
        public DateTime mReturnToSupplierDate { get; set; }
        public string mReturnToSupplierNo { get; set; }
        /// <summary>
        /// Detail lines and deleted lines are two separate collections of the same type. Both are
        /// null until assigned, so callers must set them before adding lines.
        /// </summary>
        public ReplacementFromSupplierDetailCollection mReplacementFromSupplierDetailCollection { get; set; }
        public ReplacementFromSupplierDetailCollection mDeletedReplacementFromSupplierDetailCollection { get; set; }
    }

}
