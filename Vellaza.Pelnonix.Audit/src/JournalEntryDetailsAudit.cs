/*
 * Produces audit entries for a journal entry line by comparing its current and prior states on
 * four columns: journal_entry_id, chart_of_account_id, normal_balance and amount. Each differing
 * column gets a new entry. LoadCommonData stamps the entry with user, table, row id and an Update
 * action from the current state, and the column label and the two values as text follow. Entries
 * keep the check order, and the collection is empty when no column changed.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class JournalEntryDetailsAudit
    {
        /// <summary>
        /// Both states must be non-null and describe the same row. Example: flipping only the
        /// normal balance yields a single normal_balance entry.
        /// </summary>
        public static AuditCollection Audit(JournalEntryDetails journalentrydetails, JournalEntryDetails journalentrydetailsOld)
        {
            AuditCollection aCol = new AuditCollection();
            Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            
            // Reassigning the line to another journal entry is recorded as an ordinary column
            // change of the parent id.
            if (journalentrydetails.mJournalEntryId != journalentrydetailsOld.mJournalEntryId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, journalentrydetails);
                oAudit.mField = "journal_entry_id";
                oAudit.mOldValue = journalentrydetailsOld.mJournalEntryId.ToString();
                oAudit.mNewValue = journalentrydetails.mJournalEntryId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (journalentrydetails.mChartOfAccountId != journalentrydetailsOld.mChartOfAccountId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, journalentrydetails);
                oAudit.mField = "chart_of_account_id";
                oAudit.mOldValue = journalentrydetailsOld.mChartOfAccountId.ToString();
                oAudit.mNewValue = journalentrydetails.mChartOfAccountId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (journalentrydetails.mNormalBalance != journalentrydetailsOld.mNormalBalance)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, journalentrydetails);
                oAudit.mField = "normal_balance";
                oAudit.mOldValue = journalentrydetailsOld.mNormalBalance.ToString();
                oAudit.mNewValue = journalentrydetails.mNormalBalance.ToString();
				aCol.Add(oAudit); 
            }

            
            // Only the amount's ToString form is stored, so the log shows the text of the old and
            // new values, not the raw numbers.
            if (journalentrydetails.mAmount != journalentrydetailsOld.mAmount)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, journalentrydetails);
                oAudit.mField = "amount";
                oAudit.mOldValue = journalentrydetailsOld.mAmount.ToString();
                oAudit.mNewValue = journalentrydetails.mAmount.ToString();
				aCol.Add(oAudit); 
            }

            return aCol;
        }


		private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, JournalEntryDetails journalentrydetails)
		{
			audit.mUserFullName = journalentrydetails.mUserFullName;
            // Uses the journal entry lines table tag, which keeps these entries apart from the
            // general journal lines that share the same column labels.
            audit.mTableId = (int) TableFields.JournalEntryDetails;
            audit.mRowId = journalentrydetails.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update; //modify
		} 
    }
}
