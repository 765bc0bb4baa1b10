/*
 * Compares an edited company record with its previous copy and returns one audit entry per changed
 * field, checking sixteen fields in a fixed order from code to auto_ap_approved_rr. Fifteen of
 * them are compared with != and written out through ToString(); the header image is compared byte
 * by byte instead. Every entry is first stamped by LoadCommonData with the user, table, row id and
 * Update action. It is then given its field key and its old and new text, and added to a fresh
 * collection that the caller receives.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    ///  Class representing Audit for CompanyNames
    /// </summary>
    public class CompanyNamesAudit
    {
        /// <summary>
        /// The first argument is the edited record and the second the stored one. Entry order
        /// follows the checks below, so if only name and rdo change, the result holds two entries
        /// with name first. With no change the collection is empty.
        /// </summary>
        public static AuditCollection Audit(BusinessEntities.CompanyNames companynames, BusinessEntities.CompanyNames companynamesOld)
        {
            AuditCollection lcoAuditCollection = new AuditCollection();
            BusinessEntities.Audit lcoAudit = new BusinessEntities.Audit();
            // A field counts as changed only when != reports a difference. Values that compare
            // equal never produce an entry, even if other parts of the record were edited.
            if (companynames.mCode != companynamesOld.mCode)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "code";
                // ToString() throws on a null field, so every field compared here but the image
                // must be non-null in both records whenever the values differ.
                lcoAudit.mOldValue = companynamesOld.mCode.ToString();
                lcoAudit.mNewValue = companynames.mCode.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mName != companynamesOld.mName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "name";
                lcoAudit.mOldValue = companynamesOld.mName.ToString();
                lcoAudit.mNewValue = companynames.mName.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // An image is compared by its bytes, and a missing one reads as empty.
            if (!System.Linq.Enumerable.SequenceEqual(companynames.mHeaderReport ?? new byte[0], companynamesOld.mHeaderReport ?? new byte[0]))
            {
                // Worked case: an old image of null and a new image of an empty array both reduce
                // to zero bytes, so no entry is made. An old {1, 2} against a new {1, 3} differs
                // at the second byte and does produce one.
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "header_report";
                // Convert.ToString on a byte array returns its type name, and on null it returns
                // an empty string. The entry therefore shows that the image changed, not what it
                // holds.
                lcoAudit.mOldValue = System.Convert.ToString(companynamesOld.mHeaderReport);
                lcoAudit.mNewValue = System.Convert.ToString(companynames.mHeaderReport);
                lcoAuditCollection.Add(lcoAudit);
            }
            // The report name, address, tax number and contact number that follow all use the same
            // != and ToString() pattern, each under its own snake-case key.
            if (companynames.mReportName != companynamesOld.mReportName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "report_name";
                lcoAudit.mOldValue = companynamesOld.mReportName.ToString();
                lcoAudit.mNewValue = companynames.mReportName.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mReportAddress != companynamesOld.mReportAddress)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "report_address";
                lcoAudit.mOldValue = companynamesOld.mReportAddress.ToString();
                lcoAudit.mNewValue = companynames.mReportAddress.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mReportTinNo != companynamesOld.mReportTinNo)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "report_tin_no";
                lcoAudit.mOldValue = companynamesOld.mReportTinNo.ToString();
                lcoAudit.mNewValue = companynames.mReportTinNo.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mReportContactNo != companynamesOld.mReportContactNo)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "report_contact_no";
                lcoAudit.mOldValue = companynamesOld.mReportContactNo.ToString();
                lcoAudit.mNewValue = companynames.mReportContactNo.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // hmap, dmap, rdo and cmap are logged under exactly these keys. Anything that reads
            // the audit log by key must match these spellings.
            if (companynames.mHmap != companynamesOld.mHmap)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "hmap";
                lcoAudit.mOldValue = companynamesOld.mHmap.ToString();
                lcoAudit.mNewValue = companynames.mHmap.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mDmap != companynamesOld.mDmap)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "dmap";
                lcoAudit.mOldValue = companynamesOld.mDmap.ToString();
                lcoAudit.mNewValue = companynames.mDmap.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mRdo != companynamesOld.mRdo)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "rdo";
                lcoAudit.mOldValue = companynamesOld.mRdo.ToString();
                lcoAudit.mNewValue = companynames.mRdo.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mCmap != companynamesOld.mCmap)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "cmap";
                lcoAudit.mOldValue = companynamesOld.mCmap.ToString();
                lcoAudit.mNewValue = companynames.mCmap.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mRegisteredAddress != companynamesOld.mRegisteredAddress)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "registered_address";
                lcoAudit.mOldValue = companynamesOld.mRegisteredAddress.ToString();
                lcoAudit.mNewValue = companynames.mRegisteredAddress.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (companynames.mRegisteredZipcode != companynamesOld.mRegisteredZipcode)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "registered_zipcode";
                lcoAudit.mOldValue = companynamesOld.mRegisteredZipcode.ToString();
                lcoAudit.mNewValue = companynames.mRegisteredZipcode.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // The key "required_bank" is written as it stands. The value is the ToString() text of
            // each side, so its format follows the field's type.
            if (companynames.mRequiredBank != companynamesOld.mRequiredBank)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "required_bank";
                lcoAudit.mOldValue = companynamesOld.mRequiredBank.ToString();
                lcoAudit.mNewValue = companynames.mRequiredBank.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // The currency id is logged as text: if it changes from 1 to 2, the entry holds old
            // "1" and new "2".
            if (companynames.mCurrencyId != companynamesOld.mCurrencyId)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "currency_id";
                lcoAudit.mOldValue = companynamesOld.mCurrencyId.ToString();
                lcoAudit.mNewValue = companynames.mCurrencyId.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // This is the last check, so a change here always lands after every other entry in the
            // collection.
            if (companynames.mAutoApApprovedRr != companynamesOld.mAutoApApprovedRr)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, companynames);
                lcoAudit.mField = "auto_ap_approved_rr";
                lcoAudit.mOldValue = companynamesOld.mAutoApApprovedRr.ToString();
                lcoAudit.mNewValue = companynames.mAutoApApprovedRr.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // The collection is returned even when it is empty, never null.
            return lcoAuditCollection;
        }
        /// <summary>
        /// Sets the four values shared by every entry. The user name and row id come from the
        /// edited record, so the old record's user and id are not consulted. Because the parameter
        /// is ref, the writes land on the caller's variable whether Audit is a class or a struct.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.CompanyNames companynames)
        {
            audit.mUserFullName = companynames.mUserFullName;
            // The table id is the qaQt_CompanyNames member of Tables cast to int, which ties each
            // entry here to that table.
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CompanyNames;
            audit.mRowId = companynames.mId;
            // The action is fixed to Update, so this class never records an insert or a delete.
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
