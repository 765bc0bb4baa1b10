/*
 * Builds the audit trail for an edit to a BIRPrefixNo record by comparing the new copy with the
 * old one. Audit walks eight fields in a fixed order. For each field whose value differs, it
 * creates a new entry and fills the common columns through LoadCommonData. It then stores the
 * database-style field name and both values, each turned to text with ToString. Unchanged fields
 * leave no trace, so an identical pair of records yields an empty collection, and the caller gets
 * one entry per changed field.
 */
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class BIRPrefixNoAudit
    {
        /// <summary>
        /// Neither argument may be null, since each comparison dereferences both records. The text
        /// form of each value is whatever the field type's ToString produces, so dates and numbers
        /// are formatted by their types.
        /// </summary>
        public static AuditCollection Audit(BIRPrefixNo birprefixno, BIRPrefixNo birprefixnoOld)
        {
            var audits = new AuditCollection();
            var audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            if (birprefixno.mDateCreated != birprefixnoOld.mDateCreated)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, birprefixno);
                audit.mField = "date_created";
                audit.mOldValue = birprefixnoOld.mDateCreated.ToString();
                audit.mNewValue = birprefixno.mDateCreated.ToString();
                audits.Add(audit);
            }
            if (birprefixno.mDocType != birprefixnoOld.mDocType)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, birprefixno);
                audit.mField = "doc_type";
                audit.mOldValue = birprefixnoOld.mDocType.ToString();
                audit.mNewValue = birprefixno.mDocType.ToString();
                audits.Add(audit);
            }
            if (birprefixno.mModulePrefix != birprefixnoOld.mModulePrefix)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, birprefixno);
                audit.mField = "module_prefix";
                audit.mOldValue = birprefixnoOld.mModulePrefix.ToString();
                audit.mNewValue = birprefixno.mModulePrefix.ToString();
                audits.Add(audit);
            }
            if (birprefixno.mPadLeftValue != birprefixnoOld.mPadLeftValue)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, birprefixno);
                audit.mField = "pad_left_value";
                audit.mOldValue = birprefixnoOld.mPadLeftValue.ToString();
                audit.mNewValue = birprefixno.mPadLeftValue.ToString();
                audits.Add(audit);
            }
            // The start and end numbers are checked independently. Moving a range from 1–500 to
            // 501–1000 yields two entries: start_number "1" to "501" and end_number "500" to
            // "1000".
            if (birprefixno.mStartNumber != birprefixnoOld.mStartNumber)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, birprefixno);
                audit.mField = "start_number";
                audit.mOldValue = birprefixnoOld.mStartNumber.ToString();
                audit.mNewValue = birprefixno.mStartNumber.ToString();
                audits.Add(audit);
            }
            if (birprefixno.mEndNumber != birprefixnoOld.mEndNumber)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, birprefixno);
                audit.mField = "end_number";
                audit.mOldValue = birprefixnoOld.mEndNumber.ToString();
                audit.mNewValue = birprefixno.mEndNumber.ToString();
                audits.Add(audit);
            }
            if (birprefixno.mInstanceNumber != birprefixnoOld.mInstanceNumber)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, birprefixno);
                audit.mField = "instance_number";
                audit.mOldValue = birprefixnoOld.mInstanceNumber.ToString();
                audit.mNewValue = birprefixno.mInstanceNumber.ToString();
                audits.Add(audit);
            }
            // The state check runs last, so a state change always comes at the end of the returned
            // list.
            if (birprefixno.mState != birprefixnoOld.mState)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, birprefixno);
                audit.mField = "state";
                audit.mOldValue = birprefixnoOld.mState.ToString();
                audit.mNewValue = birprefixno.mState.ToString();
                audits.Add(audit);
            }
            return audits;
        }
        /// <summary>
        /// A new entry object is filled for each change so that the entries do not share state. The
        /// table id is the BIRPrefixNo table value cast to int, the row id is the new record's mId,
        /// and the action is always Update.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, BIRPrefixNo birprefixno)
        {
            audit.mUserFullName = birprefixno.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_BIRPrefixNo;
            audit.mRowId = birprefixno.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
