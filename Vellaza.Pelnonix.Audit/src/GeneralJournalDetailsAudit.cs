/*
 * Compares two states of one general journal line and emits an audit entry for each changed
 * column, checked in order: general_journal_id, chart_of_account_id, normal_balance, amount.
 * LoadCommonData stamps each entry with the user, table, row id and Update action from the current
 * state, and then the column name and old and new text are set. A line with no changes yields an
 * empty collection.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class GeneralJournalDetailsAudit
    {
        /// <summary>
        /// Both arguments must be non-null. Example: moving a line to another account and changing
        /// its amount gives two entries, chart_of_account_id then amount.
        /// </summary>
        public static AuditCollection Audit(GeneralJournalDetails generaljournaldetails, GeneralJournalDetails generaljournaldetailsOld)
        {
            AuditCollection aCol = new AuditCollection();
            Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            
            // A change of parent journal is logged like any other column, as a plain before and
            // after pair of ids.
            if (generaljournaldetails.mGeneralJournalId != generaljournaldetailsOld.mGeneralJournalId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournaldetails);
                oAudit.mField = "general_journal_id";
                oAudit.mOldValue = generaljournaldetailsOld.mGeneralJournalId.ToString();
                oAudit.mNewValue = generaljournaldetails.mGeneralJournalId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournaldetails.mChartOfAccountId != generaljournaldetailsOld.mChartOfAccountId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournaldetails);
                oAudit.mField = "chart_of_account_id";
                oAudit.mOldValue = generaljournaldetailsOld.mChartOfAccountId.ToString();
                oAudit.mNewValue = generaljournaldetails.mChartOfAccountId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournaldetails.mNormalBalance != generaljournaldetailsOld.mNormalBalance)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournaldetails);
                oAudit.mField = "normal_balance";
                oAudit.mOldValue = generaljournaldetailsOld.mNormalBalance.ToString();
                oAudit.mNewValue = generaljournaldetails.mNormalBalance.ToString();
				aCol.Add(oAudit); 
            }

            
            // Amounts are stored as ToString text, so the logged values follow that type's default
            // formatting.
            if (generaljournaldetails.mAmount != generaljournaldetailsOld.mAmount)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournaldetails);
                oAudit.mField = "amount";
                oAudit.mOldValue = generaljournaldetailsOld.mAmount.ToString();
                oAudit.mNewValue = generaljournaldetails.mAmount.ToString();
				aCol.Add(oAudit); 
            }

            return aCol;
        }


		private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, GeneralJournalDetails generaljournaldetails)
		{
			audit.mUserFullName = generaljournaldetails.mUserFullName;
            // Tags entries with the journal lines table; the row id below is the line's own mId,
            // not its parent journal id.
            audit.mTableId = (int) TableFields.GeneralJournalDetails;
            audit.mRowId = generaljournaldetails.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update; //modify
		} 
    }
}
