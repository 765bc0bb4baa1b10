/*
 * Holds one company profile record as plain settable properties on a BusinessBase entity: company
 * and branch ids, address and contact details, the contact's position, and a report logo with its
 * width and height.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public partial class CompanyProfile
         : BusinessBase

    {
        #region Constructors

        public CompanyProfile()
            : base()
        {
        }
        #endregion

        /// <summary>
        /// The class is partial, so other parts may add members; the key override lives here.
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// This field, mBranchId, mPositionId and mBranchCodeId are ints, so each reads 0 until it
        /// is set.
        /// </summary>
        public int mCompanyNameId { get; set; }
        public int mBranchId { get; set; }
        public string mBranchCode { get; set; }
        public string mBranchName { get; set; }
        public string mAddress1 { get; set; }
        public string mAddress2 { get; set; }
        public string mCity { get; set; }
        public string mZipCode { get; set; }
        public string mContactPerson { get; set; }
        public string mBusinessPhone { get; set; }
        public string mFaxNo { get; set; }
        public int mPositionId { get; set; }
        public string mPositionName { get; set; }
        public int mBranchCodeId { get; set; }

        /// <summary>
        /// Read only by the Solrenex CompanyProfileAudit.
        /// </summary>
        public string mName { get; set; }
        public string mAddress { get; set; }
        /// <summary>
        /// Raw image bytes, null until set. mWidth and mHeight are kept as separate values beside
        /// it.
        /// </summary>
        public byte[] mReportLogo { get; set; }
        public int mWidth { get; set; }
        public int mHeight { get; set; }
    }
}
