/*
 * Compares an edited CompanyProfile record with its previous copy and returns one audit entry for
 * each of name, address and remarks that differs, in that order. Unlike the other audit classes
 * above, it stores the field values directly instead of converting them through ToString().
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    ///  Class representing Audit for CompanyProfile
    /// </summary>
    public class CompanyProfileAudit
    {
        /// <summary>
        /// If only the address changes, the result holds one entry keyed "address". If nothing
        /// changes, it is empty rather than null.
        /// </summary>
        public static AuditCollection Audit(BusinessEntities.CompanyProfile companyprofile, BusinessEntities.CompanyProfile companyprofileOld)
        {
            AuditCollection lcoAuditCollection = new AuditCollection();
            BusinessEntities.Audit lcoAudit = new BusinessEntities.Audit();
            if (companyprofile.mName != companyprofileOld.mName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companyprofile);
                lcoAudit.mField = "name";
                // Values are assigned without ToString(), so a null on either side is kept as
                // null. For example, remarks going from null to "x" logs old null and new "x".
                lcoAudit.mOldValue = companyprofileOld.mName;
                lcoAudit.mNewValue = companyprofile.mName;
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companyprofile.mAddress != companyprofileOld.mAddress)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companyprofile);
                lcoAudit.mField = "address";
                lcoAudit.mOldValue = companyprofileOld.mAddress;
                lcoAudit.mNewValue = companyprofile.mAddress;
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companyprofile.mRemarks != companyprofileOld.mRemarks)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companyprofile);
                lcoAudit.mField = "remarks";
                lcoAudit.mOldValue = companyprofileOld.mRemarks;
                lcoAudit.mNewValue = companyprofile.mRemarks;
                lcoAuditCollection.Add(lcoAudit);
            }

            return lcoAuditCollection;
        }
        /// <summary>
        /// Stamps the user name and row id from the edited record, the CompanyProfile table id cast
        /// to int, and the Update action, writing through ref to the caller's variable.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.CompanyProfile companyprofile)
        {
            audit.mUserFullName = companyprofile.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CompanyProfile;
            audit.mRowId = companyprofile.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
