/*
 * Data holder for a company profile: name, address, logo images, report header text, pass codes,
 * branch and outlet identifiers and a few flags. It overrides mId from BusinessBase and has no
 * logic, so every property keeps exactly what a caller stores.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CompanyProfile : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public String mName { get; set; }

        public String mAddress { get; set; }

        /// <summary>
        /// Both logo fields are Byte[] without an initializer and stay null until set.
        /// </summary>
        public Byte[] mBackgroundLogo { get; set; }

        public Byte[] mReportLogo { get; set; }

        public Boolean mConnectedInv { get; set; }

        public String mReportsHeaderInitials { get; set; }

        public String mReportsHeaderName { get; set; }

        public String mReportsHeaderAddress { get; set; }

        public String mReportsHeaderContact { get; set; }

        public String mPassCode { get; set; }

        public String mPassCode2 { get; set; }

        public String mFaxNo { get; set; }

        /// <summary>
        /// mConInv is a separate property from mConnectedInv, and nothing in this class keeps the
        /// two flags consistent.
        /// </summary>
        public Boolean mConInv { get; set; }

        public Int32 mDayAlteration { get; set; }

        /// <summary>
        /// The id and the mBranchIdName text are set independently, so whoever changes one must
        /// also update the other.
        /// </summary>
        public Int32 mBranchId { get; set; }

        public String mBranchIdName { get; set; }

        public String mCode { get; set; }

        public String mAbbreviation { get; set; }

        public String mOutletCode { get; set; }

        public String mOutletName { get; set; }
        #endregion
    }
}
