/*
 * Compares an edited IncomeStatementGrouping with its earlier copy and returns one audit record
 * for each of four fields that differ, in this order: classification name, group name, chart of
 * account id, group number. Each record gets its shared details from LoadCommonData and its field
 * label and old and new text in Audit.
 */
using Vellaza.Pelnonix.BusinessEntities;
using AuditRecord = Vellaza.Pelnonix.BusinessEntities.Audit;

namespace Vellaza.Pelnonix.Audit
{
    public class IncomeStatementGroupingAudit
    {
        /// <summary>
        /// Example: if mGroupNo goes from 2 to 4 and nothing else changes, the result holds one
        /// record, group_no with old 2 and new 4. If nothing changes, the collection is empty.
        /// </summary>
        public static AuditCollection Audit(IncomeStatementGrouping incomestatementgrouping, IncomeStatementGrouping incomestatementgroupingOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            AuditRecord audit = new AuditRecord();

            if (incomestatementgrouping.mClassificationName != incomestatementgroupingOld.mClassificationName)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, incomestatementgrouping);
                audit.mField = "classification_name";
                audit.mOldValue = incomestatementgroupingOld.mClassificationName.ToString();
                audit.mNewValue = incomestatementgrouping.mClassificationName.ToString();
                auditcollection.Add(audit);
            }
            if (incomestatementgrouping.mGroupName != incomestatementgroupingOld.mGroupName)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, incomestatementgrouping);
                audit.mField = "group_name";
                audit.mOldValue = incomestatementgroupingOld.mGroupName.ToString();
                audit.mNewValue = incomestatementgrouping.mGroupName.ToString();
                auditcollection.Add(audit);
            }
            // A change to the linked chart of account id is logged as its own record, separate
            // from any name change made at the same time.
            if (incomestatementgrouping.mChartOfAccountId != incomestatementgroupingOld.mChartOfAccountId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, incomestatementgrouping);
                audit.mField = "chart_of_account_id";
                audit.mOldValue = incomestatementgroupingOld.mChartOfAccountId.ToString();
                audit.mNewValue = incomestatementgrouping.mChartOfAccountId.ToString();
                auditcollection.Add(audit);
            }
            if (incomestatementgrouping.mGroupNo != incomestatementgroupingOld.mGroupNo)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, incomestatementgrouping);
                audit.mField = "group_no";
                audit.mOldValue = incomestatementgroupingOld.mGroupNo.ToString();
                audit.mNewValue = incomestatementgrouping.mGroupNo.ToString();
                auditcollection.Add(audit);
            }
            return auditcollection;
        }

        /// <summary>
        /// Takes user name and row id from the new object, and fixes the table to the income
        /// statement grouping table and the action to Update.
        /// </summary>
        private static void LoadCommonData(ref AuditRecord audit, IncomeStatementGrouping incomestatementgrouping)
        {
            audit.mUserFullName = incomestatementgrouping.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_IncomeStatementGrouping;
            audit.mRowId = incomestatementgrouping.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
