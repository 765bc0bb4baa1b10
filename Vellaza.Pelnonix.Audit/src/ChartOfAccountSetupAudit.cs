/*
 * Compares an edited ChartOfAccountSetup record with its previous copy and collects one audit
 * entry for each of five fields that differ. The fields are checked in the order setup_name,
 * chart_of_account_id, normal_balance, sort_by and column_name. Each entry is stamped by
 * LoadCommonData with user, table, row id and the Update action. It then receives its field key
 * and the ToString() text of the old and new values.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    ///  Class representing Audit for ChartOfAccountSetup
    /// </summary>
    public class ChartOfAccountSetupAudit
    {
        /// <summary>
        /// The edited record comes first and the stored one second. With no differing field the
        /// returned collection is empty; with only sort_by changed it holds one entry keyed
        /// "sort_by".
        /// </summary>
        public static AuditCollection Audit(BusinessEntities.ChartOfAccountSetup chartofaccountsetup, BusinessEntities.ChartOfAccountSetup chartofaccountsetupOld)
        {
            AuditCollection lcoAuditCollection = new AuditCollection();
            BusinessEntities.Audit lcoAudit = new BusinessEntities.Audit();
            // ToString() is called on both sides without a null check, so any field of reference
            // type that differs must be non-null in both the old and new records.
            if (chartofaccountsetup.mSetupName != chartofaccountsetupOld.mSetupName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountsetup);
                lcoAudit.mField = "setup_name";
                lcoAudit.mOldValue = chartofaccountsetupOld.mSetupName.ToString();
                lcoAudit.mNewValue = chartofaccountsetup.mSetupName.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (chartofaccountsetup.mChartOfAccountId != chartofaccountsetupOld.mChartOfAccountId)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountsetup);
                lcoAudit.mField = "chart_of_account_id";
                lcoAudit.mOldValue = chartofaccountsetupOld.mChartOfAccountId.ToString();
                lcoAudit.mNewValue = chartofaccountsetup.mChartOfAccountId.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // The normal balance is stored as its ToString() text, so what the entry shows depends
            // on how that field's type formats itself.
            if (chartofaccountsetup.mNormalBalance != chartofaccountsetupOld.mNormalBalance)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountsetup);
                lcoAudit.mField = "normal_balance";
                lcoAudit.mOldValue = chartofaccountsetupOld.mNormalBalance.ToString();
                lcoAudit.mNewValue = chartofaccountsetup.mNormalBalance.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (chartofaccountsetup.mSortBy != chartofaccountsetupOld.mSortBy)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountsetup);
                lcoAudit.mField = "sort_by";
                lcoAudit.mOldValue = chartofaccountsetupOld.mSortBy.ToString();
                lcoAudit.mNewValue = chartofaccountsetup.mSortBy.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            // The last check appends last: if both setup_name and column_name change, setup_name
            // is entry 0 and column_name is entry 1.
            if (chartofaccountsetup.mColumnName != chartofaccountsetupOld.mColumnName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, chartofaccountsetup);
                lcoAudit.mField = "column_name";
                lcoAudit.mOldValue = chartofaccountsetupOld.mColumnName.ToString();
                lcoAudit.mNewValue = chartofaccountsetup.mColumnName.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            return lcoAuditCollection;
        }
        /// <summary>
        /// Stamps the user name and row id from the edited record, the table id from
        /// Tables.qaQt_ChartOfAccountSetup cast to int, and the action Update. Because the
        /// parameter is ref, the caller's variable is updated even if Audit is a struct.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.ChartOfAccountSetup chartofaccountsetup)
        {
            audit.mUserFullName = chartofaccountsetup.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_ChartOfAccountSetup;
            audit.mRowId = chartofaccountsetup.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
