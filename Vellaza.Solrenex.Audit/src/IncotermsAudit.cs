/*
 * Compares a trade-terms record with its earlier copy and turns each differing field into an
 * update audit entry. Audit checks code, name and post in that order. For each mismatch it creates
 * a new Audit and lets LoadCommonData stamp the user, table, row and action, all taken from the
 * new record. It then adds the field name and both values as text. When nothing differs, the
 * returned collection is empty.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for IncotermsAudit
    /// </summary>
    public class IncotermsAudit
    {
        /// <summary>
        /// Builds one audit entry for each changed trade-terms field. The entries are written
        /// under table 59.
        /// </summary>
        public static AuditCollection Audit(Incoterms incoterms, Incoterms incotermsOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            // Both records are dereferenced here, so neither argument may be null, and each field
            // that differs yields exactly one entry.
            if (incoterms.mCode != incotermsOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, incoterms);
                audit.mField = "code";
                audit.mOldValue = incotermsOld.mCode.ToString();
                audit.mNewValue = incoterms.mCode.ToString();
                audits.Add(audit);
            }

            if (incoterms.mName != incotermsOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, incoterms);
                audit.mField = "name";
                audit.mOldValue = incotermsOld.mName.ToString();
                audit.mNewValue = incoterms.mName.ToString();
                audits.Add(audit);
            }

            if (incoterms.mPost != incotermsOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, incoterms);
                audit.mField = "post";
                audit.mOldValue = incotermsOld.mPost.ToString();
                audit.mNewValue = incoterms.mPost.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// The ref parameter makes these assignments reach the caller's variable whether Audit is a
        /// class or a struct; the user and row id come from the new record, never the old one.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Incoterms incoterms)
        {
            audit.mUserId = incoterms.mUserId;
            audit.mUserFullName = incoterms.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Incoterms;
            audit.mRowId = incoterms.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
