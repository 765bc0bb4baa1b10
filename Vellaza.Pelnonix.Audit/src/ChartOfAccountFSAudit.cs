/*
 * Compares an edited ChartOfAccountFS record with its previous copy and returns one audit entry
 * for each of ten fields whose values differ. The fields are checked in the order fs_settings,
 * title_name, classification_name, group_name, chart_of_account_id, sort_by, multiplier,
 * left_value, group_no and padding_left. Each entry is created fresh and stamped by LoadCommonData
 * with the user, table, row id and Update action. It is then filled with its field key and the
 * ToString() text of both values before being added to the returned collection.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    ///  Class representing Audit for ChartOfAccountFS
    /// </summary>
    public class ChartOfAccountFSAudit
    {
        /// <summary>
        /// The edited record comes first and the stored one second, so reversing them swaps every
        /// old and new value. If nothing differs, the result is an empty collection, not null.
        /// </summary>
        public static AuditCollection Audit(BusinessEntities.ChartOfAccountFS chartofaccountfs, BusinessEntities.ChartOfAccountFS chartofaccountfsOld)
        {
            AuditCollection lcoAuditCollection = new AuditCollection();
            BusinessEntities.Audit lcoAudit = new BusinessEntities.Audit();
            // None of the ten fields is null-checked before ToString(), so a differing field of
            // reference type must be non-null in both records for the call to complete.
            if (chartofaccountfs.mFsSettings != chartofaccountfsOld.mFsSettings)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "fs_settings";
                lcoAudit.mOldValue = chartofaccountfsOld.mFsSettings.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mFsSettings.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (chartofaccountfs.mTitleName != chartofaccountfsOld.mTitleName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "title_name";
                lcoAudit.mOldValue = chartofaccountfsOld.mTitleName.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mTitleName.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (chartofaccountfs.mClassificationName != chartofaccountfsOld.mClassificationName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "classification_name";
                lcoAudit.mOldValue = chartofaccountfsOld.mClassificationName.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mClassificationName.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (chartofaccountfs.mGroupName != chartofaccountfsOld.mGroupName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "group_name";
                lcoAudit.mOldValue = chartofaccountfsOld.mGroupName.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mGroupName.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // The chart-of-account id is logged as text like the other fields. The entry records
            // that the link changed but does not look up what either id refers to.
            if (chartofaccountfs.mChartOfAccountId != chartofaccountfsOld.mChartOfAccountId)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "chart_of_account_id";
                lcoAudit.mOldValue = chartofaccountfsOld.mChartOfAccountId.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mChartOfAccountId.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // Entries pile up in check order: if only sort_by and left_value change, the result
            // holds two entries, with sort_by at index 0 and left_value at index 1.
            if (chartofaccountfs.mSortBy != chartofaccountfsOld.mSortBy)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "sort_by";
                lcoAudit.mOldValue = chartofaccountfsOld.mSortBy.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mSortBy.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // Old and new values are each side's ToString() text, so the way a number appears in
            // the entry depends on that field's type and its ToString() formatting.
            if (chartofaccountfs.mMultiplier != chartofaccountfsOld.mMultiplier)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "multiplier";
                lcoAudit.mOldValue = chartofaccountfsOld.mMultiplier.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mMultiplier.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (chartofaccountfs.mLeftValue != chartofaccountfsOld.mLeftValue)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "left_value";
                lcoAudit.mOldValue = chartofaccountfsOld.mLeftValue.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mLeftValue.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // The key written to mField is the lower-case column-style name such as "group_no",
            // not the property name, and readers of the log see exactly this string.
            if (chartofaccountfs.mGroupNo != chartofaccountfsOld.mGroupNo)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "group_no";
                lcoAudit.mOldValue = chartofaccountfsOld.mGroupNo.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mGroupNo.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (chartofaccountfs.mPaddingLeft != chartofaccountfsOld.mPaddingLeft)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountfs);
                lcoAudit.mField = "padding_left";
                lcoAudit.mOldValue = chartofaccountfsOld.mPaddingLeft.ToString();
                lcoAudit.mNewValue = chartofaccountfs.mPaddingLeft.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            return lcoAuditCollection;
        }
        /// <summary>
        /// Fills the four values every entry from this class shares, taking the user name and row
        /// id from the edited record. The old record's id and user are never read. Because the
        /// parameter is ref, the writes reach the caller's variable whether Audit is a class or a
        /// struct.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.ChartOfAccountFS chartofaccountfs)
        {
            audit.mUserFullName = chartofaccountfs.mUserFullName;
            // The table id is Tables.qaQt_ChartOfAccountFS cast to int, which ties each entry here
            // to that table.
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_ChartOfAccountFS;
            audit.mRowId = chartofaccountfs.mId;
            // The action is fixed to Update, so an entry from this class never describes an insert
            // or a delete.
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
