namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    /// <summary>
    /// Audit confodurationas UnitAudit
    /// </summary>
    public class UnitAudit
    {
        #region Methods (1)

        // Public Methods (1) 

        /// <summary>
        /// Gets UnitAudit comparison between unit andl unitOld
        /// </summary>
        /// <param name="unit">unit to check</param> 
        /// <param name="unitOld">UnitOld to check</param>
        /// <returns>AuditCollection collection for UnitAudit for comparison of unit and unitOld</returns>
        public static AuditCollection Audit(Unit unit, Unit unitOld)
        {
            // One entry is added per differing field: at most three entries, code, name and post,
            // in that order.
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();
            if (unit.mCode != unitOld.mCode)
            {
                // A new Audit is created for each entry, so entries already added to the
                // collection are never overwritten by later fields.
                audit = new Audit();
                UnitAudit.LoadCommonData(ref audit, unit);
                audit.mField = "code";
                // ToString on a null value throws, so both units need non-null fields wherever a
                // difference is detected.
                audit.mOldValue = unitOld.mCode.ToString();
                audit.mNewValue = unit.mCode.ToString();
                auditCollection.Add(audit);
            }

            if (unit.mName != unitOld.mName)
            {
                audit = new Audit();
                UnitAudit.LoadCommonData(ref audit, unit);
                audit.mField = "name";
                audit.mOldValue = unitOld.mName.ToString();
                audit.mNewValue = unit.mName.ToString();
                auditCollection.Add(audit);
            }

            if (unit.mPost != unitOld.mPost)
            {
                audit = new Audit();
                UnitAudit.LoadCommonData(ref audit, unit);
                audit.mField = "post";
                audit.mOldValue = unitOld.mPost.ToString();
                audit.mNewValue = unit.mPost.ToString();
                auditCollection.Add(audit);
            }

            return auditCollection;
        }

        #endregion Methods 

        #region Helpers (1) 

        /// <summary>
        /// Load common audit
        /// </summary>
        /// <param name="audit">audit to check</param> 
        /// <param name="unit">unit to check</param>
        private static void LoadCommonData(ref Audit audit, Unit unit)
        {
            audit.mUserId = unit.mUserId;
            audit.mUserFullName = unit.mUserFullName;
            // Table id 15 identifies the units table for every entry from this class; the same
            // value must be kept in step with whatever reads the entries back.
            audit.mTableId = (int)Tables.syBa_Unit;
            audit.mRowId = unit.mId;
            // Action id 2 is fixed for every entry built here.
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion Helpers 
    }
}
