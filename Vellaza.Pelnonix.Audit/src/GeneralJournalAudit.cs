/*
 * Compares the current state of a general journal header with an earlier state and builds one
 * audit entry for each column whose value differs. Audit checks a fixed list of columns in a fixed
 * order. For each change it creates an entry and has LoadCommonData fill in the user, table, row
 * and Update action from the current state. It then records the column name and the old and new
 * values as text. The collection lists entries in check order and is empty when nothing differs.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    /// Holds no state: both methods are static and work only on the entities passed in.
    /// </summary>
    public class GeneralJournalAudit
    {
        /// <summary>
        /// The first argument is the current state and the second the prior one. Identity and user
        /// come only from the current state; the prior state supplies only old values. Both must be
        /// non-null, since every check reads a member of each. Example: if only mBranchId and
        /// mRemarks differ, the result holds two entries, branch_id then remarks.
        /// </summary>
        public static AuditCollection Audit(GeneralJournal generaljournal, GeneralJournal generaljournalOld)
        {
            AuditCollection aCol = new AuditCollection();
            // Each block below replaces this with its own new instance before filling it, so the
            // entry added for one column starts from a fresh object rather than the previous
            // column's.
            Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            
            // Each check uses the != operator of the member's type, so that type's equality
            // decides what counts as a change; a column is logged at most once per call.
            if (generaljournal.mDateCreated != generaljournalOld.mDateCreated)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                // Labels are the database-style names of the members, e.g. mDateCreated is logged
                // as date_created; a new column needs both its check and a matching label.
                oAudit.mField = "date_created";
                oAudit.mOldValue = generaljournalOld.mDateCreated.ToString();
                oAudit.mNewValue = generaljournal.mDateCreated.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mCompanyNamesId != generaljournalOld.mCompanyNamesId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "company_names_id";
                oAudit.mOldValue = generaljournalOld.mCompanyNamesId.ToString();
                oAudit.mNewValue = generaljournal.mCompanyNamesId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mBranchId != generaljournalOld.mBranchId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "branch_id";
                oAudit.mOldValue = generaljournalOld.mBranchId.ToString();
                oAudit.mNewValue = generaljournal.mBranchId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mTrxNo != generaljournalOld.mTrxNo)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "trx_no";
                oAudit.mOldValue = generaljournalOld.mTrxNo.ToString();
                oAudit.mNewValue = generaljournal.mTrxNo.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mRemarks != generaljournalOld.mRemarks)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "remarks";
                oAudit.mOldValue = generaljournalOld.mRemarks.ToString();
                oAudit.mNewValue = generaljournal.mRemarks.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mPreparedBy != generaljournalOld.mPreparedBy)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "prepared_by";
                oAudit.mOldValue = generaljournalOld.mPreparedBy.ToString();
                oAudit.mNewValue = generaljournal.mPreparedBy.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mPreparedByDate != generaljournalOld.mPreparedByDate)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "prepared_by_date";
                oAudit.mOldValue = generaljournalOld.mPreparedByDate.ToString();
                oAudit.mNewValue = generaljournal.mPreparedByDate.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mValidateBy != generaljournalOld.mValidateBy)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "validate_by";
                oAudit.mOldValue = generaljournalOld.mValidateBy.ToString();
                oAudit.mNewValue = generaljournal.mValidateBy.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mValidateByDate != generaljournalOld.mValidateByDate)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "validate_by_date";
                oAudit.mOldValue = generaljournalOld.mValidateByDate.ToString();
                oAudit.mNewValue = generaljournal.mValidateByDate.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mEntryType != generaljournalOld.mEntryType)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "entry_type";
                oAudit.mOldValue = generaljournalOld.mEntryType.ToString();
                oAudit.mNewValue = generaljournal.mEntryType.ToString();
				aCol.Add(oAudit); 
            }

            
            // The cancellation columns are checked one by one, so setting the canceller, date and
            // remarks together yields three separate entries.
            if (generaljournal.mCancelledBy != generaljournalOld.mCancelledBy)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "cancelled_by";
                oAudit.mOldValue = generaljournalOld.mCancelledBy.ToString();
                oAudit.mNewValue = generaljournal.mCancelledBy.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mCancelledDate != generaljournalOld.mCancelledDate)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "cancelled_date";
                oAudit.mOldValue = generaljournalOld.mCancelledDate.ToString();
                oAudit.mNewValue = generaljournal.mCancelledDate.ToString();
				aCol.Add(oAudit); 
            }

            
            if (generaljournal.mCancelledRemarks != generaljournalOld.mCancelledRemarks)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "cancelled_remarks";
                oAudit.mOldValue = generaljournalOld.mCancelledRemarks.ToString();
                oAudit.mNewValue = generaljournal.mCancelledRemarks.ToString();
				aCol.Add(oAudit); 
            }

            
            // The linked payee information is compared with its own != and rendered with its own
            // ToString as a single value, not field by field.
            if (generaljournal.mPayeeInformation != generaljournalOld.mPayeeInformation)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, generaljournal);
                oAudit.mField = "payee_information";
                oAudit.mOldValue = generaljournalOld.mPayeeInformation.ToString();
                oAudit.mNewValue = generaljournal.mPayeeInformation.ToString();
				aCol.Add(oAudit); 
            }

            // Columns not checked above, such as mId and mUserFullName, never produce entries, so
            // a change only to them returns an empty collection.
            return aCol;
        }


		/// <summary>
		/// Fills the members that are the same for every entry from one call. The entry is passed
		/// by ref, but only its members are assigned; the reference itself is never replaced.
		/// </summary>
		private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, GeneralJournal generaljournal)
		{
			audit.mUserFullName = generaljournal.mUserFullName;
            // The TableFields value is cast to int to tag the entry with the general journal
            // table; each audit class puts its own table here.
            audit.mTableId = (int) TableFields.GeneralJournal;
            // The row id comes only from the current state; the prior state's mId is never read,
            // so callers must pass two states of the same row.
            audit.mRowId = generaljournal.mId;
			// Every entry is marked Update, so this path records only changes to an existing row,
			// never inserts or deletes.
			audit.mAction = (int)BusinessEntities.Enums.Action.Update; //modify
		} 
    }
}
