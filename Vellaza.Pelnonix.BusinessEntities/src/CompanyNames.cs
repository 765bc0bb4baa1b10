/*
 * Data holder for a company name entry: a code and name, two header images, report name, address,
 * TIN and contact text, several map and registration strings, and two flags. It overrides mId from
 * BusinessBase and contains no logic, so nothing here checks or derives any value.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CompanyNames : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public String mCode { get; set; }

        public String mName { get; set; }

        /// <summary>
        /// Both header images are Byte[] with no initializer, so they stay null until assigned and
        /// readers must allow for that.
        /// </summary>
        public Byte[] mHeaderReport { get; set; }

        public Byte[] mHeaderReport2 { get; set; }

        public String mReportName { get; set; }

        public String mReportAddress { get; set; }

        public String mReportTinNo { get; set; }

        public String mReportContactNo { get; set; }

        public String mHmap { get; set; }

        public String mDmap { get; set; }

        public String mRdo { get; set; }

        public String mCmap { get; set; }

        public String mRegisteredAddress { get; set; }

        public String mRegisteredZipcode { get; set; }

        /// <summary>
        /// The Boolean flags default to false when never set.
        /// </summary>
        public Boolean mRequiredBank { get; set; }

        public Boolean mAutoApApprovedRr { get; set; }
        #endregion
    }
}
