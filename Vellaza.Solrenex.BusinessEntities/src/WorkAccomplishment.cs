/*
 * Data record for a work accomplishment entry. It holds dates, customer and project ids with their
 * display names, contract dates, posting and confirmation flags, a net amount and attached file
 * data. Every member is a plain auto-property, so nothing here checks, links or derives a value,
 * and mId overrides the BusinessBase member.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class WorkAccomplishment : BusinessBase
    {
        public override int mId { get; set; }

        public string mNumber { get; set; }

        /// <summary>
        /// DateTime properties are not nullable, so an unset date reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public System.DateTime mDate { get; set; }

        public int mCustomerId { get; set; }

        public string mAccomplishmentDescription { get; set; }

        public System.DateTime mStartAccomplishmentPeriod { get; set; }

        public System.DateTime mEndAccomplishmentPeriod { get; set; }

        public int mProjectById { get; set; }

        public string mProjectTitle { get; set; }

        public string mContractDuration { get; set; }

        public System.DateTime mContractEffectivity { get; set; }

        public System.DateTime mContractExpiry { get; set; }

        public System.DateTime mRevisedContractExpiry { get; set; }

        public bool mIsRevisedContractExpiry { get; set; }

        public bool mPost { get; set; }

        public int mPreparedById { get; set; }

        public int mCheckedById { get; set; }

        public bool mConfirm { get; set; }

        public string mEditButton { get; set; }

        public string mFileView { get; set; }

        public byte[] mFileAttached { get; set; }

        public string mFileName { get; set; }

        public string mFileType { get; set; }

        public string mAccomplishmentPeriod { get; set; }

        public string mCheckedByName { get; set; }

        public string mPreparedByName { get; set; }

        public string mCustomerIdName { get; set; }

        public string mProjectByIdName { get; set; }

        public int mRefId { get; set; }

        public double mNetAmount { get; set; }

        public string mSiRemarks { get; set; }

        /// <summary>
        /// Both attachment collections have no initializer, so they stay null until a caller
        /// assigns them.
        /// </summary>
        public Pelnonix.BusinessEntities.AttachedFilesCollection mAttachedFilesCollection { get; set; }

        public Pelnonix.BusinessEntities.AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
    }
}
