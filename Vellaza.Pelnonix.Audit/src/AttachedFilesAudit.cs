/*
 * Builds the audit trail for an edit to an attached-file record by comparing the new copy with the
 * old one, one field at a time. Audit checks six fields in a fixed order. For each field that
 * differs, it makes a fresh entry, has LoadCommonData stamp it with the user, table, row and
 * action, and then sets the field name and the old and new values as text. The returned collection
 * holds only the changed fields, in check order, and is empty rather than null when nothing
 * changed.
 */
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class AttachedFilesAudit
    {
        /// <summary>
        /// Both records must be non-null, because every check reads their members directly.
        /// Example: if only the file name and the file type differ, two entries come back,
        /// file_name first and file_type second.
        /// </summary>
        public static AuditCollection Audit(AttachedFiles attachedfiles, AttachedFiles attachedfilesOld)
        {
            var audits = new AuditCollection();
            var audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            if (attachedfiles.mTableId != attachedfilesOld.mTableId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, attachedfiles);
                audit.mField = "table_id";
                audit.mOldValue = attachedfilesOld.mTableId.ToString();
                audit.mNewValue = attachedfiles.mTableId.ToString();
                audits.Add(audit);
            }
            if (attachedfiles.mRowId != attachedfilesOld.mRowId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, attachedfiles);
                audit.mField = "row_id";
                audit.mOldValue = attachedfilesOld.mRowId.ToString();
                audit.mNewValue = attachedfiles.mRowId.ToString();
                audits.Add(audit);
            }
            if (attachedfiles.mDateCreated != attachedfilesOld.mDateCreated)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, attachedfiles);
                audit.mField = "date_created";
                audit.mOldValue = attachedfilesOld.mDateCreated.ToString();
                audit.mNewValue = attachedfiles.mDateCreated.ToString();
                audits.Add(audit);
            }
            if (attachedfiles.mFileName != attachedfilesOld.mFileName)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, attachedfiles);
                audit.mField = "file_name";
                audit.mOldValue = attachedfilesOld.mFileName.ToString();
                audit.mNewValue = attachedfiles.mFileName.ToString();
                audits.Add(audit);
            }
            // The file is compared by its bytes, and a missing one reads as empty.
            if (!System.Linq.Enumerable.SequenceEqual(attachedfiles.mFileAttached ?? new byte[0], attachedfilesOld.mFileAttached ?? new byte[0]))
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, attachedfiles);
                audit.mField = "file_attached";
                // Convert.ToString gives an empty string for a missing array and the array's type
                // name for a present one. The entry therefore shows that the file changed without
                // carrying its bytes.
                audit.mOldValue = System.Convert.ToString(attachedfilesOld.mFileAttached);
                audit.mNewValue = System.Convert.ToString(attachedfiles.mFileAttached);
                audits.Add(audit);
            }
            if (attachedfiles.mFileType != attachedfilesOld.mFileType)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, attachedfiles);
                audit.mField = "file_type";
                audit.mOldValue = attachedfilesOld.mFileType.ToString();
                audit.mNewValue = attachedfiles.mFileType.ToString();
                audits.Add(audit);
            }
            return audits;
        }
        /// <summary>
        /// Stamps the data that every entry shares. The user and the row id come from the new
        /// record, and mId is not among the compared fields, so every entry points at the row as it
        /// now stands.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, AttachedFiles attachedfiles)
        {
            audit.mUserFullName = attachedfiles.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qtPr_AttachedFiles;
            audit.mRowId = attachedfiles.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
