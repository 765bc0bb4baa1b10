/*
 * Carries a customer purchase order header: number, date, VAT and post flags, category type,
 * terms, the customer, and the people who received, checked and prepared it. Each of those people
 * and the customer appears as an id, and most also appear with a display name beside it. The line
 * items and the attached files are each held in a pair of collections of the same type, one plain
 * and one named Deleted.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerPO : BusinessBase
    {
        public override int mId { get; set; }
        public string mNumber { get; set; }
        public DateTime mDate { get; set; }
        public int mReceivedById { get; set; }
        public int mCheckedById { get; set; }
        public bool mVAT { get; set; }
        public bool mPost { get; set; }
        public string mCategoryType { get; set; }
        public int mCustomerId { get; set; }
        public int mPreparedById { get; set; }
        public string mReceivedByName { get; set; }
        public string mCustomerName { get; set; }
        public string mCheckedByName { get; set; }
        public string mAddress { get; set; }
        public int mTerms { get; set; }


        public CustomerPODetailCollection mCustomerPODetailCollection { get; set; }
        public CustomerPODetailCollection mDeletedCustomerPODetailCollection { get; set; }
        /// <summary>
        /// The attached-file collections use AttachedFilesCollection from the Vellaza.Pelnonix
        /// namespace rather than a type from this namespace.
        /// </summary>
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
    }
}
