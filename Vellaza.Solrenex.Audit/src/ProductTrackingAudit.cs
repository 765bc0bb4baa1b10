/*
 * Diffs two product tracking records field by field and returns an update audit entry for each of
 * code, name and post that differs. For a changed field, Audit creates a fresh Audit and has
 * LoadCommonData copy the user, full name, row id, table and action from the new record. It then
 * writes the field name with the old and new values' text.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for ProductTrackingAudit
    /// </summary>
    public class ProductTrackingAudit
    {
        public static AuditCollection Audit(ProductTracking producttracking, ProductTracking producttrackingOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            if (producttracking.mCode != producttrackingOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "code";
                audit.mOldValue = producttrackingOld.mCode.ToString();
                audit.mNewValue = producttracking.mCode.ToString();
                audits.Add(audit);
            }

            if (producttracking.mName != producttrackingOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "name";
                // ToString is called on both sides, so if either name holds a null reference the
                // call throws instead of logging an empty value.
                audit.mOldValue = producttrackingOld.mName.ToString();
                audit.mNewValue = producttracking.mName.ToString();
                audits.Add(audit);
            }

            if (producttracking.mPost != producttrackingOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "post";
                audit.mOldValue = producttrackingOld.mPost.ToString();
                audit.mNewValue = producttracking.mPost.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// The table id is the product tracking Tables value cast to int, and the action is fixed
        /// to Update for every entry built here.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProductTracking producttracking)
        {
            audit.mUserId = producttracking.mUserId;
            audit.mUserFullName = producttracking.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProductTracking;
            audit.mRowId = producttracking.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
