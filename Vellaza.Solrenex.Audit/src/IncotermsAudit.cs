namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for IncotermsAudit
    /// </summary>
    public class IncotermsAudit
    {
        /// <summary>
        /// Builds one audit entry for each changed trade-terms field. The parameters are named
        /// charges, but the type is Incoterms. The entries are written under table 59.
        /// </summary>
        public static AuditCollection Audit(Incoterms charges, Incoterms chargesOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            if (charges.mCode != chargesOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, charges);
                audit.mField = "code";
                audit.mOldValue = chargesOld.mCode.ToString();
                audit.mNewValue = charges.mCode.ToString();
                audits.Add(audit);
            }

            if (charges.mName != chargesOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, charges);
                audit.mField = "name";
                // Both names must be non-null whenever they differ, because each is converted with
                // ToString.
                audit.mOldValue = chargesOld.mName.ToString();
                audit.mNewValue = charges.mName.ToString();
                audits.Add(audit);
            }

            if (charges.mPost != chargesOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, charges);
                audit.mField = "post";
                audit.mOldValue = chargesOld.mPost.ToString();
                audit.mNewValue = charges.mPost.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// Table 59 separates these entries from purchase charges, which use 58 despite their
        /// identical layout.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Incoterms charges)
        {
            audit.mUserId = charges.mUserId;
            audit.mUserFullName = charges.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Incoterms;
            audit.mRowId = charges.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
