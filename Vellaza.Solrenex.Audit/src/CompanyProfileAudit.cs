/*
 * Lists the fields of a company profile that differ between its new and old copies as edit-audit
 * entries. Audit checks name, address, report logo, width and height in that order. Each mismatch
 * under != yields one Audit stamped by LoadCommonData with user, table, row and Edit action, plus
 * the field name and both values as strings. When nothing differs, the collection is empty.
 */
using System.Transactions;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities.Data;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class CompanyProfileAudit
    {
        public static AuditCollection Audit(CompanyProfile companyprofile,
            CompanyProfile companyprofileOld)
        {

            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            if (companyprofile.mName != companyprofileOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, companyprofile);
                audit.mField = "name";
                audit.mOldValue = companyprofileOld.mName.ToString();
                audit.mNewValue = companyprofile.mName.ToString();
                
                auditCollection.Add(audit);
            }

            if (companyprofile.mAddress != companyprofileOld.mAddress)
            {
                audit = new Audit();
                LoadCommonData(ref audit, companyprofile);
                audit.mField = "address";
                audit.mOldValue = companyprofileOld.mAddress.ToString();
                audit.mNewValue = companyprofile.mAddress.ToString();
                
                auditCollection.Add(audit);
            }

            // mReportLogo is compared with != and stored via ToString(), so the entry reflects
            // that member type's own equality and text form, not necessarily the logo content.
            if (companyprofile.mReportLogo != companyprofileOld.mReportLogo)
            {
                audit = new Audit();
                LoadCommonData(ref audit, companyprofile);
                audit.mField = "report_logo";
                audit.mOldValue = companyprofileOld.mReportLogo.ToString();
                audit.mNewValue = companyprofile.mReportLogo.ToString();
                
                auditCollection.Add(audit);
            }

            // Width and height are checked separately, so resizing both gives two entries, width
            // first.
            if (companyprofile.mWidth != companyprofileOld.mWidth)
            {
                audit = new Audit();
                LoadCommonData(ref audit, companyprofile);
                audit.mField = "width";
                audit.mOldValue = companyprofileOld.mWidth.ToString();
                audit.mNewValue = companyprofile.mWidth.ToString();
                
                auditCollection.Add(audit);
            }

            if (companyprofile.mHeight != companyprofileOld.mHeight)
            {
                audit = new Audit();
                LoadCommonData(ref audit, companyprofile);
                audit.mField = "height";
                audit.mOldValue = companyprofileOld.mHeight.ToString();
                audit.mNewValue = companyprofile.mHeight.ToString();
                
                auditCollection.Add(audit);
            }

            return auditCollection;
        }

        /// <summary>
        /// The row id and user are taken from the new copy, and the table is fixed to
        /// CompanyProfile. Passing audit by ref lets the assignments land in the caller's variable.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, CompanyProfile companyprofile)
        {
            audit.mUserId = companyprofile.mUserId;
            audit.mUserFullName = companyprofile.mUserFullName;
            audit.mTableId = (short)Enums.DatabaseTable.CompanyProfile;
            audit.mRowId = companyprofile.mId;
            audit.mActionId = (byte)Enums.AuditAction.Edit;
        }


    }
}
