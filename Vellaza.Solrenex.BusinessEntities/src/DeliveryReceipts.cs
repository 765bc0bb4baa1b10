/*
 * Carries a delivery receipt header: its number, issue and received dates, posting flag and
 * category type, plus ids linking it to a customer, a customer purchase order, a sales order
 * number, a chosen customer address and the people who delivered, prepared, approved and checked
 * it. Display values such as names, address, TIN, terms and VAT sit beside the ids. Detail lines
 * are held in a plain collection and a second one named Deleted, both of the same type.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DeliveryReceipts : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public DateTime mDateReceived { get; set; }
        public string mNumber { get; set; }
        public int mCustomerPoId { get; set; }
        public int mCustomerId { get; set; }
        /// <summary>
        /// Unlike mCustomerPoId, which is an id, the sales order number is stored as an int, while
        /// the PO number text is kept separately in mCustomerPONo.
        /// </summary>
        public int mSONo { get; set; }
        public int mDeliveredById { get; set; }
        public int mPreparedById { get; set; }
        public int mApprovedById { get; set; }
        public int mCheckedById { get; set; }
        /// <summary>
        /// Points at one address record, while mAddress keeps the address text itself on the
        /// receipt.
        /// </summary>
        public int mCustomerAddressesId { get; set; }
        public bool mPost { get; set; }
        public string mCategoryType { get; set; }

        public string mCustomerPONo { get; set; }
        public int mTerms { get; set; }
        public string mCheckedByName { get; set; }
        public string mPreparedByName { get; set; }
        public string mDeliveredByName { get; set; }
        public string mTinNo { get; set; }
        public bool mVAT { get; set; }
        public string mCustomerName { get; set; }
        public string mAddress { get; set; }
        public string mApprovedByName { get; set; }
        public DeliveryReceiptsDetailCollection mDeliveryReceiptsDetailCollection { get; set; }
        public DeliveryReceiptsDetailCollection mDeletedDeliveryReceiptsDetailCollection { get; set; }
    }
}
