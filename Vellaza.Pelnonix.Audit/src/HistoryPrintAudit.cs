/*
 * Compares an edited HistoryPrint against its earlier copy and returns one audit record for each
 * of ten fields that differ, checked in a fixed order that ends with the two byte-array fields.
 * Scalar fields are compared with != and written out with ToString. The screen capture and PDF
 * bytes are compared element by element and written out with Convert.ToString. LoadCommonData
 * stamps each record with the user, the history print table, the row id and the Update action, and
 * both arguments must be non-null.
 */
using Vellaza.Pelnonix.BusinessEntities;
using AuditRecord = Vellaza.Pelnonix.BusinessEntities.Audit;

namespace Vellaza.Pelnonix.Audit
{
    public class HistoryPrintAudit
    {
        /// <summary>
        /// New state first, old second. Example: if only mReportName and mPdfFile differ, the
        /// result holds two records, report_name then pdf_file.
        /// </summary>
        public static AuditCollection Audit(HistoryPrint historyprint, HistoryPrint historyprintOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            AuditRecord audit = new AuditRecord();

            // The entity's own mTableId and mRowId are compared here as ordinary fields; they are
            // not the audit record's mTableId and mRowId, which LoadCommonData sets.
            if (historyprint.mTableId != historyprintOld.mTableId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "table_id";
                audit.mOldValue = historyprintOld.mTableId.ToString();
                audit.mNewValue = historyprint.mTableId.ToString();
                auditcollection.Add(audit);
            }
            if (historyprint.mRowId != historyprintOld.mRowId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "row_id";
                audit.mOldValue = historyprintOld.mRowId.ToString();
                audit.mNewValue = historyprint.mRowId.ToString();
                auditcollection.Add(audit);
            }
            if (historyprint.mDateCreated != historyprintOld.mDateCreated)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "date_created";
                audit.mOldValue = historyprintOld.mDateCreated.ToString();
                audit.mNewValue = historyprint.mDateCreated.ToString();
                auditcollection.Add(audit);
            }
            if (historyprint.mReportName != historyprintOld.mReportName)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "report_name";
                audit.mOldValue = historyprintOld.mReportName.ToString();
                audit.mNewValue = historyprint.mReportName.ToString();
                auditcollection.Add(audit);
            }
            if (historyprint.mPrintBy != historyprintOld.mPrintBy)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "print_by";
                audit.mOldValue = historyprintOld.mPrintBy.ToString();
                audit.mNewValue = historyprint.mPrintBy.ToString();
                auditcollection.Add(audit);
            }
            if (historyprint.mFilterStartDate != historyprintOld.mFilterStartDate)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "filter_start_date";
                audit.mOldValue = historyprintOld.mFilterStartDate.ToString();
                audit.mNewValue = historyprint.mFilterStartDate.ToString();
                auditcollection.Add(audit);
            }
            if (historyprint.mFilterEndDate != historyprintOld.mFilterEndDate)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "filter_end_date";
                audit.mOldValue = historyprintOld.mFilterEndDate.ToString();
                audit.mNewValue = historyprint.mFilterEndDate.ToString();
                auditcollection.Add(audit);
            }
            if (historyprint.mRemarks != historyprintOld.mRemarks)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "remarks";
                audit.mOldValue = historyprintOld.mRemarks.ToString();
                audit.mNewValue = historyprint.mRemarks.ToString();
                auditcollection.Add(audit);
            }
            // The images are compared by their bytes, and a missing one reads as empty.
            if (!System.Linq.Enumerable.SequenceEqual(historyprint.mScreenCapture ?? new byte[0], historyprintOld.mScreenCapture ?? new byte[0]))
            {
                // Example: an old null and a new empty array both compare as empty, so no record
                // is made; old {1,2} and new {1,3} differ at the second byte and reach this point.
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "screen_capture";
                // Convert.ToString is used on the arrays, and it turns a null array into an empty
                // string.
                audit.mOldValue = System.Convert.ToString(historyprintOld.mScreenCapture);
                audit.mNewValue = System.Convert.ToString(historyprint.mScreenCapture);
                auditcollection.Add(audit);
            }
            // Uses the same byte-wise comparison as the screen capture, with a null PDF treated as
            // empty.
            if (!System.Linq.Enumerable.SequenceEqual(historyprint.mPdfFile ?? new byte[0], historyprintOld.mPdfFile ?? new byte[0]))
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, historyprint);
                audit.mField = "pdf_file";
                audit.mOldValue = System.Convert.ToString(historyprintOld.mPdfFile);
                audit.mNewValue = System.Convert.ToString(historyprint.mPdfFile);
                auditcollection.Add(audit);
            }
            // This is always the collection created at the top, which may be empty.
            return auditcollection;
        }

        /// <summary>
        /// Sets the details shared by every record here: user name and row id come from the new
        /// object, the table is fixed to the history print table, and the action is always Update.
        /// </summary>
        private static void LoadCommonData(ref AuditRecord audit, HistoryPrint historyprint)
        {
            audit.mUserFullName = historyprint.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qtPr_HistoryPrint;
            audit.mRowId = historyprint.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
