/*
 * Compares a type-of-industry record with its earlier state and records one audit entry for each
 * changed field among code, name and post, checked in that order. Each entry gets its shared user,
 * table, row and action data from LoadCommonData. It then gets the field name and the ToString
 * values of the old and new fields. When no field differs, the returned collection is empty.
 */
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
        /// <param name="typeofindustry">typeofindustry to check</param> 
        /// <param name="typeofindustryOld">typeofindustryOld to check</param>
        /// <returns>AuditCollection collection for TypeOfIndustryAudit for comparison of type of industry and typeOfIndustryOld</returns>
        public static AuditCollection Audit(TypeOfIndustry typeofindustry, TypeOfIndustry typeofindustryOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();
            // The three checks run independently, so if code and post both differ, two entries
            // result, with code first.
            if (typeofindustry.mCode != typeofindustryOld.mCode)
            {
                // Every change gets its own record, so entries don't share field or value data.
                audit = new Audit();
                TypeOfIndustryAudit.LoadCommonData(ref audit, typeofindustry);
                audit.mField = "code";
                audit.mOldValue = typeofindustryOld.mCode.ToString();
                audit.mNewValue = typeofindustry.mCode.ToString();
                auditCollection.Add(audit);
            }

            if (typeofindustry.mName != typeofindustryOld.mName)
            {
                audit = new Audit();
                TypeOfIndustryAudit.LoadCommonData(ref audit, typeofindustry);
                audit.mField = "name";
                // The old value comes from the previous entity and the new value from the current
                // one, both stored as strings.
                audit.mOldValue = typeofindustryOld.mName.ToString();
                audit.mNewValue = typeofindustry.mName.ToString();
                auditCollection.Add(audit);
            }

            if (typeofindustry.mPost != typeofindustryOld.mPost)
            {
                audit = new Audit();
                TypeOfIndustryAudit.LoadCommonData(ref audit, typeofindustry);
                audit.mField = "post";
                audit.mOldValue = typeofindustryOld.mPost.ToString();
                audit.mNewValue = typeofindustry.mPost.ToString();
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
        /// <param name="typeofindustry">typeofindustry to check</param>
        private static void LoadCommonData(ref Audit audit, TypeOfIndustry typeofindustry)
        {
            // Identity data is taken only from the current entity, so its mId becomes the audited
            // row.
            audit.mUserId = typeofindustry.mUserId;
            audit.mUserFullName = typeofindustry.mUserFullName;
            audit.mTableId = (int)Tables.syBa_TypeOfIndustry;
            audit.mRowId = typeofindustry.mId;
            // The action is Update for every entry this class makes.
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion Helpers 
    }
}
