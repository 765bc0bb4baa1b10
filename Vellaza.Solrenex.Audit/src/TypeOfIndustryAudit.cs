namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Audit confodurationas TypeOfIndustryAudit
    /// </summary>
    public class TypeOfIndustryAudit
    {
        #region Methods (1)

        // Public Methods (1) 

        /// <summary>
        /// Gets TypeOfIndustryAudit comparison between type of industry and type of industryOld
        /// </summary>
        /// <param name="meter">meter to check</param> 
        /// <param name="meterOld">meterOld to check</param>
        /// <returns>AuditCollection collection for TypeOfIndustryAudit for comparison of type of industry and typeOfIndustryOld</returns>
        public static AuditCollection Audit(TypeOfIndustry meter, TypeOfIndustry meterOld)
        {
            // Both records must be non-null; the first comparison dereferences them before any
            // check.
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();
            // Fields are compared in a fixed order, and that order becomes the order of entries in
            // the returned collection.
            if (meter.mCode != meterOld.mCode)
            {
                audit = new Audit();
                TypeOfIndustryAudit.LoadCommonData(ref audit, meter);
                audit.mField = "code";
                // A null value on either side throws NullReferenceException at the ToString call
                // even after the comparison has already found a difference.
                audit.mOldValue = meterOld.mCode.ToString();
                audit.mNewValue = meter.mCode.ToString();
                auditCollection.Add(audit);
            }

            if (meter.mName != meterOld.mName)
            {
                audit = new Audit();
                TypeOfIndustryAudit.LoadCommonData(ref audit, meter);
                audit.mField = "name";
                audit.mOldValue = meterOld.mName.ToString();
                audit.mNewValue = meter.mName.ToString();
                auditCollection.Add(audit);
            }

            if (meter.mPost != meterOld.mPost)
            {
                audit = new Audit();
                TypeOfIndustryAudit.LoadCommonData(ref audit, meter);
                audit.mField = "post";
                audit.mOldValue = meterOld.mPost.ToString();
                audit.mNewValue = meter.mPost.ToString();
                auditCollection.Add(audit);
            }

            // Returns an empty collection when code, name and post are all unchanged.
            return auditCollection;
        }

        #endregion Methods 

        #region Helpers (1) 

        /// <summary>
        /// Load common audit
        /// </summary>
        /// <param name="audit">audit to check</param> 
        /// <param name="meter">meter to check</param>
        private static void LoadCommonData(ref Audit audit, TypeOfIndustry meter)
        {
            audit.mUserId = meter.mUserId;
            audit.mUserFullName = meter.mUserFullName;
            // Table id 81 marks every entry produced here; it has to stay distinct from the ids
            // used by the other audit classes so entries from different tables are not mixed.
            audit.mTableId = (int)Tables.syBa_TypeOfIndustry;
            // The row id is taken from the new record, so the old and new records are assumed to
            // share the same id.
            audit.mRowId = meter.mId;
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion Helpers 
    }
}
